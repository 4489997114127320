/*
 * Reads a camera focus-information property into an EdsFocusInfo struct and renders it as text.
 * ReadValue fills the public FocusInfo field under the property lock and maps SDK error codes to a
 * PropertyStatus. ToString and GetStrValue then format whatever FocusInfo holds from the last
 * successful read.
 */
using System;
using System.Text;
using SOLDAFEN;

namespace CameraControls
{
   public class Descriptors : global::CameraControl2.CameraProperty
   {
      /// <summary>
      /// Filled by ReadValue; before the first read it holds the struct's default field values.
      /// </summary>
      public global::SOLDAFEN.EDSDK.EdsFocusInfo FocusInfo;

      public Descriptors(global::CameraSdk2.CameraController CAM, uint propID)
         : base(CAM, propID, true, false)
      {
      }

      private string FormatImageRect(global::SOLDAFEN.EDSDK.EdsRect rec)
      {
         return String.Format("x={0},y={1};w={2},h={3}", rec.x, rec.y, rec.width, rec.height);
      }

      public override string ToString()
      {
         System.Text.StringBuilder s = new System.Text.StringBuilder();
         // The first two lines give the point count, status flags and the overall image rectangle,
         // each ending with a newline.
         s.Append(String.Format("{0}= {1} points, {2}", this.Name, FocusInfo.pointNumber.ToString(), BuildStatusFlags()) + Environment.NewLine);
         s.Append(String.Format("{0}= imageRect {1}", this.Name, FormatImageRect(FocusInfo.imageRect)) + Environment.NewLine);
         uint num = FocusInfo.pointNumber;
         // Walks focusPoint for pointNumber entries; a count of 0 prints only the two header
         // lines.
         for (int i = 0; i < num; i++)
         {
            global::SOLDAFEN.EDSDK.EdsFocusPoint fp = FocusInfo.focusPoint[i];
            s.Append(String.Format("point {0}= {1} {2} {3}, rect={4}", i, fp.valid, fp.selected, fp.justFocus, FormatImageRect(fp.rect)) + Environment.NewLine);
         }
         return s.ToString();
      }

      public override string GetStrValue()
      {
         // Only the number of focus points is given as the value string, not the points
         // themselves.
         return String.Format("{0}", FocusInfo.pointNumber.ToString());
      }

      public override global::CameraControl2.CameraProperty.PropertyStatus ReadValue(IntPtr handle)
      {
         global::CameraControl2.CameraProperty.PropertyStatus propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Ok;

         uint err = 0;
         uint val = 0;
         bool locked = false;

         locked = TryLockProperty(cameraHandle, handle, true);

         if (locked == true)
         {
            // The SDK writes straight into FocusInfo, and the result is masked to its low 16 bits
            // before the error codes are compared.
            err = (uint)(cameraHandle.GetFocusInfoProperty(handle, ID, (int)InParam, out FocusInfo) & 0x0000ffff);

            if (err == 0)
            {
               // IntValue is set to zero because val is never changed; the data is kept in
               // FocusInfo.
               IntValue = val;
               WasRead = true;
            }
            else
            {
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
            // Released after both success and error results, but only when the lock was obtained.
            TryLockProperty(cameraHandle, handle, false);
         }
         else
         {
            propAccessResult = global::CameraControl2.CameraProperty.PropertyStatus.Locked_failed;
         }

         return propAccessResult;
      }
   }
}
