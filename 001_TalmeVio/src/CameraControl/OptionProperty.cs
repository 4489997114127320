using System;
using System.Collections;
using System.Collections.Generic;
using CameraControl2;
using SOLDAFEN;
using DeviceSdk = SOLDAFEN.EDSDK;

using SdkController = CameraSdk2.CameraController;

namespace CameraControl
{
	/// <summary>
	/// This subclass concentrates on properties that have an EdsPropertyDesc
	/// structure.  That structure may change as the value of the parameter
	/// associated with the property changes.
	/// </summary>
	public class OptionProperty : CameraProperty
	{
		/// <summary>
		/// True after a new option list has been loaded.
		/// </summary>
		private bool NewDictionaryP;
		private double dblval;
		private uint prevId;
		/// <summary>
		/// Dictionary used after the (possibly changed) options are read from the
		/// camera.
		/// </summary>
        public Dictionary<string,int> OptionValues;
		/// <summary>
		/// Dictionary of the display strings seen since the program started.
		/// </summary>
		public Dictionary<string,int> DisplayValueCache;
		/// <summary>
		/// The new intvalue determined by a command
		/// </summary>
		protected uint PendingIntValue;
		/// <summary>
		/// Dictionary value of the pending string value.
		/// </summary>
		protected uint PendingValueIndex;
		/// <summary>
		/// Type for the enumeration of valid values.
		/// </summary>
		protected System.Type EnumType;
		/// <summary>
		/// ArrayList of all the option names, eg, for Iso: Auto, 50, 100, 200, ....
		/// </summary>
        public System.Collections.ArrayList OptionNames;
		/// <summary>
		/// ArrayList of the numeric values of all the options.
		/// </summary>
		public System.Collections.ArrayList OptionNumbers;
		/// <summary>
		/// ArrayList of the log2 of the numeric values for Av and Tv, and of the
		/// numeric values themselves for all other properties.
		/// </summary>
		public System.Collections.ArrayList OptionLog2Values;
		/// <summary>
		/// ArrayList of the option names that have an entry in OptionLog2Values, in the same order.
		/// </summary>
		private System.Collections.ArrayList OptionNumberNames;
		/// <summary>
		/// true means the value last read from the camera was undefined (0xFFFFFFFF).
		/// </summary>
		private bool Initval;

		/// <summary>
		/// Fallback passed to ParseDisplayValue. Every property ID stores it in the same field.
		/// </summary>
		public double DefaultValue
		{
			set
			{
				if (ID == DeviceSdk.PropID_Av) dblval = value;
				else if (ID == DeviceSdk.PropID_Tv) dblval = value;
				else dblval = value;
			}
			get
			{
				if (ID == DeviceSdk.PropID_Av) return dblval;
				if (ID == DeviceSdk.PropID_Tv) return dblval;
				return dblval;
			}
		}

		public override uint IntValue
		{
			get
			{
				return base.IntValue;
			}
			set
			{
				base.IntValue = value;
				StrValue = GetStrValue();
				if (ID == DeviceSdk.PropID_ImageQuality)
				{
					// Only the 0xF0 nibble is tested. For example, 0x13 & 0xF0 = 0x10 gives
					// ReleaseCount 2, while 0x23 gives 1.
					if ((value & 0xF0) == 0x10)
						ReleaseCount = 2;
					else
						ReleaseCount = 1;
				}
				else if (ID == DeviceSdk.PropID_SaveTo)
				{
					// Only SaveTo value 3 gives 2. Every other value resets ReleaseCount to 1.
					if (value == 3)
						ReleaseCount = 2;
					else
						ReleaseCount = 1;
				}
			}
		}

		/// <summary>
		/// Set true whenever an option list is loaded. Nothing in this class clears it.
		/// </summary>
		public bool NewDictionary
		{
			get { return NewDictionaryP; }
			set { NewDictionaryP = value; }
		}

