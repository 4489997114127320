/*
 * Sets up the main window and connects cameras to it. The constructor loads the options and the
 * license, then builds the preview and tab panels and the controller callbacks, starts a
 * one-minute timer, opens a project, restores the window's geometry and leaves the first camera
 * scan to the Shown event. InitializeCameraApi creates the SDK and the command queue. The queue's
 * callbacks then drive each connection: OnCameraConnected builds a DisplayItem with property
 * editors, and DisconnectCamera takes it apart again. While pendingConnection is set, no scan
 * starts. Camera events are moved onto the UI thread with BeginInvoke before they touch controls.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PellaTo;
using TalmeVio;
using TordeVex;
using ValsaRo;
using StatusMonitor;
using AutoRamp;

namespace Timelapse.Ui
{
    using CameraControl = CameraControl2.CameraController;
    using CameraList = CameraSdk2.CameraController;

    public partial class MainForm
    {
        /// <summary>The version of the camera SDK in use, for the about box.</summary>
        public static string CameraSdkVersion = "";

        private TabPage tabPageStorageDebug;
        private CheckBox checkBoxUseExtBulbControl;
        /// <summary>
        /// Created in InitializeCameraApi, and null until then, so CanScanForCameras returns false
        /// before that call. Its handlers carry scan lists, connections and errors back to this
        /// form.
        /// </summary>
        private global::CameraControl.CameraController cameraManager;
        /// <summary>
        /// Whether productLicense was activated decides whether captures show a watermark, in
        /// InitializeCameraApi.
        /// </summary>
        private Licensing.License trialLicense = new Licensing.License("trial");
        private Licensing.License productLicense = new Licensing.License("product");
        /// <summary>Applies the interval schedule of a running program every minute.</summary>
        private System.Windows.Forms.Timer helperService;
        /// <summary>
        /// The camera whose connection is in progress. While it is non-null CanScanForCameras is
        /// false. OnCameraConnected and OnConnectionError both set it back to null.
        /// </summary>
        private CameraList.CameraInfo pendingConnection;

        public MainForm(string[] args)
        {
            InitializeComponent();
            // Each argument is stored as both key and value, so a flag is found by its own text; a
            // repeated argument adds a second value under the same key.
            commandLineArgs = new System.Collections.Specialized.NameValueCollection();
            foreach (string arg in args)
                commandLineArgs.Add(arg, arg);
            executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            operatingSystem = Environment.OSVersion;
            // The two message prefixes start as time patterns, and the error one also carries
            // milliseconds.
            lastMessage = "HH:mm:ss ";
            lastError = "HH:mm:ss.fff ";
            LastProjectFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Options must load first, because the single-instance check, the API group, the
            // camera count and the panel settings below all read AppOptions.
            InitializeOptions();
            if (AppOptions.mainOpts.DontAllowMultipleInstances && FindRunningInstance() != null)
            {
                MessageBox.Show("The program is already running", executingAssembly.GetName().Name);
                // Exit ends the process here, before the window is ever shown.
                Environment.Exit(0);
            }
            InitializeStartupLog(string.Format("{0} started {1}", executingAssembly.GetName().FullName, DateTime.Now));
            // Activation is checked before the restrictions are applied, so the restrictions see
            // the current license state.
            CheckActivation(true);
            ApplyLicenseRestrictions();
            // A group of 0 makes the user choose one now, because InitializeCameraApi reads
            // ApiGroup further down.
            if (AppOptions.mainOpts.ApiGroup == 0)
                SelectApiGroup(true);

            shortcutStartKey = Keys.F5;
            shortcutStopKey = Keys.F6;
            shortcutShootKey = Keys.Space;
            shortcutPauseKey = Keys.Pause;
            shortcutPreviewKey = Keys.F7;
            shortcutSettingsKey = Keys.F8;
            shortcutLiveViewKey = Keys.F9;
            shortcutFocusKey = Keys.F10;
            shortcutMenuKey = Keys.F11;
            shortcutExitKey = Keys.F12;
            shortcutHelpKey = Keys.F1;

            ImageList = new ArrayList();
            cameraNames = new ArrayList();
            sessionHistory = new SessionHistory();
            sessionHistory.NewestPreviewFolder = Path.GetTempPath();
            // At least one panel is made even when the option is 0 or negative; for example a
            // setting of 0 gives a grid of 1.
            int maximumCameras = Math.Max(1, AppOptions.mainOpts.MaximumNumberOfCameras);
            ExpandedPanel = new PanelGrid(maximumCameras);
            ExpandedPanelB = new PanelGrid(maximumCameras);
            // The first grid paints captured previews and the second paints live view, matching
            // the main and secondary previews below.
            foreach (PreviewPanel panel in ExpandedPanel.Panels)
                panel.Paint += new PaintEventHandler(PaintPreviewImages);
            foreach (PreviewPanel panel in ExpandedPanelB.Panels)
                panel.Paint += new PaintEventHandler(PaintLiveView);

            // Each designer placeholder is replaced by a PreviewPanel that carries its own paint
            // handler; all of them take index 0.
            MainPreview = NewPreview(panelImage, new PaintEventHandler(PaintPreviewImages), 0);
            SecondaryPreview = NewPreview(panelEvfImage, new PaintEventHandler(PaintLiveView), 0);
            previewTimer = NewPreview(panelMovieImage, new PaintEventHandler(PaintHistoryImage), 0);
            checkBoxShowMovieGraph.CheckedChanged += delegate { previewTimer.Invalidate(); };
            logTimer = NewPreview(panelMovieHistogram, new PaintEventHandler(PaintHistogram), 0);
            LivePreview = NewPreview(panelProgram, new PaintEventHandler(PaintProgramGraph), 0);
            histogramPanel = NewPreview(panelProgramPoints, new PaintEventHandler(PaintImageCanvas), 0);
            HistogramPreview = NewPreview(panelHistogram, new PaintEventHandler(PaintHistogram), 0);
            OverlayPreview = NewPreview(panelEvfHistogram, new PaintEventHandler(PaintLiveHistogram), 0);
            // Only the two large previews take mouse down, move and up, which the zoom-rectangle
            // handling in OnEvfImage depends on through isDragging.
            foreach (PreviewPanel panel in new PreviewPanel[] { MainPreview, SecondaryPreview })
            {
                panel.MouseDown += new MouseEventHandler(OnPreviewMouseEnter);
                panel.MouseMove += new MouseEventHandler(OnPreviewDrag);
                panel.MouseUp += new MouseEventHandler(OnPreviewMouseDown);
            }
            // The timeline draws its program onto the LivePreview panel made just above.
            ProgramTracker = new TimelapseTimeline(LivePreview);

            rampPlan = new global::AutoRamp.AutoRampSettingsPanel();
            rampSettings = new global::AutoRamp.AutoRampIntervalPanel();
            dollyPanel = new TordeVex.MX2DollySettingsPanel();
            apiSettings = new global::MX3Controls.Mx3MasterPanel();
            luminanceSettings = new global::AutoRamp.PanTiltSettingsPanel();
            scriptSettings = new global::MX3Controls.TB3MasterPanel();
            cameraList = new global::AutoRampUi.DebugPanel();
            // The ramp settings panel reports its changes to the interval panel.
            rampPlan.settingsListener = rampSettings;
            rampPlan.EnableAutoRampHDR = AppOptions.autorampOpts.EnableAutoRampHDR;
            luminanceSettings.OwnerForm = this;
            apiSettings.parentForm = this;
            scriptSettings.ParentForm = this;
            // A top of 24 leaves room for the tab's own check boxes, while the interval panel
            // fills its tab from 0.
            AddPanel(rampPlan, tabPageAutoRamp, 24);
            AddPanel(rampSettings, tabPageAutoRampInterval, 0);
            AddPanel(dollyPanel, tabPageDolly, 24);
            AddPanel(luminanceSettings, tabPagePanTilt, 24);
            // The two master panels are not added to a tab here; they only copy the dolly panel's
            // placement, so they fit the same place when shown.
            apiSettings.Bounds = scriptSettings.Bounds = dollyPanel.Bounds;
            apiSettings.Anchor = scriptSettings.Anchor = dollyPanel.Anchor;

            // This runs after every panel exists, because its callbacks update them. If the window
            // handle is not yet created, the first scan waits for the Shown handler.
            InitializeCameraApi();

            // The controllers' start, stop and status callbacks are replaced with these. Captures
            // from either controller go to OnMasterCapture, and status changes from either go to
            // UpdateDollyTabsAsync.
            AppOptions.dollyOpts.OnMX3MasterStart = new DollyOptions.StringDelegate(StartMx3Master);
            AppOptions.dollyOpts.OnMX3MasterStop = new DollyOptions.StringDelegate(StopMx3Master);
            AppOptions.dollyOpts.OnMX3StatusChanged = new DollyOptions.StringDelegate(UpdateDollyTabsAsync);
            AppOptions.dollyOpts.OnConnectionChanged = new DollyOptions.StringDelegate(apiSettings.RefreshUi);
            AppOptions.panTiltOpts.OnTB3MasterStart = new PanTiltOptions.MessageHandler(StartTb3Master);
            AppOptions.panTiltOpts.OnTB3MasterStop = new PanTiltOptions.MessageHandler(StopTb3Master);
            AppOptions.panTiltOpts.OnTB3StatusChanged = new PanTiltOptions.MessageHandler(UpdateDollyTabsAsync);
            AppOptions.dollyOpts.OnMX3Capture = new DollyOptions.StringDelegate(OnMasterCapture);
            AppOptions.panTiltOpts.OnTB3Capture = new PanTiltOptions.MessageHandler(OnMasterCapture);
            // This one is added with += and the controller responses below likewise, so handlers
            // already joined stay joined.
            AppOptions.phidgetOpts.OnInputChanged += new PhidgetOptions.StringDelegate(OnPhidgetInputChanged);
            // External bulb exposures are timed by the MX2/MX3 or, as the secondary controller, the TB3.
            global::CameraControl.CameraController.PrimaryExternalBulb = new global::CameraControl.CameraController.ExternalBulbHandler(AppOptions.dollyOpts.BulbShutter);
            global::CameraControl.CameraController.SecondaryExternalBulb = new global::CameraControl.CameraController.ExternalBulbHandler(AppOptions.panTiltOpts.SendBulbExposure);
            // Responses from either controller reach OnExternalBulbResponse, which matches the
            // bulb handlers set just above.
            AppOptions.dollyOpts.OnResponseReceived += new DollyOptions.StringDelegate(OnExternalBulbResponse);
            AppOptions.panTiltOpts.OnResponseReceived += new PanTiltOptions.MessageHandler(OnExternalBulbResponse);

            helperService = new System.Windows.Forms.Timer();
            // 60000 ms is one minute. A Windows Forms timer ticks on the UI thread, so
            // OnScheduleTimerElapsed may touch controls directly.
            helperService.Interval = 60000;
            helperService.Tick += new EventHandler(OnScheduleTimerElapsed);
            helperService.Start();

            // The most recent project opens only if its file still exists. If it does not, or if
            // opening leaves project null, a new project is made, because scans and connections
            // require a project.
            if (AppOptions.mainOpts.RecentFileCount() > 0 && File.Exists(AppOptions.mainOpts.GetRecentFile(0)))
                OpenProject(AppOptions.mainOpts.GetRecentFile(0));
            if (project == null)
                CreateNewProject();

            // Any failure while reading the saved settings leaves the designer's size, place and
            // state.
            try
            {
                ValsaRo.Properties.Settings settings = ValsaRo.Properties.Settings.Default;
                // A saved size smaller than MinimumSize, for example 0×0 when nothing was saved,
                // is ignored. The location is applied only together with the size.
                if (settings.MySize.Width >= MinimumSize.Width && settings.MySize.Height >= MinimumSize.Height)
                {
                    Size = settings.MySize;
                    Location = settings.MyLoc;
                }
                // A window saved as minimized opens in its designer state, so it does not start
                // out of sight.
                if (settings.MyState != FormWindowState.Minimized)
                    WindowState = settings.MyState;
                StatusWindowHost.WindowLocation = settings.SplashLoc;
                StatusWindowHost.WindowSize = settings.SplashSize;
            }
            catch (Exception)
            {
            }
            Text = executingAssembly.GetName().Name;
            // The scan waits until the window is shown, because its results are delivered with
            // BeginInvoke, which needs the handle.
            Shown += delegate { ScanForCameras(true); };
            // The splash goes away only after all startup work is done.
            SplashForm.Dismiss();
        }

        /// <summary>
        /// A preview panel in the place of a designer placeholder, numbered by its Tag.
        /// </summary>
        private PreviewPanel NewPreview(Panel placeholder, PaintEventHandler paint, int index)
        {
            // The parent is cast with "as", so it is null when the placeholder's parent is not a
            // Panel. Tag carries the index.
            PreviewPanel panel = new PreviewPanel(placeholder, placeholder.Parent as Panel);
            panel.Tag = index;
            panel.Paint += paint;
            return panel;
        }

        /// <summary>A panel in a tab, below the tab's own check boxes at the top.</summary>
        private static void AddPanel(UserControl panel, TabPage tab, int top)
        {
            // The panel fills the tab below top. For example, a 400×300 client area with top 24
            // gives Rectangle(0, 24, 400, 276). Anchoring on all four sides keeps it filling the
            // tab when the tab resizes.
            panel.Bounds = new Rectangle(0, top, tab.ClientSize.Width, tab.ClientSize.Height - top);
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tab.Controls.Add(panel);
        }

        #region Camera API

        /// <summary>
        /// Creates the SDK of the chosen group and the command queue that scans and connects
        /// cameras, and joins their results to the window.
        /// </summary>
        private void InitializeCameraApi()
        {
            // Group 3 uses EdsdkApi, and every other group uses the CameraSdk2 controller.
            if (AppOptions.mainOpts.ApiGroup == 3)
                CameraSet2 = new global::CameraSdk.EdsdkApi();
            else
                CameraSet2 = new global::CameraSdk2.CameraController();
            CameraSdkVersion = CameraSet2.SdkVersion;
            // ShowWatermark is static, so it applies to every camera until the product license is
            // activated.
            CameraList.ShowWatermark = !productLicense.WasActivated();
            // The handler is static and stays joined across group changes, so it is joined once.
            CameraList.OnCameraAdded -= new global::Aperture.ShutdownHandler(OnCameraAdded);
            CameraList.OnCameraAdded += new global::Aperture.ShutdownHandler(OnCameraAdded);
            // The queue gets this form and the SDK. Every handler below must be set before the
            // first scan, or its results are lost.
            cameraManager = new global::CameraControl.CameraController(this, CameraSet2);
            cameraManager.cameraListHandler = new global::CameraControl.CameraController.CameraListHandler(PopulateCameraList);
            cameraManager.connectHandler = new global::CameraControl.CameraController.ConnectHandler(OnCameraConnected);
            cameraManager.disconnectHandler = new global::CameraControl.CameraController.DisconnectHandler(OnCameraDisconnected);
            cameraManager.connectionErrorHandler = new global::CameraControl.CameraController.ErrorHandler(OnConnectionError);
            cameraManager.errorHandler = new global::CameraControl.CameraController.ErrorHandler(LogCameraError);
            cameraManager.messageErrorHandler = new global::CameraControl.CameraController.ErrorHandler(LogCameraState);
            CameraList.SetProgressHandler(new global::CameraSdk.OpenHandler(OnDownloadProgress));
            // Every downloaded file is named through ResolveImagePathName.
            CameraSet2.SetFileNameResolver(new CameraList.FileNameResolver(ResolveImagePathName));
            // Results come back to the window, so a scan waits for its handle.
            if (IsHandleCreated)
                ScanForCameras(true);
        }

        /// <summary>
        /// Called when the SDK reports a new camera. The rescan is moved onto the UI thread, and
        /// the exception BeginInvoke raises while the form has no handle is ignored.
        /// </summary>
        private void OnCameraAdded(global::Events.ShutterSetting setting)
        {
            try
            {
                BeginInvoke(new ThreadStart(delegate { ScanForCameras(true); }));
            }
            catch (Exception)
            {
            }
        }

        private void OnDownloadProgress(CameraControl camera, global::CameraControls.ProgressEventArgs e)
        {
            try
            {
                // ProgressBar.Value throws outside 0 to 100, so the percentage is clamped; for
                // example 105 becomes 100 and -1 becomes 0.
                BeginInvoke(new ThreadStart(delegate { toolStripProgressBar.Value = Math.Max(0, Math.Min(100, e.PercentComplete)); }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Names each downloaded image after the project's capture settings.
        /// </summary>
        private string ResolveImagePathName(string fileName, uint groupId, CameraControl camera)
        {
            // Without a project, the name the SDK gave is kept.
            if (project == null)
                return fileName;
            // The project's capture settings produce the name, from the SDK's file name, the group
            // id and the camera.
            return project.Capture.IssueNextImagePathName(fileName, groupId, camera);
        }

        private bool CanScanForCameras()
        {
            // A scan needs the queue, a project and no connection in progress.
            return cameraManager != null && project != null && pendingConnection == null;
        }

        /// <summary>A connection that failed no longer holds back the scans.</summary>
        private void OnConnectionError(CameraControl camera, string message, string detail, Exception exception)
        {
            // This is cleared before logging, so scans can run again even if logging throws.
            pendingConnection = null;
            LogCameraError(camera, message, detail, exception);
        }

        private CameraList.CameraInfo GetPendingConnection()
        {
            return pendingConnection;
        }

        /// <summary>
        /// A matched camera is opened and joined: its events reach the window, its downloads are
        /// named by the project, and it is shown.
        /// </summary>
        private void OnCameraConnected(CameraList sdk, CameraList.CameraInfo info)
        {
            // This is cleared first, so a Connect that fails and returns below still lets scans
            // resume.
            pendingConnection = null;
            CameraControl camera = new CameraControl(sdk, info);
            try
            {
                // The API group is passed on, so the camera connects in the same way the SDK was
                // chosen.
                camera.Connect(info.cameraHandle, this, AppOptions.mainOpts.ApiGroup);
            }
            catch (Exception ex)
            {
                ReportException(string.Format("Can't connect {0}", info.DisplayName), ex);
                return;
            }
            // The camera's own queue reports errors and disconnects to the same methods as
            // cameraManager.
            camera.shutterController.errorHandler = new global::CameraControl.CameraController.ErrorHandler(LogCameraError);
            camera.shutterController.messageErrorHandler = new global::CameraControl.CameraController.ErrorHandler(LogCameraState);
            camera.shutterController.disconnectHandler = new global::CameraControl.CameraController.DisconnectHandler(OnCameraDisconnected);
            camera.shutterController.newestFileHandler = new global::CameraControl.CameraController.NewestFileHandler(OnNewestFile);
            // These events are moved onto the UI thread with BeginInvoke, while the bulb,
            // exposure-time and item-created handlers below are called directly.
            camera.OnShutdown += delegate(CameraControl c, global::CameraSdk.SettingBase e) { BeginInvoke(new ThreadStart(delegate { OnCameraShutdown(c, (global::CameraSdk.ShutdownEventArgs)e); })); };
            camera.OnCaptureError += delegate(CameraControl c, global::CameraControl2.CaptureErrorEventArgs e) { BeginInvoke(new ThreadStart(delegate { OnCaptureError(c, e); })); };
            camera.OnControllerEvent += delegate(CameraControl c, global::CameraControl2.TextEventArgs e) { BeginInvoke(new ThreadStart(delegate { OnCameraShutdown(c, e); })); };
            camera.OnBulbEvent += new global::Aperture.FailureHandler(HandleBulbEvent);
            camera.OnBulbExposureTime += new global::CameraControl.RequestHandler(HandleExposureEvent);
            camera.OnNewItemCreated += new global::AutoFocusEvents.ErrorHandler(HandleItemCreated);
            camera.OnNewEvfImage += delegate(CameraControl c, global::Events.ItemCreatedEvent e) { BeginInvoke(new ThreadStart(delegate { OnEvfImage(c, e); })); };
            camera.OnLiveViewEvent += delegate(CameraControl c, global::CameraControls.LiveViewEventArgs e) { BeginInvoke(new ThreadStart(delegate { if (e.Started) OnLiveViewStarted(); else OnLiveViewStopped(); })); };
            // When a shared shutter was chosen earlier by ShowCameraDevice, every new camera uses
            // it; otherwise the camera keeps its own.
            camera.shutter = cameraShutter != null ? cameraShutter : camera.shutter;
            camera.timelapse = project.timelapseTimer;
            // DisconnectCamera removes this same subscription. Delegates to the same method on the
            // same target compare equal, so the -= there takes it off.
            project.timelapseTimer.TickElapsed += new global::Events.TimelapseScheduler.TimelapseTickHandler(camera.OnTimelapseTick);
            camera.Engaged = true;
            sessionHistory.AddCamera(camera.FullName());
            DisplayItem item = new DisplayItem(camera);
            // Editors are built before they are bound, and both happen before
            // propertyResultHandler is set, so every property result finds an editor.
            BuildPropertyEditors(item);
            BindPropertyEditors(item);
            camera.propertyResultHandler = new global::CameraControl.CameraController.PropertyResultHandler(OnPropertyResult);
            ImageList.Add(item);
            AppendLog(string.Format("{0} connected", camera.GetName()));
            // The first camera connected becomes the selected one.
            if (SelectedImage == null)
                SelectDisplayItem(item);
            RebuildCameraMenu();
            UpdateCameraStatus();
            updateControl();
            // A camera that is neither an EOS1Series1 nor a known EOS model gets a warning.
            if (!camera.cameraModel.IsEOS1Series1 && camera.cameraModel.eosModel == CameraModel.EOSModel.EOS_Unknown)
                ShowUnknownCameraWarning();
        }

        /// <summary>
        /// Makes an editor for each of the camera's control and setup properties: a choice for the
        /// option properties, text for the other writable ones, a display for the rest.
        /// </summary>
        private void BuildPropertyEditors(DisplayItem item)
        {
            // Control properties go into PanList and setup properties into FrameList, which are
            // the two lists the binding and OnPropertyResult walk.
            CameraModel model = item.Device.cameraModel;
            AddPropertyEditors(item.Device, model.controlProperties, item.PanList);
            AddPropertyEditors(item.Device, model.setupProperties, item.FrameList);
        }

        /// <summary>Shows each property's name and value in its editor.</summary>
        private void BindPropertyEditors(DisplayItem item)
        {
            foreach (ArrayList editors in new ArrayList[] { item.PanList, item.FrameList })
                foreach (UserControl editor in editors)
                    BindPropertyEditor(editor);
        }

        private void BindPropertyEditor(UserControl editor)
        {
            // Each editor's Tag must hold its CameraProperty, because the editor type chosen in
            // AddPropertyEditors decides which branch applies.
            CameraControl2.CameraProperty property = (CameraControl2.CameraProperty)editor.Tag;
            if (editor is PropertyDisplay)
                ((PropertyDisplay)editor).BindItem(property);
            else if (editor is PropertyStringEditor)
            {
                PropertyStringEditor text = (PropertyStringEditor)editor;
                // A text editor that has focus is skipped, so a value the user is typing is not
                // overwritten. IsEditing is set while binding.
                if (text.ContainsFocus) return;
                text.IsEditing = true;
                text.BindItem(property);
                text.IsEditing = false;
            }
            else
            {
                // Every other editor is a SettingEditor, and its property is an OptionProperty, as
                // AddPropertyEditors guarantees.
                SettingEditor setting = (SettingEditor)editor;
                global::CameraControl.OptionProperty option = (global::CameraControl.OptionProperty)property;
                setting.LabelName.Text = property.Name;
                setting.LabelValue.Text = property.StrValue;
                // The option list is locked while it is read, so it cannot change between the
                // count test and the loops.
                lock (option.OptionValues)
                {
                    // The choices are refilled only when their count differs, so an unchanged list
                    // keeps its items and its selection.
                    if (setting.ComboBoxValue.Items.Count != option.OptionValues.Count)
                    {
                        setting.ComboBoxValue.Items.Clear();
                        foreach (string name in option.OptionValues.Keys)
                            setting.ComboBoxValue.Items.Add(name);
                    }
                    // The entry whose value equals IntValue is selected, but not while the list is
                    // dropped down. For example, if IntValue is 5 and entry "B" maps to 5, "B" is
                    // selected.
                    foreach (System.Collections.Generic.KeyValuePair<string, int> choice in option.OptionValues)
                        if ((uint)choice.Value == option.IntValue && !setting.ComboBoxValue.DroppedDown)
                            setting.ComboBoxValue.SelectedItem = choice.Key;
                }
            }
        }

        /// <summary>A property read from or written to a camera: its editor shows the new value.</summary>
        private void OnPropertyResult(CameraControl2.CameraProperty property)
        {
            // Editors are found by reference equality between Tag and the property, across the
            // editors of every connected camera.
            foreach (DisplayItem item in ImageList)
                foreach (ArrayList editors in new ArrayList[] { item.PanList, item.FrameList })
                    foreach (UserControl editor in editors)
                        if (editor.Tag == property)
                            BindPropertyEditor(editor);
            ShowBodyProperties();
        }

        /// <summary>The PropertiesDebug tab, while it is open: the selected camera's control and setup properties.</summary>
        private void ShowBodyProperties()
        {
            // The text is rebuilt only while the debug tab is open and a camera is selected.
            if (SelectedImage == null || tabControlProperties.SelectedTab != tabPagePropertiesDebug) return;
            textBoxBodyProperties.Text = SelectedImage.Device.BuildControlSummary() + Environment.NewLine + SelectedImage.Device.SetupPropertiesAsString();
        }

        private void AddPropertyEditors(CameraControl camera, ArrayList properties, ArrayList editors)
        {
            // A model without this list gets no editors.
            if (properties == null) return;
            foreach (CameraControl2.CameraProperty property in properties)
            {
                UserControl editor;
                global::CameraControl.OptionProperty option = property as global::CameraControl.OptionProperty;
                // Writable option properties get a SettingEditor, other writable ones a
                // PropertyStringEditor, and read-only ones a PropertyDisplay.
                if (!property.ReadOnly && option != null)
                    editor = new SettingEditor(property.ID, camera, option.Type, property);
                else if (!property.ReadOnly)
                    editor = new PropertyStringEditor(property.ID, camera, null, property);
                else
                    editor = new PropertyDisplay(property.ID, camera, null, property);
                editors.Add(editor);
            }
        }

        private void DisconnectCamera(CameraControl camera)
        {
            // A null camera is ignored.
            if (camera == null) return;
            // The timer subscription is removed before disconnecting, so no timelapse tick reaches
            // a closed camera.
            if (project != null)
                project.timelapseTimer.TickElapsed -= new global::Events.TimelapseScheduler.TimelapseTickHandler(camera.OnTimelapseTick);
            // A failing Disconnect is reported, but the rest of the teardown still runs.
            try
            {
                camera.Disconnect();
            }
            catch (Exception ex)
            {
                ReportException(string.Format("Disconnecting {0}", camera.GetName()), ex);
            }
            cameraManager.DisconnectCamera(camera);
            // The camera's command queue ends its worker once the commands before it are done.
            if (camera.shutterController != null)
                camera.shutterController.Dispose();
            AppendLog(string.Format("{0} disconnected", camera.GetName()));
            DisplayItem item = FindDisplayItem(camera);
            if (item != null)
            {
                // RefreshStatusPanels runs while the item is still in ImageList and possibly still
                // selected.
                RefreshStatusPanels();
                ImageList.Remove(item);
                if (SelectedImage == item)
                    SelectedImage = ImageList.Count > 0 ? (DisplayItem)ImageList[0] : null;
            }
            RebuildCameraMenu();
            UpdateCameraStatus();
        }

        /// <summary>Disconnects a camera so that a scan can connect it or another one again.</summary>
        private void CloseCamera(CameraControl camera)
        {
            // The rescan right after the disconnect lets the same camera or another one connect.
            DisconnectCamera(camera);
            ScanForCameras(true);
        }

        /// <summary>Reads every property of the camera again.</summary>
        private void ReconnectCamera(CameraControl camera)
        {
            // Only a connected camera is re-read. Marking every property comes first, so
            // ReadPendingProperties reads them all.
            if (camera != null && camera.IsConnected())
            {
                camera.MarkAllForReading();
                camera.ReadPendingProperties();
                AppendLog(string.Format("{0} settings refreshed", camera.GetName()));
            }
        }

        private void SelectDisplayItem(DisplayItem item)
        {
            // A null item leaves the selection unchanged.
            if (item == null) return;
            // RefreshStatusPanels runs while the previous item is still selected.
            RefreshStatusPanels();
            SelectedImage = item;
            ShowCameraDevice(item.Device);
            SelectCameraInList(item.Device);
            RefreshCameraPanels();
            ShowImageInfo(item);
            InvalidatePreviews();
        }

        /// <summary>Shows the camera's shutter settings and statuses.</summary>
        private void ShowCameraDevice(CameraControl camera)
        {
            if (camera == null) return;
            // This shared shutter is the one OnCameraConnected gives to cameras connected later.
            cameraShutter = camera.shutter;
            rampPlan.camera = camera;
            rampPlan.project = project;
            rampPlan.options = AppOptions;
            rampPlan.Shutter = camera.shutter;
            SetDownloadStatus(camera.StatusText);
            SetRemainingStatus(camera.RemainingText);
            SetPendingStatus(camera.PendingText);
            SetConnectStatus(camera.IsConnected() ? string.Format("{0} connected", camera.GetName()) : "Not connected");
        }

        private void UpdateCameraStatus()
        {
            int connected = 0;
            foreach (DisplayItem item in ImageList)
                if (item.Device.IsConnected()) connected++;
            // The count is made plural except for exactly one; for example 1 gives "1 Camera" and
            // 0 gives "0 Cameras".
            SetCameraTotal(string.Format("{0} Camera{1}", connected, connected == 1 ? "" : "s"));
            if (SelectedImage != null)
            {
                CameraControl camera = SelectedImage.Device;
                CameraModel model = camera.cameraModel;
                if (model != null)
                {
                    string battery = "";
                    // The property with ID 8 supplies the battery text. If there are several, the
                    // last one wins, and with none the text stays empty.
                    foreach (CameraControl2.CameraProperty property in model.allProperties)
                        if (property.ID == 8) battery = property.DisplayString;
                    SetInfoStatusSafely(string.Format("Battery {0}, {1} shots", battery, camera.AvailableShots));
                }
                UpdateBusyStatus(camera);
            }
            else
                SetInfoStatusSafely("");
        }

        /// <summary>
        /// The text is ignored; each ping only refreshes the camera status.
        /// </summary>
        private void OnUiPing(string text)
        {
            UpdateCameraStatus();
        }

        private void OnCameraActive(CameraControl camera)
        {
            SetCameraStatus(camera, "Exposing");
        }

        private void OnEvfImage(CameraControl camera, global::Events.ItemCreatedEvent e)
        {
            DisplayItem item = FindDisplayItem(camera);
            if (item != null && e.Item != null)
            {
                // Every camera's live-view thumbnail is kept, but only the selected camera's frame
                // sets the zoom bounds.
                item.m_displayBitmap = e.Item.Thumbnail;
                // The zoom rectangle within the frame's coordinates, unless it is being dragged.
                if (item == SelectedImage && !isDragging && e.Item.Focus.size.width > 0)
                {
                    // ClipBounds comes from the Focus size and ImageBounds from the DriveMode
                    // bounds. A Focus width of 0 leaves both as they were.
                    ClipBounds = new Rectangle(0, 0, e.Item.Focus.size.width, e.Item.Focus.size.height);
                    ImageBounds = new Rectangle(e.Item.DriveMode.Bounds.x, e.Item.DriveMode.Bounds.y, e.Item.DriveMode.Bounds.width, e.Item.DriveMode.Bounds.height);
                }
                // Both live-view panels repaint from the new thumbnail.
                SecondaryPreview.Invalidate();
                OverlayPreview.Invalidate();
            }
        }

        #endregion
    }
}
