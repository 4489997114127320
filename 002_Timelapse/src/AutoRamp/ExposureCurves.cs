/*
 * Turns a sun angle or EV value into ramped timelapse settings, namely interval, luminance scale,
 * aperture, colour temperature and a TEV correction, using public static fields as shared tuning
 * state. SetIntervalFromSlider fills those fields from a project's ramp plan and options, and
 * Rampable checks a camera's AutoRamp settings against each other and that plan. Most curve
 * methods return a fixed value at each end of a band and blend between the ends with CosineEase or
 * LinearRamp. Because every setting is static, SetIntervalFromSlider has to run before the curve
 * methods if they are to follow the current project.
 */
using System;
using System.Windows.Forms;

namespace AutoRamp
{
	public class ExposureCurves
	{
		#region D Variaben für die Lichmess-Funktionen

		# region D. EV-Schwellen und -Stufen

		
		#region Var: EVDiv
		/// <summary>
		/// Overwritten by SetIntervalFromSlider from the plan's RamperMaxDeltaStop. The next two
		/// fields come from RamperSensitivity and RamperSunFactor.
		/// </summary>
		public static double BaseGain = 1.0;
		#endregion
		#region Var: EVMin
		public static double MinGainStep = 0.1;
		#endregion
		#region Var: EVMax
		public static double MaxGainStep = 1.1;
		#endregion
		#region Var: EVX1
		/// <summary>
		/// These four edges set the trapezoid used by BandWeight. With the defaults both edges are
		/// 0 and both floors are -13, so its sloped parts are empty and it is a plain 0/1 box.
		/// </summary>
		public static double LowerStopEdge = 0;
		#endregion
		#region Var: EVY1
		public static double LowerStopFloor = -13;
		#endregion
		#region Var: EVX2
		public static double UpperStopEdge = 0;
		#endregion
		#region Var: EVY2
		public static double FloorStopEdge = -13;
		#endregion
		#region Var: EV-TEV-
		public static double DefaultRate = 0.1;
		public static double EaseRate = 0.1;
		public static bool IsAutoExposureEnabled = false;
		#endregion
		#region Var: LVAO
		public static double ShutterDelayMs = 300;
		public static double RefreshRate = 60;
		public static bool IsPrimed = false;
		#endregion
		#region Var: Vorheizung-EV
		/// <summary>
		/// Interval at the day end (LowLevel) and the night end (HighLevel) of MapBandLevel.
		/// SetIntervalFromSlider sets them from the plan's day and night intervals.
		/// </summary>
		public static double LowLevel = 10;
		public static double HighLevel = 32;
		public static bool IsCalibrated = false;
		#endregion
		#region Var: ISO-T
		public static double MaxShutterDuration = 10000;
		public static double MaxShutterLimit = 10000;
		public static bool IsBulbMode = false;
		#endregion
		#region Var: T-Filter
		/// <summary>
		/// Band of MapBandLevel. Input above UpperThreshold gives LowLevel, and input below
		/// LowerThreshold gives HighLevel.
		/// </summary>
		public static double UpperThreshold = 0;
		public static double LowerThreshold = -4;
		public static bool IsFilterEnabled = true;
		#endregion
		#region Var: Verschluss
		public static double StepSize = 1;
		public static bool IsSmoothingOn = true;
		#endregion

		#region Var: HohldbereichX
		public static double MidLevel = 6;
		public static bool IsOverride = false;
		#endregion
		#region Var: wpo
		/// <summary>
		/// Percentage kept by ScaleByThreshold below ScaleLowerBound. With 70, a value of 100
		/// becomes 70.
		/// </summary>
		public static double ScalePercent = 70;
		public static double ScaleLimit = 128;

		#endregion

		#region Var: STV-Gradationsampplitude
		public static double ScaleOrigin = 0;
		public static double ScaleLowerBound = -10;
		public static bool IsLocked = false;
		#endregion

		#region Var: VV-ISO 
		/// <summary>
		/// End values of ComputeQuantizedDuration. SetIntervalFromSlider loads the day and night
		/// colour temperatures into them despite the names.
		/// </summary>
		public static uint LongShutterMs = 5000;
		public static uint ShortShutterMs = 3000;
		public static bool IsTimerRunning = false;
		#endregion

		#region Var: PV-ISO
		public static uint MaxBulbMs = 5000;
		#endregion

