/*
 * Delegate type for a method that receives one piece of debug text and returns nothing.
 */
namespace TordeVex
{
    public delegate void DebugWriteCallback(string text);
}
