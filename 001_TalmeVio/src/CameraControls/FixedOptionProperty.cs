using System;
using CameraControl;

using SdkController = CameraSdk2.CameraController;

namespace CameraControls
{
    /// <summary>
    /// Option property read through a fixed property ID, with the given ID
    /// passed as its parameter.
    /// </summary>
    public class FixedOptionProperty : OptionProperty
    {
		/// <summary>
		/// The base always gets fixed property ID 9 with writing disabled. inPropID travels as
		/// InParam instead.
		/// </summary>
		public FixedOptionProperty(SdkController cam, uint inPropID, bool inReading, bool inHasPropDesc,
			 Type inTypeForDict, string inPropName) :
            base(cam, 9, inReading, false, inHasPropDesc, inTypeForDict)
        {
            this.Name = inPropName;
            this.InParam = inPropID;
        }
    }
}
