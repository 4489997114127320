using System.Timers;
using System;

namespace Events
{
    /// <summary>
    /// One-shot timer scheduler. Each arming waits at most Time_slice ms, so a long interval is
    /// covered by repeated slices (raising SliceElapsed) until the real tick (raising TickElapsed).
    /// </summary>
    public class TimelapseScheduler
    {
        /// <summary>
        /// Processing interval in milliseconds
        /// </summary>
        private double _Time_slice;

        private Timer timer;
        /// <summary>
        /// Time interval between ticks in milliseconds
        /// </summary>
        private double _interval;

        /// <summary>
        /// Time interval between ticks as a timespan object
        /// </summary>
        private TimeSpan _intervalTimes;

        /// <summary>
        /// Number of tick callbacks
        /// </summary>
        private uint _tickCount;

        /// <summary>
        /// Time of last callback
        /// </summary>
        private DateTime _lastTick;
        /// <summary>
        /// Time of next callback
        /// </summary>
        private DateTime _nextTick;

        /// <summary>
        /// Delay in milliseconds until the next tick.
        /// </summary>
        private double _delay_upon_next_tick;

        /// <summary>
        /// Tells us whether this object is running and should make callbacks.
        /// </summary>
        private bool _running;

        /// <summary>
        /// Time of the last rescheduling pass that was not ended by a time slice.
        /// </summary>
        private DateTime _timeOfLastCallback;

        /// <summary>
        /// Predicted time until the next tick.
        /// </summary>
        private TimeSpan _timeUntilNextTick;

        /// <summary>
        /// Set true when the timer was armed for a time slice that ends before the next tick.
        /// </summary>
        private bool _Time_slice_overage;

        /// <summary>
        /// Raised on every tick.
        /// </summary>
        public TimelapseTickHandler TickElapsed;

        /// <summary>
        /// Raised when a time slice ends before the next tick.
        /// </summary>
        public TimelapseTickHandler SliceElapsed;

        /// <summary>
        /// Start of the current tick.
        /// </summary>
        private DateTime _Time_slice_overage_start_time;

        /// <summary>
        /// Time the last busy count was released.
        /// </summary>
        private DateTime _Time_slice_overage_end_time;

        /// <summary>
        /// Milliseconds from the start of the tick until the last busy count was released.
        /// </summary>
        public double ElapsedMs;

        /// <summary>
        /// Milliseconds between the last two ticks.
        /// </summary>
        public double LastTickMs;

        /// <summary>
        /// Raised when the busy count returns to zero while running.
        /// </summary>
        public TimelapseTickHandler BusyChanged;

        /// <summary>
        /// Number of busy events reported by clients. The next tick is only scheduled
        /// after all busy counts have been released.
        /// </summary>
        private int _clientBusyCount;

        /// <summary>
        /// Wait-for-user feature.
        /// </summary>
        private bool _waitForUser;

        /// <summary>
        /// Set while tick callbacks are suspended.
        /// </summary>
        private bool _suspend_callbacks;

        /// <summary>
        /// Global settings shared by every instance. Alignment applies only to whole-minute
        /// intervals of at least MinimumAlignMinutes.
        /// </summary>
        public static bool AlignToMinute = false;
        public static long MinimumAlignMinutes = 5L;
        private static double DefaultInterval = 10000d;
        private static double DefaultTimeSlice = 1000d;
        /// <summary>
        /// Time_slice is clamped to the range from this value (1000 ms) to
        /// _Smallest_ms_permitted_sleep_interval (10000 ms).
        /// </summary>
        private static double _TIMER_SLOP_IN_MILLISECONDS = 1000d;
        private static double _Smallest_ms_permitted_sleep_interval = 10000d;

        public bool SlaveTimelapse
        {
            get { return isSlaveTimelapse; }
            set { isSlaveTimelapse = value; }
        }

        private bool isSlaveTimelapse = false;

