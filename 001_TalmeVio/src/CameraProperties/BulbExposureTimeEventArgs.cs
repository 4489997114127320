/*
 * Carries the raw unsigned parameter and native context pointer of a bulb exposure time event;
 * ToString prints the parameter in decimal and the context in hexadecimal.
 */
using System;

namespace CameraProperties
{
    // Event arguments carrying a bulb exposure time notification
    public class BulbExposureTimeEventArgs : EventArgs
    {
        public uint Parameter;
        public IntPtr Context;

        public BulbExposureTimeEventArgs(uint p, IntPtr c)
        {
            Parameter = p;
            Context = c;
        }

        public override string ToString()
        {
            return String.Format("EvBulbExposureTime: param={0}, context={1}", Parameter, Context.ToString("X"));
        }
    }
}
