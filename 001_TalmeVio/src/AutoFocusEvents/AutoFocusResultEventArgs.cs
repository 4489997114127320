/*
 * Wraps a raw unsigned parameter and a native context pointer for an autofocus-result event;
 * ToString prints the parameter in decimal and the context in hexadecimal.
 */
using System;

namespace AutoFocusEvents
{
    // Event arguments carrying an autofocus result
    public class AutoFocusResultEventArgs : EventArgs
    {
        public uint Parameter;
        public IntPtr Context;

        public AutoFocusResultEventArgs(uint p, IntPtr c)
        {
            Parameter = p;
            Context = c;
        }

        public override string ToString()
        {
            return String.Format("EvAfResult: param={0}, context={1}", Parameter, Context.ToString("X"));
        }
    }
}
