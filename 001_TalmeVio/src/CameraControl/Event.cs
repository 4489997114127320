/*
 * Two event-argument classes carry the id, parameter and context of a property-change notice. The
 * constructor looks up a readable property name through DeviceSdk.RawPropertyID, and ToString
 * formats all four fields for logging.
 */
using System;
using SOLDAFEN;
using DeviceSdk = SOLDAFEN.EDSDK;

namespace CameraControl
{
	public class PropertyChangedArgs : EventArgs
	{
		public UInt32 PropertyId;
        public UInt32 Parameter;
        public IntPtr Context;
        public string PropertyName;

		public PropertyChangedArgs(UInt32 inEvent, UInt32 inParam, IntPtr inContext)
		{
			PropertyId = inEvent;
			Parameter = inParam;
			Context = inContext;
			// The name is looked up once, here, so each ToString call reuses it without another
			// SDK call.
			PropertyName = DeviceSdk.RawPropertyID(inEvent);
		}

        public override string ToString()
        {
			// The property id and the context pointer are printed in hex; the parameter is printed
			// in decimal.
			return String.Format("EvPropChng: {0} {1:X}, param={2}, context={3}", PropertyName, PropertyId, Parameter, Context.ToString("X"));
        }
	}
}

namespace Events
{
	public class PropertyDescChangedArgs : EventArgs
	{
		public UInt32 PropertyId;
        public UInt32 Parameter;
        public IntPtr Context;
        public string PropertyName;

		/// <summary>
		/// The first argument is the property id, stored in PropertyId.
		/// </summary>
		public PropertyDescChangedArgs(UInt32 inEvent, UInt32 inParam, IntPtr inContext)
		{
			this.PropertyId = inEvent;
			this.Parameter = inParam;
			Context = inContext;
			PropertyName = DeviceSdk.RawPropertyID(inEvent);
		}

        public override string ToString()
        {
			return String.Format("EvPropDescChng: {0} {1:X}, param={2}, context={3}", PropertyName, PropertyId, Parameter, Context.ToString("X"));
        }
	}
}