		#region Var: TEV-RF
		public static double UpperBoundEv = -4;
		public static double LowerBoundEv = -8;
		public static bool IsApertureFixed = false;
		public static bool IsFocusLocked = false;
		#endregion

		#region Var: LV-Leuchtstufe 2
		/// <summary>
		/// Aperture f-numbers at the top (SmallApertureF) and bottom (WideApertureF) of
		/// ComputeExposureCurve, set from the plan's day and night Av.
		/// </summary>
		public static double SmallApertureF = 22;
		public static double WideApertureF = 2.4;
		#endregion
		#region Var: LV-AEX
		public static double ApertureUpperBound = 0;
		public static double ApertureLowerBound = -10;
		#endregion
		#region Var: Aelt-1 bzw. AeltPassivPressTime
		public static System.DateTime LastCaptureTime = System.DateTime.Now;
		#endregion
		#region Var: Aelt-2 bzw. AeltPassivPressTime
		public static System.DateTime LastReadTime = System.DateTime.Now;
		public static bool IsApertureStopped = false;
		#endregion
		#region Var: CamSetFixValuesChecked
		public static bool IsShutterReady = false;
		#endregion
		#region Var: EnableDualEV	
		public static bool IsMirrorLocked = false;
		#endregion
		#region Var: EV-VorheizungMode
		public static bool IsSensorBusy = false;
		#endregion

		#region Var: Mittenbetrachtung
		public static double ShiftBase = 0;
		public static double ShiftTarget = 22;
		public static double ShiftBaseAlt = 0;
		public static double ShiftLimit = 12;
		public static double ShiftFloor = -8;
		#endregion

		#region Var: EVZ-x1
		/// <summary>
		/// Static initializers run in textual order, so these copies take the values the fields
		/// above hold at type initialization. Later writes to ShiftBase and the rest do not reach
		/// them, and ApplyShiftCurve reads only the copies.
		/// </summary>
		public static double ShiftCurrent = ShiftBase;
		public static double ShiftTargetCopy = ShiftTarget;
		#endregion
		#region Var: EVZ-y1
		public static double ShiftBaseCopy = ShiftBaseAlt;
		public static double ShiftLimitCopy = ShiftLimit;
		#endregion
		#region Var: EVZ-x2
		public static double ShiftFloorCopy = ShiftFloor;
		public static double InitialShiftBase = ShiftBase;
		#endregion
		#region Var: EVZ-y2
		public static double InitialShiftTarget = ShiftTarget;
		public static double InitialShiftBaseAlt = ShiftBaseAlt;
		#endregion
		#region Var: EVZ-x3
		public static double InitialShiftLimit = ShiftLimit;
		public static double InitialShiftFloor = ShiftFloor;
		#endregion
		#region Var: EVZ-Lspots
		public static double TopShiftLevel = 24;
		public static double MinorStep = 4;
		public static double ClampLimit = 4.5;
		#endregion

		#region Var: Polinomische EV-Transfer-Funktion für LV
		public static bool IsClampActive = false;
		public static double MajorStep = 1;
		public static double MinorStepFactor = 1;
		public static double ZeroOffset = 0;
		#endregion

		#region Var: Kurvenmodus
		public static bool UseLogExposureCurve;
		public static bool UseCosineExposureCurve;
		public static bool ReserveFlag;
		public static double LastStopValue;
		public static int ExposureIndex;
		#endregion

		#region Var: AllEVSettingOptionsChanged
		public static string StatusText = "";
		#endregion
		#region Var: AllEVSettingsChanged
		public static bool IsConnected = false;
		public static bool IsSyncing = false;
		public static string PortName = "";
		#endregion
		#region Var: Fixing all Settings while measuring EV-Values
		public static bool IsRecording = false;
		#endregion
		#region Var: Liveview-Radiobutton is activated
		public static bool IsPaused = false;
		#endregion

		#region Var: Allow Reset of Cbox-Selection during reaching preheated state
		private static bool AllowSelectionReset = false;
		#endregion
		#region Var: SetAllValues
		private static bool SetAllValues = false;
		#endregion
		#region Var: Signal LVAO, CameraSet or ThermalControl aktiv
		public static bool IsExposureLocked = false;
		#endregion
		#region Var: Activate ThermalControl Check
		public static bool IsFlashReady = false;
		#endregion
		#region Var: CamBodyModel und CamLensModel
		public static string LensSerial = "";
		public static string BodySerial = "";
		public static bool IsLiveViewOn = true;
		#endregion

