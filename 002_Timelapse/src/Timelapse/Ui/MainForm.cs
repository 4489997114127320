/*
 * Implements part of the main window of a camera tethering and timelapse program. It holds the
 * window's controls, preview panels, view and shortcut state, and the license flags that switch
 * pro features on or off. Program options live in the static AppOptions. InitializeOptions must
 * run before anything reads it: it builds the options path and calls LoadOptionsFile, and
 * SaveOptionsFile writes the options back when quitting. QuitApplication decides by project mode
 * whether to stop a running timelapse or go through FinishQuit, which prompts to save and then
 * shuts down the helper service. Other helpers show warning dialogs whose don't-show-again choices
 * are stored in AppOptions, and keep the connected-cameras combo box in step with camera state.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Diagnostics;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;

namespace Timelapse.Ui
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// XML namespace handed to every XmlSerializer that reads or writes the options file;
        /// InitializeOptions copies it into optionsNamespace. A file written under one namespace
        /// will not deserialize under another, and LoadOptionsFile then silently keeps defaults.
        /// </summary>
        private const string DefaultOptionsNamespace = "http://www.camera-options.example";
        string projectFileName;
        string projectFolder;
        string sessionFolder;
        private TordeVex.Project project;
        private string LastProjectFolder;

        /// <summary>
        /// Static, so it is shared by every MainForm instance; InitializeOptions only creates it
        /// while it is still null. The ProVersionEnabled setter and the warning dialogs dereference
        /// it without a null check, so it must be initialized before they run.
        /// </summary>
        public static PellaTo.Options AppOptions;

        public global::CameraSdk2.CameraController CameraSet2;

        TabPage shutterTab;

        private global::AutoRampUi.DebugPanel cameraList = null;
        private TalmeVio.CameraShutter cameraShutter = null;

        /// <summary>
        /// Number of cameras currently connected; QuitApplication only disconnects idle cameras
        /// when this is above zero.
        /// </summary>
        private int activeCameraCount;
        private int CameraEngageChecks;
        private int cameraCount;

        private PreviewPanel MainPreview;
        private PreviewPanel SecondaryPreview;
        private PreviewPanel HistogramPreview;
        private PreviewPanel OverlayPreview;
        private PreviewPanel previewTimer;
        private PreviewPanel logTimer;
        private PreviewPanel LivePreview;
        private PreviewPanel histogramPanel;
        private TimelapseTimeline ProgramTracker;

        /// <summary>
        /// Set once ShowSettingsTab has added tabPageProgram, so a second call does not add the
        /// same page again.
        /// </summary>
        private bool settingsTabAdded;
        private PanelGrid ExpandedPanel;
        private PanelGrid ExpandedPanelB;

        private bool updatingControls;
        /// <summary>
        /// When true, DisableShutterWarning, ShowUnknownCameraWarning and ShowLiveViewWarning do
        /// nothing at all.
        /// </summary>
        private bool suppressWarnings;
        private global::StatusMonitor.StatusSplashForm exposureController = null;

        private OperatingSystem operatingSystem;

        private ValsaRo.SessionHistory sessionHistory = null;

        private bool isTimelapseRunning = false;
        private bool isConnecting = false;
        private bool isCameraBusy = false;

        bool proVersionEnabled = false;
        /// <summary>
        /// Setting this fans the flag out to the stored options, the shutter class's static pro
        /// flag, the notification option and, if a project is loaded, the project's notifier.
        /// </summary>
        public bool ProVersionEnabled
        {
            get { return proVersionEnabled; }
            set 
            { 
                proVersionEnabled = value;
                AppOptions.mainOpts.ProVersionEnabled = proVersionEnabled;
                TalmeVio.CameraShutter.proShutterEnabled = proVersionEnabled;

                AppOptions.communicationOpts.NotificationEnabled = proVersionEnabled;
                // The project can still be null when the setter runs, for example from
                // CheckActivation before any project is opened.
                if (project != null) project.Notify.NotificationEnabled = proVersionEnabled;
                // customShutterEnabled is set to true on both enabling and disabling, unlike the
                // other targets, which follow value.
                TalmeVio.CameraShutter.customShutterEnabled = true;
            }
        }

        private global::AutoRamp.AutoRampSettingsPanel rampPlan = null;
        private global::AutoRamp.AutoRampIntervalPanel rampSettings = null;

        private TordeVex.MX2DollySettingsPanel dollyPanel;
        private global::MX3Controls.Mx3MasterPanel apiSettings;

        /// <summary>
        /// Pro features are enabled while the trial license is valid, the product license is valid,
        /// or an activation is pending; otherwise they are disabled. For example, an expired trial,
        /// an invalid product license and no pending activation give false. The setter pushes the
        /// result to all dependent flags, and the method returns it.
        /// </summary>
        public bool CheckActivation(bool refresh)
        {
            // The stored "was activated" flags are ORed with the current license state, so once
            // either becomes true it stays true in the options even if the license later reports
            // otherwise.
            AppOptions.mainOpts.TrialWasActivated = trialLicense.WasActivated() || AppOptions.mainOpts.TrialWasActivated;
            AppOptions.mainOpts.ProductWasActivated = productLicense.WasActivated() || AppOptions.mainOpts.ProductWasActivated;
            if (trialLicense.IsValid() || productLicense.IsValid() || activationPending)
            {
                ProVersionEnabled = true;
            }
            else
            {
                ProVersionEnabled = false;
            }
            return ProVersionEnabled;
        }

        /// <summary>
        /// The watermark depends only on whether the product license was ever activated, so a valid
        /// trial alone still shows it. The method returns true in every case.
        /// </summary>
        private bool ApplyLicenseRestrictions()
        {
            global::CameraSdk2.CameraController.ShowWatermark = !productLicense.WasActivated();
            return true;
        }

        global::AutoRamp.PanTiltSettingsPanel luminanceSettings;

        global::MX3Controls.TB3MasterPanel scriptSettings = null;


        private bool isDirty;
        private EventWaitHandle ShutterEvent;
        private EventWaitHandle BeginSessionEvent;

        private Assembly executingAssembly;

        private NameValueCollection commandLineArgs;

        /// <summary>
        /// Counts as a valid license in CheckActivation, so pro features stay enabled while this is
        /// true.
        /// </summary>
        private bool activationPending;
        /// <summary>
        /// optionsFolder, optionsFile and optionsNamespace are only filled by InitializeOptions;
        /// LoadOptionsFile and SaveOptionsFile rely on them.
        /// </summary>
        private string optionsFolder;
        private string optionsFile;
        private string optionsNamespace;

        private System.Collections.ArrayList cameraNames;
        /// <summary>
        /// Untyped list; FindDisplayItem casts each element to DisplayItem in its foreach, so any
        /// other element type throws InvalidCastException there.
        /// </summary>
        private System.Collections.ArrayList ImageList;

        private DisplayItem SelectedImage;

        private string lastMessage;
        private string lastError;

        private EventWaitHandle captureSignal;

        private static System.DateTime lastActivity;

        private bool isShuttingDown;
        private static bool isQuitting = false;
        private static bool idleSavePending = false;

        private string desiredMode;
        private string currentMode;
        private float OffsetX;
        private float OffsetY;
        private float ZoomFactor;
        private float ScaleX;
        private float ScaleY;
        private System.Drawing.Rectangle ImageBounds;
        private System.Drawing.Rectangle ClipBounds;
        private bool isDragging;
        private System.Drawing.Point dragStart;
        private System.Drawing.Point dragCurrent;
        private Keys shortcutStartKey;
        private Keys shortcutStopKey;
        private Keys shortcutShootKey;
        private Keys shortcutPauseKey;
        private Keys shortcutPreviewKey;
        private Keys shortcutSettingsKey;
        private Keys shortcutLiveViewKey;
        private Keys shortcutFocusKey;
        private Keys shortcutMenuKey;
        private Keys shortcutExitKey;
        private Keys shortcutHelpKey;
        private string titleText;
        private string statusText;

        private System.ComponentModel.IContainer components;
        private ComboBox comboBoxTethered;
        private Button buttonScanForCameras;
        private GroupBox groupBoxCameraCapture;
        private Button buttonConnect;
        private Button buttonDisconnect;
        private Button buttonShutter;
        private Button buttonRefreshSettings;
        private GroupBox groupBoxCameraSettings;
        private TabControl tabControlMain;
        private TabPage tabPageSettingsSetup;
        private TabPage tabPageSettingsControl;
        private FlowLayoutPanel flowLayoutPanelSettingsSetup;
        private FlowLayoutPanel flowLayoutPanelSettingsControl;
        private ComboBox comboBoxCamerasConnected;
        private Button buttonReleaseAll;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem trialLicenseToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private TextBox textBoxCameraStorage;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem loadToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem recentProjectsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem exitToolStripMenuItem;
        private SaveFileDialog SaveProjectDialog;
        private OpenFileDialog OpenProjectDialog;
        private ToolStripMenuItem projectSettingsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private Button buttonStartTimelapse;
        private NumericUpDown numericUpDownIntervalSeconds;
        private Button buttonStopTimelapse;
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel labelTime;
        private System.Windows.Forms.Timer uiTimer;
        private Button buttonRelease;
        private ToolStripProgressBar toolStripProgressBar;
        private Button buttonSaveSessionLog;
        private Button buttonClearSessionLog;
        private TextBox textBoxSessionLog;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem cameraToolStripMenuItem;
        private ToolStripMenuItem profileToolStripMenuItem;
        private TabControl tabControlProperties;
        private TabPage tabPagePropertiesDebug;
        private TextBox textBoxBodyProperties;
        private TabPage tabPageImages;
        private TabPage historyTab;
        private StatusStrip statusStripImages;
        private GroupBox groupBoxCameras;
        private TabControl tabControl1;
        private TabPage tabPageTethered;
        private TabPage tabPageConnected;
        private TabPage tabPageSelected;
        private TabPage tabPageTimelapse;
        private SplitContainer splitContainerMain;
        private SplitContainer splitContainerMainLeft;
        private Panel panelImage;
        private Panel panelImageBackground;
        private Panel panelImageInfo;
        private Panel panelHistogram;
        private CheckBox checkBoxShowImageInfo;
        private Panel panelHistogramBackground;
        private CheckBox checkBoxShowImageHistogram;
        private Panel panelImageControls;
        private Label labelImageTitle;
        private Label labelImageInfoLine1;
        private Label labelImageInfoLine3;
        private Label labelImageInfoLine2;
        private TabPage tabPageLiveView;
        private Panel panelEvfImageBackground;
        private Panel panelEvfImage;
        private Panel panelEvfHistogramBackground;
        private Panel panelEvfHistogram;
        private Panel panelEvfImageInfo;
        private Panel panelEvfControls;
        private NumericUpDown numericUpDownFocusCount;
        private NumericUpDown numericUpDownLiveViewInterval;
        private Button buttonLiveViewStart;
        private CheckBox checkBoxFocusCount;
        private Button buttonLiveViewStop;
        private Button buttonFocusNearest;
        private Button buttonFocusNear;
        private Button buttonFocusFarthest;
        private Button buttonFocusNearer;
        private Button buttonFocusFar;
        private Button buttonFocusFarther;
        private Label labelEvfImageTvAv;
        private CheckBox checkBoxShowEvfInfo;
        private CheckBox checkBoxShowEvfHistogram;
        private RadioButton radioButtonEvfZoom5x;
        private RadioButton radioButtonEvfZoomFit;
        private CheckBox checkBoxLiveViewAf;
        private GroupBox groupBoxEvfManualFocus;
        private ToolTip helpToolTip;
        private CheckBox checkBoxLiveViewRecord;
        private Label labelEvfImageInfoLine3;
        private Label labelEvfImageInfoLine2;
        private Label labelEvfImageInfoLine1;
        private Label labelEvfHistogramTitle;
        private Label labelHistogramTitle;
        private GroupBox groupBoxEvfZoom;
        private GroupBox groupBoxEvfAutoFocus;
        private Label label2;
        private GroupBox groupBoxEvfControl;
        private Button buttonStorageFindNewestFile;
        private Button buttonStorageRefresh;
        private Label labelImageInfoLine4;
        private TabPage tabPageSessionLog;
        private GroupBox groupBox2;
        private RadioButton radioButtonReleaseBulb;
        private RadioButton radioButtonReleaseSingle;
        private RadioButton radioButtonReleaseWB;
        private RadioButton radioButtonReleaseAutoBracket;
        private Label label4;
        private NumericUpDown numericUpDownHoldDuration;
        private RadioButton radioButtonReleaseContinuous;
        private Label label3;
        private NumericUpDown numericUpDownBulbDuration;
        private Button buttonReleaseStop;
        private GroupBox groupBoxProgram;
        private GroupBox groupBoxManual;
        private Button buttonProgramPause;
        private Button buttonProgramEnd;
        private Button buttonProgramBegin;
        private Label labelBatteryStatus;
        private GroupBox groupBoxInterval;
        private Label captureTime;
        private Button buttonStorageDebugSave;
        private Button buttonPropertiesDebugSave;
        private ToolStripStatusLabel captureInfo;
        private ToolStripStatusLabel apiMessage;
        private ToolStripStatusLabel apiError;
        private ToolStripStatusLabel cameraError;
        private ToolStripStatusLabel cameraMessage;
        private Button buttonTestStorage;
        private Button buttonTestLast;
        private Label labelImageName;
        private ToolStripStatusLabel gpsStatusLabel;
        private ToolStripDropDownButton toolStripDropDownButtonCameras;
        private ToolStripMenuItem toolStripMenuItem1;
        private Label labelTimeLapseTiming;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label labelIntervalTimeSpan;
        private NumericUpDown numericUpDownIntervalMinutes;
        private NumericUpDown numericUpDownIntervalHours;
        private ToolStripStatusLabel taskInfo;
        private ToolStripStatusLabel cameraBulbTime;
        private Label labelAvailableShots;
        private Label labelEvfImageName;
        private Button buttonDisengage;
        private Button buttonEngage;
        private Button buttonProgramResume;
        private RadioButton radioButtonReleaseHDR;
        private RadioButton radioButtonReleaseExpBracket;
        private Label label1;
        private NumericUpDown numericUpDownLiveDuration;
        private RadioButton radioButtonReleaseLiveCapture;
        private TabPage tabPageMoviePreview;
        private Panel panelCameraShutter;
        private Panel panelCameraTimelapse;
        private Panel panelCameraConnected;
        private Panel panelCameraTethered;
        private ToolStripMenuItem groupToolStripMenuItem;
        private CheckBox checkBoxShowImageAllCameras;
        private Panel panelImageMain;
        private Panel panelEvfImageMain;
        private Panel panelEvfOperate;
        private CheckBox checkBoxShowEvfImageAllCameras;
        private ToolStripStatusLabel cameraDownloadStatus;
        private Panel panelMovieMain;
        private Panel panelMovieImage;
        private Panel panelMovieOperate;
        private RadioButton radioButtonMoviePause;
        private RadioButton radioButtonMoviePlay;
        private System.Windows.Forms.Timer frameTimer;
        private CheckBox checkBoxShowMovieHistogram;
        private CheckBox checkBoxShowMovieInfo;
        private Panel panelMovieImageInfo;
        private Label labelMovieImageInfoLine1;
        private Panel panelMovieHistogramBackground;
        private Label labelMovieHistogramTitle;
        private Panel panelMovieHistogram;
        private Panel panelMovieBackground;
        private Label labelMovieTitle;
        private TrackBar trackBarMoviePreview;
        private RadioButton radioButtonMovieMonitor;
        private CheckBox checkBoxMovieDeInterleave;
        private Button buttonMovieClearPrior;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCapture;
        private ToolStripMenuItem productLicenseToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private Button buttonMovieClearAll;
        private ToolStripMenuItem visitWebsiteToolStripMenuItem;
        private ToolStripMenuItem contactSupportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private Button buttonImagesBeginNewSession;
        private Button buttonLiveviewBeginNewSession;
        private Button buttonPlayPause;
        private CheckBox checkBoxShowImageGuides;
        private TabPage tabPageAutoRamp;
        private CheckBox checkBoxAutoRampActive;
        private CheckBox checkBoxShowMovieGraph;
        private ToolStripMenuItem autoRampTestToolStripMenuItem;
        private CheckBox checkBoxLogScaleHistogram;
        private ToolStripMenuItem resizeToolStripMenuItem;
        private Button buttonMonitor;
        private Label labelBulb;
        private TabPage tabPageDolly;
        private CheckBox checkBoxDollyActive;
        private TabPage tabPageProgram;
        private Panel panelProgramMain;
        private Panel panelProgramBackground;
        private Panel panelProgram;
        private Panel panelProgramPointsBackground;
        private Panel panelProgramInfo;
        private Panel panelProgramControls;
        private Label labelProgramPanelTitle1;
        private Panel panelProgramPoints;
        private Label label9;
        private Label labelProgramInfoLine2;
        private Label labelProgramInfoLine1;
        private Label label10;
        private NumericUpDown numericUpDownSceneEVDaylight;
        private GroupBox groupBox1;
        private RadioButton radioButtonGraphLuminance;
        private RadioButton radioButtonGraphExposure;
        private RadioButton radioButtonInterval;
        private Button buttonProgramPlanMakeScript;
        private Label labelProgramPlanLegend1;
        private Label labelProgramPlanLegend2;
        private Label labelProgramPanelTitle2;
        private CheckBox checkBoxProgramPanelAddRemoveND;
        private Label labelProgramInfoLine3;
        private GroupBox groupBox4;
        private Label label8;
        private NumericUpDown numericUpDownSceneEVNight;
        private GroupBox groupBox3;
        private Button buttonRecalcProgramPlan;
        private RadioButton radioButtonGraphColorTemp;
        private CheckBox checkBoxFollowAutoRampScript;
        private Label label11;
        private NumericUpDown numericUpDownMinimumDownloadTime;
        private Label label12;
        private NumericUpDown numericUpDownScriptEVSpeed;
        private Button buttonSceneEVReset;
        private Button buttonSceneEVCompare;
        private ToolStripMenuItem imageLogFstopsToolStripMenuItem;
        private ToolStripMenuItem loadImageLogToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker backgroundWorkerTimelapse;
        private TabPage tabPageAutoRampInterval;
        private Button buttonSaveControlSettings;
        private Button buttonLoadControlSettings;
        private Label labelFEV;
        private CheckBox imageOptionCheckBox;
        private TabPage tabPagePanTilt;
        private CheckBox checkBoxPanTiltActive;
        private RadioButton radioButtonAperture;
        private RadioButton radioButtonISO;
        private System.ComponentModel.BackgroundWorker backgroundWorkerMonitorProperties;
        private Label labelMasterSlave;
        private Button buttonMasterSlave;
        private System.ComponentModel.BackgroundWorker idleSaveWorker;
        private Label label13;
        private NumericUpDown numericUpDownScriptEVPeriod;
        private Label label14;
        private NumericUpDown numericUpDownScriptEVCenter;
        private ToolStripMenuItem saveLogFilesToolStripMenuItem;
        private Button buttonDownloadImages;

        /// <summary>
        /// Looks for another process with the fixed name passed to GetProcessesByName and returns
        /// the first entry in that array whose Id differs from this process. It returns null when
        /// only this process, or none, carries that name.
        /// </summary>
        public static Process FindRunningInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();
            Process[] runningProcesses = Process.GetProcessesByName("ValsaRo");
            foreach (Process process in runningProcesses)
            {
                // Ignore the current process
                if (process.Id != currentProcess.Id)
                {
                    return process;
                }
            }
            return null;
        }

        private void InitializeStartupLog(string text)
        {
            // The folder is the common application data folder plus the executing assembly's name.
            // For an assembly named App, the file becomes
            // <CommonApplicationData>\App\App_Startup.txt.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + Assembly.GetExecutingAssembly().GetName().Name;

            if (!Directory.Exists(path))
            {
                // A failure to create the folder is swallowed, and SaveLogFile is still called
                // with the path below; whatever happens then depends on SaveLogFile.
                try { 
                    Directory.CreateDirectory(path);
                }
                catch(Exception) {
                    
                }
            }
            path = path + @"\" + Assembly.GetExecutingAssembly().GetName().Name + "_Startup.txt";
            SaveLogFile(path, text);
        }

        /// <summary>
        /// Returns the user's answer, or No when promptSave is false. Yes saves the project file
        /// before anything else. Any result other than Cancel then logs the close, saves the
        /// session log and image logs, and clears the changed flag. Cancel leaves everything
        /// untouched, so callers must check for it.
        /// </summary>
        private System.Windows.Forms.DialogResult CloseProject(bool promptSave)
        {
            DialogResult result = DialogResult.No;

            if (promptSave)
                result = PromptSaveChanges();

            if (result == DialogResult.Yes)
            {
                AppendLog("Saving the project file");
                SaveProjectFile(project.PathName);
            }

            if (result != DialogResult.Cancel)
            {
                AppendLog("ValsaRo closing");
                // The session log goes into the project's capture session folder; without a
                // project this step is skipped.
                if (project != null)
                    SaveSessionLog(project.Capture.sessionFolderPathName);
                // A null AppOptions is treated as "save logs"; only an explicit DontSaveImageLogs
                // setting skips them.
                if (AppOptions == null || !AppOptions.mainOpts.DontSaveImageLogs)
                    sessionHistory.SaveAllLogs(true);
                // Clearing changed keeps later save prompts from firing again for the same
                // project.
                if (project != null)
                    project.changed = false;
            }

            return result;
        }

        /// <summary>
        /// With no project it returns OK at once, without saving options. In Edit mode it marks the
        /// form as closing, stops the timelapse timer, disconnects idle cameras when any are
        /// active, and returns FinishQuit's result. In any other mode the timelapse is running:
        /// unless force is set and the end-timelapse prompt is enabled, it refuses with Cancel;
        /// otherwise it stops the timelapse and returns Yes without going through FinishQuit.
        /// </summary>
        private DialogResult QuitApplication(bool interactive, bool force)
        {
            DialogResult result = DialogResult.OK;

            if (project == null)
                result = DialogResult.OK;

            else
                if (project.Mode == TordeVex.Project.ProjectMode.Edit)
                {
                    AppendLog("Quitting");
                    isClosing = true;
                    // The project's timer is stopped before any camera is disconnected, so no
                    // timer tick runs against cameras being released.
                    project.timelapseTimer.Stop();

                    if (activeCameraCount > 0)
                    {
                        AppendLog("Disconnecting all cameras");
                        DisconnectIdleCameras();

                        result = FinishQuit();
                    }
                    else
                    {
                        result = FinishQuit();
                    }
                }
                else
                {

                    // force skips the prompt, so a forced quit always stops a running timelapse.
                    if (!force && AppOptions.mainOpts.PromptToEndTimelapse)
                    {
                        MessageBox.Show("Please end timelapse before quitting", "ValsaRo");
                        result = DialogResult.Cancel;
                    }
                    else
                    {
                        result = DialogResult.Yes;
                        // This path returns Yes after StopTimelapse only; options are not saved
                        // and helpers are not shut down here.
                        StopTimelapse();
                    }
                }

            return result;
        }

        /// <summary>
        /// Asks to save only when the project has changes and no exit was requested. On any answer
        /// but Cancel it writes the options file and stops the helper service. On Cancel both are
        /// skipped, so the application can keep running with its state intact.
        /// </summary>
        private DialogResult FinishQuit()
        {
            DialogResult result = DialogResult.OK;

            result = SaveBeforeAction(project.changed && !exitRequested, true);

            if (result != DialogResult.Cancel)
            {
                SaveOptionsFile();

                ShutdownHelpers();
            }
            return result;
        }

        private void ShutdownHelpers()
        {
            helperService.Stop();
        }

        /// <summary>
        /// Invalidate only schedules a repaint of the live and histogram panels. The interval group
        /// box is re-enabled or disabled from CanEditPlan on each refresh.
        /// </summary>
        private void RefreshLiveView()
        {
            LivePreview.Invalidate();
            histogramPanel.Invalidate();
            groupBoxInterval.Enabled = CanEditPlan();
        }

        /// <summary>
        /// Only adds the program tab, once. Passing false never removes a tab that is already
        /// shown.
        /// </summary>
        private void ShowSettingsTab(bool show)
        {
            if (show && !settingsTabAdded)
            {
                tabControlProperties.Controls.Add(tabPageProgram);
                settingsTabAdded = true;
            }
        }

        /// <summary>
        /// BeginInvoke queues UpdateStatusDisplay on the form's UI thread without waiting. If it
        /// throws, for example because the window handle does not exist yet, the update runs
        /// directly on the calling thread instead.
        /// </summary>
        private void UpdateStatusDisplayAsync()
        {
            try
            {
                BeginInvoke(new NotifyHandler(UpdateStatusDisplay));
            }
            catch (Exception)
            {
                UpdateStatusDisplay();
            }
        }

        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so the
        /// value is clamped first. With a range of 1..60, 90 becomes 60, 0 becomes 1, and 30 is set
        /// as is.
        /// </summary>
        private static void SetClampedValue(NumericUpDown control, decimal value)
        {
            if (value < control.Minimum)
            {
                control.Value = control.Minimum;
            }
            else if (value > control.Maximum)
            {
                control.Value = control.Maximum;
            }
            else
            {
                control.Value = value;
            }
        }

        /// <summary>
        /// An ApiGroup of 0 is treated as unset and replaced with 2 before the dialog opens. Each
        /// of the three group lists shows that group's camera names, one per line, each followed by
        /// three spaces. The dialog is modal, and its ApiGroup is copied back into the options
        /// after it closes, without checking its DialogResult.
        /// </summary>
        private void SelectApiGroup(bool firstRun) 
        {
            GroupsForm form = new GroupsForm();

            if (AppOptions.mainOpts.ApiGroup == 0)
            {
                AppOptions.mainOpts.ApiGroup = 2;
            }

            form.ApiGroup = AppOptions.mainOpts.ApiGroup;
            if (firstRun)
                form.Message = "You can change this later in the camera menu";
            else
                form.Message = "If changed, project will be closed and opened";
            System.Collections.ArrayList group1Names = TalmeVio.CameraModel.GroupNames(1);
            StringBuilder group1Text = new StringBuilder();
            foreach (string name in group1Names)
            {
                group1Text.AppendLine(name + "   ");
            }
            form.TextGroup1 = group1Text.ToString();

            System.Collections.ArrayList group2Names = TalmeVio.CameraModel.GroupNames(2);
            StringBuilder group2Text = new StringBuilder();
            foreach (string name in group2Names)
            {
                group2Text.AppendLine(name + "   ");
            }
            form.TextGroup2 = group2Text.ToString();

            System.Collections.ArrayList group3Names = TalmeVio.CameraModel.GroupNames(3);
            StringBuilder group3Text = new StringBuilder();
            foreach (string name in group3Names)
            {
                group3Text.AppendLine(name + "   ");
            }
            form.TextGroup3 = group3Text.ToString();

            form.ShowDialog();

            AppOptions.mainOpts.ApiGroup = form.ApiGroup;
        }

        /// <summary>
        /// Only ever sets DontShowShutterWarning to true, and does nothing at all while warnings
        /// are suppressed.
        /// </summary>
        private void DisableShutterWarning()
        {
            if (!suppressWarnings) 
            {
                AppOptions.mainOpts.DontShowShutterWarning = true;
            }
        }

        /// <summary>
        /// Gated only by suppressWarnings. The stored don't-show flag is passed into the form and
        /// read back after the modal dialog closes, so the user's checkbox choice persists in
        /// AppOptions and is saved with the options file.
        /// </summary>
        private void ShowUnknownCameraWarning()
        {
            if (!suppressWarnings)
            {
                ConfirmationForm form = new ConfirmationForm();

                StringBuilder message = new StringBuilder();
                message.AppendLine("Unverified Camera:");
                message.AppendLine("The camera you are using has not been fully verified.");
                message.AppendLine("To avoid complications some controls have been changed to read/only.");
                message.AppendLine("You will not be able to change the ImageQuality or the Drive Mode from NormeLin.");
                message.AppendLine("Please use the on camera controls and menu to change these settings.");
                form.WarningMessage = message.ToString();

                form.DontShowAgain = AppOptions.mainOpts.DontShowUnknownCameraWarning;
                form.ShowDialog();
                AppOptions.mainOpts.DontShowUnknownCameraWarning = form.DontShowAgain;
            }
        }

        /// <summary>
        /// Same gating and flag round trip as the unknown-camera warning, using
        /// DontShowLiveViewWarning.
        /// </summary>
        private void ShowLiveViewWarning()
        {
            if (!suppressWarnings)
            {
                ConfirmationForm form = new ConfirmationForm();

                StringBuilder message = new StringBuilder();
                message.AppendLine("Live View Warning:");
                message.AppendLine("During Live View shooting, do not point the lens twoward the sun. The sun's heat can damage the camera's internal components.");
                message.AppendLine("If Live View shooting is used under direct sunlight or in other hot environments, the camera may develop a high internal temperature.");
                message.AppendLine("If Live View shooting continues with a high internal temperature, it may degrade image quality.");
                message.AppendLine("If the camera's internal temperature gets too high, Live View shooting will stop automatically. Live View shooting will be disabled until the camera's internal temperature decreases.");
                form.WarningMessage = message.ToString();

                form.DontShowAgain = AppOptions.mainOpts.DontShowLiveViewWarning;
                form.ShowDialog();
                AppOptions.mainOpts.DontShowLiveViewWarning = form.DontShowAgain;
            }
        }
        /// <summary>
        /// Unlike the two warnings above, this one is gated by its own DontShowAutoRampWarning flag
        /// and ignores suppressWarnings.
        /// </summary>
        private void ShowAutoRampWarning()
        {
            if (!AppOptions.mainOpts.DontShowAutoRampWarning)
            {
                ConfirmationForm form = new ConfirmationForm();

                StringBuilder message = new StringBuilder();
                message.AppendLine("AutoRamp Operation:");
                message.AppendLine("1) Camera must be in either Manual or Bulb mode.");
                message.AppendLine("2) AutoRamp functions only in Program or Manual time-lapse mode.");
                message.AppendLine("3) For best results, establish a good exposure before beginning time-lapse.");
                message.AppendLine("4) Use Sunrise/Sunset compensation only after setting your GPS coordinates in the Location tab of the Tools/Options menu.");

                form.WarningMessage = message.ToString();

                form.DontShowAgain = AppOptions.mainOpts.DontShowAutoRampWarning;
                form.ShowDialog();
                AppOptions.mainOpts.DontShowAutoRampWarning = form.DontShowAgain;
            }
        }


        /// <summary>
        /// Returns form.Confirmed when the dialog is shown, and true when DontShowFollowPlanWarning
        /// is already set. Once a user ticks don't-show-again, later calls return true without
        /// asking, whatever was answered before.
        /// </summary>
        private bool ConfirmFollowPlan()
        {
            if (!AppOptions.mainOpts.DontShowFollowPlanWarning)
            {
                ConfirmationForm form = new ConfirmationForm();

                StringBuilder message = new StringBuilder();
                message.AppendLine("                        Follow AutoRamp Plan");
                message.AppendLine("");
                message.AppendLine("Checking this option turns off the Auto Exposure feature of AutoRamp.");
                message.AppendLine("");
                message.AppendLine("The exposure settings will be ramped according to AutoRamp plan as if it were a script.");
                message.AppendLine("There exposure settings will not be based on the measured luminance of the images captured.");
                message.AppendLine("");
                message.AppendLine("Use this option only if you are confident the plan will result in good exposures.");
                message.AppendLine("");
                message.AppendLine("Are you sure you want to select this option?");

                form.WarningMessage = message.ToString();

                form.DontShowAgain = AppOptions.mainOpts.DontShowFollowPlanWarning;
                form.ShowDialog();
                AppOptions.mainOpts.DontShowFollowPlanWarning = form.DontShowAgain;
                return form.Confirmed;
            }
            else
                return true;
        }

        /// <summary>
        /// Runs its body only while AppOptions is null, so repeated calls do nothing. It creates
        /// default options, derives the options folder and file path, then loads the file.
        /// </summary>
        private void InitializeOptions()
        {
            if (AppOptions == null)
            {
                AppOptions = new PellaTo.Options();
                // The connection limit is taken from the freshly constructed defaults, before
                // LoadOptionsFile replaces AppOptions.
                TordeVex.Project.MaxiumNumberOfConnections = AppOptions.mainOpts.MaximumNumberOfCameras;

                // optionsFile briefly holds the folder path. If the folder cannot be created, a
                // message box reports it and setup continues; loading will then simply fail and
                // keep defaults.
                optionsFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + Assembly.GetExecutingAssembly().GetName().Name;
                if (!Directory.Exists(optionsFile))
                {
                    try
                    {
                        Directory.CreateDirectory(optionsFile);
                    }
                    catch(Exception ex) {
                        MessageBox.Show(String.Format("Can't create options folder '{0}' err={1}", optionsFile, ex.Message));
                    }
                }
                // The folder path is copied before optionsFile is extended to
                // <folder>\<AssemblyName>_Options.xml.
                optionsFolder = optionsFile.ToString();
                optionsFile = optionsFile + @"\" + Assembly.GetExecutingAssembly().GetName().Name + "_Options.xml";
                optionsNamespace = DefaultOptionsNamespace;

                LoadOptionsFile();
            }
        }

        /// <summary>
        /// Returns true once deserialization has succeeded. Every exception is swallowed, so a
        /// missing or malformed file leaves AppOptions as the reset defaults and returns false.
        /// </summary>
        private bool LoadOptionsFile()
        {
            bool loaded = false;
            System.IO.FileStream stream = null;
            try
            {
                SetDebugStatusSafely("Loading program options");
                // Defaults are restored on the existing object before the file is opened, so any
                // failure below still leaves a fully defaulted AppOptions.
                AppOptions.ResetToDefaults();

                stream = File.OpenRead(optionsFile);
                XmlSerializer serializer = new XmlSerializer(typeof(PellaTo.Options), optionsNamespace);

                // Deserialization replaces AppOptions with a new object rather than filling the
                // existing one.
                AppOptions = (PellaTo.Options)serializer.Deserialize(stream);
                // loaded is set before UpgradeOptions and ApplyOptions, so an exception in either
                // still returns true, with the new options only partly applied.
                loaded = true;

                AppOptions.UpgradeOptions();
                ApplyOptions();
            }
            catch (Exception)
            {
                // This can fail if the options file does not exist at first - this is ok
            }
            finally
            {
                // The finally block closes the stream on both success and failure.
                if (stream != null)
                    stream.Close();
            }
            return loaded;
        }

        /// <summary>
        /// File.Create overwrites any existing options file. Any failure is reported in a message
        /// box naming the path and returns false.
        /// </summary>
        private bool SaveOptionsFile()
        {
            bool saved = false;
            try
            {
                SetDebugStatusSafely("Saving program options");
                System.IO.FileStream stream = File.Create(optionsFile);
                XmlSerializer serializer = new XmlSerializer(typeof(PellaTo.Options), optionsNamespace);

                serializer.Serialize(stream, AppOptions);
                stream.Close();
                
                saved = true;
            }
            catch (Exception ex) 
            {
                MessageBox.Show(String.Format("Can't save options file '{0}' err={1}", optionsFile, ex.Message));
            }
            return saved;
        }

        /// <summary>
        /// Linear scan comparing each item's Device to camera with ==. The loop does not stop at a
        /// match, so with duplicates the last match wins; it returns null when none match.
        /// </summary>
        private DisplayItem FindDisplayItem(global::CameraControl2.CameraController camera)
        {
            DisplayItem found = null;
            foreach (DisplayItem item in ImageList)
            {
                if (item.Device == camera)
                    found = item;
            }
            return found;
        }
        private void AddCameraToList(global::CameraControl2.CameraController camera)
        {
            // Suffixes are appended in a fixed order. A camera named Cam that is neither engaged
            // nor initialized shows as "Cam [Disengaged] [Not initialized]".
            string name = camera.GetName(); 
            if (!camera.IsEngaged()) name += " [Disengaged]";
            if (!camera.Initialized) name += " [Not initialized]";
            comboBoxCamerasConnected.Items.Add(name);
        }

        /// <summary>
        /// Tries to remove both the bare name and the name with the Disengaged suffix, built from
        /// the camera's current engagement state. ObjectCollection.Remove does nothing for an item
        /// that is not in the list.
        /// </summary>
        private void RemoveCameraFromList(global::CameraControl2.CameraController camera) 
        {
            comboBoxCamerasConnected.Items.Remove(camera.GetName());
            string name = camera.GetName();
            if (!camera.IsEngaged()) name += " [Disengaged]";
            comboBoxCamerasConnected.Items.Remove(name);
        }
        /// <summary>
        /// A null camera is ignored. It first looks for an exact match on the bare name, then on
        /// the name with the Disengaged suffix. FindStringExact returns -1 when nothing matches,
        /// and then the current selection is left unchanged.
        /// </summary>
        private void SelectCameraInList(global::CameraControl2.CameraController camera) 
        {
            if (camera != null)
            {
                int index = comboBoxCamerasConnected.FindStringExact(camera.GetName());
                if (index < 0)
                {
                    string name = camera.GetName();
                    if (!camera.IsEngaged()) name += " [Disengaged]";
                    index = comboBoxCamerasConnected.FindStringExact(name);
                }
                if (index >= 0)
                    comboBoxCamerasConnected.SelectedIndex = index;
            }
        }
    }
}