		public uint NewIntValue
		{
			get { return PendingIntValue; }
			set
			{
				// uint.MaxValue is ignored, so it is never queued. A write is flagged only if a
				// read is outstanding or the value differs from IntValue.
				if (value != uint.MaxValue)
				{
					PendingIntValue = value;
					if (NeedsReading || PendingIntValue != IntValue)
						NeedsWriting = true;
				}
			}
		}

		public override string NewStrValue
		{
			get { return base.NewStrValue; }
			set
			{
				// "NA" in any case, and names absent from OptionValues, are ignored and leave the
				// previous pending value in place.
				if (string.Compare(value, "NA", true) != 0)
				{
					// LoadPropertyDesc locks the same dictionary while it rebuilds it.
					lock (OptionValues)
					{
						int val;
						if (OptionValues.TryGetValue(value, out val))
						{
							PendingIntValue = (uint)val;
							base.NewStrValue = value;
						}
					}
				}
			}
		}

		public override string PendingStrValue
		{
			get { return base.PendingStrValue; }
			set
			{
				if (string.Compare(value, "NA", true) != 0)
				{
					lock (OptionValues)
					{
						int val;
						if (OptionValues.TryGetValue(value, out val))
						{
							// This fills PendingValueIndex, not PendingIntValue.
							// GetDoubleNormalized reads it while a change is pending.
							PendingValueIndex = (uint)val;
							base.PendingStrValue = value;
						}
					}
				}
			}
		}

		public System.Type Type
		{
			get { return EnumType; }
			set { EnumType = value; }
		}

		/// <summary>
		/// Display string of the current IntValue.
		/// </summary>
		/// <returns>display string</returns>
		public override string GetStrValue()
		{
			// Unknown values are shown in hex when a list exists. With 31 and no match this gives
			// "1f (undefined)". With an empty list it gives decimal "31".
			int lval = (int)IntValue;
			if (this.OptionValues != null)
			{
				foreach (KeyValuePair<string, int> kv in this.OptionValues)
				{
					if (lval == kv.Value)
						return SdkController.FormatDisplayValue(EnumType, kv.Key);
				}
				if (OptionValues.Count > 0)
					return string.Format("{0:x} (undefined)", lval);
			}
			return IntValue.ToString();
		}

		public override string ToString()
		{
			return string.Format("{0}='{1}({2})'{3}", Name, GetStrValue(), IntValue, BuildStatusFlags());
		}

		private bool GetDictionaryInfo(System.Type inTypeForDict)
		{
			this.OptionValues = cameraHandle.GetEnumNames(inTypeForDict);
			this.HasPropDesc = true;
			NewDictionary = true;
			return true;
		}

		public OptionProperty(SdkController cam, UInt32 inPropID, bool inReading, bool inWriting,
			    bool inHasPropDesc, System.Type inTypeForDict)
			:
			base(cam, inPropID, inReading, inWriting)
		{
		    this.Type = inTypeForDict;
			this.OptionValues = null;
			// OptionValues is still null here, so the setter's GetStrValue falls back to "0".
			this.IntValue = 0;
			this.DefaultValue = 0.0;
			this.prevId = 0;
			this.OptionValues = new Dictionary<string,int>();
			this.DisplayValueCache = new Dictionary<string,int>();
			this.OptionNumbers = new System.Collections.ArrayList();
			this.OptionLog2Values = new System.Collections.ArrayList();
			this.OptionNumberNames = new System.Collections.ArrayList();
			// With a descriptor, the dictionary starts from the enum type's names until the camera
			// supplies its own list.
			if (inHasPropDesc)
				GetDictionaryInfo(inTypeForDict);
		}