		#region Var: SVFTF Expert Mode
		public static bool IsMeteringActive = false;
		public static bool IsAfActive = false;
		#endregion

		#region Var: Extended ISO-T Mode
		public static bool IsDebugMode = false;
		public static bool IsLogging = false;
		public static bool IsDirty = false;
		#endregion

		#region Var: DLZF and Vor-Ctrl
		public static bool IsBusy = false;
		public static bool IsCancelled = false;
		#endregion

		#region Var: Streifentelung
		public static double ReferenceShutterMs = 300;
		#endregion



		#endregion

		#endregion

		#region D Variablen für den Camera Lens

		#region Var: CameraLens
		/// <summary>
		/// Replaced by the plan's lens in SetIntervalFromSlider when that lens is not null.
		/// ApertureToStops asks it for Av stops.
		/// </summary>
		public static TalmeVio.CameraLens Lens = new TalmeVio.CameraLens();
		#endregion

		#endregion

		#region D Variablen für den MessageShower

		#region MessageShower Delegat
		public delegate void StatusCallback(string message);
		/// <summary>
		/// Log base for f-numbers: each factor of sqrt(2) in f-number is one stop.
		/// </summary>
		private static double SqrtTwo = 1.41421356;
		#endregion

		#region Var: Message Qeue und Registered MessageShower 
		public static StatusCallback StatusHandler = null;
		public static StatusCallback ErrorHandler = null;
		#endregion

		#region Var: Message Qeue and Registered Message Shower Activated
		private static bool IsQueueActive = false;
		private static bool IsShowerActive = false;
		#endregion
		#region Var: MS-Layout
		private static bool IsLayoutSet = false;
		#endregion
		#region Var: Image needs Saturation
		private static bool NeedsSaturation = false;
		#endregion
		#region Var: Image Color Level Correction is forced
		private static bool ForceLevelCorrection = false;
		#endregion

		#endregion

		#region D Functions

		/// <summary>
		/// Stops relative to f/16: f/16 gives 0, f/22.6 gives 1, and f/8 gives -2.
		/// </summary>
		private static double FNumberToStops(double aExtMode)
		{
			return (System.Math.Log(aExtMode, SqrtTwo) - System.Math.Log(16, SqrtTwo));
		}

		private static double ApertureToStops(double aExtMode)
		{
			// Uses the lens's own Av scale only when the aperture is stopped and not fixed.
			// Otherwise it falls back to the f/16-based formula.
			if (IsApertureStopped && IsApertureFixed == false)    // APEX-Wert ist durch das Objektiv gegeben
				return Lens.AvStop(aExtMode);
			else
				return FNumberToStops(aExtMode);
		}

		/// <summary>
		/// Stops relative to 0.01: 0.02 gives 1, and 1 gives about 6.64.
		/// </summary>
		private static double DurationToStops(double aExtMode)
		{
			return (System.Math.Log(aExtMode, 2) - System.Math.Log(0.01d, 2));
		}


		#region DL Die Funktionen für den Verlauf der EVZ-Schwellkurve
		/// <summary>
		/// Zu einem EV-Wert wird der entsprechende steuernde EVZ-Wert bestimmt
		/// </summary>
		public static double ApplyShiftCurve(double aEVZ1)
		{
			// The bump is centred at p1 with half-width x1. With the defaults 12 and -8, inputs at
			// or below -20 and at or above 4 pass through unchanged.
			double x1 = ShiftLimitCopy;
			double p1 = ShiftFloorCopy;
			double Value;

			// At both band ends the cosine is -1, so the offset term is 0 and the curve joins the
			// identity without a jump. At a = p1 + x1/2 the result is a - 0.5 * ShiftBaseCopy.
			// Since ShiftBaseCopy defaults to 0, the curve is the identity until it is changed.
			if (aEVZ1 <= (p1 - x1))
				Value = aEVZ1;
			else if (aEVZ1 >= (p1 + x1))
				Value = aEVZ1;
			else
				Value = (aEVZ1 - ShiftBaseCopy * 0.5 * (1d + System.Math.Cos(((aEVZ1 - p1) * System.Math.PI) / x1)) * System.Math.Sin((aEVZ1 - p1) * System.Math.PI / x1));

			return Value;
		}

