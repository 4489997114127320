/*
 * Holds a daily schedule of capture intervals as a list of entries, each with a start time of day,
 * an interval and an exposure mode, plus flags for the schedule and for even interval times.
 * IntervalMillisecondsAtTime finds the entry in force at a time of day by scanning the whole list,
 * so the list need not be sorted for it. CalculateSteps walks through one day with that lookup to
 * count the shots. Times are kept as TimeSpan but saved through string twin properties. Clone
 * copies the entries, so a copy can be edited apart from the original.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace TordeVex
{
    /// <summary>
    /// The interval schedule of a project: from each start time of day on, its interval (and AE
    /// mode) applies until the next entry's start. The first entry starts at 00:00:00. The
    /// schedule is a Pro feature.
    /// </summary>
    [Serializable()]
    public class IntervalSettings : ICloneable
    {
        [Serializable()]
        public class Interval : ICloneable
        {
            public enum AEMode_Kind : uint { AV, TV, P, MANUAL, BULB, NO_CHANGE, UNKNOWN }

            /// <summary>
            /// XmlSerializer writes TimeSpan fields as empty elements, so both TimeSpans are
            /// skipped here and saved through the string properties below.
            /// </summary>
            [XmlIgnore()]
            public TimeSpan TimeStart;
            [XmlIgnore()]
            public TimeSpan IntervalValue;
            public AEMode_Kind AEMode;
            public bool AutoRamp;

            public Interval()
            {
                TimeStart = new TimeSpan(0, 0, 0);
                IntervalValue = new TimeSpan(0, 0, 10);
                AEMode = AEMode_Kind.NO_CHANGE;
                AutoRamp = false;
            }

            /// <summary>An entry that starts at the time of day given.</summary>
            public Interval(int hours, int minutes, int seconds) : this()
            {
                TimeStart = new TimeSpan(hours, minutes, seconds);
            }

            [XmlElement("TimeStartTimeSpan")]
            public string TimeStartTimeSpan
            {
                // TimeSpan.ToString gives text that TimeSpan.Parse reads back, such as 06:30:00,
                // or 1.02:00:00 for more than a day. Text that Parse cannot read makes loading
                // throw FormatException.
                get { return TimeStart.ToString(); }
                set { TimeStart = TimeSpan.Parse(value); }
            }

            [XmlElement("IntervalValueTimeSpan")]
            public string IntervalValueTimeSpan
            {
                get { return IntervalValue.ToString(); }
                set { IntervalValue = TimeSpan.Parse(value); }
            }

            [XmlIgnore()]
            public string DisplayString
            {
                // An entry at 06:00 every 30 s, with Manual and AutoRamp, reads "06:00:00 every
                // 00:00:30 Manual AutoRamp".
                get { return string.Format("{0} every {1} {2}{3}", TimeStart, IntervalValue, AEModeName(AEMode), AutoRamp ? " AutoRamp" : ""); }
            }

            public override string ToString()
            {
                return DisplayString;
            }

            public static string AEModeName(AEMode_Kind mode)
            {
                switch (mode)
                {
                    case AEMode_Kind.AV: return "Av";
                    case AEMode_Kind.TV: return "Tv";
                    case AEMode_Kind.P: return "Program";
                    case AEMode_Kind.MANUAL: return "Manual";
                    case AEMode_Kind.BULB: return "Bulb";
                    case AEMode_Kind.NO_CHANGE: return "No change";
                }
                return "Unknown";
            }

            /// <summary>The mode whose name is given, UNKNOWN for any other text.</summary>
            public static AEMode_Kind Parse(string name)
            {
                foreach (AEMode_Kind mode in Enum.GetValues(typeof(AEMode_Kind)))
                    if (string.Compare(AEModeName(mode), name, true) == 0) return mode;
                return AEMode_Kind.UNKNOWN;
            }

            public object Clone()
            {
                // Every field is a value type, so this shallow copy is already independent.
                return MemberwiseClone();
            }
        }

        /// <summary>
        /// Tells the serializer that the untyped ArrayList holds Interval items.
        /// </summary>
        [XmlArrayItem(typeof(Interval))]
        public ArrayList knownIntervals;
        private bool useIntervalSchedule;
        private bool useEvenIntervalTimes;
        private long minimumEvenIntervalMinutes;

        public IntervalSettings()
        {
            knownIntervals = new ArrayList();
            // A new schedule holds one entry starting at midnight, so every time of day has an
            // entry in force.
            knownIntervals.Add(new Interval(0, 0, 0));
            useIntervalSchedule = false;
            useEvenIntervalTimes = false;
            minimumEvenIntervalMinutes = 5;
        }

        public bool UseIntervalSchedule
        {
            get { return useIntervalSchedule; }
            set { useIntervalSchedule = value; }
        }

        /// <summary>The schedule can be used only with the Pro version.</summary>
        [XmlIgnore()]
        public bool EnableIntervalSchedule
        {
            // Read live from a static and marked XmlIgnore, so it is never saved with the
            // settings.
            get { return TalmeVio.CameraShutter.proShutterEnabled; }
        }

        public bool UseEvenIntervalTimes
        {
            get { return useEvenIntervalTimes; }
            set { useEvenIntervalTimes = value; }
        }

        public long MinimumEvenIntervalMinutes
        {
            get { return minimumEvenIntervalMinutes; }
            set { minimumEvenIntervalMinutes = value; }
        }

        /// <summary>Orders the entries by their start time of day.</summary>
        public void Sort()
        {
            knownIntervals.Sort(new StartComparer());
        }

        private class StartComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                return ((Interval)x).TimeStart.CompareTo(((Interval)y).TimeStart);
            }
        }

        /// <summary>The interval in force at the time of day of the time given.</summary>
        public long IntervalMillisecondsAtTime(DateTime time)
        {
            Interval current = null;
            foreach (Interval interval in knownIntervals)
            {
                // Keeps the latest start that is not after the time of day. When two starts are
                // equal, the later entry in the list wins because of >=.
                if (interval.TimeStart <= time.TimeOfDay && (current == null || interval.TimeStart >= current.TimeStart))
                    current = interval;
            }
            // When every entry starts later in the day than the time given, the first entry in
            // list order is used, not the last one of the previous day. An empty list gives 0.
            if (current == null && knownIntervals.Count > 0) current = (Interval)knownIntervals[0];
            // With entries at 00:00 every 10 s and 12:00 every 60 s, 13:30 gives 60000 and 11:59
            // gives 10000.
            return current == null ? 0 : (long)current.IntervalValue.TotalMilliseconds;
        }

        /// <summary>The number of pictures the schedule takes in 24 hours.</summary>
        public long CalculateSteps()
        {
            long steps = 0;
            TimeSpan day = new TimeSpan(24, 0, 0);
            TimeSpan t = new TimeSpan(0);
            // Each step's length is the interval in force where the step starts, even when the
            // step runs past the next entry's start.
            while (t < day)
            {
                long ms = IntervalMillisecondsAtTime(DateTime.Today.Add(t));
                // A zero or negative interval would never move t forward, so the count stops
                // there.
                if (ms <= 0) break;
                steps++;
                t = t.Add(new TimeSpan(ms * TimeSpan.TicksPerMillisecond));
            }
            // One entry every 10 s gives 86400 / 10 = 8640. Entries at 00:00 every 10 s and 12:00
            // every 60 s give 4320 + 720 = 5040.
            return steps;
        }

        public object Clone()
        {
            IntervalSettings copy = (IntervalSettings)MemberwiseClone();
            // MemberwiseClone would share the ArrayList, so the copy gets a new list of cloned
            // entries.
            copy.knownIntervals = new ArrayList();
            foreach (Interval interval in knownIntervals)
                copy.knownIntervals.Add(interval.Clone());
            return copy;
        }
    }
}