		/// <summary>
		/// Query the camera for the status of this property.
		/// 
		/// First get the descriptor structure, which can change value depending
		/// on certain other properties.
		/// </summary>
		/// <returns>Status code</returns>
		public override PropertyStatus ReadValue(IntPtr camhnd)
		{
			PropertyStatus retcode = PropertyStatus.Ok;
			uint intval;

			// The option list is refreshed before the value is read, so the new value is looked up
			// in the current list.
			if (DescNeedsReading)
				LoadPropertyDesc(cameraHandle, camhnd);
			bool isav = (ID == DeviceSdk.PropID_Av);
			bool isquality = (ID == DeviceSdk.PropID_ImageQuality);
			if (TryLockProperty(cameraHandle, camhnd, true))
			{
				WasBusy = false;
				// Only the low 16 bits of the SDK error are compared with the EDS codes.
				uint serr = 0xFFFF & cameraHandle.GetUIntProperty(camhnd, ID, (int)InParam, out intval);
				if (serr == DeviceSdk.EDS_ERR_OK)
				{
					// Initval is recorded from the raw value before any substitution below.
					Initval = (intval == uint.MaxValue);
					if (isquality && intval == 327439)
						intval = 34799375;
					// Av reads as 0 until a previous value or an option list exists.
					if (isav && prevId == 0 && OptionValues.Count == 0)
						intval = 0;
					this.IntValue = intval;
					WasRead = true;
					if (isav)
					{
						// DefaultValue is updated only when Av changes to a nonzero value that
						// parses to a nonzero number. prevId must still hold the old value here.
						if (intval != 0 && intval != prevId)
						{
							double v = GetDoubleValue();
							if (v != 0.0)
								this.DefaultValue = v;
						}
					}
					prevId = intval;

					// For each display string, only the first value seen is cached. Exceptions are
					// swallowed.
					if (extraFlag)
					{
						try
						{
							if (!DisplayValueCache.ContainsKey(DisplayString))
								DisplayValueCache.Add(DisplayString, (int)intval);
						} catch
						{
						}
					}
				}
				else if (serr == DeviceSdk.EDS_ERR_NOT_SUPPORTED)
				{
					NotSupported = true;
					// Only static properties are marked read on this error.
					if (IsStatic)
						WasRead = true;
					this.StrValue = "NS";
					retcode = PropertyStatus.Not_supported;
				}
				else if (serr == DeviceSdk.EDS_ERR_INVALID_PARAMETER)
				{
					NotSupported = true;
					if (IsStatic)
						WasRead = true;
					this.StrValue = "INV";
					retcode = PropertyStatus.Invalid_Parameter;
				}
				else if (serr == DeviceSdk.EDS_ERR_PROPERTIES_UNAVAILABLE)
				{
					NotAvailable = true;
					if (IsStatic)
						WasRead = true;
					this.StrValue = "NA";
					retcode = PropertyStatus.Unavailable;
				}
				else if (serr == DeviceSdk.EDS_ERR_DEVICE_BUSY)
				{
					// On busy, IntValue and StrValue keep their previous contents.
					WasBusy = true;
					retcode = PropertyStatus.Busy;
				}
				else
					retcode = PropertyStatus.Unknown_error;
				// The lock is released after every outcome once it has been taken.
				TryLockProperty(cameraHandle, camhnd, false);
			}
			else
				retcode = PropertyStatus.Locked_failed;

			return retcode;
		}

