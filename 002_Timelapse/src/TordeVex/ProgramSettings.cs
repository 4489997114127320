/*
 * Stores the schedule of a timelapse program (which days it runs, when each run starts and when it
 * ends) and turns it into concrete start and end times. The schedule fields are XML-serializable.
 * TimeSpan fields are marked XmlIgnore and written through string properties instead, and progress
 * fields such as the current state and completed step count are skipped. NextStartTime calls
 * RelativeStartTime for today and NextEndTime for that start, and moves to the next day's start if
 * the current time is already past that end. Frequency, Start and End format the settings as
 * display text.
 */
using System;
using System.Text;
using System.Collections;



using System.Xml;
using System.Xml.Serialization;

// for XmlSerializer


using TalmeVio;
using PellaTo;

namespace TordeVex
{
    [Serializable()]
    public class ProgramSettings : ICloneable
    {
        /// <summary>
        /// Layout version, copied into majorVersion and minorVersion by the constructor.
        /// </summary>
        public static int MajorVersion = 1;
        public static int MinorVersion = 0;

        public int majorVersion;
        public int minorVersion;

        public enum State : uint
        {
            Idle,
            Waiting,
            Beginning,
            Running,
            Paused,
            Ending
        } ;

        /// <summary>
        /// Chooses how RelativeStartTime sets the time of day on the run day.
        /// </summary>
        public enum RunWhen : uint
        {
            Immediately,
            AtSpecificTime,
            AtRelativeTime
        } ;

        /// <summary>
        /// Chooses the sun event the start or end offset is applied to. RelativeStartTime and
        /// NextEndTime add the offset for After values and subtract it for Before values.
        /// </summary>
        public enum RelativeOffset : uint
        {
            BeforeSunrise,
            AfterSunrise,
            BeforeSunset,
            AfterSunset
        } ;
        /// <summary>
        /// Decides in RelativeStartTime whether the run day may move forward: Once and EveryDay
        /// keep it, while DaysOfTheWeek and SpecificDates may advance it.
        /// </summary>
        public enum RunHowOften : uint
        {
            Once,
            EveryDay,
            DaysOfTheWeek,
            SpecificDates
        } ;
        /// <summary>
        /// AtStep and AtElapsedTime count from the start passed to NextEndTime; AtSpecificTime and
        /// AtRelativeTime use that start's date.
        /// </summary>
        public enum EndWhen : uint
        {
            Manually,
            AtStep,
            AtSpecificTime,
            AtElapsedTime,
            AtRelativeTime
        } ;

        // program flow variables
        private ProgramSettings.RunHowOften runFrequency;

        public ProgramSettings.RunHowOften RunFrequency
        {
            get { return runFrequency; }
            set { runFrequency = value; }
        }


        /// <summary>
        /// Indexed by DayOfWeek, so element 0 is Sunday and 6 is Saturday. RelativeStartTime and
        /// Frequency both index it from 0 to 6, so it must hold at least seven entries.
        /// </summary>
        private bool[] runDaysOfWeek;

        public bool[] RunDaysOfWeek
        {
            get { return runDaysOfWeek; }
            set { runDaysOfWeek = value; }
        }

        [XmlArrayItem(Type = typeof (System.DateTime))]

        // this is the cool way to serialize collections and arrays
        private System.Collections.ArrayList runSpecificDates;
        /// <summary>
        /// Holds DateTime values. RelativeStartTime takes the first one in list order that is later
        /// than the day it checks, so the order of the list matters.
        /// </summary>
        public System.Collections.ArrayList RunSpecificDates
        {
            get { return runSpecificDates; }
            set { runSpecificDates = value; }
        }

		
        private ProgramSettings.RunWhen startCondition;

        public ProgramSettings.RunWhen StartCondition
        {
            get { return startCondition; }
            set { startCondition = value; }
        }

        /// <summary>
        /// Skipped by XML serialization; StartTimeOfDayTimeSpan carries it as text instead.
        /// </summary>
        [XmlIgnore()]
        public System.TimeSpan startTimeOfDay;

