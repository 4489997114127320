using System;

namespace AutoFocusEvents
{
    // Event arguments to pass when the camera's auto power off timer is updated
    public class ShutdownTimerEventArgs : EventArgs
    {
        public IntPtr Context;

        public ShutdownTimerEventArgs(IntPtr context)
        {
            Context = context;
        }

        public override string ToString()
        {
            return String.Format("EvShutdownTimerUpdate: context={0}", Context.ToString("X"));
        }
    }
}
