using System;

namespace CameraControl2
{
    // Event arguments to pass when bulb exposure starts and stops
    public class BulbEventArgs : EventArgs
    {
        public IntPtr Context;
        public bool Started;

        /// <summary>
        /// Started is true when a bulb exposure begins and false when it ends.
        /// </summary>
        public BulbEventArgs(IntPtr context, bool started)
        {
            Context = context;
            Started = started;
        }

        public override string ToString()
        {
            // Context is shown in hexadecimal to match the other event argument formats.
            return String.Format("BulbEvent: started={0}, context={1}", Started.ToString(), Context.ToString("X"));
        }
    }
}