		/// <summary>
		/// Berechnung des Faktors für einen LV-Wert bezüglich des Kurvenverlaufes über den gesamten EV-Wertebereich
		/// </summary>
		public static double CosineEase(double aLV0, double LVStufe, double LVLinie)
		{
			// Returns 1 at and above LVLinie and 0 at and below LVStufe, with a half-cosine
			// between them (0.5 at the midpoint). If LVStufe >= LVLinie, the first two tests cover
			// every input, so the division is never reached with a zero divisor.
			if (aLV0 >= LVLinie)
				return 1;
			else if (aLV0 <= LVStufe)
				return 0;
			else
				return 0.5 * (System.Math.Cos(((aLV0 - LVLinie) * 3.14159) / (LVStufe - LVLinie)) + 1d);
		}

		/// <summary>
		/// Berechnung des Faktors für einen TEV-Wert bezüglich des Kurvenverlaufes über den gesamten EV-Wertebereich
		/// </summary>
		public static double LinearRamp(double aLV0, double LVStufe, double LVLinie)
		{
			// A reversed or empty band (LVStufe >= LVLinie) yields 1 for every input. Otherwise,
			// for example, band -10..0 at -5 gives 0.5.
			if (aLV0 >= LVLinie || LVStufe >= LVLinie)
				return 1;
			else if (aLV0 <= LVStufe)
				return 0;
			else
				return ((aLV0 - LVStufe) / (LVLinie - LVStufe));
		}


		/// <summary>
		///  Resultierender LVAO-Wert über den Kurvenverlauf
		/// </summary>
		public static double ScaleByThreshold(double LV0, double aLV0)
		{
			// The input LV0 is returned unchanged unless aLV0 lies below ScaleOrigin.
			double zLV = LV0, faktor;


			if (aLV0 < ScaleOrigin)
			{
				faktor = CosineEase(aLV0, ScaleLowerBound, ScaleOrigin);
				// Restates the 0 CosineEase already returns at or below the lower bound.
				if (aLV0 < ScaleLowerBound)
					faktor = 0;
				// Scales LV0 by a percentage from ScalePercent up to 100. With 70 and a factor of
				// 0.5, the value keeps 85%.
				zLV = (ScalePercent + (100 - ScalePercent) * faktor) * LV0 / 100d;
			}

			return zLV;
		}

		/// <summary>
		/// Resultierender Wert ueber den Kurvenverlauf zwischen unterer und oberer Schwelle
		/// </summary>
		public static double MapBandLevel(double aLV0)
		{
			double faktor, VhzResult;

			// With the defaults (band -4..0, levels 10 and 32), an input of -2 gives a factor of
			// 0.5 and so 21. The band ends are tested with strict comparisons, so the exact bounds
			// fall through to CosineEase, which also gives LowLevel or HighLevel there.
			if (aLV0 > UpperThreshold)
				return LowLevel;
			else if (aLV0 < LowerThreshold)
				return HighLevel;
			else
			{
				faktor = CosineEase(aLV0, LowerThreshold, UpperThreshold);
				VhzResult = HighLevel - (HighLevel - LowLevel) * faktor;
				return VhzResult;
			}

		}

		/// <summary>
		/// Resultierender Wert einer EV-Kurvenfunktion zwischen L1 und L2 über den Bereich t1 bis t2
		/// </summary>
		public static double InterpolateBand(double aLV0, double L1, double L2, double t1, double t2)
		{
			double Faktor, Result;

			// Same blend as MapBandLevel, but the levels and band come from the arguments: above
			// t2 gives L1, below t1 gives L2.
			if (aLV0 > t2)
				return L1;
			else if (aLV0 < t1)
				return L2;
			else
			{
				Faktor = CosineEase(aLV0, t1, t2);
				Result = L2 - (L2 - L1) * Faktor;
				return Result;
			}

		}