        /// <summary>
        /// Access to the count of how many processes have reported back busy for us.
        /// </summary>
        public int BusyCount
        {
            get { return _clientBusyCount; }
            set
            {
                // Only the transition from a nonzero count to zero reports and schedules the next
                // tick. Setting 0 when the count is already 0 does nothing.
                bool report_last_quiet_now = (_clientBusyCount == 0);
                _clientBusyCount = value;
                if (_clientBusyCount == 0 && !report_last_quiet_now)
                {
                    // The last busy count was released: report it and schedule the next tick.
                    _Final_time_slice_duration();
                    _Time_until_next_tick();
                }
            }
        }
        /// <summary>
        /// Access to how often we call back
        /// </summary>
        public double Interval
        {
            // The effective interval is never shorter than the longest camera Tv, so a tick cannot
            // come before the exposure allows.
            get { return Math.Max(_interval, _maximumCameraTv); }
            set
            {
                _interval = value;
            }
        }

        /// <summary>
        /// Calculates the time of the next tick from the last tick and the interval,
        /// optionally aligned to whole minutes.
        /// </summary>
        /// <returns>Predicted time of timer callback</returns>
        public DateTime ComputeNextTickTime()
        {
            // Interval is in ms, and 1 ms is 10000 ticks.
            DateTime tmpNextTick = _lastTick.Add(new TimeSpan((long)Interval * 10000L));
            if (AlignToMinute)
            {
                // Make the interval a whole also.
                long minutes = (long)Interval / 60000;
                if (minutes >= MinimumAlignMinutes &&
                    ((minutes * 60000) == Interval))
                {
                    // works as long as minutes come out even numbers in our minute intervals.
                    tmpNextTick = tmpNextTick.Add(new TimeSpan(0, 0, 30));
                    // Rounds down to a multiple of the interval counted from DateTime ticks zero.
                    // Example: a 5-minute interval with the last tick at 10:07:40 gives 10:12:40;
                    // adding 30 s gives 10:13:10, which floors to 10:10:00.
                    long tmpNextTickInTicks = minutes * 600000000L * (tmpNextTick.Ticks / (minutes * 600000000L));
                    tmpNextTick = new DateTime(tmpNextTickInTicks);
                }
            }
            return tmpNextTick;

        }
        /// <summary>
        /// Access to how this timer looks at time intervals.
        /// </summary>
        public TimeSpan IntervalTimeSpan
        {
            get { return _intervalTimes; }
            set
            {
                _intervalTimes = value;
                // Intervals under 0.1 s become 1000000 ticks, which is 100 ms.
                if (_intervalTimes.TotalSeconds < 0.1)
                    _intervalTimes = new TimeSpan((long)1000000);
                // Milliseconds is only the 0–999 ms component, not the total. For 2.5 s it gives
                // 500, which the Time_slice setter then raises to 1000.
                Time_slice = (double)_intervalTimes.Milliseconds;
                Interval = _intervalTimes.TotalMilliseconds;
                _nextTick = this.ComputeNextTickTime();
            }
        }

        /// <summary>
        /// Longest Tv of the camera in milliseconds.
        /// This is used to limit the timer interval to the fastest
        /// possible rate imposed by the hardware.
        /// </summary>
        private double _maximumCameraTv = 0.0;
        /// <summary>
        /// Get/Set the camera-limited minimum interval.
        /// </summary>
        public double MaximumCameraTv
        {
            get { return (_maximumCameraTv); }
            set { _maximumCameraTv = value; }
        }

        private bool _newIntervalSet = false;
        private int _newMilliSeconds;

        public int NewIntervalMilliseconds
        {
            set
            {
                // A new interval is ignored while waiting for the user. Otherwise it is applied at
                // the next timer event.
                if (!_waitForUser)
                {
                    _newMilliSeconds = value;
                    _newIntervalSet = true;
                }
            }
            get { return _newMilliSeconds; }
        }

