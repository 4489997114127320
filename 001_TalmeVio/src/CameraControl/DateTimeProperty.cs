/*
 * Holds a camera date-time property as a local DateTime and moves it to and from the camera.
 * ReadValue locks the property, fetches an EdsTime, rebuilds val from its fields, maps any SDK
 * error code to a PropertyStatus and flag, then unlocks. SetDateTime only changes the local copy;
 * a later WriteValue call copies val's fields into an EdsTime and sends it. The string helpers all
 * format whatever val holds at that moment.
 */
using System;

namespace CameraControl
{
   public class DateTimeProperty : global::CameraControl2.CameraProperty
   {
      /// <summary>
      /// Local copy of the camera clock; it is replaced by ReadValue on success and by SetDateTime,
      /// and is what WriteValue sends.
      /// </summary>
      private DateTime val;

      public DateTimeProperty(global::CameraSdk2.CameraController CAM, uint propID)
         : base(CAM, propID, true, false)
      {
         // Starts at the PC's current time, so the formatters have a value to print before the
         // first successful read.
         val=DateTime.Now;
      }

      /// <summary>
      /// Changes only the local value; nothing reaches the camera until WriteValue is called.
      /// </summary>
      public void SetDateTime(System.DateTime newVal)
      {
         val = newVal;
      }

      public override string ToString()
      {
         return String.Format("{0}='{1}'{2}", this.Name, val.ToString(), BuildStatusFlags());
      }

      public override string GetStrValue()
      {
         // Round-trip form with seven fractional digits and the K offset or zone marker; the
         // quoted separators are emitted literally, so culture settings cannot change them.
         return val.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.fffffffK");
      }

      public string GetDateString()
      {
         // Second-resolution date and time joined by a space, with no fraction or offset.
         return val.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");
      }

      public string GetTimeString()
      {
         return val.ToString("HH':'mm':'ss");
      }

      public override global::CameraControl2.CameraProperty.PropertyStatus ReadValue(IntPtr handle)
      {
         global::CameraControl2.CameraProperty.PropertyStatus propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Ok;
         uint err = 0;
         uint tr = 0;

         global::SOLDAFEN.EDSDK.EdsTime num;
         bool locked = false;

         // The lock is taken before the SDK call and released on every path that got it, including
         // the exception path below.
         locked = TryLockProperty(cameraHandle, handle, true);

         if (locked == true)
         {
            // Only the low 16 bits of the SDK result are compared, so 0x00020081 masks to 0x81 and
            // is reported as Busy.
            err = (uint)(cameraHandle.GetTimeProperty(handle, ID, (int)InParam, out num) & 0x0000ffff);

            if (err == 0)
            {
               try
               {
                  // The DateTime constructor throws if the camera returns an impossible field,
                  // such as month 0; the catch releases the lock before rethrowing so the property
                  // is not left locked.
                  val = new DateTime(num.Year, num.Month, num.Day, num.Hour, num.Minute, num.Second, num.Milliseconds);
               }
               catch
               {
                  TryLockProperty(cameraHandle, handle, false);
                  throw;
               }
               // IntValue is set to zero because tr is never changed; the time itself is kept only
               // in val.
               IntValue = tr;
               WasRead = true;
            }
            else
            {
               // Each known code sets its matching flag and status; val keeps its previous value
               // on any error.
               if (err == 0x07)
               {
                  NotSupported = true;
                  propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Not_supported;
               }
               else if (err == 0x60)
               {
                  InvalidParam = true;
                  propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Invalid_Parameter;
               }
               else if (err == 0x50)
               {
                  NotAvailable = true;
                  propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Unavailable;
               }
               else if (err == 0x81)
               {
                  WasBusy = true;
                  propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Busy;
               }
               else
               {
                  propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Unknown_error;
               }
            }
            // Unlock runs after both success and error results, but only when the lock was
            // obtained.
            TryLockProperty(cameraHandle, handle, false);
         }
         else
         {
            // Nothing was read, so val and the status flags stay as they were.
            propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Locked_failed;
         }

         return propAccessResult;
      }

      /// <summary>
      /// Sends val to the camera; unlike ReadValue, this path takes no property lock.
      /// </summary>
      public override global::CameraControl2.CameraProperty.PropertyStatus WriteValue(global::CameraSdk2.CameraController CAM, IntPtr handle)
      {
         global::CameraControl2.CameraProperty.PropertyStatus propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Ok;
         bool writeRes = false;
         global::SOLDAFEN.EDSDK.EdsTime val1;

         // Copies val field by field; ticks finer than a millisecond are dropped, since EdsTime
         // carries only whole milliseconds.
         val1.Day = val.Day;
         val1.Year = val.Year;
         val1.Month = val.Month;
         val1.Hour = val.Hour;
         val1.Minute = val.Minute;
         val1.Second = val.Second;
         val1.Milliseconds = val.Millisecond;

         uint err;

         err = 0;
         // Cleared first so the flag reflects only this write attempt.
         WasBusy = false;
         // Marshal.SizeOf gives the unmanaged size of the EdsTime struct, which is passed as the
         // data length.
         err = CAM.SetPropertyData(handle, ID, (int)InParam, System.Runtime.InteropServices.Marshal.SizeOf(val1), val1);
         if (err == 0)
         {
            // A successful write marks the property for a fresh read and records when the write
            // happened.
            NeedsReading = true;
            WasWritten = true;
            LastWrittenTime = DateTime.Now;
            writeRes = true;
         }
         else if (err == 0x51)
         {
            writeRes = false;
            propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Unknown_error;
         }
         else if (err == 0x07)
         {
            propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Not_supported;
         }
         else if (err == 0x60)
         {
            propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Invalid_Parameter;
         }
         else if (err == 0x50)
         {
            propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Unavailable;
         }
         else if (err == 0x81)
         {
            WasBusy = true;
            propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Busy;
         }
         else
         {
            propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Unknown_error;
         }
         return propAccessResult;
      }
   }
}
