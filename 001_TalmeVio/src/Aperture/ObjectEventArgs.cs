/*
 * Carries one object event from the SDK: its event code, two native pointers and the text
 * RawObjectEvent gives for the code. The constructor computes that text once, and ToString reuses
 * it.
 */
using System;

namespace Aperture
{
	/// <summary>
	/// ObjectEventArgs describes an object event that has arrived from the SDK
	/// </summary>
	public class ObjectEventArgs : System.EventArgs
	{
        public uint ErrorId;
        public IntPtr InRef;
        public IntPtr Context;
        public string EventName;
		
		public ObjectEventArgs(uint inEvent, IntPtr inRef, IntPtr context)
		{
			// The event code itself is stored in ErrorId.
			ErrorId = inEvent;
            InRef = inRef;
            Context = context;
            EventName = SOLDAFEN.EDSDK.RawObjectEvent(inEvent);
		}

		public override string ToString()
		{
            return string.Format("EvObjectEvent: {0} {1:X}, inref={2}, context={3}",
                EventName, ErrorId, InRef.ToString("X"), Context.ToString("X"));
		}
	}
}
