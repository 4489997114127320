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
			this.cameraComboBox = new System.Windows.Forms.ComboBox();
			this.connectButton = new System.Windows.Forms.Button();
			this.cameraGroupBox = new System.Windows.Forms.GroupBox();
			this.bottomStatusStrip = new System.Windows.Forms.StatusStrip();
			this.connectStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.pendingStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.downloadStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.remainingStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.detailsTabControl = new System.Windows.Forms.TabControl();
			this.eventsTab = new System.Windows.Forms.TabPage();
			this.MainLayoutPanel = new System.Windows.Forms.Panel();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.pingLabel = new System.Windows.Forms.Label();
			this.imageQualityLabel = new System.Windows.Forms.Label();
			this.scriptStatusLabel = new System.Windows.Forms.Label();
			this.shutterLabel = new System.Windows.Forms.Label();
			this.whiteBalanceLabel = new System.Windows.Forms.Label();
			this.apertureLabel = new System.Windows.Forms.Label();
			this.RightSidePanel = new System.Windows.Forms.Panel();
			this.totalLabel = new System.Windows.Forms.Label();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.PreviewHost = new System.Windows.Forms.Panel();
			this.isoLabel = new System.Windows.Forms.Label();
			this.LogPanel = new System.Windows.Forms.Panel();
			this.histogramPanel2 = new System.Windows.Forms.Panel();
			this.HistogramToggle = new System.Windows.Forms.CheckBox();
			this.GuidesToggle = new System.Windows.Forms.CheckBox();
			this.resetCameraButton = new System.Windows.Forms.Button();
			this.ExpandPanelToggle = new System.Windows.Forms.CheckBox();
			this.countdownLabel = new System.Windows.Forms.Label();
			this.BottomPanelToggle = new System.Windows.Forms.CheckBox();
			this.RightPanelToggle = new System.Windows.Forms.CheckBox();
			this.advancedTab = new System.Windows.Forms.TabPage();
			this.SecondLayoutPanel = new System.Windows.Forms.Panel();
			this.SecondTopPanel = new System.Windows.Forms.Panel();
			this.scheduleGroupBox = new System.Windows.Forms.GroupBox();
			this.continuousRadio = new System.Windows.Forms.RadioButton();
			this.singleShotRadio = new System.Windows.Forms.RadioButton();
			this.scriptGroupBox = new System.Windows.Forms.GroupBox();
			this.rampValueLabel = new System.Windows.Forms.Label();
			this.beepCheckBox = new System.Windows.Forms.CheckBox();
			this.resetIsoButton = new System.Windows.Forms.Button();
			this.applyIsoButton = new System.Windows.Forms.Button();
			this.maxIsoNumeric = new System.Windows.Forms.NumericUpDown();
			this.driveGroupBox = new System.Windows.Forms.GroupBox();
			this.lowLightButton = new System.Windows.Forms.Button();
			this.meterButton = new System.Windows.Forms.Button();
			this.focusButton = new System.Windows.Forms.Button();
			this.bracketButton = new System.Windows.Forms.Button();
			this.highLightButton = new System.Windows.Forms.Button();
			this.lockExposureButton = new System.Windows.Forms.Button();
			this.minIsoNumeric = new System.Windows.Forms.NumericUpDown();
			this.autoIsoCheckBox = new System.Windows.Forms.CheckBox();
			this.rampGroupBox = new System.Windows.Forms.GroupBox();
			this.mirrorLockCheckBox = new System.Windows.Forms.CheckBox();
			this.PreviewHostB = new System.Windows.Forms.Panel();
			this.modeLabel = new System.Windows.Forms.Label();
			this.LogPanelB = new System.Windows.Forms.Panel();
			this.BottomPanelB = new System.Windows.Forms.Panel();
			this.countLabel = new System.Windows.Forms.Label();
			this.delayLabel = new System.Windows.Forms.Label();
			this.durationLabel = new System.Windows.Forms.Label();
			this.RightSidePanelB = new System.Windows.Forms.Panel();
			this.frameLabel = new System.Windows.Forms.Label();
			this.focusPanel = new System.Windows.Forms.Panel();
			this.flashPanel = new System.Windows.Forms.Panel();
			this.powerOffButton = new System.Windows.Forms.Button();
			this.ExpandPanelToggleB = new System.Windows.Forms.CheckBox();
			this.exposureLabel = new System.Windows.Forms.Label();
			this.RightPanelToggleB = new System.Windows.Forms.CheckBox();
			this.BottomPanelToggleB = new System.Windows.Forms.CheckBox();
			this.previewTab = new System.Windows.Forms.TabPage();
			this.monoPanel = new System.Windows.Forms.Panel();
			this.pingButton = new System.Windows.Forms.Button();
			this.reconnectCheckBox = new System.Windows.Forms.CheckBox();
			this.rebootButton = new System.Windows.Forms.Button();
			this.connectAllButton = new System.Windows.Forms.Button();
			this.clippingButton = new System.Windows.Forms.Button();
			this.showClippingCheckBox = new System.Windows.Forms.CheckBox();
			this.contrastRadio = new System.Windows.Forms.RadioButton();
			this.brightnessTrackBar = new System.Windows.Forms.TrackBar();
			this.showGuidesCheckBox = new System.Windows.Forms.CheckBox();
			this.showLevelCheckBox = new System.Windows.Forms.CheckBox();
			this.colorRadio = new System.Windows.Forms.RadioButton();
			this.monoRadio = new System.Windows.Forms.RadioButton();
			this.overlayPanel = new System.Windows.Forms.Panel();
			this.levelPanel = new System.Windows.Forms.Panel();
			this.levelLabel = new System.Windows.Forms.Label();
			this.guidesPanel = new System.Windows.Forms.Panel();
			this.guidesLabel = new System.Windows.Forms.Label();
			this.sharpnessPanel = new System.Windows.Forms.Panel();
			this.exposurePanel = new System.Windows.Forms.Panel();
			this.brightnessLabel = new System.Windows.Forms.Label();
			this.colorPanel = new System.Windows.Forms.Panel();
			this.autoRampTab = new System.Windows.Forms.TabPage();
			this.moveDownButton = new System.Windows.Forms.Button();
			this.moveUpButton = new System.Windows.Forms.Button();
			this.SessionLogBox = new System.Windows.Forms.TextBox();
			this.detailsTab = new System.Windows.Forms.TabPage();
			this.planLoadButton = new System.Windows.Forms.Button();
			this.detailsTextBox = new System.Windows.Forms.TextBox();
			this.tabPageStorageDebug = new System.Windows.Forms.TabPage();
			this.timerStartButton = new System.Windows.Forms.Button();
			this.sunsetButton = new System.Windows.Forms.Button();
			this.sunriseButton = new System.Windows.Forms.Button();
			this.planSaveButton = new System.Windows.Forms.Button();
			this.scriptRunButton = new System.Windows.Forms.Button();
			this.scriptLoadButton = new System.Windows.Forms.Button();
			this.notesTextBox = new System.Windows.Forms.TextBox();
			this.settingsPanelTab = new System.Windows.Forms.TabPage();
			this.settingsLeftPanel = new System.Windows.Forms.Panel();
			this.settingsBottomPanel = new System.Windows.Forms.Panel();
			this.settingsContentPanel = new System.Windows.Forms.Panel();
			this.timeoutLabel = new System.Windows.Forms.Label();
			this.settingsMiddlePanel = new System.Windows.Forms.Panel();
			this.unitsLabel = new System.Windows.Forms.Label();
			this.retryLabel = new System.Windows.Forms.Label();
			this.pauseLabel = new System.Windows.Forms.Label();
			this.settingsSidePanel = new System.Windows.Forms.Panel();
			this.unitsGroupBox = new System.Windows.Forms.GroupBox();
			this.timerLabel = new System.Windows.Forms.Label();
			this.timerNumeric = new System.Windows.Forms.NumericUpDown();
			this.timerUnitLabel = new System.Windows.Forms.Label();
			this.timerDelayNumeric = new System.Windows.Forms.NumericUpDown();
			this.hostResetButton = new System.Windows.Forms.Button();
			this.hostSetButton = new System.Windows.Forms.Button();
			this.hostLabel = new System.Windows.Forms.Label();
			this.delayNumeric = new System.Windows.Forms.NumericUpDown();
			this.dateFormatLabel = new System.Windows.Forms.Label();
			this.retryNumeric = new System.Windows.Forms.NumericUpDown();
			this.speedLabel = new System.Windows.Forms.Label();
			this.timeoutNumeric = new System.Windows.Forms.NumericUpDown();
			this.networkGroupBox = new System.Windows.Forms.GroupBox();
			this.portLabel = new System.Windows.Forms.Label();
			this.portNumeric = new System.Windows.Forms.NumericUpDown();
			this.networkTestButton = new System.Windows.Forms.Button();
			this.startMinimizedCheckBox = new System.Windows.Forms.CheckBox();
			this.languageApplyButton = new System.Windows.Forms.Button();
			this.languageGroupBox = new System.Windows.Forms.GroupBox();
			this.jpegMediumRadio = new System.Windows.Forms.RadioButton();
			this.jpegLargeRadio = new System.Windows.Forms.RadioButton();
			this.networkDhcpRadio = new System.Windows.Forms.RadioButton();
			this.englishRadio = new System.Windows.Forms.RadioButton();
			this.frenchRadio = new System.Windows.Forms.RadioButton();
			this.germanRadio = new System.Windows.Forms.RadioButton();
			this.settingsRightPanel = new System.Windows.Forms.Panel();
			this.languageLabel = new System.Windows.Forms.Label();
			this.themeLabel = new System.Windows.Forms.Label();
			this.fontLabel = new System.Windows.Forms.Label();
			this.settingsHeaderLabel = new System.Windows.Forms.Label();
			this.settingsTopPanel = new System.Windows.Forms.Panel();
			this.disconnectButton = new System.Windows.Forms.Button();
			this.refreshButton = new System.Windows.Forms.Button();
			this.startButton = new System.Windows.Forms.Button();
			this.stopButton = new System.Windows.Forms.Button();
			this.testShotButton = new System.Windows.Forms.Button();
			this.addCameraButton = new System.Windows.Forms.Button();
			this.timelapseGroupBox = new System.Windows.Forms.GroupBox();
			this.controlTabs = new System.Windows.Forms.TabControl();
			this.settingsTab = new System.Windows.Forms.TabPage();
			this.imageResetButton = new System.Windows.Forms.Button();
			this.imageApplyButton = new System.Windows.Forms.Button();
			this.cameraFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.mainTab = new System.Windows.Forms.TabPage();
			this.cameraPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.connectionTab = new System.Windows.Forms.TabPage();
			this.followPlanCheckBox = new System.Windows.Forms.CheckBox();
			this.keepAliveCheckBox = new System.Windows.Forms.CheckBox();
			this.imageTab = new System.Windows.Forms.TabPage();
			this.dollyTab = new System.Windows.Forms.TabPage();
			this.dollyCheckBox = new System.Windows.Forms.CheckBox();
			this.jpegTab = new System.Windows.Forms.TabPage();
			this.jpegSmallCheckBox = new System.Windows.Forms.CheckBox();
			this.cameraListBox = new System.Windows.Forms.ComboBox();
			this.mainMenu = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.NewProjectMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenProjectMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveProjectMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.fileSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.SaveProjectAsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CloseProjectMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.helpSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.RecentProjectsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.logMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.ExitMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.trayShowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.trayExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reconnectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.verboseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpMenuEntry = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutMenuEntry = new System.Windows.Forms.ToolStripMenuItem();
			this.timerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cameraMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cameraSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.disconnectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.connectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.connectSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveProjectDialog = new System.Windows.Forms.SaveFileDialog();
			this.OpenProjectDialog = new System.Windows.Forms.OpenFileDialog();
			this.clearLogButton = new System.Windows.Forms.Button();
			this.intervalNumeric = new System.Windows.Forms.NumericUpDown();
			this.browseButton = new System.Windows.Forms.Button();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.cameraMenu = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolsDropDownItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gpsStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.batteryStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.cameraCountStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.infoStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.debugStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.uiTimer = new System.Windows.Forms.Timer(this.components);
			this.trayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.exposureGroupBox = new System.Windows.Forms.GroupBox();
			this.exposureTabControl = new System.Windows.Forms.TabControl();
			this.rampTab = new System.Windows.Forms.TabPage();
			this.previewLeftPanel = new System.Windows.Forms.Panel();
			this.rampModeGroupBox = new System.Windows.Forms.GroupBox();
			this.checkBoxUseExtBulbControl = new System.Windows.Forms.CheckBox();
			this.rampCurveRadio = new System.Windows.Forms.RadioButton();
			this.targetLuminanceLabel = new System.Windows.Forms.Label();
			this.targetLuminanceNumeric = new System.Windows.Forms.NumericUpDown();
			this.luminanceOffRadio = new System.Windows.Forms.RadioButton();
			this.luminanceAutoRadio = new System.Windows.Forms.RadioButton();
			this.luminanceManualRadio = new System.Windows.Forms.RadioButton();
			this.rampManualRadio = new System.Windows.Forms.RadioButton();
			this.rampStepLabel = new System.Windows.Forms.Label();
			this.rampStepNumeric = new System.Windows.Forms.NumericUpDown();
			this.rampAutoRadio = new System.Windows.Forms.RadioButton();
			this.rampTargetLabel = new System.Windows.Forms.Label();
			this.rampTargetNumeric = new System.Windows.Forms.NumericUpDown();
			this.rampOffRadio = new System.Windows.Forms.RadioButton();
			this.rampLinearRadio = new System.Windows.Forms.RadioButton();
			this.rampApplyButton = new System.Windows.Forms.Button();
			this.cameraTotalLabel = new System.Windows.Forms.Label();
			this.planStatusLabel = new System.Windows.Forms.Label();
			this.elapsedLabel = new System.Windows.Forms.Label();
			this.scriptTab = new System.Windows.Forms.TabPage();
			this.previewRightPanel = new System.Windows.Forms.Panel();
			this.jpegApplyButton = new System.Windows.Forms.Button();
			this.jpegQualityLabel = new System.Windows.Forms.Label();
			this.latitudeLabel = new System.Windows.Forms.Label();
			this.rampOptionsGroupBox = new System.Windows.Forms.GroupBox();
			this.luminanceMeterButton = new System.Windows.Forms.Button();
			this.planAddButton = new System.Windows.Forms.Button();
			this.planRemoveButton = new System.Windows.Forms.Button();
			this.planEditButton = new System.Windows.Forms.Button();
			this.rampPlanGroupBox = new System.Windows.Forms.GroupBox();
			this.planGroupBox = new System.Windows.Forms.GroupBox();
			this.longitudeLabel = new System.Windows.Forms.Label();
			this.altitudeLabel = new System.Windows.Forms.Label();
			this.timezoneLabel = new System.Windows.Forms.Label();
			this.offsetLabel = new System.Windows.Forms.Label();
			this.latitudeNumeric = new System.Windows.Forms.NumericUpDown();
			this.hoursUpDown = new System.Windows.Forms.NumericUpDown();
			this.autoExposureTab = new System.Windows.Forms.TabPage();
			this.previewTopPanel = new System.Windows.Forms.Panel();
			this.luminanceApplyButton = new System.Windows.Forms.Button();
			this.luminanceResetButton = new System.Windows.Forms.Button();
			this.manualExposureTab = new System.Windows.Forms.TabPage();
			this.previewBottomPanel = new System.Windows.Forms.Panel();
			this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.previewSplitContainer = new System.Windows.Forms.SplitContainer();
			this.helpToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.frameTimer = new System.Windows.Forms.Timer(this.components);
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.imageWorker = new System.ComponentModel.BackgroundWorker();
			this.jpegWorker = new System.ComponentModel.BackgroundWorker();
			this.idleSaveWorker = new System.ComponentModel.BackgroundWorker();
			this.cameraGroupBox.SuspendLayout();
			this.bottomStatusStrip.SuspendLayout();
			this.detailsTabControl.SuspendLayout();
			this.eventsTab.SuspendLayout();
			this.MainLayoutPanel.SuspendLayout();
			this.BottomPanel.SuspendLayout();
			this.RightSidePanel.SuspendLayout();
			this.PreviewHost.SuspendLayout();
			this.histogramPanel2.SuspendLayout();
			this.advancedTab.SuspendLayout();
			this.SecondLayoutPanel.SuspendLayout();
			this.SecondTopPanel.SuspendLayout();
			this.scheduleGroupBox.SuspendLayout();
			this.scriptGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.maxIsoNumeric)).BeginInit();
			this.driveGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.minIsoNumeric)).BeginInit();
			this.rampGroupBox.SuspendLayout();
			this.PreviewHostB.SuspendLayout();
			this.BottomPanelB.SuspendLayout();
			this.RightSidePanelB.SuspendLayout();
			this.flashPanel.SuspendLayout();
			this.previewTab.SuspendLayout();
			this.monoPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.brightnessTrackBar)).BeginInit();
			this.overlayPanel.SuspendLayout();
			this.levelPanel.SuspendLayout();
			this.guidesPanel.SuspendLayout();
			this.exposurePanel.SuspendLayout();
			this.autoRampTab.SuspendLayout();
			this.detailsTab.SuspendLayout();
			this.tabPageStorageDebug.SuspendLayout();
			this.settingsPanelTab.SuspendLayout();
			this.settingsLeftPanel.SuspendLayout();
			this.settingsBottomPanel.SuspendLayout();
			this.settingsMiddlePanel.SuspendLayout();
			this.settingsSidePanel.SuspendLayout();
			this.unitsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timerDelayNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.delayNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.retryNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeoutNumeric)).BeginInit();
			this.networkGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.portNumeric)).BeginInit();
			this.languageGroupBox.SuspendLayout();
			this.settingsRightPanel.SuspendLayout();
			this.timelapseGroupBox.SuspendLayout();
			this.controlTabs.SuspendLayout();
			this.settingsTab.SuspendLayout();
			this.mainTab.SuspendLayout();
			this.connectionTab.SuspendLayout();
			this.dollyTab.SuspendLayout();
			this.jpegTab.SuspendLayout();
			this.mainMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.intervalNumeric)).BeginInit();
			this.statusStrip.SuspendLayout();
			this.exposureGroupBox.SuspendLayout();
			this.exposureTabControl.SuspendLayout();
			this.rampTab.SuspendLayout();
			this.previewLeftPanel.SuspendLayout();
			this.rampModeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.targetLuminanceNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rampStepNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rampTargetNumeric)).BeginInit();
			this.scriptTab.SuspendLayout();
			this.previewRightPanel.SuspendLayout();
			this.rampOptionsGroupBox.SuspendLayout();
			this.rampPlanGroupBox.SuspendLayout();
			this.planGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.latitudeNumeric)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hoursUpDown)).BeginInit();
			this.autoExposureTab.SuspendLayout();
			this.previewTopPanel.SuspendLayout();
			this.manualExposureTab.SuspendLayout();
			this.previewBottomPanel.SuspendLayout();
			this.mainSplitContainer.Panel1.SuspendLayout();
			this.mainSplitContainer.Panel2.SuspendLayout();
			this.mainSplitContainer.SuspendLayout();
			this.previewSplitContainer.Panel1.SuspendLayout();
			this.previewSplitContainer.Panel2.SuspendLayout();
			this.previewSplitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBoxTethered
			// 
			this.cameraComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cameraComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.cameraComboBox.FormattingEnabled = true;
			this.cameraComboBox.Location = new System.Drawing.Point(5, 3);
			this.cameraComboBox.Name = "comboBoxTethered";
			this.cameraComboBox.Size = new System.Drawing.Size(270, 104);
			this.cameraComboBox.TabIndex = 4;
			// 
			// buttonScanForCameras
			// 
			this.connectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.connectButton.Location = new System.Drawing.Point(2, 116);
			this.connectButton.Name = "buttonScanForCameras";
			this.connectButton.Size = new System.Drawing.Size(112, 23);
			this.connectButton.TabIndex = 5;
			this.connectButton.Text = "Scan For Cameras";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.OnManualCapture);
			// 
			// groupBoxCameraCapture
			// 
			this.cameraGroupBox.Controls.Add(this.bottomStatusStrip);
			this.cameraGroupBox.Controls.Add(this.detailsTabControl);
			this.cameraGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cameraGroupBox.Location = new System.Drawing.Point(0, 0);
			this.cameraGroupBox.Name = "groupBoxCameraCapture";
			this.cameraGroupBox.Size = new System.Drawing.Size(702, 512);
			this.cameraGroupBox.TabIndex = 6;
			this.cameraGroupBox.TabStop = false;
			this.cameraGroupBox.Text = "Camera Capture";
			// 
			// statusStripImages
			// 
			this.bottomStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectStatus,
            this.pendingStatus,
            this.downloadStatus,
            this.remainingStatus});
			this.bottomStatusStrip.Location = new System.Drawing.Point(3, 485);
			this.bottomStatusStrip.Name = "statusStripImages";
			this.bottomStatusStrip.Size = new System.Drawing.Size(696, 24);
			this.bottomStatusStrip.TabIndex = 5;
			this.bottomStatusStrip.Text = "statusStrip1";
			// 
			// cameraBulbTime
			// 
			this.connectStatus.Name = "cameraBulbTime";
			this.connectStatus.Size = new System.Drawing.Size(0, 19);
			// 
			// cameraDownloadStatus
			// 
			this.pendingStatus.Name = "cameraDownloadStatus";
			this.pendingStatus.Size = new System.Drawing.Size(0, 19);
			// 
			// cameraError
			// 
			this.downloadStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.downloadStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.downloadStatus.Name = "cameraError";
			this.downloadStatus.Size = new System.Drawing.Size(75, 19);
			this.downloadStatus.Text = "cameraError";
			// 
			// cameraMessage
			// 
			this.remainingStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.remainingStatus.ForeColor = System.Drawing.Color.Green;
			this.remainingStatus.Name = "cameraMessage";
			this.remainingStatus.Size = new System.Drawing.Size(96, 19);
			this.remainingStatus.Text = "cameraMessage";
			// 
			// tabControlProperties
			// 
			this.detailsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.detailsTabControl.Controls.Add(this.eventsTab);
			this.detailsTabControl.Controls.Add(this.advancedTab);
			this.detailsTabControl.Controls.Add(this.previewTab);
			this.detailsTabControl.Controls.Add(this.autoRampTab);
			this.detailsTabControl.Controls.Add(this.detailsTab);
			this.detailsTabControl.Controls.Add(this.tabPageStorageDebug);
			this.detailsTabControl.Controls.Add(this.settingsPanelTab);
			this.detailsTabControl.Location = new System.Drawing.Point(7, 19);
			this.detailsTabControl.Name = "tabControlProperties";
			this.detailsTabControl.SelectedIndex = 0;
			this.detailsTabControl.Size = new System.Drawing.Size(689, 465);
			this.detailsTabControl.TabIndex = 4;
			this.detailsTabControl.TabStop = false;
			this.detailsTabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabSelectedChanged);
			// 
			// tabPageImages
			// 
			this.eventsTab.BackColor = System.Drawing.Color.Bisque;
			this.eventsTab.Controls.Add(this.MainLayoutPanel);
			this.eventsTab.Controls.Add(this.histogramPanel2);
			this.eventsTab.Location = new System.Drawing.Point(4, 22);
			this.eventsTab.Name = "tabPageImages";
			this.eventsTab.Size = new System.Drawing.Size(681, 439);
			this.eventsTab.TabIndex = 2;
			this.eventsTab.Text = "Images";
			// 
			// panelImageMain
			// 
			this.MainLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MainLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.MainLayoutPanel.Controls.Add(this.BottomPanel);
			this.MainLayoutPanel.Controls.Add(this.RightSidePanel);
			this.MainLayoutPanel.Controls.Add(this.PreviewHost);
			this.MainLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.MainLayoutPanel.Name = "panelImageMain";
			this.MainLayoutPanel.Size = new System.Drawing.Size(680, 398);
			this.MainLayoutPanel.TabIndex = 6;
			this.MainLayoutPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutMainPanels);
			// 
			// panelImageInfo
			// 
			this.BottomPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BottomPanel.BackColor = System.Drawing.Color.Black;
			this.BottomPanel.Controls.Add(this.pingLabel);
			this.BottomPanel.Controls.Add(this.imageQualityLabel);
			this.BottomPanel.Controls.Add(this.scriptStatusLabel);
			this.BottomPanel.Controls.Add(this.shutterLabel);
			this.BottomPanel.Controls.Add(this.whiteBalanceLabel);
			this.BottomPanel.Controls.Add(this.apertureLabel);
			this.BottomPanel.Location = new System.Drawing.Point(3, 258);
			this.BottomPanel.Name = "panelImageInfo";
			this.BottomPanel.Size = new System.Drawing.Size(442, 77);
			this.BottomPanel.TabIndex = 3;
			// 
			// labelBulb
			// 
			this.pingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pingLabel.AutoSize = true;
			this.pingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pingLabel.ForeColor = System.Drawing.Color.White;
			this.pingLabel.Location = new System.Drawing.Point(228, 3);
			this.pingLabel.Name = "labelBulb";
			this.pingLabel.Size = new System.Drawing.Size(226, 73);
			this.pingLabel.TabIndex = 7;
			this.pingLabel.Text = "0.001s";
			// 
			// labelFEV
			// 
			this.imageQualityLabel.AutoSize = true;
			this.imageQualityLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.imageQualityLabel.ForeColor = System.Drawing.Color.White;
			this.imageQualityLabel.Location = new System.Drawing.Point(0, 10);
			this.imageQualityLabel.Name = "labelFEV";
			this.imageQualityLabel.Size = new System.Drawing.Size(256, 55);
			this.imageQualityLabel.TabIndex = 9;
			this.imageQualityLabel.Text = "NDEV x.xx";
			// 
			// labelImageInfoLine4
			// 
			this.scriptStatusLabel.AutoSize = true;
			this.scriptStatusLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.scriptStatusLabel.ForeColor = System.Drawing.Color.White;
			this.scriptStatusLabel.Location = new System.Drawing.Point(3, 54);
			this.scriptStatusLabel.Name = "labelImageInfoLine4";
			this.scriptStatusLabel.Size = new System.Drawing.Size(43, 16);
			this.scriptStatusLabel.TabIndex = 6;
			this.scriptStatusLabel.Text = "Line4";
			// 
			// labelImageInfoLine3
			// 
			this.shutterLabel.AutoSize = true;
			this.shutterLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.shutterLabel.ForeColor = System.Drawing.Color.White;
			this.shutterLabel.Location = new System.Drawing.Point(3, 37);
			this.shutterLabel.Name = "labelImageInfoLine3";
			this.shutterLabel.Size = new System.Drawing.Size(43, 16);
			this.shutterLabel.TabIndex = 5;
			this.shutterLabel.Text = "Line3";
			// 
			// labelImageInfoLine2
			// 
			this.whiteBalanceLabel.AutoSize = true;
			this.whiteBalanceLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.whiteBalanceLabel.ForeColor = System.Drawing.Color.White;
			this.whiteBalanceLabel.Location = new System.Drawing.Point(3, 20);
			this.whiteBalanceLabel.Name = "labelImageInfoLine2";
			this.whiteBalanceLabel.Size = new System.Drawing.Size(43, 16);
			this.whiteBalanceLabel.TabIndex = 4;
			this.whiteBalanceLabel.Text = "Line2";
			// 
			// labelImageInfoLine1
			// 
			this.apertureLabel.AutoSize = true;
			this.apertureLabel.BackColor = System.Drawing.Color.Transparent;
			this.apertureLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.apertureLabel.ForeColor = System.Drawing.Color.White;
			this.apertureLabel.Location = new System.Drawing.Point(3, 3);
			this.apertureLabel.Name = "labelImageInfoLine1";
			this.apertureLabel.Size = new System.Drawing.Size(43, 16);
			this.apertureLabel.TabIndex = 3;
			this.apertureLabel.Text = "Line1";
			// 
			// panelHistogramBackground
			// 
			this.RightSidePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.RightSidePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.RightSidePanel.BackColor = System.Drawing.Color.Black;
			this.RightSidePanel.Controls.Add(this.totalLabel);
			this.RightSidePanel.Controls.Add(this.bottomPanel);
			this.RightSidePanel.Location = new System.Drawing.Point(285, 0);
			this.RightSidePanel.Name = "panelHistogramBackground";
			this.RightSidePanel.Size = new System.Drawing.Size(160, 250);
			this.RightSidePanel.TabIndex = 3;
			// 
			// labelHistogramTitle
			// 
			this.totalLabel.AutoSize = true;
			this.totalLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.totalLabel.ForeColor = System.Drawing.Color.White;
			this.totalLabel.Location = new System.Drawing.Point(3, 3);
			this.totalLabel.Name = "labelHistogramTitle";
			this.totalLabel.Size = new System.Drawing.Size(132, 16);
			this.totalLabel.TabIndex = 3;
			this.totalLabel.Text = "labelHistogramTitle";
			// 
			// panelHistogram
			// 
			this.bottomPanel.BackColor = System.Drawing.Color.DimGray;
			this.bottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.bottomPanel.Location = new System.Drawing.Point(3, 22);
			this.bottomPanel.Name = "panelHistogram";
			this.bottomPanel.Size = new System.Drawing.Size(155, 224);
			this.bottomPanel.TabIndex = 2;
			// 
			// panelImageBackground
			// 
			this.PreviewHost.BackColor = System.Drawing.Color.Black;
			this.PreviewHost.Controls.Add(this.isoLabel);
			this.PreviewHost.Controls.Add(this.LogPanel);
			this.PreviewHost.Location = new System.Drawing.Point(0, 0);
			this.PreviewHost.Name = "panelImageBackground";
			this.PreviewHost.Size = new System.Drawing.Size(260, 250);
			this.PreviewHost.TabIndex = 2;
			// 
			// labelImageTitle
			// 
			this.isoLabel.AutoSize = true;
			this.isoLabel.BackColor = System.Drawing.Color.Transparent;
			this.isoLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.isoLabel.ForeColor = System.Drawing.Color.White;
			this.isoLabel.Location = new System.Drawing.Point(3, 3);
			this.isoLabel.Name = "labelImageTitle";
			this.isoLabel.Size = new System.Drawing.Size(43, 16);
			this.isoLabel.TabIndex = 2;
			this.isoLabel.Text = "Tv Av";
			// 
			// panelImage
			// 
			this.LogPanel.BackColor = System.Drawing.Color.Black;
			this.LogPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LogPanel.Location = new System.Drawing.Point(3, 22);
			this.LogPanel.Name = "panelImage";
			this.LogPanel.Size = new System.Drawing.Size(253, 224);
			this.LogPanel.TabIndex = 1;
			this.LogPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.panelImage_Paint);
			this.LogPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnPreviewMouseEmpty);
			// 
			// panelImageControls
			// 
			this.histogramPanel2.BackColor = System.Drawing.SystemColors.Control;
			this.histogramPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.histogramPanel2.Controls.Add(this.HistogramToggle);
			this.histogramPanel2.Controls.Add(this.GuidesToggle);
			this.histogramPanel2.Controls.Add(this.resetCameraButton);
			this.histogramPanel2.Controls.Add(this.ExpandPanelToggle);
			this.histogramPanel2.Controls.Add(this.countdownLabel);
			this.histogramPanel2.Controls.Add(this.BottomPanelToggle);
			this.histogramPanel2.Controls.Add(this.RightPanelToggle);
			this.histogramPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.histogramPanel2.Location = new System.Drawing.Point(0, 399);
			this.histogramPanel2.Name = "panelImageControls";
			this.histogramPanel2.Size = new System.Drawing.Size(681, 40);
			this.histogramPanel2.TabIndex = 5;
			// 
			// checkBoxLogScaleHistogram
			// 
			this.HistogramToggle.AutoSize = true;
			this.HistogramToggle.Location = new System.Drawing.Point(284, 3);
			this.HistogramToggle.Name = "checkBoxLogScaleHistogram";
			this.HistogramToggle.Size = new System.Drawing.Size(120, 17);
			this.HistogramToggle.TabIndex = 4;
			this.HistogramToggle.Text = "Log scale histogram";
			this.HistogramToggle.UseVisualStyleBackColor = true;
			this.HistogramToggle.CheckedChanged += new System.EventHandler(this.ToggleHistogramColors);
			// 
			// checkBoxShowImageGuides
			// 
			this.GuidesToggle.AutoSize = true;
			this.GuidesToggle.Location = new System.Drawing.Point(219, 3);
			this.GuidesToggle.Name = "checkBoxShowImageGuides";
			this.GuidesToggle.Size = new System.Drawing.Size(59, 17);
			this.GuidesToggle.TabIndex = 3;
			this.GuidesToggle.Text = "Guides";
			this.GuidesToggle.UseVisualStyleBackColor = true;
			this.GuidesToggle.CheckedChanged += new System.EventHandler(this.ToggleImageGuides);
			// 
			// buttonImagesBeginNewSession
			// 
			this.resetCameraButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.resetCameraButton.Location = new System.Drawing.Point(571, 0);
			this.resetCameraButton.Name = "buttonImagesBeginNewSession";
			this.resetCameraButton.Size = new System.Drawing.Size(105, 23);
			this.resetCameraButton.TabIndex = 5;
			this.resetCameraButton.Text = "Begin new session";
			this.resetCameraButton.UseVisualStyleBackColor = true;
			this.resetCameraButton.Click += new System.EventHandler(this.OnNewSessionRequested);
			// 
			// checkBoxShowImageAllCameras
			// 
			this.ExpandPanelToggle.AutoSize = true;
			this.ExpandPanelToggle.Location = new System.Drawing.Point(132, 3);
			this.ExpandPanelToggle.Name = "checkBoxShowImageAllCameras";
			this.ExpandPanelToggle.Size = new System.Drawing.Size(80, 17);
			this.ExpandPanelToggle.TabIndex = 2;
			this.ExpandPanelToggle.Text = "All cameras";
			this.ExpandPanelToggle.UseVisualStyleBackColor = true;
			this.ExpandPanelToggle.CheckedChanged += new System.EventHandler(this.SwitchExpandedLayout);
			// 
			// labelImageName
			// 
			this.countdownLabel.AutoSize = true;
			this.countdownLabel.Location = new System.Drawing.Point(1, 23);
			this.countdownLabel.Name = "labelImageName";
			this.countdownLabel.Size = new System.Drawing.Size(65, 13);
			this.countdownLabel.TabIndex = 2;
			this.countdownLabel.Text = "Image name";
			// 
			// checkBoxShowImageInfo
			// 
			this.BottomPanelToggle.AutoSize = true;
			this.BottomPanelToggle.Checked = true;
			this.BottomPanelToggle.CheckState = System.Windows.Forms.CheckState.Checked;
			this.BottomPanelToggle.Location = new System.Drawing.Point(3, 3);
			this.BottomPanelToggle.Name = "checkBoxShowImageInfo";
			this.BottomPanelToggle.Size = new System.Drawing.Size(44, 17);
			this.BottomPanelToggle.TabIndex = 0;
			this.BottomPanelToggle.Text = "Info";
			this.BottomPanelToggle.UseVisualStyleBackColor = true;
			this.BottomPanelToggle.CheckedChanged += new System.EventHandler(this.ToggleBottomPanel2);
			// 
			// checkBoxShowImageHistogram
			// 
			this.RightPanelToggle.AutoSize = true;
			this.RightPanelToggle.Checked = true;
			this.RightPanelToggle.CheckState = System.Windows.Forms.CheckState.Checked;
			this.RightPanelToggle.Location = new System.Drawing.Point(53, 3);
			this.RightPanelToggle.Name = "checkBoxShowImageHistogram";
			this.RightPanelToggle.Size = new System.Drawing.Size(73, 17);
			this.RightPanelToggle.TabIndex = 1;
			this.RightPanelToggle.Text = "Histogram";
			this.RightPanelToggle.UseVisualStyleBackColor = true;
			this.RightPanelToggle.CheckedChanged += new System.EventHandler(this.ToggleRightPanel);
			// 
			// tabPageLiveView
			// 
			this.advancedTab.Controls.Add(this.SecondLayoutPanel);
			this.advancedTab.Controls.Add(this.flashPanel);
			this.advancedTab.Location = new System.Drawing.Point(4, 22);
			this.advancedTab.Name = "tabPageLiveView";
			this.advancedTab.Size = new System.Drawing.Size(681, 439);
			this.advancedTab.TabIndex = 1;
			this.advancedTab.Text = "LiveView";
			this.advancedTab.UseVisualStyleBackColor = true;
			// 
			// panelEvfImageMain
			// 
			this.SecondLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SecondLayoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.SecondLayoutPanel.Controls.Add(this.SecondTopPanel);
			this.SecondLayoutPanel.Controls.Add(this.PreviewHostB);
			this.SecondLayoutPanel.Controls.Add(this.BottomPanelB);
			this.SecondLayoutPanel.Controls.Add(this.RightSidePanelB);
			this.SecondLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.SecondLayoutPanel.Name = "panelEvfImageMain";
			this.SecondLayoutPanel.Size = new System.Drawing.Size(680, 398);
			this.SecondLayoutPanel.TabIndex = 6;
			this.SecondLayoutPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutLivePanels);
			// 
			// panelEvfOperate
			// 
			this.SecondTopPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SecondTopPanel.BackColor = System.Drawing.SystemColors.ControlLight;
			this.SecondTopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SecondTopPanel.Controls.Add(this.scheduleGroupBox);
			this.SecondTopPanel.Controls.Add(this.scriptGroupBox);
			this.SecondTopPanel.Controls.Add(this.driveGroupBox);
			this.SecondTopPanel.Controls.Add(this.rampGroupBox);
			this.SecondTopPanel.Location = new System.Drawing.Point(0, 306);
			this.SecondTopPanel.Name = "panelEvfOperate";
			this.SecondTopPanel.Size = new System.Drawing.Size(680, 92);
			this.SecondTopPanel.TabIndex = 4;
			// 
			// groupBoxEvfZoom
			// 
			this.scheduleGroupBox.Controls.Add(this.continuousRadio);
			this.scheduleGroupBox.Controls.Add(this.singleShotRadio);
			this.scheduleGroupBox.Location = new System.Drawing.Point(3, 3);
			this.scheduleGroupBox.Name = "groupBoxEvfZoom";
			this.scheduleGroupBox.Size = new System.Drawing.Size(75, 42);
			this.scheduleGroupBox.TabIndex = 23;
			this.scheduleGroupBox.TabStop = false;
			this.scheduleGroupBox.Text = "Zoom";
			// 
			// radioButtonEvfZoomFit
			// 
			this.continuousRadio.Appearance = System.Windows.Forms.Appearance.Button;
			this.continuousRadio.AutoSize = true;
			this.continuousRadio.Location = new System.Drawing.Point(6, 14);
			this.continuousRadio.Name = "radioButtonEvfZoomFit";
			this.continuousRadio.Size = new System.Drawing.Size(28, 23);
			this.continuousRadio.TabIndex = 15;
			this.continuousRadio.TabStop = true;
			this.continuousRadio.Text = "Fit";
			this.helpToolTip.SetToolTip(this.continuousRadio, "Zoom out to fit");
			this.continuousRadio.UseVisualStyleBackColor = true;
			this.continuousRadio.CheckedChanged += new System.EventHandler(this.radioButtonZoomFit_CheckedChanged);
			// 
			// radioButtonEvfZoom5x
			// 
			this.singleShotRadio.Appearance = System.Windows.Forms.Appearance.Button;
			this.singleShotRadio.AutoSize = true;
			this.singleShotRadio.Location = new System.Drawing.Point(40, 14);
			this.singleShotRadio.Name = "radioButtonEvfZoom5x";
			this.singleShotRadio.Size = new System.Drawing.Size(28, 23);
			this.singleShotRadio.TabIndex = 16;
			this.singleShotRadio.TabStop = true;
			this.singleShotRadio.Text = "5x";
			this.helpToolTip.SetToolTip(this.singleShotRadio, "Zoom in 5x");
			this.singleShotRadio.UseVisualStyleBackColor = true;
			this.singleShotRadio.CheckedChanged += new System.EventHandler(this.radioButtonZoom5x_CheckedChanged);
			// 
			// groupBoxEvfControl
			// 
			this.scriptGroupBox.Controls.Add(this.rampValueLabel);
			this.scriptGroupBox.Controls.Add(this.resetIsoButton);
			this.scriptGroupBox.Controls.Add(this.applyIsoButton);
			this.scriptGroupBox.Controls.Add(this.beepCheckBox);
			this.scriptGroupBox.Controls.Add(this.maxIsoNumeric);
			this.scriptGroupBox.Location = new System.Drawing.Point(5, 46);
			this.scriptGroupBox.Name = "groupBoxEvfControl";
			this.scriptGroupBox.Size = new System.Drawing.Size(462, 41);
			this.scriptGroupBox.TabIndex = 0;
			this.scriptGroupBox.TabStop = false;
			this.scriptGroupBox.Text = "Control";
			// 
			// label2
			// 
			this.rampValueLabel.AutoSize = true;
			this.rampValueLabel.Location = new System.Drawing.Point(316, 17);
			this.rampValueLabel.Name = "label2";
			this.rampValueLabel.Size = new System.Drawing.Size(135, 13);
			this.rampValueLabel.TabIndex = 26;
			this.rampValueLabel.Text = "Millisecond capture interval";
			// 
			// checkBoxLiveViewRecord
			// 
			this.beepCheckBox.AutoSize = true;
			this.beepCheckBox.Enabled = false;
			this.beepCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.beepCheckBox.ForeColor = System.Drawing.Color.DarkRed;
			this.beepCheckBox.Location = new System.Drawing.Point(166, 14);
			this.beepCheckBox.Name = "checkBoxLiveViewRecord";
			this.beepCheckBox.Size = new System.Drawing.Size(79, 21);
			this.beepCheckBox.TabIndex = 21;
			this.beepCheckBox.Text = "Record";
			this.beepCheckBox.UseVisualStyleBackColor = true;
			this.beepCheckBox.CheckedChanged += new System.EventHandler(this.checkBoxLiveViewRecord_CheckedChanged);
			// 
			// buttonLiveViewStart
			// 
			this.resetIsoButton.Location = new System.Drawing.Point(6, 12);
			this.resetIsoButton.Name = "buttonLiveViewStart";
			this.resetIsoButton.Size = new System.Drawing.Size(75, 23);
			this.resetIsoButton.TabIndex = 1;
			this.resetIsoButton.Text = "Start";
			this.resetIsoButton.UseVisualStyleBackColor = true;
			this.resetIsoButton.Click += new System.EventHandler(this.OnAEModeClicked);
			// 
			// buttonLiveViewStop
			// 
			this.applyIsoButton.Enabled = false;
			this.applyIsoButton.Location = new System.Drawing.Point(87, 12);
			this.applyIsoButton.Name = "buttonLiveViewStop";
			this.applyIsoButton.Size = new System.Drawing.Size(75, 23);
			this.applyIsoButton.TabIndex = 2;
			this.applyIsoButton.Text = "Stop";
			this.applyIsoButton.UseVisualStyleBackColor = true;
			this.applyIsoButton.Click += new System.EventHandler(this.OnAEModeOff);
			// 
			// numericUpDownLiveViewInterval
			// 
			this.maxIsoNumeric.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.maxIsoNumeric.Location = new System.Drawing.Point(251, 15);
			this.maxIsoNumeric.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
			this.maxIsoNumeric.Minimum = new decimal(new int[] {
            33,
            0,
            0,
            0});
			this.maxIsoNumeric.Name = "numericUpDownLiveViewInterval";
			this.maxIsoNumeric.Size = new System.Drawing.Size(59, 20);
			this.maxIsoNumeric.TabIndex = 10;
			this.maxIsoNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.maxIsoNumeric.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.maxIsoNumeric.ValueChanged += new System.EventHandler(this.numericUpDownLiveViewInterval_ValueChanged);
			// 
			// groupBoxEvfManualFocus
			// 
			this.driveGroupBox.Controls.Add(this.lowLightButton);
			this.driveGroupBox.Controls.Add(this.meterButton);
			this.driveGroupBox.Controls.Add(this.focusButton);
			this.driveGroupBox.Controls.Add(this.bracketButton);
			this.driveGroupBox.Controls.Add(this.highLightButton);
			this.driveGroupBox.Controls.Add(this.lockExposureButton);
			this.driveGroupBox.Controls.Add(this.minIsoNumeric);
			this.driveGroupBox.Controls.Add(this.autoIsoCheckBox);
			this.driveGroupBox.Enabled = false;
			this.driveGroupBox.Location = new System.Drawing.Point(346, 3);
			this.driveGroupBox.Name = "groupBoxEvfManualFocus";
			this.driveGroupBox.Size = new System.Drawing.Size(290, 42);
			this.driveGroupBox.TabIndex = 18;
			this.driveGroupBox.TabStop = false;
			this.driveGroupBox.Text = "Manual Focus";
			// 
			// buttonFocusNear
			// 
			this.lowLightButton.Location = new System.Drawing.Point(77, 13);
			this.lowLightButton.Name = "buttonFocusNear";
			this.lowLightButton.Size = new System.Drawing.Size(29, 23);
			this.lowLightButton.TabIndex = 6;
			this.lowLightButton.Text = "<";
			this.helpToolTip.SetToolTip(this.lowLightButton, "Small step near");
			this.lowLightButton.UseVisualStyleBackColor = true;
			this.lowLightButton.Click += new System.EventHandler(this.OnShutterSlow);
			// 
			// buttonFocusFarther
			// 
			this.meterButton.Location = new System.Drawing.Point(135, 13);
			this.meterButton.Name = "buttonFocusFarther";
			this.meterButton.Size = new System.Drawing.Size(31, 23);
			this.meterButton.TabIndex = 8;
			this.meterButton.Text = ">>";
			this.helpToolTip.SetToolTip(this.meterButton, "Medium step farther");
			this.meterButton.UseVisualStyleBackColor = true;
			this.meterButton.Click += new System.EventHandler(this.OnBulbMedium);
			// 
			// buttonFocusFar
			// 
			this.focusButton.Location = new System.Drawing.Point(108, 13);
			this.focusButton.Name = "buttonFocusFar";
			this.focusButton.Size = new System.Drawing.Size(25, 23);
			this.focusButton.TabIndex = 7;
			this.focusButton.Text = ">";
			this.helpToolTip.SetToolTip(this.focusButton, "Small step far");
			this.focusButton.UseVisualStyleBackColor = true;
			this.focusButton.Click += new System.EventHandler(this.OnBulbShort);
			// 
			// buttonFocusNearer
			// 
			this.bracketButton.Location = new System.Drawing.Point(48, 13);
			this.bracketButton.Name = "buttonFocusNearer";
			this.bracketButton.Size = new System.Drawing.Size(27, 23);
			this.bracketButton.TabIndex = 5;
			this.bracketButton.Text = "<<";
			this.helpToolTip.SetToolTip(this.bracketButton, "Medium step nearer");
			this.bracketButton.UseVisualStyleBackColor = true;
			this.bracketButton.Click += new System.EventHandler(this.OnShutterMedium);
			// 
			// buttonFocusFarthest
			// 
			this.highLightButton.Location = new System.Drawing.Point(168, 13);
			this.highLightButton.Name = "buttonFocusFarthest";
			this.highLightButton.Size = new System.Drawing.Size(39, 23);
			this.highLightButton.TabIndex = 9;
			this.highLightButton.Text = ">>>";
			this.helpToolTip.SetToolTip(this.highLightButton, "Large step farthest");
			this.highLightButton.UseVisualStyleBackColor = true;
			this.highLightButton.Click += new System.EventHandler(this.OnBulbLong);
			// 
			// buttonFocusNearest
			// 
			this.lockExposureButton.Location = new System.Drawing.Point(9, 13);
			this.lockExposureButton.Name = "buttonFocusNearest";
			this.lockExposureButton.Size = new System.Drawing.Size(38, 23);
			this.lockExposureButton.TabIndex = 4;
			this.lockExposureButton.Text = "<<<";
			this.helpToolTip.SetToolTip(this.lockExposureButton, "Large step nearest");
			this.lockExposureButton.UseVisualStyleBackColor = true;
			this.lockExposureButton.Click += new System.EventHandler(this.OnShutterFast);
			// 
			// numericUpDownFocusCount
			// 
			this.minIsoNumeric.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.minIsoNumeric.Location = new System.Drawing.Point(240, 16);
			this.minIsoNumeric.Name = "numericUpDownFocusCount";
			this.minIsoNumeric.Size = new System.Drawing.Size(41, 20);
			this.minIsoNumeric.TabIndex = 12;
			this.minIsoNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.minIsoNumeric, "Step repeat count");
			this.minIsoNumeric.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// checkBoxFocusCount
			// 
			this.autoIsoCheckBox.AutoSize = true;
			this.autoIsoCheckBox.Location = new System.Drawing.Point(210, 17);
			this.autoIsoCheckBox.Name = "checkBoxFocusCount";
			this.autoIsoCheckBox.Size = new System.Drawing.Size(33, 17);
			this.autoIsoCheckBox.TabIndex = 11;
			this.autoIsoCheckBox.Text = "X";
			this.helpToolTip.SetToolTip(this.autoIsoCheckBox, "Repeat steps x times");
			this.autoIsoCheckBox.UseVisualStyleBackColor = true;
			// 
			// groupBoxEvfAutoFocus
			// 
			this.rampGroupBox.Controls.Add(this.mirrorLockCheckBox);
			this.rampGroupBox.Enabled = false;
			this.rampGroupBox.Location = new System.Drawing.Point(84, 3);
			this.rampGroupBox.Name = "groupBoxEvfAutoFocus";
			this.rampGroupBox.Size = new System.Drawing.Size(256, 42);
			this.rampGroupBox.TabIndex = 25;
			this.rampGroupBox.TabStop = false;
			this.rampGroupBox.Text = "Auto Focus";
			// 
			// checkBoxLiveViewAf
			// 
			this.mirrorLockCheckBox.AutoSize = true;
			this.mirrorLockCheckBox.Enabled = false;
			this.mirrorLockCheckBox.Location = new System.Drawing.Point(6, 16);
			this.mirrorLockCheckBox.Name = "checkBoxLiveViewAf";
			this.mirrorLockCheckBox.Size = new System.Drawing.Size(80, 17);
			this.mirrorLockCheckBox.TabIndex = 17;
			this.mirrorLockCheckBox.Text = "Auto Focus";
			this.mirrorLockCheckBox.UseVisualStyleBackColor = true;
			this.mirrorLockCheckBox.CheckedChanged += new System.EventHandler(this.checkBoxLiveViewAf_CheckedChanged);
			// 
			// panelEvfImageBackground
			// 
			this.PreviewHostB.BackColor = System.Drawing.Color.Black;
			this.PreviewHostB.Controls.Add(this.modeLabel);
			this.PreviewHostB.Controls.Add(this.LogPanelB);
			this.PreviewHostB.Location = new System.Drawing.Point(0, 0);
			this.PreviewHostB.Name = "panelEvfImageBackground";
			this.PreviewHostB.Size = new System.Drawing.Size(167, 139);
			this.PreviewHostB.TabIndex = 1;
			// 
			// labelEvfImageTvAv
			// 
			this.modeLabel.AutoSize = true;
			this.modeLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.modeLabel.ForeColor = System.Drawing.Color.White;
			this.modeLabel.Location = new System.Drawing.Point(3, 3);
			this.modeLabel.Name = "labelEvfImageTvAv";
			this.modeLabel.Size = new System.Drawing.Size(47, 16);
			this.modeLabel.TabIndex = 1;
			this.modeLabel.Text = "label3";
			// 
			// panelEvfImage
			// 
			this.LogPanelB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.LogPanelB.BackColor = System.Drawing.Color.Black;
			this.LogPanelB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.LogPanelB.Location = new System.Drawing.Point(0, 22);
			this.LogPanelB.Name = "panelEvfImage";
			this.LogPanelB.Size = new System.Drawing.Size(161, 113);
			this.LogPanelB.TabIndex = 0;
			// 
			// panelEvfImageInfo
			// 
			this.BottomPanelB.BackColor = System.Drawing.Color.Black;
			this.BottomPanelB.Controls.Add(this.countLabel);
			this.BottomPanelB.Controls.Add(this.delayLabel);
			this.BottomPanelB.Controls.Add(this.durationLabel);
			this.BottomPanelB.Location = new System.Drawing.Point(0, 145);
			this.BottomPanelB.Name = "panelEvfImageInfo";
			this.BottomPanelB.Size = new System.Drawing.Size(164, 56);
			this.BottomPanelB.TabIndex = 3;
			// 
			// labelEvfImageInfoLine3
			// 
			this.countLabel.AutoSize = true;
			this.countLabel.BackColor = System.Drawing.Color.Transparent;
			this.countLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.countLabel.ForeColor = System.Drawing.Color.White;
			this.countLabel.Location = new System.Drawing.Point(3, 37);
			this.countLabel.Name = "labelEvfImageInfoLine3";
			this.countLabel.Size = new System.Drawing.Size(43, 16);
			this.countLabel.TabIndex = 6;
			this.countLabel.Text = "Line1";
			// 
			// labelEvfImageInfoLine2
			// 
			this.delayLabel.AutoSize = true;
			this.delayLabel.BackColor = System.Drawing.Color.Transparent;
			this.delayLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.delayLabel.ForeColor = System.Drawing.Color.White;
			this.delayLabel.Location = new System.Drawing.Point(3, 20);
			this.delayLabel.Name = "labelEvfImageInfoLine2";
			this.delayLabel.Size = new System.Drawing.Size(43, 16);
			this.delayLabel.TabIndex = 5;
			this.delayLabel.Text = "Line1";
			// 
			// labelEvfImageInfoLine1
			// 
			this.durationLabel.AutoSize = true;
			this.durationLabel.BackColor = System.Drawing.Color.Transparent;
			this.durationLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.durationLabel.ForeColor = System.Drawing.Color.White;
			this.durationLabel.Location = new System.Drawing.Point(3, 3);
			this.durationLabel.Name = "labelEvfImageInfoLine1";
			this.durationLabel.Size = new System.Drawing.Size(43, 16);
			this.durationLabel.TabIndex = 4;
			this.durationLabel.Text = "Line1";
			// 
			// panelEvfHistogramBackground
			// 
			this.RightSidePanelB.BackColor = System.Drawing.Color.Black;
			this.RightSidePanelB.Controls.Add(this.frameLabel);
			this.RightSidePanelB.Controls.Add(this.focusPanel);
			this.RightSidePanelB.Location = new System.Drawing.Point(188, 0);
			this.RightSidePanelB.Name = "panelEvfHistogramBackground";
			this.RightSidePanelB.Size = new System.Drawing.Size(160, 250);
			this.RightSidePanelB.TabIndex = 2;
			// 
			// labelEvfHistogramTitle
			// 
			this.frameLabel.AutoSize = true;
			this.frameLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.frameLabel.ForeColor = System.Drawing.Color.White;
			this.frameLabel.Location = new System.Drawing.Point(3, 3);
			this.frameLabel.Name = "labelEvfHistogramTitle";
			this.frameLabel.Size = new System.Drawing.Size(47, 16);
			this.frameLabel.TabIndex = 2;
			this.frameLabel.Text = "label3";
			// 
			// panelEvfHistogram
			// 
			this.focusPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.focusPanel.BackColor = System.Drawing.Color.DimGray;
			this.focusPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.focusPanel.Location = new System.Drawing.Point(3, 22);
			this.focusPanel.Name = "panelEvfHistogram";
			this.focusPanel.Size = new System.Drawing.Size(154, 225);
			this.focusPanel.TabIndex = 0;
			// 
			// panelEvfControls
			// 
			this.flashPanel.BackColor = System.Drawing.SystemColors.Control;
			this.flashPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flashPanel.Controls.Add(this.powerOffButton);
			this.flashPanel.Controls.Add(this.ExpandPanelToggleB);
			this.flashPanel.Controls.Add(this.exposureLabel);
			this.flashPanel.Controls.Add(this.RightPanelToggleB);
			this.flashPanel.Controls.Add(this.BottomPanelToggleB);
			this.flashPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flashPanel.Location = new System.Drawing.Point(0, 399);
			this.flashPanel.Name = "panelEvfControls";
			this.flashPanel.Size = new System.Drawing.Size(681, 40);
			this.flashPanel.TabIndex = 5;
			// 
			// buttonLiveviewBeginNewSession
			// 
			this.powerOffButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.powerOffButton.Location = new System.Drawing.Point(568, 0);
			this.powerOffButton.Name = "buttonLiveviewBeginNewSession";
			this.powerOffButton.Size = new System.Drawing.Size(108, 23);
			this.powerOffButton.TabIndex = 28;
			this.powerOffButton.Text = "Begin new session";
			this.powerOffButton.UseVisualStyleBackColor = true;
			this.powerOffButton.Click += new System.EventHandler(this.OnNewSessionRequested);
			// 
			// checkBoxShowEvfImageAllCameras
			// 
			this.ExpandPanelToggleB.AutoSize = true;
			this.ExpandPanelToggleB.Location = new System.Drawing.Point(132, 3);
			this.ExpandPanelToggleB.Name = "checkBoxShowEvfImageAllCameras";
			this.ExpandPanelToggleB.Size = new System.Drawing.Size(80, 17);
			this.ExpandPanelToggleB.TabIndex = 27;
			this.ExpandPanelToggleB.Text = "All cameras";
			this.ExpandPanelToggleB.UseVisualStyleBackColor = true;
			this.ExpandPanelToggleB.CheckedChanged += new System.EventHandler(this.SwitchLiveLayout);
			// 
			// labelEvfImageName
			// 
			this.exposureLabel.AutoSize = true;
			this.exposureLabel.Location = new System.Drawing.Point(1, 22);
			this.exposureLabel.Name = "labelEvfImageName";
			this.exposureLabel.Size = new System.Drawing.Size(86, 13);
			this.exposureLabel.TabIndex = 26;
			this.exposureLabel.Text = "Evf Image Name";
			// 
			// checkBoxShowEvfHistogram
			// 
			this.RightPanelToggleB.AutoSize = true;
			this.RightPanelToggleB.Location = new System.Drawing.Point(53, 3);
			this.RightPanelToggleB.Name = "checkBoxShowEvfHistogram";
			this.RightPanelToggleB.Size = new System.Drawing.Size(73, 17);
			this.RightPanelToggleB.TabIndex = 14;
			this.RightPanelToggleB.Text = "Histogram";
			this.RightPanelToggleB.UseVisualStyleBackColor = true;
			this.RightPanelToggleB.CheckedChanged += new System.EventHandler(this.ToggleLiveRightPanel);
			// 
			// checkBoxShowEvfInfo
			// 
			this.BottomPanelToggleB.AutoSize = true;
			this.BottomPanelToggleB.Location = new System.Drawing.Point(3, 3);
			this.BottomPanelToggleB.Name = "checkBoxShowEvfInfo";
			this.BottomPanelToggleB.Size = new System.Drawing.Size(44, 17);
			this.BottomPanelToggleB.TabIndex = 13;
			this.BottomPanelToggleB.Text = "Info";
			this.BottomPanelToggleB.UseVisualStyleBackColor = true;
			this.BottomPanelToggleB.CheckedChanged += new System.EventHandler(this.ToggleLiveBottomPanel);
			// 
			// tabPageMoviePreview
			// 
			this.previewTab.Controls.Add(this.monoPanel);
			this.previewTab.Controls.Add(this.overlayPanel);
			this.previewTab.Location = new System.Drawing.Point(4, 22);
			this.previewTab.Name = "tabPageMoviePreview";
			this.previewTab.Size = new System.Drawing.Size(681, 439);
			this.previewTab.TabIndex = 6;
			this.previewTab.Text = "History";
			this.previewTab.UseVisualStyleBackColor = true;
			// 
			// panelMovieOperate
			// 
			this.monoPanel.BackColor = System.Drawing.SystemColors.Control;
			this.monoPanel.Controls.Add(this.pingButton);
			this.monoPanel.Controls.Add(this.reconnectCheckBox);
			this.monoPanel.Controls.Add(this.rebootButton);
			this.monoPanel.Controls.Add(this.connectAllButton);
			this.monoPanel.Controls.Add(this.clippingButton);
			this.monoPanel.Controls.Add(this.showClippingCheckBox);
			this.monoPanel.Controls.Add(this.contrastRadio);
			this.monoPanel.Controls.Add(this.brightnessTrackBar);
			this.monoPanel.Controls.Add(this.showGuidesCheckBox);
			this.monoPanel.Controls.Add(this.showLevelCheckBox);
			this.monoPanel.Controls.Add(this.colorRadio);
			this.monoPanel.Controls.Add(this.monoRadio);
			this.monoPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.monoPanel.Location = new System.Drawing.Point(0, 385);
			this.monoPanel.Name = "panelMovieOperate";
			this.monoPanel.Size = new System.Drawing.Size(681, 54);
			this.monoPanel.TabIndex = 2;
			// 
			// buttonMonitor
			// 
			this.pingButton.Location = new System.Drawing.Point(247, 17);
			this.pingButton.Name = "buttonMonitor";
			this.pingButton.Size = new System.Drawing.Size(55, 23);
			this.pingButton.TabIndex = 19;
			this.pingButton.Text = "Monitor";
			this.pingButton.UseVisualStyleBackColor = true;
			this.pingButton.MouseEnter += new System.EventHandler(this.OnSetManualMode);
			this.pingButton.MouseLeave += new System.EventHandler(this.OnSetIdleMode);
			// 
			// checkBoxShowMovieGraph
			// 
			this.reconnectCheckBox.AutoSize = true;
			this.reconnectCheckBox.Location = new System.Drawing.Point(137, 14);
			this.reconnectCheckBox.Name = "checkBoxShowMovieGraph";
			this.reconnectCheckBox.Size = new System.Drawing.Size(55, 17);
			this.reconnectCheckBox.TabIndex = 18;
			this.reconnectCheckBox.Text = "Graph";
			this.reconnectCheckBox.UseVisualStyleBackColor = true;
			this.reconnectCheckBox.CheckedChanged += new System.EventHandler(this.HandleNoOpClick);
			// 
			// buttonPlayPause
			// 
			this.rebootButton.Location = new System.Drawing.Point(198, 17);
			this.rebootButton.Name = "buttonPlayPause";
			this.rebootButton.Size = new System.Drawing.Size(43, 23);
			this.rebootButton.TabIndex = 17;
			this.rebootButton.Text = "Play";
			this.rebootButton.UseVisualStyleBackColor = true;
			this.rebootButton.UseWaitCursor = true;
			this.rebootButton.MouseEnter += new System.EventHandler(this.OnSetTimelapseMode);
			this.rebootButton.MouseLeave += new System.EventHandler(this.OnSetProgramMode);
			// 
			// buttonMovieClearAll
			// 
			this.connectAllButton.Location = new System.Drawing.Point(613, 24);
			this.connectAllButton.Name = "buttonMovieClearAll";
			this.connectAllButton.Size = new System.Drawing.Size(65, 23);
			this.connectAllButton.TabIndex = 16;
			this.connectAllButton.Text = "Clear all";
			this.connectAllButton.UseVisualStyleBackColor = true;
			this.connectAllButton.Click += new System.EventHandler(this.ClearAllImages);
			// 
			// buttonMovieClearPrior
			// 
			this.clippingButton.Location = new System.Drawing.Point(544, 24);
			this.clippingButton.Name = "buttonMovieClearPrior";
			this.clippingButton.Size = new System.Drawing.Size(63, 23);
			this.clippingButton.TabIndex = 15;
			this.clippingButton.Text = "Clear prior";
			this.clippingButton.UseVisualStyleBackColor = true;
			this.clippingButton.Click += new System.EventHandler(this.ClearToCurrentImage);
			// 
			// checkBoxMovieDeInterleave
			// 
			this.showClippingCheckBox.AutoSize = true;
			this.showClippingCheckBox.Location = new System.Drawing.Point(544, 6);
			this.showClippingCheckBox.Name = "checkBoxMovieDeInterleave";
			this.showClippingCheckBox.Size = new System.Drawing.Size(89, 17);
			this.showClippingCheckBox.TabIndex = 14;
			this.showClippingCheckBox.Text = "De-interleave";
			this.showClippingCheckBox.UseVisualStyleBackColor = true;
			this.showClippingCheckBox.CheckedChanged += new System.EventHandler(this.HandleNoOp);
			// 
			// radioButtonMovieMonitor
			// 
			this.contrastRadio.AutoSize = true;
			this.contrastRadio.Checked = true;
			this.contrastRadio.Location = new System.Drawing.Point(138, 35);
			this.contrastRadio.Name = "radioButtonMovieMonitor";
			this.contrastRadio.Size = new System.Drawing.Size(60, 17);
			this.contrastRadio.TabIndex = 13;
			this.contrastRadio.TabStop = true;
			this.contrastRadio.Text = "Monitor";
			this.contrastRadio.UseVisualStyleBackColor = true;
			this.contrastRadio.Visible = false;
			this.contrastRadio.CheckedChanged += new System.EventHandler(this.UpdateCaptureFlags);
			// 
			// trackBarMoviePreview
			// 
			this.brightnessTrackBar.LargeChange = 1;
			this.brightnessTrackBar.Location = new System.Drawing.Point(305, 6);
			this.brightnessTrackBar.Maximum = 999;
			this.brightnessTrackBar.Name = "trackBarMoviePreview";
			this.brightnessTrackBar.Size = new System.Drawing.Size(233, 45);
			this.brightnessTrackBar.TabIndex = 12;
			this.brightnessTrackBar.TickFrequency = 30;
			this.brightnessTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.brightnessTrackBar.Value = 999;
			this.brightnessTrackBar.ValueChanged += new System.EventHandler(this.SetImageIndexFromSlider);
			// 
			// checkBoxShowMovieHistogram
			// 
			this.showGuidesCheckBox.AutoSize = true;
			this.showGuidesCheckBox.Checked = true;
			this.showGuidesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showGuidesCheckBox.Location = new System.Drawing.Point(58, 14);
			this.showGuidesCheckBox.Name = "checkBoxShowMovieHistogram";
			this.showGuidesCheckBox.Size = new System.Drawing.Size(73, 17);
			this.showGuidesCheckBox.TabIndex = 11;
			this.showGuidesCheckBox.Text = "Histogram";
			this.showGuidesCheckBox.UseVisualStyleBackColor = true;
			this.showGuidesCheckBox.CheckedChanged += new System.EventHandler(this.ToggleTopPanel);
			// 
			// checkBoxShowMovieInfo
			// 
			this.showLevelCheckBox.AutoSize = true;
			this.showLevelCheckBox.Checked = true;
			this.showLevelCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showLevelCheckBox.Location = new System.Drawing.Point(7, 13);
			this.showLevelCheckBox.Name = "checkBoxShowMovieInfo";
			this.showLevelCheckBox.Size = new System.Drawing.Size(44, 17);
			this.showLevelCheckBox.TabIndex = 10;
			this.showLevelCheckBox.Text = "Info";
			this.showLevelCheckBox.UseVisualStyleBackColor = true;
			this.showLevelCheckBox.CheckedChanged += new System.EventHandler(this.ToggleBottomPanel);
			// 
			// radioButtonMoviePause
			// 
			this.colorRadio.AutoSize = true;
			this.colorRadio.Location = new System.Drawing.Point(60, 35);
			this.colorRadio.Name = "radioButtonMoviePause";
			this.colorRadio.Size = new System.Drawing.Size(55, 17);
			this.colorRadio.TabIndex = 9;
			this.colorRadio.Text = "Pause";
			this.colorRadio.UseVisualStyleBackColor = true;
			this.colorRadio.Visible = false;
			this.colorRadio.CheckedChanged += new System.EventHandler(this.UpdateCaptureFlags);
			// 
			// radioButtonMoviePlay
			// 
			this.monoRadio.AutoSize = true;
			this.monoRadio.Location = new System.Drawing.Point(7, 35);
			this.monoRadio.Name = "radioButtonMoviePlay";
			this.monoRadio.Size = new System.Drawing.Size(45, 17);
			this.monoRadio.TabIndex = 8;
			this.monoRadio.Text = "Play";
			this.monoRadio.UseVisualStyleBackColor = true;
			this.monoRadio.Visible = false;
			this.monoRadio.CheckedChanged += new System.EventHandler(this.UpdateCaptureFlags);
			// 
			// panelMovieMain
			// 
			this.overlayPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.overlayPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.overlayPanel.Controls.Add(this.levelPanel);
			this.overlayPanel.Controls.Add(this.guidesPanel);
			this.overlayPanel.Controls.Add(this.exposurePanel);
			this.overlayPanel.Location = new System.Drawing.Point(0, 0);
			this.overlayPanel.Name = "panelMovieMain";
			this.overlayPanel.Size = new System.Drawing.Size(678, 385);
			this.overlayPanel.TabIndex = 1;
			this.overlayPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutMainPanels2);
			// 
			// panelMovieImageInfo
			// 
			this.levelPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.levelPanel.BackColor = System.Drawing.Color.Black;
			this.levelPanel.Controls.Add(this.levelLabel);
			this.levelPanel.Location = new System.Drawing.Point(6, 262);
			this.levelPanel.Name = "panelMovieImageInfo";
			this.levelPanel.Size = new System.Drawing.Size(146, 24);
			this.levelPanel.TabIndex = 5;
			// 
			// labelMovieImageInfoLine1
			// 
			this.levelLabel.AutoSize = true;
			this.levelLabel.BackColor = System.Drawing.Color.Transparent;
			this.levelLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.levelLabel.ForeColor = System.Drawing.Color.White;
			this.levelLabel.Location = new System.Drawing.Point(3, 3);
			this.levelLabel.Name = "labelMovieImageInfoLine1";
			this.levelLabel.Size = new System.Drawing.Size(70, 16);
			this.levelLabel.TabIndex = 3;
			this.levelLabel.Text = "Tv Av ISO";
			// 
			// panelMovieHistogramBackground
			// 
			this.guidesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.guidesPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.guidesPanel.BackColor = System.Drawing.Color.Black;
			this.guidesPanel.Controls.Add(this.guidesLabel);
			this.guidesPanel.Controls.Add(this.sharpnessPanel);
			this.guidesPanel.Location = new System.Drawing.Point(316, 0);
			this.guidesPanel.Name = "panelMovieHistogramBackground";
			this.guidesPanel.Size = new System.Drawing.Size(160, 233);
			this.guidesPanel.TabIndex = 4;
			// 
			// labelMovieHistogramTitle
			// 
			this.guidesLabel.AutoSize = true;
			this.guidesLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.guidesLabel.ForeColor = System.Drawing.Color.White;
			this.guidesLabel.Location = new System.Drawing.Point(3, 3);
			this.guidesLabel.Name = "labelMovieHistogramTitle";
			this.guidesLabel.Size = new System.Drawing.Size(79, 16);
			this.guidesLabel.TabIndex = 3;
			this.guidesLabel.Text = "Luminance";
			// 
			// panelMovieHistogram
			// 
			this.sharpnessPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sharpnessPanel.BackColor = System.Drawing.Color.DimGray;
			this.sharpnessPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sharpnessPanel.Location = new System.Drawing.Point(3, 22);
			this.sharpnessPanel.Name = "panelMovieHistogram";
			this.sharpnessPanel.Size = new System.Drawing.Size(155, 224);
			this.sharpnessPanel.TabIndex = 2;
			this.sharpnessPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintHistogram);
			// 
			// panelMovieBackground
			// 
			this.exposurePanel.BackColor = System.Drawing.Color.Black;
			this.exposurePanel.Controls.Add(this.brightnessLabel);
			this.exposurePanel.Controls.Add(this.colorPanel);
			this.exposurePanel.Location = new System.Drawing.Point(0, 0);
			this.exposurePanel.Name = "panelMovieBackground";
			this.exposurePanel.Size = new System.Drawing.Size(295, 256);
			this.exposurePanel.TabIndex = 2;
			// 
			// labelMovieTitle
			// 
			this.brightnessLabel.AutoSize = true;
			this.brightnessLabel.BackColor = System.Drawing.Color.Transparent;
			this.brightnessLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.brightnessLabel.ForeColor = System.Drawing.Color.White;
			this.brightnessLabel.Location = new System.Drawing.Point(3, 3);
			this.brightnessLabel.Name = "labelMovieTitle";
			this.brightnessLabel.Size = new System.Drawing.Size(48, 16);
			this.brightnessLabel.TabIndex = 3;
			this.brightnessLabel.Text = "Image";
			// 
			// panelMovieImage
			// 
			this.colorPanel.BackColor = System.Drawing.Color.Black;
			this.colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.colorPanel.Location = new System.Drawing.Point(3, 22);
			this.colorPanel.MaximumSize = new System.Drawing.Size(640, 480);
			this.colorPanel.Name = "panelMovieImage";
			this.colorPanel.Size = new System.Drawing.Size(289, 231);
			this.colorPanel.TabIndex = 1;
			// 
			// tabPageSessionLog
			// 
			this.autoRampTab.Controls.Add(this.moveDownButton);
			this.autoRampTab.Controls.Add(this.moveUpButton);
			this.autoRampTab.Controls.Add(this.SessionLogBox);
			this.autoRampTab.Location = new System.Drawing.Point(4, 22);
			this.autoRampTab.Name = "tabPageSessionLog";
			this.autoRampTab.Size = new System.Drawing.Size(681, 439);
			this.autoRampTab.TabIndex = 5;
			this.autoRampTab.Text = "Session Log";
			this.autoRampTab.UseVisualStyleBackColor = true;
			// 
			// buttonClearSessionLog
			// 
			this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.moveDownButton.Location = new System.Drawing.Point(84, 413);
			this.moveDownButton.Name = "buttonClearSessionLog";
			this.moveDownButton.Size = new System.Drawing.Size(75, 23);
			this.moveDownButton.TabIndex = 1;
			this.moveDownButton.Text = "Clear";
			this.moveDownButton.UseVisualStyleBackColor = true;
			this.moveDownButton.Click += new System.EventHandler(this.OnStopClicked);
			// 
			// buttonSaveSessionLog
			// 
			this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.moveUpButton.Location = new System.Drawing.Point(3, 413);
			this.moveUpButton.Name = "buttonSaveSessionLog";
			this.moveUpButton.Size = new System.Drawing.Size(75, 23);
			this.moveUpButton.TabIndex = 2;
			this.moveUpButton.Text = "Save";
			this.moveUpButton.UseVisualStyleBackColor = true;
			this.moveUpButton.Click += new System.EventHandler(this.OnStopAll);
			// 
			// textBoxSessionLog
			// 
			this.SessionLogBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.SessionLogBox.Location = new System.Drawing.Point(3, 3);
			this.SessionLogBox.Multiline = true;
			this.SessionLogBox.Name = "textBoxSessionLog";
			this.SessionLogBox.ReadOnly = true;
			this.SessionLogBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.SessionLogBox.Size = new System.Drawing.Size(675, 404);
			this.SessionLogBox.TabIndex = 0;
			this.SessionLogBox.WordWrap = false;
			// 
			// tabPagePropertiesDebug
			// 
			this.detailsTab.Controls.Add(this.planLoadButton);
			this.detailsTab.Controls.Add(this.detailsTextBox);
			this.detailsTab.Location = new System.Drawing.Point(4, 22);
			this.detailsTab.Name = "tabPagePropertiesDebug";
			this.detailsTab.Padding = new System.Windows.Forms.Padding(3);
			this.detailsTab.Size = new System.Drawing.Size(681, 439);
			this.detailsTab.TabIndex = 0;
			this.detailsTab.Text = "PropertiesDebug";
			this.detailsTab.UseVisualStyleBackColor = true;
			// 
			// buttonPropertiesDebugSave
			// 
			this.planLoadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.planLoadButton.Location = new System.Drawing.Point(6, 410);
			this.planLoadButton.Name = "buttonPropertiesDebugSave";
			this.planLoadButton.Size = new System.Drawing.Size(75, 23);
			this.planLoadButton.TabIndex = 2;
			this.planLoadButton.Text = "Save";
			this.planLoadButton.UseVisualStyleBackColor = true;
			this.planLoadButton.Click += new System.EventHandler(this.OnStopClick);
			// 
			// textBoxBodyProperties
			// 
			this.detailsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.detailsTextBox.BackColor = System.Drawing.SystemColors.Control;
			this.detailsTextBox.Location = new System.Drawing.Point(6, 6);
			this.detailsTextBox.Multiline = true;
			this.detailsTextBox.Name = "textBoxBodyProperties";
			this.detailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.detailsTextBox.Size = new System.Drawing.Size(669, 398);
			this.detailsTextBox.TabIndex = 1;
			// 
			// tabPageStorageDebug
			// 
			this.tabPageStorageDebug.Controls.Add(this.timerStartButton);
			this.tabPageStorageDebug.Controls.Add(this.sunsetButton);
			this.tabPageStorageDebug.Controls.Add(this.sunriseButton);
			this.tabPageStorageDebug.Controls.Add(this.planSaveButton);
			this.tabPageStorageDebug.Controls.Add(this.scriptRunButton);
			this.tabPageStorageDebug.Controls.Add(this.scriptLoadButton);
			this.tabPageStorageDebug.Controls.Add(this.notesTextBox);
			this.tabPageStorageDebug.Location = new System.Drawing.Point(4, 22);
			this.tabPageStorageDebug.Name = "tabPageStorageDebug";
			this.tabPageStorageDebug.Size = new System.Drawing.Size(681, 439);
			this.tabPageStorageDebug.TabIndex = 3;
			this.tabPageStorageDebug.Text = "StorageDebug";
			this.tabPageStorageDebug.UseVisualStyleBackColor = true;
			// 
			// buttonDownloadImages
			// 
			this.timerStartButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.timerStartButton.Location = new System.Drawing.Point(408, 413);
			this.timerStartButton.Name = "buttonDownloadImages";
			this.timerStartButton.Size = new System.Drawing.Size(75, 23);
			this.timerStartButton.TabIndex = 6;
			this.timerStartButton.Text = "Download";
			this.timerStartButton.UseVisualStyleBackColor = true;
			this.timerStartButton.Click += new System.EventHandler(this.OnSaveImageSettingsClick);
			// 
			// buttonTestLast
			// 
			this.sunsetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.sunsetButton.Location = new System.Drawing.Point(246, 413);
			this.sunsetButton.Name = "buttonTestLast";
			this.sunsetButton.Size = new System.Drawing.Size(75, 23);
			this.sunsetButton.TabIndex = 5;
			this.sunsetButton.Text = "Test Last";
			this.sunsetButton.UseVisualStyleBackColor = true;
			this.sunsetButton.Click += new System.EventHandler(this.buttonTestLast_Click);
			// 
			// buttonTestStorage
			// 
			this.sunriseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.sunriseButton.Location = new System.Drawing.Point(327, 413);
			this.sunriseButton.Name = "buttonTestStorage";
			this.sunriseButton.Size = new System.Drawing.Size(75, 23);
			this.sunriseButton.TabIndex = 4;
			this.sunriseButton.Text = "Test Newest";
			this.sunriseButton.UseVisualStyleBackColor = true;
			this.sunriseButton.Click += new System.EventHandler(this.buttonTestStorage_Click);
			// 
			// buttonStorageDebugSave
			// 
			this.planSaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.planSaveButton.Location = new System.Drawing.Point(3, 413);
			this.planSaveButton.Name = "buttonStorageDebugSave";
			this.planSaveButton.Size = new System.Drawing.Size(75, 23);
			this.planSaveButton.TabIndex = 3;
			this.planSaveButton.Text = "Save";
			this.planSaveButton.UseVisualStyleBackColor = true;
			this.planSaveButton.Click += new System.EventHandler(this.OnStartClick);
			// 
			// buttonStorageRefresh
			// 
			this.scriptRunButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.scriptRunButton.Location = new System.Drawing.Point(84, 413);
			this.scriptRunButton.Name = "buttonStorageRefresh";
			this.scriptRunButton.Size = new System.Drawing.Size(75, 23);
			this.scriptRunButton.TabIndex = 2;
			this.scriptRunButton.Text = "Refresh";
			this.scriptRunButton.UseVisualStyleBackColor = true;
			this.scriptRunButton.Click += new System.EventHandler(this.OnApplyClick);
			// 
			// buttonStorageFindNewestFile
			// 
			this.scriptLoadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.scriptLoadButton.Location = new System.Drawing.Point(165, 413);
			this.scriptLoadButton.Name = "buttonStorageFindNewestFile";
			this.scriptLoadButton.Size = new System.Drawing.Size(75, 23);
			this.scriptLoadButton.TabIndex = 1;
			this.scriptLoadButton.Text = "Find Newest File";
			this.scriptLoadButton.UseVisualStyleBackColor = true;
			this.scriptLoadButton.Click += new System.EventHandler(this.buttonStorageFindNewestFile_Click);
			// 
			// textBoxCameraStorage
			// 
			this.notesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.notesTextBox.Location = new System.Drawing.Point(0, 0);
			this.notesTextBox.Multiline = true;
			this.notesTextBox.Name = "textBoxCameraStorage";
			this.notesTextBox.ReadOnly = true;
			this.notesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.notesTextBox.Size = new System.Drawing.Size(678, 407);
			this.notesTextBox.TabIndex = 0;
			// 
			// tabPageProgram
			// 
			this.settingsPanelTab.Controls.Add(this.settingsLeftPanel);
			this.settingsPanelTab.Location = new System.Drawing.Point(4, 22);
			this.settingsPanelTab.Name = "tabPageProgram";
			this.settingsPanelTab.Size = new System.Drawing.Size(681, 439);
			this.settingsPanelTab.TabIndex = 7;
			this.settingsPanelTab.Text = "AutoRamp Plan";
			this.settingsPanelTab.UseVisualStyleBackColor = true;
			// 
			// panelProgramMain
			// 
			this.settingsLeftPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.settingsLeftPanel.Controls.Add(this.settingsBottomPanel);
			this.settingsLeftPanel.Controls.Add(this.settingsMiddlePanel);
			this.settingsLeftPanel.Controls.Add(this.settingsSidePanel);
			this.settingsLeftPanel.Controls.Add(this.settingsRightPanel);
			this.settingsLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.settingsLeftPanel.Location = new System.Drawing.Point(0, 0);
			this.settingsLeftPanel.Name = "panelProgramMain";
			this.settingsLeftPanel.Size = new System.Drawing.Size(681, 439);
			this.settingsLeftPanel.TabIndex = 0;
			this.settingsLeftPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.LayoutPreviewPanels);
			// 
			// panelProgramPointsBackground
			// 
			this.settingsBottomPanel.BackColor = System.Drawing.Color.Black;
			this.settingsBottomPanel.Controls.Add(this.settingsContentPanel);
			this.settingsBottomPanel.Controls.Add(this.timeoutLabel);
			this.settingsBottomPanel.Location = new System.Drawing.Point(459, 0);
			this.settingsBottomPanel.Name = "panelProgramPointsBackground";
			this.settingsBottomPanel.Size = new System.Drawing.Size(202, 209);
			this.settingsBottomPanel.TabIndex = 3;
			// 
			// panelProgramPoints
			// 
			this.settingsContentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.settingsContentPanel.BackColor = System.Drawing.Color.Black;
			this.settingsContentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.settingsContentPanel.Location = new System.Drawing.Point(3, 26);
			this.settingsContentPanel.Name = "panelProgramPoints";
			this.settingsContentPanel.Size = new System.Drawing.Size(196, 180);
			this.settingsContentPanel.TabIndex = 0;
			// 
			// label9
			// 
			this.timeoutLabel.AutoSize = true;
			this.timeoutLabel.BackColor = System.Drawing.Color.Black;
			this.timeoutLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.timeoutLabel.ForeColor = System.Drawing.Color.White;
			this.timeoutLabel.Location = new System.Drawing.Point(4, 4);
			this.timeoutLabel.Name = "label9";
			this.timeoutLabel.Size = new System.Drawing.Size(106, 16);
			this.timeoutLabel.TabIndex = 0;
			this.timeoutLabel.Text = "Planned Events";
			// 
			// panelProgramInfo
			// 
			this.settingsMiddlePanel.BackColor = System.Drawing.Color.Black;
			this.settingsMiddlePanel.Controls.Add(this.unitsLabel);
			this.settingsMiddlePanel.Controls.Add(this.retryLabel);
			this.settingsMiddlePanel.Controls.Add(this.pauseLabel);
			this.settingsMiddlePanel.Location = new System.Drawing.Point(0, 270);
			this.settingsMiddlePanel.Name = "panelProgramInfo";
			this.settingsMiddlePanel.Size = new System.Drawing.Size(444, 65);
			this.settingsMiddlePanel.TabIndex = 2;
			// 
			// labelProgramInfoLine3
			// 
			this.unitsLabel.AutoSize = true;
			this.unitsLabel.BackColor = System.Drawing.Color.Black;
			this.unitsLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.unitsLabel.ForeColor = System.Drawing.Color.White;
			this.unitsLabel.Location = new System.Drawing.Point(3, 43);
			this.unitsLabel.Name = "labelProgramInfoLine3";
			this.unitsLabel.Size = new System.Drawing.Size(158, 16);
			this.unitsLabel.TabIndex = 3;
			this.unitsLabel.Text = "LabelProgramInfoLine3";
			// 
			// labelProgramInfoLine2
			// 
			this.retryLabel.AutoSize = true;
			this.retryLabel.BackColor = System.Drawing.Color.Black;
			this.retryLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.retryLabel.ForeColor = System.Drawing.Color.White;
			this.retryLabel.Location = new System.Drawing.Point(3, 24);
			this.retryLabel.Name = "labelProgramInfoLine2";
			this.retryLabel.Size = new System.Drawing.Size(158, 16);
			this.retryLabel.TabIndex = 2;
			this.retryLabel.Text = "LabelProgramInfoLine2";
			// 
			// labelProgramInfoLine1
			// 
			this.pauseLabel.AutoSize = true;
			this.pauseLabel.BackColor = System.Drawing.Color.Black;
			this.pauseLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pauseLabel.ForeColor = System.Drawing.Color.White;
			this.pauseLabel.Location = new System.Drawing.Point(3, 4);
			this.pauseLabel.Name = "labelProgramInfoLine1";
			this.pauseLabel.Size = new System.Drawing.Size(158, 16);
			this.pauseLabel.TabIndex = 1;
			this.pauseLabel.Text = "LabelProgramInfoLine1";
			// 
			// panelProgramControls
			// 
			this.settingsSidePanel.BackColor = System.Drawing.SystemColors.Control;
			this.settingsSidePanel.Controls.Add(this.unitsGroupBox);
			this.settingsSidePanel.Controls.Add(this.networkGroupBox);
			this.settingsSidePanel.Controls.Add(this.languageGroupBox);
			this.settingsSidePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.settingsSidePanel.Location = new System.Drawing.Point(0, 361);
			this.settingsSidePanel.Name = "panelProgramControls";
			this.settingsSidePanel.Size = new System.Drawing.Size(681, 78);
			this.settingsSidePanel.TabIndex = 1;
			// 
			// groupBox4
			// 
			this.unitsGroupBox.Controls.Add(this.timerLabel);
			this.unitsGroupBox.Controls.Add(this.timerNumeric);
			this.unitsGroupBox.Controls.Add(this.timerUnitLabel);
			this.unitsGroupBox.Controls.Add(this.timerDelayNumeric);
			this.unitsGroupBox.Controls.Add(this.hostResetButton);
			this.unitsGroupBox.Controls.Add(this.hostSetButton);
			this.unitsGroupBox.Controls.Add(this.hostLabel);
			this.unitsGroupBox.Controls.Add(this.delayNumeric);
			this.unitsGroupBox.Controls.Add(this.dateFormatLabel);
			this.unitsGroupBox.Controls.Add(this.retryNumeric);
			this.unitsGroupBox.Controls.Add(this.speedLabel);
			this.unitsGroupBox.Controls.Add(this.timeoutNumeric);
			this.unitsGroupBox.Location = new System.Drawing.Point(375, 8);
			this.unitsGroupBox.Name = "groupBox4";
			this.unitsGroupBox.Size = new System.Drawing.Size(303, 65);
			this.unitsGroupBox.TabIndex = 10;
			this.unitsGroupBox.TabStop = false;
			this.unitsGroupBox.Text = "Predicted Scene EV";
			// 
			// label13
			// 
			this.timerLabel.AutoSize = true;
			this.timerLabel.Location = new System.Drawing.Point(95, 42);
			this.timerLabel.Name = "label13";
			this.timerLabel.Size = new System.Drawing.Size(41, 13);
			this.timerLabel.TabIndex = 14;
			this.timerLabel.Text = "Spread";
			// 
			// numericUpDownScriptEVPeriod
			// 
			this.timerNumeric.Location = new System.Drawing.Point(137, 40);
			this.timerNumeric.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
			this.timerNumeric.Name = "numericUpDownScriptEVPeriod";
			this.timerNumeric.Size = new System.Drawing.Size(43, 20);
			this.timerNumeric.TabIndex = 13;
			this.timerNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.timerNumeric, "Flattens the exposure curve");
			this.timerNumeric.Value = new decimal(new int[] {
            120,
            0,
            0,
            65536});
			this.timerNumeric.ValueChanged += new System.EventHandler(this.SetScriptEvPeriod);
			// 
			// label14
			// 
			this.timerUnitLabel.AutoSize = true;
			this.timerUnitLabel.Location = new System.Drawing.Point(108, 16);
			this.timerUnitLabel.Name = "label14";
			this.timerUnitLabel.Size = new System.Drawing.Size(28, 13);
			this.timerUnitLabel.TabIndex = 12;
			this.timerUnitLabel.Text = "Shift";
			// 
			// numericUpDownScriptEVCenter
			// 
			this.timerDelayNumeric.Location = new System.Drawing.Point(138, 14);
			this.timerDelayNumeric.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
			this.timerDelayNumeric.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
			this.timerDelayNumeric.Name = "numericUpDownScriptEVCenter";
			this.timerDelayNumeric.Size = new System.Drawing.Size(43, 20);
			this.timerDelayNumeric.TabIndex = 11;
			this.timerDelayNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.timerDelayNumeric, "Shifts the exposure curve");
			this.timerDelayNumeric.ValueChanged += new System.EventHandler(this.SetScriptEvCenter);
			// 
			// buttonSceneEVCompare
			// 
			this.hostResetButton.Location = new System.Drawing.Point(241, 37);
			this.hostResetButton.Name = "buttonSceneEVCompare";
			this.hostResetButton.Size = new System.Drawing.Size(58, 23);
			this.hostResetButton.TabIndex = 10;
			this.hostResetButton.Text = "Compare";
			this.hostResetButton.UseVisualStyleBackColor = true;
			this.hostResetButton.Click += new System.EventHandler(this.LoadPreviousTimelapseComparison);
			// 
			// buttonSceneEVReset
			// 
			this.hostSetButton.Location = new System.Drawing.Point(186, 37);
			this.hostSetButton.Name = "buttonSceneEVReset";
			this.hostSetButton.Size = new System.Drawing.Size(53, 23);
			this.hostSetButton.TabIndex = 9;
			this.hostSetButton.Text = "Reset";
			this.hostSetButton.UseVisualStyleBackColor = true;
			this.hostSetButton.Click += new System.EventHandler(this.LoadRampDefaults);
			// 
			// label12
			// 
			this.hostLabel.AutoSize = true;
			this.hostLabel.Location = new System.Drawing.Point(187, 16);
			this.hostLabel.Name = "label12";
			this.hostLabel.Size = new System.Drawing.Size(38, 13);
			this.hostLabel.TabIndex = 8;
			this.hostLabel.Text = "Speed";
			// 
			// numericUpDownScriptEVSpeed
			// 
			this.delayNumeric.DecimalPlaces = 1;
			this.delayNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.delayNumeric.Location = new System.Drawing.Point(227, 14);
			this.delayNumeric.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.delayNumeric.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
			this.delayNumeric.Name = "numericUpDownScriptEVSpeed";
			this.delayNumeric.Size = new System.Drawing.Size(49, 20);
			this.delayNumeric.TabIndex = 7;
			this.delayNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.delayNumeric.ValueChanged += new System.EventHandler(this.SetScriptEvSpeed);
			// 
			// label8
			// 
			this.dateFormatLabel.AutoSize = true;
			this.dateFormatLabel.Location = new System.Drawing.Point(15, 42);
			this.dateFormatLabel.Name = "label8";
			this.dateFormatLabel.Size = new System.Drawing.Size(32, 13);
			this.dateFormatLabel.TabIndex = 5;
			this.dateFormatLabel.Text = "Night";
			// 
			// numericUpDownSceneEVNight
			// 
			this.retryNumeric.DecimalPlaces = 1;
			this.retryNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.retryNumeric.Location = new System.Drawing.Point(50, 40);
			this.retryNumeric.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            65536});
			this.retryNumeric.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
			this.retryNumeric.Name = "numericUpDownSceneEVNight";
			this.retryNumeric.Size = new System.Drawing.Size(43, 20);
			this.retryNumeric.TabIndex = 4;
			this.retryNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.retryNumeric, "Expected night exposure value in stops");
			this.retryNumeric.Value = new decimal(new int[] {
            120,
            0,
            0,
            65536});
			this.retryNumeric.ValueChanged += new System.EventHandler(this.SetEvNight);
			// 
			// label10
			// 
			this.speedLabel.AutoSize = true;
			this.speedLabel.Location = new System.Drawing.Point(4, 16);
			this.speedLabel.Name = "label10";
			this.speedLabel.Size = new System.Drawing.Size(45, 13);
			this.speedLabel.TabIndex = 2;
			this.speedLabel.Text = "Daylight";
			// 
			// numericUpDownSceneEVDaylight
			// 
			this.timeoutNumeric.DecimalPlaces = 1;
			this.timeoutNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.timeoutNumeric.Location = new System.Drawing.Point(50, 14);
			this.timeoutNumeric.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            65536});
			this.timeoutNumeric.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            -2147418112});
			this.timeoutNumeric.Name = "numericUpDownSceneEVDaylight";
			this.timeoutNumeric.Size = new System.Drawing.Size(43, 20);
			this.timeoutNumeric.TabIndex = 1;
			this.timeoutNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.timeoutNumeric, "Expected daylight exposure value in stops");
			this.timeoutNumeric.ValueChanged += new System.EventHandler(this.SetEvDaylight);
			// 
			// groupBox3
			// 
			this.networkGroupBox.Controls.Add(this.portLabel);
			this.networkGroupBox.Controls.Add(this.portNumeric);
			this.networkGroupBox.Controls.Add(this.networkTestButton);
			this.networkGroupBox.Controls.Add(this.startMinimizedCheckBox);
			this.networkGroupBox.Controls.Add(this.languageApplyButton);
			this.networkGroupBox.Location = new System.Drawing.Point(177, 8);
			this.networkGroupBox.Name = "groupBox3";
			this.networkGroupBox.Size = new System.Drawing.Size(196, 65);
			this.networkGroupBox.TabIndex = 9;
			this.networkGroupBox.TabStop = false;
			this.networkGroupBox.Text = "Plan";
			// 
			// label11
			// 
			this.portLabel.AutoSize = true;
			this.portLabel.Location = new System.Drawing.Point(55, 18);
			this.portLabel.Name = "label11";
			this.portLabel.Size = new System.Drawing.Size(73, 13);
			this.portLabel.TabIndex = 76;
			this.portLabel.Text = "sec download";
			// 
			// numericUpDownMinimumDownloadTime
			// 
			this.portNumeric.DecimalPlaces = 1;
			this.portNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.portNumeric.Location = new System.Drawing.Point(8, 16);
			this.portNumeric.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.portNumeric.Name = "numericUpDownMinimumDownloadTime";
			this.portNumeric.Size = new System.Drawing.Size(43, 20);
			this.portNumeric.TabIndex = 75;
			this.portNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.helpToolTip.SetToolTip(this.portNumeric, "Wait at least this long after image capture");
			this.portNumeric.Value = new decimal(new int[] {
            20,
            0,
            0,
            65536});
			this.portNumeric.ValueChanged += new System.EventHandler(this.SetMinimumDownloadTime);
			// 
			// buttonRecalcProgramPlan
			// 
			this.networkTestButton.Location = new System.Drawing.Point(134, 13);
			this.networkTestButton.Name = "buttonRecalcProgramPlan";
			this.networkTestButton.Size = new System.Drawing.Size(54, 23);
			this.networkTestButton.TabIndex = 9;
			this.networkTestButton.Text = "Recalc";
			this.helpToolTip.SetToolTip(this.networkTestButton, "Recalculate the plan");
			this.networkTestButton.UseVisualStyleBackColor = true;
			this.networkTestButton.Click += new System.EventHandler(this.RecalculateAutoRamp);
			// 
			// checkBoxProgramPanelAddRemoveND
			// 
			this.startMinimizedCheckBox.AutoSize = true;
			this.startMinimizedCheckBox.Location = new System.Drawing.Point(8, 41);
			this.startMinimizedCheckBox.Name = "checkBoxProgramPanelAddRemoveND";
			this.startMinimizedCheckBox.Size = new System.Drawing.Size(67, 17);
			this.startMinimizedCheckBox.TabIndex = 8;
			this.startMinimizedCheckBox.Text = "Use  ND";
			this.helpToolTip.SetToolTip(this.startMinimizedCheckBox, "Check if you will add/remove ND filters");
			this.startMinimizedCheckBox.UseVisualStyleBackColor = true;
			this.startMinimizedCheckBox.CheckedChanged += new System.EventHandler(this.SetNdFilters);
			// 
			// buttonProgramPlanMakeScript
			// 
			this.languageApplyButton.Location = new System.Drawing.Point(115, 37);
			this.languageApplyButton.Name = "buttonProgramPlanMakeScript";
			this.languageApplyButton.Size = new System.Drawing.Size(73, 23);
			this.languageApplyButton.TabIndex = 6;
			this.languageApplyButton.Text = "Make Script";
			this.helpToolTip.SetToolTip(this.languageApplyButton, "Make an AutoRamp TEV script from the plan");
			this.languageApplyButton.UseVisualStyleBackColor = true;
			this.languageApplyButton.Click += new System.EventHandler(this.ResetGraph);
			// 
			// groupBox1
			// 
			this.languageGroupBox.Controls.Add(this.jpegMediumRadio);
			this.languageGroupBox.Controls.Add(this.jpegLargeRadio);
			this.languageGroupBox.Controls.Add(this.networkDhcpRadio);
			this.languageGroupBox.Controls.Add(this.englishRadio);
			this.languageGroupBox.Controls.Add(this.frenchRadio);
			this.languageGroupBox.Controls.Add(this.germanRadio);
			this.languageGroupBox.Location = new System.Drawing.Point(0, 8);
			this.languageGroupBox.Name = "groupBox1";
			this.languageGroupBox.Size = new System.Drawing.Size(175, 65);
			this.languageGroupBox.TabIndex = 5;
			this.languageGroupBox.TabStop = false;
			this.languageGroupBox.Text = "Graph";
			// 
			// radioButtonISO
			// 
			this.jpegMediumRadio.AutoSize = true;
			this.jpegMediumRadio.Location = new System.Drawing.Point(6, 45);
			this.jpegMediumRadio.Name = "radioButtonISO";
			this.jpegMediumRadio.Size = new System.Drawing.Size(43, 17);
			this.jpegMediumRadio.TabIndex = 9;
			this.jpegMediumRadio.TabStop = true;
			this.jpegMediumRadio.Text = "ISO";
			this.jpegMediumRadio.UseVisualStyleBackColor = true;
			this.jpegMediumRadio.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// radioButtonAperture
			// 
			this.jpegLargeRadio.AutoSize = true;
			this.jpegLargeRadio.Location = new System.Drawing.Point(90, 46);
			this.jpegLargeRadio.Name = "radioButtonAperture";
			this.jpegLargeRadio.Size = new System.Drawing.Size(65, 17);
			this.jpegLargeRadio.TabIndex = 8;
			this.jpegLargeRadio.TabStop = true;
			this.jpegLargeRadio.Text = "Aperture";
			this.helpToolTip.SetToolTip(this.jpegLargeRadio, "Show the color temperature graph");
			this.jpegLargeRadio.UseVisualStyleBackColor = true;
			this.jpegLargeRadio.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// radioButtonGraphColorTemp
			// 
			this.networkDhcpRadio.AutoSize = true;
			this.networkDhcpRadio.Location = new System.Drawing.Point(90, 29);
			this.networkDhcpRadio.Name = "radioButtonGraphColorTemp";
			this.networkDhcpRadio.Size = new System.Drawing.Size(79, 17);
			this.networkDhcpRadio.TabIndex = 7;
			this.networkDhcpRadio.TabStop = true;
			this.networkDhcpRadio.Text = "Color Temp";
			this.helpToolTip.SetToolTip(this.networkDhcpRadio, "Show the color temperature graph");
			this.networkDhcpRadio.UseVisualStyleBackColor = true;
			this.networkDhcpRadio.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// radioButtonGraphLuminance
			// 
			this.englishRadio.AutoSize = true;
			this.englishRadio.Location = new System.Drawing.Point(90, 10);
			this.englishRadio.Name = "radioButtonGraphLuminance";
			this.englishRadio.Size = new System.Drawing.Size(77, 17);
			this.englishRadio.TabIndex = 6;
			this.englishRadio.TabStop = true;
			this.englishRadio.Text = "Luminance";
			this.helpToolTip.SetToolTip(this.englishRadio, "Show the luminance graph");
			this.englishRadio.UseVisualStyleBackColor = true;
			this.englishRadio.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// radioButtonGraphExposure
			// 
			this.frenchRadio.AutoSize = true;
			this.frenchRadio.Location = new System.Drawing.Point(6, 11);
			this.frenchRadio.Name = "radioButtonGraphExposure";
			this.frenchRadio.Size = new System.Drawing.Size(69, 17);
			this.frenchRadio.TabIndex = 5;
			this.frenchRadio.TabStop = true;
			this.frenchRadio.Text = "Exposure";
			this.helpToolTip.SetToolTip(this.frenchRadio, "Show the exposure graph");
			this.frenchRadio.UseVisualStyleBackColor = true;
			this.frenchRadio.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// radioButtonInterval
			// 
			this.germanRadio.AutoSize = true;
			this.germanRadio.Location = new System.Drawing.Point(6, 28);
			this.germanRadio.Name = "radioButtonInterval";
			this.germanRadio.Size = new System.Drawing.Size(78, 17);
			this.germanRadio.TabIndex = 4;
			this.germanRadio.TabStop = true;
			this.germanRadio.Text = "Tv/Interval";
			this.helpToolTip.SetToolTip(this.germanRadio, "Show the time-lapse interval and Tv graphs");
			this.germanRadio.UseVisualStyleBackColor = true;
			this.germanRadio.CheckedChanged += new System.EventHandler(this.SetGraphDataKind);
			// 
			// panelProgramBackground
			// 
			this.settingsRightPanel.BackColor = System.Drawing.Color.Black;
			this.settingsRightPanel.Controls.Add(this.languageLabel);
			this.settingsRightPanel.Controls.Add(this.themeLabel);
			this.settingsRightPanel.Controls.Add(this.fontLabel);
			this.settingsRightPanel.Controls.Add(this.settingsHeaderLabel);
			this.settingsRightPanel.Controls.Add(this.settingsTopPanel);
			this.settingsRightPanel.Location = new System.Drawing.Point(0, 0);
			this.settingsRightPanel.Name = "panelProgramBackground";
			this.settingsRightPanel.Size = new System.Drawing.Size(444, 264);
			this.settingsRightPanel.TabIndex = 0;
			// 
			// labelProgramPlanLegend1
			// 
			this.languageLabel.AutoSize = true;
			this.languageLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.languageLabel.ForeColor = System.Drawing.Color.Yellow;
			this.languageLabel.Location = new System.Drawing.Point(302, 5);
			this.languageLabel.Name = "labelProgramPlanLegend1";
			this.languageLabel.Size = new System.Drawing.Size(61, 16);
			this.languageLabel.TabIndex = 4;
			this.languageLabel.Text = "Planned";
			// 
			// labelProgramPlanLegend2
			// 
			this.themeLabel.AutoSize = true;
			this.themeLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.themeLabel.ForeColor = System.Drawing.Color.Red;
			this.themeLabel.Location = new System.Drawing.Point(366, 5);
			this.themeLabel.Name = "labelProgramPlanLegend2";
			this.themeLabel.Size = new System.Drawing.Size(48, 16);
			this.themeLabel.TabIndex = 3;
			this.themeLabel.Text = "Actual";
			// 
			// labelProgramPanelTitle2
			// 
			this.fontLabel.AutoSize = true;
			this.fontLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fontLabel.ForeColor = System.Drawing.Color.Yellow;
			this.fontLabel.Location = new System.Drawing.Point(144, 5);
			this.fontLabel.Name = "labelProgramPanelTitle2";
			this.fontLabel.Size = new System.Drawing.Size(56, 16);
			this.fontLabel.TabIndex = 2;
			this.fontLabel.Text = "Interval";
			// 
			// labelProgramPanelTitle1
			// 
			this.settingsHeaderLabel.AutoSize = true;
			this.settingsHeaderLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.settingsHeaderLabel.ForeColor = System.Drawing.Color.Orange;
			this.settingsHeaderLabel.Location = new System.Drawing.Point(3, 5);
			this.settingsHeaderLabel.Name = "labelProgramPanelTitle1";
			this.settingsHeaderLabel.Size = new System.Drawing.Size(56, 16);
			this.settingsHeaderLabel.TabIndex = 1;
			this.settingsHeaderLabel.Text = "Interval";
			// 
			// panelProgram
			// 
			this.settingsTopPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.settingsTopPanel.BackColor = System.Drawing.Color.Black;
			this.settingsTopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.settingsTopPanel.Location = new System.Drawing.Point(0, 24);
			this.settingsTopPanel.Name = "panelProgram";
			this.settingsTopPanel.Size = new System.Drawing.Size(444, 240);
			this.settingsTopPanel.TabIndex = 0;
			// 
			// buttonConnect
			// 
			this.disconnectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.disconnectButton.Location = new System.Drawing.Point(200, 116);
			this.disconnectButton.Name = "buttonConnect";
			this.disconnectButton.Size = new System.Drawing.Size(75, 23);
			this.disconnectButton.TabIndex = 1;
			this.disconnectButton.Text = "Connect";
			this.disconnectButton.UseVisualStyleBackColor = true;
			this.disconnectButton.Click += new System.EventHandler(this.OnCameraSelected);
			// 
			// buttonDisconnect
			// 
			this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.refreshButton.Location = new System.Drawing.Point(200, 116);
			this.refreshButton.Name = "buttonDisconnect";
			this.refreshButton.Size = new System.Drawing.Size(75, 23);
			this.refreshButton.TabIndex = 2;
			this.refreshButton.Text = "Disconnect";
			this.refreshButton.UseVisualStyleBackColor = true;
			this.refreshButton.Click += new System.EventHandler(this.OnCameraRefresh);
			// 
			// buttonShutter
			// 
			this.startButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
			this.startButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Lime;
			this.startButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startButton.Location = new System.Drawing.Point(7, 87);
			this.startButton.Name = "buttonShutter";
			this.startButton.Size = new System.Drawing.Size(85, 23);
			this.startButton.TabIndex = 3;
			this.startButton.TabStop = false;
			this.startButton.Text = "Half/Full Press";
			this.startButton.UseVisualStyleBackColor = true;
			this.startButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnImageMouseUp);
			this.startButton.MouseEnter += new System.EventHandler(this.OnSelectImageClick);
			this.startButton.MouseLeave += new System.EventHandler(this.OnShowImageClick);
			this.startButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnImageMouseDoubleClick);
			// 
			// buttonRefreshSettings
			// 
			this.stopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.stopButton.Location = new System.Drawing.Point(3, 116);
			this.stopButton.Name = "buttonRefreshSettings";
			this.stopButton.Size = new System.Drawing.Size(54, 23);
			this.stopButton.TabIndex = 6;
			this.stopButton.Text = "Refresh";
			this.helpToolTip.SetToolTip(this.stopButton, "Refresh all camera settings");
			this.stopButton.UseVisualStyleBackColor = true;
			this.stopButton.Click += new System.EventHandler(this.OnCameraConnect);
			// 
			// buttonRelease
			// 
			this.testShotButton.Location = new System.Drawing.Point(7, 5);
			this.testShotButton.Name = "buttonRelease";
			this.testShotButton.Size = new System.Drawing.Size(75, 23);
			this.testShotButton.TabIndex = 0;
			this.testShotButton.Text = "Press";
			this.testShotButton.UseVisualStyleBackColor = true;
			this.testShotButton.Click += new System.EventHandler(this.OnReleaseShutterClick);
			// 
			// buttonReleaseAll
			// 
			this.addCameraButton.Location = new System.Drawing.Point(7, 32);
			this.addCameraButton.Name = "buttonReleaseAll";
			this.addCameraButton.Size = new System.Drawing.Size(75, 23);
			this.addCameraButton.TabIndex = 2;
			this.addCameraButton.Text = "Press All";
			this.addCameraButton.UseVisualStyleBackColor = true;
			this.addCameraButton.Click += new System.EventHandler(this.OnResetClick);
			// 
			// groupBoxCameraSettings
			// 
			this.timelapseGroupBox.Controls.Add(this.controlTabs);
			this.timelapseGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.timelapseGroupBox.Location = new System.Drawing.Point(0, 0);
			this.timelapseGroupBox.Name = "groupBoxCameraSettings";
			this.timelapseGroupBox.Size = new System.Drawing.Size(298, 314);
			this.timelapseGroupBox.TabIndex = 10;
			this.timelapseGroupBox.TabStop = false;
			this.timelapseGroupBox.Text = "Camera Settings";
			// 
			// tabControlMain
			// 
			this.controlTabs.Controls.Add(this.settingsTab);
			this.controlTabs.Controls.Add(this.mainTab);
			this.controlTabs.Controls.Add(this.connectionTab);
			this.controlTabs.Controls.Add(this.imageTab);
			this.controlTabs.Controls.Add(this.dollyTab);
			this.controlTabs.Controls.Add(this.jpegTab);
			this.controlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlTabs.Location = new System.Drawing.Point(3, 16);
			this.controlTabs.Name = "tabControlMain";
			this.controlTabs.SelectedIndex = 0;
			this.controlTabs.Size = new System.Drawing.Size(292, 295);
			this.controlTabs.TabIndex = 0;
			this.controlTabs.SelectedIndexChanged += new System.EventHandler(this.OnTabRecalculate);
			// 
			// tabPageSettingsControl
			// 
			this.settingsTab.BackColor = System.Drawing.SystemColors.Window;
			this.settingsTab.Controls.Add(this.imageResetButton);
			this.settingsTab.Controls.Add(this.imageApplyButton);
			this.settingsTab.Controls.Add(this.cameraFlowPanel);
			this.settingsTab.Location = new System.Drawing.Point(4, 22);
			this.settingsTab.Name = "tabPageSettingsControl";
			this.settingsTab.Padding = new System.Windows.Forms.Padding(3);
			this.settingsTab.Size = new System.Drawing.Size(284, 269);
			this.settingsTab.TabIndex = 2;
			this.settingsTab.Text = "Control";
			// 
			// buttonLoadControlSettings
			// 
			this.imageResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.imageResetButton.Location = new System.Drawing.Point(140, 240);
			this.imageResetButton.Name = "buttonLoadControlSettings";
			this.imageResetButton.Size = new System.Drawing.Size(140, 23);
			this.imageResetButton.TabIndex = 2;
			this.imageResetButton.Text = "Load initial settings";
			this.imageResetButton.UseVisualStyleBackColor = true;
			this.imageResetButton.Click += new System.EventHandler(this.LoadSettingsFromImage);
			// 
			// buttonSaveControlSettings
			// 
			this.imageApplyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.imageApplyButton.Location = new System.Drawing.Point(7, 240);
			this.imageApplyButton.Name = "buttonSaveControlSettings";
			this.imageApplyButton.Size = new System.Drawing.Size(127, 23);
			this.imageApplyButton.TabIndex = 0;
			this.imageApplyButton.Text = "Save as initial settings";
			this.helpToolTip.SetToolTip(this.imageApplyButton, "Save as initial camera settings");
			this.imageApplyButton.UseVisualStyleBackColor = true;
			this.imageApplyButton.Click += new System.EventHandler(this.SaveSettingsToProject);
			// 
			// flowLayoutPanelSettingsControl
			// 
			this.cameraFlowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.cameraFlowPanel.BackColor = System.Drawing.SystemColors.Window;
			this.cameraFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.cameraFlowPanel.Location = new System.Drawing.Point(3, 3);
			this.cameraFlowPanel.Margin = new System.Windows.Forms.Padding(0);
			this.cameraFlowPanel.Name = "flowLayoutPanelSettingsControl";
			this.cameraFlowPanel.Size = new System.Drawing.Size(278, 234);
			this.cameraFlowPanel.TabIndex = 1;
			// 
			// tabPageSettingsSetup
			// 
			this.mainTab.BackColor = System.Drawing.SystemColors.Window;
			this.mainTab.Controls.Add(this.cameraPanel);
			this.mainTab.Location = new System.Drawing.Point(4, 22);
			this.mainTab.Name = "tabPageSettingsSetup";
			this.mainTab.Padding = new System.Windows.Forms.Padding(3);
			this.mainTab.Size = new System.Drawing.Size(284, 269);
			this.mainTab.TabIndex = 1;
			this.mainTab.Text = "Setup";
			// 
			// flowLayoutPanelSettingsSetup
			// 
			this.cameraPanel.BackColor = System.Drawing.SystemColors.Window;
			this.cameraPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cameraPanel.Location = new System.Drawing.Point(3, 3);
			this.cameraPanel.Name = "flowLayoutPanelSettingsSetup";
			this.cameraPanel.Size = new System.Drawing.Size(278, 263);
			this.cameraPanel.TabIndex = 1;
			// 
			// tabPageAutoRamp
			// 
			this.connectionTab.BackColor = System.Drawing.SystemColors.Window;
			this.connectionTab.Controls.Add(this.followPlanCheckBox);
			this.connectionTab.Controls.Add(this.keepAliveCheckBox);
			this.connectionTab.Location = new System.Drawing.Point(4, 22);
			this.connectionTab.Name = "tabPageAutoRamp";
			this.connectionTab.Size = new System.Drawing.Size(284, 269);
			this.connectionTab.TabIndex = 10;
			this.connectionTab.Text = "AutoRamp";
			// 
			// checkBoxFollowAutoRampScript
			// 
			this.followPlanCheckBox.AutoSize = true;
			this.followPlanCheckBox.Location = new System.Drawing.Point(116, 4);
			this.followPlanCheckBox.Name = "checkBoxFollowAutoRampScript";
			this.followPlanCheckBox.Size = new System.Drawing.Size(163, 17);
			this.followPlanCheckBox.TabIndex = 1;
			this.followPlanCheckBox.Text = "Follow AutoRamp TEV Script";
			this.followPlanCheckBox.UseVisualStyleBackColor = true;
			this.followPlanCheckBox.CheckedChanged += new System.EventHandler(this.OnFollowPlanChanged);
			// 
			// checkBoxAutoRampActive
			// 
			this.keepAliveCheckBox.AutoSize = true;
			this.keepAliveCheckBox.Location = new System.Drawing.Point(7, 4);
			this.keepAliveCheckBox.Name = "checkBoxAutoRampActive";
			this.keepAliveCheckBox.Size = new System.Drawing.Size(106, 17);
			this.keepAliveCheckBox.TabIndex = 0;
			this.keepAliveCheckBox.Text = "Auto ramping on ";
			this.helpToolTip.SetToolTip(this.keepAliveCheckBox, "Automatically adjust settings to maintain a luminance value");
			this.keepAliveCheckBox.UseVisualStyleBackColor = true;
			this.keepAliveCheckBox.CheckedChanged += new System.EventHandler(this.checkBoxAutoRampActive_CheckedChanged);
			// 
			// tabPageAutoRampInterval
			// 
			this.imageTab.BackColor = System.Drawing.SystemColors.Window;
			this.imageTab.Location = new System.Drawing.Point(4, 22);
			this.imageTab.Margin = new System.Windows.Forms.Padding(0);
			this.imageTab.Name = "tabPageAutoRampInterval";
			this.imageTab.Size = new System.Drawing.Size(284, 269);
			this.imageTab.TabIndex = 12;
			this.imageTab.Text = "Ramper";
			// 
			// tabPageDolly
			// 
			this.dollyTab.BackColor = System.Drawing.SystemColors.Window;
			this.dollyTab.Controls.Add(this.dollyCheckBox);
			this.dollyTab.Location = new System.Drawing.Point(4, 22);
			this.dollyTab.Name = "tabPageDolly";
			this.dollyTab.Size = new System.Drawing.Size(284, 269);
			this.dollyTab.TabIndex = 11;
			this.dollyTab.Text = "Dolly";
			// 
			// checkBoxDollyActive
			// 
			this.dollyCheckBox.AutoSize = true;
			this.dollyCheckBox.Location = new System.Drawing.Point(4, 3);
			this.dollyCheckBox.Name = "checkBoxDollyActive";
			this.dollyCheckBox.Size = new System.Drawing.Size(107, 17);
			this.dollyCheckBox.TabIndex = 0;
			this.dollyCheckBox.Text = "Dolly stepping on";
			this.helpToolTip.SetToolTip(this.dollyCheckBox, "Dolly stepping on during time-lapse");
			this.dollyCheckBox.UseVisualStyleBackColor = true;
			this.dollyCheckBox.CheckedChanged += new System.EventHandler(this.SetMx2DollyActive);
			// 
			// tabPagePanTilt
			// 
			this.jpegTab.Controls.Add(this.jpegSmallCheckBox);
			this.jpegTab.Location = new System.Drawing.Point(4, 22);
			this.jpegTab.Name = "tabPagePanTilt";
			this.jpegTab.Size = new System.Drawing.Size(284, 269);
			this.jpegTab.TabIndex = 13;
			this.jpegTab.Text = "Pan/Tilt";
			this.jpegTab.UseVisualStyleBackColor = true;
			// 
			// checkBoxPanTiltActive
			// 
			this.jpegSmallCheckBox.AutoSize = true;
			this.jpegSmallCheckBox.Location = new System.Drawing.Point(4, 3);
			this.jpegSmallCheckBox.Name = "checkBoxPanTiltActive";
			this.jpegSmallCheckBox.Size = new System.Drawing.Size(79, 17);
			this.jpegSmallCheckBox.TabIndex = 0;
			this.jpegSmallCheckBox.Text = "Pan/Tilt on";
			this.helpToolTip.SetToolTip(this.jpegSmallCheckBox, "Enagage Pan/Tilt movement during time-lapse");
			this.jpegSmallCheckBox.UseVisualStyleBackColor = true;
			this.jpegSmallCheckBox.CheckedChanged += new System.EventHandler(this.SetPanTiltOn);
			// 
			// comboBoxCamerasConnected
			// 
			this.cameraListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cameraListBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.cameraListBox.FormattingEnabled = true;
			this.cameraListBox.Location = new System.Drawing.Point(3, 3);
			this.cameraListBox.Name = "comboBoxCamerasConnected";
			this.cameraListBox.Size = new System.Drawing.Size(272, 109);
			this.cameraListBox.TabIndex = 5;
			this.cameraListBox.SelectedIndexChanged += new System.EventHandler(this.OnModelChanged);
			// 
			// menuStrip
			// 
			this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.trayShowMenuItem,
            this.openMenuItem,
            this.editMenuItem});
			this.mainMenu.Location = new System.Drawing.Point(0, 0);
			this.mainMenu.Name = "menuStrip";
			this.mainMenu.Size = new System.Drawing.Size(1008, 24);
			this.mainMenu.TabIndex = 14;
			this.mainMenu.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewProjectMenu,
            this.OpenProjectMenu,
            this.SaveProjectMenu,
            this.fileSeparator,
            this.SaveProjectAsMenu,
            this.CloseProjectMenu,
            this.helpSeparator,
            this.RecentProjectsMenu,
            this.aboutSeparator,
            this.logMenuItem,
            this.logSeparator,
            this.ExitMenu});
			this.fileMenuItem.Name = "fileToolStripMenuItem";
			this.fileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N) 
            | System.Windows.Forms.Keys.Control)));
			this.fileMenuItem.Size = new System.Drawing.Size(56, 20);
			this.fileMenuItem.Text = "&Project";
			this.fileMenuItem.DropDownOpening += new System.EventHandler(this.UpdateMenuState);
			// 
			// newToolStripMenuItem
			// 
			this.NewProjectMenu.Name = "newToolStripMenuItem";
			this.NewProjectMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.NewProjectMenu.Size = new System.Drawing.Size(261, 22);
			this.NewProjectMenu.Text = "&New Project";
			this.NewProjectMenu.Click += new System.EventHandler(this.OnSaveProjectClick);
			// 
			// loadToolStripMenuItem
			// 
			this.OpenProjectMenu.Name = "loadToolStripMenuItem";
			this.OpenProjectMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
			this.OpenProjectMenu.Size = new System.Drawing.Size(261, 22);
			this.OpenProjectMenu.Text = "&Load Project";
			this.OpenProjectMenu.Click += new System.EventHandler(this.OnOpenProjectClick);
			// 
			// closeToolStripMenuItem
			// 
			this.SaveProjectMenu.Name = "closeToolStripMenuItem";
			this.SaveProjectMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
			this.SaveProjectMenu.Size = new System.Drawing.Size(261, 22);
			this.SaveProjectMenu.Text = "Close Project";
			this.SaveProjectMenu.Click += new System.EventHandler(this.OnNewProjectClick);
			// 
			// toolStripSeparator1
			// 
			this.fileSeparator.Name = "toolStripSeparator1";
			this.fileSeparator.Size = new System.Drawing.Size(258, 6);
			// 
			// saveToolStripMenuItem
			// 
			this.SaveProjectAsMenu.Name = "saveToolStripMenuItem";
			this.SaveProjectAsMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.SaveProjectAsMenu.Size = new System.Drawing.Size(261, 22);
			this.SaveProjectAsMenu.Text = "&Save Project";
			this.SaveProjectAsMenu.Click += new System.EventHandler(this.OnSaveClick);
			// 
			// saveAsToolStripMenuItem
			// 
			this.CloseProjectMenu.Name = "saveAsToolStripMenuItem";
			this.CloseProjectMenu.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
			this.CloseProjectMenu.Size = new System.Drawing.Size(261, 22);
			this.CloseProjectMenu.Text = "Save &As";
			this.CloseProjectMenu.Click += new System.EventHandler(this.OnSaveAsClick);
			// 
			// toolStripSeparator2
			// 
			this.helpSeparator.Name = "toolStripSeparator2";
			this.helpSeparator.Size = new System.Drawing.Size(258, 6);
			// 
			// recentProjectsToolStripMenuItem
			// 
			this.RecentProjectsMenu.Name = "recentProjectsToolStripMenuItem";
			this.RecentProjectsMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.P)));
			this.RecentProjectsMenu.Size = new System.Drawing.Size(261, 22);
			this.RecentProjectsMenu.Text = "Recent Projects...";
			this.RecentProjectsMenu.DropDownOpening += new System.EventHandler(this.BuildRecentProjectsMenu);
			// 
			// toolStripSeparator3
			// 
			this.aboutSeparator.Name = "toolStripSeparator3";
			this.aboutSeparator.Size = new System.Drawing.Size(258, 6);
			// 
			// projectSettingsToolStripMenuItem
			// 
			this.logMenuItem.Name = "projectSettingsToolStripMenuItem";
			this.logMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Alt) 
            | System.Windows.Forms.Keys.K)));
			this.logMenuItem.Size = new System.Drawing.Size(261, 22);
			this.logMenuItem.Text = "Project Settings...";
			this.logMenuItem.Click += new System.EventHandler(this.projectSettingsToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.logSeparator.Name = "toolStripSeparator4";
			this.logSeparator.Size = new System.Drawing.Size(258, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.ExitMenu.Name = "exitToolStripMenuItem";
			this.ExitMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
			this.ExitMenu.Size = new System.Drawing.Size(261, 22);
			this.ExitMenu.Text = "E&xit";
			this.ExitMenu.Click += new System.EventHandler(this.OnExitClick);
			// 
			// cameraToolStripMenuItem
			// 
			this.trayShowMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.trayExitMenuItem,
            this.viewMenuItem});
			this.trayShowMenuItem.Name = "cameraToolStripMenuItem";
			this.trayShowMenuItem.Size = new System.Drawing.Size(60, 20);
			this.trayShowMenuItem.Text = "Camera";
			// 
			// profileToolStripMenuItem
			// 
			this.trayExitMenuItem.Name = "profileToolStripMenuItem";
			this.trayExitMenuItem.Size = new System.Drawing.Size(108, 22);
			this.trayExitMenuItem.Text = "Profile";
			this.trayExitMenuItem.Click += new System.EventHandler(this.userProfileToolStripMenuItem_Click);
			// 
			// groupToolStripMenuItem
			// 
			this.viewMenuItem.Name = "groupToolStripMenuItem";
			this.viewMenuItem.Size = new System.Drawing.Size(108, 22);
			this.viewMenuItem.Text = "Group";
			this.viewMenuItem.Click += new System.EventHandler(this.OnApiGroupChanged);
			// 
			// toolsToolStripMenuItem
			// 
			this.openMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveMenuItem,
            this.reconnectMenuItem,
            this.verboseMenuItem,
            this.helpMenuEntry,
            this.aboutMenuEntry,
            this.timerMenuItem});
			this.openMenuItem.Name = "toolsToolStripMenuItem";
			this.openMenuItem.Size = new System.Drawing.Size(48, 20);
			this.openMenuItem.Text = "&Tools";
			// 
			// optionsToolStripMenuItem
			// 
			this.saveMenuItem.Name = "optionsToolStripMenuItem";
			this.saveMenuItem.Size = new System.Drawing.Size(268, 22);
			this.saveMenuItem.Text = "&Options";
			this.saveMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// autoRampTestToolStripMenuItem
			// 
			this.reconnectMenuItem.Name = "autoRampTestToolStripMenuItem";
			this.reconnectMenuItem.Size = new System.Drawing.Size(268, 22);
			this.reconnectMenuItem.Text = "AutoRampTest";
			this.reconnectMenuItem.Click += new System.EventHandler(this.OnEmptyHandler);
			// 
			// resizeToolStripMenuItem
			// 
			this.verboseMenuItem.Name = "resizeToolStripMenuItem";
			this.verboseMenuItem.Size = new System.Drawing.Size(268, 22);
			this.verboseMenuItem.Text = "Resize";
			this.verboseMenuItem.Click += new System.EventHandler(this.OnResetSizeClick);
			// 
			// imageLogFstopsToolStripMenuItem
			// 
			this.helpMenuEntry.Name = "imageLogFstopsToolStripMenuItem";
			this.helpMenuEntry.Size = new System.Drawing.Size(268, 22);
			this.helpMenuEntry.Text = "ImageLog f-stops";
			this.helpMenuEntry.Click += new System.EventHandler(this.imageLogFstopsToolStripMenuItem_Click);
			// 
			// loadImageLogToolStripMenuItem
			// 
			this.aboutMenuEntry.Name = "loadImageLogToolStripMenuItem";
			this.aboutMenuEntry.Size = new System.Drawing.Size(268, 22);
			this.aboutMenuEntry.Text = "Load Historical Data from ImageLog ";
			this.aboutMenuEntry.Click += new System.EventHandler(this.LoadImageLogSession);
			// 
			// saveLogFilesToolStripMenuItem
			// 
			this.timerMenuItem.Name = "saveLogFilesToolStripMenuItem";
			this.timerMenuItem.Size = new System.Drawing.Size(268, 22);
			this.timerMenuItem.Text = "Save Log Files";
			this.timerMenuItem.Click += new System.EventHandler(this.OnClosedSaveLogs);
			// 
			// helpToolStripMenuItem
			// 
			this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cameraMenuItem,
            this.optionsMenuItem,
            this.cameraSeparator,
            this.disconnectAllMenuItem,
            this.connectAllMenuItem,
            this.connectSeparator,
            this.toolsMenuItem});
			this.editMenuItem.Name = "helpToolStripMenuItem";
			this.editMenuItem.Size = new System.Drawing.Size(44, 20);
			this.editMenuItem.Text = "Help";
			// 
			// productLicenseToolStripMenuItem
			// 
			this.cameraMenuItem.Name = "productLicenseToolStripMenuItem";
			this.cameraMenuItem.Size = new System.Drawing.Size(161, 22);
			this.cameraMenuItem.Text = "Product License";
			this.cameraMenuItem.Click += new System.EventHandler(this.productLicenseToolStripMenuItem_Click);
			// 
			// trialLicenseToolStripMenuItem
			// 
			this.optionsMenuItem.Name = "trialLicenseToolStripMenuItem";
			this.optionsMenuItem.Size = new System.Drawing.Size(161, 22);
			this.optionsMenuItem.Text = "Trial License";
			this.optionsMenuItem.Click += new System.EventHandler(this.trialLicenseToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.cameraSeparator.Name = "toolStripSeparator5";
			this.cameraSeparator.Size = new System.Drawing.Size(158, 6);
			// 
			// visitWebsiteToolStripMenuItem
			// 
			this.disconnectAllMenuItem.Name = "visitWebsiteToolStripMenuItem";
			this.disconnectAllMenuItem.Size = new System.Drawing.Size(161, 22);
			this.disconnectAllMenuItem.Text = "Visit Website";
			this.disconnectAllMenuItem.Click += new System.EventHandler(this.OnOpenWebsiteClick);
			// 
			// contactSupportToolStripMenuItem
			// 
			this.connectAllMenuItem.Name = "contactSupportToolStripMenuItem";
			this.connectAllMenuItem.Size = new System.Drawing.Size(161, 22);
			this.connectAllMenuItem.Text = "Contact Support";
			this.connectAllMenuItem.Click += new System.EventHandler(this.OnOpenSupportClick);
			// 
			// toolStripSeparator6
			// 
			this.connectSeparator.Name = "toolStripSeparator6";
			this.connectSeparator.Size = new System.Drawing.Size(158, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.toolsMenuItem.Name = "aboutToolStripMenuItem";
			this.toolsMenuItem.Size = new System.Drawing.Size(161, 22);
			this.toolsMenuItem.Text = "About...";
			this.toolsMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// openFileDialog1
			// 
			this.OpenProjectDialog.FileName = "openFileDialog1";
			// 
			// buttonStartTimelapse
			// 
			this.clearLogButton.Location = new System.Drawing.Point(6, 15);
			this.clearLogButton.Name = "buttonStartTimelapse";
			this.clearLogButton.Size = new System.Drawing.Size(54, 23);
			this.clearLogButton.TabIndex = 16;
			this.clearLogButton.Text = "Start";
			this.clearLogButton.UseVisualStyleBackColor = true;
			this.clearLogButton.Click += new System.EventHandler(this.CameraSet);
			// 
			// numericUpDownIntervalSeconds
			// 
			this.intervalNumeric.DecimalPlaces = 2;
			this.intervalNumeric.Location = new System.Drawing.Point(34, 65);
			this.intervalNumeric.Maximum = new decimal(new int[] {
            6099,
            0,
            0,
            131072});
			this.intervalNumeric.Name = "numericUpDownIntervalSeconds";
			this.intervalNumeric.Size = new System.Drawing.Size(50, 20);
			this.intervalNumeric.TabIndex = 17;
			this.intervalNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.intervalNumeric.Value = new decimal(new int[] {
            60,
            0,
            0,
            65536});
			this.intervalNumeric.ValueChanged += new System.EventHandler(this.OnTimerValueChanged);
			// 
			// buttonStopTimelapse
			// 
			this.browseButton.Enabled = false;
			this.browseButton.Location = new System.Drawing.Point(66, 15);
			this.browseButton.Name = "buttonStopTimelapse";
			this.browseButton.Size = new System.Drawing.Size(63, 23);
			this.browseButton.TabIndex = 18;
			this.browseButton.Text = "Stop";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new System.EventHandler(this.OnStopTimelapseClicked);
			// 
			// statusStripMain
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar,
            this.statusLabel,
            this.cameraMenu,
            this.gpsStatusLabel,
            this.batteryStatusLabel,
            this.cameraCountStatusLabel,
            this.infoStatus,
            this.debugStatus});
			this.statusStrip.Location = new System.Drawing.Point(0, 538);
			this.statusStrip.Name = "statusStripMain";
			this.statusStrip.Size = new System.Drawing.Size(1008, 24);
			this.statusStrip.TabIndex = 19;
			this.statusStrip.Text = "statusStrip1";
			// 
			// toolStripProgressBar
			// 
			this.progressBar.Name = "toolStripProgressBar";
			this.progressBar.Size = new System.Drawing.Size(100, 18);
			// 
			// labelTime
			// 
			this.statusLabel.Name = "labelTime";
			this.statusLabel.Size = new System.Drawing.Size(34, 19);
			this.statusLabel.Text = "Time";
			// 
			// toolStripDropDownButtonCameras
			// 
			this.cameraMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cameraMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsDropDownItem});
			this.cameraMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonCameras.Image")));
			this.cameraMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cameraMenu.Name = "toolStripDropDownButtonCameras";
			this.cameraMenu.Size = new System.Drawing.Size(29, 22);
			this.cameraMenu.Text = "toolStripDropDownButton1";
			this.cameraMenu.ToolTipText = "Select Camera";
			// 
			// toolStripMenuItem1
			// 
			this.toolsDropDownItem.Name = "toolStripMenuItem1";
			this.toolsDropDownItem.Size = new System.Drawing.Size(196, 22);
			this.toolsDropDownItem.Text = "No cameras connected";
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
			this.batteryStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.batteryStatusLabel.Name = "captureInfo";
			this.batteryStatusLabel.Size = new System.Drawing.Size(142, 19);
			this.batteryStatusLabel.Text = "0 Busy, 0/0 Downloading";
			this.batteryStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// taskInfo
			// 
			this.cameraCountStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.cameraCountStatusLabel.Name = "taskInfo";
			this.cameraCountStatusLabel.Size = new System.Drawing.Size(49, 19);
			this.cameraCountStatusLabel.Text = "0 Tasks";
			// 
			// apiError
			// 
			this.infoStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.infoStatus.ForeColor = System.Drawing.Color.Red;
			this.infoStatus.Name = "apiError";
			this.infoStatus.Size = new System.Drawing.Size(52, 19);
			this.infoStatus.Text = "apiError";
			// 
			// apiMessage
			// 
			this.debugStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.debugStatus.ForeColor = System.Drawing.Color.DarkGreen;
			this.debugStatus.Name = "apiMessage";
			this.debugStatus.Size = new System.Drawing.Size(73, 19);
			this.debugStatus.Text = "apiMessage";
			// 
			// myTimer
			// 
			this.uiTimer.Enabled = true;
			this.uiTimer.Interval = 1000;
			this.uiTimer.Tick += new System.EventHandler(this.myTimer_Tick);
			// 
			// contextMenuStrip1
			// 
			this.trayContextMenu.Name = "contextMenuStrip1";
			this.trayContextMenu.Size = new System.Drawing.Size(61, 4);
			// 
			// groupBoxCameras
			// 
			this.exposureGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.exposureGroupBox.Controls.Add(this.exposureTabControl);
			this.exposureGroupBox.Location = new System.Drawing.Point(0, 0);
			this.exposureGroupBox.Name = "groupBoxCameras";
			this.exposureGroupBox.Size = new System.Drawing.Size(298, 193);
			this.exposureGroupBox.TabIndex = 25;
			this.exposureGroupBox.TabStop = false;
			this.exposureGroupBox.Text = "Cameras";
			// 
			// tabControl1
			// 
			this.exposureTabControl.Controls.Add(this.rampTab);
			this.exposureTabControl.Controls.Add(this.scriptTab);
			this.exposureTabControl.Controls.Add(this.autoExposureTab);
			this.exposureTabControl.Controls.Add(this.manualExposureTab);
			this.exposureTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.exposureTabControl.Location = new System.Drawing.Point(3, 16);
			this.exposureTabControl.Name = "tabControl1";
			this.exposureTabControl.SelectedIndex = 0;
			this.exposureTabControl.Size = new System.Drawing.Size(292, 174);
			this.exposureTabControl.TabIndex = 0;
			this.exposureTabControl.TabStop = false;
			// 
			// tabPageSelected
			// 
			this.rampTab.BackColor = System.Drawing.Color.White;
			this.rampTab.Controls.Add(this.previewLeftPanel);
			this.rampTab.Location = new System.Drawing.Point(4, 22);
			this.rampTab.Name = "tabPageSelected";
			this.rampTab.Size = new System.Drawing.Size(284, 148);
			this.rampTab.TabIndex = 2;
			this.rampTab.Text = "Shutter";
			this.rampTab.UseVisualStyleBackColor = true;
			// 
			// panelCameraShutter
			// 
			this.previewLeftPanel.BackColor = System.Drawing.SystemColors.Window;
			this.previewLeftPanel.Controls.Add(this.startButton);
			this.previewLeftPanel.Controls.Add(this.rampModeGroupBox);
			this.previewLeftPanel.Controls.Add(this.rampApplyButton);
			this.previewLeftPanel.Controls.Add(this.cameraTotalLabel);
			this.previewLeftPanel.Controls.Add(this.testShotButton);
			this.previewLeftPanel.Controls.Add(this.planStatusLabel);
			this.previewLeftPanel.Controls.Add(this.elapsedLabel);
			this.previewLeftPanel.Controls.Add(this.addCameraButton);
			this.previewLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewLeftPanel.Location = new System.Drawing.Point(0, 0);
			this.previewLeftPanel.Name = "panelCameraShutter";
			this.previewLeftPanel.Size = new System.Drawing.Size(284, 148);
			this.previewLeftPanel.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.rampModeGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.rampModeGroupBox.Controls.Add(this.checkBoxUseExtBulbControl);
			this.rampModeGroupBox.Controls.Add(this.rampCurveRadio);
			this.rampModeGroupBox.Controls.Add(this.targetLuminanceLabel);
			this.rampModeGroupBox.Controls.Add(this.targetLuminanceNumeric);
			this.rampModeGroupBox.Controls.Add(this.luminanceOffRadio);
			this.rampModeGroupBox.Controls.Add(this.luminanceAutoRadio);
			this.rampModeGroupBox.Controls.Add(this.luminanceManualRadio);
			this.rampModeGroupBox.Controls.Add(this.rampManualRadio);
			this.rampModeGroupBox.Controls.Add(this.rampStepLabel);
			this.rampModeGroupBox.Controls.Add(this.rampStepNumeric);
			this.rampModeGroupBox.Controls.Add(this.rampAutoRadio);
			this.rampModeGroupBox.Controls.Add(this.rampTargetLabel);
			this.rampModeGroupBox.Controls.Add(this.rampTargetNumeric);
			this.rampModeGroupBox.Controls.Add(this.rampOffRadio);
			this.rampModeGroupBox.Controls.Add(this.rampLinearRadio);
			this.rampModeGroupBox.Location = new System.Drawing.Point(95, 3);
			this.rampModeGroupBox.Name = "groupBox2";
			this.rampModeGroupBox.Size = new System.Drawing.Size(186, 123);
			this.rampModeGroupBox.TabIndex = 10;
			this.rampModeGroupBox.TabStop = false;
			this.rampModeGroupBox.Text = "Shutter Action";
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
			this.rampCurveRadio.AutoSize = true;
			this.rampCurveRadio.Location = new System.Drawing.Point(85, 100);
			this.rampCurveRadio.Name = "radioButtonReleaseWB";
			this.rampCurveRadio.Size = new System.Drawing.Size(43, 17);
			this.rampCurveRadio.TabIndex = 8;
			this.rampCurveRadio.Text = "WB";
			this.helpToolTip.SetToolTip(this.rampCurveRadio, "Custom white balance bracketing (Pro version)");
			this.rampCurveRadio.UseVisualStyleBackColor = true;
			this.rampCurveRadio.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// label1
			// 
			this.targetLuminanceLabel.AutoSize = true;
			this.targetLuminanceLabel.Location = new System.Drawing.Point(147, 80);
			this.targetLuminanceLabel.Name = "label1";
			this.targetLuminanceLabel.Size = new System.Drawing.Size(24, 13);
			this.targetLuminanceLabel.TabIndex = 13;
			this.targetLuminanceLabel.Text = "sec";
			// 
			// numericUpDownLiveDuration
			// 
			this.targetLuminanceNumeric.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.targetLuminanceNumeric.Location = new System.Drawing.Point(104, 78);
			this.targetLuminanceNumeric.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
			this.targetLuminanceNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.targetLuminanceNumeric.Name = "numericUpDownLiveDuration";
			this.targetLuminanceNumeric.Size = new System.Drawing.Size(40, 20);
			this.targetLuminanceNumeric.TabIndex = 12;
			this.targetLuminanceNumeric.TabStop = false;
			this.targetLuminanceNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.targetLuminanceNumeric.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.targetLuminanceNumeric.ValueChanged += new System.EventHandler(this.OnLiveViewDurationChanged);
			// 
			// radioButtonReleaseLiveCapture
			// 
			this.luminanceOffRadio.AutoSize = true;
			this.luminanceOffRadio.Location = new System.Drawing.Point(7, 78);
			this.luminanceOffRadio.Name = "radioButtonReleaseLiveCapture";
			this.luminanceOffRadio.Size = new System.Drawing.Size(99, 17);
			this.luminanceOffRadio.TabIndex = 11;
			this.luminanceOffRadio.Text = "Live capture for";
			this.helpToolTip.SetToolTip(this.luminanceOffRadio, "Capture images from live view");
			this.luminanceOffRadio.UseVisualStyleBackColor = true;
			this.luminanceOffRadio.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// radioButtonReleaseHDR
			// 
			this.luminanceAutoRadio.AutoSize = true;
			this.luminanceAutoRadio.Location = new System.Drawing.Point(131, 100);
			this.luminanceAutoRadio.Name = "radioButtonReleaseHDR";
			this.luminanceAutoRadio.Size = new System.Drawing.Size(49, 17);
			this.luminanceAutoRadio.TabIndex = 10;
			this.luminanceAutoRadio.Text = "HDR";
			this.helpToolTip.SetToolTip(this.luminanceAutoRadio, "Custom high dynamic range bracketing, no bulb mode & no AutoRamp (Pro version)");
			this.luminanceAutoRadio.UseVisualStyleBackColor = true;
			this.luminanceAutoRadio.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// radioButtonReleaseExpBracket
			// 
			this.luminanceManualRadio.AutoSize = true;
			this.luminanceManualRadio.Location = new System.Drawing.Point(6, 100);
			this.luminanceManualRadio.Name = "radioButtonReleaseExpBracket";
			this.luminanceManualRadio.Size = new System.Drawing.Size(82, 17);
			this.luminanceManualRadio.TabIndex = 9;
			this.luminanceManualRadio.Text = "Exp bracket";
			this.helpToolTip.SetToolTip(this.luminanceManualRadio, "Custom exposure bracketing (Pro version)");
			this.luminanceManualRadio.UseVisualStyleBackColor = true;
			this.luminanceManualRadio.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// radioButtonReleaseAutoBracket
			// 
			this.rampManualRadio.AutoSize = true;
			this.rampManualRadio.Location = new System.Drawing.Point(111, 15);
			this.rampManualRadio.Name = "radioButtonReleaseAutoBracket";
			this.rampManualRadio.Size = new System.Drawing.Size(46, 17);
			this.rampManualRadio.TabIndex = 7;
			this.rampManualRadio.Text = "AEB";
			this.helpToolTip.SetToolTip(this.rampManualRadio, "Camera Auto Exposure Bracketing");
			this.rampManualRadio.UseVisualStyleBackColor = true;
			this.rampManualRadio.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// label4
			// 
			this.rampStepLabel.AutoSize = true;
			this.rampStepLabel.Location = new System.Drawing.Point(147, 58);
			this.rampStepLabel.Name = "label4";
			this.rampStepLabel.Size = new System.Drawing.Size(24, 13);
			this.rampStepLabel.TabIndex = 6;
			this.rampStepLabel.Text = "sec";
			// 
			// numericUpDownHoldDuration
			// 
			this.rampStepNumeric.Location = new System.Drawing.Point(104, 56);
			this.rampStepNumeric.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.rampStepNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.rampStepNumeric.Name = "numericUpDownHoldDuration";
			this.rampStepNumeric.Size = new System.Drawing.Size(40, 20);
			this.rampStepNumeric.TabIndex = 5;
			this.rampStepNumeric.TabStop = false;
			this.rampStepNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.rampStepNumeric.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.rampStepNumeric.ValueChanged += new System.EventHandler(this.OnContinuousDurationChanged);
			// 
			// radioButtonReleaseContinuous
			// 
			this.rampAutoRadio.AutoSize = true;
			this.rampAutoRadio.Location = new System.Drawing.Point(7, 56);
			this.rampAutoRadio.Name = "radioButtonReleaseContinuous";
			this.rampAutoRadio.Size = new System.Drawing.Size(96, 17);
			this.rampAutoRadio.TabIndex = 4;
			this.rampAutoRadio.Text = "Continuous for ";
			this.helpToolTip.SetToolTip(this.rampAutoRadio, "Camera continuous shooting");
			this.rampAutoRadio.UseVisualStyleBackColor = true;
			this.rampAutoRadio.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// label3
			// 
			this.rampTargetLabel.AutoSize = true;
			this.rampTargetLabel.Location = new System.Drawing.Point(113, 36);
			this.rampTargetLabel.Name = "label3";
			this.rampTargetLabel.Size = new System.Drawing.Size(24, 13);
			this.rampTargetLabel.TabIndex = 3;
			this.rampTargetLabel.Text = "sec";
			// 
			// numericUpDownBulbDuration
			// 
			this.rampTargetNumeric.DecimalPlaces = 3;
			this.rampTargetNumeric.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.rampTargetNumeric.Location = new System.Drawing.Point(50, 34);
			this.rampTargetNumeric.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.rampTargetNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
			this.rampTargetNumeric.Name = "numericUpDownBulbDuration";
			this.rampTargetNumeric.Size = new System.Drawing.Size(61, 20);
			this.rampTargetNumeric.TabIndex = 4;
			this.rampTargetNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.rampTargetNumeric.Value = new decimal(new int[] {
            5000,
            0,
            0,
            196608});
			this.rampTargetNumeric.ValueChanged += new System.EventHandler(this.OnBulbDurationChanged);
			// 
			// radioButtonReleaseBulb
			// 
			this.rampOffRadio.AutoSize = true;
			this.rampOffRadio.Location = new System.Drawing.Point(7, 34);
			this.rampOffRadio.Name = "radioButtonReleaseBulb";
			this.rampOffRadio.Size = new System.Drawing.Size(49, 17);
			this.rampOffRadio.TabIndex = 3;
			this.rampOffRadio.TabStop = true;
			this.rampOffRadio.Text = "Bulb ";
			this.helpToolTip.SetToolTip(this.rampOffRadio, "Hold shutter open");
			this.rampOffRadio.UseVisualStyleBackColor = true;
			this.rampOffRadio.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// radioButtonReleaseSingle
			// 
			this.rampLinearRadio.AutoSize = true;
			this.rampLinearRadio.Checked = true;
			this.rampLinearRadio.Location = new System.Drawing.Point(7, 15);
			this.rampLinearRadio.Name = "radioButtonReleaseSingle";
			this.rampLinearRadio.Size = new System.Drawing.Size(91, 17);
			this.rampLinearRadio.TabIndex = 1;
			this.rampLinearRadio.TabStop = true;
			this.rampLinearRadio.Text = "Single release";
			this.helpToolTip.SetToolTip(this.rampLinearRadio, "Single shutter press");
			this.rampLinearRadio.UseVisualStyleBackColor = true;
			this.rampLinearRadio.CheckedChanged += new System.EventHandler(this.OnShutterActionChanged);
			// 
			// buttonReleaseStop
			// 
			this.rampApplyButton.Location = new System.Drawing.Point(7, 58);
			this.rampApplyButton.Name = "buttonReleaseStop";
			this.rampApplyButton.Size = new System.Drawing.Size(75, 23);
			this.rampApplyButton.TabIndex = 6;
			this.rampApplyButton.Text = "Stop";
			this.rampApplyButton.UseVisualStyleBackColor = true;
			this.rampApplyButton.Click += new System.EventHandler(this.OnCloseLiveClick);
			// 
			// labelAvailableShots
			// 
			this.cameraTotalLabel.AutoSize = true;
			this.cameraTotalLabel.BackColor = System.Drawing.Color.Transparent;
			this.cameraTotalLabel.Location = new System.Drawing.Point(202, 129);
			this.cameraTotalLabel.Name = "labelAvailableShots";
			this.cameraTotalLabel.Size = new System.Drawing.Size(79, 13);
			this.cameraTotalLabel.TabIndex = 13;
			this.cameraTotalLabel.Text = "Shots available";
			// 
			// labelBatteryStatus
			// 
			this.planStatusLabel.AutoSize = true;
			this.planStatusLabel.BackColor = System.Drawing.Color.Transparent;
			this.planStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.planStatusLabel.Location = new System.Drawing.Point(4, 129);
			this.planStatusLabel.Name = "labelBatteryStatus";
			this.planStatusLabel.Size = new System.Drawing.Size(71, 13);
			this.planStatusLabel.TabIndex = 9;
			this.planStatusLabel.Text = "Battery status";
			// 
			// captureTime
			// 
			this.elapsedLabel.AutoSize = true;
			this.elapsedLabel.BackColor = System.Drawing.Color.Transparent;
			this.elapsedLabel.Location = new System.Drawing.Point(4, 113);
			this.elapsedLabel.Name = "captureTime";
			this.elapsedLabel.Size = new System.Drawing.Size(66, 13);
			this.elapsedLabel.TabIndex = 12;
			this.elapsedLabel.Text = "Capture time";
			// 
			// tabPageTimelapse
			// 
			this.scriptTab.BackColor = System.Drawing.Color.White;
			this.scriptTab.Controls.Add(this.previewRightPanel);
			this.scriptTab.Location = new System.Drawing.Point(4, 22);
			this.scriptTab.Name = "tabPageTimelapse";
			this.scriptTab.Size = new System.Drawing.Size(284, 148);
			this.scriptTab.TabIndex = 3;
			this.scriptTab.Text = "Timelapse";
			this.scriptTab.UseVisualStyleBackColor = true;
			// 
			// panelCameraTimelapse
			// 
			this.previewRightPanel.BackColor = System.Drawing.SystemColors.Window;
			this.previewRightPanel.Controls.Add(this.jpegApplyButton);
			this.previewRightPanel.Controls.Add(this.jpegQualityLabel);
			this.previewRightPanel.Controls.Add(this.latitudeLabel);
			this.previewRightPanel.Controls.Add(this.rampOptionsGroupBox);
			this.previewRightPanel.Controls.Add(this.rampPlanGroupBox);
			this.previewRightPanel.Controls.Add(this.planGroupBox);
			this.previewRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewRightPanel.Location = new System.Drawing.Point(0, 0);
			this.previewRightPanel.Name = "panelCameraTimelapse";
			this.previewRightPanel.Size = new System.Drawing.Size(284, 148);
			this.previewRightPanel.TabIndex = 0;
			// 
			// buttonMasterSlave
			// 
			this.jpegApplyButton.Location = new System.Drawing.Point(157, 118);
			this.jpegApplyButton.Name = "buttonMasterSlave";
			this.jpegApplyButton.Size = new System.Drawing.Size(37, 23);
			this.jpegApplyButton.TabIndex = 33;
			this.jpegApplyButton.Text = "M/S";
			this.helpToolTip.SetToolTip(this.jpegApplyButton, "Master/Slave Intervalometer");
			this.jpegApplyButton.UseVisualStyleBackColor = true;
			this.jpegApplyButton.Click += new System.EventHandler(this.OnMasterSettingsClick);
			// 
			// labelMasterSlave
			// 
			this.jpegQualityLabel.AutoSize = true;
			this.jpegQualityLabel.Location = new System.Drawing.Point(194, 123);
			this.jpegQualityLabel.Name = "labelMasterSlave";
			this.jpegQualityLabel.Size = new System.Drawing.Size(75, 13);
			this.jpegQualityLabel.TabIndex = 32;
			this.jpegQualityLabel.Text = "Slave/Phidget";
			// 
			// labelTimeLapseTiming
			// 
			this.latitudeLabel.AutoSize = true;
			this.latitudeLabel.Location = new System.Drawing.Point(1, 131);
			this.latitudeLabel.Name = "labelTimeLapseTiming";
			this.latitudeLabel.Size = new System.Drawing.Size(85, 13);
			this.latitudeLabel.TabIndex = 31;
			this.latitudeLabel.Text = "Timelapse timing";
			// 
			// groupBoxProgram
			// 
			this.rampOptionsGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.rampOptionsGroupBox.Controls.Add(this.luminanceMeterButton);
			this.rampOptionsGroupBox.Controls.Add(this.planAddButton);
			this.rampOptionsGroupBox.Controls.Add(this.planRemoveButton);
			this.rampOptionsGroupBox.Controls.Add(this.planEditButton);
			this.rampOptionsGroupBox.Location = new System.Drawing.Point(4, 4);
			this.rampOptionsGroupBox.Name = "groupBoxProgram";
			this.rampOptionsGroupBox.Size = new System.Drawing.Size(147, 75);
			this.rampOptionsGroupBox.TabIndex = 29;
			this.rampOptionsGroupBox.TabStop = false;
			this.rampOptionsGroupBox.Text = "Program";
			// 
			// buttonProgramResume
			// 
			this.luminanceMeterButton.Location = new System.Drawing.Point(67, 42);
			this.luminanceMeterButton.Name = "buttonProgramResume";
			this.luminanceMeterButton.Size = new System.Drawing.Size(63, 23);
			this.luminanceMeterButton.TabIndex = 3;
			this.luminanceMeterButton.Text = "Resume";
			this.luminanceMeterButton.UseVisualStyleBackColor = true;
			this.luminanceMeterButton.Click += new System.EventHandler(this.OnTimelapseBegin);
			// 
			// buttonProgramPause
			// 
			this.planAddButton.Location = new System.Drawing.Point(7, 42);
			this.planAddButton.Name = "buttonProgramPause";
			this.planAddButton.Size = new System.Drawing.Size(54, 23);
			this.planAddButton.TabIndex = 2;
			this.planAddButton.Text = "Pause";
			this.planAddButton.UseVisualStyleBackColor = true;
			this.planAddButton.Click += new System.EventHandler(this.OnTimelapseStop);
			// 
			// buttonProgramEnd
			// 
			this.planRemoveButton.Location = new System.Drawing.Point(78, 16);
			this.planRemoveButton.Name = "buttonProgramEnd";
			this.planRemoveButton.Size = new System.Drawing.Size(40, 23);
			this.planRemoveButton.TabIndex = 1;
			this.planRemoveButton.Text = "End";
			this.planRemoveButton.UseVisualStyleBackColor = true;
			this.planRemoveButton.Click += new System.EventHandler(this.OnProgramStart);
			// 
			// buttonProgramBegin
			// 
			this.planEditButton.Location = new System.Drawing.Point(7, 16);
			this.planEditButton.Name = "buttonProgramBegin";
			this.planEditButton.Size = new System.Drawing.Size(54, 23);
			this.planEditButton.TabIndex = 0;
			this.planEditButton.Text = "Begin";
			this.planEditButton.UseVisualStyleBackColor = true;
			this.planEditButton.Click += new System.EventHandler(this.OnStartTimelapse);
			// 
			// groupBoxManual
			// 
			this.rampPlanGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.rampPlanGroupBox.Controls.Add(this.clearLogButton);
			this.rampPlanGroupBox.Controls.Add(this.browseButton);
			this.rampPlanGroupBox.Location = new System.Drawing.Point(5, 82);
			this.rampPlanGroupBox.Name = "groupBoxManual";
			this.rampPlanGroupBox.Size = new System.Drawing.Size(146, 45);
			this.rampPlanGroupBox.TabIndex = 30;
			this.rampPlanGroupBox.TabStop = false;
			this.rampPlanGroupBox.Text = "Manual";
			// 
			// groupBoxInterval
			// 
			this.planGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.planGroupBox.Controls.Add(this.longitudeLabel);
			this.planGroupBox.Controls.Add(this.intervalNumeric);
			this.planGroupBox.Controls.Add(this.altitudeLabel);
			this.planGroupBox.Controls.Add(this.timezoneLabel);
			this.planGroupBox.Controls.Add(this.offsetLabel);
			this.planGroupBox.Controls.Add(this.latitudeNumeric);
			this.planGroupBox.Controls.Add(this.hoursUpDown);
			this.planGroupBox.Location = new System.Drawing.Point(157, 4);
			this.planGroupBox.Name = "groupBoxInterval";
			this.planGroupBox.Size = new System.Drawing.Size(99, 108);
			this.planGroupBox.TabIndex = 0;
			this.planGroupBox.TabStop = false;
			this.planGroupBox.Text = "Interval";
			// 
			// label7
			// 
			this.longitudeLabel.AutoSize = true;
			this.longitudeLabel.Location = new System.Drawing.Point(6, 21);
			this.longitudeLabel.Name = "label7";
			this.longitudeLabel.Size = new System.Drawing.Size(23, 13);
			this.longitudeLabel.TabIndex = 23;
			this.longitudeLabel.Text = "HH";
			// 
			// label6
			// 
			this.altitudeLabel.AutoSize = true;
			this.altitudeLabel.Location = new System.Drawing.Point(6, 44);
			this.altitudeLabel.Name = "label6";
			this.altitudeLabel.Size = new System.Drawing.Size(25, 13);
			this.altitudeLabel.TabIndex = 22;
			this.altitudeLabel.Text = "MM";
			// 
			// label5
			// 
			this.timezoneLabel.AutoSize = true;
			this.timezoneLabel.Location = new System.Drawing.Point(8, 67);
			this.timezoneLabel.Name = "label5";
			this.timezoneLabel.Size = new System.Drawing.Size(21, 13);
			this.timezoneLabel.TabIndex = 21;
			this.timezoneLabel.Text = "SS";
			// 
			// labelIntervalTimeSpan
			// 
			this.offsetLabel.AutoSize = true;
			this.offsetLabel.Location = new System.Drawing.Point(8, 89);
			this.offsetLabel.Name = "labelIntervalTimeSpan";
			this.offsetLabel.Size = new System.Drawing.Size(76, 13);
			this.offsetLabel.TabIndex = 20;
			this.offsetLabel.Text = "HH:MM:SS.00";
			// 
			// numericUpDownIntervalMinutes
			// 
			this.latitudeNumeric.Location = new System.Drawing.Point(34, 42);
			this.latitudeNumeric.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.latitudeNumeric.Name = "numericUpDownIntervalMinutes";
			this.latitudeNumeric.Size = new System.Drawing.Size(37, 20);
			this.latitudeNumeric.TabIndex = 19;
			this.latitudeNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.latitudeNumeric.ValueChanged += new System.EventHandler(this.OnTimerValueChanged);
			// 
			// numericUpDownIntervalHours
			// 
			this.hoursUpDown.Location = new System.Drawing.Point(34, 19);
			this.hoursUpDown.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.hoursUpDown.Name = "numericUpDownIntervalHours";
			this.hoursUpDown.Size = new System.Drawing.Size(37, 20);
			this.hoursUpDown.TabIndex = 18;
			this.hoursUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.hoursUpDown.ValueChanged += new System.EventHandler(this.OnTimerValueChanged);
			// 
			// tabPageConnected
			// 
			this.autoExposureTab.BackColor = System.Drawing.Color.White;
			this.autoExposureTab.Controls.Add(this.previewTopPanel);
			this.autoExposureTab.Location = new System.Drawing.Point(4, 22);
			this.autoExposureTab.Name = "tabPageConnected";
			this.autoExposureTab.Padding = new System.Windows.Forms.Padding(3);
			this.autoExposureTab.Size = new System.Drawing.Size(284, 148);
			this.autoExposureTab.TabIndex = 1;
			this.autoExposureTab.Text = "Connected";
			this.autoExposureTab.UseVisualStyleBackColor = true;
			this.autoExposureTab.Enter += new System.EventHandler(this.OnNoOp);
			// 
			// panelCameraConnected
			// 
			this.previewTopPanel.BackColor = System.Drawing.SystemColors.Window;
			this.previewTopPanel.Controls.Add(this.luminanceApplyButton);
			this.previewTopPanel.Controls.Add(this.cameraListBox);
			this.previewTopPanel.Controls.Add(this.stopButton);
			this.previewTopPanel.Controls.Add(this.luminanceResetButton);
			this.previewTopPanel.Controls.Add(this.refreshButton);
			this.previewTopPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewTopPanel.Location = new System.Drawing.Point(3, 3);
			this.previewTopPanel.Name = "panelCameraConnected";
			this.previewTopPanel.Size = new System.Drawing.Size(278, 142);
			this.previewTopPanel.TabIndex = 0;
			// 
			// buttonDisengage
			// 
			this.luminanceApplyButton.Location = new System.Drawing.Point(123, 116);
			this.luminanceApplyButton.Name = "buttonDisengage";
			this.luminanceApplyButton.Size = new System.Drawing.Size(71, 23);
			this.luminanceApplyButton.TabIndex = 8;
			this.luminanceApplyButton.Text = "Disengage";
			this.helpToolTip.SetToolTip(this.luminanceApplyButton, "Disengage from timelapse");
			this.luminanceApplyButton.UseVisualStyleBackColor = true;
			this.luminanceApplyButton.Click += new System.EventHandler(this.OnCameraReset);
			// 
			// buttonEngage
			// 
			this.luminanceResetButton.Location = new System.Drawing.Point(63, 116);
			this.luminanceResetButton.Name = "buttonEngage";
			this.luminanceResetButton.Size = new System.Drawing.Size(54, 23);
			this.luminanceResetButton.TabIndex = 7;
			this.luminanceResetButton.Text = "Engage";
			this.helpToolTip.SetToolTip(this.luminanceResetButton, "Engage in timelapse");
			this.luminanceResetButton.UseVisualStyleBackColor = true;
			this.luminanceResetButton.Click += new System.EventHandler(this.OnCameraDisconnect);
			// 
			// tabPageTethered
			// 
			this.manualExposureTab.BackColor = System.Drawing.Color.White;
			this.manualExposureTab.Controls.Add(this.previewBottomPanel);
			this.manualExposureTab.Location = new System.Drawing.Point(4, 22);
			this.manualExposureTab.Name = "tabPageTethered";
			this.manualExposureTab.Padding = new System.Windows.Forms.Padding(3);
			this.manualExposureTab.Size = new System.Drawing.Size(284, 148);
			this.manualExposureTab.TabIndex = 0;
			this.manualExposureTab.Text = "Tethered";
			this.manualExposureTab.UseVisualStyleBackColor = true;
			// 
			// panelCameraTethered
			// 
			this.previewBottomPanel.BackColor = System.Drawing.SystemColors.Window;
			this.previewBottomPanel.Controls.Add(this.cameraComboBox);
			this.previewBottomPanel.Controls.Add(this.connectButton);
			this.previewBottomPanel.Controls.Add(this.disconnectButton);
			this.previewBottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewBottomPanel.Location = new System.Drawing.Point(3, 3);
			this.previewBottomPanel.Name = "panelCameraTethered";
			this.previewBottomPanel.Size = new System.Drawing.Size(278, 142);
			this.previewBottomPanel.TabIndex = 0;
			// 
			// splitContainerMain
			// 
			this.mainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.mainSplitContainer.Location = new System.Drawing.Point(0, 24);
			this.mainSplitContainer.Name = "splitContainerMain";
			// 
			// splitContainerMain.Panel1
			// 
			this.mainSplitContainer.Panel1.Controls.Add(this.previewSplitContainer);
			this.mainSplitContainer.Panel1MinSize = 300;
			// 
			// splitContainerMain.Panel2
			// 
			this.mainSplitContainer.Panel2.Controls.Add(this.cameraGroupBox);
			this.mainSplitContainer.Size = new System.Drawing.Size(1008, 514);
			this.mainSplitContainer.SplitterDistance = 300;
			this.mainSplitContainer.TabIndex = 26;
			// 
			// splitContainerMainLeft
			// 
			this.previewSplitContainer.BackColor = System.Drawing.SystemColors.Window;
			this.previewSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.previewSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.previewSplitContainer.Name = "splitContainerMainLeft";
			this.previewSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerMainLeft.Panel1
			// 
			this.previewSplitContainer.Panel1.Controls.Add(this.exposureGroupBox);
			this.previewSplitContainer.Panel1MinSize = 190;
			// 
			// splitContainerMainLeft.Panel2
			// 
			this.previewSplitContainer.Panel2.Controls.Add(this.timelapseGroupBox);
			this.previewSplitContainer.Size = new System.Drawing.Size(298, 512);
			this.previewSplitContainer.SplitterDistance = 194;
			this.previewSplitContainer.TabIndex = 0;
			// 
			// uiTimerStatusStrip
			// 
			this.frameTimer.Enabled = true;
			this.frameTimer.Tick += new System.EventHandler(this.OnNextImageClicked);
			// 
			// backgroundWorkerCapture
			// 
			this.backgroundWorker.WorkerSupportsCancellation = true;
			this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.UploadInBackground);
			this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnUploadCompleted);
			// 
			// backgroundWorkerTimelapse
			// 
			this.imageWorker.WorkerReportsProgress = true;
			this.imageWorker.WorkerSupportsCancellation = true;
			this.imageWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerTimelapse_DoWork);
			this.imageWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnLoadProgressChanged);
			this.imageWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLoadImageLogCompleted);
			// 
			// backgroundWorkerMonitorProperties
			// 
			this.jpegWorker.WorkerSupportsCancellation = true;
			this.jpegWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerProperties_DoWork);
			this.jpegWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnShutterSyncCompleted);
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
			this.Controls.Add(this.mainSplitContainer);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.mainMenu);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(1024, 600);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form1";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ForwardKeyDown);
			this.cameraGroupBox.ResumeLayout(false);
			this.cameraGroupBox.PerformLayout();
			this.bottomStatusStrip.ResumeLayout(false);
			this.bottomStatusStrip.PerformLayout();
			this.detailsTabControl.ResumeLayout(false);
			this.eventsTab.ResumeLayout(false);
			this.MainLayoutPanel.ResumeLayout(false);
			this.BottomPanel.ResumeLayout(false);
			this.BottomPanel.PerformLayout();
			this.RightSidePanel.ResumeLayout(false);
			this.RightSidePanel.PerformLayout();
			this.PreviewHost.ResumeLayout(false);
			this.PreviewHost.PerformLayout();
			this.histogramPanel2.ResumeLayout(false);
			this.histogramPanel2.PerformLayout();
			this.advancedTab.ResumeLayout(false);
			this.SecondLayoutPanel.ResumeLayout(false);
			this.SecondTopPanel.ResumeLayout(false);
			this.scheduleGroupBox.ResumeLayout(false);
			this.scheduleGroupBox.PerformLayout();
			this.scriptGroupBox.ResumeLayout(false);
			this.scriptGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.maxIsoNumeric)).EndInit();
			this.driveGroupBox.ResumeLayout(false);
			this.driveGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.minIsoNumeric)).EndInit();
			this.rampGroupBox.ResumeLayout(false);
			this.rampGroupBox.PerformLayout();
			this.PreviewHostB.ResumeLayout(false);
			this.PreviewHostB.PerformLayout();
			this.BottomPanelB.ResumeLayout(false);
			this.BottomPanelB.PerformLayout();
			this.RightSidePanelB.ResumeLayout(false);
			this.RightSidePanelB.PerformLayout();
			this.flashPanel.ResumeLayout(false);
			this.flashPanel.PerformLayout();
			this.previewTab.ResumeLayout(false);
			this.monoPanel.ResumeLayout(false);
			this.monoPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.brightnessTrackBar)).EndInit();
			this.overlayPanel.ResumeLayout(false);
			this.levelPanel.ResumeLayout(false);
			this.levelPanel.PerformLayout();
			this.guidesPanel.ResumeLayout(false);
			this.guidesPanel.PerformLayout();
			this.exposurePanel.ResumeLayout(false);
			this.exposurePanel.PerformLayout();
			this.autoRampTab.ResumeLayout(false);
			this.autoRampTab.PerformLayout();
			this.detailsTab.ResumeLayout(false);
			this.detailsTab.PerformLayout();
			this.tabPageStorageDebug.ResumeLayout(false);
			this.tabPageStorageDebug.PerformLayout();
			this.settingsPanelTab.ResumeLayout(false);
			this.settingsLeftPanel.ResumeLayout(false);
			this.settingsBottomPanel.ResumeLayout(false);
			this.settingsBottomPanel.PerformLayout();
			this.settingsMiddlePanel.ResumeLayout(false);
			this.settingsMiddlePanel.PerformLayout();
			this.settingsSidePanel.ResumeLayout(false);
			this.unitsGroupBox.ResumeLayout(false);
			this.unitsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timerDelayNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.delayNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.retryNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeoutNumeric)).EndInit();
			this.networkGroupBox.ResumeLayout(false);
			this.networkGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.portNumeric)).EndInit();
			this.languageGroupBox.ResumeLayout(false);
			this.languageGroupBox.PerformLayout();
			this.settingsRightPanel.ResumeLayout(false);
			this.settingsRightPanel.PerformLayout();
			this.timelapseGroupBox.ResumeLayout(false);
			this.controlTabs.ResumeLayout(false);
			this.settingsTab.ResumeLayout(false);
			this.mainTab.ResumeLayout(false);
			this.connectionTab.ResumeLayout(false);
			this.connectionTab.PerformLayout();
			this.dollyTab.ResumeLayout(false);
			this.dollyTab.PerformLayout();
			this.jpegTab.ResumeLayout(false);
			this.jpegTab.PerformLayout();
			this.mainMenu.ResumeLayout(false);
			this.mainMenu.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.intervalNumeric)).EndInit();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.exposureGroupBox.ResumeLayout(false);
			this.exposureTabControl.ResumeLayout(false);
			this.rampTab.ResumeLayout(false);
			this.previewLeftPanel.ResumeLayout(false);
			this.previewLeftPanel.PerformLayout();
			this.rampModeGroupBox.ResumeLayout(false);
			this.rampModeGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.targetLuminanceNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rampStepNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rampTargetNumeric)).EndInit();
			this.scriptTab.ResumeLayout(false);
			this.previewRightPanel.ResumeLayout(false);
			this.previewRightPanel.PerformLayout();
			this.rampOptionsGroupBox.ResumeLayout(false);
			this.rampPlanGroupBox.ResumeLayout(false);
			this.planGroupBox.ResumeLayout(false);
			this.planGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.latitudeNumeric)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hoursUpDown)).EndInit();
			this.autoExposureTab.ResumeLayout(false);
			this.previewTopPanel.ResumeLayout(false);
			this.manualExposureTab.ResumeLayout(false);
			this.previewBottomPanel.ResumeLayout(false);
			this.mainSplitContainer.Panel1.ResumeLayout(false);
			this.mainSplitContainer.Panel2.ResumeLayout(false);
			this.mainSplitContainer.ResumeLayout(false);
			this.previewSplitContainer.Panel1.ResumeLayout(false);
			this.previewSplitContainer.Panel2.ResumeLayout(false);
			this.previewSplitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
