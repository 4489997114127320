using SOLDAFEN;
using System;
using CameraSdk2;
using PropertyStatus = CameraControl2.CameraProperty.PropertyStatus;

namespace CameraControls
{
    // Partial support for recording destination
    public class CameraProperty : CameraControl.OptionProperty
    {
        /// <summary>
        /// This is the SDK result code that signals a busy camera; the write path checks against
        /// it.
        /// </summary>
        private const uint DeviceBusy = 0x81;

        /// <summary>
        /// The property is tied to the EdsSaveTo enum; the base constructor receives writable and
        /// merge, plus a flag set to false.
        /// </summary>
        public CameraProperty(CameraController v, uint id, bool writable, bool merge)
            : base(v, id, writable, false, merge, typeof(EDSDK.EdsSaveTo))
        {
            // real work done in constructor initialization list
        }

        public override PropertyStatus ReadValue(IntPtr camera)
        {
            PropertyStatus result = base.ReadValue(camera);
            // Not_supported is turned into Busy with the value "?", and the read and not-supported
            // flags are cleared, so the property is queried again later and stays editable.
            if (result == PropertyStatus.Not_supported)
            {
                // override base class error code in this special case, so overly zealous warnings don't show up at startup
                NotSupported = false;  // so it gets attempt to be read again and lets user change the destination later
                WasRead = false;
                StrValue = "?";
                result = PropertyStatus.Busy;  // ignore not_supported in init phase
            }
            return result;
        }

        public override PropertyStatus WriteValue(CameraController v, IntPtr camera)
        {
            PropertyStatus result = PropertyStatus.Ok;
            // Nothing is sent unless a new value is pending; otherwise the result is Ok.
            if (NeedsWriting)
            {
                // lock the property while it is written
                if (TryLockProperty(v, camera, true))
                {
                    uint err = 0;
                    WasBusy = false;
                    // The value is written as 4 bytes from NewIntValue. IntValue is updated only
                    // when the SDK reports success.
                    err = v.SetPropertyData(camera, ID, (int)InParam, 4, NewIntValue);
                    if (err == 0)
                    {
                        IntValue = NewIntValue;
                        WasWritten = true;

                        // then report host capacity so camera is satisfied there is room to save
                        err = 0;
                        // After setting the destination, the host reports its free capacity, so a
                        // destination that includes the host is accepted. Failures of this step
                        // are ignored and do not change the result.
                        EDSDK.EdsCapacity capacity = new EDSDK.EdsCapacity();
                        // Worked example: Int32.MaxValue clusters times 0x1000 bytes is about 8
                        // TiB, which is reported as free space.
                        capacity.NumberOfFreeClusters = Int32.MaxValue;
                        capacity.BytesPerSector = 0x1000;  // 4kB sector size
                        capacity.Reset = 1;
                        err = v.SetCapacity(camera, capacity);
                        if (err != 0)
                        {
                            err = 0;  // ignore errors
                        }
                    }
                    else if (err == DeviceBusy)
                    {
                        WasBusy = true;
                        result = PropertyStatus.Busy;
                    }
                    else
                    {
                        result = PropertyStatus.Not_supported;
                    }
                    // The lock is released whether or not the write succeeded, as long as it was
                    // taken.
                    TryLockProperty(v, camera, false);
                }
                else
                {
                    // If the lock cannot be taken, no write is attempted.
                    result = PropertyStatus.Locked_failed;
                }
            }
            return result;
        }
    }
}
