/*
 * Reads and writes a camera property whose value is a string, turning the controller's numeric
 * error codes into PropertyStatus results and the base class's state flags. ReadValue locks the
 * property when RequiresLocking is set, fetches the string, then unlocks again after any result.
 * WriteValue sends NewStrValue only while NeedsWriting is set.
 */
using System;
using CameraControl2;
using SOLDAFEN;

namespace CameraControls
{
	using App=CameraSdk2.CameraController;

	public class StringProperty : global::CameraControl2.CameraProperty
	{
		//--------------------------------------------------------------------------
		public StringProperty(App g,uint id, bool ro,bool stat) : base(g,id,ro,stat)
		{
			
		}

		/// <summary>
		/// Creates a detailed stringified version of object for
		/// debug purposes.
		/// </summary>
		/// <returns></returns>
		public override string ToString() 
		{ 
			return string.Format("{0}='{1}'{2}", 
				Name,StrValue,BuildStatusFlags()); 
		}
	
		// typical read handler
		public override CameraProperty.PropertyStatus ReadValue(IntPtr hec)
		{
			CameraProperty.PropertyStatus aires = CameraProperty.PropertyStatus.Ok;
			uint err = 0;
			string val="";

			WasBusy = false;

			// lock if required
			if ( TryLockProperty(cameraHandle, hec,true)==true)
			{
				// Only the low 16 bits of the returned code are compared, so 0x10007 masks to 7
				// and counts as not supported.
				err = (uint)(0xffff&cameraHandle.GetStringProperty(hec,(uint)this.ID, (int)InParam,out val));
				if (err==0)
				{
					WasRead =true;
					StrValue = val;
				}
				else
					if (err==7)
				{
					NotSupported = true;
					if (IsStatic)
						WasRead =true;
					StrValue = "NS";
					aires = CameraProperty.PropertyStatus.Not_supported;
				}
				else
					if (err==80)
				{
					NotAvailable = true;
					if (IsStatic)
						WasRead =true;
					StrValue = "NA";
					aires = CameraProperty.PropertyStatus.Unavailable;
				}
				else
					if (err == 129){
					// A busy result leaves StrValue and NeedsReading as they were, so the property
					// can be read again later.
					WasBusy = true;
					aires = CameraProperty.PropertyStatus.Busy;
				}
				else
				{
					// Any code not matched above is reported as not supported.
					NotSupported = true;
					if (IsStatic)
						WasRead =true;
					StrValue = "NS";
					aires = CameraProperty.PropertyStatus.Not_supported;
				}

				TryLockProperty(cameraHandle, hec,false);
			}
			else
			{
				aires = CameraProperty.PropertyStatus.Locked_failed ;
			}

			return aires;
		}

		// typical write handler
		public override CameraProperty.PropertyStatus WriteValue(App g,IntPtr hecxx)
		{
			CameraProperty.PropertyStatus aires = CameraProperty.PropertyStatus.Ok;
			bool ok = false;

			if ( NeedsWriting)
			{
				uint err=0;

				// The size sent is one more than the string length, so "AB" gives 3.
				int n = NewStrValue.Length+1;
				string s = NewStrValue;

				{
					err =	g.SetPropertyData(hecxx,this.ID ,(int)InParam,n,s);

					// On any failure NeedsWriting stays set and StrValue keeps the old value.
					if (err==0)
					{
						// success
						StrValue = s;
						WasWritten = true;
		
						ok = true;
					}
					else
						if (err == 7)
						aires =	CameraProperty.PropertyStatus.Not_supported;
					else
							if (err==96)
							aires = CameraProperty.PropertyStatus.Invalid_Parameter;
					else
								if (err==80)
								aires = CameraProperty.PropertyStatus.Unavailable;
					else
									if (err == 129){
									aires = CameraProperty.PropertyStatus.Busy;
								}
								else{
									aires = CameraProperty.PropertyStatus.Unknown_error;
							}

			}

			}
			else
				ok=true;

			// When NeedsWriting is false nothing is sent and Ok is returned.
			return aires;
		}

	}

}
