/*
 * Holds the settings for automatic exposure ramping and for debugging, each as a cloneable object
 * stamped with a version. RamperSettings groups several kinds of value: limits for ISO reciprocity
 * and ND filters, sun elevation bands for ramping luminance, interval, color temperature and
 * aperture, optional f-stop and ISO scripts, and scene EV values for live and simulated runs.
 * Setting a scene EV also sets a matching text description. IntervalSecondsAt turns the interval
 * band into seconds through the shared exposure curve helper. DebugSettings only records whether
 * auto ramping is simulated and which folder a simulation may use.
 */
namespace TordeVex
{
    [System.Serializable]
    public class RamperSettings : System.ICloneable
    {
        /// <summary>
        /// The static current version is copied by the constructor into the instance fields, which
        /// are stored with each serialized object.
        /// </summary>
        public static int MajorVersion = 1;
        public static int MinorVersion = 0;

        public int majorVersion;
        public int minorVersion;

        /// <summary>
        /// These six fields take their defaults from initializers. The constructor does not touch
        /// them, so every new instance starts with these numbers.
        /// </summary>
        public double MaxISOReciprocityWithNoNDFilter = 24;

        public double MaxISOReciprocityWithLargeNDFilter = 4;
        public double LargeNDFilterThreshold = 4.5;
        public bool UseLargeNDFilterThreshold = false;

        public double FEVReferenceDuration = 1;
        public double FEVAlertStops = 1;

        //Core algorithm settings

        public double RamperMaxDeltaStop;

        public double RamperSensitivity;

        /// <summary>
        /// Private backing field for TwilightSensitivity, default 0.1; ToStringPlan reads it
        /// through that property.
        /// </summary>
        double twilightSensitivity;

        public double RamperSunFactor;

        public double RamperMinSunAngleForAv;

        public double RamperMaxSunAngleForAv;

        bool ramperUseFStopCorrection;

        public TalmeVio.CameraLens Lens;

        public bool AllowLensCalibration;

        public bool FollowFStopScript;


        public bool AdjustISODuringFStopScript;

        public int StepsEach;

        public string FStopScript;

        public bool FollowISOStopScript;

        public string ISOStopScript;

        public bool ReduceNightLuminance;

        public double NightLuminancePercent;

        public bool RampInterval;

        public double DayTimelapseInterval;

        public double NightTimelapseInterval;

        public double RamperLuminanceMinSunAngle;

        public double RamperIntervalMinSunAngle;

        public double RamperColorTempMinSunAngle;

        public double RamperLuminanceMaxSunAngle;

        public double RamperIntervalMaxSunAngle;

        public double RamperColorTempMaxSunAngle;

        public bool RampColorTemp;

        public uint DayColorTemp;

        public uint NightColorTemp;

        public bool RampAv;

        public double DayAv;

        public double NightAv;

        public double RamperAvMinSunAngle;

        public double RamperAvMaxSunAngle;

        public bool EnsureMinimumIdleTime;

        public double MinimumIdleTimeSeconds;

        public bool EnsureMinimumDownloadTime;

        public double MinimumDownloadTimeSeconds;

		public double ScriptEVSpeed;

		public double ScriptEVPeriod;

		public double ScriptEVCenter;

        public bool AddRemoveNDFilters;

        public RamperSettings()
        {
            majorVersion = MajorVersion;
            minorVersion = MinorVersion;

            RamperMaxDeltaStop = 1.0;

            RamperSensitivity = 0.1;

            RamperSunFactor = 1.1;

            // This wide -90° to 90° pair is separate from the RamperAvMinSunAngle and
            // RamperAvMaxSunAngle band set at the end of the constructor.
            RamperMinSunAngleForAv = -90;

            RamperMaxSunAngleForAv = 90;

            // Each ramped quantity has its own sun elevation band, with min below max: luminance
            // -10° to 0°, interval -4° to 0°, color temperature -8° to -4°, and aperture -10° to
            // 0° further down.
            RamperLuminanceMinSunAngle = -10;
            RamperIntervalMinSunAngle = -4;
            RamperColorTempMinSunAngle = -8;

            RamperLuminanceMaxSunAngle = 0;
            RamperIntervalMaxSunAngle = 0;
            RamperColorTempMaxSunAngle = -4;

            ramperUseFStopCorrection = false;

            Lens = new TalmeVio.CameraLens();

            AllowLensCalibration = false;

            FollowFStopScript = false;

            AdjustISODuringFStopScript = true;

            StepsEach = 20;

            FStopScript = "";

            ReduceNightLuminance = true;

            NightLuminancePercent = 70.0;

            RampInterval = false;

            DayTimelapseInterval = 10.0;

            NightTimelapseInterval = 32.0;

            RampColorTemp = false;

            DayColorTemp = 5000;

            NightColorTemp = 3000;

            EnsureMinimumIdleTime = false;

            MinimumIdleTimeSeconds = 1;

            EnsureMinimumDownloadTime = true;

            MinimumDownloadTimeSeconds = 2;




            // The two scene EV values are assigned through their properties so their descriptions
            // get filled in. The three script EV values are plain fields and are set directly. All
            // five defaults come from constants in the exposure curve helper.
            SceneEVDaylight = global::AutoRamp.ExposureCurves.ShiftBase;
            SceneEVNight = global::AutoRamp.ExposureCurves.ShiftTarget;
            ScriptEVSpeed = global::AutoRamp.ExposureCurves.ShiftBaseAlt;
            ScriptEVCenter = global::AutoRamp.ExposureCurves.ShiftFloor;
            ScriptEVPeriod = global::AutoRamp.ExposureCurves.ShiftLimit;

            // The simulation counterparts get fixed numbers instead: daylight 2, night 20, speed
            // 1, center 0, period 30.
            SceneEVDaylightSimulation = 2;
            SceneEVNightSimulation = 20;
            ScriptEVSpeedSimulation = 1;
            ScriptEVCenterSimulation = 0;
            ScriptEVPeriodSimulation = 30;

            twilightSensitivity = 0.1;


            AddRemoveNDFilters = true;


            FollowISOStopScript = false;

            ISOStopScript = "";

            // TestISOCalibration is excluded from XML, so every new or deserialized instance
            // starts with it false.
            TestISOCalibration = false;

            RampAv = false;

            DayAv = 22;

            NightAv = 2.8;

            RamperAvMaxSunAngle = 0;

            RamperAvMinSunAngle = -10;
        }