        public bool Running
        {
            // A slave time-lapse counts as running even when Start was never called.
            get { return _running || SlaveTimelapse; }
        }

        public uint TickCallbackCount
        {
            get { return _tickCount; }
            set { _tickCount = value; }
        }


        public double Time_slice
        {
            get { return _Time_slice; }
            set
            {
                if (value < _TIMER_SLOP_IN_MILLISECONDS)
                    _Time_slice = _TIMER_SLOP_IN_MILLISECONDS;
                else if (value > _Smallest_ms_permitted_sleep_interval)
                    _Time_slice = _Smallest_ms_permitted_sleep_interval;
                else
                    _Time_slice = value;
            }
        }

        public DateTime TimeLastTick
        {
            get { return _lastTick; }
            set { _lastTick = value; }
        }

        public DateTime TimeOfNextTick
        {
            get { return _nextTick; }
        }

        public TimeSpan TimeUntilNextTick
        {
            get { return _timeUntilNextTick; }
        }

        public bool WaitForUser
        {
            get { return _waitForUser; }
            set { _waitForUser = value; }
        }


        /// <summary>
        /// Ctor.
        /// </summary>
        public TimelapseScheduler()
        {
            Interval = DefaultInterval;
            Time_slice = DefaultTimeSlice; // In milliseconds

            // Create a timer with a nondefault interval.
            timer = new Timer(Interval);

            // No repeated timings per Trigger event.
            timer.AutoReset = false;
            // Set false while someone else decides when to start
            timer.Enabled = false;

            // Hook up the Elapsed event for the timer. 
            timer.Elapsed += new ElapsedEventHandler(OnTimedEvent);

            _tickCount = 0;

            _lastTick = System.DateTime.Now;
            _nextTick = ComputeNextTickTime();
            _setup_time_slice_duration();
            _running = false;
            _timeUntilNextTick = new TimeSpan((long)Interval * 10000L);
            _Time_slice_overage = false;
            _maximumCameraTv = 0.0;
            _waitForUser = false;
            _newIntervalSet = false;
            _newMilliSeconds = 10000;
        }

        ~TimelapseScheduler()
        {

        }

        /// <summary>
        /// Records the time since the previous tick and marks the start of this one.
        /// </summary>
        private void _setup_time_slice_duration()
        {
            // On the first call the start time is still default, so LastTickMs is very large.
            LastTickMs = (System.DateTime.Now.Ticks - _Time_slice_overage_start_time.Ticks) / 10000L;
            _Time_slice_overage_start_time = System.DateTime.Now;
        }

        /// <summary>
        /// Records the time from the start of the tick until the busy count was released.
        /// </summary>
        private void _Final_time_slice_duration()
        {
            _Time_slice_overage_end_time = System.DateTime.Now;
            ElapsedMs = (_Time_slice_overage_end_time.Ticks - _Time_slice_overage_start_time.Ticks) / 10000L;

            // Update processor/client info
            if (Running && BusyChanged != null) BusyChanged.Invoke(this, null);
        }

        /// <summary>
        /// OnTimedEvent handler function
        /// </summary>
        private void OnTimedEvent(System.Object source, ElapsedEventArgs e)
        {
            // A pending interval is applied before the tick is computed, so it already shapes this
            // tick's next-tick time.
            if (_newIntervalSet)
            {
                _newIntervalSet = false;
                IntervalTimeSpan = new TimeSpan(0, 0, 0, 0, NewIntervalMilliseconds);
            }
            if (_Time_slice_overage)
            {
                // Only a time slice has elapsed, not a whole interval: report it and wait on.
                if (SliceElapsed != null) SliceElapsed.Invoke(this, e);
                _Time_until_next_tick();
                return;
            }

            _tickCount++;
            _lastTick = System.DateTime.Now;
            _nextTick = ComputeNextTickTime();
            _setup_time_slice_duration();


            if (TickElapsed != null && !_suspend_callbacks)
                TickElapsed.Invoke(this, e);

            // While clients are busy, the next arming is left to the BusyCount setter when the
            // count returns to zero.
            if (_clientBusyCount <= 0)
            {
                _Time_until_next_tick();
            }
        }

