/*
 * Holds the exposure settings and measured brightness of one time-lapse frame and turns them into
 * base-2 stop values. The ImageInfo constructor copies a capture's shutter, aperture, ISO, filter,
 * sun angle, luminance, timing and scene stop, then sets the targets from the measured values. The
 * read-only properties recompute their stop figures from the stored fields on every read, and TEV
 * combines the shutter, ISO, aperture and filter stops into one number. Those derived properties
 * carry XmlIgnore, so XML output holds only the raw values and the stops are recomputed after
 * loading.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using GBUtility;
using TordeVex;
using TalmeVio;
using static ValsaRo.SessionHistory;

namespace AutoRamp
{
    /// <summary>
    /// Every field is a value type or a string, so the shallow copy that Clone makes shares no
    /// mutable state with the original.
    /// </summary>
    [Serializable]
    public class ExposureRecord : ICloneable
    {
        // Constructors
        public ExposureRecord()
        {
            // Both indices come from the static defaults. These are public and writable, so
            // changing them alters every record built afterwards.
            TvIndex = DefaultTvIndex;
            AvIndex = DefaultAvIndex;
        }
        public ExposureRecord(ImageInfo iInfo)
        {
            this.TvIndex = DefaultTvIndex;
            this.AvIndex = DefaultAvIndex;

            // Keeps the full shutter release timestamp, so the record's date is the capture date.
            // A release time read back from an image log holds only the time of day, on day one
            // of year one, and is put on today's date.
            if (iInfo.timeShutterReleaseSent.Date == DateTime.MinValue.Date)
                this.ShutterReleaseTime = DateTime.Now.Date.Add(iInfo.timeShutterReleaseSent.TimeOfDay);
            else
                this.ShutterReleaseTime = iInfo.timeShutterReleaseSent;
            // ShutterReleaseTime has to be settled before the capture-time line below, because
            // that line subtracts its ticks from the download time.
            this.Tv          = iInfo.TvValue;
            this.Av          = iInfo.AvValue;
            this.ISO         = iInfo.ISOValue;
            this.SunElevationAngle = iInfo.SunAngle;
            this.Luminance   = iInfo.MeanLuminance;
            // The floor of 0.125 keeps Luminance_stop finite. 0.125/128 is 1/1024, so the lowest
            // stop is -10; a zero reading would otherwise give negative infinity.
            this.Luminance   = Math.Max(0.125, this.Luminance);
            // The filter is stored as a magnitude, so a negative value from the capture counts the
            // same as a positive one.
            this.NDFilterStops = Math.Abs(iInfo.NdFilter);
            // Dividing by 1000.0 keeps the fraction, so an interval of 2500 ms becomes 2.5
            // seconds.
            this.intervalSeconds = iInfo.TimeLapse_Interval_ms/1000.0;
            // Integer tick division truncates to whole seconds, so 2.9 s is stored as 2.
            this.captureTimeSeconds = (iInfo.timeDownloadCompleted.Ticks - this.ShutterReleaseTime.Ticks)/TimeSpan.TicksPerSecond;
            this.IsValid = true;

            // The scene stop is stored with its sign flipped, so a SceneStop of 3 gives a SceneEV
            // of -3.
            this.SceneEV =  -iInfo.SceneStop;

            // The targets start equal to the measured TEV and the clamped luminance, so a new
            // record shows no gap between target and measurement until the targets are changed.
            this.targetTEV       = this.TEV;
            this.targetLuminance = this.Luminance;
        }        
        // Static methods
        public static double LogStopsFrom1(double v)
        {
            return Math.Log(v, 2) - Math.Log(1, 2);
        }
        
        /// <summary>
        /// Gives stops relative to 100 and is used for ISO: 400 gives 2 and 50 gives -1.
        /// </summary>
        public static double LogStopsFrom100(double v)
        {
            return Math.Log(v, 2) - Math.Log(100, 2);
        }
        
        /// <summary>
        /// Gives stops relative to 0.01 and is used for shutter time: 0.04 gives 2 and 1 gives
        /// about 6.64.
        /// </summary>
        public static double LogStopsFrom001(double v)
        {
            return Math.Log(v, 2) - Math.Log(0.01, 2);
        }        
        // Instance methods
        public override string ToString()
        {
            // The ISO appears twice, once as text and once as its stop value with no decimals. The
            // colour temperature is added only when DoColorTemp is set.
            String str = String.Format("Tv {0:n3}, Av {1:n1}, ISO {2:#####}({3:n0}), ND {4:n2}, BEV {5:n2}, TEV {6:n2}, Luminance {7:n2}", this.Tv, this.Av, this.ISO.ToString(), this.ISO_stop, this.NDFilterStops, this.BEV, this.TEV, this.Luminance);
            if(this.DoColorTemp) str += string.Format(", {0}°K", this.ColorTemp);
            return str;
        }
        
        /// <summary>
        /// MemberwiseClone produces the copy that is returned. The record built on the line before
        /// is replaced by it.
        /// </summary>
        public object Clone()
        {
            ExposureRecord object1 = new ExposureRecord();
            object1 = ((ExposureRecord)(this.MemberwiseClone()));
            return object1;
        }
        
        // Fields
        public int TvIndex;
        
        public int AvIndex;
        
        /// <summary>
        /// Holds the full capture date and time when set by the ImageInfo constructor. The default
        /// constructor leaves it at DateTime.MinValue.
        /// </summary>
        public DateTime ShutterReleaseTime;
        
        /// <summary>
        /// Only the ImageInfo constructor sets this to true, so records made by the default
        /// constructor start as false.
        /// </summary>
        public bool IsValid;
        
        private double sunElevationAngle;
        
        private double intervalSeconds;
        
        private double captureTimeSeconds;
        
        private double sceneEV;
        
        private string note;
        
        private bool noteIsUserAction;
        
        private string noteExtra;
        
        private double  tv;
        
        private double av;
        
        private double iso;
        
        private double ndFilterStops;
        
        private double colorTemp;
        
        private double luminance;
        
        private bool actionIsBulb;
        
        private bool aeModeIsBulb;
        
        private bool doColorTemp;
        
        private bool largeFilterWasRemoved;
        
        private bool largeFilterWasAdded;
        
        private double targetTEV;
        
        private double targetLuminance;
        // Defaults
        public static int DefaultTvIndex = 1;
        
        public static int DefaultAvIndex = 0;
        // Properties
        public bool DoColorTemp
        {
            get
            {return this.doColorTemp;}
            set
            {this.doColorTemp = value;}
        }
        
        public double NDFilterStops
        {
            get
            {return this.ndFilterStops;}
            set
            {this.ndFilterStops = value;}
        }
        
        /// <summary>
        /// Gives stops relative to a mid value of 128, so 64 gives -1 and 256 gives 1.
        /// </summary>
        [XmlIgnore]
        public double Luminance_stop
        {
            get
            {return Math.Log((this.luminance/128), 2);}
        }
        
        [XmlIgnore]
        public double Tv_stop
        {
            get
            {return ExposureRecord.LogStopsFrom001(this.Tv);}
        }
        
        public bool NoteIsUserAction
        {
            get
            {return this.noteIsUserAction;}
            set
            {this.noteIsUserAction = value;}
        }
        
        /// <summary>
        /// Adds the shutter and ISO stops, then subtracts the aperture stops and the filter
        /// magnitude. For example, with Tv 0.04, ISO 400 and a 3-stop filter, the part before the
        /// aperture term is 2 + 2 - 3 = 1.
        /// </summary>
        [XmlIgnore]
        public double TEV
        {
            get
            {return (this.Tv_stop + this.ISO_stop - this.Av_stop - Math.Abs(this.NDFilterStops));}
        }
        
        public bool AEModeIsBulb
        {
            get
            {return this.aeModeIsBulb;}
            set
            {this.aeModeIsBulb = value;}
        }
        
        public double IntervalSeconds
        {
            get
            {return this.intervalSeconds;}
            set
            {this.intervalSeconds = value;}
        }
        
        /// <summary>
        /// Reads the tv field directly and counts stops from 1 second, so Tv 2 gives 1 and Tv 0.5
        /// gives -1. It differs from Tv_stop only by the constant log2(100).
        /// </summary>
        [XmlIgnore]
        public double BEV
        {
            get
            {return ExposureRecord.LogStopsFrom1(this.tv);}
        }
        
        /// <summary>
        /// Divides by SceneEV. A zero SceneEV therefore yields infinity or NaN in double arithmetic
        /// instead of throwing.
        /// </summary>
        [XmlIgnore]
        public double SceneLuminance
        {
            get
            {return (this.luminance * this.TEV)/this.sceneEV;}
        }
        
        [XmlIgnore]
        public double ISO_stop
        {
            get
            {return ExposureRecord.LogStopsFrom100(this.iso);}
        }
        
        public double Tv
        {
            get
            {return this.tv;}
            set
            {this.tv = value;}
        }
        
        public double TargetLuminance
        {
            get
            {return this.targetLuminance;}
            set
            {this.targetLuminance = value;}
        }
        
        public double SceneEV
        {
            get
            {return this.sceneEV;}
            set
            {this.sceneEV = value;}
        }
        
        public double Av
        {
            get
            {return this.av;}
            set
            {this.av = value;}
        }
        
        [XmlIgnore]
        public double Av_stop
        {
            get
            {return ExposureCurves.Lens.AvStop(this.Av);}
        }

        public double TargetTEV
        {
            get
            {return this.targetTEV;}
            set
            {this.targetTEV = value;}
        }
        
        public bool LargeFilterWasAdded
        {
            get
            {return this.largeFilterWasAdded;}
            set
            {this.largeFilterWasAdded = value;}
        }
        
        public string NoteExtra
        {
            get
            {return this.noteExtra;}
            set
            {this.noteExtra = value;}
        }
        
        public bool LargeFilterWasRemoved
        {
            get
            {return this.largeFilterWasRemoved;}
            set
            {this.largeFilterWasRemoved = value;}
        }
        
        public double SunElevationAngle
        {
            get
            {return this.sunElevationAngle;}
            set
            {this.sunElevationAngle = value;}
        }
        
        public bool ActionIsBulb
        {
            get
            {return this.actionIsBulb;}
            set
            {this.actionIsBulb = value;}
        }
        
        /// <summary>
        /// The setter does not apply the 0.125 floor; only the ImageInfo constructor does.
        /// </summary>
        public double Luminance
        {
            get
            {return this.luminance;}
            set
            {this.luminance = value;}
        }
        
        public double ISO
        {
            get
            {return this.iso;}
            set
            {this.iso = value;}
        }
        
        public string Note
        {
            get
            {return this.note;}
            set
            {this.note = value;}
        }
        
        public double ColorTemp
        {
            get
            {return this.colorTemp;}
            set
            {this.colorTemp = value;}
        }
        
        /// <summary>
        /// The ImageInfo constructor sets this to the download-completed time minus the shutter
        /// release, so the value is negative if the download time comes before the release.
        /// </summary>
        public double CaptureTimeSeconds
        {
            get
            {return this.captureTimeSeconds;}
            set
            {this.captureTimeSeconds = value;}
        }
    }


}
