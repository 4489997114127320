/*
 * Shows an aperture rational as an f-number by dividing the numerator by the denominator, and
 * falls back to the raw fraction text when the denominator is zero.
 */
using System;
using CameraControl2;
using CameraSdk2;
using CameraController = CameraSdk2.CameraController;
using SOLDAFEN;

namespace Aperture
{
	public class ApertureProperty : RationalProperty
	{
		public ApertureProperty(CameraController cam, uint id) : base (cam, id)
		{	}

		public override string ToString()
		{
			return String.Format("{0}={1} {2}", 
				Name, 
				GetStrValue(), 
				BuildStatusFlags());
		}

		public override string GetStrValue()
		{
			// returns the value of fnumber as it's supposed to appear, fnumber
			if (Rational.Denominator != 0)
			{
				// Decimal division keeps tenths exact, so a stored 56/10 prints as f5.6.
				decimal localValF = (decimal)(Rational.Numerator) / (decimal)(Rational.Denominator);
				return String.Format("f{0}", localValF.ToString());
			}
			else
				return (String.Format("{0}/{1}", 
					Rational.Numerator.ToString(), 
					Rational.Denominator.ToString()));
		}
	}
}