		/// <summary>
		/// Resultierender Wert (int) einer EV-Kurvenfunktion, auf 100 gerundet
		/// </summary>
		public static uint ComputeQuantizedDuration(double aLV0)
		{
			double faktor;
			uint VerschlussResult;

			// Ends return the field values unrounded. Only results inside the band are rounded.
			if (aLV0 > UpperBoundEv)
				return LongShutterMs;
			else if (aLV0 < LowerBoundEv)
				return ShortShutterMs;
			else
			{
				faktor = CosineEase(aLV0, LowerBoundEv, UpperBoundEv);
				// The blend stays between the two uint values, so the cast cannot go negative. It
				// truncates first, and then the next step rounds to the nearest 100. With 3000 and
				// 5000 at factor 0.25, the result is 3500, and 3550 becomes 3600.
				VerschlussResult = (uint)(ShortShutterMs - ((double)ShortShutterMs - (double)LongShutterMs) * faktor);
				// Ergebnisrundung
				VerschlussResult = 100 * ((VerschlussResult + 50) / 100);
				return VerschlussResult;
			}

		}
		#endregion

		#region DM Die Funktionen für den Verlauf der dynamischen EV-Schwellkurve
		/// <summary>
		/// Ramps the f-number from WideApertureF below ApertureLowerBound to SmallApertureF above
		/// ApertureUpperBound. The log mode takes precedence when both curve flags are set.
		/// </summary>
		public static double ComputeExposureCurve(double aEVZ1)
		{
			double X1 = ApertureUpperBound;
			double Y1 = SmallApertureF;
			double X2 = ApertureLowerBound;
			double Y2 = WideApertureF;
			double AMplitude, LogY1, f, Value;

			if (aEVZ1 > X1)
				return Y1;
			else if (aEVZ1 < X2)
				return Y2;
			else
			{
				if (UseLogExposureCurve)
				{
					AMplitude = System.Math.Log(Y2, SqrtTwo);
					LogY1 = System.Math.Log(Y1, SqrtTwo);
					f = LinearRamp(aEVZ1, X2, X1);
					// Interpolates linearly in stops, so the midpoint is the geometric mean: for
					// 22 and 2.4 that is about f/7.27.
					Value = System.Math.Pow(SqrtTwo, AMplitude - (AMplitude - LogY1) * f);
					return Value;
				}
				else if (UseCosineExposureCurve)
				{
					f = LinearRamp(aEVZ1, X2, X1);
					// f = 0 gives cos(pi) = -1 and so Y2, while f = 1 gives Y1. The midpoint is
					// the arithmetic mean, 12.2 for 22 and 2.4.
					Value = Y2 + (Y1 - Y2) * 0.5 * (1d + System.Math.Cos((1d - f) * System.Math.PI));
					return Value;
				}
				else
				{
					// Straight line in f-number: the midpoint is also 12.2, but the ends are
					// reached without easing.
					f = LinearRamp(aEVZ1, X2, X1);
					Value = Y2 - (Y2 - Y1) * f;
					return Value;
				}
			}
		}

		/// <summary>
		/// Trapezoid weight, assuming FloorStopEdge &lt;= LowerStopFloor &lt;= LowerStopEdge &lt;=
		/// UpperStopEdge: 0 above UpperStopEdge, rising to 1 at LowerStopEdge, 1 down to
		/// LowerStopFloor, and falling to 0 at FloorStopEdge.
		/// </summary>
		private static double BandWeight(double zwvjkhf)
		{            // Werte für LVer in Kurven-Funktion in LCD-Grad-Trellungsbereichen
			double x, Value = 0;

			if (zwvjkhf >= UpperStopEdge) x = 0;
			else if (zwvjkhf < UpperStopEdge && zwvjkhf > LowerStopEdge)
			{
				// Only reached when the two edges differ, so the divisor is not 0. With edges 2
				// and 0, an input of 1 gives 0.5.
				x = (UpperStopEdge - zwvjkhf) / (UpperStopEdge - LowerStopEdge);
				Value = x;
			}
			else if (zwvjkhf <= LowerStopEdge && zwvjkhf >= LowerStopFloor) Value = 1;
			else if (zwvjkhf < LowerStopFloor && zwvjkhf > FloorStopEdge)
			{
				// Falls from 1 at LowerStopFloor to 0 at FloorStopEdge. This branch is empty when
				// the two are equal, as they are by default.
				x = (zwvjkhf - FloorStopEdge) / (LowerStopFloor - FloorStopEdge);
				Value = x;
			}
			else Value = 0;

			return Value;
		}

