/*
 * Holds the dolly program and three per-axis settings as public fields that XmlSerializer saves,
 * with defaults set in the constructors. The static version numbers are copied into instance
 * fields at construction, so a saved file carries them, and loading replaces them with the saved
 * values. Clone copies each axis, so the copy's axes can be changed apart from the original.
 */
namespace ValreNix
{
	using System;
	using System.Xml.Serialization;

	// =============================================================================
	//	MX3DollySettings: the program an MX3 dolly runs as master, saved in the
	//	options (DollyOptions) and in the project
	// =============================================================================
	[Serializable]
	public class MX3DollySettings : ICloneable
	{
		public static int MajorVersion = 1;
		public static int MinorVersion = 0;

		// ========================================================================
		//	MX3AxisSettings
		// ========================================================================
		[Serializable]
		public class MX3AxisSettings : ICloneable
		{
			public bool		Engaged;
			public bool		Direction;
			public bool		Rotary;
			public double	Speed;
			public int		LeadInOut;
			public int		RampIn;
			public int		RampOut;

			public MX3AxisSettings()
			{
				Engaged		= false;
				Direction	= true;
				Rotary		= false;
				Speed		= 1.0;
				LeadInOut	= 0;
				RampIn		= 0;
				RampOut		= 0;
			}

			public object Clone()
			{
				return MemberwiseClone();
			}
		};	// End of MX3AxisSettings--------------------

		public int		majorVersion;
		public int		minorVersion;
		public double	MX3_Interval;
		public int		MX3_MaxShots;
		/// <summary>
		/// Not saved, so a loaded program starts with no shots counted.
		/// </summary>
		[XmlIgnore]
		public int		MX3_ShotsFired;
		public bool		MX3_ShootMoveShoot;
		public bool		MX3_External;
		public bool		MX3_DelayStart;

		/// <summary>
		/// The three axes of the MX3.
		/// </summary>
		public MX3AxisSettings[] Axis;

		public MX3DollySettings()
		{
			majorVersion		= MajorVersion;
			minorVersion		= MinorVersion;
			MX3_Interval		= 10.0;
			MX3_MaxShots		= 360;
			MX3_ShotsFired		= 0;
			MX3_ShootMoveShoot	= true;
			MX3_External		= false;
			MX3_DelayStart		= false;
			Axis = new MX3AxisSettings[3];
			for( int i = 0; i < 3; i++ )
				Axis[i] = new MX3AxisSettings();
		}

		public object Clone()
		{
			MX3DollySettings copy = (MX3DollySettings)MemberwiseClone();
			copy.Axis = new MX3AxisSettings[Axis.Length];
			// Uses the array's own length rather than 3, so an Axis array read back with a
			// different length is copied whole. A null entry would throw here.
			for( int i = 0; i < Axis.Length; i++ )
				copy.Axis[i] = (MX3AxisSettings)Axis[i].Clone();
			return copy;
		}
	}
}