        public object Clone()
        {
            RamperSettings newObj = new RamperSettings();
            // MemberwiseClone copies every field value into a new object. The clone keeps this
            // instance's scene EV descriptions and Lens field without rerunning the property
            // setters.
            newObj = (RamperSettings)this.MemberwiseClone();
            return newObj;
        }

        /// <summary>
        /// Builds a one-line summary of the four ramps, each shown as its enable flag, its values
        /// and a sun angle pair. With the defaults it begins AutoRamp: Ramp interval False
        /// 10"-&gt;32" @ 0.0° &amp; -10.0°, where that pair is RamperLuminanceMaxSunAngle and
        /// RamperLuminanceMinSunAngle. The n1 formats follow the current culture.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("AutoRamp");
            sb.Append(string.Format(": Ramp interval {0} {1}\"->{2}\"", RampInterval, this.DayTimelapseInterval, this.NightTimelapseInterval));
            sb.Append(string.Format(" @ {0:n1}° & {1:n1}°", this.RamperLuminanceMaxSunAngle, this.RamperLuminanceMinSunAngle));
            sb.Append(string.Format(", Min idle time {0} = {1:n1}\"", this.EnsureMinimumIdleTime, this.MinimumIdleTimeSeconds));
            sb.Append(string.Format(": Ramp night luminance {0} to {1}%", ReduceNightLuminance, NightLuminancePercent));
            sb.Append(string.Format(" @ {0:n1}° & {1:n1}°", this.RamperLuminanceMaxSunAngle, this.RamperLuminanceMinSunAngle));
            sb.Append(string.Format(": Ramp color temp {0} {1}°K->{2}°K", RampColorTemp, DayColorTemp, NightColorTemp));
            sb.Append(string.Format(" @ {0:n1}° & {1:n1}°", this.RamperColorTempMaxSunAngle, this.RamperColorTempMinSunAngle));
            sb.Append(string.Format(": Ramp Av {0} f/{1}->f/{2}", RampAv, DayAv, NightAv));
            sb.Append(string.Format(" @ {0:n1}° & {1:n1}°", this.RamperAvMaxSunAngle, this.RamperAvMinSunAngle));
            return sb.ToString();
        }

