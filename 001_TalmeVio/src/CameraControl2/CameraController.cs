/*
 * Wraps one camera from the SDK manager. It keeps that camera's state, turns raw SDK state,
 * property and object callbacks into .NET events, and drives single, bulb, bracketed, custom,
 * timelapse and live view shooting through a shutter controller. Connect must run before most
 * members, because it creates cameraModel and shutterController and registers the callbacks;
 * Disconnect saves the profile and sets cameraModel to null. A pending-download counter, changed
 * mostly under counterLock, links release results, finished downloads and capture errors. When the
 * counter falls to zero, the DownloadsPending setter either moves a running AEB, custom or ISO
 * sequence to its next step or raises capture completed. Events are raised synchronously, except
 * progress and bulb timer callbacks, which are posted to the owner form with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SOLDAFEN;
using TalmeVio;

namespace CameraControl2
{
    /// <summary>
    /// One instance per camera. The constructor only copies identity from the info record and
    /// resets fields. Members that go through cameraModel therefore dereference a null model until
    /// Connect has run and again after Disconnect.
    /// </summary>
    public class CameraController
    {
        #region Camera data.

        /// <summary>
        /// SDK manager used to register the state, property and object callbacks. Unless block
        /// download is on, Connect replaces it with the sdk object of the newly built shutter
        /// controller, so registration goes through that object.
        /// </summary>
        public global::CameraSdk2.CameraController manager;
        private string name;
        private string port;
        private string serialNumber;
        private Form owner;
        /// <summary>
        /// InitValues sets this to a copy of the name. Connect then sets it to the model name,
        /// "-SN" and the serial number, so model "M" with serial "42" gives "M-SN42".
        /// </summary>
        public string fullName;
        /// <summary>Ticks of the folder the last image was named in; a new value starts a new session.</summary>
        public uint folderTicks;
        /// <summary>The status, remaining and pending texts the window shows for this camera.</summary>
        public string StatusText = "", RemainingText = "", PendingText = "";
        public string GetName() { return Name; }
        /// <summary>The camera's key in the session history: model and serial number.</summary>
        public string FullName() { return fullName; }
        /// <summary>
        /// Returns the same clamped value as DownloadsPendingCounter, which is zero or more.
        /// </summary>
        public int GetPendingDownloads() { return DownloadsPendingCounter; }
        public bool IsConnected() { return Connected; }
        public bool IsEngaged() { return Engaged; }
        private bool connected;
        private bool initialized;
        private bool engaged;
        private bool hasShutdown;
        /// <summary>
        /// Native device handle given by Connect. It is also passed back as the context of property
        /// and state callbacks; object callbacks get IntPtr.Zero as context.
        /// </summary>
        public IntPtr cameraDevice;
        /// <summary>
        /// InitValues only builds an unbound scanner. Connect replaces it with one constructed for
        /// this camera.
        /// </summary>
        public CameraStorageScanner cameraStateHolder;
        /// <summary>
        /// These fields hold the callback delegates handed to the SDK in RegisterEventHandlers, so
        /// they stay reachable for as long as this object lives.
        /// </summary>
        EDSDK.EdsStateEventHandler stateDelegate = null;
        EDSDK.EdsPropertyEventHandler propertyDelegate = null;
        EDSDK.EdsObjectEventHandler objectDelegate = null;

        public CameraModel cameraModel;
        /// <summary>
        /// Last button state confirmed by HandleShutterButton. Only commands that report error 0
        /// change it.
        /// </summary>
        private EDSDK.EdsShutterButton shutterButtonState = EDSDK.EdsShutterButton.CameraCommand_ShutterButton_OFF;

        #endregion

        #region Bulb Exposure Data
        /// <summary>
        /// Exposed through UiLockCount. In this class only InitValues and that property's setter
        /// assign it.
        /// </summary>
        int uiLockCount = 0;
        /// <summary>
        /// InitValues creates a new scheduler with OnTimelapseTick as its tick callback and
        /// OnBulbTimerElapsed as its slice callback. The DownloadsPending setter raises its busy
        /// count when downloads start and lowers it when they finish.
        /// </summary>
        public global::Events.TimelapseScheduler timelapse = null;
        /// <summary>
        /// HandleLiveViewEvent attaches OnLiveViewTick to this timer when live view starts and
        /// detaches it when live view ends. OnLiveViewTick sets its Downloading flag before
        /// requesting a frame, and OnDownloadImageResult clears it.
        /// </summary>
        public global::AutoFocusEvents.LiveViewTimer liveView;
        /// <summary>
        /// Set and cleared only by HandleBulbStateChanged, on successful start and end results. The
        /// SDK state handler reads it to end an exposure once the reported time has passed the
        /// planned length.
        /// </summary>
        public bool bulbRunning;
        /// <summary>
        /// CheckTimelapseSettings refuses to start while this is true. StopContinuous clears it.
        /// </summary>
        public bool continuousRunning;
        /// <summary>
        /// Incremented only on the download path of HandleObjectEvent during continuous release to
        /// the camera. While it is 0 or 1, a new item is always downloaded.
        /// </summary>
        public int continuousCount;
        /// <summary>
        /// Read only by the bulb-time case of the state handler. While it is true, no early end is
        /// requested.
        /// </summary>
        public bool bulbEndPending;
        /// <summary>
        /// Recomputed as CanBulbEnd and not CanShutterButton before bulb starts, ends and ISO
        /// brackets, then passed to the controller's StartBulb and EndBulb.
        /// </summary>
        public bool bulbCanEnd;
        /// <summary>
        /// True when StartBulbExposure took the external timer path. In that case a timer-driven
        /// EndBulbExposure only lowers the pending counter and sends no end command.
        /// </summary>
        public bool bulbUseTimer;
        public TimeSpan bulbElapsed;
        public uint bulbDefaultDuration;
        public int shotCounter;
        public string lastStatus;
        public string lastError;
        public long lastDownloadSize;
        private int modelID = 999;
        private uint lastGroupID = 0;
        public string tvDisplay;
        public string isoDisplay;
        public string aeDisplay;
        public string driveDisplay;

        /// <summary>
        /// Stored in the model profile, so it can only be read or written while a model is loaded.
        /// </summary>
        public string PreviousFolderName
        {
            get { return cameraModel.modelProfile.PreviousFolderName; }
            set { cameraModel.modelProfile.PreviousFolderName = value; }
        }

        public uint LastGroupID
        {
            get { return lastGroupID; }
            set { lastGroupID = value; }
        }

        #endregion

        #region Shooting and download state
        public double bulbDefaultSeconds;
        public double isoDefault;
        public double evCompensation;
        public double afX;
        public double afY;
        public double afWidth;
        public double afHeight;
        public double afHeightMax;
        public bool evfEnabled;
        /// <summary>
        /// Stamped when the pending flag rises. downloadsFinishedAt is stamped when it falls, and
        /// the two together give bulbMeasuredMs.
        /// </summary>
        private DateTime downloadsStartedAt;
        private DateTime downloadsFinishedAt;
        public DateTime lastShotTime;
        public DateTime lastDownloadTime2;
        /// <summary>
        /// Set from whole milliseconds between the two download stamps. The tick difference is
        /// divided as a long, so 15,000,005 ticks give 1500, not 1500.0005.
        /// </summary>
        public double bulbMeasuredMs;
        public CameraShutter shutter;
        public int shutterCount;
        public Dictionary<string, bool> capabilityFlags;
        /// <summary>
        /// Backing field of DownloadsPending. The setter keeps it true while pendingDownloadCount
        /// is above zero.
        /// </summary>
        private bool downloadsPendingFlag;
        /// <summary>
        /// Subtracted on a capture error instead of the batch size when the batch is larger than
        /// what is pending. InitValues sets it to 0, and no other line here assigns it.
        /// </summary>
        private int releaseFallback;
        /// <summary>
        /// Number of files one release is expected to produce: the SaveTo release count times the
        /// image quality release count. Counts of 1 and 2 give 2. Successful releases add it to the
        /// pending counter; capture errors and timer-ended bulbs subtract it.
        /// </summary>
        public int releaseBatchSize;
        private int pendingDownloadCount;
        /// <summary>
        /// Guards read-modify-write changes of the pending counter. These come from SDK callbacks,
        /// release results and download results. The counter setter does not lock by itself, so
        /// callers here wrap their += and -= in this lock.
        /// </summary>
        public object counterLock;
        /// <summary>
        /// Performs the actual SDK commands such as reads, writes, releases and downloads. Connect
        /// creates it, and nearly every command method below calls through it.
        /// </summary>
        public global::CameraControl.CameraController shutterController;
        /// <summary>
        /// Set to 1 at the start of each release, bracket, sequence, timelapse tick and live view.
        /// During HDR auto-ramping OnImageDownloaded sets it to the running download count instead.
        /// </summary>
        public int imageIndex;
        public Bitmap evfBitmap;
        public Position afPosition;
        public Position afPositionTarget;
        private CameraEventHandler downloadsPendingEventDelegate;
        public bool downloadPending;
        public bool shutterReady;
        /// <summary>
        /// Public multicast result delegates. Connect subscribes this class's own result methods to
        /// seven of them and Disconnect removes the same seven. propertyResultHandler and
        /// customFunctionHandler get no subscription here.
        /// </summary>
        public global::CameraControl.CameraController.PropertyResultHandler propertyResultHandler;
        public global::CameraControl.CameraController.ProgressHandler shutterButtonHandler;
        public global::CameraControl.CameraController.BulbResultHandler bulbResultHandler;
        public global::CameraControl.CameraController.LiveViewHandler liveViewHandler;
        public global::CameraControl.CameraController.TimelapseHandler shutterReleaseHandler;
        public global::CameraControl.CameraController.ShutterHandler timelapseReleaseHandler;
        public global::CameraControl.CameraController.ImageHandler imageDownloadedHandler;
        public global::CameraControl.CameraController.ImageHandler evfImageHandler;
        public global::CameraControl.CameraController.CustomFunctionHandler customFunctionHandler;
        /// <summary>
        /// Backing fields of the public events below. Each one is only replaced through the
        /// compare-and-swap loops in its add and remove accessors.
        /// </summary>
        private CameraEventHandler captureCompletedDelegate;
        private CameraEventHandler downloadStatusDelegate;
        private global::Events.StatusChangedHandler shutdownDelegate;
        private global::AutoFocusEvents.ProgressHandler jobStatusDelegate;
        private global::CameraSdk.CloseHandler willSoonShutDownDelegate;
        private global::CameraSdk2.CompletionHandler shutdownTimerDelegate;
        private global::CameraSdk.DeleteHandler captureErrorDelegate;
        private global::CameraSdk2.ResultHandler controllerEventDelegate;
        private global::Aperture.FailureHandler bulbEventDelegate;
        private global::Aperture.WarningHandler liveViewEventDelegate;
        private global::Events.ValueChangedHandler internalErrorDelegate;
        private global::CameraControl.RequestHandler bulbExposureTimeDelegate;
        private global::Aperture.TimeoutHandler afResultDelegate;
        private global::CameraProperties.NotifyHandler propertyChangedDelegate;
        private global::CameraControl.ChangeHandler propertyDescChangedDelegate;
        private global::CameraSdk.SaveHandler objectEventDelegate;
        private global::AutoFocusEvents.ErrorHandler newItemDelegate;
        private global::AutoFocusEvents.ErrorHandler newEvfImageDelegate;
        private global::CameraSdk.OpenHandler progressDelegate;
        /// <summary>
        /// While true, a false value given to DownloadsPending is taken as a request for the next
        /// AEB shot rather than as completion.
        /// </summary>
        public bool bracketingActive;
        /// <summary>
        /// StartAebBracket sets it to bracketShotCount, and each ContinueAebBracket call subtracts
        /// one. A release happens while the result is zero or more, so a count of 3 gives releases
        /// at 2, 1 and 0, and the bracket ends at -1.
        /// </summary>
        public int bracketRemaining;
        public int bracketShotCount;
        public int bracketIndex;
        /// <summary>
        /// True while an ISO bracket runs. Without fast bulb bracketing, a false value given to
        /// DownloadsPending then starts the next ISO step; with it, HandleBulbStateChanged does.
        /// </summary>
        public bool fastBracketing;
        /// <summary>
        /// StartIsoBracket sets it to 3. Each step decrements it, and the result 2, 1 or 0 selects
        /// that step's length and ISO. Below zero the bracket stops.
        /// </summary>
        public int isoStepsLeft;
        public int isoStepIndex;
        public int isoStepCount;
        /// <summary>
        /// Base bulb length in milliseconds given to StartIsoBracket. The first step uses a quarter
        /// of it, and the last step uses all of it.
        /// </summary>
        public uint bracketBaseDuration;
        /// <summary>
        /// Running number of HDR downloads. StartIsoBracket resets it, and OnImageDownloaded copies
        /// it into each image's Interleave.
        /// </summary>
        public int downloadResultCount;
        /// <summary>
        /// Pause handed to the controller between fast bulb exposures. StartIsoBracket sets it to
        /// 200, and each step picks the long or normal profile value by ISO.
        /// </summary>
        public int bracketPauseMs;
        public double isoBase;
        public uint bracketQuarterDuration;
        /// <summary>
        /// Length and ISO of the middle ISO-bracket step. StartIsoBracket chooses them so the
        /// product of ISO and length is four times the base, which is two stops brighter.
        /// </summary>
        public uint bracketTargetDuration;
        public double bracketTargetIso;
        /// <summary>
        /// While true, a false value given to DownloadsPending runs the next custom step.
        /// FinishCustomSequence clears it.
        /// </summary>
        public bool customSequenceRunning;
        public int customStepIndex;
        public int customStepsLeft;
        public int customStepCount;
        /// <summary>
        /// Called on the owner form's thread from OnBulbTimerElapsed with the elapsed and last-tick
        /// milliseconds.
        /// </summary>
        public BulbTimerCallback bulbTimerHandler;
        /// <summary>
        /// Created in StartLiveView. OnLiveViewTick locks it, so ticks that overlap request frames
        /// one at a time.
        /// </summary>
        private object liveViewLock;

        /// <summary>
        /// Static, so it is shared by all instances. When it is null, every log call in this class
        /// is skipped.
        /// </summary>
        public static LogHandler LogCallback = null;
        public static bool autoSaveEnabled = true;
        /// <summary>
        /// Static switch read by Disconnect. When it is true, the current settings are rebuilt into
        /// lastCameraSettings and the profile is saved.
        /// </summary>
        public static bool saveProfileOnDisconnect = true;
        /// <summary>
        /// Static switch. When it is true, continuous release to the camera downloads only the
        /// first two items; see HandleObjectEvent.
        /// </summary>
        public static bool skipDownloadsWhenContinuous = false;
        /// <summary>
        /// Static counters shared across all cameras. The first counts every shutter release result
        /// and the second only successful ones.
        /// </summary>
        private static int releaseEventCount = 0;
        private static int releaseSuccessCount = 0;

        public delegate void LogHandler(string message);
        /// <summary>
        /// Arguments are the camera, the scheduler's ElapsedMs and the timelapse's LastTickMs, in
        /// that order.
        /// </summary>
        public delegate void BulbTimerCallback(CameraController camera, double elapsedMs, double lastTickMs);
        public delegate void CameraEventHandler(CameraController camera);
        #endregion

        //Sets initial values and resets variables as appropriate
        #region InitValues
        private void InitValues()
        {
            owner = null;
            // The constructor sets name before calling this method, so fullName starts as a copy
            // of the camera name until Connect rebuilds it.
            fullName = String.Copy(name);
            connected = false;
            initialized = false;
            engaged = false;
            hasShutdown = false;
            cameraDevice = IntPtr.Zero;
            cameraStateHolder = new CameraStorageScanner();
            stateDelegate = null;
            propertyDelegate = null;
            objectDelegate = null;
            cameraModel = null;
            shutterButtonState = EDSDK.EdsShutterButton.CameraCommand_ShutterButton_OFF;
            uiLockCount = 0;
            // Each call builds a new scheduler and hooks this instance's tick and slice handlers
            // to it.
            timelapse = new global::Events.TimelapseScheduler();
            timelapse.TickElapsed = OnTimelapseTick;
            timelapse.SliceElapsed = OnBulbTimerElapsed;
            // The live view timer is built with this camera. Its tick callback is only attached
            // when live view starts.
            liveView = new global::AutoFocusEvents.LiveViewTimer(this);
            bulbRunning = false;
            continuousRunning = false;
            bulbEndPending = false;
            bulbCanEnd = false;
            bulbUseTimer = false;
            bulbElapsed = new TimeSpan(0);
            bulbDefaultDuration = 100;
            shotCounter = 0;
            lastStatus = "";
            lastError = "";
            lastDownloadSize = 0;
            modelID = 999;
            lastGroupID = 0;
            tvDisplay = "";
            isoDisplay = "";
            aeDisplay = "";
            driveDisplay = "";
            downloadsStartedAt = DateTime.Now;
            downloadsFinishedAt = DateTime.Now;
            lastShotTime = DateTime.Now;
            lastDownloadTime2 = DateTime.Now;
            bulbMeasuredMs = 0.0;
            shutter = new CameraShutter();
            shutterCount = 0;
            capabilityFlags = new Dictionary<string, bool>();
            capabilityFlags.Add("test", true);
            downloadsPendingFlag = false;
            releaseFallback = 0;
            // Until a bracket or custom sequence recomputes it, each successful release adds one
            // pending download.
            releaseBatchSize = 1;
            pendingDownloadCount = 0;
            counterLock = new object();
            shutterController = null;
            imageIndex = 1;
            evfBitmap = null;
            TvValue = 0.01;
            bulbDefaultSeconds = 16;
            isoDefault = 100;
            evCompensation = 0;
            afX = 128;
            afY = 128;
            afWidth = 128;
            afHeight = 128;
            afHeightMax = 128;
            evfEnabled = false;
            afPositionTarget = new Position();
            afPosition = new Position();
            _tvLagMeasured = 0;
            _tvValueMeasured = 0;
        }
        #endregion

        #region Constructor and destructor, properties.
        /// <summary>
        /// Copies the SDK manager, name, port and serial number, then resets all state through
        /// InitValues. No SDK call is made until Connect.
        /// </summary>
        public CameraController(global::CameraSdk2.CameraController controller, global::CameraSdk2.CameraController.CameraInfo info)
        {
            manager = controller;
            name = info.Name;
            port = info.portName;
            serialNumber = info.serialNumber;
            InitValues();
        }

        /// <summary>
        /// The finalizer only clears the three SDK callback delegate fields.
        /// </summary>
        ~CameraController()
        {
            objectDelegate = null;
            propertyDelegate = null;
            stateDelegate = null;
        }

        private double _tvValue;
        public double TvValue
        {
            set { _tvValue = value; }
            get { return _tvValue; }
        }

        private double _tvValueActual;
        public double TvValueActual
        {
            set
            {
                _tvValueActual = value;
            }
            get
            {
                return _tvValueActual;
            }
        }

        private double _tvValueMeasured;
        public double TvValueMeasured
        {
            set { _tvValueMeasured = value; }
            get { return _tvValueMeasured; }
        }

        private double _tvLagMeasured;
        public double TvLagMeasured
        {
            set { _tvLagMeasured = value; }
            get { return _tvLagMeasured; }
        }

        /// <summary>
        /// Converts the profile minimum from seconds to whole milliseconds. The cast truncates, so
        /// 0.2509 s gives 250.
        /// </summary>
        public uint MinMX2BulbDuration
        {
            get { return (uint)(1000 * cameraModel.modelProfile.bulbMinimumMX2); }
        }

        /// <summary>
        /// Returns 999 when SaveTo reads 2. Otherwise it returns the value of property 1034, or 1
        /// when that property is missing. CheckTimelapseSettings refuses to start when this returns
        /// 0.
        /// </summary>
        public uint AvailableShots
        {
            get
            {
                uint shots;
                CameraProperty property;

                if (cameraModel.propertySaveTo.IntValue == 2)
                    return 999;

                shots = 1;
                property = cameraModel.FindProperty(1034);
                if (property != null)
                    shots = property.IntValue;

                return shots;
            }
        }

        /// <summary>
        /// With MX2 bulb control the MX2 minimum in seconds is returned, so 250 ms gives 0.25.
        /// Otherwise the profile value is returned.
        /// </summary>
        public double BulbSwitch
        {
            get {
                if (shutter.UseMX2BulbControl) return MinMX2BulbDuration / 1000d;
                return cameraModel.modelProfile.bulbSwitch;
            }
        }

        /// <summary>
        /// The MX2 branch is checked first. Without MX2 control, a missing model gives 0.1 s
        /// instead of the profile value.
        /// </summary>
        public double BulbMinimum
        {
            get {
                if (shutter.UseMX2BulbControl) return MinMX2BulbDuration / 1000d;
                if (cameraModel == null) return 0.1;
                return cameraModel.modelProfile.bulbMinimum;
            }
        }

        #endregion

        #region Connection management

        internal IntPtr CameraDevice
        {
            get { return cameraDevice; }
        }
        /// <summary>Is the camera connected to the PC? </summary>
        public bool Connected
        {
            get { return connected; }
            internal set { connected = value; }
        }

        /// <summary>
        /// Formats name and serial number with the manager's shared pattern. The status messages
        /// built in this class start with it.
        /// </summary>
        public string DisplayName
        {
            get { return string.Format(global::CameraSdk2.CameraController.DisplayNameFormat, name, serialNumber); }
        }
        /// <summary>Is the camera engaged in an exposure?</summary>
        public bool Engaged
        {
            get { return engaged; }
            // Setting Engaged to true also sets Initialized. Setting it to false leaves
            // Initialized as it was.
            set
            {
                engaged = value;
                if (engaged) Initialized = true;
            }
        }

        public bool HasShutdown
        {
            get { return hasShutdown; }
            set { hasShutdown = value; }
        }

        public int ImageNumber
        {
            get
            {
                return cameraModel.modelProfile.ImageNumber;
            }
            set
            {
                // The value is stored first and then clamped, so -3 is kept in the profile as 0.
                cameraModel.modelProfile.ImageNumber = value;
                if (cameraModel.modelProfile.ImageNumber < 0)
                    cameraModel.modelProfile.ImageNumber = 0;
            }
        }

        public bool Initialized
        {
            get { return initialized; }
            set { initialized = value; }
        }
        public string Name
        {
            get { return name; }
            internal set { name = value; }
        }

        public string PortName
        {
            get { return port; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public int UiLockCount
        {
            get { return uiLockCount; }
            set { uiLockCount = value; }
        }

        /// <summary>
        /// Registers the property, state and object callbacks in that order. It throws SdkException
        /// with the matching resource text at the first non-zero result, and earlier registrations
        /// are not undone.
        /// </summary>
        private void RegisterEventHandlers()
        {
            propertyDelegate = new EDSDK.EdsPropertyEventHandler(OnSdkPropertyEvent);
            // Property and state callbacks receive the device handle as context, while the object
            // callback gets IntPtr.Zero.
            uint err = manager.SetPropertyEventHandler(cameraDevice, 256, propertyDelegate, cameraDevice);
            if (err != 0)
                throw new global::CameraSdk2.SdkException(TalmeVio.Properties.Resources.EDSDK_CantRegisterPropEvents, err);

            stateDelegate = new EDSDK.EdsStateEventHandler(OnSdkStateEvent);
            err = manager.SetCameraStateEventHandler(cameraDevice, 768, stateDelegate, cameraDevice);
            if (err != 0)
                throw new global::CameraSdk2.SdkException(TalmeVio.Properties.Resources.EDSDK_CantRegisterStateEvents, err);

            objectDelegate = new EDSDK.EdsObjectEventHandler(HandleObjectEvent);
            err = manager.SetObjectEventHandler(cameraDevice, 512, objectDelegate, IntPtr.Zero);
            if (err != 0)
                throw new global::CameraSdk2.SdkException(TalmeVio.Properties.Resources.EDSDK_CantRegisterObjEvent, err);
        }

        /// <summary>
        /// Sets the device, builds the model, scanner and shutter controller, registers callbacks,
        /// subscribes the result handlers and records a session. It returns true; a registration
        /// failure throws before connected is set.
        /// </summary>
        public bool Connect(IntPtr device, Form form, int sdkOption)
        {
            bool result = true;
            cameraDevice = device;
            // The model has to exist before the property events are subscribed, because
            // HandlePropertyChanged reads sender.cameraModel.
            cameraModel = new CameraModel(this);
            OnPropertyChanged += new global::CameraProperties.NotifyHandler(HandlePropertyChanged);
            OnPropertyDescChanged += new global::CameraControl.ChangeHandler(HandlePropertyDescChanged);
            cameraStateHolder = new CameraStorageScanner(this);
            owner = form;
            // With block download the controller shares the current manager. Otherwise it is built
            // with sdkOption, and its sdk replaces manager before RegisterEventHandlers uses it.
            if (global::CameraSdk2.CameraController.UseBlockDownload)
            {
                shutterController = new global::CameraControl.CameraController(this, form, manager);
            }
            else
            {
                shutterController = new global::CameraControl.CameraController(this, form, sdkOption);
                manager = shutterController.sdk;
            }
            // Needs cameraDevice, which is set above. If this throws, connected stays false and
            // none of the seven result handlers is subscribed.
            RegisterEventHandlers();
            shutterButtonHandler += new global::CameraControl.CameraController.ProgressHandler(HandleShutterButton);
            bulbResultHandler += new global::CameraControl.CameraController.BulbResultHandler(HandleBulbStateChanged);
            liveViewHandler += new global::CameraControl.CameraController.LiveViewHandler(HandleLiveViewEvent);
            shutterReleaseHandler += new global::CameraControl.CameraController.TimelapseHandler(OnShutterReleaseResult);
            timelapseReleaseHandler += new global::CameraControl.CameraController.ShutterHandler(OnTimelapseReleaseResult);
            imageDownloadedHandler += new global::CameraControl.CameraController.ImageHandler(OnImageDownloaded);
            evfImageHandler += new global::CameraControl.CameraController.ImageHandler(OnDownloadImageResult);
            cameraModel.modelProfile.stats.AddSession();
            // Built only after the model exists, because the model supplies the model name.
            fullName = cameraModel.ModelName + "-SN" + serialNumber;
            // Set last, so the property read and write helpers, which all check connected, issue
            // nothing during setup.
            connected = true;
            return result;
        }

        /// <summary>
        /// Clears connected first so the property helpers stop sending. It then unsubscribes the
        /// result handlers, records the disconnect, saves settings if enabled, and finally drops
        /// cameraModel. Members that use the model must not be called after this.
        /// </summary>
        public void Disconnect()
        {
            connected = false;
            if (shutterController != null)
            {
                // Removing a newly built delegate works because delegate equality compares target
                // and method, so it matches the instance added in Connect.
                shutterButtonHandler -= new global::CameraControl.CameraController.ProgressHandler(HandleShutterButton);
                bulbResultHandler -= new global::CameraControl.CameraController.BulbResultHandler(HandleBulbStateChanged);
                liveViewHandler -= new global::CameraControl.CameraController.LiveViewHandler(HandleLiveViewEvent);
                shutterReleaseHandler -= new global::CameraControl.CameraController.TimelapseHandler(OnShutterReleaseResult);
                timelapseReleaseHandler -= new global::CameraControl.CameraController.ShutterHandler(OnTimelapseReleaseResult);
                imageDownloadedHandler -= new global::CameraControl.CameraController.ImageHandler(OnImageDownloaded);
                evfImageHandler -= new global::CameraControl.CameraController.ImageHandler(OnDownloadImageResult);
            }
            cameraModel.modelProfile.stats.AddDisconnect();
            if (saveProfileOnDisconnect)
            {
                // The list is emptied before BuildCommands refills it, so the saved profile holds
                // only what is added now, not entries from an earlier disconnect.
                cameraModel.modelProfile.lastCameraSettings.Clear();
                cameraModel.modelProfile.BuildCommands(cameraModel.modelProfile.lastCameraSettings);
                cameraModel.SaveCameraProfile();
            }
            OnPropertyChanged -= new global::CameraProperties.NotifyHandler(HandlePropertyChanged);
            OnPropertyDescChanged -= new global::CameraControl.ChangeHandler(HandlePropertyDescChanged);
            cameraModel = null;
        }
        #endregion

        #region Camera manager

        /// <summary>Returns string of all digicam properties (used for debugging) </summary>
        public string BuildControlSummary()
        {
            // Each property adds " name =value,", so properties A=1 and B=2 give "Control:  A =1,
            // B =2," with the final comma kept. SetupPropertiesAsString builds its text the same
            // way.
            System.Text.StringBuilder tmp = new System.Text.StringBuilder();

            tmp.Append("Control: ");
            foreach (CameraProperty obj in cameraModel.controlProperties)
            {
                tmp.Append(string.Format(" {0} ={1},", obj.Name, obj.StrValue));
            }
            return tmp.ToString();
        }

        /// <summary>Returns string of all the camera's setup properties (used for debugging)</summary>
        public string SetupPropertiesAsString()
        {
            System.Text.StringBuilder tmp = new System.Text.StringBuilder();

            tmp.Append("Setup: ");
            foreach (CameraProperty obj in cameraModel.setupProperties)
            {
                tmp.Append(string.Format(" {0} ={1},", obj.Name, obj.StrValue));
            }
            return tmp.ToString();
        }

        /// <summary>Number of images still to be downloaded; never negative.</summary>
        public int DownloadsPendingCounter
        {
            get { return pendingDownloadCount; }
            set
            {
                // Logs every assignment, including ones that leave the value unchanged.
                if (LogCallback != null)
                    LogCallback(String.Format(String.Format("CameraEOS DownloadsPendingCounter set to {0}",
                    value), new object[] { }));

                pendingDownloadCount = value;
                // Clamps at zero, so subtracting a batch of 2 from 1 leaves 0 rather than -1.
                if (pendingDownloadCount < 0) pendingDownloadCount = 0;
                // Every assignment goes through the DownloadsPending setter. So setting the
                // counter to 0, even when it was already 0, can start the next step of a running
                // bracket or sequence.
                if (pendingDownloadCount > 0)
                {
                    DownloadsPending = true;
                }
                if (pendingDownloadCount <= 0)
                {
                    DownloadsPending = false;
                }
                // Fires after the DownloadsPending setter has already raised the same event, so
                // listeners get two notifications per counter assignment.
                RaiseDownloadStatusChanged();
            }
        }

        /// <summary>Log that the camera has downloads pending (And fire event if the value has changed)?</summary>
        public bool DownloadsPending
        {
            get { return downloadsPendingFlag; }
            set
            {
                bool PrevDownloadsPendingValue;

                // The earlier value is kept to detect rising and falling edges below.
                PrevDownloadsPendingValue = downloadsPendingFlag;

                // A false value during an AEB bracket, a custom sequence or a non-fast ISO bracket
                // is used as a signal to take the next step. These are checked in that order, so
                // only one of them runs. The flag, timing and busy count are then left as they
                // were, and only the status event fires.
                if ((bracketingActive) && (!value))
                {
                    ContinueAebBracket();
                }
                else if ((customSequenceRunning) && (!value))
                {
                    ContinueCustomSequence();
                }
                else if ((fastBracketing) && (!cameraModel.modelProfile.UseFastBulbBracketing) && (!value))
                {
                    ContinueIsoBracket();
                }
                else
                {
                    if (LogCallback != null)
                        LogCallback(String.Format(String.Format("CameraEOS DownloadsPending change from {0} to {1} counter = {2}", downloadsPendingFlag, value, pendingDownloadCount), new object[] { }));

                    // The flag cannot fall while the counter is above zero: value false with 2
                    // pending keeps it true.
                    if ((value == false) && (pendingDownloadCount > 0))
                        downloadsPendingFlag = true;
                    else
                        downloadsPendingFlag = value;

                    // A true-to-false change times the download burst, gives back one timelapse
                    // busy count and raises capture completed. A false-to-true change starts the
                    // clock and takes one busy count. A repeated value takes neither branch, so
                    // busy counts stay paired by edge.
                    if ((!downloadsPendingFlag) && (PrevDownloadsPendingValue))
                    {
                        downloadsFinishedAt = DateTime.Now;
                        bulbMeasuredMs = (downloadsFinishedAt.Ticks - downloadsStartedAt.Ticks) / TimeSpan.TicksPerMillisecond;
                        timelapse.AddBusy(-1);
                        RaiseCaptureCompleted();
                    }
                    else if ((downloadsPendingFlag) && (!PrevDownloadsPendingValue))
                    {
                        downloadsStartedAt = DateTime.Now;
                        timelapse.AddBusy(1);
                    }

                    // Raised on every call that reaches this branch, whether or not the flag
                    // changed.
                    RaiseDownloadsPendingEvent();
                }
                RaiseDownloadStatusChanged();
            }
        }

        /// <summary>
        /// Lock-free subscribe: the accessor combines the handler with the current list and
        /// publishes it with CompareExchange, retrying if another thread replaced the field in
        /// between. Remove does the same with Delegate.Remove. Every other event in this class uses
        /// the identical loop.
        /// </summary>
        public event CameraEventHandler OnDownloadsPendingEvent
        {
            add
            {
                CameraEventHandler oldValue = downloadsPendingEventDelegate;
                CameraEventHandler value2;
                do
                {
                    value2 = oldValue;
                    CameraEventHandler newValue = (CameraEventHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref downloadsPendingEventDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                CameraEventHandler oldValue = downloadsPendingEventDelegate;
                CameraEventHandler value2;
                do
                {
                    value2 = oldValue;
                    CameraEventHandler newValue = (CameraEventHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref downloadsPendingEventDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        /// <summary>
        /// Handlers run synchronously on the thread that assigned DownloadsPending.
        /// </summary>
        private void RaiseDownloadsPendingEvent()
        {
            if ((object)downloadsPendingEventDelegate != null)
            {
                downloadsPendingEventDelegate(this);
            }
        }

        /// <summary>Returns an error message if a timelapse cannot be started, otherwise null</summary>
        public string CheckTimelapseSettings()
        {
            // The checks are ordered, so only the first conflict is reported: a running bulb with
            // live view also on reports the bulb. The card check runs last and needs a loaded
            // model.
            string errorMessage = null;

            if (timelapse.Running)
                errorMessage = string.Format("{0}:Timelapse is already running", this.DisplayName);

            else if (bulbRunning)
                errorMessage = string.Format("{0}:Bulb shutter is running", this.DisplayName);

            else if (continuousRunning)
                errorMessage = string.Format("{0}:Continuous shutter is running", this.DisplayName);

            else if (customSequenceRunning)
                errorMessage = string.Format("{0}:Custom shutter is running", this.DisplayName);

            else if (liveView.Running)
                errorMessage = string.Format("{0}:Live view is is running", this.DisplayName);

            else if (AvailableShots == 0)
                errorMessage = string.Format("{0}: Memory card is full or missing", this.DisplayName);

            return errorMessage;
        }

        #endregion

        #region Property observing

        /// <summary>
        /// Reacts to SDK property change events raised for this camera by flagging properties and,
        /// while connected, reading them back through the shutter controller.
        /// </summary>
        private void HandlePropertyChanged(CameraController sender, global::CameraControl.PropertyChangedArgs args)
        {
            // Only events whose sender is this instance are handled.
            if ((object)sender != (object)this)
                return;

            // For camera type 1, property id 65535 flags every non-static property for reading,
            // but nothing is read here. A later ReadPendingProperties call fetches them.
            if (sender.cameraModel.CameraType == 1 && args.PropertyId == 65535)
            {
                foreach (CameraProperty property in sender.cameraModel.allProperties)
                {
                    if (!property.IsStatic) property.NeedsReading = true;
                }
            }
            else
            {
                CameraProperty changed = sender.cameraModel.FindProperty(args.PropertyId);
                if (changed != null)
                {
                    // When the changed property's exact type is FixedOptionProperty, subclasses
                    // excluded, the profile's image-processing custom functions are flagged
                    // instead of the property itself, and nothing is read at once.
                    if (changed.GetType() == typeof(global::CameraControls.FixedOptionProperty))
                    {
                        foreach (CameraProperty property in sender.cameraModel.modelProfile.cfnImageProcessing)
                        {
                            if (!property.IsStatic) property.NeedsReading = true;
                        }
                    }
                    else
                    {
                        // Any other known property is flagged and, while connected, read at once.
                        // Ids with no matching property are ignored.
                        changed.NeedsReading = true;
                        if (connected) shutterController.ReadProperty(this, changed);
                        // A change to property 11 also re-reads property 1034, the value
                        // AvailableShots reports.
                        if (changed.ID == 11)
                        {
                            CameraProperty shots = cameraModel.FindProperty(1034);
                            if (shots != null)
                            {
                                shots.NeedsReading = true;
                                if (connected) shutterController.ReadProperty(this, shots);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same broadcast-id handling as HandlePropertyChanged, but it marks both the value and the
        /// description for reading.
        /// </summary>
        private void HandlePropertyDescChanged(CameraController sender, global::Events.PropertyDescChangedArgs args)
        {
            CameraProperty property;
            // Under the broadcast id, only properties with a readable description are flagged, and
            // nothing is read immediately.
            if (sender.cameraModel.CameraType == 1 && args.PropertyId == 65535)
            {
                foreach (CameraProperty item in sender.cameraModel.allProperties)
                {
                    if (item.ReadablePropDesc)
                    {
                        item.NeedsReading = true;
                        item.DescNeedsReading = true;
                    }
                }
            }
            else
            {
                // A single known property gets both flags and, while connected, an immediate read.
                property = sender.cameraModel.FindProperty(args.PropertyId);
                if (property != null)
                {
                    property.NeedsReading = true;
                    property.DescNeedsReading = true;
                    if (connected) shutterController.ReadProperty(this, property);
                }
            }
        }

        /// <summary>
        /// Writes each property flagged NeedsWriting. Connected is checked again for each item, so
        /// once the flag is seen as false, no further writes go out.
        /// </summary>
        public void SendDirtyProperties()
        {
            if (connected)
            {
                foreach (CameraProperty property in cameraModel.allProperties)
                {
                    if (property.NeedsWriting && connected)
                        shutterController.WriteProperty(this, property);
                }
            }
        }

        /// <summary>
        /// Reads properties whose value or description is flagged, skipping those marked
        /// NotSupported.
        /// </summary>
        public void ReadPendingProperties()
        {
            if (connected)
            {
                foreach (CameraProperty property in cameraModel.allProperties)
                {
                    if ((property.NeedsReading || property.DescNeedsReading) && !property.NotSupported && connected)
                        shutterController.ReadProperty(this, property);
                }
            }
        }

        /// <summary>
        /// Reads every supported property, static ones included, without looking at any flag.
        /// </summary>
        public void ApplyAllProperties()
        {
            if (connected)
            {
                foreach (CameraProperty property in cameraModel.allProperties)
                {
                    if (!property.NotSupported && connected)
                        shutterController.ReadProperty(this, property);
                }
            }
        }

        /// <summary>
        /// Like ApplyAllProperties, but it also skips static properties.
        /// </summary>
        public void ApplyNonStaticProperties()
        {
            if (connected)
            {
                foreach (CameraProperty property in cameraModel.allProperties)
                {
                    if (!property.IsStatic && !property.NotSupported && connected)
                        shutterController.ReadProperty(this, property);
                }
            }
        }

        /// <summary>
        /// Only sets flags and needs no connection. ReadPendingProperties later fetches the flagged
        /// values.
        /// </summary>
        public void MarkAllForReading()
        {
            foreach (CameraProperty property in cameraModel.allProperties)
            {
                if (!(property.IsStatic || property.NotSupported))
                    property.NeedsReading = true;
            }
        }

        /// <summary>
        /// Scans the whole list instead of using FindProperty, so every entry with that id that is
        /// neither static nor unsupported gets read.
        /// </summary>
        public void RefreshPropertyById(uint id)
        {
            if (connected)
            {
                foreach (CameraProperty property in cameraModel.allProperties)
                {
                    if (property.ID == id && !property.IsStatic && !property.NotSupported && connected)
                        shutterController.ReadProperty(this, property);
                }
            }
        }

        #endregion

        #region Capture and download events

        /// <summary>
        /// Raised from the DownloadsPending setter when the flag falls, after the download time has
        /// been measured.
        /// </summary>
        public event CameraEventHandler OnCaptureCompleted
        {
            add
            {
                CameraEventHandler oldValue = captureCompletedDelegate;
                CameraEventHandler value2;
                do
                {
                    value2 = oldValue;
                    CameraEventHandler newValue = (CameraEventHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref captureCompletedDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                CameraEventHandler oldValue = captureCompletedDelegate;
                CameraEventHandler value2;
                do
                {
                    value2 = oldValue;
                    CameraEventHandler newValue = (CameraEventHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref captureCompletedDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseCaptureCompleted()
        {
            if (captureCompletedDelegate != null)
            {
                captureCompletedDelegate(this);
            }
        }
        /// <summary>
        /// Raised on every counter or flag assignment, whether or not the value changed.
        /// </summary>
        public event CameraEventHandler OnDownloadStatusChanged
        {
            add
            {
                CameraEventHandler oldValue = downloadStatusDelegate;
                CameraEventHandler value2;
                do
                {
                    value2 = oldValue;
                    CameraEventHandler newValue = (CameraEventHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref downloadStatusDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                CameraEventHandler oldValue = downloadStatusDelegate;
                CameraEventHandler value2;
                do
                {
                    value2 = oldValue;
                    CameraEventHandler newValue = (CameraEventHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref downloadStatusDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }

        private void RaiseDownloadStatusChanged()
        {
            if (downloadStatusDelegate != null)
            {
                downloadStatusDelegate(this);
            }
        }
        #endregion

        #region SDK event and delegate handling

        //Called by the SDK for camera state events
        private uint OnSdkStateEvent(uint inEvent, uint parameter, IntPtr context)
        {
            // Maps SDK state event codes to this class's events and always returns 0 to the SDK.
            // Codes 775, 776 and any code not listed are ignored.
            switch (inEvent)
            {
                // Counts the shutdown in the profile stats when a model is loaded, then sets
                // HasShutdown and raises OnShutdown with the callback context.
                case 769:
                    if (cameraModel != null)
                    {
                        cameraModel.modelProfile.stats.AddShutdowns(1);
                    }
                    HasShutdown = true;
                    RaiseShutdown(new global::CameraSdk.ShutdownEventArgs(context));
                    break;

                // Passes the event parameter and context on through OnJobStatusChanged.
                case 770:
                    if (!(shutter.AutoRamper.Active && shutter.AutoRamper.UseHDR))
                    {
                        lock (counterLock)
                        {
                        }
                    }
                    RaiseJobStatusChanged(new global::CameraControl.JobStatusChangedEventArgs(parameter, context));
                    break;

                case 771:
                    RaiseWillSoonShutDown(new global::CameraControls.WillSoonShutDownEventArgs(parameter, context));
                    break;

                case 772:
                    RaiseShutdownTimerUpdate(new global::AutoFocusEvents.ShutdownTimerEventArgs(context));
                    break;

                // A capture error removes one release's worth of pending downloads, so the flag
                // can fall and a waiting bracket or sequence can move on. If the batch is larger
                // than what is pending, releaseFallback is subtracted instead: batch 2 with 1
                // pending subtracts the fallback.
                case 773:
                    lock (counterLock)
                    {
                        // counterLock is taken twice. Monitor locks are reentrant for the owning
                        // thread, so the inner lock is granted at once.
                        lock (counterLock)
                        {
                            int released = releaseBatchSize;
                            if (released > DownloadsPendingCounter)
                                released = releaseFallback;
                            DownloadsPendingCounter -= released;
                        }
                    }
                    cameraModel.modelProfile.stats.AddCaptureErrors(1);
                    RaiseCaptureError(new CaptureErrorEventArgs(parameter, context));
                    break;

                case 774:
                    // The parameter is passed on as hexadecimal text, so 255 becomes "FF".
                    RaiseInternalError(new global::Aperture.InternalErrorEventArgs(IntPtr.Zero, context, parameter.ToString("X")));
                    break;

                // Ends a running bulb once the reported time reaches the planned length in whole
                // seconds. The uint division truncates, so a 2500 ms plan ends at parameter 2. The
                // time is then raised through OnBulbExposureTime either way.
                case 784:
                    if (bulbRunning && !bulbEndPending && parameter >= shutter.BulbDurationMilliseconds / 1000u)
                        EndBulbExposure(false);
                    RaiseBulbExposureTime(new global::CameraProperties.BulbExposureTimeEventArgs(parameter, context));
                    break;

                case 777:
                    RaiseAfResult(new global::AutoFocusEvents.AutoFocusResultEventArgs(parameter, context));
                    break;

                case 775:
                    break;
                case 776:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Raised only from the state handler, after HasShutdown has been set.
        /// </summary>
        public event global::Events.StatusChangedHandler OnShutdown
        {
            add
            {
                global::Events.StatusChangedHandler oldValue = shutdownDelegate;
                global::Events.StatusChangedHandler value2;
                do
                {
                    value2 = oldValue;
                    global::Events.StatusChangedHandler newValue = (global::Events.StatusChangedHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref shutdownDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::Events.StatusChangedHandler oldValue = shutdownDelegate;
                global::Events.StatusChangedHandler value2;
                do
                {
                    value2 = oldValue;
                    global::Events.StatusChangedHandler newValue = (global::Events.StatusChangedHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref shutdownDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseShutdown(global::CameraSdk.ShutdownEventArgs ev)
        {
            if (shutdownDelegate != null)
            {
                shutdownDelegate(this, ev);
            }
        }

        public event global::AutoFocusEvents.ProgressHandler OnJobStatusChanged
        {
            add
            {
                global::AutoFocusEvents.ProgressHandler oldValue = jobStatusDelegate;
                global::AutoFocusEvents.ProgressHandler value2;
                do
                {
                    value2 = oldValue;
                    global::AutoFocusEvents.ProgressHandler newValue = (global::AutoFocusEvents.ProgressHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref jobStatusDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::AutoFocusEvents.ProgressHandler oldValue = jobStatusDelegate;
                global::AutoFocusEvents.ProgressHandler value2;
                do
                {
                    value2 = oldValue;
                    global::AutoFocusEvents.ProgressHandler newValue = (global::AutoFocusEvents.ProgressHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref jobStatusDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseJobStatusChanged(global::CameraControl.JobStatusChangedEventArgs e)
        {
            if (jobStatusDelegate != null)
            {
                jobStatusDelegate(this, e);
            }
        }

        public event global::CameraSdk.CloseHandler OnWillSoonShutDown
        {
            add
            {
                global::CameraSdk.CloseHandler oldValue = willSoonShutDownDelegate;
                global::CameraSdk.CloseHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk.CloseHandler newValue = (global::CameraSdk.CloseHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref willSoonShutDownDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::CameraSdk.CloseHandler oldValue = willSoonShutDownDelegate;
                global::CameraSdk.CloseHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk.CloseHandler newValue = (global::CameraSdk.CloseHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref willSoonShutDownDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        /// <summary>
        /// Reports that the camera will soon shut down
        /// </summary>
        private void RaiseWillSoonShutDown(global::CameraControls.WillSoonShutDownEventArgs e)
        {
            if (willSoonShutDownDelegate != null)
            {
                willSoonShutDownDelegate(this, e);
            }
        }

        public event global::CameraSdk2.CompletionHandler OnShutdownTimerUpdate
        {
            add
            {
                global::CameraSdk2.CompletionHandler oldValue = shutdownTimerDelegate;
                global::CameraSdk2.CompletionHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk2.CompletionHandler newValue = (global::CameraSdk2.CompletionHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref shutdownTimerDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::CameraSdk2.CompletionHandler oldValue = shutdownTimerDelegate;
                global::CameraSdk2.CompletionHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk2.CompletionHandler newValue = (global::CameraSdk2.CompletionHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref shutdownTimerDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }

        private void RaiseShutdownTimerUpdate(global::AutoFocusEvents.ShutdownTimerEventArgs p)
        {
            if (shutdownTimerDelegate != null)
            {
                shutdownTimerDelegate(this, p);
            }
        }

        public event global::CameraSdk.DeleteHandler OnCaptureError
        {
            add
            {
                global::CameraSdk.DeleteHandler oldValue = captureErrorDelegate;
                global::CameraSdk.DeleteHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk.DeleteHandler newValue = (global::CameraSdk.DeleteHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref captureErrorDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::CameraSdk.DeleteHandler oldValue = captureErrorDelegate;
                global::CameraSdk.DeleteHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk.DeleteHandler newValue = (global::CameraSdk.DeleteHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref captureErrorDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseCaptureError(CaptureErrorEventArgs e)
        {
            if (captureErrorDelegate != null)
            {
                captureErrorDelegate(this, e);
            }
        }

        /// <summary>
        /// Carries text messages for failed releases, failed bulb and live view commands, and
        /// exceptions caught in timelapse ticks.
        /// </summary>
        public event global::CameraSdk2.ResultHandler OnControllerEvent
        {
            add
            {
                global::CameraSdk2.ResultHandler oldValue = controllerEventDelegate;
                global::CameraSdk2.ResultHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk2.ResultHandler newValue = (global::CameraSdk2.ResultHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref controllerEventDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::CameraSdk2.ResultHandler oldValue = controllerEventDelegate;
                global::CameraSdk2.ResultHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk2.ResultHandler newValue = (global::CameraSdk2.ResultHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref controllerEventDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseControllerEvent(TextEventArgs a)
        {
            if (controllerEventDelegate != null)
            {
                controllerEventDelegate(this, a);
            }
        }

        /// <summary>
        /// Raised with the device handle and a started flag, only when a bulb start or end
        /// succeeds.
        /// </summary>
        public event global::Aperture.FailureHandler OnBulbEvent
        {
            add
            {
                global::Aperture.FailureHandler oldValue = bulbEventDelegate;
                global::Aperture.FailureHandler value2;
                do
                {
                    value2 = oldValue;
                    global::Aperture.FailureHandler newValue = (global::Aperture.FailureHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref bulbEventDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::Aperture.FailureHandler oldValue = bulbEventDelegate;
                global::Aperture.FailureHandler value2;
                do
                {
                    value2 = oldValue;
                    global::Aperture.FailureHandler newValue = (global::Aperture.FailureHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref bulbEventDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseBulbEvent(BulbEventArgs a)
        {
            if (bulbEventDelegate != null)
            {
                bulbEventDelegate(this, a);
            }
        }

        public event global::Aperture.WarningHandler OnLiveViewEvent
        {
            add
            {
                global::Aperture.WarningHandler oldValue = liveViewEventDelegate;
                global::Aperture.WarningHandler value2;
                do
                {
                    value2 = oldValue;
                    global::Aperture.WarningHandler newValue = (global::Aperture.WarningHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref liveViewEventDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::Aperture.WarningHandler oldValue = liveViewEventDelegate;
                global::Aperture.WarningHandler value2;
                do
                {
                    value2 = oldValue;
                    global::Aperture.WarningHandler newValue = (global::Aperture.WarningHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref liveViewEventDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseLiveViewEvent(global::CameraControls.LiveViewEventArgs a)
        {
            if (liveViewEventDelegate != null)
            {
                liveViewEventDelegate(this, a);
            }
        }

        #endregion

        #region Diagnostic event handling

        public event global::Events.ValueChangedHandler OnInternalError
        {
            add
            {
                global::Events.ValueChangedHandler oldValue = internalErrorDelegate;
                global::Events.ValueChangedHandler value2;
                do
                {
                    value2 = oldValue;
                    global::Events.ValueChangedHandler newValue = (global::Events.ValueChangedHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref internalErrorDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::Events.ValueChangedHandler oldValue = internalErrorDelegate;
                global::Events.ValueChangedHandler value2;
                do
                {
                    value2 = oldValue;
                    global::Events.ValueChangedHandler newValue = (global::Events.ValueChangedHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref internalErrorDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseInternalError(global::Aperture.InternalErrorEventArgs a)
        {
            if (internalErrorDelegate != null)
            {
                internalErrorDelegate(this, a);
            }
        }
        #endregion

        #region Non-EIO event handling

        /// <summary>
        /// Receives every bulb time report from the SDK, including the one that triggers an early
        /// end.
        /// </summary>
        public event global::CameraControl.RequestHandler OnBulbExposureTime
        {
            add
            {
                global::CameraControl.RequestHandler oldValue = bulbExposureTimeDelegate;
                global::CameraControl.RequestHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraControl.RequestHandler newValue = (global::CameraControl.RequestHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref bulbExposureTimeDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::CameraControl.RequestHandler oldValue = bulbExposureTimeDelegate;
                global::CameraControl.RequestHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraControl.RequestHandler newValue = (global::CameraControl.RequestHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref bulbExposureTimeDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseBulbExposureTime(global::CameraProperties.BulbExposureTimeEventArgs a)
        {
            if (bulbExposureTimeDelegate != null)
            {
                bulbExposureTimeDelegate(this, a);
            }
        }

        /// <summary>
        /// Raised for each autofocus result code with its parameter and context.
        /// </summary>
        public event global::Aperture.TimeoutHandler OnAfResult
        {
            add
            {
                global::Aperture.TimeoutHandler oldValue = afResultDelegate;
                global::Aperture.TimeoutHandler value2;
                do
                {
                    value2 = oldValue;
                    global::Aperture.TimeoutHandler newValue = (global::Aperture.TimeoutHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref afResultDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::Aperture.TimeoutHandler oldValue = afResultDelegate;
                global::Aperture.TimeoutHandler value2;
                do
                {
                    value2 = oldValue;
                    global::Aperture.TimeoutHandler newValue = (global::Aperture.TimeoutHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref afResultDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseAfResult(global::AutoFocusEvents.AutoFocusResultEventArgs a)
        {
            if (afResultDelegate != null)
            {
                afResultDelegate(this, a);
            }
        }

        /// <summary>
        /// Only asks the shutter controller to extend the camera's shutdown timer; no release is
        /// sent. ReleaseShutterChecked is the method that fires the shutter.
        /// </summary>
        public void ReleaseShutter()
        {
            shutterController.ExtendShutdownTimer(this);
        }
        #endregion

        #region Property event handling
        /// <summary>
        /// SDK property callback. Event 257 becomes OnPropertyChanged and 258 becomes
        /// OnPropertyDescChanged, each with property id, parameter and context. Any other event is
        /// written to the console in hexadecimal. It always returns 0.
        /// </summary>
        uint OnSdkPropertyEvent(uint inEvent, uint property, uint parameter, IntPtr context)
        {
            switch (inEvent)
            {
                case 257:
                    RaisePropertyChanged(new global::CameraControl.PropertyChangedArgs(property, parameter, context));
                    break;
                case 258:
                    RaisePropertyDescChanged(new global::Events.PropertyDescChangedArgs(property, parameter, context));
                    break;
                default:
                    Console.WriteLine(string.Format("PropertyEventHandler: event {0}, property {1}, parameter {2}, ", inEvent.ToString("X"), property.ToString("X"), parameter.ToString("X")));
                    break;
            }
            return 0;

        }

        /// <summary>
        /// Connect subscribes HandlePropertyChanged here and Disconnect removes it. Other
        /// subscribers receive the same events.
        /// </summary>
        public event global::CameraProperties.NotifyHandler OnPropertyChanged
        {
            add
            {
                global::CameraProperties.NotifyHandler oldValue = propertyChangedDelegate;
                global::CameraProperties.NotifyHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraProperties.NotifyHandler newValue = (global::CameraProperties.NotifyHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref propertyChangedDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::CameraProperties.NotifyHandler oldValue = propertyChangedDelegate;
                global::CameraProperties.NotifyHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraProperties.NotifyHandler newValue = (global::CameraProperties.NotifyHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref propertyChangedDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }

        private void RaisePropertyChanged(global::CameraControl.PropertyChangedArgs ev)
        {
            if (propertyChangedDelegate != null)
            {
                propertyChangedDelegate(this, ev);
            }
        }

        public event global::CameraControl.ChangeHandler OnPropertyDescChanged
        {
            add
            {
                global::CameraControl.ChangeHandler oldValue = propertyDescChangedDelegate;
                global::CameraControl.ChangeHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraControl.ChangeHandler newValue = (global::CameraControl.ChangeHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref propertyDescChangedDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::CameraControl.ChangeHandler oldValue = propertyDescChangedDelegate;
                global::CameraControl.ChangeHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraControl.ChangeHandler newValue = (global::CameraControl.ChangeHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref propertyDescChangedDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }

        private void RaisePropertyDescChanged(global::Events.PropertyDescChangedArgs ev)
        {
            if (propertyDescChangedDelegate != null)
            {
                propertyDescChangedDelegate(this, ev);
            }
        }
        #endregion

        #region Object event handling

        /// <summary>
        /// SDK object callback. It decides whether a new item is downloaded, forwards the event as
        /// OnObjectEvent, then starts a download or a newest-file search depending on the code. It
        /// always returns 0.
        /// </summary>
        public uint HandleObjectEvent(uint inEvent, IntPtr inRef, IntPtr context)
        {
            bool download = true;
            // Read once on entry, so a change of shutter action during this call does not affect
            // this event.
            bool continuous = (shutter.Action == CameraShutter.ShutterAction.ContinuousRelease);
            bool toCamera = false;

            // Without a model, toCamera stays false and the skip rule below cannot apply.
            if (cameraModel != null)
                toCamera = (cameraModel.propertySaveTo.IntValue == 1);

            // continuousCount only grows on the download path. So the first two items of a burst,
            // at counts 0 and 1, are downloaded, and from count 2 on every later item is skipped
            // until other code resets the count.
            bool firstShots = (continuousCount <= 1);

            if (inEvent == 516)
            {
                if (LogCallback != null && continuous && toCamera) LogCallback(String.Format(String.Format("CameraEOS continuousCount ={0}", continuousCount), new object[] { }));
                // Skipping needs all four conditions: the static option, continuous release,
                // saving to the camera, and being past the first two items. A skipped item raises
                // no OnObjectEvent.
                if (skipDownloadsWhenContinuous && continuous && toCamera && !firstShots)
                {
                    download = false;
                    if (LogCallback != null) LogCallback(String.Format(String.Format("CameraEOS skipping download inref={0:x}, {1}", inRef, continuousCount), new object[] { }));
                }
            }

            if (download)
            {
                // Subscribers see the event before any download or search is started for it.
                RaiseObjectEvent(new global::Aperture.ObjectEventArgs(inEvent, inRef, context));

                switch (inEvent)
                {
                    case 513:
                        break;
                    case 516:
                        if (LogCallback != null) LogCallback(String.Format(String.Format("CameraEOS ObjectEvent_DirItemCreated inref={0:x}", inRef), new object[] { }));
                        // A zero reference makes the controller search for the newest file first.
                        // The download call below still receives the zero reference.
                        if (inRef == IntPtr.Zero)
                        {
                            shutterController.FindNewestFile(this, true);
                        }
                        // Each accepted new item counts one download request in the profile stats.
                        cameraModel.modelProfile.stats.AddDownloadRequests(1);
                        shutterController.DownloadCameraItem(this, inRef);
                        if (continuous && toCamera)
                        {
                            continuousCount++;
                        }
                        break;
                    // Transfer requests are downloaded through DownloadImage rather than
                    // DownloadCameraItem and do not advance continuousCount.
                    case 520:
                        if (LogCallback != null) LogCallback(String.Format(String.Format("CameraEOS ObjectEvent_DirItemRequestTransfer inref={0:x}", inRef), new object[] { }));
                        cameraModel.modelProfile.stats.AddDownloadRequests(1);
                        shutterController.DownloadImage(this, inRef);
                        break;
                    case 521:
                        break;
                    case 522:
                        break;
                    case 518:
                        break;
                    case 519:
                        break;
                    // Codes 514 and 515 start a newest-file search. Codes 513, 518, 519, 521 and
                    // 522 are accepted and do nothing more.
                    case 514:
                        shutterController.FindNewestFile(this, true);
                        break;
                    case 515:
                        shutterController.FindNewestFile(this, true);
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// Download result. It numbers images during HDR ramping, raises OnNewItemCreated with the
        /// image (which may be null), and runs the exposure ramp during a non-HDR auto-ramped
        /// timelapse. Exceptions from these steps are swallowed.
        /// </summary>
        public void OnImageDownloaded(global::CameraControls.ImageFile image)
        {
            try
            {
                // In HDR ramping every downloaded file gets the next number, so the third download
                // after StartIsoBracket gets Interleave 3 and imageIndex 3.
                if (shutter.AutoRamper.Active && shutter.AutoRamper.UseHDR)
                {
                    downloadResultCount++;
                    imageIndex = downloadResultCount;
                    if (image != null) image.Interleave = downloadResultCount;
                }
                if (LogCallback != null)
                {
                    if (image == null)
                        LogCallback("CameraEOS DownloadImageResult null camObj");
                    else
                        LogCallback(string.Format("CameraEOS DownloadImageResult {0}", image));
                }
                RaiseNewItemCreated(new global::Events.ItemCreatedEvent(image));
                // Ramping needs a histogram, an active non-HDR ramp, and a scheduler that is
                // present and running.
                if (image != null && image.ExposureHistogram != null && shutter.AutoRamper.Active && !shutter.AutoRamper.UseHDR && timelapse != null && timelapse.Running)
                    RampExposure(image);
            }
            catch
            {
            }
            finally
            {
                // The decrement sits in finally, so a throwing subscriber or ramp step still
                // lowers the count. Fast bulb bracketing with HDR ramping leaves the counter alone
                // here.
                if (!(cameraModel.modelProfile.UseFastBulbBracketing && shutter.AutoRamper.Active && shutter.AutoRamper.UseHDR))
                {
                    lock (counterLock)
                    {
                        // Reaching zero here runs the DownloadsPending setter, which may start the
                        // next bracket step on this same thread.
                        DownloadsPendingCounter -= 1;
                    }
                }
            }
        }

        /// <summary>
        /// Time of the previous ramp step. MinValue means there has been none yet, so the first
        /// step is allowed one minute's worth of change.
        /// </summary>
        private DateTime lastRampTime = DateTime.MinValue;

        /// <summary>
        /// AutoRamp: the next frame's exposure moves from this image's luminance toward the target
        /// luminance, by at most MaxStopsPerMinute, or, when it follows the TEV script, by the TEV
        /// change that the program set for it (TEVChange). The exposure above the shortest Tv, the
        /// smallest aperture and the lowest ISO is spent in this order: Tv up to the Av shift Tv,
        /// Av, Tv up to the ISO shift Tv, ISO, then Tv; without a shift Av stays and ISO comes last.
        /// From the switch-to-bulb time on, frames are bulb exposures.
        /// </summary>
        private void RampExposure(global::CameraControls.ImageFile image)
        {
            CameraShutter.AutoRamp ramp = shutter.AutoRamper;
            // The current Tv in seconds comes from the bulb length in bulb mode, so 30000 ms gives
            // 30. Otherwise it comes from the camera's Tv property.
            bool bulb = shutter.Action == CameraShutter.ShutterAction.BulbRelease;
            double tv = bulb ? shutter.BulbDurationMilliseconds / 1000.0 : cameraModel.propertyTv.GetDoubleValue();
            double av = cameraModel.propertyAv.GetDoubleValue(), iso = cameraModel.propertyISO.GetDoubleValue();
            // Any reading of zero or less ends the step, because the logarithms below need
            // positive values. lastRampTime is then left unchanged.
            if (tv <= 0 || av <= 0 || iso <= 0) return;
            // Mean luminance is floored at 1, so a black frame still gives a finite log ratio.
            double luminance = Math.Max(1.0, image.ExposureHistogram.MeanLuminance);
            // The stop limit scales with the time since the last step: 1 stop per minute with 30 s
            // elapsed allows 0.5 stops either way.
            double limit = ramp.MaxStopsPerMinute * (lastRampTime == DateTime.MinValue ? 1 : (DateTime.Now - lastRampTime).TotalMinutes);
            lastRampTime = DateTime.Now;
            // The correction is log2 of target over measured luminance, clamped to the limit.
            // Target 128 against a measured 64 gives +1 stop. With FollowPlan, the planned
            // TEVChange is used without clamping.
            double stops = ramp.FollowPlan ? ramp.TEVChange : Math.Max(-limit, Math.Min(limit, Math.Log(ramp.MaxLum / luminance, 2)));
            // Keeps the previous and current luminance and the applied change on the ramp, so the
            // next step and any reader of the ramp see them.
            ramp.PreviousLuminance = ramp.SceneLuminance;
            ramp.SceneLuminance = luminance;
            ramp.TEVChange = stops;

            // Without Av reciprocity both aperture bounds equal the current Av. The aperture
            // segment then has length 0 and the aperture keeps its value.
            double smallAv = ramp.UseAvReciprocity ? ramp.MaxAv : av, wideAv = ramp.UseAvReciprocity ? ramp.MinAv : av;
            // isoTv is the Tv at which ISO starts to rise, held within MinTv and MaxTv; without
            // ISO reciprocity it is MaxTv, so ISO is only used once Tv is at its maximum.
            double isoTv = ramp.UseISOReciprocity ? Math.Max(ramp.MinTv, Math.Min(ramp.MinISOReciprocity, ramp.MaxTv)) : ramp.MaxTv;
            // avTv is where the aperture starts to open, held within MinTv and isoTv. With MinTv
            // at most MaxTv, no Tv segment is negative.
            double avTv = ramp.UseAvReciprocity ? Math.Max(ramp.MinTv, Math.Min(ramp.MinAvReciprocity, isoTv)) : isoTv;
            // left is the exposure above the minimum settings, in stops, after the correction. It
            // adds the Tv stops above MinTv, twice the log of the f-number ratio (exposure goes
            // with the square of the f-number), the ISO stops above MinISO, and the correction. It
            // is floored at 0.
            double left = Math.Max(0, Math.Log(tv / ramp.MinTv, 2) + 2 * Math.Log(smallAv / av, 2) + Math.Log(iso / ramp.MinISO, 2) + stops);
            // The five segments are filled in this order: Tv up to avTv, aperture from smallest to
            // widest, Tv up to isoTv, ISO up to MaxISO, then Tv up to MaxTv.
            double[] lengths = { Math.Log(avTv / ramp.MinTv, 2), 2 * Math.Log(smallAv / wideAv, 2), Math.Log(isoTv / avTv, 2), Math.Log(ramp.MaxISO / ramp.MinISO, 2), Math.Log(ramp.MaxTv / isoTv, 2) };
            double[] spent = new double[5];
            // Each segment takes what it can hold and passes the rest on. Left 7 with lengths 5,
            // 2, 3, 4, 2 spends 5, 2, 0, 0, 0; left 12 spends 5, 2, 3, 2, 0, and anything beyond
            // the total length is dropped.
            for (int i = 0; i < 5; i++)
            {
                spent[i] = Math.Max(0, Math.Min(left, lengths[i]));
                left -= spent[i];
            }
            // Tv uses the three Tv segments. In the left-12 case, MinTv 1/4000 s with 5 + 3 stops
            // gives 256/4000 = 0.064 s.
            double newTv = ramp.MinTv * Math.Pow(2, spent[0] + spent[2] + spent[4]);
            ramp.Tv = newTv;
            // At or above MinimumBulbTime the next frame becomes a bulb exposure of that length in
            // whole milliseconds, so 32.5 s gives 32500. The camera's Tv property is not written
            // in that case.
            if (newTv >= ramp.MinimumBulbTime)
            {
                shutter.Action = CameraShutter.ShutterAction.BulbRelease;
                shutter.BulbDurationMilliseconds = (uint)(newTv * 1000);
            }
            else
            {
                // Going from bulb back to a normal Tv switches to single release. If the AE mode
                // reads 4, it is first written as Manual, before the Tv write.
                if (bulb)
                {
                    shutter.Action = CameraShutter.ShutterAction.SingleRelease;
                    CameraProperty mode = cameraModel.FindProperty(EDSDK.kEdsPropID_AEMode);
                    if (mode != null && mode.IntValue == 4)
                    {
                        mode.NewStrValue = "Manual";
                        shutterController.WriteProperty(this, mode);
                    }
                }
                WriteNearest(cameraModel.propertyTv, newTv);
            }
            // Aperture stops count double, so 2 spent on that segment divides the smallest
            // f-number by 2^(2/2) = 2, taking f/16 to f/8.
            WriteNearest(cameraModel.propertyAv, smallAv / Math.Pow(2, spent[1] / 2));
            // ISO rises from MinISO by the ISO segment, so 100 with 2 stops spent gives 400.
            WriteNearest(cameraModel.propertyISO, ramp.MinISO * Math.Pow(2, spent[3]));
        }

        /// <summary>Writes the camera's option nearest, in stops, to the value.</summary>
        private void WriteNearest(global::CameraControls.EnumProperty property, double value)
        {
            // Needs option name and number lists of equal length; otherwise nothing is written.
            if (property.OptionNames == null || property.OptionNumbers == null || property.OptionNames.Count != property.OptionNumbers.Count)
                return;
            string nearest = null;
            double distance = double.MaxValue;
            for (int i = 0; i < property.OptionNumbers.Count; i++)
            {
                double number = (double)property.OptionNumbers[i];
                // Options numbered zero or less are skipped, which also keeps the logarithm
                // defined.
                if (number <= 0)
                    continue;
                // The distance is the absolute natural log of the ratio, which is proportional to
                // stops. For 0.07 s, the options 1/15 and 1/10 give 0.049 and 0.357, and 1/15
                // wins. On equal distances the earlier option stays.
                double stops = Math.Abs(Math.Log(number / value));
                if (stops < distance)
                {
                    distance = stops;
                    nearest = (string)property.OptionNames[i];
                }
            }
            // Only a value that differs from the current text is written, so repeated frames at
            // the same setting send nothing.
            if (nearest != null && nearest != property.StrValue)
            {
                property.NewStrValue = nearest;
                shutterController.WriteProperty(this, property);
            }
        }

        /// <summary>
        /// Raised for each object event that passes the download decision, before its download or
        /// search begins.
        /// </summary>
        public event global::CameraSdk.SaveHandler OnObjectEvent
        {
            add
            {
                global::CameraSdk.SaveHandler oldValue = objectEventDelegate;
                global::CameraSdk.SaveHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk.SaveHandler newValue = (global::CameraSdk.SaveHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref objectEventDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::CameraSdk.SaveHandler oldValue = objectEventDelegate;
                global::CameraSdk.SaveHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk.SaveHandler newValue = (global::CameraSdk.SaveHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref objectEventDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }
        private void RaiseObjectEvent(global::Aperture.ObjectEventArgs e)
        {
            if (objectEventDelegate != null)
            {
                objectEventDelegate(this, e);
            }
        }

        /// <summary>
        /// Raised once for each finished image download from OnImageDownloaded. The image may be
        /// null.
        /// </summary>
        public event global::AutoFocusEvents.ErrorHandler OnNewItemCreated
        {
            add
            {
                global::AutoFocusEvents.ErrorHandler oldValue = newItemDelegate;
                global::AutoFocusEvents.ErrorHandler value2;
                do
                {
                    value2 = oldValue;
                    global::AutoFocusEvents.ErrorHandler newValue = (global::AutoFocusEvents.ErrorHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref newItemDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::AutoFocusEvents.ErrorHandler oldValue = newItemDelegate;
                global::AutoFocusEvents.ErrorHandler value2;
                do
                {
                    value2 = oldValue;
                    global::AutoFocusEvents.ErrorHandler newValue = (global::AutoFocusEvents.ErrorHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref newItemDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }

        private void RaiseNewItemCreated(global::Events.ItemCreatedEvent e)
        {
            if (newItemDelegate != null)
            {
                newItemDelegate(this, e);
            }
        }
        /// <summary>
        /// Raised for each live view frame result passed to OnDownloadImageResult.
        /// </summary>
        public event global::AutoFocusEvents.ErrorHandler OnNewEvfImage
        {
            add
            {
                global::AutoFocusEvents.ErrorHandler oldValue = newEvfImageDelegate;
                global::AutoFocusEvents.ErrorHandler value2;
                do
                {
                    value2 = oldValue;
                    global::AutoFocusEvents.ErrorHandler newValue = (global::AutoFocusEvents.ErrorHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref newEvfImageDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::AutoFocusEvents.ErrorHandler oldValue = newEvfImageDelegate;
                global::AutoFocusEvents.ErrorHandler value2;
                do
                {
                    value2 = oldValue;
                    global::AutoFocusEvents.ErrorHandler newValue = (global::AutoFocusEvents.ErrorHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref newEvfImageDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }

        private void RaiseNewEvfImage(global::Events.ItemCreatedEvent e)
        {
            if (newEvfImageDelegate != null)
            {
                newEvfImageDelegate(this, e);
            }
        }

        /// <summary>
        /// Subscribers are invoked on the owner form's thread, not on the raising thread.
        /// </summary>
        public event global::CameraSdk.OpenHandler OnProgressMade
        {
            add
            {
                global::CameraSdk.OpenHandler oldValue = progressDelegate;
                global::CameraSdk.OpenHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk.OpenHandler newValue = (global::CameraSdk.OpenHandler)Delegate.Combine(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref progressDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
            remove
            {
                global::CameraSdk.OpenHandler oldValue = progressDelegate;
                global::CameraSdk.OpenHandler value2;
                do
                {
                    value2 = oldValue;
                    global::CameraSdk.OpenHandler newValue = (global::CameraSdk.OpenHandler)Delegate.Remove(value2, value);
                    oldValue = System.Threading.Interlocked.CompareExchange(ref progressDelegate, newValue, value2);
                }
                while ((object)oldValue != value2);
            }
        }

        private void RaiseProgressMade(global::CameraControls.ProgressEventArgs e)
        {
            if (progressDelegate != null)
            {
                // BeginInvoke queues the call on the owner form's thread and returns without
                // waiting. It needs the form set by Connect.
                Form form = this.owner;
                global::CameraSdk.OpenHandler handler = new global::CameraSdk.OpenHandler(progressDelegate.Invoke);
                object[] args = new object[2];
                args[0] = this;
                args[1] = e;
                form.BeginInvoke(handler, args);
            }
        }
        #endregion

        #region Shutter Release

        /// <summary>
        /// Shutter release result. Success counts a shot and adds one release's worth of pending
        /// downloads. Failure reports the SDK error text through OnControllerEvent and adds
        /// nothing.
        /// </summary>
        private void OnShutterReleaseResult(uint inError)
        {
            releaseEventCount++;
            String m;

            if (inError == 0)
            {
                cameraModel.modelProfile.stats.AddShots(1);
                lock (counterLock)
                {
                    // The count is added before any image arrives, so the flag stays up until
                    // every expected file has come in: a batch of 2 needs two OnImageDownloaded
                    // calls.
                    DownloadsPendingCounter += releaseBatchSize;
                    releaseSuccessCount++;
                }
            }
            else
            {
                m = String.Format("ShutterRelease failed {0}", EDSDK.RawErrorID(inError));
                RaiseControllerEvent(new TextEventArgs(new IntPtr(0), m));
            }
        }

        /// <summary>Releases the shutter unless a timelapse is running</summary>
        public uint ReleaseShutterChecked()
        {
            // Always returns 0. A running timelapse is reported as a message, not as a result
            // code.
            if (!timelapse.Running)
            {
                imageIndex = 1;
                shutterController.ReleaseShutter(this);
            }
            else
                RaiseControllerEvent(new TextEventArgs(new IntPtr(0), "Can't release shutter while timelapse is running"));
            return 0;
        }

        public EDSDK.EdsShutterButton ShutterButtonState
        {
            get { return shutterButtonState; }
        }
        /// <summary>Records the shutter button state reported after a button command.</summary>
        public void HandleShutterButton(uint button, uint error)
        {
            // Button codes 1, 3 and 0 set the halfway, completely and off states. Only the full
            // press counts a shot, and a failure or any other code leaves the state unchanged.
            switch (button)
            {
                case 1:
                    if (error == 0)
                    {
                        shutterButtonState = EDSDK.EdsShutterButton.CameraCommand_ShutterButton_Halfway;
                    }
                    break;
                case 3:
                    if (error == 0)
                    {
                        shutterButtonState = EDSDK.EdsShutterButton.CameraCommand_ShutterButton_Completely;
                        cameraModel.modelProfile.stats.AddShots(1);
                    }
                    break;
                case 0:
                    if (error == 0)
                    {
                        shutterButtonState = EDSDK.EdsShutterButton.CameraCommand_ShutterButton_OFF;
                    }
                    break;
            }
        }

        #endregion

        #region Bulb press, Timelapse

        /// <summary>
        /// Ignores its argument and only sends a half press of the shutter.
        /// </summary>
        public void StartBulb(bool value)
        {
            shutterController.HalfPressShutter(this);
        }

        /// <summary>
        /// Resets imageIndex and sends a full shutter press. The timelapse scheduler is not started
        /// here.
        /// </summary>
        public void StartTimelapse(bool value)
        {
            imageIndex = 1;
            shutterController.FullPressShutter(this);
        }

        /// <summary>
        /// Only releases the shutter button. The timelapse scheduler is not stopped here.
        /// </summary>
        public void StopTimelapse(bool value)
        {
            shutterController.ShutterButtonOff(this);
        }

        /// <summary>
        /// Returns null when bulb settings are usable, otherwise an error text. A missing AE mode
        /// or Tv property returns before anything is written.
        /// </summary>
        public string CheckBulbSettings()
        {
            CameraProperty aeMode = cameraModel.FindProperty(EDSDK.kEdsPropID_AEMode);
            CameraProperty tv;
            if (aeMode == null)
                return "Can't find camera's AEMode setting";

            tv = cameraModel.FindProperty(EDSDK.PropID_Tv);
            if (tv == null)
                return "Can't find camera's Tv setting";

            // With a bulb mode in the profile and the AE mode at 4, the description is refreshed
            // and the mode is written through the controller. The thread then sleeps 200 ms to
            // give the camera time.
            if (cameraModel.modelProfile.hasBulbMode)
            {
                if (aeMode.IntValue == 4 && !aeMode.ReadOnly)
                {
                    aeMode.GetDescription();
                    shutterController.WriteProperty(this, aeMode);
                    Thread.Sleep(200);
                }
            }
            else
            {
                // Without a bulb mode, a mode of 3 whose saved text differs from the displayed
                // text, compared ignoring case, is written back.
                if (aeMode.IntValue == 3 && !aeMode.ReadOnly && aeMode.Saved != null
                    && string.Compare(aeMode.Saved, aeMode.DisplayString, true) != 0)
                {
                    aeMode.GetDescription();
                    shutterController.WriteProperty(this, aeMode);
                    Thread.Sleep(200);
                }
                // Tv at 12 with a saved value is written back when the texts differ. Tv at 12 with
                // nothing saved is set to 1/10 when the camera cannot end bulb, and is rejected
                // with a message when it can.
                if (tv.IntValue == 12 && tv.Saved != null)
                {
                    if (string.Compare(tv.Saved, tv.DisplayString, true) != 0)
                    {
                        tv.GetDescription();
                        shutterController.WriteProperty(this, tv);
                    }
                }
                else if (tv.IntValue == 12)
                {
                    if (!cameraModel.CanBulbEnd)
                    {
                        tv.NewStrValue = "1/10";
                        shutterController.WriteProperty(this, tv);
                        Thread.Sleep(200);
                    }
                    else
                        return "Single release Tv cannot be 'Bulb'";
                }
            }
            return null;
        }

        /// <summary>
        /// Puts the camera into the state bulb shooting needs and returns null on success, or a
        /// request to the user. Each write is followed by a 200 ms sleep and a re-check of
        /// IntValue, so this blocks the calling thread.
        /// </summary>
        public string PrepareBulbMode()
        {
            bool ready = false;
            string message = "";
            CameraProperty aeMode = cameraModel.FindProperty(EDSDK.kEdsPropID_AEMode);
            CameraProperty tv;
            if (aeMode == null)
                return "Can't find camera's AEMode setting";

            tv = cameraModel.FindProperty(EDSDK.PropID_Tv);
            if (tv == null)
                return "Can't find camera's Tv setting";

            // Cameras with a bulb AE mode need the mode to read 4. Unless it is read-only, the
            // mode is written as "Bulb".
            if (cameraModel.modelProfile.hasBulbMode)
            {
                if (aeMode.IntValue == 4)
                    ready = true;
                else if (!aeMode.ReadOnly)
                {
                    aeMode.Invalidate();
                    aeMode.NewStrValue = "Bulb";
                    shutterController.WriteProperty(this, aeMode);
                    Thread.Sleep(200);
                    if (aeMode.IntValue == 4)
                        ready = true;
                    else
                        message = "Please set AEMode to Bulb";
                }
                else
                    message = "Please set AEMode to Bulb";
            }
            else
            {
                // Other cameras need the mode at 3, written as "Manual", and then Tv at 12,
                // written as "Bulb". Success records hasTvBulbSetting in the profile.
                if (aeMode.IntValue == 3)
                    ready = true;
                else if (!aeMode.ReadOnly)
                {
                    aeMode.Invalidate();
                    aeMode.NewStrValue = "Manual";
                    shutterController.WriteProperty(this, aeMode);
                    Thread.Sleep(200);
                    if (aeMode.IntValue == 3)
                        ready = true;
                    else
                        message = "Please set AEMode to Manual";
                }
                else
                    message = "Please set AEMode to Manual";

                // Tv is only changed once the mode is right, so a mode failure returns the mode
                // message.
                if (ready)
                {
                    if (tv.IntValue == 12)
                        ready = true;
                    else
                    {
                        tv.Invalidate();
                        tv.NewStrValue = "Bulb";
                        shutterController.WriteProperty(this, tv);
                        Thread.Sleep(200);
                        if (tv.IntValue == 12)
                        {
                            ready = true;
                            cameraModel.modelProfile.hasTvBulbSetting = true;
                        }
                        else
                            message = "Please set Tv to Bulb";
                    }
                }
            }
            if (ready)
                return null;
            else
                return message;
        }

        /// <summary>
        /// Bulb start or end result. Success updates bulbRunning, counts a shot on start and raises
        /// OnBulbEvent. Failure only reports a message and leaves bulbRunning as it was.
        /// </summary>
        public void HandleBulbStateChanged(bool started, uint error)
        {
            if (error == 0)
            {
                if (started)
                {
                    bulbRunning = true;
                    cameraModel.modelProfile.stats.AddShots(1);
                    RaiseBulbEvent(new BulbEventArgs(cameraDevice, started));
                }
                else
                {
                    // During fast bulb ISO bracketing, an end result asks the controller to pause
                    // for bracketPauseMs, raises the event, and starts the next bracket exposure
                    // directly instead of waiting for downloads.
                    if (fastBracketing && cameraModel.modelProfile.UseFastBulbBracketing)
                    {
                        shutterController.PauseForMilliseconds(this, bracketPauseMs);
                    }
                    bulbRunning = false;
                    RaiseBulbEvent(new BulbEventArgs(cameraDevice, started));
                    if (fastBracketing && cameraModel.modelProfile.UseFastBulbBracketing)
                    {
                        ContinueIsoBracket();
                    }
                }
            }
            else
            {
                if (started)
                    RaiseControllerEvent(new TextEventArgs(cameraDevice, "Can't bulbStart!"));
                else
                    RaiseControllerEvent(new TextEventArgs(cameraDevice, "Can't bulbEnd!"));
            }
        }

        /// <summary>
        /// Starts a bulb exposure through the external timer path or the camera's own bulb start.
        /// The length is recorded as Tv in seconds, so 30000 gives 30.
        /// </summary>
        public void StartBulbExposure(uint milliseconds, bool useTimer)
        {
            bulbCanEnd = cameraModel.CanBulbEnd && !cameraModel.CanShutterButton;
            imageIndex = 1;
            global::CameraControls.EnumProperty tv = cameraModel.propertyTv;
            tv.LastWrittenValueDble = milliseconds / 1000d;
            if (useTimer)
            {
                bulbUseTimer = true;
                // The flag is static on the controller class and set on every call, so it applies
                // to all cameras that use that class.
                global::CameraControl.CameraController.UseSecondaryBulbDelegate = shutter.UseTB3BulbControl;
                shutterController.ExternalBulb(this, false, milliseconds);
            }
            else
            {
                bulbUseTimer = false;
                shutterController.StartBulb(this, bulbCanEnd, milliseconds);
            }
            // Hands the controller one release's worth of files as its pending figure: counts 1
            // and 2 give 2.
            shutterController.DownloadsPending = cameraModel.propertySaveTo.ReleaseCount * cameraModel.propertyImageQuality.ReleaseCount;
        }

        /// <summary>Ends the exposure</summary>
        /// <param name="fromTimer">True if the end is requested by the exposure timer</param>
        public void EndBulbExposure(bool fromTimer)
        {
            // On the external timer path, a timer end sends no command. It removes one batch from
            // the pending counter, floored at 0, so 3 pending with batch 2 leaves 1. Any other end
            // asks the controller to end the bulb.
            bulbCanEnd = cameraModel.CanBulbEnd && !cameraModel.CanShutterButton;
            if (fromTimer && bulbUseTimer)
            {
                int remaining = DownloadsPendingCounter - releaseBatchSize;
                DownloadsPendingCounter = Math.Max(0, remaining);
            }
            else
                shutterController.EndBulb(this, bulbCanEnd);
        }

        /// <summary>Returns null if continuous shooting is possible, otherwise the reason why not</summary>
        public string CheckContinuousSettings()
        {
            // Drive mode property 1025 must read 1, 4 or 5, and then Tv must not read 12. The
            // method returns null only when both hold.
            bool valid = false;
            string corrective_got = "";
            CameraProperty property = cameraModel.FindProperty(1025);
            if (property == null)
                corrective_got = "Can't find camera's DriveMode setting";
            if ((property != null) && ((property.IntValue == 1) ||
                (property.IntValue == 4) || (property.IntValue == 5)))
                valid = true;
            else
                corrective_got = "Please set DriveMode to Continuous";

            if (valid)
            {
                // Tv cannot be bulb in continuous mode.
                property = cameraModel.FindProperty(EDSDK.PropID_Tv);
                if (property == null)
                    corrective_got = "Can't find camera's Tv setting";
                if ((property != null) && (property.IntValue == 12))
                {
                    valid = false;
                    corrective_got = "Tv setting cannot be bulb for continuous shooting";
                }
            }

            if (valid)
                return null;
            else
                return corrective_got;
        }

        /// <summary>
        /// Releases the button and clears continuousRunning. continuousCount is left as it is.
        /// </summary>
        public void StopContinuous()
        {
            shutterController.ShutterButtonOff(this);
            continuousRunning = false;
        }

        /// <summary>
        /// Checks property 1035 and sets bracketShotCount from its value: three shots for each
        /// bracketed quantity. One kind gives 3, two give 6, three give 9 and all four give 12; any
        /// other value gives 3.
        /// </summary>
        public string CheckAebSettings()
        {
            string corrective_got = null;
            uint bracketPropertyId = 1035;
            CameraProperty bracketProperty = cameraModel.FindProperty(bracketPropertyId);
            if (bracketPropertyId != 0)
            {
                if (bracketProperty == null)
                    corrective_got = String.Format("Can't find camera's {0} setting for {1}", EDSDK.RawPropertyID(bracketPropertyId), "AEB bracketing");
                else if (bracketProperty.IntValue == 0)
                    corrective_got = "Please set camera's AEB value for AEB bracketing";
            }
            // When the property is missing or reads 0, an error text is returned and
            // bracketShotCount keeps its previous value.
            if (corrective_got == null)
            {
                switch ((EDSDK.EdsBracket)bracketProperty.IntValue)
                {
                    case EDSDK.EdsBracket.AE:
                    case EDSDK.EdsBracket.ISO:
                    case EDSDK.EdsBracket.WB:
                    case EDSDK.EdsBracket.FE:
                        bracketShotCount = 3;
                        break;
                    case EDSDK.EdsBracket.AE_ISO:
                    case EDSDK.EdsBracket.AE_WB:
                    case EDSDK.EdsBracket.ISO_WB:
                    case EDSDK.EdsBracket.AE_FE:
                    case EDSDK.EdsBracket.ISO_FE:
                    case EDSDK.EdsBracket.WB_FE:
                        bracketShotCount = 6;
                        break;
                    case EDSDK.EdsBracket.AE_ISO_WB:
                    case EDSDK.EdsBracket.AE_ISO_FE:
                    case EDSDK.EdsBracket.AE_WB_FE:
                    case EDSDK.EdsBracket.ISO_WB_FE:
                        bracketShotCount = 9;
                        break;
                    case EDSDK.EdsBracket.AE_ISO_WB_FE:
                        bracketShotCount = 12;
                        break;
                    default:
                        bracketShotCount = 3;
                        break;
                }
            }
            return corrective_got;
        }

        /// <summary>Takes the next shot of an exposure bracket</summary>
        public void ContinueAebBracket()
        {
            // One AEB step. Each call removes one from bracketRemaining and, while the result is
            // zero or more, calls ReleaseShutterDelayed with 200. The next call normally comes
            // from the DownloadsPending setter when the downloads fall to zero.
            bracketRemaining--;

            if (bracketRemaining >= 0)
            {
                bracketIndex++;
                bool released = shutterController.ReleaseShutterDelayed(this, 200);
                // Only a true result sets the batch size and raises the pending flag; a false
                // result changes neither.
                if (released)
                {
                    releaseBatchSize = cameraModel.propertySaveTo.ReleaseCount * cameraModel.propertyImageQuality.ReleaseCount;
                    lock (counterLock)
                    {
                        DownloadsPending = true;
                    }
                }
            }
            else
            {
                // The bracket is stopped first, so the false value below takes the normal path and
                // can raise capture completed.
                StopAebBracket();
                lock (counterLock)
                {
                    DownloadsPending = false;
                }
            }
        }

        /// <summary>
        /// Resets the bracket and takes the first shot at once. CheckAebSettings must already have
        /// set bracketShotCount; with 3, shots go at 2, 1 and 0 remaining and the fourth call ends
        /// the bracket.
        /// </summary>
        public void StartAebBracket()
        {
            bracketingActive = true;
            bracketRemaining = bracketShotCount;
            imageIndex = 1;
            bracketIndex = 0;
            ContinueAebBracket();
            // Hands the controller three releases' worth of files: counts 1 and 2 give 6.
            shutterController.DownloadsPending = 3 * cameraModel.propertySaveTo.ReleaseCount * cameraModel.propertyImageQuality.ReleaseCount;
        }

        public void StopAebBracket()
        {
            bracketingActive = false;
        }

        /// <summary>
        /// Gives the same result as PrepareBulbMode, including its writes and sleeps.
        /// </summary>
        public string CheckBulbModeReady()
        {
            string answer = PrepareBulbMode();
            return answer;
        }

        #region ISO bracketing

        /// <summary>Takes the next bulb exposure of an ISO bracket</summary>
        public void ContinueIsoBracket()
        {
            // One ISO-bracket exposure. From 3 down, step 2 uses a quarter of the base length at
            // the current ISO, step 1 the target length at the target ISO, and step 0 the base
            // length at the base ISO. Base 8000 ms at ISO 100 with MaxISO 6400 gives 2000 ms, then
            // 8000 ms at ISO 400, then 8000 ms at ISO 100.
            global::CameraControls.EnumProperty iso = cameraModel.propertyISO;
            double currentIso = iso.GetDoubleNormalized();

            isoStepsLeft--;

            uint duration;

            if (isoStepsLeft >= 0)
            {
                if (isoStepsLeft == 2)
                {
                    duration = bracketBaseDuration / 4;
                }
                else if (isoStepsLeft == 1)
                {
                    duration = bracketTargetDuration;
                    // ISO is written only when the target differs from both the base and the
                    // current ISO. The comparisons are exact double equality.
                    if (!(bracketTargetIso == isoBase || bracketTargetIso == currentIso))
                    {
                        string text = iso.FormatDouble(bracketTargetIso);
                        iso.NewStrValue = text;
                        shutterController.WriteProperty(this, (CameraProperty)iso);
                    }
                }
                else
                {
                    duration = bracketBaseDuration;
                    // The base exposure restores the base ISO when the camera reads a different
                    // value.
                    if (isoBase != currentIso)
                    {
                        string text = iso.FormatDouble(isoBase);
                        iso.NewStrValue = text;
                        shutterController.WriteProperty(this, (CameraProperty)iso);
                    }
                }
                global::CameraControls.EnumProperty tv = cameraModel.propertyTv;
                // Records the step length as Tv in seconds, so 2000 ms gives 2.
                tv.LastWrittenValueDble = duration / 1000d;
                isoStepCount++;

                // At or above the profile's pause ISO, the long pause is used; otherwise the
                // normal one. HandleBulbStateChanged applies it between fast exposures.
                if (iso.GetDoubleNormalized() >= cameraModel.modelProfile.BulbBracketPauseISO)
                    bracketPauseMs = cameraModel.modelProfile.BulbBracketPauseLong;
                else
                    bracketPauseMs = cameraModel.modelProfile.BulbBracketPauseNormal;

                // With MX2 control the exposure goes through the external bulb path. Otherwise the
                // camera's own bulb start is used with bulbCanEnd from StartIsoBracket.
                if (shutter.UseMX2BulbControl)
                {
                    global::CameraControl.CameraController.UseSecondaryBulbDelegate = shutter.UseTB3BulbControl;
                    shutterController.ExternalBulb(this, false, duration);
                }
                else
                    shutterController.StartBulb(this, bulbCanEnd, duration);

                // Each exposure adds one release's files to the counter. Without fast bulb
                // bracketing, the counter emptying starts the next step.
                releaseBatchSize = cameraModel.propertySaveTo.ReleaseCount * cameraModel.propertyImageQuality.ReleaseCount;
                lock (counterLock)
                {
                    DownloadsPendingCounter += releaseBatchSize;
                }
            }
            else
            {
                StopIsoBracket();
                // In fast mode HandleBulbStateChanged drives the steps, so the pending flag is
                // only lowered here when fast mode is off.
                if (!cameraModel.modelProfile.UseFastBulbBracketing)
                {
                    lock (counterLock)
                    {
                        DownloadsPending = false;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the middle step: four times the base ISO at the base length if MaxISO allows,
        /// else twice the ISO at double length, else the base ISO at four times the length. Each
        /// choice is two stops above the base exposure.
        /// </summary>
        public void StartIsoBracket(uint milliseconds)
        {
            bracketPauseMs = 200;
            downloadResultCount = 0;

            global::CameraControls.EnumProperty iso = cameraModel.propertyISO;

            bulbCanEnd = cameraModel.CanBulbEnd && !cameraModel.CanShutterButton;
            bracketBaseDuration = milliseconds;
            fastBracketing = true;
            isoStepsLeft = 3;
            imageIndex = 1;
            isoStepCount = 0;
            isoBase = iso.GetDoubleNormalized();
            bracketQuarterDuration = bracketBaseDuration / 4;
            // Base ISO 3200 with MaxISO 6400 fails the first test and takes ISO 6400 at double
            // length.
            if (isoBase * 4 <= shutter.AutoRamper.MaxISO)
            {
                bracketTargetIso = isoBase * 4;
                bracketTargetDuration = bracketBaseDuration;
            }
            else if (isoBase * 2 <= shutter.AutoRamper.MaxISO)
            {
                bracketTargetIso = isoBase * 2;
                bracketTargetDuration = bracketBaseDuration * 2;
            }
            else
            {
                bracketTargetIso = isoBase;
                bracketTargetDuration = bracketBaseDuration * 4;
            }
            ContinueIsoBracket();
            // Runs after the first exposure has been started. The controller's pending figure is
            // three releases' worth of files.
            shutterController.DownloadsPending = 3 * cameraModel.propertySaveTo.ReleaseCount * cameraModel.propertyImageQuality.ReleaseCount;
        }

        /// <summary>Ends an ISO bracket and restores the base ISO</summary>
        public void StopIsoBracket()
        {
            // Restores the base ISO unless the target equalled the base or the camera already
            // reads the base. It then clears fastBracketing, so later false values take the normal
            // path.
            bulbCanEnd = cameraModel.CanBulbEnd && !cameraModel.CanShutterButton;
            global::CameraControls.EnumProperty iso = cameraModel.propertyISO;
            if (!(bracketTargetIso == isoBase || isoBase == iso.GetDoubleValue()))
            {
                string text = iso.FormatDouble(isoBase);
                iso.NewStrValue = text;
                shutterController.WriteProperty(this, (CameraProperty)iso);
            }
            fastBracketing = false;
        }

        #endregion

        /// <summary>
        /// Validates the sequence's required property, if any, against its required text, ignoring
        /// case. On success it runs the Init commands at once and sets the step index and count, so
        /// it must run before StartCustomSequence.
        /// </summary>
        public string CheckCustomSequence()
        {
            string op = null;

            uint requiredPropertyId = shutter.customShutterSequence.ReqdPropertyID;
            // An id of 0 means the sequence names no required property.
            if (requiredPropertyId != 0)
            {
                CameraProperty requiredProperty = cameraModel.FindProperty(requiredPropertyId);
                if (requiredProperty == null)
                    op = String.Format("Can't find camera's {0} setting for {1}",
                        EDSDK.RawPropertyID(requiredPropertyId), shutter.customShutterSequence.Name);
                else if (0 != String.Compare(requiredProperty.DisplayString, shutter.customShutterSequence.ReqdPropertyStrValue, true))
                    op = String.Format("Please set {0} to {1} for {2}",
                        EDSDK.RawPropertyID(requiredPropertyId), shutter.customShutterSequence.ReqdPropertyStrValue, shutter.customShutterSequence.Name);
            }
            if (op == null)
            {
                // Init commands run here, during the check, not in StartCustomSequence.
                foreach (CameraCommand command in shutter.customShutterSequence.Init.Seqn)
                    command.ExecuteCommand(this, "initialize custom shutter sequence");
                customStepIndex = 1;
                customStepCount = shutter.customShutterSequence.Steps.Count;
            }
            return op;
        }

        /// <summary>
        /// One custom step. Each call removes one from customStepsLeft; while the result is zero or
        /// more, it runs that step's commands and calls ReleaseShutterDelayed with 200. The next
        /// call normally comes from the DownloadsPending setter.
        /// </summary>
        public void ContinueCustomSequence()
        {
            bool released;
            customStepsLeft--;

            if (customStepsLeft >= 0)
            {
                // customStepIndex counts from 1 and the list from 0, so index 1 runs Steps[0].
                CameraCommandSequence step = (CameraCommandSequence)shutter.customShutterSequence.Steps[customStepIndex - 1];
                foreach (CameraCommand command in step.Seqn)
                    command.ExecuteCommand(this, string.Format("custom step {0}", customStepIndex));
                released = shutterController.ReleaseShutterDelayed(this, 200);
                if (released)
                {
                    releaseBatchSize = cameraModel.propertySaveTo.ReleaseCount * cameraModel.propertyImageQuality.ReleaseCount;
                    lock (counterLock)
                    {
                        DownloadsPending = true;
                    }
                }
                // The index moves on whether or not the release succeeded.
                customStepIndex++;
            }
            else
            {
                // Runs the Fini commands and clears the running flag before the false value, so
                // that value takes the normal path.
                FinishCustomSequence();
                lock (counterLock)
                {
                    DownloadsPending = false;
                }
            }
        }

        /// <summary> Starts a custom shutter sequence </summary>
        public void StartCustomSequence()
        {
            // Steps left start at the step count, so a three-step sequence releases three times
            // and the fourth call finishes it.
            customSequenceRunning = true;
            customStepsLeft = customStepCount;
            imageIndex = 1;
            ContinueCustomSequence();
            shutterController.DownloadsPending = 512;
        }

        /// <summary> Ends a custom shutter sequence </summary>
        public void FinishCustomSequence()
        {
            foreach (CameraCommand cameraCommand in shutter.customShutterSequence.Fini.Seqn)
                cameraCommand.ExecuteCommand(this, "finalize custom shutter sequence");
            customSequenceRunning = false;
        }

        /// <summary>
        /// Works like OnShutterReleaseResult for timelapse releases, but without the static
        /// counters and with its own failure text.
        /// </summary>
        private void OnTimelapseReleaseResult(uint inError)
        {
            String m;

            if (inError == 0)
            {
                cameraModel.modelProfile.stats.AddShots(1);
                lock (counterLock)
                {
                    DownloadsPendingCounter += releaseBatchSize;
                }
            }
            else
            {
                m = String.Format("ShutterReleaseTimelapse failed {0}", EDSDK.RawErrorID(inError));
                RaiseControllerEvent(new TextEventArgs(new IntPtr(0), m));
            }
        }

        /// <summary>
        /// Scheduler tick: resets imageIndex and lets the shutter perform its configured release
        /// for this camera. An exception becomes an OnControllerEvent message prefixed with
        /// DisplayName and does not escape the tick.
        /// </summary>
        public void OnTimelapseTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (sender != null)
            {
                global::Events.TimelapseScheduler scheduler = (global::Events.TimelapseScheduler)sender;
                if (scheduler != null)
                {
                    try
                    {
                        imageIndex = 1;
                        shutter.ReleasePress(this);
                    }
                    catch (Exception ex)
                    {
                        string message = String.Format("{0} {1}", this.DisplayName, ex.Message);
                        RaiseControllerEvent(new TextEventArgs(new IntPtr(0), message));
                    }
                }
            }
        }

        /// <summary>
        /// Passes the scheduler's elapsed time and the timelapse's last tick to bulbTimerHandler on
        /// the owner form's thread through BeginInvoke, without waiting. Nothing happens when no
        /// handler is set.
        /// </summary>
        public void OnBulbTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (sender != null)
            {
                global::Events.TimelapseScheduler scheduler = (global::Events.TimelapseScheduler)sender;
                if (scheduler != null)
                {
                    if (bulbTimerHandler != null)
                    {
                        Form form = owner;
                        BulbTimerCallback callback = new BulbTimerCallback(bulbTimerHandler.Invoke);
                        object[] args = new object[3];
                        args[0] = this;
                        args[1] = scheduler.ElapsedMs;
                        args[2] = timelapse.LastTickMs;
                        form.BeginInvoke(callback, args);
                    }
                }
            }
        }

        /// <summary>
        /// Live view frame result. It counts the frame in the profile stats and raises
        /// OnNewEvfImage. In finally it clears liveView.Downloading even when a handler throws;
        /// handler exceptions are swallowed.
        /// </summary>
        public void OnDownloadImageResult(global::CameraControls.ImageFile image)
        {
            try
            {
                cameraModel.modelProfile.stats.AddEvfFrames(1);
                RaiseNewEvfImage(new global::Events.ItemCreatedEvent(image));
            }
            catch
            {
            }
            finally
            {
                liveView.Downloading = false;
            }
        }

        #endregion

        #region Live view

        /// <summary>
        /// Each tick updates the timer's delta, marks a frame download in progress and asks the
        /// controller for a frame, all under liveViewLock. Exceptions are swallowed, so none
        /// reaches the timer.
        /// </summary>
        private void OnLiveViewTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    global::AutoFocusEvents.LiveViewTimer t = (global::AutoFocusEvents.LiveViewTimer)sender;
                    if (t != null)
                    {
                        CameraController scheduler = t.Scheduler;
                        if (scheduler != null)
                        {
                            lock (liveViewLock)
                            {
                                t.UpdateDelta();
                                liveView.Downloading = true;
                                shutterController.DownloadEvfImage(this);
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Passes the lens command to the controller as an int, with the parameter unchanged.
        /// </summary>
        public void DriveLens(uint command, uint parameter)
        {
            shutterController.LiveViewDriveLens(this, (int)command, parameter);
        }

        /// <summary>
        /// Only zoom values 1, 5 and 10 are sent; any other value is ignored.
        /// </summary>
        public void SetDriveMode(int zoom)
        {
            if (zoom == 1 || zoom == 5 || zoom == 10)
                shutterController.LiveViewZoom(this, zoom);
        }

        /// <summary>
        /// Live view start or end result. Start attaches the tick handler, forces an immediate
        /// tick, raises the event and counts the start. End detaches the handler, stops the timer
        /// and raises the event. A failure only produces a message.
        /// </summary>
        public void HandleLiveViewEvent(bool started, uint error)
        {
            if (error == 0)
            {
                if (started)
                {
                    liveView.TickCallback += new global::AutoFocusEvents.LiveViewTimer.TickHandler(OnLiveViewTick);
                    liveView.ForceTick();
                    RaiseLiveViewEvent(new global::CameraControls.LiveViewEventArgs(cameraDevice, started));
                    cameraModel.modelProfile.stats.AddLiveViewStart();
                }
                else
                {
                    liveView.TickCallback -= new global::AutoFocusEvents.LiveViewTimer.TickHandler(OnLiveViewTick);
                    liveView.Stop();
                    RaiseLiveViewEvent(new global::CameraControls.LiveViewEventArgs(cameraDevice, started));
                    // Unlike the start path, the stop path checks for a missing model before
                    // counting.
                    if (cameraModel != null)
                        cameraModel.modelProfile.stats.AddLiveViewStop();
                }
            }
            else
            {
                if (started)
                    RaiseControllerEvent(new TextEventArgs(cameraDevice, string.Format("Can't liveviewStart! {0}", EDSDK.RawErrorID(error))));
                else
                    RaiseControllerEvent(new TextEventArgs(cameraDevice, "Can't liveviewEnd!"));
            }
        }

        /// <summary>
        /// Needs a loaded model and property 1280. A new liveViewLock is created before the
        /// controller starts live view, so the ticks have an object to lock.
        /// </summary>
        public void StartLiveView()
        {
            global::CameraControl.OptionProperty l;
            if (cameraModel != null)
            {
                l = (global::CameraControl.OptionProperty)cameraModel.FindProperty(1280);
                if (l != null)
                {
                    liveViewLock = new object();
                    imageIndex = 1;
                    shutterController.StartLiveView(this, (CameraProperty)l);
                }
            }
        }

        /// <summary>
        /// Only asks the controller to stop. The tick handler is removed later, when
        /// HandleLiveViewEvent receives the end result.
        /// </summary>
        public void StopLiveView()
        {
            global::CameraControl.OptionProperty l;

            if (cameraModel != null)
            {
                l = (global::CameraControl.OptionProperty)cameraModel.FindProperty(1280);
                if (l != null)
                {
                    shutterController.StopLiveView(this, (CameraProperty)l);
                }
            }
        }

        public void SetEvfMode(bool l)
        {
            shutterController.LiveViewAutofocus(this, l);
        }

        /// <summary>
        /// Copies the form point into the SDK point struct field by field, then sets it as the live
        /// view zoom position.
        /// </summary>
        public void SetEvfPoint(Point l)
        {
            EDSDK.EdsPoint m;
            m.x = l.X;
            m.y = l.Y;
            shutterController.SetLiveViewZoomPosition(this, m);
        }

        /// <summary>
        /// Always returns null. The window's status texts come from StatusText, RemainingText and
        /// PendingText instead.
        /// </summary>
        public string GetCameraStatusText()
        {
            return null;
        }
        #endregion
    }
}