		/// <summary>
		/// Query the camera for the dictionary of the enumerations supported by
		/// this property ID.
		/// </summary>
		/// <param name="camhnd">Camera handle</param>
		/// <returns>true is success.</returns>
		public bool LoadPropertyDesc(SdkController controller, IntPtr camhnd)
		{
			bool retval = false;
			DeviceSdk.EdsPropertyDesc PD;

			//Get the property description
			uint err = controller.GetPropertyDesc(camhnd, ID, out PD);
			if (err == DeviceSdk.EDS_ERR_OK)
			{
				//We can now build our dictionary
				lock (OptionValues)
				{
					OptionValues.Clear();
					OptionNumbers.Clear();
					OptionLog2Values.Clear();
					OptionNumberNames.Clear();
					// Elements without an enum name get a "value=N" key but no number.
					// OptionNumbers and OptionLog2Values can therefore be shorter than
					// OptionValues.
					for (int i = 0; i < PD.NumElements; i++)
					{
						// Work on the enumerations.  These are the integer values
						// used in other SDK functions.
						int val = (int)PD.PropDesc[i];
						string valname = controller.GetEnumName(Type, val);
						if (valname == null)
						{
							if (ID == DeviceSdk.PropID_ImageQuality)
								OptionValues.Add(String.Format("value={0}", val.ToString("X")), val);
							else
								OptionValues.Add(String.Format("value={0}", val), val);
						}
						else
						{
							valname = SdkController.FormatDisplayValue(Type, controller.GetEnumName(Type, val));
							if (valname == null)
								valname = String.Format("no_enum{0}", val);
							// Add runs first, so a duplicate display name throws before any number
							// is added for that option.
							try
							{
								OptionValues.Add(valname, val);
								double dblv = SdkController.ParseDisplayValue(Type, controller.GetEnumName(Type, val), DefaultValue);
								OptionNumbers.Add(dblv);
								if (ID == DeviceSdk.PropID_Tv || ID == DeviceSdk.PropID_Av)
									OptionLog2Values.Add(Math.Log(dblv, 2.0));
								else
									OptionLog2Values.Add(dblv);
								OptionNumberNames.Add(valname);
							} catch
							{
							}
						}
					}
					// OptionNames lists every key, unnamed ones included.
					OptionNames = new System.Collections.ArrayList();
					foreach (KeyValuePair<string,int> kv in OptionValues)
						OptionNames.Add(kv.Key);
				}
				// An empty descriptor still clears DescNeedsReading, so it is not requested again.
				if (PD.NumElements > 0)
				{
					retval = true;
					HasPropDesc = true;
					NewDictionary = true;
				}
				else
					HasPropDesc = false;

				DescNeedsReading = false;
			}
			// If GetPropertyDesc fails, the lists are untouched and DescNeedsReading stays set, so
			// the next ReadValue retries.
			if (!retval)
				HasPropDesc = false;
			return retval;
		}

		/// <summary>
		///  Write the pending value to the camera.
		///  
		/// </summary>
		/// <param name="camhnd">Camera handle</param>
		/// <returns>success code</returns>
		public override PropertyStatus WriteValue(SdkController controller, IntPtr camhnd)
		{
			PropertyStatus retcode = PropertyStatus.Ok;
			if (NeedsWriting)
			{
				if (TryLockProperty(controller, camhnd, true))
				{
					uint serr = 0;
					WasBusy = false;
					// The pending value is sent as a 4-byte value.
					serr = controller.SetPropertyData(camhnd, ID, (int)InParam, 4, PendingIntValue);
					if (serr == DeviceSdk.EDS_ERR_OK)
					{
						// IntValue takes the written value at once. NeedsReading makes the next
						// read confirm what the camera actually holds.
						NeedsReading = true;
						this.IntValue = PendingIntValue;
						WasWritten = true;
						if (ID == DeviceSdk.PropID_Tv)
							WasBusy = false;
						LastWrittenTime = DateTime.Now;
						LastWrittenValueDble = this.GetDoubleValue();
					}
					else if (serr == DeviceSdk.EDS_ERR_PROPERTIES_MISMATCH)
					{
						// A mismatch is reported as Ok.
						retcode = PropertyStatus.Ok;
					}
					else if (serr == DeviceSdk.EDS_ERR_NOT_SUPPORTED)
					{
						retcode = PropertyStatus.Not_supported;
					}
					else if (serr == DeviceSdk.EDS_ERR_INVALID_PARAMETER)
					{
						retcode = PropertyStatus.Invalid_Parameter;
					}
					else if (serr == DeviceSdk.EDS_ERR_PROPERTIES_UNAVAILABLE)
					{
						retcode = PropertyStatus.Unavailable;
					}
					else if (serr == DeviceSdk.EDS_ERR_DEVICE_BUSY)
					{
						WasBusy = true;
						retcode = PropertyStatus.Busy;
					}
					else
						retcode = PropertyStatus.Unknown_error;
					TryLockProperty(controller, camhnd, false);
				}
				else
					retcode = PropertyStatus.Locked_failed;
			}
			return retcode;
		}