        public string ToStringPlan()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("AutoRamp");
            // Lists the core algorithm numbers to two decimals, reading TwilightSensitivity,
            // SceneEVDaylight and SceneEVNight through their properties.
            sb.Append(string.Format(": Sensitivity {0:n2}, MaxStops {1:n2}, Twilight sensitivity {2:n2}, Twilight factor {3:n2}, DaylightEV {4:n2}, NightEv {5:n2}, EVSpeed {6:n2}, EVShift {7:n2}, EVSpread {8:n2}", RamperSensitivity, RamperMaxDeltaStop, TwilightSensitivity, RamperSunFactor, SceneEVDaylight, SceneEVNight, ScriptEVSpeed, ScriptEVCenter, ScriptEVPeriod));
            return sb.ToString();
        }

        double sceneEVDaylight;
        double sceneEVNight;

        /// <summary>
        /// The description fields are excluded from XML. When XmlSerializer reads the object back,
        /// it assigns SceneEVDaylight and SceneEVNight through their setters, which rebuilds both
        /// texts.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string SceneEVDaylightDescription;

        [System.Xml.Serialization.XmlIgnore]
        public string SceneEVNightDescription;

        [System.Xml.Serialization.XmlIgnore]
        public bool TestISOCalibration;

        public double TwilightSensitivity
        {
            get { return twilightSensitivity; }
            set { twilightSensitivity = value; }
        }

        public double SceneEVDaylight
        {
            get
            {
                return sceneEVDaylight;
            }
            set
            {
                sceneEVDaylight = value;
                SceneEVDaylightDescription = SceneEVDescription(sceneEVDaylight);
            }
        }

        public double SceneEVNight
        {
            get
            {
                return sceneEVNight;
            }
            set
            {
                sceneEVNight = value;
                SceneEVNightDescription = SceneEVDescription(sceneEVNight);
            }
        }

        /// <summary>
        /// The ramped interval in seconds at a sun elevation: the day interval above the maximum
        /// sun angle, the night interval below the minimum, blended between them.
        /// </summary>
        public double IntervalSecondsAt(double sunElevation)
        {
            // With the default band of -4° to 0°, an elevation of 5° gives 10 seconds and -6°
            // gives 32. Values in between are blended by InterpolateBand, which receives the min
            // angle before the max.
            return global::AutoRamp.ExposureCurves.InterpolateBand(sunElevation, DayTimelapseInterval, NightTimelapseInterval, RamperIntervalMinSunAngle, RamperIntervalMaxSunAngle);
        }

        private string SceneEVDescription(double sceneEVValue)
        {
            // Thresholds rise in steps of one up to 4.5, then widen to 8 and 12. A boundary value
            // takes the next darker label, so 0.5 gives Thin clouds, 4.5 gives Twilight and 12
            // gives Dark night.
            if (sceneEVValue < -0.5)
                return "Bright day";
            else if (sceneEVValue < 0.5)
                return "Sunny";
            else if (sceneEVValue < 1.5)
                return "Thin clouds";
            else if (sceneEVValue < 2.5)
                return "Overcast";
            else if (sceneEVValue < 3.5)
                return "Heavy overcast";
            else if (sceneEVValue < 4.5)
                return "Sunset";
            else
                if (sceneEVValue < 8)
                    return "Twilight";
                else if (sceneEVValue < 12)
                    return "Night clouds";
                else
                    return "Dark night";
        }

        /// <summary>
        /// The five simulation values are plain stored numbers with no description or other side
        /// effect, kept apart from the live scene and script EV values.
        /// </summary>
        double sceneEVDaylightSimulation;
        public double SceneEVDaylightSimulation
        {
            get
            {
                return sceneEVDaylightSimulation;
            }
            set
            {
                sceneEVDaylightSimulation = value;
            }
        }

        double sceneEVNightSimulation;
        public double SceneEVNightSimulation
        {
            get
            {
                return sceneEVNightSimulation;
            }
            set
            {
                sceneEVNightSimulation = value;
            }
        }

        double scriptEVCenterSimulation;
        public double ScriptEVCenterSimulation
        {
            get
            {
                return scriptEVCenterSimulation;
            }
            set
            {
                scriptEVCenterSimulation = value;
            }
        }

        double scriptEVPeriodSimulation;
        public double ScriptEVPeriodSimulation
        {
            get
            {
                return scriptEVPeriodSimulation;
            }
            set
            {
                scriptEVPeriodSimulation = value;
            }
        }

        double scriptEVSpeedSimulation;
        public double ScriptEVSpeedSimulation
        {
            get
            {
                return scriptEVSpeedSimulation;
            }
            set
            {
                scriptEVSpeedSimulation = value;
            }
        }

        public bool RamperUseFStopCorrection
        {
            get { return ramperUseFStopCorrection; }
            set { ramperUseFStopCorrection = value; }
        }
    }

    /// <summary>
    /// Debug options, versioned and cloned the same way as RamperSettings; all three fields are
    /// private and reached only through the properties.
    /// </summary>
    public class DebugSettings : System.ICloneable
    {
        public static int MajorVersion = 1;
        public static int MinorVersion = 0;

        public int majorVersion;
        public int minorVersion;

        bool useSimulationFolder;

        string simulationFolder;

        bool simulateAutoRamp;

        public bool SimulateAutoRamp
        {
            get { return simulateAutoRamp; }
            set { simulateAutoRamp = value; }
        }

        public string SimulationFolder
        {
            get { return simulationFolder; }
            set { simulationFolder = value; }
        }

        public bool UseSimulationFolder
        {
            get { return useSimulationFolder; }
            set { useSimulationFolder = value; }
        }

        /// <summary>
        /// Defaults: simulation is off, the simulation folder is not used, and its path is an empty
        /// string.
        /// </summary>
        public DebugSettings()
        {
            majorVersion = MajorVersion;
            minorVersion = MinorVersion;

            simulateAutoRamp = false;
            useSimulationFolder = false;
            simulationFolder = "";
        }

        public object Clone()
        {
            DebugSettings settings = new DebugSettings();
            // MemberwiseClone copies the three private fields and both version numbers into the
            // new object.
            settings = (DebugSettings)this.MemberwiseClone();
            return settings;
        }
    }
}
