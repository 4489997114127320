using System;
using System.Timers;
using CameraControl2;

namespace AutoFocusEvents
{
	/// <summary>
	/// Drives live-view ticks with a one-shot timer that is re-armed after each tick. The next tick
	/// is aimed at the last tick plus Interval, so time spent in the callback shortens the wait.
	/// </summary>
	public class LiveViewTimer
	{
		public readonly CameraController Scheduler;
		private System.Timers.Timer tmr;
		private double _Interval;
		private uint _TickCallbackCount;
		private DateTime _TimeLastTick;
		private DateTime _TimeNow;
		private double _TmrFactor;
		private bool _Running;
		private uint _ZoomFactor;
		private bool _Downloading;
		private bool _Recording;
		private DateTime _TimePredict;
		private TimeSpan _TimeNextTick;
		
		///<summary>Holds the event handler called on each timer tick</summary>
		public TickHandler TickCallback;
		///<summary>The last time a sample was taken</summary>
		public DateTime LastSample;
		///<summary>The time the current sample was taken</summary>
		public DateTime SampleTime;
		///<summary>The elapsed milliseconds from the last sample to the current sample</summary>
		public double ElapsedMs;
		///<summary>Holds the elapsed milliseconds between delta updates</summary>
		public double DeltaMs;
		///<summary>Holds the event handler called when a sample is taken</summary>
		public TickHandler SampleCallback;
		
		#region Properties
		
		#region DownloadingEVF
		public bool Downloading
		{
			get { return _Downloading; }
			set
			{
				_Downloading = value;
				Reschedule();
			}
		}
		#endregion
		
		#region Interval
		public double Interval
		{
			get { return _Interval; }
			set {
				_Interval = value;
				// The running timer keeps its current wait until the next Reschedule. (long) drops
				// fractional milliseconds before scaling, so 1000 ms gives 10,000,000 ticks.
				_TimePredict = _TimeLastTick.Add(new TimeSpan((long)_Interval * 10000L));
			}
		}
		#endregion
		
		#region Recording
		public bool Recording
		{
			get { return _Recording; }
			set { _Recording = value; }
		}
		#endregion
		
		#region Running
		public bool Running
		{
			get { return _Running; }
			set { _Running = value; }
		}
		#endregion
		
		#region TickCallbackCount
		public uint TickCallbackCount
		{
			get { return _TickCallbackCount; }
			set { _TickCallbackCount = value; }
		}
		
		#endregion
		
		#region TimeLastTick
		public DateTime TimeLastTick
		{
			get { return _TimeLastTick; }
			set { _TimeLastTick = value; }
		}
		#endregion
		
		#region TimeUntilNextTick
		public TimeSpan TimeUntilNextTick
		{
			get { return _TimeNextTick; }
		}
		#endregion
		
		#region PerformanceZoom

		///<summary>Holds the zoom factor of the live view.</summary>
		public uint ZoomFactor
		{
			get {
				return _ZoomFactor;
			}
			set {
				_ZoomFactor = value;
			}
		}
		#endregion
		#endregion
		
		#region StopWatch
		///<summary>Records the milliseconds since the last sample, then restarts the sample time</summary>
		public void UpdateDelta()
		{
			// Integer division keeps whole milliseconds, so 15,000 ticks gives 1.
			DeltaMs = (DateTime.Now.Ticks - LastSample.Ticks) / 10000;

			LastSample = DateTime.Now;
		}

		///<summary>Takes a sample of the elapsed time and sends it to the SampleCallback</summary>
		public void RaiseSample()
		{
			SampleTime = DateTime.Now;
			
			// Only UpdateDelta moves LastSample, so ElapsedMs keeps growing across samples until
			// it is called.
			ElapsedMs = (SampleTime.Ticks - LastSample.Ticks) / 10000;

			if (SampleCallback != null)
				SampleCallback(this, null);
		}
		#endregion
		
		#region Constructors
       public LiveViewTimer(CameraController dev)
        {
			Scheduler = dev;
			_ZoomFactor = 1;
			_Interval = 1000;
			tmr = new System.Timers.Timer(_Interval);
			// _TimeLastTick is still its default here, so this prediction lies in the past until a
			// tick or an Interval set replaces it.
			_TimePredict = _TimeLastTick.Add(new TimeSpan((long)_Interval * 10000L));
			// Each start fires once; OnTimerTick re-arms through Reschedule.
			tmr.AutoReset = false;
			tmr.Enabled = false;
			tmr.Elapsed += OnTimerTick;
			_TickCallbackCount = 0;
			_TimeLastTick = DateTime.Now;
			UpdateDelta();
			_Running = false;
			_TimeNextTick = new TimeSpan((long)_Interval * 10000L);
		}
		#endregion
		
		#region Timer
		///<summary>Counts the tick, predicts the next one, calls the TickCallback and reschedules the timer</summary>
		private void OnTimerTick(object sn, ElapsedEventArgs e)
		{
			TickCallbackCount += 1;
			// Elapsed is raised on a thread-pool thread because no SynchronizingObject is set, so
			// TickCallback must not touch form controls directly.
			TimeLastTick = DateTime.Now;
			_TimePredict = TimeLastTick.Add(new TimeSpan((long)_Interval * 10000L));
			if (this.TickCallback != null)
				this.TickCallback(this, e);
			Reschedule();
		}
		
		public void ForceTick()
		{
			Running = true;
			// Handlers must accept a null ElapsedEventArgs on a forced tick.
			OnTimerTick(this, null);
		}
				
		///<summary>Calls the performance timer to either continue after returning from an evf or other event, or to start the sequence</summary>
		public void Reschedule() {
			TimeSpan timeToNextTick;
			double vInterval;
			// While Downloading, nothing is re-armed; clearing Downloading calls Reschedule and
			// resumes ticking.
			if (!Downloading) {
				_TimeNow = DateTime.Now;
				RaiseSample();
				_TimeNow = DateTime.Now;
				timeToNextTick = _TimePredict.Subtract(DateTime.Now);
				// Becomes negative once the predicted time has already passed.
				_TmrFactor = timeToNextTick.Ticks / 10000;
				if (Running) {
					vInterval = _TmrFactor;
					// Timer.Interval must be positive, so a tick 40 ms late is re-armed at 1 ms.
					if (!(vInterval >= 1)) vInterval = 1;
					tmr.Interval = vInterval;
					tmr.Enabled = true;
					tmr.AutoReset = false;
				}
			}
		}
		#endregion
		
		#region Stopwatch and Timer Control
		///<summary>If returning from download or other routine and the performance stopwatch timer needs to be halted</summary>
		public void Stop()
		{
			Running = false;
			// A tick already running may still call Reschedule, but Running being false keeps it
			// from re-arming.
			tmr.Enabled = false;
		}
		#endregion

		public delegate void TickHandler(LiveViewTimer timer, ElapsedEventArgs e);
	}
}
