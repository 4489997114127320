using System;

namespace CameraControls
{
    // Event arguments to pass when live view starts and stops
    public class LiveViewEventArgs : EventArgs
    {
        public IntPtr Context;
        public bool Started;

        public LiveViewEventArgs(IntPtr context, bool started)
        {
            Context = context;
            Started = started;
        }

        public override string ToString()
        {
            return String.Format("LiveViewEvent: started={0}, context={1}", Started.ToString(), Context.ToString("X"));
        }
    }
}
