/*
 * Labels an item as camera, volume, folder or file, numbered 0–3.
 */
namespace CameraSdk
{
    internal enum ItemKind : uint
    {
        Camera = 0u,
        Volume = 1u,
        Folder = 2u,
        File = 3u,
    }
}
