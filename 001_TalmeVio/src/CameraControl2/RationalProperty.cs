/*
 * Holds a camera property as a signed numerator over an unsigned denominator and formats it as
 * fraction text or a double. It reads the value from the camera while holding a property lock, and
 * maps each SDK error code to a status plus one flag.
 */
using System;

using SOLDAFEN;
using DeviceSdk = SOLDAFEN.EDSDK;
using CameraSdk2;

namespace CameraControl2
{
	public class RationalProperty : CameraProperty
	{
		public DeviceSdk.EdsRational Rational;

		public RationalProperty(global::CameraSdk2.CameraController cam, uint id) : base (cam, id, true, false)
		{
			// Starting at 1/1 keeps the divisions in the formatters finite before any read has
			// happened.
			Rational.Denominator = (uint)1;
			Rational.Numerator = (int)1;
		}

		public override string ToString()
		{
			return String.Format("{0}={1}/{2} {3}", 
				Name, 
				Rational.Numerator.ToString(), 
				Rational.Denominator.ToString(), 
				BuildStatusFlags());
		}

		public override string GetStrValue()
		{
			return String.Format("{0}/{1}", 
				Rational.Numerator.ToString(), 
				Rational.Denominator.ToString());
		}

		public override string GetIntText()
		{
			return ((double)(Rational.Numerator) / (double)(Rational.Denominator)).ToString();
		}

		public override double GetDoubleValue()
		{	// valid until someone puts in 400/0
			double y = (double)Rational.Numerator/(double)Rational.Denominator;
			return y;
		}

		// needed in case user types into ND Filter box
		public void SetValue(double value)
		{
			// Stores the value in tenths, so 1.25 becomes 12.5, which the int cast truncates to
			// 12, giving 12/10.
			Rational.Numerator = (int) (value * 10.0);
			Rational.Denominator = (uint) 10;
		}

		public override PropertyStatus ReadValue(IntPtr handle)
		{
			// expects to receive temporary zero'ed out edsbaseref
			PropertyStatus status = PropertyStatus.Ok;
			
			uint eErr = (uint) DeviceSdk.EDS_ERR_OK;
			uint tempErr = 0;

			// When locking fails, the stored value is left as it was and Locked_failed is
			// returned; otherwise the lock is released after the read, whatever the outcome.
			if (TryLockProperty(cameraHandle, handle, true))
			{
				if (eErr == 0)
				{
					// Only the low 16 bits of the SDK result are kept, and those are compared
					// against the error constants below; on success the read writes straight into
					// Rational.
					eErr = 0x0000FFFF & cameraHandle.GetRationalProperty(handle, ID, (int) InParam, out Rational);
					if (eErr == 0)
					{
						IntValue = tempErr;
						WasRead = true;
					}
					else if (eErr == DeviceSdk.EDS_ERR_NOT_SUPPORTED)
					{
						NotSupported = true;
						status = PropertyStatus.Not_supported;
					}
					else if (eErr == 10)
					{
						NotSupported = true;
						status = PropertyStatus.Invalid_Parameter;
					}
					else if (eErr == DeviceSdk.EDS_ERR_INVALID_PARAMETER)
					{
						InvalidParam = true;
						status = PropertyStatus.Invalid_Parameter;
					}
					else if (eErr == 80)
					{
						NotAvailable = true;
						status = PropertyStatus.Unavailable;
					}
					else if (eErr == DeviceSdk.EDS_ERR_DEVICE_BUSY) 
					{
						WasBusy = true;
						status = PropertyStatus.Busy;
					}
					else	// any other unknown error
					{
						status = PropertyStatus.Unknown_error;
					}
				}
				TryLockProperty(cameraHandle, handle, false);
			}
			else
			{
				status = PropertyStatus.Locked_failed;
			}
			return status;
		}

	}  // end of class RationalProperty
}
