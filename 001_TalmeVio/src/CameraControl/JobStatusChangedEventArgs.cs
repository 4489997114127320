using System;

namespace CameraControl
{
    // Event arguments to pass to the job status change handler
    public class JobStatusChangedEventArgs : EventArgs
    {
        public uint Parameter;
        public IntPtr Context;

        /// <summary>
        /// Parameter is the raw job status value from the SDK notification and is not interpreted
        /// here.
        /// </summary>
        public JobStatusChangedEventArgs(uint p, IntPtr c)
        {
            Parameter = p;
            Context = c;
        }

        public override string ToString()
        {
            // Same formatting as the other SDK event arguments, with the context in hexadecimal.
            return String.Format("EvJobStatusChanged: param={0}, context={1}", Parameter, Context.ToString("X"));
        }
    }
}
