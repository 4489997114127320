using System;

namespace CameraSdk
{
    // Event arguments to pass when the camera shuts down
    public class ShutdownEventArgs : SettingBase
    {
        public IntPtr Context;

        public ShutdownEventArgs(IntPtr context)
        {
            Context = context;
        }

        public override string ToString()
        {
            return String.Format("EvShutdown: context={0}", Context.ToString("X"));
        }
    }
}