		public override void Reset()
		{
			// A pending NewStrValue that differs from the display takes precedence as the stepping
			// start point.
			defaultText = this.DisplayString;
			if (NewStrValue != null && string.Compare(defaultText, NewStrValue, true) != 0)
			{
				defaultText = NewStrValue;
			}
		}

		/// <summary>
		/// Step through the values in the option list.
		/// </summary>
		/// <param name="direction">direction</param>
		/// <returns>new value</returns>
		public override string GetOptionText(int direction)
		{
			// If defaultText is not in the list, the display string is returned and nothing is
			// queued.
			if (this.OptionNames == null)
				return this.DisplayString;
			int k = this.OptionNames.IndexOf(this.defaultText);
			if (k < 0)
				return this.DisplayString;
			// Stepping is clamped at both ends. With 5 options, index 4 plus 1 stays at 4.
			k += direction;
			if (k < 0)
				k = 0;
			else if (k >= OptionNames.Count)
				k = OptionNames.Count - 1;
			NewStrValue = (string)OptionNames[k];
			return NewStrValue;
		}

		/// <summary>
		/// Remember the displayed DisplayString to the Saved string.
		/// </summary>
		public override void Invalidate()
		{
			// Pairs with GetDescription, which queues the saved string as the new value.
			Saved = this.DisplayString;
		}

		/// <summary>
		/// Retrieve the string from Saved to the NewStrValue
		/// </summary>
		/// <returns>new value.</returns>
		public override string GetDescription()
		{
			if (this.Saved != null && this.Saved.Length > 0)
			{
				NewStrValue = this.Saved;
			}
			return NewStrValue;
		}


		/// <summary>
		/// The property is an enumeration, e.g., for Iso: Auto, 50, 100, 200, ....
		/// This function finds the option string whose value is closest to the
		/// given numeric value.
		/// </summary>
		/// <param name="inpval">in value (double)</param>
		/// <returns>corresponding string.</returns>
		public override string FormatDouble(double inpval)
		{
			string retval = "";
			double dif, ev;

			// Returns "" when no numbers were loaded.
			if (OptionLog2Values.Count <= 0)
				return retval;
			if (ID == DeviceSdk.PropID_Tv)
			{
				//Find index of closest Log2 value
				ev = Math.Log(inpval, 2);
				int mindex = 0;
				dif = Math.Abs(((double)this.OptionLog2Values[0]) - ev);
				for (int num = 1; num < OptionLog2Values.Count; num++)
				{
					if (Math.Abs(((double)this.OptionLog2Values[num]) - ev) < dif)
					{
						dif = Math.Abs((double)OptionLog2Values[num] - ev);
						mindex = num;
					}
				}
				// OptionNumberNames has one name for each number, so mindex always has a name.
				retval = (string)OptionNumberNames[mindex];
			}
			else if (ID == DeviceSdk.PropID_Av)
			{
				//Find index of closest Log2 value
				ev = Math.Log(inpval, 2);
				int mindex = 0;
				dif = Math.Abs(((double)OptionLog2Values[0]) - ev);
				for (int num = 1; num < OptionLog2Values.Count; num++)
				{
					if (Math.Abs(((double)OptionLog2Values[num]) - ev) < dif)
					{
						dif = Math.Abs((double)OptionLog2Values[num] - ev);
						mindex = num;
					}
				}
				if (mindex >= 0)
					retval = (string)OptionNumberNames[mindex];
			}
			else if (ID == DeviceSdk.PropID_ISOSpeed)
			{
				//Find index of closest value
				double v = inpval;
				int mindex = 0;
				dif = Math.Abs(((double)OptionLog2Values[0]) - v);
				for (int num = 1; num < OptionLog2Values.Count; num++)
				{
					if (Math.Abs(((double)OptionLog2Values[num]) - v) < dif)
					{
						dif = Math.Abs((double)OptionLog2Values[num] - v);
						mindex = num;
					}
				}
				if (mindex >= 0)
				{
					retval = (string)OptionNumberNames[mindex];
					// A nearest match of "Auto" is replaced by the next option.
					if (string.Compare(retval, "Auto", true) == 0 && mindex + 1 < OptionNumberNames.Count)
					{
						retval = (string)OptionNumberNames[mindex + 1];
					}
				}
			}
			return retval;
		}

