using System;
using CameraControl2;
namespace CameraSdk2
{
	///<summary>Extends the RationalProperty to format shutter speed values.</summary>
	public class ShutterSpeedProperty : RationalProperty
	{
		
		///<summary>Creates a new instance of the ShutterSpeedProperty class</summary>
		public ShutterSpeedProperty(CameraController dev, uint evfDevice)
			:
			base(dev, evfDevice)
		{
		}
		///<summary>Overrides the ToString method to better meet the camera object needs</summary>
		public override string ToString()
		{
			return
				string.Format("{0}={1} {2}",
				              this.Name,
				              this.GetStrValue(), BuildStatusFlags());
		}
		///<summary>Returns the value in seconds, or as a fraction for short times</summary>
		public override string GetStrValue()
		{
			decimal vDecimal;
			// A zero denominator skips the division, which would throw, and prints the raw
			// fraction.
			if (this.Rational.Denominator != 0) {
				vDecimal = (decimal)this.Rational.Numerator / this.Rational.Denominator;
				// 30/10 gives "3.000s", 300/1000 gives "0.300s", 1/250 gives "1/250", and 1/1
				// gives "1/1" because 1 is not above 1.
				if (vDecimal > 1 | (this.Rational.Denominator == 1000 && this.Rational.Numerator > 1))
					return string.Format("{0:n3}s", vDecimal);
				else
					return string.Format("{0}/{1}", this.Rational.Numerator.ToString(), this.Rational.Denominator.ToString());
			} else {
				return string.Format("{0}/{1}", this.Rational.Numerator.ToString(), this.Rational.Denominator.ToString());
			}
		}
	}
}
namespace Events
{
	
	///<summary>Extends the CameraProperty to hold an auto focus point read from the camera.</summary>
	public class AfPointProperty : CameraProperty
	{
		/// <summary>
		/// Overwritten on every read, including failed ones, because it is passed as an out
		/// argument.
		/// </summary>
		public SOLDAFEN.EDSDK.EdsPoint AfPoint;
		///<summary>Creates a new instance of the AfPointProperty class</summary>
		public AfPointProperty(CameraSdk2.CameraController dev, uint evfDevice)
			:
			base(dev, evfDevice, true, false)
		{
		}
		
		private string BuildPointString(SOLDAFEN.EDSDK.EdsPoint edspointInput)
		{
			return string.Format("x={0},y={1}", edspointInput.x, edspointInput.y);
		}
		
		///<summary>Overrides the ToString method to better meet the camera object needs</summary>
		public override string ToString()
		{
			return
				string.Format("{0}= {1}, {2}",
				              this.Name,
				              BuildPointString(AfPoint), BuildStatusFlags());
		}

		///<summary>Returns the point as a string</summary>
		public override string GetStrValue()
		{
			return BuildPointString(AfPoint);
		}

		///<summary>Overrides the ReadValue method to better meet the camera object needs</summary>
		public override CameraProperty.PropertyStatus ReadValue(IntPtr CameraObject)
		{
			// No property lock is taken around this read.
			CameraProperty.PropertyStatus lERR = CameraProperty.PropertyStatus.Ok;
			uint lngRET = 0;
			uint lngResult = 0;
			bool il2 = !(lngRET == 0);
			if (!il2) {
				lngRET = (0xffff & cameraHandle.GetPointProperty(CameraObject, this.ID, (int)this.InParam, out AfPoint));
				bool il3 = !(lngRET == 0);
				if (!il3) {
					// lngResult stays 0, so IntValue is always 0 here; the point itself is only in
					// AfPoint.
					this.IntValue = lngResult;
					this.WasRead = true;
				} else {
					// Return codes map to the same flags and statuses as the power source read.
					bool il4 = !(lngRET == 7u);
					if (!il4) {
						this.NotSupported = true;
						lERR = CameraProperty.PropertyStatus.Not_supported;
					} else {
						bool il5 = !(lngRET == 96u);
						if (!il5) {
							this.InvalidParam = true;
							lERR = CameraProperty.PropertyStatus.Invalid_Parameter;
						} else {
							bool il6 = !(lngRET == 80u);
							if (!il6) {
								this.NotAvailable = true;
								lERR = CameraProperty.PropertyStatus.Unavailable;
							} else {
								bool il7 = !(lngRET == 129u);
								if (!il7) {
									this.WasBusy = true;
									lERR = CameraProperty.PropertyStatus.Busy;
								} else {
									lERR = CameraProperty.PropertyStatus.Unknown_error;
								}
							}
						}
					}
				}
			}
			return lERR;
		}
	}
}
