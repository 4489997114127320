/*
 * Reads a width-and-height camera property into an EdsSize and formats it as "w=...,h=...".
 * ReadValue fills the public size field through the inherited camera handle. It keeps the low 16
 * bits of the returned code, maps known codes to a PropertyStatus and sets the matching flag.
 */
using System;
using CameraControl2;
using SOLDAFEN;

namespace CameraSdk2
{
    public class SizeProperty : CameraProperty
    {
        public EDSDK.EdsSize size;

        public SizeProperty(CameraController cr, uint pid) : base(cr, pid, true, false)
        {
        }

        private string toString(EDSDK.EdsSize s)
        {
            return String.Format("w={0},h={1}", s.width, s.height);
        }

        public override string ToString()
        {
            return String.Format("{0}= {1}, {2}",
                Name, toString(size), BuildStatusFlags());
        }

        public override string GetStrValue()
        {
            return toString(size);
        }

        public override PropertyStatus ReadValue(IntPtr cr)
        {
            PropertyStatus err = PropertyStatus.Ok;
            UInt32 id = 0;
            // Masking with 0xFFFF means bits above the low 16 never affect which status is chosen.
            UInt32 p = 0xFFFF & cameraHandle.GetSizeProperty(cr, ID, (int)InParam, out size);

            if (p == 0)
            {
                IntValue = id;
                WasRead = true;
            }
            else
            {
                // Any code without a branch here sets no flag and reports Unknown_error.
                if (p == 7)
                {
                    NotSupported = true;
                    err = PropertyStatus.Not_supported;
                }
                else if (p == 96)
                {
                    InvalidParam = true;
                    err = PropertyStatus.Invalid_Parameter;
                }
                else if (p == 80)
                {
                    NotAvailable = true;
                    err = PropertyStatus.Unavailable;
                }
                else if (p == 129)
                {
                    WasBusy = true;
                    err = PropertyStatus.Busy;
                }
                else
                {
                    err = PropertyStatus.Unknown_error;
                }
            }
            return err;
        }
    }
}
