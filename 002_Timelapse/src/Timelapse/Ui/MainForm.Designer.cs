using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace Timelapse.Ui
{
	public partial  class MainForm : Form
	{
		/// <summary>
		/// Layout stays suspended until every control is configured, avoiding repeated relayouts.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.comboBoxTethered = new System.Windows.Forms.ComboBox();
			this.buttonScanForCameras = new System.Windows.Forms.Button();
			this.groupBoxCameraCapture = new System.Windows.Forms.GroupBox();
			this.statusStripImages = new System.Windows.Forms.StatusStrip();
			this.cameraBulbTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.cameraDownloadStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.cameraError = new System.Windows.Forms.ToolStripStatusLabel();
			this.cameraMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.tabControlProperties = new System.Windows.Forms.TabControl();
			this.tabPageImages = new System.Windows.Forms.TabPage();
			this.panelImageMain = new System.Windows.Forms.Panel();
			this.panelImageInfo = new System.Windows.Forms.Panel();
			this.labelBulb = new System.Windows.Forms.Label();
			this.labelFEV = new System.Windows.Forms.Label();
			this.labelImageInfoLine4 = new System.Windows.Forms.Label();
			this.labelImageInfoLine3 = new System.Windows.Forms.Label();
			this.labelImageInfoLine2 = new System.Windows.Forms.Label();
			this.labelImageInfoLine1 = new System.Windows.Forms.Label();
			this.panelHistogramBackground = new System.Windows.Forms.Panel();
			this.labelHistogramTitle = new System.Windows.Forms.Label();
			this.panelHistogram = new System.Windows.Forms.Panel();
			this.panelImageBackground = new System.Windows.Forms.Panel();
			this.labelImageTitle = new System.Windows.Forms.Label();
			this.panelImage = new System.Windows.Forms.Panel();
			this.panelImageControls = new System.Windows.Forms.Panel();
			this.checkBoxLogScaleHistogram = new System.Windows.Forms.CheckBox();
			this.checkBoxShowImageGuides = new System.Windows.Forms.CheckBox();
			this.buttonImagesBeginNewSession = new System.Windows.Forms.Button();
			this.checkBoxShowImageAllCameras = new System.Windows.Forms.CheckBox();
			this.labelImageName = new System.Windows.Forms.Label();
			this.checkBoxShowImageInfo = new System.Windows.Forms.CheckBox();
			this.checkBoxShowImageHistogram = new System.Windows.Forms.CheckBox();
			this.tabPageLiveView = new System.Windows.Forms.TabPage();
			this.panelEvfImageMain = new System.Windows.Forms.Panel();
			this.panelEvfOperate = new System.Windows.Forms.Panel();
			this.groupBoxEvfZoom = new System.Windows.Forms.GroupBox();
			this.radioButtonEvfZoomFit = new System.Windows.Forms.RadioButton();
			this.radioButtonEvfZoom5x = new System.Windows.Forms.RadioButton();
			this.groupBoxEvfControl = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxLiveViewRecord = new System.Windows.Forms.CheckBox();
			this.buttonLiveViewStart = new System.Windows.Forms.Button();
			this.buttonLiveViewStop = new System.Windows.Forms.Button();
			this.numericUpDownLiveViewInterval = new System.Windows.Forms.NumericUpDown();
			this.groupBoxEvfManualFocus = new System.Windows.Forms.GroupBox();
			this.buttonFocusNear = new System.Windows.Forms.Button();
			this.buttonFocusFarther = new System.Windows.Forms.Button();
			this.buttonFocusFar = new System.Windows.Forms.Button();
			this.buttonFocusNearer = new System.Windows.Forms.Button();
			this.buttonFocusFarthest = new System.Windows.Forms.Button();
			this.buttonFocusNearest = new System.Windows.Forms.Button();
			this.numericUpDownFocusCount = new System.Windows.Forms.NumericUpDown();
			this.checkBoxFocusCount = new System.Windows.Forms.CheckBox();
			this.groupBoxEvfAutoFocus = new System.Windows.Forms.GroupBox();
			this.checkBoxLiveViewAf = new System.Windows.Forms.CheckBox();
			this.panelEvfImageBackground = new System.Windows.Forms.Panel();
			this.labelEvfImageTvAv = new System.Windows.Forms.Label();
			this.panelEvfImage = new System.Windows.Forms.Panel();
			this.panelEvfImageInfo = new System.Windows.Forms.Panel();
			this.labelEvfImageInfoLine3 = new System.Windows.Forms.Label();
			this.labelEvfImageInfoLine2 = new System.Windows.Forms.Label();
			this.labelEvfImageInfoLine1 = new System.Windows.Forms.Label();
			this.panelEvfHistogramBackground = new System.Windows.Forms.Panel();
			this.labelEvfHistogramTitle = new System.Windows.Forms.Label();
			this.panelEvfHistogram = new System.Windows.Forms.Panel();
			this.panelEvfControls = new System.Windows.Forms.Panel();
			this.buttonLiveviewBeginNewSession = new System.Windows.Forms.Button();
			this.checkBoxShowEvfImageAllCameras = new System.Windows.Forms.CheckBox();
			this.labelEvfImageName = new System.Windows.Forms.Label();
			this.checkBoxShowEvfHistogram = new System.Windows.Forms.CheckBox();
			this.checkBoxShowEvfInfo = new System.Windows.Forms.CheckBox();
			this.tabPageMoviePreview = new System.Windows.Forms.TabPage();
			this.panelMovieOperate = new System.Windows.Forms.Panel();
			this.buttonMonitor = new System.Windows.Forms.Button();
			this.checkBoxShowMovieGraph = new System.Windows.Forms.CheckBox();
			this.buttonPlayPause = new System.Windows.Forms.Button();
			this.buttonMovieClearAll = new System.Windows.Forms.Button();
			this.buttonMovieClearPrior = new System.Windows.Forms.Button();
			this.checkBoxMovieDeInterleave = new System.Windows.Forms.CheckBox();
			this.radioButtonMovieMonitor = new System.Windows.Forms.RadioButton();
			this.trackBarMoviePreview = new System.Windows.Forms.TrackBar();
			this.checkBoxShowMovieHistogram = new System.Windows.Forms.CheckBox();
			this.checkBoxShowMovieInfo = new System.Windows.Forms.CheckBox();
			this.radioButtonMoviePause = new System.Windows.Forms.RadioButton();
			this.radioButtonMoviePlay = new System.Windows.Forms.RadioButton();
			this.panelMovieMain = new System.Windows.Forms.Panel();
			this.panelMovieImageInfo = new System.Windows.Forms.Panel();
			this.labelMovieImageInfoLine1 = new System.Windows.Forms.Label();
			this.panelMovieHistogramBackground = new System.Windows.Forms.Panel();
			this.labelMovieHistogramTitle = new System.Windows.Forms.Label();
			this.panelMovieHistogram = new System.Windows.Forms.Panel();
			this.panelMovieBackground = new System.Windows.Forms.Panel();
			this.labelMovieTitle = new System.Windows.Forms.Label();
			this.panelMovieImage = new System.Windows.Forms.Panel();
			this.tabPageSessionLog = new System.Windows.Forms.TabPage();
			this.buttonClearSessionLog = new System.Windows.Forms.Button();
			this.buttonSaveSessionLog = new System.Windows.Forms.Button();
			this.textBoxSessionLog = new System.Windows.Forms.TextBox();
			this.tabPagePropertiesDebug = new System.Windows.Forms.TabPage();
			this.buttonPropertiesDebugSave = new System.Windows.Forms.Button();
			this.textBoxBodyProperties = new System.Windows.Forms.TextBox();
			this.tabPageStorageDebug = new System.Windows.Forms.TabPage();
			this.buttonDownloadImages = new System.Windows.Forms.Button();
			this.buttonTestLast = new System.Windows.Forms.Button();
			this.buttonTestStorage = new System.Windows.Forms.Button();
			this.buttonStorageDebugSave = new System.Windows.Forms.Button();
			this.buttonStorageRefresh = new System.Windows.Forms.Button();
			this.buttonStorageFindNewestFile = new System.Windows.Forms.Button();
			this.textBoxCameraStorage = new System.Windows.Forms.TextBox();
			this.tabPageProgram = new System.Windows.Forms.TabPage();
			this.panelProgramMain = new System.Windows.Forms.Panel();
			this.panelProgramPointsBackground = new System.Windows.Forms.Panel();
			this.panelProgramPoints = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.panelProgramInfo = new System.Windows.Forms.Panel();
			this.labelProgramInfoLine3 = new System.Windows.Forms.Label();
			this.labelProgramInfoLine2 = new System.Windows.Forms.Label();
			this.labelProgramInfoLine1 = new System.Windows.Forms.Label();
			this.panelProgramControls = new System.Windows.Forms.Panel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.numericUpDownScriptEVPeriod = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.numericUpDownScriptEVCenter = new System.Windows.Forms.NumericUpDown();
			this.buttonSceneEVCompare = new System.Windows.Forms.Button();
			this.buttonSceneEVReset = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.numericUpDownScriptEVSpeed = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.numericUpDownSceneEVNight = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.numericUpDownSceneEVDaylight = new System.Windows.Forms.NumericUpDown();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.numericUpDownMinimumDownloadTime = new System.Windows.Forms.NumericUpDown();
			this.buttonRecalcProgramPlan = new System.Windows.Forms.Button();
			this.checkBoxProgramPanelAddRemoveND = new System.Windows.Forms.CheckBox();
			this.buttonProgramPlanMakeScript = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonISO = new System.Windows.Forms.RadioButton();
			this.radioButtonAperture = new System.Windows.Forms.RadioButton();
			this.radioButtonGraphColorTemp = new System.Windows.Forms.RadioButton();
			this.radioButtonGraphLuminance = new System.Windows.Forms.RadioButton();
			this.radioButtonGraphExposure = new System.Windows.Forms.RadioButton();
			this.radioButtonInterval = new System.Windows.Forms.RadioButton();
			this.panelProgramBackground = new System.Windows.Forms.Panel();
			this.labelProgramPlanLegend1 = new System.Windows.Forms.Label();
			this.labelProgramPlanLegend2 = new System.Windows.Forms.Label();
			this.labelProgramPanelTitle2 = new System.Windows.Forms.Label();
			this.labelProgramPanelTitle1 = new System.Windows.Forms.Label();
			this.panelProgram = new System.Windows.Forms.Panel();
			this.buttonConnect = new System.Windows.Forms.Button();
			this.buttonDisconnect = new System.Windows.Forms.Button();
			this.buttonShutter = new System.Windows.Forms.Button();
			this.buttonRefreshSettings = new System.Windows.Forms.Button();
			this.buttonRelease = new System.Windows.Forms.Button();
			this.buttonReleaseAll = new System.Windows.Forms.Button();
			this.groupBoxCameraSettings = new System.Windows.Forms.GroupBox();
			this.tabControlMain = new System.Windows.Forms.TabControl();
			this.tabPageSettingsControl = new System.Windows.Forms.TabPage();
			this.buttonLoadControlSettings = new System.Windows.Forms.Button();
			this.buttonSaveControlSettings = new System.Windows.Forms.Button();
			this.flowLayoutPanelSettingsControl = new System.Windows.Forms.FlowLayoutPanel();
			this.tabPageSettingsSetup = new System.Windows.Forms.TabPage();
			this.flowLayoutPanelSettingsSetup = new System.Windows.Forms.FlowLayoutPanel();
			this.tabPageAutoRamp = new System.Windows.Forms.TabPage();
			this.checkBoxFollowAutoRampScript = new System.Windows.Forms.CheckBox();
			this.checkBoxAutoRampActive = new System.Windows.Forms.CheckBox();
			this.tabPageAutoRampInterval = new System.Windows.Forms.TabPage();
			this.tabPageDolly = new System.Windows.Forms.TabPage();
			this.checkBoxDollyActive = new System.Windows.Forms.CheckBox();
			this.tabPagePanTilt = new System.Windows.Forms.TabPage();
			this.checkBoxPanTiltActive = new System.Windows.Forms.CheckBox();
			this.comboBoxCamerasConnected = new System.Windows.Forms.ComboBox();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.recentProjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.projectSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.profileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoRampTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageLogFstopsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadImageLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveLogFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.productLicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.trialLicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.visitWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contactSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveProjectDialog = new System.Windows.Forms.SaveFileDialog();
			this.OpenProjectDialog = new System.Windows.Forms.OpenFileDialog();
			this.buttonStartTimelapse = new System.Windows.Forms.Button();
			this.numericUpDownIntervalSeconds = new System.Windows.Forms.NumericUpDown();
			this.buttonStopTimelapse = new System.Windows.Forms.Button();
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.labelTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripDropDownButtonCameras = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.gpsStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.captureInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.taskInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.apiError = new System.Windows.Forms.ToolStripStatusLabel();
			this.apiMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.uiTimer = new System.Windows.Forms.Timer(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.groupBoxCameras = new System.Windows.Forms.GroupBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageSelected = new System.Windows.Forms.TabPage();
			this.panelCameraShutter = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBoxUseExtBulbControl = new System.Windows.Forms.CheckBox();
			this.radioButtonReleaseWB = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownLiveDuration = new System.Windows.Forms.NumericUpDown();
			this.radioButtonReleaseLiveCapture = new System.Windows.Forms.RadioButton();
			this.radioButtonReleaseHDR = new System.Windows.Forms.RadioButton();
			this.radioButtonReleaseExpBracket = new System.Windows.Forms.RadioButton();
			this.radioButtonReleaseAutoBracket = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDownHoldDuration = new System.Windows.Forms.NumericUpDown();
			this.radioButtonReleaseContinuous = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownBulbDuration = new System.Windows.Forms.NumericUpDown();
			this.radioButtonReleaseBulb = new System.Windows.Forms.RadioButton();
			this.radioButtonReleaseSingle = new System.Windows.Forms.RadioButton();
			this.buttonReleaseStop = new System.Windows.Forms.Button();
			this.labelAvailableShots = new System.Windows.Forms.Label();
			this.labelBatteryStatus = new System.Windows.Forms.Label();
			this.captureTime = new System.Windows.Forms.Label();
			this.tabPageTimelapse = new System.Windows.Forms.TabPage();
			this.panelCameraTimelapse = new System.Windows.Forms.Panel();
			this.buttonMasterSlave = new System.Windows.Forms.Button();
			this.labelMasterSlave = new System.Windows.Forms.Label();
			this.labelTimeLapseTiming = new System.Windows.Forms.Label();
			this.groupBoxProgram = new System.Windows.Forms.GroupBox();
			this.buttonProgramResume = new System.Windows.Forms.Button();
			this.buttonProgramPause = new System.Windows.Forms.Button();
			this.buttonProgramEnd = new System.Windows.Forms.Button();
			this.buttonProgramBegin = new System.Windows.Forms.Button();
			this.groupBoxManual = new System.Windows.Forms.GroupBox();
			this.groupBoxInterval = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labelIntervalTimeSpan = new System.Windows.Forms.Label();
			this.numericUpDownIntervalMinutes = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownIntervalHours = new System.Windows.Forms.NumericUpDown();
			this.tabPageConnected = new System.Windows.Forms.TabPage();
			this.panelCameraConnected = new System.Windows.Forms.Panel();
			this.buttonDisengage = new System.Windows.Forms.Button();
			this.buttonEngage = new System.Windows.Forms.Button();
			this.tabPageTethered = new System.Windows.Forms.TabPage();
			this.panelCameraTethered = new System.Windows.Forms.Panel();
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.splitContainerMainLeft = new System.Windows.Forms.SplitContainer();
			this.helpToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.frameTimer = new System.Windows.Forms.Timer(this.components);
			this.backgroundWorkerCapture = new System.ComponentModel.BackgroundWorker();
			this.backgroundWorkerTimelapse = new System.ComponentModel.BackgroundWorker();
			this.backgroundWorkerMonitorProperties = new System.ComponentModel.BackgroundWorker();
			this.idleSaveWorker = new System.ComponentModel.BackgroundWorker();
			this.groupBoxCameraCapture.SuspendLayout();
			this.statusStripImages.SuspendLayout();
			this.tabControlProperties.SuspendLayout();
			this.tabPageImages.SuspendLayout();
			this.panelImageMain.SuspendLayout();
			this.panelImageInfo.SuspendLayout();
			this.panelHistogramBackground.SuspendLayout();
			this.panelImageBackground.SuspendLayout();
			this.panelImageControls.SuspendLayout();
			this.tabPageLiveView.SuspendLayout();
			this.panelEvfImageMain.SuspendLayout();
			this.panelEvfOperate.SuspendLayout();
			this.groupBoxEvfZoom.SuspendLayout();
			this.groupBoxEvfControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLiveViewInterval)).BeginInit();
			this.groupBoxEvfManualFocus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFocusCount)).BeginInit();
			this.groupBoxEvfAutoFocus.SuspendLayout();
			this.panelEvfImageBackground.SuspendLayout();
			this.panelEvfImageInfo.SuspendLayout();
			this.panelEvfHistogramBackground.SuspendLayout();
			this.panelEvfControls.SuspendLayout();
			this.tabPageMoviePreview.SuspendLayout();
			this.panelMovieOperate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMoviePreview)).BeginInit();
			this.panelMovieMain.SuspendLayout();
			this.panelMovieImageInfo.SuspendLayout();
			this.panelMovieHistogramBackground.SuspendLayout();
			this.panelMovieBackground.SuspendLayout();
			this.tabPageSessionLog.SuspendLayout();
			this.tabPagePropertiesDebug.SuspendLayout();
			this.tabPageStorageDebug.SuspendLayout();
			this.tabPageProgram.SuspendLayout();
			this.panelProgramMain.SuspendLayout();
			this.panelProgramPointsBackground.SuspendLayout();
			this.panelProgramInfo.SuspendLayout();
			this.panelProgramControls.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScriptEVPeriod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScriptEVCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScriptEVSpeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSceneEVNight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSceneEVDaylight)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumDownloadTime)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panelProgramBackground.SuspendLayout();
			this.groupBoxCameraSettings.SuspendLayout();
			this.tabControlMain.SuspendLayout();
			this.tabPageSettingsControl.SuspendLayout();
			this.tabPageSettingsSetup.SuspendLayout();
			this.tabPageAutoRamp.SuspendLayout();
			this.tabPageDolly.SuspendLayout();
			this.tabPagePanTilt.SuspendLayout();
			this.menuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalSeconds)).BeginInit();
			this.statusStripMain.SuspendLayout();
			this.groupBoxCameras.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageSelected.SuspendLayout();
			this.panelCameraShutter.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLiveDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBulbDuration)).BeginInit();
			this.tabPageTimelapse.SuspendLayout();
			this.panelCameraTimelapse.SuspendLayout();
			this.groupBoxProgram.SuspendLayout();
			this.groupBoxManual.SuspendLayout();
			this.groupBoxInterval.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalMinutes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalHours)).BeginInit();
			this.tabPageConnected.SuspendLayout();
			this.panelCameraConnected.SuspendLayout();
			this.tabPageTethered.SuspendLayout();
			this.panelCameraTethered.SuspendLayout();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.splitContainerMainLeft.Panel1.SuspendLayout();
			this.splitContainerMainLeft.Panel2.SuspendLayout();
			this.splitContainerMainLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBoxTethered
			// 
			this.comboBoxTethered.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxTethered.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboBoxTethered.FormattingEnabled = true;
			this.comboBoxTethered.Location = new System.Drawing.Point(5, 3);
			this.comboBoxTethered.Name = "comboBoxTethered";
			this.comboBoxTethered.Size = new System.Drawing.Size(270, 104);
			this.comboBoxTethered.TabIndex = 4;
			// 
			// buttonScanForCameras
			// 
			this.buttonScanForCameras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonScanForCameras.Location = new System.Drawing.Point(2, 116);
			this.buttonScanForCameras.Name = "buttonScanForCameras";
			this.buttonScanForCameras.Size = new System.Drawing.Size(112, 23);
			this.buttonScanForCameras.TabIndex = 5;
			this.buttonScanForCameras.Text = "Scan For Cameras";
			this.buttonScanForCameras.UseVisualStyleBackColor = true;
			this.buttonScanForCameras.Click += new System.EventHandler(this.buttonScanForCameras_Click);
			// 
			// groupBoxCameraCapture
			// 
			this.groupBoxCameraCapture.Controls.Add(this.statusStripImages);
			this.groupBoxCameraCapture.Controls.Add(this.tabControlProperties);
			this.groupBoxCameraCapture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxCameraCapture.Location = new System.Drawing.Point(0, 0);
			this.groupBoxCameraCapture.Name = "groupBoxCameraCapture";
			this.groupBoxCameraCapture.Size = new System.Drawing.Size(702, 512);
			this.groupBoxCameraCapture.TabIndex = 6;
			this.groupBoxCameraCapture.TabStop = false;
			this.groupBoxCameraCapture.Text = "Camera Capture";
			// 
			// statusStripImages
			// 
			this.statusStripImages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cameraBulbTime,
            this.cameraDownloadStatus,
            this.cameraError,
            this.cameraMessage});
			this.statusStripImages.Location = new System.Drawing.Point(3, 485);
			this.statusStripImages.Name = "statusStripImages";
			this.statusStripImages.Size = new System.Drawing.Size(696, 24);
			this.statusStripImages.TabIndex = 5;
			this.statusStripImages.Text = "statusStrip1";
			// 
			// cameraBulbTime
			// 
			this.cameraBulbTime.Name = "cameraBulbTime";
			this.cameraBulbTime.Size = new System.Drawing.Size(0, 19);
			// 
			// cameraDownloadStatus
			// 
			this.cameraDownloadStatus.Name = "cameraDownloadStatus";
			this.cameraDownloadStatus.Size = new System.Drawing.Size(0, 19);
			// 
			// cameraError
			// 
			this.cameraError.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.cameraError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.cameraError.Name = "cameraError";
			this.cameraError.Size = new System.Drawing.Size(75, 19);
			this.cameraError.Text = "cameraError";
			// 
			// cameraMessage
			// 
			this.cameraMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.cameraMessage.ForeColor = System.Drawing.Color.Green;
			this.cameraMessage.Name = "cameraMessage";
			this.cameraMessage.Size = new System.Drawing.Size(96, 19);
			this.cameraMessage.Text = "cameraMessage";
			// 
			// tabControlProperties
			// 
			this.tabControlProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlProperties.Controls.Add(this.tabPageImages);
			this.tabControlProperties.Controls.Add(this.tabPageLiveView);
			this.tabControlProperties.Controls.Add(this.tabPageMoviePreview);
			this.tabControlProperties.Controls.Add(this.tabPageSessionLog);
			this.tabControlProperties.Controls.Add(this.tabPagePropertiesDebug);
			this.tabControlProperties.Controls.Add(this.tabPageStorageDebug);
			this.tabControlProperties.Controls.Add(this.tabPageProgram);
			this.tabControlProperties.Location = new System.Drawing.Point(7, 19);
			this.tabControlProperties.Name = "tabControlProperties";
			this.tabControlProperties.SelectedIndex = 0;
			this.tabControlProperties.Size = new System.Drawing.Size(689, 465);
			this.tabControlProperties.TabIndex = 4;
			this.tabControlProperties.TabStop = false;
			this.tabControlProperties.SelectedIndexChanged += new System.EventHandler(this.OnTabSelectedChanged);
			// 
			// tabPageImages
			// 
			this.tabPageImages.BackColor = System.Drawing.Color.Bisque;
			this.tabPageImages.Controls.Add(this.panelImageMain);
			this.tabPageImages.Controls.Add(this.panelImageControls);
			this.tabPageImages.Location = new System.Drawing.Point(4, 22);
			this.tabPageImages.Name = "tabPageImages";
			this.tabPageImages.Size = new System.Drawing.Size(681, 439);
			this.tabPageImages.TabIndex = 2;
			this.tabPageImages.Text = "Images";
			// 
			// panelImageMain
			// 
			this.panelImageMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelImageMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.panelImageMain.Controls.Add(this.panelImageInfo);
			this.panelImageMain.Controls.Add(this.panelHistogramBackground);
			this.panelImageMain.Controls.Add(this.panelImageBackground);
			this.panelImageMain.Location = new System.Drawing.Point(0, 0);
			this.panelImageMain.Name = "panelImageMain";
			this.panelImageMain.Size = new System.Drawing.Size(680, 398);
			this.panelImageMain.TabIndex = 6;
			this.panelImageMain.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutMainPanels);
			// 
			// panelImageInfo
			// 
			this.panelImageInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelImageInfo.BackColor = System.Drawing.Color.Black;
			this.panelImageInfo.Controls.Add(this.labelBulb);
			this.panelImageInfo.Controls.Add(this.labelFEV);
			this.panelImageInfo.Controls.Add(this.labelImageInfoLine4);
			this.panelImageInfo.Controls.Add(this.labelImageInfoLine3);
			this.panelImageInfo.Controls.Add(this.labelImageInfoLine2);
			this.panelImageInfo.Controls.Add(this.labelImageInfoLine1);
			this.panelImageInfo.Location = new System.Drawing.Point(3, 258);
			this.panelImageInfo.Name = "panelImageInfo";
			this.panelImageInfo.Size = new System.Drawing.Size(442, 77);
			this.panelImageInfo.TabIndex = 3;
			// 
			// labelBulb
			// 
			this.labelBulb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelBulb.AutoSize = true;
			this.labelBulb.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBulb.ForeColor = System.Drawing.Color.White;
			this.labelBulb.Location = new System.Drawing.Point(228, 3);
			this.labelBulb.Name = "labelBulb";
			this.labelBulb.Size = new System.Drawing.Size(226, 73);
			this.labelBulb.TabIndex = 7;
			this.labelBulb.Text = "0.001s";
			// 
			// labelFEV
			// 
			this.labelFEV.AutoSize = true;
			this.labelFEV.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFEV.ForeColor = System.Drawing.Color.White;
			this.labelFEV.Location = new System.Drawing.Point(0, 10);
			this.labelFEV.Name = "labelFEV";
			this.labelFEV.Size = new System.Drawing.Size(256, 55);
			this.labelFEV.TabIndex = 9;
			this.labelFEV.Text = "NDEV x.xx";
			// 
			// labelImageInfoLine4
			// 
			this.labelImageInfoLine4.AutoSize = true;
			this.labelImageInfoLine4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelImageInfoLine4.ForeColor = System.Drawing.Color.White;
			this.labelImageInfoLine4.Location = new System.Drawing.Point(3, 54);
			this.labelImageInfoLine4.Name = "labelImageInfoLine4";
			this.labelImageInfoLine4.Size = new System.Drawing.Size(43, 16);
			this.labelImageInfoLine4.TabIndex = 6;
			this.labelImageInfoLine4.Text = "Line4";
			// 
			// labelImageInfoLine3
			// 
			this.labelImageInfoLine3.AutoSize = true;
			this.labelImageInfoLine3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelImageInfoLine3.ForeColor = System.Drawing.Color.White;
			this.labelImageInfoLine3.Location = new System.Drawing.Point(3, 37);
			this.labelImageInfoLine3.Name = "labelImageInfoLine3";
			this.labelImageInfoLine3.Size = new System.Drawing.Size(43, 16);
			this.labelImageInfoLine3.TabIndex = 5;
			this.labelImageInfoLine3.Text = "Line3";
			// 
			// labelImageInfoLine2
			// 
			this.labelImageInfoLine2.AutoSize = true;
			this.labelImageInfoLine2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelImageInfoLine2.ForeColor = System.Drawing.Color.White;
			this.labelImageInfoLine2.Location = new System.Drawing.Point(3, 20);
			this.labelImageInfoLine2.Name = "labelImageInfoLine2";
			this.labelImageInfoLine2.Size = new System.Drawing.Size(43, 16);
			this.labelImageInfoLine2.TabIndex = 4;
			this.labelImageInfoLine2.Text = "Line2";
			// 
			// labelImageInfoLine1
			// 
			this.labelImageInfoLine1.AutoSize = true;
			this.labelImageInfoLine1.BackColor = System.Drawing.Color.Transparent;
			this.labelImageInfoLine1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelImageInfoLine1.ForeColor = System.Drawing.Color.White;
			this.labelImageInfoLine1.Location = new System.Drawing.Point(3, 3);
			this.labelImageInfoLine1.Name = "labelImageInfoLine1";
			this.labelImageInfoLine1.Size = new System.Drawing.Size(43, 16);
			this.labelImageInfoLine1.TabIndex = 3;
			this.labelImageInfoLine1.Text = "Line1";
			// 
			// panelHistogramBackground
			// 
			this.panelHistogramBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelHistogramBackground.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelHistogramBackground.BackColor = System.Drawing.Color.Black;
			this.panelHistogramBackground.Controls.Add(this.labelHistogramTitle);
			this.panelHistogramBackground.Controls.Add(this.panelHistogram);
			this.panelHistogramBackground.Location = new System.Drawing.Point(285, 0);
			this.panelHistogramBackground.Name = "panelHistogramBackground";
			this.panelHistogramBackground.Size = new System.Drawing.Size(160, 250);
			this.panelHistogramBackground.TabIndex = 3;
			// 
			// labelHistogramTitle
			// 
			this.labelHistogramTitle.AutoSize = true;
			this.labelHistogramTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHistogramTitle.ForeColor = System.Drawing.Color.White;
			this.labelHistogramTitle.Location = new System.Drawing.Point(3, 3);
			this.labelHistogramTitle.Name = "labelHistogramTitle";
			this.labelHistogramTitle.Size = new System.Drawing.Size(132, 16);
			this.labelHistogramTitle.TabIndex = 3;
			this.labelHistogramTitle.Text = "labelHistogramTitle";
			// 
			// panelHistogram
			// 
			this.panelHistogram.BackColor = System.Drawing.Color.DimGray;
			this.panelHistogram.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelHistogram.Location = new System.Drawing.Point(3, 22);
			this.panelHistogram.Name = "panelHistogram";
			this.panelHistogram.Size = new System.Drawing.Size(155, 224);
			this.panelHistogram.TabIndex = 2;
			// 
			// panelImageBackground
			// 
			this.panelImageBackground.BackColor = System.Drawing.Color.Black;
			this.panelImageBackground.Controls.Add(this.labelImageTitle);
			this.panelImageBackground.Controls.Add(this.panelImage);
			this.panelImageBackground.Location = new System.Drawing.Point(0, 0);
			this.panelImageBackground.Name = "panelImageBackground";
			this.panelImageBackground.Size = new System.Drawing.Size(260, 250);
			this.panelImageBackground.TabIndex = 2;
			// 
			// labelImageTitle
			// 
			this.labelImageTitle.AutoSize = true;
			this.labelImageTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelImageTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelImageTitle.ForeColor = System.Drawing.Color.White;
			this.labelImageTitle.Location = new System.Drawing.Point(3, 3);
			this.labelImageTitle.Name = "labelImageTitle";
			this.labelImageTitle.Size = new System.Drawing.Size(43, 16);
			this.labelImageTitle.TabIndex = 2;
			this.labelImageTitle.Text = "Tv Av";
			// 
			// panelImage
			// 
			this.panelImage.BackColor = System.Drawing.Color.Black;
			this.panelImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelImage.Location = new System.Drawing.Point(3, 22);
			this.panelImage.Name = "panelImage";
			this.panelImage.Size = new System.Drawing.Size(253, 224);
			this.panelImage.TabIndex = 1;
			this.panelImage.Paint += new System.Windows.Forms.PaintEventHandler(this.panelImage_Paint);
			this.panelImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panelImage_MouseClick);
			// 
			// panelImageControls
			// 
			this.panelImageControls.BackColor = System.Drawing.SystemColors.Control;
			this.panelImageControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelImageControls.Controls.Add(this.checkBoxLogScaleHistogram);
			this.panelImageControls.Controls.Add(this.checkBoxShowImageGuides);
			this.panelImageControls.Controls.Add(this.buttonImagesBeginNewSession);
			this.panelImageControls.Controls.Add(this.checkBoxShowImageAllCameras);
			this.panelImageControls.Controls.Add(this.labelImageName);
			this.panelImageControls.Controls.Add(this.checkBoxShowImageInfo);
			this.panelImageControls.Controls.Add(this.checkBoxShowImageHistogram);
			this.panelImageControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelImageControls.Location = new System.Drawing.Point(0, 399);
			this.panelImageControls.Name = "panelImageControls";
			this.panelImageControls.Size = new System.Drawing.Size(681, 40);
			this.panelImageControls.TabIndex = 5;
			// 
			// checkBoxLogScaleHistogram
			// 
			this.checkBoxLogScaleHistogram.AutoSize = true;
			this.checkBoxLogScaleHistogram.Location = new System.Drawing.Point(284, 3);
			this.checkBoxLogScaleHistogram.Name = "checkBoxLogScaleHistogram";
			this.checkBoxLogScaleHistogram.Size = new System.Drawing.Size(120, 17);
			this.checkBoxLogScaleHistogram.TabIndex = 4;
			this.checkBoxLogScaleHistogram.Text = "Log scale histogram";
			this.checkBoxLogScaleHistogram.UseVisualStyleBackColor = true;
			this.checkBoxLogScaleHistogram.CheckedChanged += new System.EventHandler(this.ToggleHistogramColors);
			// 
			// checkBoxShowImageGuides
			// 
			this.checkBoxShowImageGuides.AutoSize = true;
			this.checkBoxShowImageGuides.Location = new System.Drawing.Point(219, 3);
			this.checkBoxShowImageGuides.Name = "checkBoxShowImageGuides";
			this.checkBoxShowImageGuides.Size = new System.Drawing.Size(59, 17);
			this.checkBoxShowImageGuides.TabIndex = 3;
			this.checkBoxShowImageGuides.Text = "Guides";
			this.checkBoxShowImageGuides.UseVisualStyleBackColor = true;
			this.checkBoxShowImageGuides.CheckedChanged += new System.EventHandler(this.ToggleImageGuides);
			// 
			// buttonImagesBeginNewSession
			// 
			this.buttonImagesBeginNewSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonImagesBeginNewSession.Location = new System.Drawing.Point(571, 0);
			this.buttonImagesBeginNewSession.Name = "buttonImagesBeginNewSession";
			this.buttonImagesBeginNewSession.Size = new System.Drawing.Size(105, 23);
			this.buttonImagesBeginNewSession.TabIndex = 5;
			this.buttonImagesBeginNewSession.Text = "Begin new session";
			this.buttonImagesBeginNewSession.UseVisualStyleBackColor = true;
			this.buttonImagesBeginNewSession.Click += new System.EventHandler(this.OnNewSessionRequested);
			// 
			// checkBoxShowImageAllCameras
			// 
			this.checkBoxShowImageAllCameras.AutoSize = true;
			this.checkBoxShowImageAllCameras.Location = new System.Drawing.Point(132, 3);
			this.checkBoxShowImageAllCameras.Name = "checkBoxShowImageAllCameras";
			this.checkBoxShowImageAllCameras.Size = new System.Drawing.Size(80, 17);
			this.checkBoxShowImageAllCameras.TabIndex = 2;
			this.checkBoxShowImageAllCameras.Text = "All cameras";
			this.checkBoxShowImageAllCameras.UseVisualStyleBackColor = true;
			this.checkBoxShowImageAllCameras.CheckedChanged += new System.EventHandler(this.SwitchExpandedLayout);
			// 
			// labelImageName
			// 
			this.labelImageName.AutoSize = true;
			this.labelImageName.Location = new System.Drawing.Point(1, 23);
			this.labelImageName.Name = "labelImageName";
			this.labelImageName.Size = new System.Drawing.Size(65, 13);
			this.labelImageName.TabIndex = 2;
			this.labelImageName.Text = "Image name";
			// 
			// checkBoxShowImageInfo
			// 
			this.checkBoxShowImageInfo.AutoSize = true;
			this.checkBoxShowImageInfo.Checked = true;
			this.checkBoxShowImageInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowImageInfo.Location = new System.Drawing.Point(3, 3);
			this.checkBoxShowImageInfo.Name = "checkBoxShowImageInfo";
			this.checkBoxShowImageInfo.Size = new System.Drawing.Size(44, 17);
			this.checkBoxShowImageInfo.TabIndex = 0;
			this.checkBoxShowImageInfo.Text = "Info";
			this.checkBoxShowImageInfo.UseVisualStyleBackColor = true;
			this.checkBoxShowImageInfo.CheckedChanged += new System.EventHandler(this.ToggleBottomPanel2);
			// 
			// checkBoxShowImageHistogram
			// 
			this.checkBoxShowImageHistogram.AutoSize = true;
			this.checkBoxShowImageHistogram.Checked = true;
			this.checkBoxShowImageHistogram.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowImageHistogram.Location = new System.Drawing.Point(53, 3);
			this.checkBoxShowImageHistogram.Name = "checkBoxShowImageHistogram";
			this.checkBoxShowImageHistogram.Size = new System.Drawing.Size(73, 17);
			this.checkBoxShowImageHistogram.TabIndex = 1;
			this.checkBoxShowImageHistogram.Text = "Histogram";
			this.checkBoxShowImageHistogram.UseVisualStyleBackColor = true;
			this.checkBoxShowImageHistogram.CheckedChanged += new System.EventHandler(this.ToggleRightPanel);
			// 
			// tabPageLiveView
			// 
			this.tabPageLiveView.Controls.Add(this.panelEvfImageMain);
			this.tabPageLiveView.Controls.Add(this.panelEvfControls);
			this.tabPageLiveView.Location = new System.Drawing.Point(4, 22);
			this.tabPageLiveView.Name = "tabPageLiveView";
			this.tabPageLiveView.Size = new System.Drawing.Size(681, 439);
			this.tabPageLiveView.TabIndex = 1;
			this.tabPageLiveView.Text = "LiveView";
			this.tabPageLiveView.UseVisualStyleBackColor = true;
			// 
			// panelEvfImageMain
			// 
			this.panelEvfImageMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelEvfImageMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.panelEvfImageMain.Controls.Add(this.panelEvfOperate);
			this.panelEvfImageMain.Controls.Add(this.panelEvfImageBackground);
			this.panelEvfImageMain.Controls.Add(this.panelEvfImageInfo);
			this.panelEvfImageMain.Controls.Add(this.panelEvfHistogramBackground);
			this.panelEvfImageMain.Location = new System.Drawing.Point(0, 0);
			this.panelEvfImageMain.Name = "panelEvfImageMain";
			this.panelEvfImageMain.Size = new System.Drawing.Size(680, 398);
			this.panelEvfImageMain.TabIndex = 6;
			this.panelEvfImageMain.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutLivePanels);
			// 
			// panelEvfOperate
			// 
			this.panelEvfOperate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelEvfOperate.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panelEvfOperate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEvfOperate.Controls.Add(this.groupBoxEvfZoom);
			this.panelEvfOperate.Controls.Add(this.groupBoxEvfControl);
			this.panelEvfOperate.Controls.Add(this.groupBoxEvfManualFocus);
			this.panelEvfOperate.Controls.Add(this.groupBoxEvfAutoFocus);
			this.panelEvfOperate.Location = new System.Drawing.Point(0, 306);
			this.panelEvfOperate.Name = "panelEvfOperate";
			this.panelEvfOperate.Size = new System.Drawing.Size(680, 92);
			this.panelEvfOperate.TabIndex = 4;
			// 
			// groupBoxEvfZoom
			// 
			this.groupBoxEvfZoom.Controls.Add(this.radioButtonEvfZoomFit);
			this.groupBoxEvfZoom.Controls.Add(this.radioButtonEvfZoom5x);
			this.groupBoxEvfZoom.Location = new System.Drawing.Point(3, 3);
			this.groupBoxEvfZoom.Name = "groupBoxEvfZoom";
			this.groupBoxEvfZoom.Size = new System.Drawing.Size(75, 42);
			this.groupBoxEvfZoom.TabIndex = 23;
			this.groupBoxEvfZoom.TabStop = false;
			this.groupBoxEvfZoom.Text = "Zoom";
			// 
			// radioButtonEvfZoomFit
			// 
			this.radioButtonEvfZoomFit.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonEvfZoomFit.AutoSize = true;
			this.radioButtonEvfZoomFit.Location = new System.Drawing.Point(6, 14);
			this.radioButtonEvfZoomFit.Name = "radioButtonEvfZoomFit";
			this.radioButtonEvfZoomFit.Size = new System.Drawing.Size(28, 23);
			this.radioButtonEvfZoomFit.TabIndex = 15;
			this.radioButtonEvfZoomFit.TabStop = true;
			this.radioButtonEvfZoomFit.Text = "Fit";
			this.helpToolTip.SetToolTip(this.radioButtonEvfZoomFit, "Zoom out to fit");
			this.radioButtonEvfZoomFit.UseVisualStyleBackColor = true;
			this.radioButtonEvfZoomFit.CheckedChanged += new System.EventHandler(this.radioButtonZoomFit_CheckedChanged);
			// 
			// radioButtonEvfZoom5x
			// 
			this.radioButtonEvfZoom5x.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonEvfZoom5x.AutoSize = true;
			this.radioButtonEvfZoom5x.Location = new System.Drawing.Point(40, 14);
			this.radioButtonEvfZoom5x.Name = "radioButtonEvfZoom5x";
			this.radioButtonEvfZoom5x.Size = new System.Drawing.Size(28, 23);
			this.radioButtonEvfZoom5x.TabIndex = 16;
			this.radioButtonEvfZoom5x.TabStop = true;
			this.radioButtonEvfZoom5x.Text = "5x";
			this.helpToolTip.SetToolTip(this.radioButtonEvfZoom5x, "Zoom in 5x");
			this.radioButtonEvfZoom5x.UseVisualStyleBackColor = true;
			this.radioButtonEvfZoom5x.CheckedChanged += new System.EventHandler(this.radioButtonZoom5x_CheckedChanged);
			// 
			// groupBoxEvfControl
			// 
			this.groupBoxEvfControl.Controls.Add(this.label2);
			this.groupBoxEvfControl.Controls.Add(this.buttonLiveViewStart);
			this.groupBoxEvfControl.Controls.Add(this.buttonLiveViewStop);
			this.groupBoxEvfControl.Controls.Add(this.checkBoxLiveViewRecord);
			this.groupBoxEvfControl.Controls.Add(this.numericUpDownLiveViewInterval);
			this.groupBoxEvfControl.Location = new System.Drawing.Point(5, 46);
			this.groupBoxEvfControl.Name = "groupBoxEvfControl";
			this.groupBoxEvfControl.Size = new System.Drawing.Size(462, 41);
			this.groupBoxEvfControl.TabIndex = 0;
			this.groupBoxEvfControl.TabStop = false;
			this.groupBoxEvfControl.Text = "Control";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(316, 17);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(135, 13);
			this.label2.TabIndex = 26;
			this.label2.Text = "Millisecond capture interval";
			// 
			// checkBoxLiveViewRecord
			// 
			this.checkBoxLiveViewRecord.AutoSize = true;
			this.checkBoxLiveViewRecord.Enabled = false;
			this.checkBoxLiveViewRecord.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxLiveViewRecord.ForeColor = System.Drawing.Color.DarkRed;
			this.checkBoxLiveViewRecord.Location = new System.Drawing.Point(166, 14);
			this.checkBoxLiveViewRecord.Name = "checkBoxLiveViewRecord";
			this.checkBoxLiveViewRecord.Size = new System.Drawing.Size(79, 21);
			this.checkBoxLiveViewRecord.TabIndex = 21;
			this.checkBoxLiveViewRecord.Text = "Record";
			this.checkBoxLiveViewRecord.UseVisualStyleBackColor = true;
			this.checkBoxLiveViewRecord.CheckedChanged += new System.EventHandler(this.checkBoxLiveViewRecord_CheckedChanged);
			// 
			// buttonLiveViewStart
			// 
			this.buttonLiveViewStart.Location = new System.Drawing.Point(6, 12);
			this.buttonLiveViewStart.Name = "buttonLiveViewStart";
			this.buttonLiveViewStart.Size = new System.Drawing.Size(75, 23);
			this.buttonLiveViewStart.TabIndex = 1;
			this.buttonLiveViewStart.Text = "Start";
			this.buttonLiveViewStart.UseVisualStyleBackColor = true;
			this.buttonLiveViewStart.Click += new System.EventHandler(this.buttonLiveViewStart_Click);
			// 
			// buttonLiveViewStop
			// 
			this.buttonLiveViewStop.Enabled = false;
			this.buttonLiveViewStop.Location = new System.Drawing.Point(87, 12);
			this.buttonLiveViewStop.Name = "buttonLiveViewStop";
			this.buttonLiveViewStop.Size = new System.Drawing.Size(75, 23);
			this.buttonLiveViewStop.TabIndex = 2;
			this.buttonLiveViewStop.Text = "Stop";
			this.buttonLiveViewStop.UseVisualStyleBackColor = true;
			this.buttonLiveViewStop.Click += new System.EventHandler(this.buttonLiveViewStop_Click);
			// 
			// numericUpDownLiveViewInterval
			// 
			this.numericUpDownLiveViewInterval.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numericUpDownLiveViewInterval.Location = new System.Drawing.Point(251, 15);
			this.numericUpDownLiveViewInterval.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
			this.numericUpDownLiveViewInterval.Minimum = new decimal(new int[] {
            33,
            0,
            0,
            0});
			this.numericUpDownLiveViewInterval.Name = "numericUpDownLiveViewInterval";
			this.numericUpDownLiveViewInterval.Size = new System.Drawing.Size(59, 20);
			this.numericUpDownLiveViewInterval.TabIndex = 10;
			this.numericUpDownLiveViewInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownLiveViewInterval.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numericUpDownLiveViewInterval.ValueChanged += new System.EventHandler(this.numericUpDownLiveViewInterval_ValueChanged);
			// 
			// groupBoxEvfManualFocus
			// 
			this.groupBoxEvfManualFocus.Controls.Add(this.buttonFocusNear);
			this.groupBoxEvfManualFocus.Controls.Add(this.buttonFocusFarther);
			this.groupBoxEvfManualFocus.Controls.Add(this.buttonFocusFar);
			this.groupBoxEvfManualFocus.Controls.Add(this.buttonFocusNearer);
			this.groupBoxEvfManualFocus.Controls.Add(this.buttonFocusFarthest);
			this.groupBoxEvfManualFocus.Controls.Add(this.buttonFocusNearest);
			this.groupBoxEvfManualFocus.Controls.Add(this.numericUpDownFocusCount);
			this.groupBoxEvfManualFocus.Controls.Add(this.checkBoxFocusCount);
			this.groupBoxEvfManualFocus.Enabled = false;
			this.groupBoxEvfManualFocus.Location = new System.Drawing.Point(346, 3);
			this.groupBoxEvfManualFocus.Name = "groupBoxEvfManualFocus";
			this.groupBoxEvfManualFocus.Size = new System.Drawing.Size(290, 42);
			this.groupBoxEvfManualFocus.TabIndex = 18;
			this.groupBoxEvfManualFocus.TabStop = false;
			this.groupBoxEvfManualFocus.Text = "Manual Focus";
			// 
			// buttonFocusNear
			// 
			this.buttonFocusNear.Location = new System.Drawing.Point(77, 13);
			this.buttonFocusNear.Name = "buttonFocusNear";
			this.buttonFocusNear.Size = new System.Drawing.Size(29, 23);
			this.buttonFocusNear.TabIndex = 6;
			this.buttonFocusNear.Text = "<";
			this.helpToolTip.SetToolTip(this.buttonFocusNear, "Small step near");
			this.buttonFocusNear.UseVisualStyleBackColor = true;
			this.buttonFocusNear.Click += new System.EventHandler(this.buttonFocusNear_Click);
			// 
			// buttonFocusFarther
			// 
			this.buttonFocusFarther.Location = new System.Drawing.Point(135, 13);
			this.buttonFocusFarther.Name = "buttonFocusFarther";
			this.buttonFocusFarther.Size = new System.Drawing.Size(31, 23);
			this.buttonFocusFarther.TabIndex = 8;
			this.buttonFocusFarther.Text = ">>";
			this.helpToolTip.SetToolTip(this.buttonFocusFarther, "Medium step farther");
			this.buttonFocusFarther.UseVisualStyleBackColor = true;
			this.buttonFocusFarther.Click += new System.EventHandler(this.buttonFocusFarther_Click);
			// 
			// buttonFocusFar
			// 
			this.buttonFocusFar.Location = new System.Drawing.Point(108, 13);
			this.buttonFocusFar.Name = "buttonFocusFar";
			this.buttonFocusFar.Size = new System.Drawing.Size(25, 23);
			this.buttonFocusFar.TabIndex = 7;
			this.buttonFocusFar.Text = ">";
			this.helpToolTip.SetToolTip(this.buttonFocusFar, "Small step far");
			this.buttonFocusFar.UseVisualStyleBackColor = true;
			this.buttonFocusFar.Click += new System.EventHandler(this.buttonFocusFar_Click);
			// 
			// buttonFocusNearer
			// 
			this.buttonFocusNearer.Location = new System.Drawing.Point(48, 13);
			this.buttonFocusNearer.Name = "buttonFocusNearer";
			this.buttonFocusNearer.Size = new System.Drawing.Size(27, 23);
			this.buttonFocusNearer.TabIndex = 5;
			this.buttonFocusNearer.Text = "<<";
			this.helpToolTip.SetToolTip(this.buttonFocusNearer, "Medium step nearer");
			this.buttonFocusNearer.UseVisualStyleBackColor = true;
			this.buttonFocusNearer.Click += new System.EventHandler(this.buttonFocusNearer_Click);
			// 
			// buttonFocusFarthest
			// 
			this.buttonFocusFarthest.Location = new System.Drawing.Point(168, 13);
			this.buttonFocusFarthest.Name = "buttonFocusFarthest";
			this.buttonFocusFarthest.Size = new System.Drawing.Size(39, 23);
			this.buttonFocusFarthest.TabIndex = 9;
			this.buttonFocusFarthest.Text = ">>>";
			this.helpToolTip.SetToolTip(this.buttonFocusFarthest, "Large step farthest");
			this.buttonFocusFarthest.UseVisualStyleBackColor = true;
			this.buttonFocusFarthest.Click += new System.EventHandler(this.buttonFocusFarthest_Click);
			// 
			// buttonFocusNearest
			// 
			this.buttonFocusNearest.Location = new System.Drawing.Point(9, 13);
			this.buttonFocusNearest.Name = "buttonFocusNearest";
			this.buttonFocusNearest.Size = new System.Drawing.Size(38, 23);
			this.buttonFocusNearest.TabIndex = 4;
			this.buttonFocusNearest.Text = "<<<";
			this.helpToolTip.SetToolTip(this.buttonFocusNearest, "Large step nearest");
			this.buttonFocusNearest.UseVisualStyleBackColor = true;
			this.buttonFocusNearest.Click += new System.EventHandler(this.buttonFocusNearest_Click);
			// 
			// numericUpDownFocusCount
			// 
			this.numericUpDownFocusCount.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.numericUpDownFocusCount.Location = new System.Drawing.Point(240, 16);
			this.numericUpDownFocusCount.Name = "numericUpDownFocusCount";
			this.numericUpDownFocusCount.Size = new System.Drawing.Size(41, 20);
			this.numericUpDownFocusCount.TabIndex = 12;
			this.numericUpDownFocusCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.numericUpDownFocusCount, "Step repeat count");
			this.numericUpDownFocusCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// checkBoxFocusCount
			// 
			this.checkBoxFocusCount.AutoSize = true;
			this.checkBoxFocusCount.Location = new System.Drawing.Point(210, 17);
			this.checkBoxFocusCount.Name = "checkBoxFocusCount";
			this.checkBoxFocusCount.Size = new System.Drawing.Size(33, 17);
			this.checkBoxFocusCount.TabIndex = 11;
			this.checkBoxFocusCount.Text = "X";
			this.helpToolTip.SetToolTip(this.checkBoxFocusCount, "Repeat steps x times");
			this.checkBoxFocusCount.UseVisualStyleBackColor = true;
			// 
			// groupBoxEvfAutoFocus
			// 
			this.groupBoxEvfAutoFocus.Controls.Add(this.checkBoxLiveViewAf);
			this.groupBoxEvfAutoFocus.Enabled = false;
			this.groupBoxEvfAutoFocus.Location = new System.Drawing.Point(84, 3);
			this.groupBoxEvfAutoFocus.Name = "groupBoxEvfAutoFocus";
			this.groupBoxEvfAutoFocus.Size = new System.Drawing.Size(256, 42);
			this.groupBoxEvfAutoFocus.TabIndex = 25;
			this.groupBoxEvfAutoFocus.TabStop = false;
			this.groupBoxEvfAutoFocus.Text = "Auto Focus";
			// 
			// checkBoxLiveViewAf
			// 
			this.checkBoxLiveViewAf.AutoSize = true;
			this.checkBoxLiveViewAf.Enabled = false;
			this.checkBoxLiveViewAf.Location = new System.Drawing.Point(6, 16);
			this.checkBoxLiveViewAf.Name = "checkBoxLiveViewAf";
			this.checkBoxLiveViewAf.Size = new System.Drawing.Size(80, 17);
			this.checkBoxLiveViewAf.TabIndex = 17;
			this.checkBoxLiveViewAf.Text = "Auto Focus";
			this.checkBoxLiveViewAf.UseVisualStyleBackColor = true;
			this.checkBoxLiveViewAf.CheckedChanged += new System.EventHandler(this.checkBoxLiveViewAf_CheckedChanged);
			// 
			// panelEvfImageBackground
			// 
			this.panelEvfImageBackground.BackColor = System.Drawing.Color.Black;
			this.panelEvfImageBackground.Controls.Add(this.labelEvfImageTvAv);
			this.panelEvfImageBackground.Controls.Add(this.panelEvfImage);
			this.panelEvfImageBackground.Location = new System.Drawing.Point(0, 0);
			this.panelEvfImageBackground.Name = "panelEvfImageBackground";
			this.panelEvfImageBackground.Size = new System.Drawing.Size(167, 139);
			this.panelEvfImageBackground.TabIndex = 1;
			// 
			// labelEvfImageTvAv
			// 
			this.labelEvfImageTvAv.AutoSize = true;
			this.labelEvfImageTvAv.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelEvfImageTvAv.ForeColor = System.Drawing.Color.White;
			this.labelEvfImageTvAv.Location = new System.Drawing.Point(3, 3);
			this.labelEvfImageTvAv.Name = "labelEvfImageTvAv";
			this.labelEvfImageTvAv.Size = new System.Drawing.Size(47, 16);
			this.labelEvfImageTvAv.TabIndex = 1;
			this.labelEvfImageTvAv.Text = "label3";
			// 
			// panelEvfImage
			// 
			this.panelEvfImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelEvfImage.BackColor = System.Drawing.Color.Black;
			this.panelEvfImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEvfImage.Location = new System.Drawing.Point(0, 22);
			this.panelEvfImage.Name = "panelEvfImage";
			this.panelEvfImage.Size = new System.Drawing.Size(161, 113);
			this.panelEvfImage.TabIndex = 0;
			// 
			// panelEvfImageInfo
			// 
			this.panelEvfImageInfo.BackColor = System.Drawing.Color.Black;
			this.panelEvfImageInfo.Controls.Add(this.labelEvfImageInfoLine3);
			this.panelEvfImageInfo.Controls.Add(this.labelEvfImageInfoLine2);
			this.panelEvfImageInfo.Controls.Add(this.labelEvfImageInfoLine1);
			this.panelEvfImageInfo.Location = new System.Drawing.Point(0, 145);
			this.panelEvfImageInfo.Name = "panelEvfImageInfo";
			this.panelEvfImageInfo.Size = new System.Drawing.Size(164, 56);
			this.panelEvfImageInfo.TabIndex = 3;
			// 
			// labelEvfImageInfoLine3
			// 
			this.labelEvfImageInfoLine3.AutoSize = true;
			this.labelEvfImageInfoLine3.BackColor = System.Drawing.Color.Transparent;
			this.labelEvfImageInfoLine3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelEvfImageInfoLine3.ForeColor = System.Drawing.Color.White;
			this.labelEvfImageInfoLine3.Location = new System.Drawing.Point(3, 37);
			this.labelEvfImageInfoLine3.Name = "labelEvfImageInfoLine3";
			this.labelEvfImageInfoLine3.Size = new System.Drawing.Size(43, 16);
			this.labelEvfImageInfoLine3.TabIndex = 6;
			this.labelEvfImageInfoLine3.Text = "Line1";
			// 
			// labelEvfImageInfoLine2
			// 
			this.labelEvfImageInfoLine2.AutoSize = true;
			this.labelEvfImageInfoLine2.BackColor = System.Drawing.Color.Transparent;
			this.labelEvfImageInfoLine2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelEvfImageInfoLine2.ForeColor = System.Drawing.Color.White;
			this.labelEvfImageInfoLine2.Location = new System.Drawing.Point(3, 20);
			this.labelEvfImageInfoLine2.Name = "labelEvfImageInfoLine2";
			this.labelEvfImageInfoLine2.Size = new System.Drawing.Size(43, 16);
			this.labelEvfImageInfoLine2.TabIndex = 5;
			this.labelEvfImageInfoLine2.Text = "Line1";
			// 
			// labelEvfImageInfoLine1
			// 
			this.labelEvfImageInfoLine1.AutoSize = true;
			this.labelEvfImageInfoLine1.BackColor = System.Drawing.Color.Transparent;
			this.labelEvfImageInfoLine1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelEvfImageInfoLine1.ForeColor = System.Drawing.Color.White;
			this.labelEvfImageInfoLine1.Location = new System.Drawing.Point(3, 3);
			this.labelEvfImageInfoLine1.Name = "labelEvfImageInfoLine1";
			this.labelEvfImageInfoLine1.Size = new System.Drawing.Size(43, 16);
			this.labelEvfImageInfoLine1.TabIndex = 4;
			this.labelEvfImageInfoLine1.Text = "Line1";
			// 
			// panelEvfHistogramBackground
			// 
			this.panelEvfHistogramBackground.BackColor = System.Drawing.Color.Black;
			this.panelEvfHistogramBackground.Controls.Add(this.labelEvfHistogramTitle);
			this.panelEvfHistogramBackground.Controls.Add(this.panelEvfHistogram);
			this.panelEvfHistogramBackground.Location = new System.Drawing.Point(188, 0);
			this.panelEvfHistogramBackground.Name = "panelEvfHistogramBackground";
			this.panelEvfHistogramBackground.Size = new System.Drawing.Size(160, 250);
			this.panelEvfHistogramBackground.TabIndex = 2;
			// 
			// labelEvfHistogramTitle
			// 
			this.labelEvfHistogramTitle.AutoSize = true;
			this.labelEvfHistogramTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelEvfHistogramTitle.ForeColor = System.Drawing.Color.White;
			this.labelEvfHistogramTitle.Location = new System.Drawing.Point(3, 3);
			this.labelEvfHistogramTitle.Name = "labelEvfHistogramTitle";
			this.labelEvfHistogramTitle.Size = new System.Drawing.Size(47, 16);
			this.labelEvfHistogramTitle.TabIndex = 2;
			this.labelEvfHistogramTitle.Text = "label3";
			// 
			// panelEvfHistogram
			// 
			this.panelEvfHistogram.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelEvfHistogram.BackColor = System.Drawing.Color.DimGray;
			this.panelEvfHistogram.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEvfHistogram.Location = new System.Drawing.Point(3, 22);
			this.panelEvfHistogram.Name = "panelEvfHistogram";
			this.panelEvfHistogram.Size = new System.Drawing.Size(154, 225);
			this.panelEvfHistogram.TabIndex = 0;
			// 
			// panelEvfControls
			// 
			this.panelEvfControls.BackColor = System.Drawing.SystemColors.Control;
			this.panelEvfControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEvfControls.Controls.Add(this.buttonLiveviewBeginNewSession);
			this.panelEvfControls.Controls.Add(this.checkBoxShowEvfImageAllCameras);
			this.panelEvfControls.Controls.Add(this.labelEvfImageName);
			this.panelEvfControls.Controls.Add(this.checkBoxShowEvfHistogram);
			this.panelEvfControls.Controls.Add(this.checkBoxShowEvfInfo);
			this.panelEvfControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelEvfControls.Location = new System.Drawing.Point(0, 399);
			this.panelEvfControls.Name = "panelEvfControls";
			this.panelEvfControls.Size = new System.Drawing.Size(681, 40);
			this.panelEvfControls.TabIndex = 5;
			// 
			// buttonLiveviewBeginNewSession
			// 
			this.buttonLiveviewBeginNewSession.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonLiveviewBeginNewSession.Location = new System.Drawing.Point(568, 0);
			this.buttonLiveviewBeginNewSession.Name = "buttonLiveviewBeginNewSession";
			this.buttonLiveviewBeginNewSession.Size = new System.Drawing.Size(108, 23);
			this.buttonLiveviewBeginNewSession.TabIndex = 28;
			this.buttonLiveviewBeginNewSession.Text = "Begin new session";
			this.buttonLiveviewBeginNewSession.UseVisualStyleBackColor = true;
			this.buttonLiveviewBeginNewSession.Click += new System.EventHandler(this.OnNewSessionRequested);
			// 
			// checkBoxShowEvfImageAllCameras
			// 
			this.checkBoxShowEvfImageAllCameras.AutoSize = true;
			this.checkBoxShowEvfImageAllCameras.Location = new System.Drawing.Point(132, 3);
			this.checkBoxShowEvfImageAllCameras.Name = "checkBoxShowEvfImageAllCameras";
			this.checkBoxShowEvfImageAllCameras.Size = new System.Drawing.Size(80, 17);
			this.checkBoxShowEvfImageAllCameras.TabIndex = 27;
			this.checkBoxShowEvfImageAllCameras.Text = "All cameras";
			this.checkBoxShowEvfImageAllCameras.UseVisualStyleBackColor = true;
			this.checkBoxShowEvfImageAllCameras.CheckedChanged += new System.EventHandler(this.SwitchLiveLayout);
			// 
			// labelEvfImageName
			// 
			this.labelEvfImageName.AutoSize = true;
			this.labelEvfImageName.Location = new System.Drawing.Point(1, 22);
			this.labelEvfImageName.Name = "labelEvfImageName";
			this.labelEvfImageName.Size = new System.Drawing.Size(86, 13);
			this.labelEvfImageName.TabIndex = 26;
			this.labelEvfImageName.Text = "Evf Image Name";
			// 
			// checkBoxShowEvfHistogram
			// 
			this.checkBoxShowEvfHistogram.AutoSize = true;
			this.checkBoxShowEvfHistogram.Location = new System.Drawing.Point(53, 3);
			this.checkBoxShowEvfHistogram.Name = "checkBoxShowEvfHistogram";
			this.checkBoxShowEvfHistogram.Size = new System.Drawing.Size(73, 17);
			this.checkBoxShowEvfHistogram.TabIndex = 14;
			this.checkBoxShowEvfHistogram.Text = "Histogram";
			this.checkBoxShowEvfHistogram.UseVisualStyleBackColor = true;
			this.checkBoxShowEvfHistogram.CheckedChanged += new System.EventHandler(this.ToggleLiveRightPanel);
			// 
			// checkBoxShowEvfInfo
			// 
			this.checkBoxShowEvfInfo.AutoSize = true;
			this.checkBoxShowEvfInfo.Location = new System.Drawing.Point(3, 3);
			this.checkBoxShowEvfInfo.Name = "checkBoxShowEvfInfo";
			this.checkBoxShowEvfInfo.Size = new System.Drawing.Size(44, 17);
			this.checkBoxShowEvfInfo.TabIndex = 13;
			this.checkBoxShowEvfInfo.Text = "Info";
			this.checkBoxShowEvfInfo.UseVisualStyleBackColor = true;
			this.checkBoxShowEvfInfo.CheckedChanged += new System.EventHandler(this.ToggleLiveBottomPanel);
			// 
			// tabPageMoviePreview
			// 
			this.tabPageMoviePreview.Controls.Add(this.panelMovieOperate);
			this.tabPageMoviePreview.Controls.Add(this.panelMovieMain);
			this.tabPageMoviePreview.Location = new System.Drawing.Point(4, 22);
			this.tabPageMoviePreview.Name = "tabPageMoviePreview";
			this.tabPageMoviePreview.Size = new System.Drawing.Size(681, 439);
			this.tabPageMoviePreview.TabIndex = 6;
			this.tabPageMoviePreview.Text = "History";
			this.tabPageMoviePreview.UseVisualStyleBackColor = true;
			// 
			// panelMovieOperate
			// 
			this.panelMovieOperate.BackColor = System.Drawing.SystemColors.Control;
			this.panelMovieOperate.Controls.Add(this.buttonMonitor);
			this.panelMovieOperate.Controls.Add(this.checkBoxShowMovieGraph);
			this.panelMovieOperate.Controls.Add(this.buttonPlayPause);
			this.panelMovieOperate.Controls.Add(this.buttonMovieClearAll);
			this.panelMovieOperate.Controls.Add(this.buttonMovieClearPrior);
			this.panelMovieOperate.Controls.Add(this.checkBoxMovieDeInterleave);
			this.panelMovieOperate.Controls.Add(this.radioButtonMovieMonitor);
			this.panelMovieOperate.Controls.Add(this.trackBarMoviePreview);
			this.panelMovieOperate.Controls.Add(this.checkBoxShowMovieHistogram);
			this.panelMovieOperate.Controls.Add(this.checkBoxShowMovieInfo);
			this.panelMovieOperate.Controls.Add(this.radioButtonMoviePause);
			this.panelMovieOperate.Controls.Add(this.radioButtonMoviePlay);
			this.panelMovieOperate.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelMovieOperate.Location = new System.Drawing.Point(0, 385);
			this.panelMovieOperate.Name = "panelMovieOperate";
			this.panelMovieOperate.Size = new System.Drawing.Size(681, 54);
			this.panelMovieOperate.TabIndex = 2;
			// 
			// buttonMonitor
			// 
			this.buttonMonitor.Location = new System.Drawing.Point(247, 17);
			this.buttonMonitor.Name = "buttonMonitor";
			this.buttonMonitor.Size = new System.Drawing.Size(55, 23);
			this.buttonMonitor.TabIndex = 19;
			this.buttonMonitor.Text = "Monitor";
			this.buttonMonitor.UseVisualStyleBackColor = true;
			this.buttonMonitor.MouseEnter += new System.EventHandler(this.buttonMonitor_MouseEnter);
			this.buttonMonitor.MouseLeave += new System.EventHandler(this.buttonMonitor_MouseLeave);
			// 
			// checkBoxShowMovieGraph
			// 
			this.checkBoxShowMovieGraph.AutoSize = true;
			this.checkBoxShowMovieGraph.Location = new System.Drawing.Point(137, 14);
			this.checkBoxShowMovieGraph.Name = "checkBoxShowMovieGraph";
			this.checkBoxShowMovieGraph.Size = new System.Drawing.Size(55, 17);
			this.checkBoxShowMovieGraph.TabIndex = 18;
			this.checkBoxShowMovieGraph.Text = "Graph";
			this.checkBoxShowMovieGraph.UseVisualStyleBackColor = true;
			this.checkBoxShowMovieGraph.CheckedChanged += new System.EventHandler(this.HandleNoOpClick);
			// 
			// buttonPlayPause
			// 
			this.buttonPlayPause.Location = new System.Drawing.Point(198, 17);
			this.buttonPlayPause.Name = "buttonPlayPause";
			this.buttonPlayPause.Size = new System.Drawing.Size(43, 23);
			this.buttonPlayPause.TabIndex = 17;
			this.buttonPlayPause.Text = "Play";
			this.buttonPlayPause.UseVisualStyleBackColor = true;
			this.buttonPlayPause.UseWaitCursor = true;
			this.buttonPlayPause.MouseEnter += new System.EventHandler(this.buttonPlayPause_MouseEnter);
			this.buttonPlayPause.MouseLeave += new System.EventHandler(this.buttonPlayPause_MouseLeave);
			// 
			// buttonMovieClearAll
			// 
			this.buttonMovieClearAll.Location = new System.Drawing.Point(613, 24);
			this.buttonMovieClearAll.Name = "buttonMovieClearAll";
			this.buttonMovieClearAll.Size = new System.Drawing.Size(65, 23);
			this.buttonMovieClearAll.TabIndex = 16;
			this.buttonMovieClearAll.Text = "Clear all";
			this.buttonMovieClearAll.UseVisualStyleBackColor = true;
			this.buttonMovieClearAll.Click += new System.EventHandler(this.ClearAllImages);
			// 
			// buttonMovieClearPrior
			// 
			this.buttonMovieClearPrior.Location = new System.Drawing.Point(544, 24);
			this.buttonMovieClearPrior.Name = "buttonMovieClearPrior";
			this.buttonMovieClearPrior.Size = new System.Drawing.Size(63, 23);
			this.buttonMovieClearPrior.TabIndex = 15;
			this.buttonMovieClearPrior.Text = "Clear prior";
			this.buttonMovieClearPrior.UseVisualStyleBackColor = true;
			this.buttonMovieClearPrior.Click += new System.EventHandler(this.ClearToCurrentImage);
			// 
			// checkBoxMovieDeInterleave
			// 
			this.checkBoxMovieDeInterleave.AutoSize = true;
			this.checkBoxMovieDeInterleave.Location = new System.Drawing.Point(544, 6);
			this.checkBoxMovieDeInterleave.Name = "checkBoxMovieDeInterleave";
			this.checkBoxMovieDeInterleave.Size = new System.Drawing.Size(89, 17);
			this.checkBoxMovieDeInterleave.TabIndex = 14;
			this.checkBoxMovieDeInterleave.Text = "De-interleave";
			this.checkBoxMovieDeInterleave.UseVisualStyleBackColor = true;
			this.checkBoxMovieDeInterleave.CheckedChanged += new System.EventHandler(this.HandleNoOp);
			// 
			// radioButtonMovieMonitor
			// 
			this.radioButtonMovieMonitor.AutoSize = true;
			this.radioButtonMovieMonitor.Checked = true;
			this.radioButtonMovieMonitor.Location = new System.Drawing.Point(138, 35);
			this.radioButtonMovieMonitor.Name = "radioButtonMovieMonitor";
			this.radioButtonMovieMonitor.Size = new System.Drawing.Size(60, 17);
			this.radioButtonMovieMonitor.TabIndex = 13;
			this.radioButtonMovieMonitor.TabStop = true;
			this.radioButtonMovieMonitor.Text = "Monitor";
			this.radioButtonMovieMonitor.UseVisualStyleBackColor = true;
			this.radioButtonMovieMonitor.Visible = false;
			this.radioButtonMovieMonitor.CheckedChanged += new System.EventHandler(this.UpdateCaptureFlags);
			// 
			// trackBarMoviePreview
			// 
			this.trackBarMoviePreview.LargeChange = 1;
			this.trackBarMoviePreview.Location = new System.Drawing.Point(305, 6);
			this.trackBarMoviePreview.Maximum = 999;
			this.trackBarMoviePreview.Name = "trackBarMoviePreview";
			this.trackBarMoviePreview.Size = new System.Drawing.Size(233, 45);
			this.trackBarMoviePreview.TabIndex = 12;
			this.trackBarMoviePreview.TickFrequency = 30;
			this.trackBarMoviePreview.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBarMoviePreview.Value = 999;
			this.trackBarMoviePreview.ValueChanged += new System.EventHandler(this.SetImageIndexFromSlider);
			// 
			// checkBoxShowMovieHistogram
			// 
			this.checkBoxShowMovieHistogram.AutoSize = true;
			this.checkBoxShowMovieHistogram.Checked = true;
			this.checkBoxShowMovieHistogram.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowMovieHistogram.Location = new System.Drawing.Point(58, 14);
			this.checkBoxShowMovieHistogram.Name = "checkBoxShowMovieHistogram";
			this.checkBoxShowMovieHistogram.Size = new System.Drawing.Size(73, 17);
			this.checkBoxShowMovieHistogram.TabIndex = 11;
			this.checkBoxShowMovieHistogram.Text = "Histogram";
			this.checkBoxShowMovieHistogram.UseVisualStyleBackColor = true;
			this.checkBoxShowMovieHistogram.CheckedChanged += new System.EventHandler(this.ToggleTopPanel);
			// 
			// checkBoxShowMovieInfo
			// 
			this.checkBoxShowMovieInfo.AutoSize = true;
			this.checkBoxShowMovieInfo.Checked = true;
			this.checkBoxShowMovieInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxShowMovieInfo.Location = new System.Drawing.Point(7, 13);
			this.checkBoxShowMovieInfo.Name = "checkBoxShowMovieInfo";
			this.checkBoxShowMovieInfo.Size = new System.Drawing.Size(44, 17);
			this.checkBoxShowMovieInfo.TabIndex = 10;
			this.checkBoxShowMovieInfo.Text = "Info";
			this.checkBoxShowMovieInfo.UseVisualStyleBackColor = true;
			this.checkBoxShowMovieInfo.CheckedChanged += new System.EventHandler(this.ToggleBottomPanel);
			// 
			// radioButtonMoviePause
			// 
			this.radioButtonMoviePause.AutoSize = true;
			this.radioButtonMoviePause.Location = new System.Drawing.Point(60, 35);
			this.radioButtonMoviePause.Name = "radioButtonMoviePause";
			this.radioButtonMoviePause.Size = new System.Drawing.Size(55, 17);
			this.radioButtonMoviePause.TabIndex = 9;
			this.radioButtonMoviePause.Text = "Pause";
			this.radioButtonMoviePause.UseVisualStyleBackColor = true;
			this.radioButtonMoviePause.Visible = false;
			this.radioButtonMoviePause.CheckedChanged += new System.EventHandler(this.UpdateCaptureFlags);
			// 
			// radioButtonMoviePlay
			// 
			this.radioButtonMoviePlay.AutoSize = true;
			this.radioButtonMoviePlay.Location = new System.Drawing.Point(7, 35);
			this.radioButtonMoviePlay.Name = "radioButtonMoviePlay";
			this.radioButtonMoviePlay.Size = new System.Drawing.Size(45, 17);
			this.radioButtonMoviePlay.TabIndex = 8;
			this.radioButtonMoviePlay.Text = "Play";
			this.radioButtonMoviePlay.UseVisualStyleBackColor = true;
			this.radioButtonMoviePlay.Visible = false;
			this.radioButtonMoviePlay.CheckedChanged += new System.EventHandler(this.UpdateCaptureFlags);
			// 
			// panelMovieMain
			// 
			this.panelMovieMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelMovieMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.panelMovieMain.Controls.Add(this.panelMovieImageInfo);
			this.panelMovieMain.Controls.Add(this.panelMovieHistogramBackground);
			this.panelMovieMain.Controls.Add(this.panelMovieBackground);
			this.panelMovieMain.Location = new System.Drawing.Point(0, 0);
			this.panelMovieMain.Name = "panelMovieMain";
			this.panelMovieMain.Size = new System.Drawing.Size(678, 385);
			this.panelMovieMain.TabIndex = 1;
			this.panelMovieMain.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutMainPanels2);
			// 
			// panelMovieImageInfo
			// 
			this.panelMovieImageInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelMovieImageInfo.BackColor = System.Drawing.Color.Black;
			this.panelMovieImageInfo.Controls.Add(this.labelMovieImageInfoLine1);
			this.panelMovieImageInfo.Location = new System.Drawing.Point(6, 262);
			this.panelMovieImageInfo.Name = "panelMovieImageInfo";
			this.panelMovieImageInfo.Size = new System.Drawing.Size(146, 24);
			this.panelMovieImageInfo.TabIndex = 5;
			// 
			// labelMovieImageInfoLine1
			// 
			this.labelMovieImageInfoLine1.AutoSize = true;
			this.labelMovieImageInfoLine1.BackColor = System.Drawing.Color.Transparent;
			this.labelMovieImageInfoLine1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMovieImageInfoLine1.ForeColor = System.Drawing.Color.White;
			this.labelMovieImageInfoLine1.Location = new System.Drawing.Point(3, 3);
			this.labelMovieImageInfoLine1.Name = "labelMovieImageInfoLine1";
			this.labelMovieImageInfoLine1.Size = new System.Drawing.Size(70, 16);
			this.labelMovieImageInfoLine1.TabIndex = 3;
			this.labelMovieImageInfoLine1.Text = "Tv Av ISO";
			// 
			// panelMovieHistogramBackground
			// 
			this.panelMovieHistogramBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelMovieHistogramBackground.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panelMovieHistogramBackground.BackColor = System.Drawing.Color.Black;
			this.panelMovieHistogramBackground.Controls.Add(this.labelMovieHistogramTitle);
			this.panelMovieHistogramBackground.Controls.Add(this.panelMovieHistogram);
			this.panelMovieHistogramBackground.Location = new System.Drawing.Point(316, 0);
			this.panelMovieHistogramBackground.Name = "panelMovieHistogramBackground";
			this.panelMovieHistogramBackground.Size = new System.Drawing.Size(160, 233);
			this.panelMovieHistogramBackground.TabIndex = 4;
			// 
			// labelMovieHistogramTitle
			// 
			this.labelMovieHistogramTitle.AutoSize = true;
			this.labelMovieHistogramTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMovieHistogramTitle.ForeColor = System.Drawing.Color.White;
			this.labelMovieHistogramTitle.Location = new System.Drawing.Point(3, 3);
			this.labelMovieHistogramTitle.Name = "labelMovieHistogramTitle";
			this.labelMovieHistogramTitle.Size = new System.Drawing.Size(79, 16);
			this.labelMovieHistogramTitle.TabIndex = 3;
			this.labelMovieHistogramTitle.Text = "Luminance";
			// 
			// panelMovieHistogram
			// 
			this.panelMovieHistogram.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelMovieHistogram.BackColor = System.Drawing.Color.DimGray;
			this.panelMovieHistogram.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelMovieHistogram.Location = new System.Drawing.Point(3, 22);
			this.panelMovieHistogram.Name = "panelMovieHistogram";
			this.panelMovieHistogram.Size = new System.Drawing.Size(155, 224);
			this.panelMovieHistogram.TabIndex = 2;
			this.panelMovieHistogram.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintHistogram);
			// 
			// panelMovieBackground
			// 
			this.panelMovieBackground.BackColor = System.Drawing.Color.Black;
			this.panelMovieBackground.Controls.Add(this.labelMovieTitle);
			this.panelMovieBackground.Controls.Add(this.panelMovieImage);
			this.panelMovieBackground.Location = new System.Drawing.Point(0, 0);
			this.panelMovieBackground.Name = "panelMovieBackground";
			this.panelMovieBackground.Size = new System.Drawing.Size(295, 256);
			this.panelMovieBackground.TabIndex = 2;
			// 
			// labelMovieTitle
			// 
			this.labelMovieTitle.AutoSize = true;
			this.labelMovieTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelMovieTitle.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMovieTitle.ForeColor = System.Drawing.Color.White;
			this.labelMovieTitle.Location = new System.Drawing.Point(3, 3);
			this.labelMovieTitle.Name = "labelMovieTitle";
			this.labelMovieTitle.Size = new System.Drawing.Size(48, 16);
			this.labelMovieTitle.TabIndex = 3;
			this.labelMovieTitle.Text = "Image";
			// 
			// panelMovieImage
			// 
			this.panelMovieImage.BackColor = System.Drawing.Color.Black;
			this.panelMovieImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelMovieImage.Location = new System.Drawing.Point(3, 22);
			this.panelMovieImage.MaximumSize = new System.Drawing.Size(640, 480);
			this.panelMovieImage.Name = "panelMovieImage";
			this.panelMovieImage.Size = new System.Drawing.Size(289, 231);
			this.panelMovieImage.TabIndex = 1;
			// 
			// tabPageSessionLog
			// 
			this.tabPageSessionLog.Controls.Add(this.buttonClearSessionLog);
			this.tabPageSessionLog.Controls.Add(this.buttonSaveSessionLog);
			this.tabPageSessionLog.Controls.Add(this.textBoxSessionLog);
			this.tabPageSessionLog.Location = new System.Drawing.Point(4, 22);
			this.tabPageSessionLog.Name = "tabPageSessionLog";
			this.tabPageSessionLog.Size = new System.Drawing.Size(681, 439);
			this.tabPageSessionLog.TabIndex = 5;
			this.tabPageSessionLog.Text = "Session Log";
			this.tabPageSessionLog.UseVisualStyleBackColor = true;
			// 
			// buttonClearSessionLog
			// 
			this.buttonClearSessionLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonClearSessionLog.Location = new System.Drawing.Point(84, 413);
			this.buttonClearSessionLog.Name = "buttonClearSessionLog";
			this.buttonClearSessionLog.Size = new System.Drawing.Size(75, 23);
			this.buttonClearSessionLog.TabIndex = 1;
			this.buttonClearSessionLog.Text = "Clear";
			this.buttonClearSessionLog.UseVisualStyleBackColor = true;
			this.buttonClearSessionLog.Click += new System.EventHandler(this.buttonClearSessionLog_Click);
			// 
			// buttonSaveSessionLog
			// 
			this.buttonSaveSessionLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonSaveSessionLog.Location = new System.Drawing.Point(3, 413);
			this.buttonSaveSessionLog.Name = "buttonSaveSessionLog";
			this.buttonSaveSessionLog.Size = new System.Drawing.Size(75, 23);
			this.buttonSaveSessionLog.TabIndex = 2;
			this.buttonSaveSessionLog.Text = "Save";
			this.buttonSaveSessionLog.UseVisualStyleBackColor = true;
			this.buttonSaveSessionLog.Click += new System.EventHandler(this.buttonSaveSessionLog_Click);
			// 
			// textBoxSessionLog
			// 
			this.textBoxSessionLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxSessionLog.Location = new System.Drawing.Point(3, 3);
			this.textBoxSessionLog.Multiline = true;
			this.textBoxSessionLog.Name = "textBoxSessionLog";
			this.textBoxSessionLog.ReadOnly = true;
			this.textBoxSessionLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxSessionLog.Size = new System.Drawing.Size(675, 404);
			this.textBoxSessionLog.TabIndex = 0;
			this.textBoxSessionLog.WordWrap = false;
			// 
			// tabPagePropertiesDebug
			// 
			this.tabPagePropertiesDebug.Controls.Add(this.buttonPropertiesDebugSave);
			this.tabPagePropertiesDebug.Controls.Add(this.textBoxBodyProperties);
			this.tabPagePropertiesDebug.Location = new System.Drawing.Point(4, 22);
			this.tabPagePropertiesDebug.Name = "tabPagePropertiesDebug";
			this.tabPagePropertiesDebug.Padding = new System.Windows.Forms.Padding(3);
			this.tabPagePropertiesDebug.Size = new System.Drawing.Size(681, 439);
			this.tabPagePropertiesDebug.TabIndex = 0;
			this.tabPagePropertiesDebug.Text = "PropertiesDebug";
			this.tabPagePropertiesDebug.UseVisualStyleBackColor = true;
			// 
			// buttonPropertiesDebugSave
			// 
			this.buttonPropertiesDebugSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonPropertiesDebugSave.Location = new System.Drawing.Point(6, 410);
			this.buttonPropertiesDebugSave.Name = "buttonPropertiesDebugSave";
			this.buttonPropertiesDebugSave.Size = new System.Drawing.Size(75, 23);
			this.buttonPropertiesDebugSave.TabIndex = 2;
			this.buttonPropertiesDebugSave.Text = "Save";
			this.buttonPropertiesDebugSave.UseVisualStyleBackColor = true;
			this.buttonPropertiesDebugSave.Click += new System.EventHandler(this.buttonPropertiesDebugSave_Click);
			// 
			// textBoxBodyProperties
			// 
			this.textBoxBodyProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxBodyProperties.BackColor = System.Drawing.SystemColors.Control;
			this.textBoxBodyProperties.Location = new System.Drawing.Point(6, 6);
			this.textBoxBodyProperties.Multiline = true;
			this.textBoxBodyProperties.Name = "textBoxBodyProperties";
			this.textBoxBodyProperties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxBodyProperties.Size = new System.Drawing.Size(669, 398);
			this.textBoxBodyProperties.TabIndex = 1;
			// 
			// tabPageStorageDebug
			// 
			this.tabPageStorageDebug.Controls.Add(this.buttonDownloadImages);
			this.tabPageStorageDebug.Controls.Add(this.buttonTestLast);
			this.tabPageStorageDebug.Controls.Add(this.buttonTestStorage);
			this.tabPageStorageDebug.Controls.Add(this.buttonStorageDebugSave);
			this.tabPageStorageDebug.Controls.Add(this.buttonStorageRefresh);
			this.tabPageStorageDebug.Controls.Add(this.buttonStorageFindNewestFile);
			this.tabPageStorageDebug.Controls.Add(this.textBoxCameraStorage);
			this.tabPageStorageDebug.Location = new System.Drawing.Point(4, 22);
			this.tabPageStorageDebug.Name = "tabPageStorageDebug";
			this.tabPageStorageDebug.Size = new System.Drawing.Size(681, 439);
			this.tabPageStorageDebug.TabIndex = 3;
			this.tabPageStorageDebug.Text = "StorageDebug";
			this.tabPageStorageDebug.UseVisualStyleBackColor = true;
			// 
			// buttonDownloadImages
			// 
			this.buttonDownloadImages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonDownloadImages.Location = new System.Drawing.Point(408, 413);
			this.buttonDownloadImages.Name = "buttonDownloadImages";
			this.buttonDownloadImages.Size = new System.Drawing.Size(75, 23);
			this.buttonDownloadImages.TabIndex = 6;
			this.buttonDownloadImages.Text = "Download";
			this.buttonDownloadImages.UseVisualStyleBackColor = true;
			this.buttonDownloadImages.Click += new System.EventHandler(this.buttonDownloadImages_Click);
			// 
			// buttonTestLast
			// 
			this.buttonTestLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonTestLast.Location = new System.Drawing.Point(246, 413);
			this.buttonTestLast.Name = "buttonTestLast";
			this.buttonTestLast.Size = new System.Drawing.Size(75, 23);
			this.buttonTestLast.TabIndex = 5;
			this.buttonTestLast.Text = "Test Last";
			this.buttonTestLast.UseVisualStyleBackColor = true;
			this.buttonTestLast.Click += new System.EventHandler(this.buttonTestLast_Click);
			// 
			// buttonTestStorage
			// 
			this.buttonTestStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonTestStorage.Location = new System.Drawing.Point(327, 413);
			this.buttonTestStorage.Name = "buttonTestStorage";
			this.buttonTestStorage.Size = new System.Drawing.Size(75, 23);
			this.buttonTestStorage.TabIndex = 4;
			this.buttonTestStorage.Text = "Test Newest";
			this.buttonTestStorage.UseVisualStyleBackColor = true;
			this.buttonTestStorage.Click += new System.EventHandler(this.buttonTestStorage_Click);
			// 
			// buttonStorageDebugSave
			// 
			this.buttonStorageDebugSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonStorageDebugSave.Location = new System.Drawing.Point(3, 413);
			this.buttonStorageDebugSave.Name = "buttonStorageDebugSave";
			this.buttonStorageDebugSave.Size = new System.Drawing.Size(75, 23);
			this.buttonStorageDebugSave.TabIndex = 3;
			this.buttonStorageDebugSave.Text = "Save";
			this.buttonStorageDebugSave.UseVisualStyleBackColor = true;
			this.buttonStorageDebugSave.Click += new System.EventHandler(this.buttonStorageDebugSave_Click);
			// 
			// buttonStorageRefresh
			// 
			this.buttonStorageRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonStorageRefresh.Location = new System.Drawing.Point(84, 413);
			this.buttonStorageRefresh.Name = "buttonStorageRefresh";
			this.buttonStorageRefresh.Size = new System.Drawing.Size(75, 23);
			this.buttonStorageRefresh.TabIndex = 2;
			this.buttonStorageRefresh.Text = "Refresh";
			this.buttonStorageRefresh.UseVisualStyleBackColor = true;
			this.buttonStorageRefresh.Click += new System.EventHandler(this.buttonStorageRefresh_Click);
			// 
			// buttonStorageFindNewestFile
			// 
			this.buttonStorageFindNewestFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonStorageFindNewestFile.Location = new System.Drawing.Point(165, 413);
			this.buttonStorageFindNewestFile.Name = "buttonStorageFindNewestFile";
			this.buttonStorageFindNewestFile.Size = new System.Drawing.Size(75, 23);
			this.buttonStorageFindNewestFile.TabIndex = 1;
			this.buttonStorageFindNewestFile.Text = "Find Newest File";
			this.buttonStorageFindNewestFile.UseVisualStyleBackColor = true;
			this.buttonStorageFindNewestFile.Click += new System.EventHandler(this.buttonStorageFindNewestFile_Click);
			// 
			// textBoxCameraStorage
			// 
			this.textBoxCameraStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxCameraStorage.Location = new System.Drawing.Point(0, 0);
			this.textBoxCameraStorage.Multiline = true;
			this.textBoxCameraStorage.Name = "textBoxCameraStorage";
			this.textBoxCameraStorage.ReadOnly = true;
			this.textBoxCameraStorage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxCameraStorage.Size = new System.Drawing.Size(678, 407);
			this.textBoxCameraStorage.TabIndex = 0;
			// 
			// tabPageProgram
			// 
			this.tabPageProgram.Controls.Add(this.panelProgramMain);
			this.tabPageProgram.Location = new System.Drawing.Point(4, 22);
			this.tabPageProgram.Name = "tabPageProgram";
			this.tabPageProgram.Size = new System.Drawing.Size(681, 439);
			this.tabPageProgram.TabIndex = 7;
			this.tabPageProgram.Text = "AutoRamp Plan";
			this.tabPageProgram.UseVisualStyleBackColor = true;
			// 
			// panelProgramMain
			// 
			this.panelProgramMain.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panelProgramMain.Controls.Add(this.panelProgramPointsBackground);
			this.panelProgramMain.Controls.Add(this.panelProgramInfo);
			this.panelProgramMain.Controls.Add(this.panelProgramControls);
			this.panelProgramMain.Controls.Add(this.panelProgramBackground);
			this.panelProgramMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelProgramMain.Location = new System.Drawing.Point(0, 0);
			this.panelProgramMain.Name = "panelProgramMain";
			this.panelProgramMain.Size = new System.Drawing.Size(681, 439);
			this.panelProgramMain.TabIndex = 0;
			this.panelProgramMain.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutPreviewPanels);
			// 
			// panelProgramPointsBackground
			// 
			this.panelProgramPointsBackground.BackColor = System.Drawing.Color.Black;
			this.panelProgramPointsBackground.Controls.Add(this.panelProgramPoints);
			this.panelProgramPointsBackground.Controls.Add(this.label9);
			this.panelProgramPointsBackground.Location = new System.Drawing.Point(459, 0);
			this.panelProgramPointsBackground.Name = "panelProgramPointsBackground";
			this.panelProgramPointsBackground.Size = new System.Drawing.Size(202, 209);
			this.panelProgramPointsBackground.TabIndex = 3;
			// 
			// panelProgramPoints
			// 
			this.panelProgramPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelProgramPoints.BackColor = System.Drawing.Color.Black;
			this.panelProgramPoints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelProgramPoints.Location = new System.Drawing.Point(3, 26);
			this.panelProgramPoints.Name = "panelProgramPoints";
			this.panelProgramPoints.Size = new System.Drawing.Size(196, 180);
			this.panelProgramPoints.TabIndex = 0;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.BackColor = System.Drawing.Color.Black;
			this.label9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.ForeColor = System.Drawing.Color.White;
			this.label9.Location = new System.Drawing.Point(4, 4);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(106, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Planned Events";
			// 
			// panelProgramInfo
			// 
			this.panelProgramInfo.BackColor = System.Drawing.Color.Black;
			this.panelProgramInfo.Controls.Add(this.labelProgramInfoLine3);
			this.panelProgramInfo.Controls.Add(this.labelProgramInfoLine2);
			this.panelProgramInfo.Controls.Add(this.labelProgramInfoLine1);
			this.panelProgramInfo.Location = new System.Drawing.Point(0, 270);
			this.panelProgramInfo.Name = "panelProgramInfo";
			this.panelProgramInfo.Size = new System.Drawing.Size(444, 65);
			this.panelProgramInfo.TabIndex = 2;
			// 
			// labelProgramInfoLine3
			// 
			this.labelProgramInfoLine3.AutoSize = true;
			this.labelProgramInfoLine3.BackColor = System.Drawing.Color.Black;
			this.labelProgramInfoLine3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProgramInfoLine3.ForeColor = System.Drawing.Color.White;
			this.labelProgramInfoLine3.Location = new System.Drawing.Point(3, 43);
			this.labelProgramInfoLine3.Name = "labelProgramInfoLine3";
			this.labelProgramInfoLine3.Size = new System.Drawing.Size(158, 16);
			this.labelProgramInfoLine3.TabIndex = 3;
			this.labelProgramInfoLine3.Text = "LabelProgramInfoLine3";
			// 
			// labelProgramInfoLine2
			// 
			this.labelProgramInfoLine2.AutoSize = true;
			this.labelProgramInfoLine2.BackColor = System.Drawing.Color.Black;
			this.labelProgramInfoLine2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProgramInfoLine2.ForeColor = System.Drawing.Color.White;
			this.labelProgramInfoLine2.Location = new System.Drawing.Point(3, 24);
			this.labelProgramInfoLine2.Name = "labelProgramInfoLine2";
			this.labelProgramInfoLine2.Size = new System.Drawing.Size(158, 16);
			this.labelProgramInfoLine2.TabIndex = 2;
			this.labelProgramInfoLine2.Text = "LabelProgramInfoLine2";
			// 
			// labelProgramInfoLine1
			// 
			this.labelProgramInfoLine1.AutoSize = true;
			this.labelProgramInfoLine1.BackColor = System.Drawing.Color.Black;
			this.labelProgramInfoLine1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProgramInfoLine1.ForeColor = System.Drawing.Color.White;
			this.labelProgramInfoLine1.Location = new System.Drawing.Point(3, 4);
			this.labelProgramInfoLine1.Name = "labelProgramInfoLine1";
			this.labelProgramInfoLine1.Size = new System.Drawing.Size(158, 16);
			this.labelProgramInfoLine1.TabIndex = 1;
			this.labelProgramInfoLine1.Text = "LabelProgramInfoLine1";
			// 
			// panelProgramControls
			// 
			this.panelProgramControls.BackColor = System.Drawing.SystemColors.Control;
			this.panelProgramControls.Controls.Add(this.groupBox4);
			this.panelProgramControls.Controls.Add(this.groupBox3);
			this.panelProgramControls.Controls.Add(this.groupBox1);
			this.panelProgramControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelProgramControls.Location = new System.Drawing.Point(0, 361);
			this.panelProgramControls.Name = "panelProgramControls";
			this.panelProgramControls.Size = new System.Drawing.Size(681, 78);
			this.panelProgramControls.TabIndex = 1;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label13);
			this.groupBox4.Controls.Add(this.numericUpDownScriptEVPeriod);
			this.groupBox4.Controls.Add(this.label14);
			this.groupBox4.Controls.Add(this.numericUpDownScriptEVCenter);
			this.groupBox4.Controls.Add(this.buttonSceneEVCompare);
			this.groupBox4.Controls.Add(this.buttonSceneEVReset);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Controls.Add(this.numericUpDownScriptEVSpeed);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Controls.Add(this.numericUpDownSceneEVNight);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.numericUpDownSceneEVDaylight);
			this.groupBox4.Location = new System.Drawing.Point(375, 8);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(303, 65);
			this.groupBox4.TabIndex = 10;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Predicted Scene EV";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(95, 42);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(41, 13);
			this.label13.TabIndex = 14;
			this.label13.Text = "Spread";
			// 
			// numericUpDownScriptEVPeriod
			// 
			this.numericUpDownScriptEVPeriod.Location = new System.Drawing.Point(137, 40);
			this.numericUpDownScriptEVPeriod.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
			this.numericUpDownScriptEVPeriod.Name = "numericUpDownScriptEVPeriod";
			this.numericUpDownScriptEVPeriod.Size = new System.Drawing.Size(43, 20);
			this.numericUpDownScriptEVPeriod.TabIndex = 13;
			this.numericUpDownScriptEVPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.numericUpDownScriptEVPeriod, "Flattens the exposure curve");
			this.numericUpDownScriptEVPeriod.Value = new decimal(new int[] {
            120,
            0,
            0,
            65536});
			this.numericUpDownScriptEVPeriod.ValueChanged += new System.EventHandler(this.SetScriptEvPeriod);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(108, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(28, 13);
			this.label14.TabIndex = 12;
			this.label14.Text = "Shift";
			// 
			// numericUpDownScriptEVCenter
			// 
			this.numericUpDownScriptEVCenter.Location = new System.Drawing.Point(138, 14);
			this.numericUpDownScriptEVCenter.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
			this.numericUpDownScriptEVCenter.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
			this.numericUpDownScriptEVCenter.Name = "numericUpDownScriptEVCenter";
			this.numericUpDownScriptEVCenter.Size = new System.Drawing.Size(43, 20);
			this.numericUpDownScriptEVCenter.TabIndex = 11;
			this.numericUpDownScriptEVCenter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.numericUpDownScriptEVCenter, "Shifts the exposure curve");
			this.numericUpDownScriptEVCenter.ValueChanged += new System.EventHandler(this.SetScriptEvCenter);
			// 
			// buttonSceneEVCompare
			// 
			this.buttonSceneEVCompare.Location = new System.Drawing.Point(241, 37);
			this.buttonSceneEVCompare.Name = "buttonSceneEVCompare";
			this.buttonSceneEVCompare.Size = new System.Drawing.Size(58, 23);
			this.buttonSceneEVCompare.TabIndex = 10;
			this.buttonSceneEVCompare.Text = "Compare";
			this.buttonSceneEVCompare.UseVisualStyleBackColor = true;
			this.buttonSceneEVCompare.Click += new System.EventHandler(this.LoadPreviousTimelapseComparison);
			// 
			// buttonSceneEVReset
			// 
			this.buttonSceneEVReset.Location = new System.Drawing.Point(186, 37);
			this.buttonSceneEVReset.Name = "buttonSceneEVReset";
			this.buttonSceneEVReset.Size = new System.Drawing.Size(53, 23);
			this.buttonSceneEVReset.TabIndex = 9;
			this.buttonSceneEVReset.Text = "Reset";
			this.buttonSceneEVReset.UseVisualStyleBackColor = true;
			this.buttonSceneEVReset.Click += new System.EventHandler(this.LoadRampDefaults);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(187, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(38, 13);
			this.label12.TabIndex = 8;
			this.label12.Text = "Speed";
			// 
			// numericUpDownScriptEVSpeed
			// 
			this.numericUpDownScriptEVSpeed.DecimalPlaces = 1;
			this.numericUpDownScriptEVSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDownScriptEVSpeed.Location = new System.Drawing.Point(227, 14);
			this.numericUpDownScriptEVSpeed.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numericUpDownScriptEVSpeed.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
			this.numericUpDownScriptEVSpeed.Name = "numericUpDownScriptEVSpeed";
			this.numericUpDownScriptEVSpeed.Size = new System.Drawing.Size(49, 20);
			this.numericUpDownScriptEVSpeed.TabIndex = 7;
			this.numericUpDownScriptEVSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownScriptEVSpeed.ValueChanged += new System.EventHandler(this.SetScriptEvSpeed);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(15, 42);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(32, 13);
			this.label8.TabIndex = 5;
			this.label8.Text = "Night";
			// 
			// numericUpDownSceneEVNight
			// 
			this.numericUpDownSceneEVNight.DecimalPlaces = 1;
			this.numericUpDownSceneEVNight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDownSceneEVNight.Location = new System.Drawing.Point(50, 40);
			this.numericUpDownSceneEVNight.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            65536});
			this.numericUpDownSceneEVNight.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
			this.numericUpDownSceneEVNight.Name = "numericUpDownSceneEVNight";
			this.numericUpDownSceneEVNight.Size = new System.Drawing.Size(43, 20);
			this.numericUpDownSceneEVNight.TabIndex = 4;
			this.numericUpDownSceneEVNight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.numericUpDownSceneEVNight, "Expected night exposure value in stops");
			this.numericUpDownSceneEVNight.Value = new decimal(new int[] {
            120,
            0,
            0,
            65536});
			this.numericUpDownSceneEVNight.ValueChanged += new System.EventHandler(this.SetEvNight);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(4, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(45, 13);
			this.label10.TabIndex = 2;
			this.label10.Text = "Daylight";
			// 
			// numericUpDownSceneEVDaylight
			// 
			this.numericUpDownSceneEVDaylight.DecimalPlaces = 1;
			this.numericUpDownSceneEVDaylight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDownSceneEVDaylight.Location = new System.Drawing.Point(50, 14);
			this.numericUpDownSceneEVDaylight.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            65536});
			this.numericUpDownSceneEVDaylight.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147418112});
			this.numericUpDownSceneEVDaylight.Name = "numericUpDownSceneEVDaylight";
			this.numericUpDownSceneEVDaylight.Size = new System.Drawing.Size(43, 20);
			this.numericUpDownSceneEVDaylight.TabIndex = 1;
			this.numericUpDownSceneEVDaylight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.numericUpDownSceneEVDaylight, "Expected daylight exposure value in stops");
			this.numericUpDownSceneEVDaylight.ValueChanged += new System.EventHandler(this.SetEvDaylight);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.numericUpDownMinimumDownloadTime);
			this.groupBox3.Controls.Add(this.buttonRecalcProgramPlan);
			this.groupBox3.Controls.Add(this.checkBoxProgramPanelAddRemoveND);
			this.groupBox3.Controls.Add(this.buttonProgramPlanMakeScript);
			this.groupBox3.Location = new System.Drawing.Point(177, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(196, 65);
			this.groupBox3.TabIndex = 9;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Plan";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(55, 18);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(73, 13);
			this.label11.TabIndex = 76;
			this.label11.Text = "sec download";
			// 
			// numericUpDownMinimumDownloadTime
			// 
			this.numericUpDownMinimumDownloadTime.DecimalPlaces = 1;
			this.numericUpDownMinimumDownloadTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDownMinimumDownloadTime.Location = new System.Drawing.Point(8, 16);
			this.numericUpDownMinimumDownloadTime.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.numericUpDownMinimumDownloadTime.Name = "numericUpDownMinimumDownloadTime";
			this.numericUpDownMinimumDownloadTime.Size = new System.Drawing.Size(43, 20);
			this.numericUpDownMinimumDownloadTime.TabIndex = 75;
			this.numericUpDownMinimumDownloadTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.numericUpDownMinimumDownloadTime, "Wait at least this long after image capture");
			this.numericUpDownMinimumDownloadTime.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
			this.numericUpDownMinimumDownloadTime.ValueChanged += new System.EventHandler(this.SetMinimumDownloadTime);
			// 
			// buttonRecalcProgramPlan
			// 
			this.buttonRecalcProgramPlan.Location = new System.Drawing.Point(134, 13);
			this.buttonRecalcProgramPlan.Name = "buttonRecalcProgramPlan";
			this.buttonRecalcProgramPlan.Size = new System.Drawing.Size(54, 23);
			this.buttonRecalcProgramPlan.TabIndex = 9;
			this.buttonRecalcProgramPlan.Text = "Recalc";
			this.helpToolTip.SetToolTip(this.buttonRecalcProgramPlan, "Recalculate the plan");
			this.buttonRecalcProgramPlan.UseVisualStyleBackColor = true;
			this.buttonRecalcProgramPlan.Click += new System.EventHandler(this.RecalculateAutoRamp);
			// 
			// checkBoxProgramPanelAddRemoveND
			// 
			this.checkBoxProgramPanelAddRemoveND.AutoSize = true;
			this.checkBoxProgramPanelAddRemoveND.Location = new System.Drawing.Point(8, 41);
			this.checkBoxProgramPanelAddRemoveND.Name = "checkBoxProgramPanelAddRemoveND";
			this.checkBoxProgramPanelAddRemoveND.Size = new System.Drawing.Size(67, 17);
			this.checkBoxProgramPanelAddRemoveND.TabIndex = 8;
			this.checkBoxProgramPanelAddRemoveND.Text = "Use  ND";
			this.helpToolTip.SetToolTip(this.checkBoxProgramPanelAddRemoveND, "Check if you will add/remove ND filters");
			this.checkBoxProgramPanelAddRemoveND.UseVisualStyleBackColor = true;
			this.checkBoxProgramPanelAddRemoveND.CheckedChanged += new System.EventHandler(this.SetNdFilters);
			// 
			// buttonProgramPlanMakeScript
			// 
			this.buttonProgramPlanMakeScript.Location = new System.Drawing.Point(115, 37);
			this.buttonProgramPlanMakeScript.Name = "buttonProgramPlanMakeScript";
			this.buttonProgramPlanMakeScript.Size = new System.Drawing.Size(73, 23);
			this.buttonProgramPlanMakeScript.TabIndex = 6;
			this.buttonProgramPlanMakeScript.Text = "Make Script";
			this.helpToolTip.SetToolTip(this.buttonProgramPlanMakeScript, "Make an AutoRamp TEV script from the plan");
			this.buttonProgramPlanMakeScript.UseVisualStyleBackColor = true;
			this.buttonProgramPlanMakeScript.Click += new System.EventHandler(this.buttonProgramPlanMakeScript_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButtonISO);
			this.groupBox1.Controls.Add(this.radioButtonAperture);
			this.groupBox1.Controls.Add(this.radioButtonGraphColorTemp);
			this.groupBox1.Controls.Add(this.radioButtonGraphLuminance);
			this.groupBox1.Controls.Add(this.radioButtonGraphExposure);
			this.groupBox1.Controls.Add(this.radioButtonInterval);
			this.groupBox1.Location = new System.Drawing.Point(0, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(175, 65);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Graph";
			// 
			// radioButtonISO
			// 
			this.radioButtonISO.AutoSize = true;
			this.radioButtonISO.Location = new System.Drawing.Point(6, 45);
			this.radioButtonISO.Name = "radioButtonISO";
			this.radioButtonISO.Size = new System.Drawing.Size(43, 17);
			this.radioButtonISO.TabIndex = 9;
			this.radioButtonISO.TabStop = true;
			this.radioButtonISO.Text = "ISO";
			this.radioButtonISO.UseVisualStyleBackColor = true;
			this.radioButtonISO.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// radioButtonAperture
			// 
			this.radioButtonAperture.AutoSize = true;
			this.radioButtonAperture.Location = new System.Drawing.Point(90, 46);
			this.radioButtonAperture.Name = "radioButtonAperture";
			this.radioButtonAperture.Size = new System.Drawing.Size(65, 17);
			this.radioButtonAperture.TabIndex = 8;
			this.radioButtonAperture.TabStop = true;
			this.radioButtonAperture.Text = "Aperture";
			this.helpToolTip.SetToolTip(this.radioButtonAperture, "Show the color temperature graph");
			this.radioButtonAperture.UseVisualStyleBackColor = true;
			this.radioButtonAperture.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// radioButtonGraphColorTemp
			// 
			this.radioButtonGraphColorTemp.AutoSize = true;
			this.radioButtonGraphColorTemp.Location = new System.Drawing.Point(90, 29);
			this.radioButtonGraphColorTemp.Name = "radioButtonGraphColorTemp";
			this.radioButtonGraphColorTemp.Size = new System.Drawing.Size(79, 17);
			this.radioButtonGraphColorTemp.TabIndex = 7;
			this.radioButtonGraphColorTemp.TabStop = true;
			this.radioButtonGraphColorTemp.Text = "Color Temp";
			this.helpToolTip.SetToolTip(this.radioButtonGraphColorTemp, "Show the color temperature graph");
			this.radioButtonGraphColorTemp.UseVisualStyleBackColor = true;
			this.radioButtonGraphColorTemp.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// radioButtonGraphLuminance
			// 
			this.radioButtonGraphLuminance.AutoSize = true;
			this.radioButtonGraphLuminance.Location = new System.Drawing.Point(90, 10);
			this.radioButtonGraphLuminance.Name = "radioButtonGraphLuminance";
			this.radioButtonGraphLuminance.Size = new System.Drawing.Size(77, 17);
			this.radioButtonGraphLuminance.TabIndex = 6;
			this.radioButtonGraphLuminance.TabStop = true;
			this.radioButtonGraphLuminance.Text = "Luminance";
			this.helpToolTip.SetToolTip(this.radioButtonGraphLuminance, "Show the luminance graph");
			this.radioButtonGraphLuminance.UseVisualStyleBackColor = true;
			this.radioButtonGraphLuminance.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// radioButtonGraphExposure
			// 
			this.radioButtonGraphExposure.AutoSize = true;
			this.radioButtonGraphExposure.Location = new System.Drawing.Point(6, 11);
			this.radioButtonGraphExposure.Name = "radioButtonGraphExposure";
			this.radioButtonGraphExposure.Size = new System.Drawing.Size(69, 17);
			this.radioButtonGraphExposure.TabIndex = 5;
			this.radioButtonGraphExposure.TabStop = true;
			this.radioButtonGraphExposure.Text = "Exposure";
			this.helpToolTip.SetToolTip(this.radioButtonGraphExposure, "Show the exposure graph");
			this.radioButtonGraphExposure.UseVisualStyleBackColor = true;
			this.radioButtonGraphExposure.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// radioButtonInterval
			// 
			this.radioButtonInterval.AutoSize = true;
			this.radioButtonInterval.Location = new System.Drawing.Point(6, 28);
			this.radioButtonInterval.Name = "radioButtonInterval";
			this.radioButtonInterval.Size = new System.Drawing.Size(78, 17);
			this.radioButtonInterval.TabIndex = 4;
			this.radioButtonInterval.TabStop = true;
			this.radioButtonInterval.Text = "Tv/Interval";
			this.helpToolTip.SetToolTip(this.radioButtonInterval, "Show the time-lapse interval and Tv graphs");
			this.radioButtonInterval.UseVisualStyleBackColor = true;
			this.radioButtonInterval.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// panelProgramBackground
			// 
			this.panelProgramBackground.BackColor = System.Drawing.Color.Black;
			this.panelProgramBackground.Controls.Add(this.labelProgramPlanLegend1);
			this.panelProgramBackground.Controls.Add(this.labelProgramPlanLegend2);
			this.panelProgramBackground.Controls.Add(this.labelProgramPanelTitle2);
			this.panelProgramBackground.Controls.Add(this.labelProgramPanelTitle1);
			this.panelProgramBackground.Controls.Add(this.panelProgram);
			this.panelProgramBackground.Location = new System.Drawing.Point(0, 0);
			this.panelProgramBackground.Name = "panelProgramBackground";
			this.panelProgramBackground.Size = new System.Drawing.Size(444, 264);
			this.panelProgramBackground.TabIndex = 0;
			// 
			// labelProgramPlanLegend1
			// 
			this.labelProgramPlanLegend1.AutoSize = true;
			this.labelProgramPlanLegend1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProgramPlanLegend1.ForeColor = System.Drawing.Color.Yellow;
			this.labelProgramPlanLegend1.Location = new System.Drawing.Point(302, 5);
			this.labelProgramPlanLegend1.Name = "labelProgramPlanLegend1";
			this.labelProgramPlanLegend1.Size = new System.Drawing.Size(61, 16);
			this.labelProgramPlanLegend1.TabIndex = 4;
			this.labelProgramPlanLegend1.Text = "Planned";
			// 
			// labelProgramPlanLegend2
			// 
			this.labelProgramPlanLegend2.AutoSize = true;
			this.labelProgramPlanLegend2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProgramPlanLegend2.ForeColor = System.Drawing.Color.Red;
			this.labelProgramPlanLegend2.Location = new System.Drawing.Point(366, 5);
			this.labelProgramPlanLegend2.Name = "labelProgramPlanLegend2";
			this.labelProgramPlanLegend2.Size = new System.Drawing.Size(48, 16);
			this.labelProgramPlanLegend2.TabIndex = 3;
			this.labelProgramPlanLegend2.Text = "Actual";
			// 
			// labelProgramPanelTitle2
			// 
			this.labelProgramPanelTitle2.AutoSize = true;
			this.labelProgramPanelTitle2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProgramPanelTitle2.ForeColor = System.Drawing.Color.Yellow;
			this.labelProgramPanelTitle2.Location = new System.Drawing.Point(144, 5);
			this.labelProgramPanelTitle2.Name = "labelProgramPanelTitle2";
			this.labelProgramPanelTitle2.Size = new System.Drawing.Size(56, 16);
			this.labelProgramPanelTitle2.TabIndex = 2;
			this.labelProgramPanelTitle2.Text = "Interval";
			// 
			// labelProgramPanelTitle1
			// 
			this.labelProgramPanelTitle1.AutoSize = true;
			this.labelProgramPanelTitle1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProgramPanelTitle1.ForeColor = System.Drawing.Color.Orange;
			this.labelProgramPanelTitle1.Location = new System.Drawing.Point(3, 5);
			this.labelProgramPanelTitle1.Name = "labelProgramPanelTitle1";
			this.labelProgramPanelTitle1.Size = new System.Drawing.Size(56, 16);
			this.labelProgramPanelTitle1.TabIndex = 1;
			this.labelProgramPanelTitle1.Text = "Interval";
			// 
			// panelProgram
			// 
			this.panelProgram.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelProgram.BackColor = System.Drawing.Color.Black;
			this.panelProgram.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelProgram.Location = new System.Drawing.Point(0, 24);
			this.panelProgram.Name = "panelProgram";
			this.panelProgram.Size = new System.Drawing.Size(444, 240);
			this.panelProgram.TabIndex = 0;
			// 
			// buttonConnect
			// 
			this.buttonConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonConnect.Location = new System.Drawing.Point(200, 116);
			this.buttonConnect.Name = "buttonConnect";
			this.buttonConnect.Size = new System.Drawing.Size(75, 23);
			this.buttonConnect.TabIndex = 1;
			this.buttonConnect.Text = "Connect";
			this.buttonConnect.UseVisualStyleBackColor = true;
			this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
			// 
			// buttonDisconnect
			// 
			this.buttonDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonDisconnect.Location = new System.Drawing.Point(200, 116);
			this.buttonDisconnect.Name = "buttonDisconnect";
			this.buttonDisconnect.Size = new System.Drawing.Size(75, 23);
			this.buttonDisconnect.TabIndex = 2;
			this.buttonDisconnect.Text = "Disconnect";
			this.buttonDisconnect.UseVisualStyleBackColor = true;
			this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
			// 
			// buttonShutter
			// 
			this.buttonShutter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
			this.buttonShutter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
			this.buttonShutter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonShutter.Location = new System.Drawing.Point(7, 87);
			this.buttonShutter.Name = "buttonShutter";
			this.buttonShutter.Size = new System.Drawing.Size(85, 23);
			this.buttonShutter.TabIndex = 3;
			this.buttonShutter.TabStop = false;
			this.buttonShutter.Text = "Half/Full Press";
			this.buttonShutter.UseVisualStyleBackColor = true;
			this.buttonShutter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonShutter_MouseDown);
			this.buttonShutter.MouseEnter += new System.EventHandler(this.buttonShutter_MouseEnter);
			this.buttonShutter.MouseLeave += new System.EventHandler(this.buttonShutter_MouseLeave);
			this.buttonShutter.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonShutter_MouseUp);
			// 
			// buttonRefreshSettings
			// 
			this.buttonRefreshSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRefreshSettings.Location = new System.Drawing.Point(3, 116);
			this.buttonRefreshSettings.Name = "buttonRefreshSettings";
			this.buttonRefreshSettings.Size = new System.Drawing.Size(54, 23);
			this.buttonRefreshSettings.TabIndex = 6;
			this.buttonRefreshSettings.Text = "Refresh";
			this.helpToolTip.SetToolTip(this.buttonRefreshSettings, "Refresh all camera settings");
			this.buttonRefreshSettings.UseVisualStyleBackColor = true;
			this.buttonRefreshSettings.Click += new System.EventHandler(this.buttonRefreshSettings_Click);
			// 
			// buttonRelease
			// 
			this.buttonRelease.Location = new System.Drawing.Point(7, 5);
			this.buttonRelease.Name = "buttonRelease";
			this.buttonRelease.Size = new System.Drawing.Size(75, 23);
			this.buttonRelease.TabIndex = 0;
			this.buttonRelease.Text = "Press";
			this.buttonRelease.UseVisualStyleBackColor = true;
			this.buttonRelease.Click += new System.EventHandler(this.OnReleaseShutterClick);
			// 
			// buttonReleaseAll
			// 
			this.buttonReleaseAll.Location = new System.Drawing.Point(7, 32);
			this.buttonReleaseAll.Name = "buttonReleaseAll";
			this.buttonReleaseAll.Size = new System.Drawing.Size(75, 23);
			this.buttonReleaseAll.TabIndex = 2;
			this.buttonReleaseAll.Text = "Press All";
			this.buttonReleaseAll.UseVisualStyleBackColor = true;
			this.buttonReleaseAll.Click += new System.EventHandler(this.buttonReleaseAll_Click);
			// 
			// groupBoxCameraSettings
			// 
			this.groupBoxCameraSettings.Controls.Add(this.tabControlMain);
			this.groupBoxCameraSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxCameraSettings.Location = new System.Drawing.Point(0, 0);
			this.groupBoxCameraSettings.Name = "groupBoxCameraSettings";
			this.groupBoxCameraSettings.Size = new System.Drawing.Size(298, 314);
			this.groupBoxCameraSettings.TabIndex = 10;
			this.groupBoxCameraSettings.TabStop = false;
			this.groupBoxCameraSettings.Text = "Camera Settings";
			// 
			// tabControlMain
			// 
			this.tabControlMain.Controls.Add(this.tabPageSettingsControl);
			this.tabControlMain.Controls.Add(this.tabPageSettingsSetup);
			this.tabControlMain.Controls.Add(this.tabPageAutoRamp);
			this.tabControlMain.Controls.Add(this.tabPageAutoRampInterval);
			this.tabControlMain.Controls.Add(this.tabPageDolly);
			this.tabControlMain.Controls.Add(this.tabPagePanTilt);
			this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlMain.Location = new System.Drawing.Point(3, 16);
			this.tabControlMain.Name = "tabControlMain";
			this.tabControlMain.SelectedIndex = 0;
			this.tabControlMain.Size = new System.Drawing.Size(292, 295);
			this.tabControlMain.TabIndex = 0;
			this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.OnTabRecalculate);
			// 
			// tabPageSettingsControl
			// 
			this.tabPageSettingsControl.BackColor = System.Drawing.SystemColors.Window;
			this.tabPageSettingsControl.Controls.Add(this.buttonLoadControlSettings);
			this.tabPageSettingsControl.Controls.Add(this.buttonSaveControlSettings);
			this.tabPageSettingsControl.Controls.Add(this.flowLayoutPanelSettingsControl);
			this.tabPageSettingsControl.Location = new System.Drawing.Point(4, 22);
			this.tabPageSettingsControl.Name = "tabPageSettingsControl";
			this.tabPageSettingsControl.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSettingsControl.Size = new System.Drawing.Size(284, 269);
			this.tabPageSettingsControl.TabIndex = 2;
			this.tabPageSettingsControl.Text = "Control";
			// 
			// buttonLoadControlSettings
			// 
			this.buttonLoadControlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonLoadControlSettings.Location = new System.Drawing.Point(140, 240);
			this.buttonLoadControlSettings.Name = "buttonLoadControlSettings";
			this.buttonLoadControlSettings.Size = new System.Drawing.Size(140, 23);
			this.buttonLoadControlSettings.TabIndex = 2;
			this.buttonLoadControlSettings.Text = "Load initial settings";
			this.buttonLoadControlSettings.UseVisualStyleBackColor = true;
			this.buttonLoadControlSettings.Click += new System.EventHandler(this.LoadSettingsFromImage);
			// 
			// buttonSaveControlSettings
			// 
			this.buttonSaveControlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonSaveControlSettings.Location = new System.Drawing.Point(7, 240);
			this.buttonSaveControlSettings.Name = "buttonSaveControlSettings";
			this.buttonSaveControlSettings.Size = new System.Drawing.Size(127, 23);
			this.buttonSaveControlSettings.TabIndex = 0;
			this.buttonSaveControlSettings.Text = "Save as initial settings";
			this.helpToolTip.SetToolTip(this.buttonSaveControlSettings, "Save as initial camera settings");
			this.buttonSaveControlSettings.UseVisualStyleBackColor = true;
			this.buttonSaveControlSettings.Click += new System.EventHandler(this.SaveSettingsToProject);
			// 
			// flowLayoutPanelSettingsControl
			// 
			this.flowLayoutPanelSettingsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.flowLayoutPanelSettingsControl.BackColor = System.Drawing.SystemColors.Window;
			this.flowLayoutPanelSettingsControl.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanelSettingsControl.Location = new System.Drawing.Point(3, 3);
			this.flowLayoutPanelSettingsControl.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanelSettingsControl.Name = "flowLayoutPanelSettingsControl";
			this.flowLayoutPanelSettingsControl.Size = new System.Drawing.Size(278, 234);
			this.flowLayoutPanelSettingsControl.TabIndex = 1;
			// 
			// tabPageSettingsSetup
			// 
			this.tabPageSettingsSetup.BackColor = System.Drawing.SystemColors.Window;
			this.tabPageSettingsSetup.Controls.Add(this.flowLayoutPanelSettingsSetup);
			this.tabPageSettingsSetup.Location = new System.Drawing.Point(4, 22);
			this.tabPageSettingsSetup.Name = "tabPageSettingsSetup";
			this.tabPageSettingsSetup.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSettingsSetup.Size = new System.Drawing.Size(284, 269);
			this.tabPageSettingsSetup.TabIndex = 1;
			this.tabPageSettingsSetup.Text = "Setup";
			// 
			// flowLayoutPanelSettingsSetup
			// 
			this.flowLayoutPanelSettingsSetup.BackColor = System.Drawing.SystemColors.Window;
			this.flowLayoutPanelSettingsSetup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanelSettingsSetup.Location = new System.Drawing.Point(3, 3);
			this.flowLayoutPanelSettingsSetup.Name = "flowLayoutPanelSettingsSetup";
			this.flowLayoutPanelSettingsSetup.Size = new System.Drawing.Size(278, 263);
			this.flowLayoutPanelSettingsSetup.TabIndex = 1;
			// 
			// tabPageAutoRamp
			// 
			this.tabPageAutoRamp.BackColor = System.Drawing.SystemColors.Window;
			this.tabPageAutoRamp.Controls.Add(this.checkBoxFollowAutoRampScript);
			this.tabPageAutoRamp.Controls.Add(this.checkBoxAutoRampActive);
			this.tabPageAutoRamp.Location = new System.Drawing.Point(4, 22);
			this.tabPageAutoRamp.Name = "tabPageAutoRamp";
			this.tabPageAutoRamp.Size = new System.Drawing.Size(284, 269);
			this.tabPageAutoRamp.TabIndex = 10;
			this.tabPageAutoRamp.Text = "AutoRamp";
			// 
			// checkBoxFollowAutoRampScript
			// 
			this.checkBoxFollowAutoRampScript.AutoSize = true;
			this.checkBoxFollowAutoRampScript.Location = new System.Drawing.Point(116, 4);
			this.checkBoxFollowAutoRampScript.Name = "checkBoxFollowAutoRampScript";
			this.checkBoxFollowAutoRampScript.Size = new System.Drawing.Size(163, 17);
			this.checkBoxFollowAutoRampScript.TabIndex = 1;
			this.checkBoxFollowAutoRampScript.Text = "Follow AutoRamp TEV Script";
			this.checkBoxFollowAutoRampScript.UseVisualStyleBackColor = true;
			this.checkBoxFollowAutoRampScript.CheckedChanged += new System.EventHandler(this.OnFollowPlanChanged);
			// 
			// checkBoxAutoRampActive
			// 
			this.checkBoxAutoRampActive.AutoSize = true;
			this.checkBoxAutoRampActive.Location = new System.Drawing.Point(7, 4);
			this.checkBoxAutoRampActive.Name = "checkBoxAutoRampActive";
			this.checkBoxAutoRampActive.Size = new System.Drawing.Size(106, 17);
			this.checkBoxAutoRampActive.TabIndex = 0;
			this.checkBoxAutoRampActive.Text = "Auto ramping on ";
			this.helpToolTip.SetToolTip(this.checkBoxAutoRampActive, "Automatically adjust settings to maintain a luminance value");
			this.checkBoxAutoRampActive.UseVisualStyleBackColor = true;
			this.checkBoxAutoRampActive.CheckedChanged += new System.EventHandler(this.checkBoxAutoRampActive_CheckedChanged);
			// 
			// tabPageAutoRampInterval
			// 
			this.tabPageAutoRampInterval.BackColor = System.Drawing.SystemColors.Window;
			this.tabPageAutoRampInterval.Location = new System.Drawing.Point(4, 22);
			this.tabPageAutoRampInterval.Margin = new System.Windows.Forms.Padding(0);
			this.tabPageAutoRampInterval.Name = "tabPageAutoRampInterval";
			this.tabPageAutoRampInterval.Size = new System.Drawing.Size(284, 269);
			this.tabPageAutoRampInterval.TabIndex = 12;
			this.tabPageAutoRampInterval.Text = "Ramper";
			// 
			// tabPageDolly
			// 
			this.tabPageDolly.BackColor = System.Drawing.SystemColors.Window;
			this.tabPageDolly.Controls.Add(this.checkBoxDollyActive);
			this.tabPageDolly.Location = new System.Drawing.Point(4, 22);
			this.tabPageDolly.Name = "tabPageDolly";
			this.tabPageDolly.Size = new System.Drawing.Size(284, 269);
			this.tabPageDolly.TabIndex = 11;
			this.tabPageDolly.Text = "Dolly";
			// 
			// checkBoxDollyActive
			// 
			this.checkBoxDollyActive.AutoSize = true;
			this.checkBoxDollyActive.Location = new System.Drawing.Point(4, 3);
			this.checkBoxDollyActive.Name = "checkBoxDollyActive";
			this.checkBoxDollyActive.Size = new System.Drawing.Size(107, 17);
			this.checkBoxDollyActive.TabIndex = 0;
			this.checkBoxDollyActive.Text = "Dolly stepping on";
			this.helpToolTip.SetToolTip(this.checkBoxDollyActive, "Dolly stepping on during time-lapse");
			this.checkBoxDollyActive.UseVisualStyleBackColor = true;
			this.checkBoxDollyActive.CheckedChanged += new System.EventHandler(this.SetMx2DollyActive);
			// 
			// tabPagePanTilt
			// 
			this.tabPagePanTilt.Controls.Add(this.checkBoxPanTiltActive);
			this.tabPagePanTilt.Location = new System.Drawing.Point(4, 22);
			this.tabPagePanTilt.Name = "tabPagePanTilt";
			this.tabPagePanTilt.Size = new System.Drawing.Size(284, 269);
			this.tabPagePanTilt.TabIndex = 13;
			this.tabPagePanTilt.Text = "Pan/Tilt";
			this.tabPagePanTilt.UseVisualStyleBackColor = true;
			// 
			// checkBoxPanTiltActive
			// 
			this.checkBoxPanTiltActive.AutoSize = true;
			this.checkBoxPanTiltActive.Location = new System.Drawing.Point(4, 3);
			this.checkBoxPanTiltActive.Name = "checkBoxPanTiltActive";
			this.checkBoxPanTiltActive.Size = new System.Drawing.Size(79, 17);
			this.checkBoxPanTiltActive.TabIndex = 0;
			this.checkBoxPanTiltActive.Text = "Pan/Tilt on";
			this.helpToolTip.SetToolTip(this.checkBoxPanTiltActive, "Enagage Pan/Tilt movement during time-lapse");
			this.checkBoxPanTiltActive.UseVisualStyleBackColor = true;
			this.checkBoxPanTiltActive.CheckedChanged += new System.EventHandler(this.SetPanTiltOn);
			// 
			// comboBoxCamerasConnected
			// 
			this.comboBoxCamerasConnected.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxCamerasConnected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.comboBoxCamerasConnected.FormattingEnabled = true;
			this.comboBoxCamerasConnected.Location = new System.Drawing.Point(3, 3);
			this.comboBoxCamerasConnected.Name = "comboBoxCamerasConnected";
			this.comboBoxCamerasConnected.Size = new System.Drawing.Size(272, 109);
			this.comboBoxCamerasConnected.TabIndex = 5;
			this.comboBoxCamerasConnected.SelectedIndexChanged += new System.EventHandler(this.comboBoxCamerasConnected_SelectedIndexChanged);
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.cameraToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(1008, 24);
			this.menuStrip.TabIndex = 14;
			this.menuStrip.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.loadToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.recentProjectsToolStripMenuItem,
            this.toolStripSeparator3,
            this.projectSettingsToolStripMenuItem,
            this.toolStripSeparator4,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N) 
            | System.Windows.Forms.Keys.Control)));
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.fileToolStripMenuItem.Text = "&Project";
			this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.UpdateMenuState);
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.newToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.newToolStripMenuItem.Text = "&New Project";
			this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
			// 
			// loadToolStripMenuItem
			// 
			this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
			this.loadToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
			this.loadToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.loadToolStripMenuItem.Text = "&Load Project";
			this.loadToolStripMenuItem.Click += new System.EventHandler(this.OnOpenProjectClick);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.closeToolStripMenuItem.Text = "Close Project";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(258, 6);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.saveToolStripMenuItem.Text = "&Save Project";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.OnSaveClick);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.saveAsToolStripMenuItem.Text = "Save &As";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.OnSaveAsClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(258, 6);
			// 
			// recentProjectsToolStripMenuItem
			// 
			this.recentProjectsToolStripMenuItem.Name = "recentProjectsToolStripMenuItem";
			this.recentProjectsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.P)));
			this.recentProjectsToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.recentProjectsToolStripMenuItem.Text = "Recent Projects...";
			this.recentProjectsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.BuildRecentProjectsMenu);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(258, 6);
			// 
			// projectSettingsToolStripMenuItem
			// 
			this.projectSettingsToolStripMenuItem.Name = "projectSettingsToolStripMenuItem";
			this.projectSettingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.K)));
			this.projectSettingsToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.projectSettingsToolStripMenuItem.Text = "Project Settings...";
			this.projectSettingsToolStripMenuItem.Click += new System.EventHandler(this.projectSettingsToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(258, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnExitClick);
			// 
			// cameraToolStripMenuItem
			// 
			this.cameraToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.profileToolStripMenuItem,
            this.groupToolStripMenuItem});
			this.cameraToolStripMenuItem.Name = "cameraToolStripMenuItem";
			this.cameraToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
			this.cameraToolStripMenuItem.Text = "Camera";
			// 
			// profileToolStripMenuItem
			// 
			this.profileToolStripMenuItem.Name = "profileToolStripMenuItem";
			this.profileToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
			this.profileToolStripMenuItem.Text = "Profile";
			this.profileToolStripMenuItem.Click += new System.EventHandler(this.userProfileToolStripMenuItem_Click);
			// 
			// groupToolStripMenuItem
			// 
			this.groupToolStripMenuItem.Name = "groupToolStripMenuItem";
			this.groupToolStripMenuItem.Size = new System.Drawing.Size(108, 22);
			this.groupToolStripMenuItem.Text = "Group";
			this.groupToolStripMenuItem.Click += new System.EventHandler(this.OnApiGroupChanged);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.autoRampTestToolStripMenuItem,
            this.resizeToolStripMenuItem,
            this.imageLogFstopsToolStripMenuItem,
            this.loadImageLogToolStripMenuItem,
            this.saveLogFilesToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.toolsToolStripMenuItem.Text = "&Tools";
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.optionsToolStripMenuItem.Text = "&Options";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// autoRampTestToolStripMenuItem
			// 
			this.autoRampTestToolStripMenuItem.Name = "autoRampTestToolStripMenuItem";
			this.autoRampTestToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.autoRampTestToolStripMenuItem.Text = "AutoRampTest";
			this.autoRampTestToolStripMenuItem.Click += new System.EventHandler(this.OnEmptyHandler);
			// 
			// resizeToolStripMenuItem
			// 
			this.resizeToolStripMenuItem.Name = "resizeToolStripMenuItem";
			this.resizeToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.resizeToolStripMenuItem.Text = "Resize";
			this.resizeToolStripMenuItem.Click += new System.EventHandler(this.OnResetSizeClick);
			// 
			// imageLogFstopsToolStripMenuItem
			// 
			this.imageLogFstopsToolStripMenuItem.Name = "imageLogFstopsToolStripMenuItem";
			this.imageLogFstopsToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.imageLogFstopsToolStripMenuItem.Text = "ImageLog f-stops";
			this.imageLogFstopsToolStripMenuItem.Click += new System.EventHandler(this.imageLogFstopsToolStripMenuItem_Click);
			// 
			// loadImageLogToolStripMenuItem
			// 
			this.loadImageLogToolStripMenuItem.Name = "loadImageLogToolStripMenuItem";
			this.loadImageLogToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.loadImageLogToolStripMenuItem.Text = "Load Historical Data from ImageLog ";
			this.loadImageLogToolStripMenuItem.Click += new System.EventHandler(this.LoadImageLogSession);
			// 
			// saveLogFilesToolStripMenuItem
			// 
			this.saveLogFilesToolStripMenuItem.Name = "saveLogFilesToolStripMenuItem";
			this.saveLogFilesToolStripMenuItem.Size = new System.Drawing.Size(268, 22);
			this.saveLogFilesToolStripMenuItem.Text = "Save Log Files";
			this.saveLogFilesToolStripMenuItem.Click += new System.EventHandler(this.OnClosedSaveLogs);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.productLicenseToolStripMenuItem,
            this.trialLicenseToolStripMenuItem,
            this.toolStripSeparator5,
            this.visitWebsiteToolStripMenuItem,
            this.contactSupportToolStripMenuItem,
            this.toolStripSeparator6,
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// productLicenseToolStripMenuItem
			// 
			this.productLicenseToolStripMenuItem.Name = "productLicenseToolStripMenuItem";
			this.productLicenseToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.productLicenseToolStripMenuItem.Text = "Product License";
			this.productLicenseToolStripMenuItem.Click += new System.EventHandler(this.productLicenseToolStripMenuItem_Click);
			// 
			// trialLicenseToolStripMenuItem
			// 
			this.trialLicenseToolStripMenuItem.Name = "trialLicenseToolStripMenuItem";
			this.trialLicenseToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.trialLicenseToolStripMenuItem.Text = "Trial License";
			this.trialLicenseToolStripMenuItem.Click += new System.EventHandler(this.trialLicenseToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(158, 6);
			// 
			// visitWebsiteToolStripMenuItem
			// 
			this.visitWebsiteToolStripMenuItem.Name = "visitWebsiteToolStripMenuItem";
			this.visitWebsiteToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.visitWebsiteToolStripMenuItem.Text = "Visit Website";
			this.visitWebsiteToolStripMenuItem.Click += new System.EventHandler(this.OnOpenWebsiteClick);
			// 
			// contactSupportToolStripMenuItem
			// 
			this.contactSupportToolStripMenuItem.Name = "contactSupportToolStripMenuItem";
			this.contactSupportToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.contactSupportToolStripMenuItem.Text = "Contact Support";
			this.contactSupportToolStripMenuItem.Click += new System.EventHandler(this.OnOpenSupportClick);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(158, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.aboutToolStripMenuItem.Text = "About...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// openFileDialog1
			// 
			this.OpenProjectDialog.FileName = "openFileDialog1";
			// 
			// buttonStartTimelapse
			// 
			this.buttonStartTimelapse.Location = new System.Drawing.Point(6, 15);
			this.buttonStartTimelapse.Name = "buttonStartTimelapse";
			this.buttonStartTimelapse.Size = new System.Drawing.Size(54, 23);
			this.buttonStartTimelapse.TabIndex = 16;
			this.buttonStartTimelapse.Text = "Start";
			this.buttonStartTimelapse.UseVisualStyleBackColor = true;
			this.buttonStartTimelapse.Click += new System.EventHandler(this.buttonStartTimelapse_Click);
			// 
			// numericUpDownIntervalSeconds
			// 
			this.numericUpDownIntervalSeconds.DecimalPlaces = 2;
			this.numericUpDownIntervalSeconds.Location = new System.Drawing.Point(34, 65);
			this.numericUpDownIntervalSeconds.Maximum = new decimal(new int[] {
            6099,
            0,
            0,
            131072});
			this.numericUpDownIntervalSeconds.Name = "numericUpDownIntervalSeconds";
			this.numericUpDownIntervalSeconds.Size = new System.Drawing.Size(50, 20);
			this.numericUpDownIntervalSeconds.TabIndex = 17;
			this.numericUpDownIntervalSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownIntervalSeconds.Value = new decimal(new int[] {
            60,
            0,
            0,
            65536});
			this.numericUpDownIntervalSeconds.ValueChanged += new System.EventHandler(this.OnTimerValueChanged);
			// 
			// buttonStopTimelapse
			// 
			this.buttonStopTimelapse.Enabled = false;
			this.buttonStopTimelapse.Location = new System.Drawing.Point(66, 15);
			this.buttonStopTimelapse.Name = "buttonStopTimelapse";
			this.buttonStopTimelapse.Size = new System.Drawing.Size(63, 23);
			this.buttonStopTimelapse.TabIndex = 18;
			this.buttonStopTimelapse.Text = "Stop";
			this.buttonStopTimelapse.UseVisualStyleBackColor = true;
			this.buttonStopTimelapse.Click += new System.EventHandler(this.OnStopTimelapseClicked);
			// 
			// statusStripMain
			// 
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar,
            this.labelTime,
            this.toolStripDropDownButtonCameras,
            this.gpsStatusLabel,
            this.captureInfo,
            this.taskInfo,
            this.apiError,
            this.apiMessage});
			this.statusStripMain.Location = new System.Drawing.Point(0, 538);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Size = new System.Drawing.Size(1008, 24);
			this.statusStripMain.TabIndex = 19;
			this.statusStripMain.Text = "statusStrip1";
			// 
			// toolStripProgressBar
			// 
			this.toolStripProgressBar.Name = "toolStripProgressBar";
			this.toolStripProgressBar.Size = new System.Drawing.Size(100, 18);
			// 
			// labelTime
			// 
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(34, 19);
			this.labelTime.Text = "Time";
			// 
			// toolStripDropDownButtonCameras
			// 
			this.toolStripDropDownButtonCameras.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDropDownButtonCameras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
			this.toolStripDropDownButtonCameras.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonCameras.Image")));
			this.toolStripDropDownButtonCameras.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButtonCameras.Name = "toolStripDropDownButtonCameras";
			this.toolStripDropDownButtonCameras.Size = new System.Drawing.Size(29, 22);
			this.toolStripDropDownButtonCameras.Text = "toolStripDropDownButton1";
			this.toolStripDropDownButtonCameras.ToolTipText = "Select Camera";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(196, 22);
			this.toolStripMenuItem1.Text = "No cameras connected";
			// 
			// cameraName
			// 
			this.gpsStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.gpsStatusLabel.Name = "cameraName";
			this.gpsStatusLabel.Size = new System.Drawing.Size(52, 19);
			this.gpsStatusLabel.Text = "Camera";
			// 
			// captureInfo
			// 
			this.captureInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.captureInfo.Name = "captureInfo";
			this.captureInfo.Size = new System.Drawing.Size(142, 19);
			this.captureInfo.Text = "0 Busy, 0/0 Downloading";
			this.captureInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// taskInfo
			// 
			this.taskInfo.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.taskInfo.Name = "taskInfo";
			this.taskInfo.Size = new System.Drawing.Size(49, 19);
			this.taskInfo.Text = "0 Tasks";
			// 
			// apiError
			// 
			this.apiError.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.apiError.ForeColor = System.Drawing.Color.Red;
			this.apiError.Name = "apiError";
			this.apiError.Size = new System.Drawing.Size(52, 19);
			this.apiError.Text = "apiError";
			// 
			// apiMessage
			// 
			this.apiMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.apiMessage.ForeColor = System.Drawing.Color.DarkGreen;
			this.apiMessage.Name = "apiMessage";
			this.apiMessage.Size = new System.Drawing.Size(73, 19);
			this.apiMessage.Text = "apiMessage";
			// 
			// myTimer
			// 
			this.uiTimer.Enabled = true;
			this.uiTimer.Interval = 1000;
			this.uiTimer.Tick += new System.EventHandler(this.myTimer_Tick);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
			// 
			// groupBoxCameras
			// 
			this.groupBoxCameras.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxCameras.Controls.Add(this.tabControl1);
			this.groupBoxCameras.Location = new System.Drawing.Point(0, 0);
			this.groupBoxCameras.Name = "groupBoxCameras";
			this.groupBoxCameras.Size = new System.Drawing.Size(298, 193);
			this.groupBoxCameras.TabIndex = 25;
			this.groupBoxCameras.TabStop = false;
			this.groupBoxCameras.Text = "Cameras";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageSelected);
			this.tabControl1.Controls.Add(this.tabPageTimelapse);
			this.tabControl1.Controls.Add(this.tabPageConnected);
			this.tabControl1.Controls.Add(this.tabPageTethered);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(3, 16);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(292, 174);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.TabStop = false;
			// 
			// tabPageSelected
			// 
			this.tabPageSelected.BackColor = System.Drawing.Color.White;
			this.tabPageSelected.Controls.Add(this.panelCameraShutter);
			this.tabPageSelected.Location = new System.Drawing.Point(4, 22);
			this.tabPageSelected.Name = "tabPageSelected";
			this.tabPageSelected.Size = new System.Drawing.Size(284, 148);
			this.tabPageSelected.TabIndex = 2;
			this.tabPageSelected.Text = "Shutter";
			this.tabPageSelected.UseVisualStyleBackColor = true;
			// 
			// panelCameraShutter
			// 
			this.panelCameraShutter.BackColor = System.Drawing.SystemColors.Window;
			this.panelCameraShutter.Controls.Add(this.buttonShutter);
			this.panelCameraShutter.Controls.Add(this.groupBox2);
			this.panelCameraShutter.Controls.Add(this.buttonReleaseStop);
			this.panelCameraShutter.Controls.Add(this.labelAvailableShots);
			this.panelCameraShutter.Controls.Add(this.buttonRelease);
			this.panelCameraShutter.Controls.Add(this.labelBatteryStatus);
			this.panelCameraShutter.Controls.Add(this.captureTime);
			this.panelCameraShutter.Controls.Add(this.buttonReleaseAll);
			this.panelCameraShutter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCameraShutter.Location = new System.Drawing.Point(0, 0);
			this.panelCameraShutter.Name = "panelCameraShutter";
			this.panelCameraShutter.Size = new System.Drawing.Size(284, 148);
			this.panelCameraShutter.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Transparent;
			this.groupBox2.Controls.Add(this.checkBoxUseExtBulbControl);
			this.groupBox2.Controls.Add(this.radioButtonReleaseWB);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.numericUpDownLiveDuration);
			this.groupBox2.Controls.Add(this.radioButtonReleaseLiveCapture);
			this.groupBox2.Controls.Add(this.radioButtonReleaseHDR);
			this.groupBox2.Controls.Add(this.radioButtonReleaseExpBracket);
			this.groupBox2.Controls.Add(this.radioButtonReleaseAutoBracket);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.numericUpDownHoldDuration);
			this.groupBox2.Controls.Add(this.radioButtonReleaseContinuous);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.numericUpDownBulbDuration);
			this.groupBox2.Controls.Add(this.radioButtonReleaseBulb);
			this.groupBox2.Controls.Add(this.radioButtonReleaseSingle);
			this.groupBox2.Location = new System.Drawing.Point(95, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(186, 123);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Shutter Action";
			// 
			// checkBoxUseExtBulbControl
			// 
			this.checkBoxUseExtBulbControl.AutoSize = true;
			this.checkBoxUseExtBulbControl.Location = new System.Drawing.Point(137, 35);
			this.checkBoxUseExtBulbControl.Name = "checkBoxUseExtBulbControl";
			this.checkBoxUseExtBulbControl.Size = new System.Drawing.Size(47, 17);
			this.checkBoxUseExtBulbControl.TabIndex = 5;
			this.checkBoxUseExtBulbControl.Text = "EXT";
			this.helpToolTip.SetToolTip(this.checkBoxUseExtBulbControl, "Use MX2/MX3 or Emotimo to activate shutter");
			this.checkBoxUseExtBulbControl.UseVisualStyleBackColor = true;
			this.checkBoxUseExtBulbControl.CheckedChanged += new System.EventHandler(this.checkBoxUseExtBulbCamera_CheckedChanged);
			// 
			// radioButtonReleaseWB
			// 
			this.radioButtonReleaseWB.AutoSize = true;
			this.radioButtonReleaseWB.Location = new System.Drawing.Point(85, 100);
			this.radioButtonReleaseWB.Name = "radioButtonReleaseWB";
			this.radioButtonReleaseWB.Size = new System.Drawing.Size(43, 17);
			this.radioButtonReleaseWB.TabIndex = 8;
			this.radioButtonReleaseWB.Text = "WB";
			this.helpToolTip.SetToolTip(this.radioButtonReleaseWB, "Custom white balance bracketing (Pro version)");
			this.radioButtonReleaseWB.UseVisualStyleBackColor = true;
			this.radioButtonReleaseWB.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(147, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 13);
			this.label1.TabIndex = 13;
			this.label1.Text = "sec";
			// 
			// numericUpDownLiveDuration
			// 
			this.numericUpDownLiveDuration.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownLiveDuration.Location = new System.Drawing.Point(104, 78);
			this.numericUpDownLiveDuration.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.numericUpDownLiveDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownLiveDuration.Name = "numericUpDownLiveDuration";
			this.numericUpDownLiveDuration.Size = new System.Drawing.Size(40, 20);
			this.numericUpDownLiveDuration.TabIndex = 12;
			this.numericUpDownLiveDuration.TabStop = false;
			this.numericUpDownLiveDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownLiveDuration.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numericUpDownLiveDuration.ValueChanged += new System.EventHandler(this.OnLiveViewDurationChanged);
			// 
			// radioButtonReleaseLiveCapture
			// 
			this.radioButtonReleaseLiveCapture.AutoSize = true;
			this.radioButtonReleaseLiveCapture.Location = new System.Drawing.Point(7, 78);
			this.radioButtonReleaseLiveCapture.Name = "radioButtonReleaseLiveCapture";
			this.radioButtonReleaseLiveCapture.Size = new System.Drawing.Size(99, 17);
			this.radioButtonReleaseLiveCapture.TabIndex = 11;
			this.radioButtonReleaseLiveCapture.Text = "Live capture for";
			this.helpToolTip.SetToolTip(this.radioButtonReleaseLiveCapture, "Capture images from live view");
			this.radioButtonReleaseLiveCapture.UseVisualStyleBackColor = true;
			this.radioButtonReleaseLiveCapture.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// radioButtonReleaseHDR
			// 
			this.radioButtonReleaseHDR.AutoSize = true;
			this.radioButtonReleaseHDR.Location = new System.Drawing.Point(131, 100);
			this.radioButtonReleaseHDR.Name = "radioButtonReleaseHDR";
			this.radioButtonReleaseHDR.Size = new System.Drawing.Size(49, 17);
			this.radioButtonReleaseHDR.TabIndex = 10;
			this.radioButtonReleaseHDR.Text = "HDR";
			this.helpToolTip.SetToolTip(this.radioButtonReleaseHDR, "Custom high dynamic range bracketing, no bulb mode & no AutoRamp (Pro version)");
			this.radioButtonReleaseHDR.UseVisualStyleBackColor = true;
			this.radioButtonReleaseHDR.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// radioButtonReleaseExpBracket
			// 
			this.radioButtonReleaseExpBracket.AutoSize = true;
			this.radioButtonReleaseExpBracket.Location = new System.Drawing.Point(6, 100);
			this.radioButtonReleaseExpBracket.Name = "radioButtonReleaseExpBracket";
			this.radioButtonReleaseExpBracket.Size = new System.Drawing.Size(82, 17);
			this.radioButtonReleaseExpBracket.TabIndex = 9;
			this.radioButtonReleaseExpBracket.Text = "Exp bracket";
			this.helpToolTip.SetToolTip(this.radioButtonReleaseExpBracket, "Custom exposure bracketing (Pro version)");
			this.radioButtonReleaseExpBracket.UseVisualStyleBackColor = true;
			this.radioButtonReleaseExpBracket.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// radioButtonReleaseAutoBracket
			// 
			this.radioButtonReleaseAutoBracket.AutoSize = true;
			this.radioButtonReleaseAutoBracket.Location = new System.Drawing.Point(111, 15);
			this.radioButtonReleaseAutoBracket.Name = "radioButtonReleaseAutoBracket";
			this.radioButtonReleaseAutoBracket.Size = new System.Drawing.Size(46, 17);
			this.radioButtonReleaseAutoBracket.TabIndex = 7;
			this.radioButtonReleaseAutoBracket.Text = "AEB";
			this.helpToolTip.SetToolTip(this.radioButtonReleaseAutoBracket, "Camera Auto Exposure Bracketing");
			this.radioButtonReleaseAutoBracket.UseVisualStyleBackColor = true;
			this.radioButtonReleaseAutoBracket.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(147, 58);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "sec";
			// 
			// numericUpDownHoldDuration
			// 
			this.numericUpDownHoldDuration.Location = new System.Drawing.Point(104, 56);
			this.numericUpDownHoldDuration.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.numericUpDownHoldDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownHoldDuration.Name = "numericUpDownHoldDuration";
			this.numericUpDownHoldDuration.Size = new System.Drawing.Size(40, 20);
			this.numericUpDownHoldDuration.TabIndex = 5;
			this.numericUpDownHoldDuration.TabStop = false;
			this.numericUpDownHoldDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownHoldDuration.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numericUpDownHoldDuration.ValueChanged += new System.EventHandler(this.OnContinuousDurationChanged);
			// 
			// radioButtonReleaseContinuous
			// 
			this.radioButtonReleaseContinuous.AutoSize = true;
			this.radioButtonReleaseContinuous.Location = new System.Drawing.Point(7, 56);
			this.radioButtonReleaseContinuous.Name = "radioButtonReleaseContinuous";
			this.radioButtonReleaseContinuous.Size = new System.Drawing.Size(96, 17);
			this.radioButtonReleaseContinuous.TabIndex = 4;
			this.radioButtonReleaseContinuous.Text = "Continuous for ";
			this.helpToolTip.SetToolTip(this.radioButtonReleaseContinuous, "Camera continuous shooting");
			this.radioButtonReleaseContinuous.UseVisualStyleBackColor = true;
			this.radioButtonReleaseContinuous.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(113, 36);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "sec";
			// 
			// numericUpDownBulbDuration
			// 
			this.numericUpDownBulbDuration.DecimalPlaces = 3;
			this.numericUpDownBulbDuration.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDownBulbDuration.Location = new System.Drawing.Point(50, 34);
			this.numericUpDownBulbDuration.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.numericUpDownBulbDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			this.numericUpDownBulbDuration.Name = "numericUpDownBulbDuration";
			this.numericUpDownBulbDuration.Size = new System.Drawing.Size(61, 20);
			this.numericUpDownBulbDuration.TabIndex = 4;
			this.numericUpDownBulbDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownBulbDuration.Value = new decimal(new int[] {
            5000,
            0,
            0,
            196608});
			this.numericUpDownBulbDuration.ValueChanged += new System.EventHandler(this.OnBulbDurationChanged);
			// 
			// radioButtonReleaseBulb
			// 
			this.radioButtonReleaseBulb.AutoSize = true;
			this.radioButtonReleaseBulb.Location = new System.Drawing.Point(7, 34);
			this.radioButtonReleaseBulb.Name = "radioButtonReleaseBulb";
			this.radioButtonReleaseBulb.Size = new System.Drawing.Size(49, 17);
			this.radioButtonReleaseBulb.TabIndex = 3;
			this.radioButtonReleaseBulb.TabStop = true;
			this.radioButtonReleaseBulb.Text = "Bulb ";
			this.helpToolTip.SetToolTip(this.radioButtonReleaseBulb, "Hold shutter open");
			this.radioButtonReleaseBulb.UseVisualStyleBackColor = true;
			this.radioButtonReleaseBulb.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// radioButtonReleaseSingle
			// 
			this.radioButtonReleaseSingle.AutoSize = true;
			this.radioButtonReleaseSingle.Checked = true;
			this.radioButtonReleaseSingle.Location = new System.Drawing.Point(7, 15);
			this.radioButtonReleaseSingle.Name = "radioButtonReleaseSingle";
			this.radioButtonReleaseSingle.Size = new System.Drawing.Size(91, 17);
			this.radioButtonReleaseSingle.TabIndex = 1;
			this.radioButtonReleaseSingle.TabStop = true;
			this.radioButtonReleaseSingle.Text = "Single release";
			this.helpToolTip.SetToolTip(this.radioButtonReleaseSingle, "Single shutter press");
			this.radioButtonReleaseSingle.UseVisualStyleBackColor = true;
			this.radioButtonReleaseSingle.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// buttonReleaseStop
			// 
			this.buttonReleaseStop.Location = new System.Drawing.Point(7, 58);
			this.buttonReleaseStop.Name = "buttonReleaseStop";
			this.buttonReleaseStop.Size = new System.Drawing.Size(75, 23);
			this.buttonReleaseStop.TabIndex = 6;
			this.buttonReleaseStop.Text = "Stop";
			this.buttonReleaseStop.UseVisualStyleBackColor = true;
			this.buttonReleaseStop.Click += new System.EventHandler(this.buttonReleaseStop_Click);
			// 
			// labelAvailableShots
			// 
			this.labelAvailableShots.AutoSize = true;
			this.labelAvailableShots.BackColor = System.Drawing.Color.Transparent;
			this.labelAvailableShots.Location = new System.Drawing.Point(202, 129);
			this.labelAvailableShots.Name = "labelAvailableShots";
			this.labelAvailableShots.Size = new System.Drawing.Size(79, 13);
			this.labelAvailableShots.TabIndex = 13;
			this.labelAvailableShots.Text = "Shots available";
			// 
			// labelBatteryStatus
			// 
			this.labelBatteryStatus.AutoSize = true;
			this.labelBatteryStatus.BackColor = System.Drawing.Color.Transparent;
			this.labelBatteryStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBatteryStatus.Location = new System.Drawing.Point(4, 129);
			this.labelBatteryStatus.Name = "labelBatteryStatus";
			this.labelBatteryStatus.Size = new System.Drawing.Size(71, 13);
			this.labelBatteryStatus.TabIndex = 9;
			this.labelBatteryStatus.Text = "Battery status";
			// 
			// captureTime
			// 
			this.captureTime.AutoSize = true;
			this.captureTime.BackColor = System.Drawing.Color.Transparent;
			this.captureTime.Location = new System.Drawing.Point(4, 113);
			this.captureTime.Name = "captureTime";
			this.captureTime.Size = new System.Drawing.Size(66, 13);
			this.captureTime.TabIndex = 12;
			this.captureTime.Text = "Capture time";
			// 
			// tabPageTimelapse
			// 
			this.tabPageTimelapse.BackColor = System.Drawing.Color.White;
			this.tabPageTimelapse.Controls.Add(this.panelCameraTimelapse);
			this.tabPageTimelapse.Location = new System.Drawing.Point(4, 22);
			this.tabPageTimelapse.Name = "tabPageTimelapse";
			this.tabPageTimelapse.Size = new System.Drawing.Size(284, 148);
			this.tabPageTimelapse.TabIndex = 3;
			this.tabPageTimelapse.Text = "Timelapse";
			this.tabPageTimelapse.UseVisualStyleBackColor = true;
			// 
			// panelCameraTimelapse
			// 
			this.panelCameraTimelapse.BackColor = System.Drawing.SystemColors.Window;
			this.panelCameraTimelapse.Controls.Add(this.buttonMasterSlave);
			this.panelCameraTimelapse.Controls.Add(this.labelMasterSlave);
			this.panelCameraTimelapse.Controls.Add(this.labelTimeLapseTiming);
			this.panelCameraTimelapse.Controls.Add(this.groupBoxProgram);
			this.panelCameraTimelapse.Controls.Add(this.groupBoxManual);
			this.panelCameraTimelapse.Controls.Add(this.groupBoxInterval);
			this.panelCameraTimelapse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCameraTimelapse.Location = new System.Drawing.Point(0, 0);
			this.panelCameraTimelapse.Name = "panelCameraTimelapse";
			this.panelCameraTimelapse.Size = new System.Drawing.Size(284, 148);
			this.panelCameraTimelapse.TabIndex = 0;
			// 
			// buttonMasterSlave
			// 
			this.buttonMasterSlave.Location = new System.Drawing.Point(157, 118);
			this.buttonMasterSlave.Name = "buttonMasterSlave";
			this.buttonMasterSlave.Size = new System.Drawing.Size(37, 23);
			this.buttonMasterSlave.TabIndex = 33;
			this.buttonMasterSlave.Text = "M/S";
			this.helpToolTip.SetToolTip(this.buttonMasterSlave, "Master/Slave Intervalometer");
			this.buttonMasterSlave.UseVisualStyleBackColor = true;
			this.buttonMasterSlave.Click += new System.EventHandler(this.OnMasterSettingsClick);
			// 
			// labelMasterSlave
			// 
			this.labelMasterSlave.AutoSize = true;
			this.labelMasterSlave.Location = new System.Drawing.Point(194, 123);
			this.labelMasterSlave.Name = "labelMasterSlave";
			this.labelMasterSlave.Size = new System.Drawing.Size(75, 13);
			this.labelMasterSlave.TabIndex = 32;
			this.labelMasterSlave.Text = "Slave/Phidget";
			// 
			// labelTimeLapseTiming
			// 
			this.labelTimeLapseTiming.AutoSize = true;
			this.labelTimeLapseTiming.Location = new System.Drawing.Point(1, 131);
			this.labelTimeLapseTiming.Name = "labelTimeLapseTiming";
			this.labelTimeLapseTiming.Size = new System.Drawing.Size(85, 13);
			this.labelTimeLapseTiming.TabIndex = 31;
			this.labelTimeLapseTiming.Text = "Timelapse timing";
			// 
			// groupBoxProgram
			// 
			this.groupBoxProgram.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxProgram.Controls.Add(this.buttonProgramResume);
			this.groupBoxProgram.Controls.Add(this.buttonProgramPause);
			this.groupBoxProgram.Controls.Add(this.buttonProgramEnd);
			this.groupBoxProgram.Controls.Add(this.buttonProgramBegin);
			this.groupBoxProgram.Location = new System.Drawing.Point(4, 4);
			this.groupBoxProgram.Name = "groupBoxProgram";
			this.groupBoxProgram.Size = new System.Drawing.Size(147, 75);
			this.groupBoxProgram.TabIndex = 29;
			this.groupBoxProgram.TabStop = false;
			this.groupBoxProgram.Text = "Program";
			// 
			// buttonProgramResume
			// 
			this.buttonProgramResume.Location = new System.Drawing.Point(67, 42);
			this.buttonProgramResume.Name = "buttonProgramResume";
			this.buttonProgramResume.Size = new System.Drawing.Size(63, 23);
			this.buttonProgramResume.TabIndex = 3;
			this.buttonProgramResume.Text = "Resume";
			this.buttonProgramResume.UseVisualStyleBackColor = true;
			this.buttonProgramResume.Click += new System.EventHandler(this.buttonProgramResume_Click);
			// 
			// buttonProgramPause
			// 
			this.buttonProgramPause.Location = new System.Drawing.Point(7, 42);
			this.buttonProgramPause.Name = "buttonProgramPause";
			this.buttonProgramPause.Size = new System.Drawing.Size(54, 23);
			this.buttonProgramPause.TabIndex = 2;
			this.buttonProgramPause.Text = "Pause";
			this.buttonProgramPause.UseVisualStyleBackColor = true;
			this.buttonProgramPause.Click += new System.EventHandler(this.buttonProgramPause_Click);
			// 
			// buttonProgramEnd
			// 
			this.buttonProgramEnd.Location = new System.Drawing.Point(78, 16);
			this.buttonProgramEnd.Name = "buttonProgramEnd";
			this.buttonProgramEnd.Size = new System.Drawing.Size(40, 23);
			this.buttonProgramEnd.TabIndex = 1;
			this.buttonProgramEnd.Text = "End";
			this.buttonProgramEnd.UseVisualStyleBackColor = true;
			this.buttonProgramEnd.Click += new System.EventHandler(this.OnProgramStart);
			// 
			// buttonProgramBegin
			// 
			this.buttonProgramBegin.Location = new System.Drawing.Point(7, 16);
			this.buttonProgramBegin.Name = "buttonProgramBegin";
			this.buttonProgramBegin.Size = new System.Drawing.Size(54, 23);
			this.buttonProgramBegin.TabIndex = 0;
			this.buttonProgramBegin.Text = "Begin";
			this.buttonProgramBegin.UseVisualStyleBackColor = true;
			this.buttonProgramBegin.Click += new System.EventHandler(this.buttonProgramBegin_Click);
			// 
			// groupBoxManual
			// 
			this.groupBoxManual.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxManual.Controls.Add(this.buttonStartTimelapse);
			this.groupBoxManual.Controls.Add(this.buttonStopTimelapse);
			this.groupBoxManual.Location = new System.Drawing.Point(5, 82);
			this.groupBoxManual.Name = "groupBoxManual";
			this.groupBoxManual.Size = new System.Drawing.Size(146, 45);
			this.groupBoxManual.TabIndex = 30;
			this.groupBoxManual.TabStop = false;
			this.groupBoxManual.Text = "Manual";
			// 
			// groupBoxInterval
			// 
			this.groupBoxInterval.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxInterval.Controls.Add(this.label7);
			this.groupBoxInterval.Controls.Add(this.numericUpDownIntervalSeconds);
			this.groupBoxInterval.Controls.Add(this.label6);
			this.groupBoxInterval.Controls.Add(this.label5);
			this.groupBoxInterval.Controls.Add(this.labelIntervalTimeSpan);
			this.groupBoxInterval.Controls.Add(this.numericUpDownIntervalMinutes);
			this.groupBoxInterval.Controls.Add(this.numericUpDownIntervalHours);
			this.groupBoxInterval.Location = new System.Drawing.Point(157, 4);
			this.groupBoxInterval.Name = "groupBoxInterval";
			this.groupBoxInterval.Size = new System.Drawing.Size(99, 108);
			this.groupBoxInterval.TabIndex = 0;
			this.groupBoxInterval.TabStop = false;
			this.groupBoxInterval.Text = "Interval";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 21);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(23, 13);
			this.label7.TabIndex = 23;
			this.label7.Text = "HH";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 44);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(25, 13);
			this.label6.TabIndex = 22;
			this.label6.Text = "MM";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 67);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(21, 13);
			this.label5.TabIndex = 21;
			this.label5.Text = "SS";
			// 
			// labelIntervalTimeSpan
			// 
			this.labelIntervalTimeSpan.AutoSize = true;
			this.labelIntervalTimeSpan.Location = new System.Drawing.Point(8, 89);
			this.labelIntervalTimeSpan.Name = "labelIntervalTimeSpan";
			this.labelIntervalTimeSpan.Size = new System.Drawing.Size(76, 13);
			this.labelIntervalTimeSpan.TabIndex = 20;
			this.labelIntervalTimeSpan.Text = "HH:MM:SS.00";
			// 
			// numericUpDownIntervalMinutes
			// 
			this.numericUpDownIntervalMinutes.Location = new System.Drawing.Point(34, 42);
			this.numericUpDownIntervalMinutes.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.numericUpDownIntervalMinutes.Name = "numericUpDownIntervalMinutes";
			this.numericUpDownIntervalMinutes.Size = new System.Drawing.Size(37, 20);
			this.numericUpDownIntervalMinutes.TabIndex = 19;
			this.numericUpDownIntervalMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownIntervalMinutes.ValueChanged += new System.EventHandler(this.OnTimerValueChanged);
			// 
			// numericUpDownIntervalHours
			// 
			this.numericUpDownIntervalHours.Location = new System.Drawing.Point(34, 19);
			this.numericUpDownIntervalHours.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.numericUpDownIntervalHours.Name = "numericUpDownIntervalHours";
			this.numericUpDownIntervalHours.Size = new System.Drawing.Size(37, 20);
			this.numericUpDownIntervalHours.TabIndex = 18;
			this.numericUpDownIntervalHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownIntervalHours.ValueChanged += new System.EventHandler(this.OnTimerValueChanged);
			// 
			// tabPageConnected
			// 
			this.tabPageConnected.BackColor = System.Drawing.Color.White;
			this.tabPageConnected.Controls.Add(this.panelCameraConnected);
			this.tabPageConnected.Location = new System.Drawing.Point(4, 22);
			this.tabPageConnected.Name = "tabPageConnected";
			this.tabPageConnected.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageConnected.Size = new System.Drawing.Size(284, 148);
			this.tabPageConnected.TabIndex = 1;
			this.tabPageConnected.Text = "Connected";
			this.tabPageConnected.UseVisualStyleBackColor = true;
			this.tabPageConnected.Enter += new System.EventHandler(this.OnNoOp);
			// 
			// panelCameraConnected
			// 
			this.panelCameraConnected.BackColor = System.Drawing.SystemColors.Window;
			this.panelCameraConnected.Controls.Add(this.buttonDisengage);
			this.panelCameraConnected.Controls.Add(this.comboBoxCamerasConnected);
			this.panelCameraConnected.Controls.Add(this.buttonRefreshSettings);
			this.panelCameraConnected.Controls.Add(this.buttonEngage);
			this.panelCameraConnected.Controls.Add(this.buttonDisconnect);
			this.panelCameraConnected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCameraConnected.Location = new System.Drawing.Point(3, 3);
			this.panelCameraConnected.Name = "panelCameraConnected";
			this.panelCameraConnected.Size = new System.Drawing.Size(278, 142);
			this.panelCameraConnected.TabIndex = 0;
			// 
			// buttonDisengage
			// 
			this.buttonDisengage.Location = new System.Drawing.Point(123, 116);
			this.buttonDisengage.Name = "buttonDisengage";
			this.buttonDisengage.Size = new System.Drawing.Size(71, 23);
			this.buttonDisengage.TabIndex = 8;
			this.buttonDisengage.Text = "Disengage";
			this.helpToolTip.SetToolTip(this.buttonDisengage, "Disengage from timelapse");
			this.buttonDisengage.UseVisualStyleBackColor = true;
			this.buttonDisengage.Click += new System.EventHandler(this.buttonDisengage_Click);
			// 
			// buttonEngage
			// 
			this.buttonEngage.Location = new System.Drawing.Point(63, 116);
			this.buttonEngage.Name = "buttonEngage";
			this.buttonEngage.Size = new System.Drawing.Size(54, 23);
			this.buttonEngage.TabIndex = 7;
			this.buttonEngage.Text = "Engage";
			this.helpToolTip.SetToolTip(this.buttonEngage, "Engage in timelapse");
			this.buttonEngage.UseVisualStyleBackColor = true;
			this.buttonEngage.Click += new System.EventHandler(this.buttonEngage_Click);
			// 
			// tabPageTethered
			// 
			this.tabPageTethered.BackColor = System.Drawing.Color.White;
			this.tabPageTethered.Controls.Add(this.panelCameraTethered);
			this.tabPageTethered.Location = new System.Drawing.Point(4, 22);
			this.tabPageTethered.Name = "tabPageTethered";
			this.tabPageTethered.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTethered.Size = new System.Drawing.Size(284, 148);
			this.tabPageTethered.TabIndex = 0;
			this.tabPageTethered.Text = "Tethered";
			this.tabPageTethered.UseVisualStyleBackColor = true;
			// 
			// panelCameraTethered
			// 
			this.panelCameraTethered.BackColor = System.Drawing.SystemColors.Window;
			this.panelCameraTethered.Controls.Add(this.comboBoxTethered);
			this.panelCameraTethered.Controls.Add(this.buttonScanForCameras);
			this.panelCameraTethered.Controls.Add(this.buttonConnect);
			this.panelCameraTethered.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelCameraTethered.Location = new System.Drawing.Point(3, 3);
			this.panelCameraTethered.Name = "panelCameraTethered";
			this.panelCameraTethered.Size = new System.Drawing.Size(278, 142);
			this.panelCameraTethered.TabIndex = 0;
			// 
			// splitContainerMain
			// 
			this.splitContainerMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerMain.Location = new System.Drawing.Point(0, 24);
			this.splitContainerMain.Name = "splitContainerMain";
			// 
			// splitContainerMain.Panel1
			// 
			this.splitContainerMain.Panel1.Controls.Add(this.splitContainerMainLeft);
			this.splitContainerMain.Panel1MinSize = 300;
			// 
			// splitContainerMain.Panel2
			// 
			this.splitContainerMain.Panel2.Controls.Add(this.groupBoxCameraCapture);
			this.splitContainerMain.Size = new System.Drawing.Size(1008, 514);
			this.splitContainerMain.SplitterDistance = 300;
			this.splitContainerMain.TabIndex = 26;
			// 
			// splitContainerMainLeft
			// 
			this.splitContainerMainLeft.BackColor = System.Drawing.SystemColors.Window;
			this.splitContainerMainLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMainLeft.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerMainLeft.Location = new System.Drawing.Point(0, 0);
			this.splitContainerMainLeft.Name = "splitContainerMainLeft";
			this.splitContainerMainLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerMainLeft.Panel1
			// 
			this.splitContainerMainLeft.Panel1.Controls.Add(this.groupBoxCameras);
			this.splitContainerMainLeft.Panel1MinSize = 190;
			// 
			// splitContainerMainLeft.Panel2
			// 
			this.splitContainerMainLeft.Panel2.Controls.Add(this.groupBoxCameraSettings);
			this.splitContainerMainLeft.Size = new System.Drawing.Size(298, 512);
			this.splitContainerMainLeft.SplitterDistance = 194;
			this.splitContainerMainLeft.TabIndex = 0;
			// 
			// uiTimerStatusStrip
			// 
			this.frameTimer.Enabled = true;
			this.frameTimer.Tick += new System.EventHandler(this.OnNextImageClicked);
			// 
			// backgroundWorkerCapture
			// 
			this.backgroundWorkerCapture.WorkerSupportsCancellation = true;
			this.backgroundWorkerCapture.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UploadInBackground);
			this.backgroundWorkerCapture.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnUploadCompleted);
			// 
			// backgroundWorkerTimelapse
			// 
			this.backgroundWorkerTimelapse.WorkerReportsProgress = true;
			this.backgroundWorkerTimelapse.WorkerSupportsCancellation = true;
			this.backgroundWorkerTimelapse.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerTimelapse_DoWork);
			this.backgroundWorkerTimelapse.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnLoadProgressChanged);
			this.backgroundWorkerTimelapse.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLoadImageLogCompleted);
			// 
			// backgroundWorkerMonitorProperties
			// 
			this.backgroundWorkerMonitorProperties.WorkerSupportsCancellation = true;
			this.backgroundWorkerMonitorProperties.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerProperties_DoWork);
			this.backgroundWorkerMonitorProperties.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnShutterSyncCompleted);
			// 
			// idleSaveWorker
			// 
			this.idleSaveWorker.WorkerSupportsCancellation = true;
			this.idleSaveWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunShutterSyncWorker);
			this.idleSaveWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnBeginSessionSyncCompleted);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 562);
			this.Controls.Add(this.splitContainerMain);
			this.Controls.Add(this.statusStripMain);
			this.Controls.Add(this.menuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(1024, 600);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form1";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ForwardKeyDown);
			this.groupBoxCameraCapture.ResumeLayout(false);
			this.groupBoxCameraCapture.PerformLayout();
			this.statusStripImages.ResumeLayout(false);
			this.statusStripImages.PerformLayout();
			this.tabControlProperties.ResumeLayout(false);
			this.tabPageImages.ResumeLayout(false);
			this.panelImageMain.ResumeLayout(false);
			this.panelImageInfo.ResumeLayout(false);
			this.panelImageInfo.PerformLayout();
			this.panelHistogramBackground.ResumeLayout(false);
			this.panelHistogramBackground.PerformLayout();
			this.panelImageBackground.ResumeLayout(false);
			this.panelImageBackground.PerformLayout();
			this.panelImageControls.ResumeLayout(false);
			this.panelImageControls.PerformLayout();
			this.tabPageLiveView.ResumeLayout(false);
			this.panelEvfImageMain.ResumeLayout(false);
			this.panelEvfOperate.ResumeLayout(false);
			this.groupBoxEvfZoom.ResumeLayout(false);
			this.groupBoxEvfZoom.PerformLayout();
			this.groupBoxEvfControl.ResumeLayout(false);
			this.groupBoxEvfControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLiveViewInterval)).EndInit();
			this.groupBoxEvfManualFocus.ResumeLayout(false);
			this.groupBoxEvfManualFocus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFocusCount)).EndInit();
			this.groupBoxEvfAutoFocus.ResumeLayout(false);
			this.groupBoxEvfAutoFocus.PerformLayout();
			this.panelEvfImageBackground.ResumeLayout(false);
			this.panelEvfImageBackground.PerformLayout();
			this.panelEvfImageInfo.ResumeLayout(false);
			this.panelEvfImageInfo.PerformLayout();
			this.panelEvfHistogramBackground.ResumeLayout(false);
			this.panelEvfHistogramBackground.PerformLayout();
			this.panelEvfControls.ResumeLayout(false);
			this.panelEvfControls.PerformLayout();
			this.tabPageMoviePreview.ResumeLayout(false);
			this.panelMovieOperate.ResumeLayout(false);
			this.panelMovieOperate.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarMoviePreview)).EndInit();
			this.panelMovieMain.ResumeLayout(false);
			this.panelMovieImageInfo.ResumeLayout(false);
			this.panelMovieImageInfo.PerformLayout();
			this.panelMovieHistogramBackground.ResumeLayout(false);
			this.panelMovieHistogramBackground.PerformLayout();
			this.panelMovieBackground.ResumeLayout(false);
			this.panelMovieBackground.PerformLayout();
			this.tabPageSessionLog.ResumeLayout(false);
			this.tabPageSessionLog.PerformLayout();
			this.tabPagePropertiesDebug.ResumeLayout(false);
			this.tabPagePropertiesDebug.PerformLayout();
			this.tabPageStorageDebug.ResumeLayout(false);
			this.tabPageStorageDebug.PerformLayout();
			this.tabPageProgram.ResumeLayout(false);
			this.panelProgramMain.ResumeLayout(false);
			this.panelProgramPointsBackground.ResumeLayout(false);
			this.panelProgramPointsBackground.PerformLayout();
			this.panelProgramInfo.ResumeLayout(false);
			this.panelProgramInfo.PerformLayout();
			this.panelProgramControls.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScriptEVPeriod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScriptEVCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScriptEVSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSceneEVNight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSceneEVDaylight)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumDownloadTime)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panelProgramBackground.ResumeLayout(false);
			this.panelProgramBackground.PerformLayout();
			this.groupBoxCameraSettings.ResumeLayout(false);
			this.tabControlMain.ResumeLayout(false);
			this.tabPageSettingsControl.ResumeLayout(false);
			this.tabPageSettingsSetup.ResumeLayout(false);
			this.tabPageAutoRamp.ResumeLayout(false);
			this.tabPageAutoRamp.PerformLayout();
			this.tabPageDolly.ResumeLayout(false);
			this.tabPageDolly.PerformLayout();
			this.tabPagePanTilt.ResumeLayout(false);
			this.tabPagePanTilt.PerformLayout();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalSeconds)).EndInit();
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.groupBoxCameras.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPageSelected.ResumeLayout(false);
			this.panelCameraShutter.ResumeLayout(false);
			this.panelCameraShutter.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLiveDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHoldDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBulbDuration)).EndInit();
			this.tabPageTimelapse.ResumeLayout(false);
			this.panelCameraTimelapse.ResumeLayout(false);
			this.panelCameraTimelapse.PerformLayout();
			this.groupBoxProgram.ResumeLayout(false);
			this.groupBoxManual.ResumeLayout(false);
			this.groupBoxInterval.ResumeLayout(false);
			this.groupBoxInterval.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalMinutes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalHours)).EndInit();
			this.tabPageConnected.ResumeLayout(false);
			this.panelCameraConnected.ResumeLayout(false);
			this.tabPageTethered.ResumeLayout(false);
			this.panelCameraTethered.ResumeLayout(false);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			this.splitContainerMain.ResumeLayout(false);
			this.splitContainerMainLeft.Panel1.ResumeLayout(false);
			this.splitContainerMainLeft.Panel2.ResumeLayout(false);
			this.splitContainerMainLeft.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