		/// <summary>
		/// Determine the double value of the current IntValue.
		/// </summary>
		/// <returns>double value</returns>
		public override double GetDoubleValue()
		{
			int lval = (int)IntValue;
			if (this.OptionValues != null)
			{
				foreach (KeyValuePair<string, int> kv in this.OptionValues)
				{
					if (lval == kv.Value)
						return SdkController.ParseDisplayValue(EnumType, kv.Key, DefaultValue);
				}

				bool isav = (ID == DeviceSdk.PropID_Av);
				if (OptionValues.Count > 0)
				{
					// An Av of 0 that is not in the list parses an empty string, which yields the
					// fallback handling with DefaultValue.
					if (isav && lval == 0)
						return SdkController.ParseDisplayValue(EnumType, "", DefaultValue);
					return base.GetDoubleValue();
				}

				if (EnumType != null)
					return SdkController.ParseDisplayValue(EnumType, this.StrValue, DefaultValue);
			}

			return base.GetDoubleValue();
		}

		/// <summary>
		/// Get Minimum value in the dictionary.
		/// </summary>
		/// <returns>double value</returns>
		public override double GetDoubleRaw()
		{
			double dblval = 0.0;

			if (OptionValues != null)
			{
				if (OptionNumbers.Count > 0)
				{
					dblval = (double)OptionNumbers[0];
					// A first entry of zero or less is skipped in favour of the second.
					if (dblval <= 0.0 && OptionNumbers.Count > 1)
						return (double)OptionNumbers[1];
					return dblval;
				}

				if (EnumType != null)
					return SdkController.ParseDisplayValue(EnumType, this.StrValue, DefaultValue);
			}

			return base.GetDoubleValue();
		}

		/// <summary>
		/// Get maximum value in the dictionary.
		/// </summary>
		/// <returns>double value</returns>
		public override double GetDoubleScaled()
		{
			if (this.OptionValues != null)
			{
				// Returns the last loaded number.
				if (OptionNumbers.Count > 0)
					return (double)OptionNumbers[OptionNumbers.Count - 1];

				if (EnumType != null)
					return SdkController.ParseDisplayValue(EnumType, this.StrValue, DefaultValue);
			}

			return base.GetDoubleValue();
		}

		public override double GetDoubleNormalized()
		{
			if (!ChangePending)
				return GetDoubleValue();
			// Uses the value stored by PendingStrValue.
			int lval = (int)PendingValueIndex;
			if (OptionValues != null)
			{
				foreach (KeyValuePair<string, int> kv in this.OptionValues)
				{
					if (lval == kv.Value)
						return SdkController.ParseDisplayValue(EnumType, kv.Key, DefaultValue);
				}

				if (OptionValues.Count > 0)
					return base.GetDoubleValue();

				if (EnumType != null)
					return SdkController.ParseDisplayValue(EnumType, this.StrValue, DefaultValue);
			}

			return base.GetDoubleValue();
		}
	}
}
