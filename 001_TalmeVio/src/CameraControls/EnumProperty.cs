/*
 * Maps an enum-valued camera property between its integer value and a name. It looks first in the
 * camera's option list, then in a name table that the controller supplies for the property's type.
 * Reading turns the current integer into a formatted name or the bare number, and assigning
 * NewStrValue looks the name up and stages it as a pending write.
 */
using System;
using System.Collections.Generic;
using SOLDAFEN;
using CameraControl;
using CameraSdk2;
using CameraController = CameraSdk2.CameraController;

namespace CameraControls
{
	public class EnumProperty : OptionProperty
	{
		Dictionary<string, int> enumNames;

		public EnumProperty(CameraController cam, uint id, bool propBranch, bool readOnly, bool readable, Type type) :
			base(cam, id, propBranch, false, readable, type)
		{
			base.ReadablePropDesc = true;
			base.DescNeedsReading = true;

			this.PopulateAvailables();
		}

		bool PopulateAvailables()
		{
			enumNames = cameraHandle.GetEnumNames(this.Type);
					
			return true;
		}

		public override string GetStrValue()
		{
			// show either name of mode parameter or number
			
			int r = (int)IntValue;
			// Any exception during lookup falls through to the plain number, so a value with no
			// matching name, such as 3, shows as "3".
			try
			{
				if (OptionValues != null)
				{
					lock (OptionValues)
					{
						foreach (KeyValuePair<string, int> keyval in OptionValues)
						{
							if (r == keyval.Value)
							{
								return CameraController.FormatDisplayValue(EnumType, keyval.Key);
							}
						}
					}
				}
				if (enumNames != null)
				{
					foreach (KeyValuePair<string, int> keyval in enumNames)
					{
						if (r == keyval.Value)
						{
							return CameraController.FormatDisplayValue(EnumType, keyval.Key);
						}
					}
				}
				return (IntValue.ToString());
			}
			catch (Exception)
			{
			}
			return (IntValue.ToString());

		}
		public override string NewStrValue
		{
			get  {return base.NewStrValue;}  // needed
			set
			{
				// match the given string to a known option value

				bool stringIsInList = true;

				int newMode = 0;

				// "NA", in any letter case, is never looked up and leaves all pending state
				// unchanged.
				if (string.Compare(value, "NA", true) == 0)
					stringIsInList = false;
				else
				{
					lock (OptionValues)
					{
						if ((OptionValues.Count > 0) && (OptionValues.TryGetValue(value, out newMode)))
						{
							PendingIntValue = (uint)newMode;
							newValueText = value;
							// Marks the staged value for writing, with the name kept in
							// PendingStrValue and the integer in PendingIntValue.
							NeedsWriting = true;

							PendingStrValue = value;
						}
						else if ((enumNames.Count > 0) && (enumNames.TryGetValue(value, out newMode)))
						{
							PendingIntValue = (uint)newMode;
							newValueText = value;		// value is really a string
							NeedsWriting = true;		// gets written to the camera in PropertySetData

							PendingStrValue = value;
						}
						else
						{
							stringIsInList = false;
						}
					}
				}
			}
		}
	}
}
