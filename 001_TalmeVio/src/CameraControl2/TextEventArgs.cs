/*
 * Pairs a native context pointer with a text message for events that report text.
 */
using System;

namespace CameraControl2
{
    // Event arguments carrying a text message
    public class TextEventArgs : EventArgs
    {
        public IntPtr Context;

        public string Text;

        public TextEventArgs(IntPtr context, string text)
        {
            Context = context;
            Text = text;
        }
    }
}
