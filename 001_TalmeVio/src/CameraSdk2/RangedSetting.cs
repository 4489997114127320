namespace CameraSdk2
{
	/// <summary>
	/// RangedSetting adds to the base a range with limits and an increment (step)
	/// </summary>
	public class RangedSetting : global::CameraControls.StringProperty
	{
        /// <summary>
        /// Staged value held until WriteValue sends it; it only changes to values inside the
        /// minimum to maximum range.
        /// </summary>
        protected uint pendingIntValue; // new int value to set
        private uint minimum; // minimum from the camera source 
        private uint maximum; // maximum from the camera source 
        private uint increment; // increment between values from the camera source 
        private bool valueUnavailable; // camera reports the current as unavailable 

		public RangedSetting(CameraController cam, uint id, bool isStatic, bool isWriteable, uint min, uint max, uint inc) : base(cam, id, isStatic, isWriteable)
		{
			maximum = max;
			minimum = min;
			increment = inc;
		}

        public uint Increment
        {
            get { return increment; }
            set { increment = value; }
        }

        public uint Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }

        public uint Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

		public override string ToString()
		{
            return string.Format("{0}='{1}'[{2}-{3} in {4} steps] {5}", Name, StrValue,
                minimum, maximum, increment, BuildStatusFlags());
		}

		/// <summary>
		/// Out-of-range values are ignored without notice, so the current value and its string form
		/// stay as they were.
		/// </summary>
		public override uint IntValue
		{
			get { return base.IntValue; }
			set 
            {
                if (value < minimum || value > maximum)
                    { /* do nothing*/ }
                else
                {
                    base.IntValue = value;
                    // StrValue follows the accepted number, so the string and int views of the
                    // current value stay in step.
                    StrValue = this.IntValue.ToString();
                }
            }
		}

        public uint NewIntValue 
		{
			get { return pendingIntValue; }
			set 
				{
					// refuse attempt to set a new value that is out of range
					// this is just in case users of the library get confused
					// they still cannot write out of range values anyway, because
					// of the checks in the NewStrValue property.
					if (value < minimum || value > maximum)
					{
						/* do nothing*/ 
					}
					else
					{
						pendingIntValue = value;
                        // A write is flagged when the value differs from the current one, or when
                        // the current one has not been read yet and may be stale.
                        if (NeedsReading || pendingIntValue != this.IntValue)
                            NeedsWriting = true;
					}
				}
		}

		public override string NewStrValue
		{
			get { return base.NewStrValue;}
			set
			{
                // "NA" in any letter case is skipped, so the unavailable marker shown after a read
                // can never be staged as a value.
                bool f = true;
                // "NA" is a special case and is not written
                if (string.Compare(value, "NA", true) == 0)
                    f = false;

                if (f)
                {
                    try
                    {
                        // Parsing as int and then casting means negative text wraps to a large
                        // uint, which the range check below then rejects unless maximum is near
                        // uint.MaxValue.
                        uint val = (uint)int.Parse(value);
                        // Only accept values strictly within the camera bounds and reject anything outside
                        if (val >= minimum && val <= maximum)
                        {
                            base.NewStrValue = value;
                            // Unlike NewIntValue, this path does not set NeedsWriting, so the
                            // caller or the base setter decides whether a write follows.
                            pendingIntValue = val;
                        }
                        else { /* silently fail to write non-sensical values outside range */ }
                    }
                    // Exception was most likely a bad number, or a basic error of some description
                    catch (System.Exception) { /* be silent */ }
                }
			}
		}

		// Read the value from the camera
		public override global::CameraControl2.CameraProperty.PropertyStatus ReadValue(System.IntPtr handle)
		{
            global::CameraControl2.CameraProperty.PropertyStatus status = global::CameraControl2.CameraProperty.PropertyStatus.Ok;

			uint err = SOLDAFEN.EDSDK.EDS_ERR_OK;
            uint readValue = 0;
			
			// The lock must be taken before reading and released afterwards; when it cannot be
			// taken nothing is read and the status is Locked_failed.
			if (base.TryLockProperty(cameraHandle, handle, true))
			{
                this.WasBusy = false;
				// Only the low 16 bits of the result are kept so they compare against the SDK
				// error constants.
				err = (0xFFFFu & cameraHandle.GetUIntProperty(handle, ID, (int)this.InParam, out readValue));
				if (err == SOLDAFEN.EDSDK.EDS_ERR_OK)
                {
                    // uint.MaxValue from the camera marks the value as unavailable, but it is
                    // still passed to IntValue, where the range check will normally drop it.
                    if (readValue == uint.MaxValue)
                        this.valueUnavailable = true;
                    else
                        this.valueUnavailable = false;

                    this.IntValue = readValue;
                    this.WasRead = true;
                }
                else if (err == SOLDAFEN.EDSDK.EDS_ERR_NOT_SUPPORTED)
				{
					// Returned if the hardware doesn't support the property 
					// indicated by inPropertyID
					this.NotSupported = true;
					// A static property that is unsupported is marked as read, so it is not
					// queried again; other properties stay unread and can be retried.
					if (base.IsStatic) this.WasRead = true;
                    base.StrValue = "NS";
					status = global::CameraControl2.CameraProperty.PropertyStatus.Not_supported;
				}
				else if (err == SOLDAFEN.EDSDK.EDS_ERR_INVALID_PARAMETER)
				{
					// Returned if the specified inParam value was not supported 
					// by the device for the specified property. See Property ID-
					// Compatible Parameter Table in the EDSDK Technical Summary.
					this.NotSupported = true;
					if (base.IsStatic) this.WasRead = true;
					base.StrValue = "INV";
					status = global::CameraControl2.CameraProperty.PropertyStatus.Invalid_Parameter;
				}
                else if (err == SOLDAFEN.EDSDK.EDS_ERR_PROPERTIES_UNAVAILABLE)
                {
                    // Returned if the property cannot currently be used
                    this.NotAvailable = true;
                    if (base.IsStatic) this.WasRead = true;
                    base.StrValue = "NA";
                    status = global::CameraControl2.CameraProperty.PropertyStatus.Unavailable;
                }
                else if (err == SOLDAFEN.EDSDK.EDS_ERR_DEVICE_BUSY)
                {
                    // Returned if the camera cannot currently perform the property 
                    // getting process.
                    this.WasBusy = true;
                    // Busy leaves WasRead unchanged so the property is retried later.
                    status = PropertyStatus.Busy;
                    // Do not set base.Read - because we did not read a value, as we are busy
                }
                else
                {
                    status = PropertyStatus.Unknown_error;
                }
				// Releases the lock taken above on every result branch, so no early return may be
				// added between the two calls.
				base.TryLockProperty(cameraHandle, handle, false);
			}
			else
			{
				status = global::CameraControl2.CameraProperty.PropertyStatus.Locked_failed;
			}
			return status;
		}

		public override global::CameraControl2.CameraProperty.PropertyStatus WriteValue (CameraController camera, System.IntPtr handle)
		{
            global::CameraControl2.CameraProperty.PropertyStatus status = global::CameraControl2.CameraProperty.PropertyStatus.Ok;

			if (NeedsWriting)
			{
				uint err;
				err = 0;
                this.WasBusy = false;
				// The pending value is sent as four bytes through AsAny, matching sizeof(uint).
				err = camera.SetPropertyData(handle, this.ID, (int)this.InParam, sizeof(uint), this.pendingIntValue);
				if (err == SOLDAFEN.EDSDK.EDS_ERR_OK)
				{
					// On success the stored value takes the written one, and NeedsReading is set
					// so the camera's actual value is read back.
					this.NeedsReading = true;
                    this.IntValue = this.pendingIntValue;
                    this.WasWritten = true;
				}
				else if (err == SOLDAFEN.EDSDK.EDS_ERR_PROPERTIES_MISMATCH)
				{
					// The value does not fit the other current property settings.
					// We should handle it by failing quietly and trying later 
				}
				else if (err == SOLDAFEN.EDSDK.EDS_ERR_NOT_SUPPORTED)
				{
					// Returned if the hardware doesn't support the property 
					// indicated by inPropertyID
					status = global::CameraControl2.CameraProperty.PropertyStatus.Not_supported;
				}
				else if (err == SOLDAFEN.EDSDK.EDS_ERR_INVALID_PARAMETER)
				{
					// Returned if the specified inParam value was not supported 
					// by the device for the specified property. See Property ID-
					// Compatible Parameter Table in the EDSDK Technical Summary.
					status = global::CameraControl2.CameraProperty.PropertyStatus.Invalid_Parameter;
				}
                else if (err == SOLDAFEN.EDSDK.EDS_ERR_PROPERTIES_UNAVAILABLE)
                {
                    // Returned if the property cannot currently be set
                    status = global::CameraControl2.CameraProperty.PropertyStatus.Unavailable;
                }
                else if (err == SOLDAFEN.EDSDK.EDS_ERR_DEVICE_BUSY)
                {
                    // Returned if the camera cannot currently perform the property 
                    // setting. A process as blocked
                    this.WasBusy = true;
                    status = PropertyStatus.Busy;
                    // Do not set base.Write/Read, because we did not read/or write.
                }
                else
				{
					status = PropertyStatus.Unknown_error;
				}
			}
			return status;
		}

	}
}