        /// <summary>
        /// Round-trips through TimeSpan.ToString and TimeSpan.Parse. Parse throws on text it cannot
        /// read, such as an empty element, so a bad saved value makes reading the settings fail.
        /// The other TimeSpan string properties below work the same way.
        /// </summary>
        [XmlElement("StartTimeOfDayTimeSpan")]
        public string StartTimeOfDayTimeSpan
        {
            get { return startTimeOfDay.ToString(); }
            set { startTimeOfDay = System.TimeSpan.Parse(value); }
        }

        private ProgramSettings.RelativeOffset startOffset;

        public ProgramSettings.RelativeOffset StartOffset
        {
            get { return startOffset; }
            set { startOffset = value; }
        }

        [XmlIgnore()]
        public System.TimeSpan startTimeOffset;

        [XmlElement("StartOffsetTimeSpan")]
        public string StartOffsetTimeSpan
        {
            get { return startTimeOffset.ToString(); }
            set { startTimeOffset = System.TimeSpan.Parse(value); }
        }

        public bool waitForCameraToEngage;

        private ProgramSettings.EndWhen endCondition;

        public ProgramSettings.EndWhen EndCondition
        {
            get { return endCondition; }
            set { endCondition = value; }
        }

        /// <summary>
        /// Number of steps for EndWhen.AtStep; NextEndTime multiplies it by the step interval.
        /// </summary>
        private int endStepCount;

        public int EndStepCount
        {
            get { return endStepCount; }
            set { endStepCount = value; }
        }

        [XmlIgnore()]
        public System.TimeSpan endDuration;

        [XmlElement("EndDurationTimeSpan")]
        public string EndDurationTimeSpan
        {
            get { return endDuration.ToString(); }
            set { endDuration = System.TimeSpan.Parse(value); }
        }

        [XmlIgnore()]
        public System.TimeSpan endTimeOfDay;

        [XmlElement("EndTimeOfDayTimeSpan")]
        public string EndTimeOfDayTimeSpan
        {
            get { return endTimeOfDay.ToString(); }
            set { endTimeOfDay = System.TimeSpan.Parse(value); }
        }

        private ProgramSettings.RelativeOffset endOffset;

        public ProgramSettings.RelativeOffset EndOffset
        {
            get { return endOffset; }
            set { endOffset = value; }
        }

        [XmlIgnore()]
        public System.TimeSpan endTimeOffset;

        [XmlElement("EndTimeOffsetTimeSpan")]
        public string EndTimeOffsetTimeSpan
        {
            get { return endTimeOffset.ToString(); }
            set { endTimeOffset = System.TimeSpan.Parse(value); }
        }


        // progress tracking
        [XmlIgnore()]
        State currentState;

        /// <summary>
        /// The progress values below are run-time state and are skipped by XML serialization.
        /// </summary>
        [XmlIgnore()]
        public ProgramSettings.State CurrentState
        {
            get { return currentState; }
            set { currentState = value; }
        }

        [XmlIgnore()]
        int completedStepCount;

        [XmlIgnore()]
        public int CompletedStepCount
        {
            get { return completedStepCount; }
            set { completedStepCount = value; }
        }

        [XmlIgnore()]
        System.DateTime timeStarted;

        /// <summary>
        /// Unlike its field, this public property has no XmlIgnore, so XmlSerializer writes and
        /// reads the start time.
        /// </summary>
        public System.DateTime TimeStarted
        {
            get { return timeStarted; }
            set { timeStarted = value; }
        }


        private IntervalSettings.Interval interval;

        public IntervalSettings.Interval Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        // Constructor
        public ProgramSettings()
        {
            // The defaults describe a one-off run that starts now on any day and ends manually.
            // The other start and end values (8:00, an hour before sunset, 300 steps, 30 minutes,
            // 17:00, two hours after sunset) apply only once their condition is chosen.
            majorVersion = ProgramSettings.MajorVersion;
            minorVersion = ProgramSettings.MinorVersion;

            // program control defaults
            runFrequency = ProgramSettings.RunHowOften.Once;
            runDaysOfWeek = new bool[7] {true, true, true, true, true, true, true};
            runSpecificDates = new ArrayList();
            startCondition = ProgramSettings.RunWhen.Immediately;
            startTimeOfDay = new TimeSpan(8, 0, 0);
            startOffset = ProgramSettings.RelativeOffset.BeforeSunset;
            startTimeOffset = new TimeSpan(1, 0, 0);
            endCondition = ProgramSettings.EndWhen.Manually;
            endStepCount = 300;
            endDuration = new TimeSpan(0, 30, 0);
            endTimeOfDay = new TimeSpan(17, 0, 0);
            endOffset = ProgramSettings.RelativeOffset.AfterSunset;
            endTimeOffset = new TimeSpan(2, 0, 0);


            currentState = ProgramSettings.State.Idle;
            completedStepCount = 0;
            timeStarted = DateTime.Now;

            waitForCameraToEngage = false;

            interval = null;
        }