		/// <summary>
		/// The same plateau as BandWeight, but both slopes have width BEVZ1. A BEVZ1 of 0 or less
		/// empties both slope branches and leaves a plain box, with no division.
		/// </summary>
		private static double BandWeightWithMargin(double aEVZ1, double BEVZ1)
		{             // Werte für ILV in Kurven-Funktion in LCD-Grad-Trellungsbereichen
			double x, Value = 0;

			if (aEVZ1 >= LowerStopEdge + BEVZ1) x = 0;
			else if (aEVZ1 < LowerStopEdge + BEVZ1 && aEVZ1 > LowerStopEdge)
			{
				// With LowerStopEdge 0 and BEVZ1 2, an input of 1 gives 0.5.
				x = (LowerStopEdge + BEVZ1 - aEVZ1) / BEVZ1;
				Value = x;
			}
			else if (aEVZ1 <= LowerStopEdge && aEVZ1 >= LowerStopFloor) Value = 1;
			else if (aEVZ1 < LowerStopFloor && aEVZ1 > LowerStopFloor - BEVZ1)
			{
				x = (aEVZ1 - (LowerStopFloor - BEVZ1)) / BEVZ1;
				Value = x;
			}
			else Value = 0;

			return Value;
		}
		#endregion

		#region DS Wartemethode
		/// <summary>
		/// Synchrone Wartemethode für Delay-Events in Millisekunden
		/// </summary>
		private static void Wait(int aMilliseconds)
		{
			// Spins until the clock passes the target, so it holds the calling thread and a CPU
			// core for the whole delay. A zero or negative delay returns at once.
			System.DateTime tw = System.DateTime.Now.AddMilliseconds(aMilliseconds);

			while (tw > System.DateTime.Now)
			{

			}
		}

		/// <summary>
		/// Maps a TEV error to a correction through a cubic. Clamping the error to ±4.5 keeps it
		/// inside the range where the cubic still rises, since its turning points lie near -4.69
		/// and +4.79.
		/// </summary>
		private static double ComputeTevCorrection(ExposureRecord T)
		{
			double DeltaTEV = T.TEV - T.TargetTEV;
			// Anpassungswert auf ±4.5 begrenzen
			DeltaTEV = System.Math.Max(-4.5, System.Math.Min(DeltaTEV, 4.5));
			// Berechnung des Anpassungswertes über ein Polynom 3. Ordnung
			double DeltaTMS = -0.5616 * System.Math.Pow(DeltaTEV, 3) + 0.0806 * System.Math.Pow(DeltaTEV, 2) + 37.841 * DeltaTEV;
			// For example, an error of 1 gives about 37.36, and the clamp limits give about
			// +120.74 and -117.48.
			return DeltaTMS;
		}
		#endregion
		#endregion
	
		#region Settings from the project
		/// <summary>
		/// Copies the project's ramp plan and the AutoRamp options into the curve settings above,
		/// so that the ramped interval, luminance, Av and colour temperature follow them.
		/// </summary>
		public static void SetIntervalFromSlider(TordeVex.Project project, PellaTo.Options options)
		{
			// Plain field copies, so the curve methods pick up the plan only after this call. Each
			// curve's end values and sun-angle band come from the matching plan fields.
			TordeVex.RamperSettings r = project.Ramper;
			LowLevel = r.DayTimelapseInterval;
			HighLevel = r.NightTimelapseInterval;
			UpperThreshold = r.RamperIntervalMaxSunAngle;
			LowerThreshold = r.RamperIntervalMinSunAngle;
			IsPrimed = r.RampInterval;
			ScalePercent = r.NightLuminancePercent;
			ScaleOrigin = r.RamperLuminanceMaxSunAngle;
			ScaleLowerBound = r.RamperLuminanceMinSunAngle;
			IsOverride = r.ReduceNightLuminance;
			SmallApertureF = r.DayAv;
			WideApertureF = r.NightAv;
			ApertureUpperBound = r.RamperAvMaxSunAngle;
			ApertureLowerBound = r.RamperAvMinSunAngle;
			LongShutterMs = r.DayColorTemp;
			ShortShutterMs = r.NightColorTemp;
			UpperBoundEv = r.RamperColorTempMaxSunAngle;
			LowerBoundEv = r.RamperColorTempMinSunAngle;
			MinGainStep = r.RamperSensitivity;
			MaxGainStep = r.RamperSunFactor;
			BaseGain = r.RamperMaxDeltaStop;
			MajorStep = r.FEVReferenceDuration;
			// When the plan's lens or the options are null, the earlier Lens and curve-mode flags
			// stay in effect.
			if (r.Lens != null) Lens = r.Lens;
			if (options != null)
			{
				UseLogExposureCurve = options.autorampOpts.UseLogAvRamp;
				UseCosineExposureCurve = options.autorampOpts.UseCosineAvRamp;
			}
		}

