/*
 * Event data that holds the seconds left before shutdown and a context pointer, both stored by the
 * constructor in public fields.
 */
using System;

namespace CameraControls
{
	///<summary>Carries the time left before the camera shuts down.</summary>
	public class WillSoonShutDownEventArgs : System.EventArgs
	{
		public uint SecondsUntilShutdown;
		public IntPtr Context;
		public WillSoonShutDownEventArgs(uint seconds, IntPtr context):base() {
			SecondsUntilShutdown = seconds;
			Context = context;
		}
		
		public override string ToString() {
			// Context prints as uppercase hex, so a pointer value of 255 shows as FF.
			return string.Format("EvWillSoonShutDown: seconds={0}, context={1}", SecondsUntilShutdown, Context.ToString("X"));
		}
	}
}