        public object Clone()
        {
            // MemberwiseClone copies shallowly. runSpecificDates is rebuilt so the clone gets its
            // own list, while runDaysOfWeek and interval are still shared with this instance.
            ProgramSettings newObject = new ProgramSettings();
            newObject = (ProgramSettings) this.MemberwiseClone();

            // copy an arraylist
            newObject.runSpecificDates = new ArrayList();
            foreach (DateTime d in runSpecificDates) newObject.runSpecificDates.Add(d);

            return newObject;
        }

        /// <summary>
        /// Returns the start time for the run day found from DateTime.Today plus howManyDaysLater.
        /// First the frequency may push that day forward, then the start condition sets the time on
        /// it. A null location is replaced with a new CamLocation before sun times are read.
        /// </summary>
        public DateTime RelativeStartTime(CamLocation l, int howManyDaysLater)
        {
            DateTime startTime;
            // start time for this day's acquisition
            DateTime sunrise;
            // sunrise time for today
            DateTime sunset;
            // sunset time for today
            DateTime today = DateTime.Today.AddDays(howManyDaysLater);

            // today, ignoring time of day
            if (l == null)
            {
                l = new CamLocation();
            }

            switch (runFrequency)
            {
                case RunHowOften.Once:
                    // nothing to do here
                    break;

                case RunHowOften.EveryDay:
                    // or here
                    break;

                case RunHowOften.DaysOfTheWeek:
                    int count = 0;
                    bool found = false;
                    // Walks forward at most seven days to the first enabled weekday. For example,
                    // starting on a Friday with only Monday enabled, it moves three days. If no
                    // day is enabled, the loop ends after seven steps with the date a week ahead.
                    while (!found && count < 7)
                    {
                        if (runDaysOfWeek[(int) today.DayOfWeek] == true)
                        {
                            found = true;
                        }
                        else
                        {
                            today = today.AddDays(1.0);
                            count++;
                        }
                    }

                    break;

                case RunHowOften.SpecificDates:
                    bool found2 = false;
                    // Takes the first date in list order that is strictly later than midnight of
                    // the day being checked, and sets the day to that date at midnight. If no date
                    // is later, the day stays unchanged.
                    foreach (DateTime d in runSpecificDates)
                    {
                        if (found2) break;
                        if (DateTime.Compare(today, d) < 0)
                        {
                            today = new DateTime(d.Year, d.Month, d.Day);
                            found2 = true;
                        }
                    }

                    break;
                default:
                    break;
            }

            // get sunrise and sunset times for specified day
            sunrise = l.Sunrise(today, true);
            sunset = l.Sunrise(today, false);

            switch (startCondition)
            {
                case ProgramSettings.RunWhen.Immediately:
                    // Immediately means now only when the chosen day is today; a later day starts
                    // at its midnight.
                    if (DateTime.Today.Ticks != today.Ticks) startTime = new DateTime(today.Year, today.Month, today.Day,0,0,0);
                    else startTime = System.DateTime.Now;
                    break;

                // Uses only the hours, minutes and seconds of startTimeOfDay on the chosen day, so
                // any day part or milliseconds are dropped.
                case ProgramSettings.RunWhen.AtSpecificTime:
                    // just return today with the specified time
                    startTime = new DateTime(today.Year, today.Month, today.Day, startTimeOfDay.Hours,
                                             startTimeOfDay.Minutes, startTimeOfDay.Seconds);
                    break;


                // Applies the offset to the day's sun time. With the defaults, a sunset of 18:30
                // gives a start of 17:30 (BeforeSunset, one hour).
                case ProgramSettings.RunWhen.AtRelativeTime:
                    switch (startOffset)
                    {
                        case ProgramSettings.RelativeOffset.BeforeSunrise:
                            startTime = sunrise.Subtract(startTimeOffset);
                            break;
                        case ProgramSettings.RelativeOffset.AfterSunrise:
                            startTime = sunrise.Add(startTimeOffset);
                            break;
                        case ProgramSettings.RelativeOffset.BeforeSunset:
                            startTime = sunset.Subtract(startTimeOffset);
                            break;
                        case ProgramSettings.RelativeOffset.AfterSunset:
                            startTime = sunset.Add(startTimeOffset);
                            break;
                        default:
                            startTime = sunrise;
                            break;
                    }
                    break;
                default:
                    startTime = System.DateTime.Now; // default to now
                    break;
            }


            return startTime;
        }


