using System;
using System.Collections.Generic;
using CameraControl2;
namespace AutoFocusEvents
{
	
	///<summary>Reads the camera's power source level and reports when the camera runs on AC power.</summary>
	public class PowerSourceProperty : CameraControl.OptionProperty
	{	
		
		/// <summary>
		/// Set when the camera reports uint.MaxValue, so ToString and GetStrValue show "AC Power"
		/// instead of the stored number.
		/// </summary>
		private bool mbln_AC_Power_Fake;
		
		
		///<summary>Creates a new instance of the PowerSourceProperty class</summary>
		public PowerSourceProperty(CameraSdk2.CameraController dev, uint evfDevice, bool firstFlag, bool secondFlag, bool thirdFlag)
			:
			base(dev, evfDevice, firstFlag, false, thirdFlag, null) {
			IntValue = 0;
			// Starts empty, so this property has no named option values of its own.
			OptionValues = new Dictionary<string, int>();
		}

		///<summary>Overrides the ToString method to better meet the camera object needs</summary>
		public override string ToString()
		{
			if (mbln_AC_Power_Fake)
				return string.Format("{0}='{1}'{2}", this.Name, "AC Power", BuildStatusFlags());
			else
				return string.Format("{0}='{1}'{2}", this.Name, this.IntValue, BuildStatusFlags());
		}

		///<summary>Returns the value as a string, or AC Power when the camera runs on AC power</summary>
		public override string GetStrValue()
		{
			if (mbln_AC_Power_Fake) {
				 return "AC Power";
			} else {
				return base.GetStrValue();		
			}
		}

		///<summary>Overrides the ReadValue method to better meet the camera object needs</summary>
		public override CameraProperty.PropertyStatus ReadValue(IntPtr CameraObject)
		{
			CameraProperty.PropertyStatus lERR = CameraProperty.PropertyStatus.Ok;
			uint lngRET = 0;
			uint lngResult = 0;
			// il is true when the lock fails; every path after a successful lock reaches the
			// unlock further down.
			bool il = !(TryLockProperty(cameraHandle, CameraObject, true));
			if (!il) {
				bool il2 = !(lngRET == 0);
				if (!il2) {
					// Only the low 16 bits of the return code are kept, so the comparisons below
					// see the code without any upper bits.
					lngRET = 0xffff & cameraHandle.GetUIntProperty(CameraObject, ID, (int)InParam, out lngResult);
					bool il3 = !(lngRET == 0);
					if (!il3) {
						///a value of uint.MaxValue means the camera runs on AC power
						bool il4 = !(lngResult == UInt32.MaxValue);
						if (!il4) {
							mbln_AC_Power_Fake = true;
							// IntValue gets 100 instead of uint.MaxValue; the flag keeps the AC
							// state for display.
							lngResult = 100;
						} else {
							// Cleared on every successful read, so a later battery reading is not
							// shown as AC power.
							mbln_AC_Power_Fake = false;
						}
						IntValue = lngResult;
						WasRead = true;
					} else {
						// Each known code sets its flag and status; flags are never cleared here.
						bool il5 = !(lngRET == 7u);
						if (!il5) {
							NotSupported = true;
							lERR = CameraProperty.PropertyStatus.Not_supported;
						} else {
							bool il6 = !(lngRET == 96u);
							if (!il6) {
								InvalidParam = true;
								lERR = CameraProperty.PropertyStatus.Invalid_Parameter;
							} else {
								bool il7 = !(lngRET == 80u);
								if (!il7) {
									NotAvailable = true;
									lERR = CameraProperty.PropertyStatus.Unavailable;
								} else {
									bool il8 = !(lngRET == 129u);
									if (!il8) {
										WasBusy = true;
										lERR = CameraProperty.PropertyStatus.Busy;
									} else {
										lERR = CameraProperty.PropertyStatus.Unknown_error;
									}
								}
							}
						}
					}
				}
				// The lock is released whether the read succeeded or failed.
				TryLockProperty(cameraHandle, CameraObject, false);
			} else {
				// IntValue and WasRead are left unchanged when the lock cannot be taken.
				lERR = CameraProperty.PropertyStatus.Locked_failed;
			}
			return lERR;
		}
	}	
}