        public void Start()
        {
            _Time_slice_overage_start_time = System.DateTime.Now;
            _clientBusyCount = 0;
            _running = true;
            // Calls the handler directly with null args, so the first tick happens immediately.
            // Handlers must accept a null ElapsedEventArgs.
            OnTimedEvent(this, null);
        }

        public void Stop()
        {
            _running = false;
            timer.Enabled = false;
        }

        public void AddBusy(int how_much)
        {
            BusyCount = (_clientBusyCount + how_much);
        }

        private void _Time_until_next_tick()
        {
            // No arming while any client is busy. The release to zero calls this again.
            if (_clientBusyCount > 0)
            {
                return;
            }
            _clientBusyCount = 0;
            if (!_Time_slice_overage)
                _timeOfLastCallback = System.DateTime.Now;
            TimeSpan nextTickTimeSpan = _nextTick.Subtract(System.DateTime.Now);
            _delay_upon_next_tick = nextTickTimeSpan.Ticks / 10000;
            if (_delay_upon_next_tick < 0)
            {
                _delay_upon_next_tick = 0;
            }
            // While waiting for the user, the delay is pushed to just past one slice. It then
            // always exceeds Time_slice, so only slices fire and no tick does.
            if (_waitForUser && (_delay_upon_next_tick <= Time_slice))
            {
                _delay_upon_next_tick = Time_slice + 1;
                _nextTick = System.DateTime.Now.Add(new System.TimeSpan(0, 0, 0, 0, (int)_delay_upon_next_tick));
            }
            _timeUntilNextTick = new TimeSpan((long)_delay_upon_next_tick * 10000L);
            if (_running)
            {
                double dinterval = _delay_upon_next_tick;
                if (dinterval <= 0) dinterval = 1.0;
                // Example: with the next tick 25 s away and a slice of 10000, the timer is armed
                // for 10 s with the overage flag set. Each firing re-arms until the remaining
                // delay is within one slice.
                if (dinterval > Time_slice)
                {
                    dinterval = Time_slice;
                    _Time_slice_overage = true;
                }
                else
                    _Time_slice_overage = false;

                timer.Interval = dinterval;
                timer.Enabled = true;
                timer.AutoReset = false;
            }
        }
        /// <summary>
        /// Suspends the tick callbacks and stops the timer.
        /// </summary>
        public void Pause()
        {
            _suspend_callbacks = true;
            timer.Enabled = false;
        }

        /// <summary>
        /// Resumes the tick callbacks and restarts the timer if it was suspended.
        /// </summary>
        public void Resume()
        {
            // Only re-enables the timer when callbacks were suspended, so Resume without Pause
            // leaves the timer state alone.
            if (_suspend_callbacks)
                timer.Enabled = true;
            _suspend_callbacks = false;
        }

        /// <summary>
        /// Waits until the user releases the wait, then switches to slave time-lapse
        /// and raises a tick.
        /// </summary>
        public void WaitForUserAndTick()
        {
            _Time_slice_overage = false;

            // Blocks the calling thread, polling every 100 ms until WaitForUser is cleared by
            // another thread.
            while (_waitForUser)
            {
                System.Threading.Thread.Sleep(100);
            }
            // After the wait this instance stays in slave mode, so Running reports true from then
            // on.
            SlaveTimelapse = true;
            _setup_time_slice_duration();

            if (TickElapsed != null && !_suspend_callbacks) TickElapsed.Invoke(this, null);
        }

        public delegate void TimelapseTickHandler(TimelapseScheduler sender, ElapsedEventArgs Event_information);
    }
}