        // figure out stopping time, given start time and time of last step
        public DateTime NextEndTime(DateTime start, CamLocation l, TimeSpan timeofLastStep)
        {
            // Computes the end for a run beginning at start; timeofLastStep is the step interval
            // used for AtStep. Without a location, every end condition is skipped and start itself
            // is returned.
            DateTime endTime;

            DateTime today = new DateTime(start.Ticks);

            DateTime sunrise;
            // sunrise time for today
            DateTime sunset;
            // sunset time for today


            if (l != null)
            {
                sunrise = l.Sunrise(today, true);
                sunset = l.Sunrise(today, false);

                switch (endCondition)
                {
                    case ProgramSettings.EndWhen.Manually:
                        // Manually yields the current time plus one day.
                        endTime = new DateTime(System.DateTime.Now.Ticks + TimeSpan.TicksPerDay);
                        // some long time from now
                        break;

                    case ProgramSettings.EndWhen.AtStep:
                        // Step count times interval: 300 steps of 10 seconds end 3000 seconds, or
                        // 50 minutes, after start.
                        endTime = new DateTime(start.Ticks + endStepCount*timeofLastStep.Ticks);
                        break;

                    case ProgramSettings.EndWhen.AtSpecificTime:
                        // Uses the date of start, so an end time of day earlier than start is
                        // moved to the next day by the check below.
                        endTime = new DateTime(today.Year, today.Month, today.Day, endTimeOfDay.Hours,
                                               endTimeOfDay.Minutes, endTimeOfDay.Seconds);
                        break;

                    case ProgramSettings.EndWhen.AtElapsedTime:
                        endTime = new DateTime(start.Ticks + endDuration.Ticks);
                        break;

                    case ProgramSettings.EndWhen.AtRelativeTime:
                        switch (endOffset)
                        {
                            case ProgramSettings.RelativeOffset.AfterSunrise:
                                endTime = sunrise.Add(endTimeOffset);
                                break;
                            case ProgramSettings.RelativeOffset.BeforeSunrise:
                                endTime = sunrise.Subtract(endTimeOffset);
                                break;
                            case ProgramSettings.RelativeOffset.AfterSunset:
                                endTime = sunset.Add(endTimeOffset);
                                break;
                            case ProgramSettings.RelativeOffset.BeforeSunset:
                                endTime = sunset.Subtract(endTimeOffset);
                                break;
                            default:
                                endTime = sunrise;
                                break;
                        }
                        break;
                    default:
                        endTime = new DateTime(start.Ticks);
                        break;
                }
            }
            else endTime = new DateTime(start.Ticks);

            // assume it's the next day if it is before now

            if (DateTime.Compare(endTime, start) < 0) endTime = new DateTime(endTime.Ticks + TimeSpan.TicksPerDay);
            // Any end earlier than start has already been moved one day later. So a start of 20:00
            // with an end time of 17:00 returns 17:00 the next day, and the result is never before
            // start.
            return endTime;
        }


        // figure out next start time, given the current settings
        public DateTime NextStartTime(CamLocation l, TimeSpan timeofLastStep)
        {
            // Computes today's start and the end that follows it. If the current time is already
            // past that end, today's run is over and the start is recomputed for tomorrow. For
            // example, a start of 08:00, an end of 17:00 and a current time of 18:00 give
            // tomorrow's start. Only the start is returned.
            DateTime startTime = RelativeStartTime(l, 0);
            DateTime endTime = NextEndTime(startTime, l, timeofLastStep);
            if (DateTime.Compare(System.DateTime.Now, endTime) > 0)
            {
                startTime = RelativeStartTime(l, 1);
                endTime = NextEndTime(startTime, l, timeofLastStep);
            }

            return startTime;
        }

