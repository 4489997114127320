/*
 * Shows a rational camera property as a focal length in millimetres, keeping the base rational
 * reading and changing only how the value is written as text.
 */
using CameraControl2;
using CameraSdk2;
using CameraController = CameraSdk2.CameraController;

namespace CameraProperties
{
    public class FocalLength : RationalProperty
    {
        public FocalLength(CameraController cr, uint pid) : base(cr, pid)
        {
        }

        public override string ToString()
        {
            return string.Format("{0}={1} {2}", Name, GetStrValue(), BuildStatusFlags());
        }

        public override string GetStrValue()
        {
            // Decimal division by zero throws, so a zero denominator prints the raw fraction
            // instead; 50/1 gives "50mm".
            if (Rational.Denominator != 0)
            {
                decimal length = (decimal)Rational.Numerator / (decimal)Rational.Denominator;
                return string.Format("{0}mm", length.ToString());
            }
            else
                return string.Format("{0}/{1}mm", Rational.Numerator.ToString(), Rational.Denominator.ToString());
        }
    }
}