		/// <summary>
		/// Checks the camera's AutoRamp settings against each other and the project's plan. Returns
		/// the conflicts, one a line, each naming the fields it concerns; empty when there is none.
		/// </summary>
		public static string Rampable(CameraControl2.CameraController camera, TordeVex.Project project, PellaTo.Options options)
		{
			// Conflicts are collected rather than stopping at the first, so one call reports every
			// problem. camera and project are dereferenced without checks, while options may be
			// null.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			TalmeVio.CameraShutter.AutoRamp r = camera.shutter.AutoRamper;
			if (r.MinAv > r.MaxAv)
				sb.AppendLine(string.Format("'Adjust Av between' Min f/{0} is above 'Adjust Av between' Max f/{1}", r.MinAv, r.MaxAv));
			if (r.UseAvReciprocity && r.MinAvReciprocity > r.MaxAvReciprocity)
				sb.AppendLine(string.Format("'Shift Av at Tv' Min {0} s is above 'Shift Av at Tv' Max {1} s", r.MinAvReciprocity, r.MaxAvReciprocity));
			if (r.MinISO > r.MaxISO)
				sb.AppendLine(string.Format("'Adjust ISO between' Min {0} is above 'Adjust ISO between' Max {1}", r.MinISO, r.MaxISO));
			if (r.UseISOReciprocity && r.MinISOReciprocity > r.MaxISOReciprocity)
				sb.AppendLine(string.Format("'Shift ISO at Tv' Min {0} s is above 'Shift ISO at Tv' Max {1} s", r.MinISOReciprocity, r.MaxISOReciprocity));
			if (r.MinTv > r.MaxTv)
				sb.AppendLine(string.Format("'Tv range' Min {0} s is above 'Tv range' Max {1} s", r.MinTv, r.MaxTv));
			// Bulb switching must lie inside the inclusive Tv range. A value equal to MinTv or
			// MaxTv passes.
			if (r.MinimumBulbTime < r.MinTv || r.MinimumBulbTime > r.MaxTv)
				sb.AppendLine(string.Format("'Switch to bulb @' {0} s is outside the Tv range {1} s to {2} s", r.MinimumBulbTime, r.MinTv, r.MaxTv));
			if (r.UseHDR)
			{
				// The bracket's longest frame is four times the middle one.
				if (r.MinTv * 4 > r.MaxTv)
					sb.AppendLine(string.Format("For HDR 'Tv range' Min {0} s must be at most a quarter of the Max {1} s", r.MinTv, r.MaxTv));
				if (r.UseISOReciprocity && r.MaxISOReciprocity * 4 > r.MaxTv)
					sb.AppendLine(string.Format("For HDR 'Shift ISO at Tv' Max {0} s must be at most a quarter of the Tv range Max {1} s", r.MaxISOReciprocity, r.MaxTv));
			}
			// One conflict per line. The text names the dialog fields involved.
			if (r.UseAvReciprocity && project.Ramper.RampAv)
				sb.AppendLine("Can't check both 'AutoRamp Shift Av at Tv' and the plan's 'Ramp Av'");
			if (r.UseNDFilterA && r.NDFilterStopsA <= 0)
				sb.AppendLine("NDFilter 1 is used but has no stops");
			if (r.UseNDFilterB && r.NDFilterStopsB <= 0)
				sb.AppendLine("NDFilter 2 is used but has no stops");
			if (r.UseNDFilterC && r.NDFilterStopsC <= 0)
				sb.AppendLine("NDFilter 3 is used but has no stops");
			if (project.Ramper.FEVReferenceDuration <= 0)
				sb.AppendLine("NDEV reference duration must be above 0 s");
			// Flagged when sun angles are on and either no options were passed or no current
			// location is set.
			if (r.UseSunAngle && (options == null || options.camLocationOpts.CurrentLocation == null))
				sb.AppendLine("Time Zone: sun angles need the camera's location");
			// An empty string means no conflicts were found.
			return sb.ToString();
		}
		#endregion
	}
}
