/*
 * Describes a timelapse plan as series of timed settings for exposure mode, aperture, shutter,
 * ISO, luminance and simulated metering, each seeded with defaults in the constructor. ReadSeries
 * can replace the simulated scene luminance with points read from a CSV file. LookupValue finds
 * the point that applies at the current step or second, optionally wrapping time for repeats and
 * interpolating linearly or in log2 space. It can then push the result as text to a camera
 * property control. Setting holds one point, and ValueOf turns a camera label such as "f5.6",
 * "ISO_400" or "1/250" into a number according to the parameter kind.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows;

namespace TordeVex {
	[Serializable()]
	public class Script {
		public string Name;

		#region USER INTERFACE TIMELAPSE SETTINGS
		public Series AESeries;
		public Series AvSeries;
		public Series TvSeries;
		public Series ISOSeries;
		public Series LuminanceSeries;

		#endregion

		#region SIMULATED VALUES TO OVERRIDE METERING
		public Series SimSceneLum;
		public Series SimImageLum;
		#endregion

		private int step;
		public int Step {
			get {
				return step;
			}
			set {
				step = value;
			}
		}


		/// <summary>
		/// SIMLUM, COLORTEMP and LUMINANCE all fall into the default branch of ValueOf, so their
		/// labels are parsed as plain numbers.
		/// </summary>
		public enum Kind { AEMODE, AV, ISO, TV, LUMINANCE, COLORTEMP, SIMLUM };
		public enum TimeBasis { STEPS, SECONDS };


		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------------
		public Script() {
			Name = "test";
			step = 0;
			AESeries = new Series();
			AvSeries = new Series();
			TvSeries = new Series();
			ISOSeries = new Series();
			LuminanceSeries = new Series();

			//-----------------------------------------------------------
			// Meter SceneLuminance 
			//-----------------------------------------------------------
			SimSceneLum = new Series();
			SimSceneLum.Enabled = false;
			SimSceneLum.Param = Kind.SIMLUM;
			SimSceneLum.Basis = TimeBasis.STEPS;
			SimSceneLum.Interpolate = true;
			SimSceneLum.Logarithmic = false;
			SimSceneLum.RepeatCount = 0;
			int i = 0;
			// These calls pass a double, so the stored value is used as is, with points 10 steps
			// apart; since Interpolate is true, LookupValue blends linearly between neighbours.
			SimSceneLum.Point.Add(new Setting(0, "", 2.181));
			SimSceneLum.Point.Add(new Setting(10, "", .680066628));
			SimSceneLum.Point.Add(new Setting(20, "", .109112776));
			SimSceneLum.Point.Add(new Setting(30, "", .010928928));
			SimSceneLum.Point.Add(new Setting(40, "", .001190117));
			SimSceneLum.Point.Add(new Setting(50, "", .000218187));

			//-----------------------------------------------------------
			// Meter ImageLuminance 
			//-----------------------------------------------------------
			SimImageLum = new Series();
			SimImageLum.Enabled = false;
			SimImageLum.Param = Kind.SIMLUM;
			SimImageLum.Basis = TimeBasis.STEPS;
			SimImageLum.Interpolate = true;
			SimImageLum.Logarithmic = false;
			SimImageLum.RepeatCount = 0;
			i = 0;
			// A literal 100 cannot convert to Kind (only a constant 0 can), so this resolves to
			// the double overload rather than ValueOf.
			SimImageLum.Point.Add(new Setting(0, "", 100));
			SimImageLum.Point.Add(new Setting(100, "", 100));

			//-----------------------------------------------------------
			// AEMODE
			//-----------------------------------------------------------
			AESeries.Enabled = false;
			AESeries.Param = Kind.AEMODE;
			AESeries.Basis = TimeBasis.STEPS;
			AESeries.Interpolate = false;
			AESeries.Logarithmic = false;
			AESeries.RepeatCount = 0;
			// The Kind overload runs ValueOf, which maps "Program" to 0 and "Manual" to 3.
			AESeries.Point.Add(new Setting(0, "Program", AESeries.Param));
			AESeries.Point.Add(new Setting(1, "Manual", AESeries.Param));

			//-----------------------------------------------------------
			// Av
			//-----------------------------------------------------------
			AvSeries.Enabled = false;
			AvSeries.Param = Kind.AV;
			AvSeries.Basis = TimeBasis.STEPS;
			AvSeries.Interpolate = false;
			AvSeries.Logarithmic = true;
			AvSeries.RepeatCount = 0;
			i = 0;
			// Post-increment and the extra 6 place the stops at positions 0, 7, 14 … 84; ValueOf
			// turns "f5.6" into 5.6 by dropping the "f".
			AvSeries.Point.Add(new Setting(i++, "f5.6", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f6.3", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f7.1", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f8", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f9", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f10", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f11", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f13", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f14", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f16", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f18", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f20", AvSeries.Param));
			i += 6;
			AvSeries.Point.Add(new Setting(i++, "f22", AvSeries.Param));
			i += 6;

			//-----------------------------------------------------------
			// Tv
			//-----------------------------------------------------------
			TvSeries.Enabled = false;
			TvSeries.Param = Kind.TV;
			TvSeries.Basis = TimeBasis.STEPS;
			TvSeries.Interpolate = false;
			TvSeries.Logarithmic = true;
			TvSeries.RepeatCount = 0;
			i = 0;
			// Positions 0, 1, 2; ValueOf divides the parts around "/", so "1/2" becomes 0.5.
			TvSeries.Point.Add(new Setting(i++, "1/2", TvSeries.Param));
			TvSeries.Point.Add(new Setting(i++, "1/4", TvSeries.Param));
			TvSeries.Point.Add(new Setting(i++, "1/8", TvSeries.Param));

			//-----------------------------------------------------------
			// ISOSPEED
			//-----------------------------------------------------------
			ISOSeries.Enabled = false;
			ISOSeries.Param = Kind.ISO;
			ISOSeries.Basis = TimeBasis.STEPS;
			ISOSeries.Interpolate = false;
			ISOSeries.Logarithmic = true;
			ISOSeries.RepeatCount = 0;
			i = 0;
			ISOSeries.Point.Add(new Setting(i++, "100", ISOSeries.Param));
			ISOSeries.Point.Add(new Setting(i++, "200", ISOSeries.Param));
			ISOSeries.Point.Add(new Setting(i++, "400", ISOSeries.Param));
			ISOSeries.Point.Add(new Setting(i++, "450", ISOSeries.Param));
			ISOSeries.Point.Add(new Setting(i++, "600", ISOSeries.Param));
			ISOSeries.Point.Add(new Setting(i++, "800", ISOSeries.Param));
			ISOSeries.Point.Add(new Setting(i++, "1000", ISOSeries.Param));
			ISOSeries.Point.Add(new Setting(i++, "1250", ISOSeries.Param));


			//-----------------------------------------------------------
			// Luminance
			//-----------------------------------------------------------
			LuminanceSeries.Enabled = true;
			LuminanceSeries.Param = Kind.LUMINANCE;
			LuminanceSeries.Basis = TimeBasis.SECONDS;
			LuminanceSeries.TimeIsRelativeToStart = true;
			LuminanceSeries.Interpolate = false;
			LuminanceSeries.Logarithmic = false;
			LuminanceSeries.RepeatCount = 0;
			LuminanceSeries.Point.Add(new Setting(0, "", 128));
		}

		//---------------------------------------------------------------------------------------------
		private List<string[]> ReadCsv(string path) {
			// Fields are split on every comma with no quote handling; any exception ends reading
			// and keeps the rows read so far, so a missing file gives an empty list.
			List<string[]> rows = new List<string[]>();
			try {
				using (StreamReader reader = new StreamReader(path)) {
					string line;
					while ((line = reader.ReadLine()) != null) {
						string[] fields = line.Split(new char[] { ',' });
						rows.Add(fields);
					}
				}
			} catch (Exception) {
			}
			return rows;
		}

		//---------------------------------------------------------------------------------------------
		public bool ReadSeries(string path) {
			bool loaded = false;
			List<string[]> rows = this.ReadCsv(path);
			// A header row and at least one data row are required.
			if (rows.Count <= 1) return false;

			string[] header = rows[0];
			Series series = new Series();

			// Header names are compared case-insensitively, so "step" or "SECONDS" also match.
			if (string.Compare(header[0], "Step", true) == 0) series.Basis = TimeBasis.STEPS;
			else if (string.Compare(header[0], "Seconds", true) == 0) series.Basis = TimeBasis.SECONDS;
			else return false;

			// SimSceneLum is assigned before the loop, so the points added below land in the
			// stored series through the shared reference. Enabled stays false from the Series
			// constructor. For any other second header, the method returns false and leaves the
			// Script's series unchanged.
			if (string.Compare(header[1], "SceneLuminance", true) == 0) {
				series.Param = Kind.SIMLUM;
				series.Interpolate = false;
				series.Logarithmic = false;
				series.RepeatCount = 0;
				SimSceneLum = series;
				loaded = true;
			}

			for (int q = 1; q < rows.Count; q++) {
				string[] row = rows[q];
				try {
					// Positions come from the first column (steps or seconds); rows with no second
					// column or an unreadable first column are skipped.
					int position = (int)Double.Parse(row[0], System.Globalization.CultureInfo.InvariantCulture);
					// The Kind overload with SIMLUM parses row[1] as a number, falling back to
					// 128; the position is truncated, so "12.9" becomes 12.
					series.Point.Add(new Setting(position, row[1], series.Param));
				} catch {
				}
			}

			return loaded;
		}

		//---------------------------------------------------------------------------------------------
		public class Series {

			private string name;
			public string Name {
				get {
					return name;
				}
				set {
					name = value;
				}
			}
			private Kind param;
			private TimeBasis basis;
			/// <summary>
			/// Holds Setting objects; LookupValue casts each element and expects positions in
			/// ascending order.
			/// </summary>
			private System.Collections.ArrayList points;
			private bool interpolate;
			private int repeatCount;

			//-------------------------------------------------
			private bool logarithmic;
			//-------------------------------------------------
			private bool timeIsRelativeToStart;
			//-------------------------------------------------
			private bool enabled;

			public TimeBasis Basis {
				get {
					return basis;
				}
				set {
					basis = value;
				}
			}
			public int Count {
				get {
					return points.Count;
				}
			}
			public bool Enabled {
				get {
					return enabled;
				}
				set {
					enabled = value;
				}
			}
			public bool Empty {
				get {
					return points.Count <= 0;
				}
			}

			/// <summary>
			/// True only when the series is enabled and has at least one point.
			/// </summary>
			public bool Follow {
				get {
					return (Enabled && !Empty);
				}
			}
			public bool Interpolate {
				get {
					return interpolate;
				}
				set {
					interpolate = value;
				}
			}
			public bool Logarithmic {
				get {
					return logarithmic;
				}
				set {
					logarithmic = value;
				}
			}

			public Kind Param {
				get {
					return param;
				}
				set {
					param = value;
				}
			}
			public System.Collections.ArrayList Point {
				get {
					return points;
				}
				set {
					points = value;
				}
			}
			public int RepeatCount {
				get {
					return repeatCount;
				}
				set {
					repeatCount = value;
				}
			}
			public bool TimeIsRelativeToStart {
				get {
					return timeIsRelativeToStart;
				}
				set {
					timeIsRelativeToStart = value;
				}
			}

			/// <summary>
			/// RepeatCount defaults to 1 here, while the Script constructor sets 0 on every series
			/// it builds.
			/// </summary>
			public Series() {
				basis = TimeBasis.STEPS;
				points = new System.Collections.ArrayList();
				interpolate = false;
				repeatCount = 1;
				logarithmic = false;
				timeIsRelativeToStart = false;
				enabled = false;
				name = "";
			}
		}

		//---------------------------------------------------------------------------------------------
		public double LookupValue(CameraControl2.CameraController camera, Series series, int currentStep, DateTime startTime, DateTime currentTime, CameraControl2.CameraProperty propertyControl, bool apply) {
			// Returns 0 when the series is null or has no points; otherwise returns the looked-up
			// or interpolated value.
			double Z = 0;
			if (series != null && series.Point.Count > 0) {
				//-----------------------------------------------------------------------------------------
				// Get desired X according to time units and advance time settings per seconds if
				// setting time is relative to start
				//-----------------------------------------------------------------------------------------
				int tX;
				switch (series.Basis) {
					case TimeBasis.SECONDS:
						if (series.TimeIsRelativeToStart) {
							TimeSpan ts = currentTime - startTime;
							// The cast truncates, so 90.9 seconds after the start gives position
							// 90.
							tX = (int)ts.TotalSeconds;
						} else {
							TimeSpan ts = currentTime.TimeOfDay;
							// Absolute mode uses seconds since midnight, so positions are times of
							// day.
							tX = (int)ts.TotalSeconds;
						}
						break;
					case TimeBasis.STEPS:
					default:
						tX = currentStep;
						break;
				}

				//-----------------------------------------------------------------------------------------
				// bound and repeat
				//-----------------------------------------------------------------------------------------
				int iM = 0;
				int jM = series.Point.Count - 1;
				if (jM > 0) {
					int oTime = ((Setting)series.Point[jM]).Position;

					//-----------------------------------------------------------------------------------------
					// repeat when we use steps, or seconds with time setting relative to start
					//-----------------------------------------------------------------------------------------
					if (series.RepeatCount > 0 && (series.Basis == TimeBasis.STEPS || (series.Basis == TimeBasis.SECONDS && series.TimeIsRelativeToStart))) {
						int rep = tX / (oTime + 1);
						if (rep < series.RepeatCount) tX %= (oTime + 1);
					}

					while (iM < jM && ((Setting)series.Point[iM + 1]).Position <= tX) iM++;
					iM = Math.Min(iM, jM);
				}

				// Working on a clone lets interpolation change Value without altering the stored
				// point.
				Setting now = (Setting)((Setting)series.Point[iM]).Clone();
				string tmpNow = now.Text;

				//---------------------------------------------------------------------------------------
				// Interpolation
				//---------------------------------------------------------------------------------------
				if (series.Interpolate && iM < jM) {
					Setting last = (Setting)series.Point[iM];
					Setting next = (Setting)series.Point[iM + 1];

					double diffX = next.Position - last.Position;
					double diffALast = tX - last.Position;
					// Fraction of the way from last to next: positions 10 and 20 with tX 15 give
					// 0.5.
					double diffAX = diffALast / diffX;


					//---------------------------------------------------------------------------------------
					if (series.Logarithmic) {
						// Blending in log2 space gives the geometric mean: values 2 and 8 at 0.5
						// give log2 values 1 and 3, so 2 and the result 4, where linear gives 5.
						// Values must be positive for a finite result.
						double lastY2 = Math.Log(last.Value, 2);
						double nextY2 = Math.Log(next.Value, 2);

						double contributionLastY2 = (1 - diffAX) * lastY2;
						double contributionNextY2 = diffAX * nextY2;

						double nowLog = contributionLastY2 + contributionNextY2;

						now.Value = Math.Pow(2, nowLog);
					//---------------------------------------------------------------------------------------
					} else {
						double contributionLastY = (1 - diffAX) * last.Value;
						double contributionNextY = diffAX * next.Value;

						now.Value = contributionLastY + contributionNextY;
					}
				}
				//---------------------------------------------------------------------------------------
				if (propertyControl != null && apply) {
					// Exposure mode keeps the point's own text such as "Manual"; other kinds send
					// the text FormatDouble produces from the value.
					if (series.Param != Kind.AEMODE) {
						tmpNow = propertyControl.FormatDouble(now.Value);
					}
					// Case-insensitive comparison, so NewStrValue is assigned only when the text
					// actually differs from the control's current string.
					if (string.Compare(tmpNow, propertyControl.GetStrValue(), true) != 0) {
						propertyControl.NewStrValue = tmpNow;
					}
				}
				Z = now.Value;
			}
			return Z;
		}

		//-----------------------------------------------------------------------------------------
		public class Setting : System.ICloneable {


			private double settingValue;
			public double Value {
				get { return settingValue; }
				set { settingValue = value; }
			}

			private string settingText;
			public string Text {
				get { return settingText; }
				set { settingText = value; }
			}

			private int settingPosition;
			public int Position {
				get { return settingPosition; }
				set { settingPosition = value; }
			}
			public Setting() { }
			
			//-----------------------------------------------------------------------------------------
			public object Clone() {
				// All fields are value types or an immutable string, so a memberwise copy is
				// enough to keep the clone independent.
				object rm = this.MemberwiseClone();
				return rm;
			}
			//-----------------------------------------------------------------------------------------
			public override string ToString() {
				return string.Format("[{0},{1},{2}]", settingPosition, settingText, settingValue);
			}
			//-----------------------------------------------------------------------------------------
			public Setting(int position, string text, double value) {
				this.settingPosition = position;
				this.settingValue = value;
				this.settingText = text;
			}
			
			//-----------------------------------------------------------------------------------------
			public static double ValueOf(string label, Kind kind) {
				double result = 0;
				switch (kind) {
					case Kind.AEMODE:
						// Unknown mode names map to 0, the same as "Program".
						if (string.Compare(label, "Program", true) == 0) result = 0;
						else if (string.Compare(label, "Tv", true) == 0) result = 1;
						else if (string.Compare(label, "Av", true) == 0) result = 2;
						else if (string.Compare(label, "Manual", true) == 0) result = 3;
						else if (string.Compare(label, "Bulb", true) == 0) result = 4;
						else result = 0;
						break;
					case Kind.AV:
						result = 16;
						if (label.EndsWith("_1_2")) label = label.Replace("_1_2", "*");
						// "/" is removed before "f", so "f/8" becomes "8" and then 8.
						label = label.Replace("/", "");
						label = label.Replace("f", "");
						label = label.Replace('_', '.');
						try {
							result = Double.Parse(label, System.Globalization.CultureInfo.InvariantCulture);
						} catch {
						}
						break;
					case Kind.ISO:
						result = 100;
						// "ISO_400" becomes 400; the fallback is 100.
						label = label.Replace("ISO_", "");
						try {
							result = Double.Parse(label, System.Globalization.CultureInfo.InvariantCulture);
						} catch {
						}
						break;
					case Kind.TV:
						// The fallback is 1/100 s; "bulb" gives 9999, and any "T" is stripped
						// before the checks below.
						result = 1d / 100d;
						if (label.EndsWith("_1_2")) label = label.Replace("_1_2", "");

						if (string.Compare(label, "bulb", true) == 0) result = 9999;
						else {
							label = label.Replace("T", "");
							// Checks run in this order: "s" or a double quote act as a decimal
							// point ("1s5" gives 1.5), then a plain decimal, then "_" or "/" as a
							// fraction ("1_250" gives 0.004).
							if (label.Contains("s")) {
								label = label.Replace('s', '.');
								try {
									result = Double.Parse(label, System.Globalization.CultureInfo.InvariantCulture);
								} catch {
								}
							} else if (label.Contains("\"")) {
								label = label.Replace('"', '.');
								try {
									result = Double.Parse(label, System.Globalization.CultureInfo.InvariantCulture);
								} catch {
								}
							} else if (label.Contains(".")) {
								try {
									result = Double.Parse(label, System.Globalization.CultureInfo.InvariantCulture);
								} catch {
								}
							} else if (label.Contains("_")) {
								string[] parts = label.Split(new char[] { '_' }, 2);
								try {
									result = Double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture) / Double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
								} catch {
								}
							} else if (label.Contains("/")) {
								string[] parts = label.Split(new char[] { '/' }, 2);
								try {
									result = Double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture) / Double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
								} catch {
								}

							}
						}
						break;
					case Kind.LUMINANCE:
					default:
						// Covers luminance and the remaining kinds; non-numeric text gives 128.
						result = 128;
						try {
							result = Double.Parse(label, System.Globalization.CultureInfo.InvariantCulture);
						} catch {
						}
						break;
				}
				return result;
			}
			/// <summary>
			/// Use this overload for labels from the camera or a file; the overload taking a double
			/// stores the value directly.
			/// </summary>
			public Setting(int position, string text, Kind kind) {
				settingPosition = position;
				settingText = text;
				settingValue = ValueOf(text, kind);
			}

		}
	}
}
