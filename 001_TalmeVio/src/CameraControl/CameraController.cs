/*
 * Gives the UI a non-blocking front end to one camera or to the SDK. Each public request method
 * wraps its arguments in a Command and puts it on the queue, whose worker performs it and posts
 * results through the handler delegates stored here. Bulb exposures add shared state: the worker
 * sets bulbRunning and starts a one-shot multimedia timer. Then either the timer callback or an
 * external device's response ends the exposure, clears bulbRunning and wakes the worker so held
 * normal commands resume. DownloadsPending counts expected downloads and signals completionHandler
 * when it drains.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Camera = global::CameraControl2.CameraController;
using CameraProperty = global::CameraControl2.CameraProperty;
using SdkController = global::CameraSdk2.CameraController;

namespace CameraControl
{

	/// <summary>
	/// asynchronous access to queued control methods
	/// .delegates are called from queued action threads... they use Mainform.BeginInvoke() to update the user interface
	/// </summary>
	public partial class CameraController
	{
		// ----------------------- multimedia timer for bulb operations

		[DllImport("Winmm.dll")]
		private static extern int timeGetTime();
		/// <summary>
		/// Called with TIME_KILL_SYNCHRONOUS alone as event type, the timer fires once at 1 ms
		/// resolution; its callback runs on a winmm thread, neither the UI thread nor the worker.
		/// </summary>
		[DllImport("WinMM.dll", SetLastError = true)]
		private static extern uint timeSetEvent(int msDelay, int msResolution, TimerTickHandler handler, ref int userCtx, int eventType);
		[DllImport("WinMM.dll", SetLastError = true)]
		private static extern uint timeKillEvent(uint timerEventHandle);

		/// <summary>
		/// Keeps the callback from firing after timeKillEvent returns.
		/// </summary>
		private const int TIME_KILL_SYNCHRONOUS = 0x0100;

		private LogWriter logWriter;
		public string deviceName;
		public SdkController sdk;
		/// <summary>
		/// Highest normal-queue length seen by perform at command start.
		/// </summary>
		public int maxQueueLength;
		/// <summary>
		/// While true, the worker takes only priority commands and EnqueueNormal drops property
		/// reads. Set by bulbStart and externalBulb; cleared by bulbEnd, myCallback and
		/// OnExternalResponse.
		/// </summary>
		private bool bulbRunning;
		/// <summary>
		/// True only for an external bulb; bulbEnd then refuses to stop it, and myCallback checks
		/// GoForIt instead of sending an end command.
		/// </summary>
		private bool useShutterButtonModeBulb;
		private int pendingDownloadCount;
		/// <summary>
		/// Created only by the constructors that take a Camera; Initialize leaves it null.
		/// </summary>
		private Stopwatch bulbCheckpoint;

		/// <summary> multimedia timer used to end bulb exposures
		/// </summary>
		private uint multimediaTimerID = 0;
		/// <summary>
		/// Passed by ref to timeSetEvent as user context; bumped on each StartTimer and wrapped to
		/// 0 at int.MaxValue.
		/// </summary>
		int tickcount = 0;
		/// <summary>
		/// Holds the delegate given to native code so the garbage collector cannot reclaim it while
		/// a timer is pending.
		/// </summary>
		TimerTickHandler Callback;

		/// <summary>
		/// The bulb camera: set by the camera constructors and again by each successful bulbStart
		/// or externalBulb, and used by the timer callback and OnExternalResponse.
		/// </summary>
		private Camera camera;
		private Form mainForm;
		/// <summary>
		/// Receives the external bulb start text and later the full OK=true response.
		/// </summary>
		private string NewStrValue = "";
		/// <summary>
		/// Reset to false when an external bulb starts and set true by OnExternalResponse; if it is
		/// still false when the timer fires, myCallback treats that as no response.
		/// </summary>
		private bool GoForIt = false;

		public NewestFileHandler newestFileHandler;
		public ErrorHandler connectionErrorHandler;
		public ErrorHandler errorHandler;
		public ErrorHandler messageErrorHandler;
		public CustomFunctionHandler customFunctionHandler;
		public WaitActionHandler waitActionHandler;
		public CameraListHandler cameraListHandler;
		public ConnectHandler connectHandler;
		public DisconnectHandler disconnectHandler;
		public CompletionHandler completionHandler;

		/// <summary>
		/// Negative values clamp to 0, and completionHandler fires only on a move from non-zero to
		/// zero. Example: 2, then 1, then 0 fires once at 0; 0 then -1 stays 0 and fires nothing,
		/// because the count was already idle.
		/// </summary>
		public int DownloadsPending
		{
			get { return pendingDownloadCount; }
			set
			{
				bool wasIdle = pendingDownloadCount == 0;
				pendingDownloadCount = Math.Max(0, value);
				if (!wasIdle && pendingDownloadCount == 0)
					if (completionHandler != null) 
						mainForm.BeginInvoke(completionHandler);
			}
		}
		/// <summary> stops the bulb timer
		/// </summary>
		public void StopTimer()
		{
			// A zero ID means no timer, so repeated calls do nothing after the first.
			if (multimediaTimerID != 0) timeKillEvent(multimediaTimerID);
			multimediaTimerID = 0;
		}
		/// <summary> starts the bulb timer, ends the exposure after the given time
		/// </summary>
		public void StartTimer(uint milliseconds)
		{
			// Each call makes a fresh callback delegate and overwrites multimediaTimerID; it does
			// not kill an earlier timer.
			if (tickcount < int.MaxValue) tickcount++; else tickcount = 0;
			Callback = new TimerTickHandler(myCallback);
			multimediaTimerID = timeSetEvent((int)milliseconds, 1, Callback, ref tickcount, TIME_KILL_SYNCHRONOUS);
		}

		/// <summary>
		/// Shared setup for every constructor: the queue with one worker, cleared bulb state, and
		/// an SDK chosen by sdkKind (1, 2 or any other value). Under block download, sdk is left as
		/// the caller set it.
		/// </summary>
		private void Initialize(Form parent, int sdkKind, string name)
		{
			deviceName = string.Copy(name);
			commandQueue = new CommandQueue(1, name);
			commandQueue.uiForm = parent;
			commandQueue.owner = this;
			maxQueueLength = 0;
			bulbRunning = false;
			useShutterButtonModeBulb = false;
			// Goes through the setter; with the count already 0 it fires no completionHandler.
			this.DownloadsPending = 0;
			if (!SdkController.UseBlockDownload)
			{
				if (sdkKind == 1)
					sdk = new SdkController();
				else if (sdkKind == 2)
					sdk = new global::AutoFocusEvents.LegacyCameraModel();
				else
					sdk = new global::CameraSdk.EdsdkApi();
			}
			SdkController.MainForm = parent;
			SdkController.MainForm = parent;
			multimediaTimerID = 0;
			tickcount = 0;
			bulbCheckpoint = null;
		}

		public void SetLogWriter(LogWriter writer)
		{
			logWriter = writer;
		}

		public void Log(string text)
		{
			if (logWriter != null) logWriter(text + Environment.NewLine);
		}

		/// <summary> timer callback that ends a bulb exposure
		/// </summary>
		void myCallback(uint id, uint msg, ref int userCtx, int rsv1, int rsv2)
		{
			UInt32 err = 0;
			// The whole body is guarded because an exception escaping on the timer thread would be
			// unhandled.
			try
			{
				if (useShutterButtonModeBulb == false)
				{
					if (camera.bulbCanEnd)
						err = sdk.SendCommand(camera.cameraDevice, CommandBulbEnd, 0);
					else
						err = sdk.SendCommand(camera.cameraDevice, CommandPressShutterButton, ShutterOff);
				}
				else if (GoForIt == false)
				{
					// no response from the external device
					err = 218;
					camera.DownloadsPendingCounter -= camera.releaseBatchSize;
					bulbRunning = false;
					useShutterButtonModeBulb = false;
				}

				// Every branch ends with bulbRunning cleared and the worker woken, so normal
				// commands held during the exposure resume.
				bulbRunning = false;
				WakeWorker();
				// Only a clean end records the stopwatch time as the camera's actual bulb
				// duration.
				if (err == 0)
				{
					timeKillEvent(multimediaTimerID);
					this.bulbCheckpoint.Stop();
					this.camera.bulbElapsed = this.bulbCheckpoint.Elapsed;
					this.camera.shutter.BulbDurationMillisecondsActual = (UInt32)this.camera.bulbElapsed.TotalMilliseconds;
				}
				// Passes false (end step) and err, which is 0 on success.
				if (camera.bulbResultHandler != null)
					mainForm.BeginInvoke(camera.bulbResultHandler, false, err);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// stores measured shutter value and lag, given in milliseconds
		/// </summary>
		public void SetMeasuredTimes(bool valid, int val, int lag)
		{
			if (valid)
			{
				// Converts ms to seconds, e.g. val 1500 and lag 40 give 1.5 and 0.04; invalid
				// measurements leave the old values.
				camera.TvValueMeasured = val/1000.0;
				camera.TvLagMeasured = lag/1000.0;
			}
		}

		/// <summary>
		/// handles the response of an external bulb device:
		/// "OK=true" ends the running exposure, "OK=false" aborts it
		/// </summary>
		public void OnExternalResponse(string MeasurementString)
		{
			UInt32 err;
			// Ignored unless a bulb is running; any reply sets GoForIt so the timer callback will
			// not report a missing response.
			if (bulbRunning)
			{
				GoForIt = true;

				// OK=true is checked first, so a text with both markers counts as success.
				if (MeasurementString.Contains("OK=true"))
				{
					NewStrValue = string.Copy(MeasurementString);
					bulbRunning = false;
					timeKillEvent(multimediaTimerID);
					this.bulbCheckpoint.Stop();
					this.camera.bulbElapsed = this.bulbCheckpoint.Elapsed;
					this.camera.shutter.BulbDurationMillisecondsActual = (UInt32)this.camera.bulbElapsed.TotalMilliseconds;

					// If the exposure ran under half the planned time, the planned duration is
					// lowered to the actual one. Example: planned 10000 ms and actual 4000 ms
					// gives 4000 < 5000, so bulbDefaultDuration becomes 4000.
					if (this.camera.shutter.BulbDurationMillisecondsActual < 0.5 * this.camera.bulbDefaultDuration)
					{
						this.camera.bulbDefaultDuration = this.camera.shutter.BulbDurationMillisecondsActual;
					}

					if (camera.bulbResultHandler != null)
						mainForm.BeginInvoke(camera.bulbResultHandler, false, 0u);
				}
				else if (MeasurementString.Contains("OK=false"))
				{
					// A failure reports true (start step) with a fixed error, takes the batch back
					// off DownloadsPendingCounter and stops the timer so myCallback does not run
					// for this exposure.
					err = 218;
					if (camera.bulbResultHandler != null)
						mainForm.BeginInvoke(camera.bulbResultHandler, true, err);
					if (errorHandler != null)
						mainForm.BeginInvoke(errorHandler, this.camera, "External bulb start error", String.Format("External Bulb error '{0}'", MeasurementString), null);
					camera.DownloadsPendingCounter -= camera.releaseBatchSize;
					StopTimer();
					bulbRunning = false;
					useShutterButtonModeBulb = false;
				}
				// A reply containing neither marker only sets GoForIt, leaving bulbRunning and the
				// timer as they were, yet still wakes the worker.
				WakeWorker();
			}
		}

		/// <summary>
		/// wakes the worker, which holds normal commands, such as the download of the exposure's
		/// image, while a bulb runs; called once bulbRunning is cleared
		/// </summary>
		private void WakeWorker()
		{
			// Monitor.PulseAll must be called while the lock is held, hence the lock statement.
			lock (commandQueue.syncLock) Monitor.PulseAll(commandQueue.syncLock);
		}

		/// <summary>
		/// Every request method only enqueues and returns true at once; the outcome arrives later
		/// through a handler delegate.
		/// </summary>
		public bool ReadProperty(Camera camera, CameraProperty Property)
		{
			commandQueue.EnqueueNormal(new Command(camera, Property, CommandType.propertyRead));
			return true;
		}
		public bool WriteProperty(Camera camera, CameraProperty Property)
		{
			commandQueue.EnqueueNormal(new Command(camera, Property, CommandType.propertyWrite));
			return true;
		}
		public bool ReleaseShutter(Camera camera)
		{
			commandQueue.EnqueueNormal(new Command(camera, "releaseShutter", CommandType.releaseShutter, 0));
			return true;
		}
		public bool ReleaseShutterDelayed(Camera camera, int msSleepAfter)
		{
			commandQueue.EnqueueNormal(new Command(camera, "releaseShutter", CommandType.releaseShutter, msSleepAfter));
			return true;
		}
		public bool ReleaseShutterTimelapse(Camera camera)
		{
			commandQueue.EnqueueNormal(new Command(camera, "releaseShutterTimelapse", CommandType.releaseShutterTimelapse));
			return true;
		}
		public bool HalfPressShutter(Camera camera)
		{
			commandQueue.EnqueueNormal(new Command(camera, "halfPress", CommandType.shutterButtonHalfway));
			return true;
		}
		public bool FullPressShutter(Camera camera)
		{
			commandQueue.EnqueueNormal(new Command(camera, "fullPress", CommandType.shutterButtonCompletely));
			return true;
		}
		/// <summary>
		/// Shutter off, bulb end and live view stop go to the priority queue, so they run before
		/// waiting normal commands and also while a bulb holds the normal queue.
		/// </summary>
		public bool ShutterButtonOff(Camera camera)
		{
			commandQueue.EnqueuePriority(new Command(camera, "fullPress", CommandType.shutterButtonOff));
			return true;
		}
		public bool StartBulb(Camera camera, bool UseAutofocus, UInt32 bulbAdjustMs)
		{
			// bulbAdjustMs is stored as the command's timeoutMs, the exposure length that
			// bulbStart times.
			commandQueue.EnqueueNormal(new Command(camera, "bulbStart", CommandType.bulbStart, UseAutofocus, bulbAdjustMs));
			return true;
		}
		public bool EndBulb(Camera camera, bool UseAutofocus)
		{
			commandQueue.EnqueuePriority(new Command(camera, "bulbEnd", CommandType.bulbEnd, UseAutofocus));
			return true;
		}
		public bool StartLiveView(Camera camera, CameraProperty Property)
		{
			commandQueue.EnqueueNormal(new Command(camera, "liveViewStart", CommandType.liveViewStart, Property));
			return true;
		}
		public bool StopLiveView(Camera camera, CameraProperty Property)
		{
			commandQueue.EnqueuePriority(new Command(camera, "liveViewStop", CommandType.liveViewStop, Property));
			return true;
		}
		public bool LiveViewAutofocus(Camera camera, bool Focus)
		{
			int value;
			if (Focus) value = 1; else value = 0;
			commandQueue.EnqueueNormal(new Command(camera, "liveViewAf", CommandType.liveViewDoAf, value));
			return true;
		}
		public bool LiveViewDriveLens(Camera camera, int driveLens, uint repetitions)
		{
			// repetitions travels in timeoutMs and driveLens in intArg.
			commandQueue.EnqueueNormal(new Command(camera, "liveViewDriveLens", CommandType.liveViewDriveLens, driveLens, repetitions));
			return true;
		}
		public bool LiveViewZoom(Camera camera, int enable)
		{
			commandQueue.EnqueueNormal(new Command(camera, "liveViewZoom", CommandType.liveViewZoom, enable));
			return true;
		}
		public bool SetLiveViewZoomPosition(Camera camera, SOLDAFEN.EDSDK.EdsPoint pt)
		{
			commandQueue.EnqueueNormal(new Command(camera, "liveZoomPosition", CommandType.liveViewZoomPosition, pt));
			return true;
		}
		public bool ExtendShutdownTimer(Camera camera)
		{
			commandQueue.EnqueueNormal(new Command(camera, "extendShutdownTimer", CommandType.extendShutdownTimer));
			return true;
		}
		public bool FindNewestFile(Camera camera, bool forceAll)
		{
			// forceAll travels in the UseAutofocus field and reaches Rescan.
			commandQueue.EnqueueNormal(new Command(camera, "findNewestFile", CommandType.findNewestFile, forceAll));
			return true;
		}
		/// <summary>
		/// download image file specified.
		/// </summary>
		public bool DownloadImage(Camera camera, IntPtr ImageRecord)
		{
			// Each download request lowers DownloadsPending by one before queuing, so
			// completionHandler can fire when the last expected download is requested.
			this.DownloadsPending -= 1;
			commandQueue.EnqueueNormal(new Command(camera, ImageRecord, CommandType.downloadImage));
			return true;
		}
		/// <summary>
		/// download image file specified.
		/// </summary>
		public bool DownloadCameraItem(Camera camera, IntPtr ImageRecord)
		{
			this.DownloadsPending -= 1;
			commandQueue.EnqueueNormal(new Command(camera, ImageRecord, CommandType.downloadCameraItem));
			return true;
		}
		/// <summary>
		/// download image file specified.
		/// </summary>
		public bool DownloadCameraStorageItem(Camera camera, IntPtr DirItemOfVolume)
		{
			this.DownloadsPending -= 1;
			commandQueue.EnqueueNormal(new Command(camera, DirItemOfVolume, CommandType.downloadCameraStorageItem));
			return true;
		}
		/// <summary>
		/// get live view image
		/// </summary>
		public bool DownloadEvfImage(Camera camera)
		{
			commandQueue.EnqueueNormal(new Command(camera, IntPtr.Zero, CommandType.downloadEvfImage));
			return true;
		}
		public bool ReadCustomFunction(Camera camera, int ID)
		{
			commandQueue.EnqueueNormal(new Command(camera, "readCustomFunction", CommandType.readCustomFunction, ID));
			return true;
		}
		public bool PauseForMilliseconds(Camera camera, int ms)
		{
			commandQueue.EnqueueNormal(new Command(camera, "pauseForMilliseconds", CommandType.pauseForMilliseconds, ms));
			return true;
		}
		public bool InitializeSdk()
		{
			commandQueue.EnqueueNormal(new Command("initializeSDK", CommandType.initializeSDK));
			return true;
		}
		public bool TerminateSdk()
		{
			commandQueue.EnqueueNormal(new Command("terminateSDK", CommandType.terminateSDK));
			return true;
		}
		public bool ScanForCameras(SdkController controller)
		{
			commandQueue.EnqueueNormal(new Command(controller, "scanForCameras", CommandType.scanForCameras));
			return true;
		}
		public bool ConnectCamera(SdkController controller, SdkController.CameraInfo devInfo)
		{
			commandQueue.EnqueueNormal(new Command(controller, "connectCamera", devInfo, CommandType.connectCamera));
			return true;
		}
		public bool DisconnectCamera(Camera camera)
		{
			commandQueue.EnqueueNormal(new Command(camera, "disconnectCamera", CommandType.disconnectCamera));
			return true;
		}
		public bool WaitForAction(Camera camera, int count, UInt32 dwTimeoutPerAction, object description)
		{
			commandQueue.EnqueueNormal(new Command(camera, "waitForAction", CommandType.waitForAction, count, dwTimeoutPerAction, description));
			return true;
		}
		public bool WaitForActionOnDevice(SdkController controller, int count, UInt32 dwTimeoutPerAction, object description)
		{
			commandQueue.EnqueueNormal(new Command(controller, "waitForAction", CommandType.waitForAction, count, dwTimeoutPerAction, description));
			return true;
		}
		/// <summary>
		/// Bulb operation with external device
		/// </summary>
		public bool ExternalBulb(Camera camera, bool UseAutofocus, UInt32 TvMilliseconds)
		{
			commandQueue.EnqueueNormal(new Command(camera, "externalBulb", CommandType.externalBulb, UseAutofocus, TvMilliseconds));
			return true;
		}

		/// <summary>
		/// inspect the contents of both task queues
		/// </summary>
		public void DumpQueues()
		{
			// Diagnostic dump through the log writer; the catch around each enumeration logs the
			// message of any exception, such as one from a queue the worker changes meanwhile.
			this.Log(String.Format("-----Controller taskQNormal count={0} -----", commandQueue.normalQueue.Count));
			try
			{
				foreach (Command t in commandQueue.normalQueue)
				{
					Log(t.ToString());
				}
			}
			catch (Exception msg)
			{
				Log(msg.Message);
			}
			Log(String.Format("-----Controller taskQPriority count={0} -----", commandQueue.priorityQueue.Count));
			try
			{
				foreach (Command t in commandQueue.priorityQueue)
				{
					Log(t.ToString());
				}
			}
			catch (Exception msg)
			{
				Log(msg.Message);
			}

			Log(String.Format("parentController.bulbRunning = {0}", commandQueue.owner.bulbRunning.ToString()));
			// Probes the lock without blocking and releases it at once; NOT available means some
			// thread holds it right now.
			bool acquired = Monitor.TryEnter(commandQueue.syncLock);
			if (acquired)
			{
				Log("locker was available");
				Monitor.Exit(commandQueue.syncLock);
			}
			else
			{
				Log("locker was NOT available");
			}

			Log("----------------------------------");
		}

		/// <summary>
		/// Of these static settings, only UseSecondaryBulbDelegate and the two external bulb
		/// handlers are read, by the externalBulb case.
		/// </summary>
		public static bool LogEnabled = false;
		public static bool TraceEnabled = false;
		public static bool VerboseLogging = false;
		public static bool StrictMode = false;
		public static bool DebugMode = false;
		public static bool KeepAliveEnabled = false;
		public static bool AutoRetryEnabled = false;
		public static bool ThrottleEnabled = false;
		public static bool MeasureTiming = false;
		public static bool UseSecondaryBulbDelegate = false;
		public static ExternalBulbHandler PrimaryExternalBulb = null;
		public static ExternalBulbHandler SecondaryExternalBulb = null;

		/// <summary>
		/// One queued request; which fields matter depends on CommandKind, and perform fills in sdk
		/// just before it runs.
		/// </summary>
		public class Command
		{
			/// <summary>
			/// ToString()
			/// </summary>
			public string CommandText;
			public CommandType CommandKind;
			public CameraProperty Target;
			public IntPtr pointer;
			public int intArg;
			public UInt32 timeoutMs;
			public Boolean UseAutofocus;
			public SOLDAFEN.EDSDK.EdsPoint zoomPoint;
			public SdkController.CameraInfo device;
			public Camera camera;
			public object extra;
			public SdkController sdk;

			public Command()
			{
				this.CommandText = "noop";
				this.CommandKind = CommandType.noop;
				Target = null;
			}
			/// <summary>
			/// initialize SDK
			/// terminate SDK
			/// </summary>
			public Command(string name, CommandType tt)
			{
				this.CommandText = name;
				this.CommandKind = tt;
			}
			/// <summary>
			/// The controller argument is not kept in the command; perform supplies the owner's
			/// sdk.
			/// </summary>
			public Command(SdkController controller, string name, CommandType tt)
			{
				this.CommandText = name;
				this.CommandKind = tt;
			}
			public Command(SdkController controller, string name, SdkController.CameraInfo device, CommandType tt)
			{
				this.CommandText = name;
				this.device = device;
				this.CommandKind = tt;
			}
			/// <summary>
			/// read camera property selected
			/// </summary>
			public Command(Camera camera, CameraProperty Prop, CommandType tt)
			{
				// CommandText joins the enum name and the property name, e.g. a property named X
				// gives "propertyRead X"; ToString and DumpQueues show it.
				this.CommandText = String.Format("{0} {1}", Enum.GetName(typeof(CommandType), tt), Prop.Name);
				this.camera = camera;
				this.CommandKind = tt;
				this.Target = Prop;
			}
			public Command(Camera camera, string name, CommandType tt)
			{
				this.CommandText = name;
				this.camera = camera;
				this.CommandKind = tt;
			}
			public Command(Camera camera, string name, CommandType tt, bool UseAutofocus)
			{
				this.CommandText = name;
				this.CommandKind = tt;
				this.UseAutofocus = UseAutofocus;
				this.camera = camera;
			}
			public Command(Camera camera, string name, CommandType tt, bool UseAutofocus, UInt32 dur)
			{
				this.CommandText = name;
				this.CommandKind = tt;
				this.UseAutofocus = UseAutofocus;
				this.camera = camera;
				this.timeoutMs = dur;
			}
			public Command(Camera camera, string name, CommandType tt, CameraProperty Prop)
			{
				this.CommandText = name;
				this.CommandKind = tt;
				this.Target = Prop;
				this.camera = camera;
			}
			public Command(Camera camera, string name, CommandType tt, int cmd)
			{
				this.CommandText = name;
				this.CommandKind = tt;
				this.intArg = cmd;
				this.camera = camera;
			}
			public Command(Camera camera, string name, CommandType tt, int cmd, UInt32 dur)
			{
				this.CommandText = name;
				this.CommandKind = tt;
				this.intArg = cmd;
				this.timeoutMs = dur;
				this.camera = camera;
			}
			/// <summary>
			/// wait for action for an amount of time
			/// </summary>
			public Command(Camera camera, string name, CommandType tt, int count, UInt32 dur, object arbObject)
			{
				this.CommandText = name;
				this.CommandKind = tt;
				this.intArg = count;
				this.timeoutMs = dur;
				this.camera = camera;
				this.extra = arbObject;
			}
			/// <summary>
			/// wait for action for an amount of time
			/// </summary>
			public Command(SdkController controller, string name, CommandType tt, int count, UInt32 dur, object arbObject)
			{
				this.CommandText = name;
				this.CommandKind = tt;
				this.intArg = count;
				this.timeoutMs = dur;
				this.camera = null;
				this.extra = arbObject;
			}
			public Command(Camera camera, string name, CommandType tt, SOLDAFEN.EDSDK.EdsPoint pt)
			{
				this.CommandText = name;
				this.CommandKind = tt;
				this.zoomPoint = pt;
				this.camera = camera;
			}
			public Command(Camera camera, IntPtr imgRec, CommandType tt)
			{
				this.CommandText = String.Format("{0} {1}", Enum.GetName(typeof(CommandType), tt), imgRec.ToString());
				this.CommandKind = tt;
				this.camera = camera;
				this.pointer = imgRec;
			}

			public override String ToString()
			{
				return this.CommandText;
			}
		}

		public delegate void LogWriter(String msg);

		/// <summary>
		/// Uses the caller's controller in place of any SDK that Initialize made, then initializes
		/// it and registers the camera-added handler; camera, mainForm and bulbCheckpoint stay
		/// unset.
		/// </summary>
		public CameraController(Form parent, SdkController controller)
		{
			this.Initialize(parent, 1, "JalsaVo");
			sdk = controller;  
			sdk.Initialize();
			sdk.RegisterCameraAddedHandler();
		}

		/// <summary>
		/// Per-camera controller on the caller's SDK object; it neither initializes that SDK nor
		/// registers a handler on it.
		/// </summary>
		public CameraController(Camera camera, Form parent, SdkController controller)
		{
			this.Initialize(parent, 1, camera.DisplayName + camera.SerialNumber);
			this.sdk = controller;
			this.camera = camera;
			bulbCheckpoint = new Stopwatch();
			mainForm = parent;
		}

		public CameraController(Form parent, int sdkKind)
		{
			// Under block download Initialize creates no sdk, and none is handed in here. It is
			// made first, as the program makes its own, so Initialize then gives it the form.
			if (SdkController.UseBlockDownload) sdk = new SdkController();
			this.Initialize(parent, sdkKind, "JalsaVo");
			sdk.Initialize();
			sdk.RegisterCameraAddedHandler();
		}

		public CameraController(Camera camera, Form parent, int sdkKind)
		{
			Initialize(parent, sdkKind, camera.DisplayName + camera.SerialNumber);
			this.camera = camera;
			// Queues SDK initialization, so it runs on the worker after the constructor returns.
			InitializeSdk();
			bulbCheckpoint = new Stopwatch();
			mainForm = parent;
		}

		/// <summary>
		/// stops the bulb timer and the worker threads
		/// </summary>
		public void Dispose()
		{
			// The timer is killed before the queue is disposed, and commandQueue.Dispose blocks
			// until its workers have ended.
			if (bulbCheckpoint != null) bulbCheckpoint.Stop();
			if (multimediaTimerID != 0) timeKillEvent(multimediaTimerID);
			commandQueue.Dispose();
		}
	}
}