        /// <summary>
        /// Builds display text such as "Frequency: Once" or, for weekdays, the name of each enabled
        /// day in Sunday-to-Saturday order.
        /// </summary>
        public string Frequency()
        {
            StringBuilder display = new StringBuilder();
            display.Append("Frequency: ");
            switch (runFrequency)
            {
                case ProgramSettings.RunHowOften.Once:
                    display.Append("Once");
                    break;

                case ProgramSettings.RunHowOften.EveryDay:
                    display.Append("EveryDay");
                    break;

                case ProgramSettings.RunHowOften.DaysOfTheWeek:
                    if (runDaysOfWeek[0]) display.Append(" " + DayOfWeek.Sunday.ToString());
                    if (runDaysOfWeek[1]) display.Append(" " + DayOfWeek.Monday.ToString());
                    if (runDaysOfWeek[2]) display.Append(" " + DayOfWeek.Tuesday.ToString());
                    if (runDaysOfWeek[3]) display.Append(" " + DayOfWeek.Wednesday.ToString());
                    if (runDaysOfWeek[4]) display.Append(" " + DayOfWeek.Thursday.ToString());
                    if (runDaysOfWeek[5]) display.Append(" " + DayOfWeek.Friday.ToString());
                    if (runDaysOfWeek[6]) display.Append(" " + DayOfWeek.Saturday.ToString());
                    break;

                case ProgramSettings.RunHowOften.SpecificDates:
                    display.Append(" specific dates");
                    break;
            }

            return display.ToString();
        }

        /// <summary>
        /// Immediately and any unknown condition share the " Immediately" text; relative starts
        /// show the offset followed by the sun event.
        /// </summary>
        public string Start()
        {
            StringBuilder display = new StringBuilder();
            display.Append("Start: ");
            switch (startCondition)
            {
                case ProgramSettings.RunWhen.AtSpecificTime:
                    display.Append(startTimeOfDay.ToString());
                    break;

                case ProgramSettings.RunWhen.AtRelativeTime:
                    display.Append(startTimeOffset.ToString());
                    switch (startOffset)
                    {
                        case ProgramSettings.RelativeOffset.AfterSunrise:
                            display.Append(" after sunrise");
                            break;
                        case ProgramSettings.RelativeOffset.BeforeSunrise:
                            display.Append(" before sunrise");
                            break;
                        case ProgramSettings.RelativeOffset.AfterSunset:
                            display.Append(" after sunset");
                            break;
                        case ProgramSettings.RelativeOffset.BeforeSunset:
                            display.Append(" before sunset");
                            break;
                    }
                    break;

                case ProgramSettings.RunWhen.Immediately:
                default:
                    display.Append(" Immediately");
                    break;
            }

            return display.ToString();
        }

        /// <summary>
        /// There is no default branch, so an unknown condition leaves just "End: ".
        /// </summary>
        public string End()
        {
            StringBuilder display = new StringBuilder();
            display.Append("End: ");
            switch (endCondition)
            {
                case ProgramSettings.EndWhen.Manually:
                    display.Append(" Manually");
                    break;

                case ProgramSettings.EndWhen.AtStep:
                    display.Append(String.Format(" after {0} steps", endStepCount));
                    break;

                case ProgramSettings.EndWhen.AtSpecificTime:
                    display.Append(endTimeOfDay.ToString());
                    break;

                case ProgramSettings.EndWhen.AtElapsedTime:
                    display.Append(String.Format(" after {0} ", endDuration.ToString()));
                    break;

                case ProgramSettings.EndWhen.AtRelativeTime:
                    display.Append(endTimeOffset.ToString());
                    switch (endOffset)
                    {
                        case ProgramSettings.RelativeOffset.AfterSunrise:
                            display.Append(" after sunrise");
                            break;
                        case ProgramSettings.RelativeOffset.BeforeSunrise:
                            display.Append(" before sunrise");
                            break;
                        case ProgramSettings.RelativeOffset.AfterSunset:
                            display.Append(" after sunset");
                            break;
                        case ProgramSettings.RelativeOffset.BeforeSunset:
                            display.Append(" before sunset");
                            break;
                    }
                    break;
            }

            return display.ToString();
        }

    } // end of class
} // end of namespace
