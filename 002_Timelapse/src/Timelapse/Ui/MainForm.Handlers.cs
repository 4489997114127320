/*
 * Event handlers and helpers for the main window. They save the project, apply options, start and
 * schedule the timelapse, run live view, handle the shutter and ramp check boxes, debug storage,
 * load camera settings, draw previews and graphs, and run two background workers. Most of them
 * read the shared project, AppOptions and the ImageList of DisplayItem cameras, then end in
 * updateControl so the buttons follow the project's Mode. While code writes to controls it sets
 * updatingControls, and the check-box handlers return early while the flag is set. Work started
 * off the window's thread reaches the cameras only through BeginInvoke(ResetAll). The 1 s
 * myTimer_Tick drains PendingLogs one upload at a time on backgroundWorkerCapture.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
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

    public partial class MainForm
    {
        #region Project

        /// <summary>Saves the project where it was opened from, or asks where when it is new.</summary>
        private bool confirmSaveProject()
        {
            // Asks the user through ConfirmSaveChanges and returns false only for Cancel. A Yes
            // (saved), a No (discarded) or an unchanged project all let the caller go on.
            return ConfirmSaveChanges(true) != DialogResult.Cancel;
        }

        /// <summary>
        /// Works like ConfirmSaveChanges, except that a closing form skips the question and saves
        /// at once. A null or unchanged project returns No without writing anything.
        /// </summary>
        private DialogResult confirmSaveProject(bool promptToSave, bool formClosing)
        {
            if (project == null || !project.changed)
                return DialogResult.No;
            // The answer is chosen in this order: a closing form forces Yes, then promptToSave
            // asks the user, and otherwise Yes saves without asking. For example, formClosing
            // false and promptToSave false give Yes and a save.
            DialogResult result = formClosing ? DialogResult.Yes : (promptToSave ? PromptSaveChanges() : DialogResult.Yes);
            if (result == DialogResult.Yes)
                saveProject(project.PathName);
            return result;
        }

        /// <summary>
        /// Returns No when there is nothing to save, so callers handle it like a declined save.
        /// Only Cancel should stop the caller.
        /// </summary>
        private DialogResult ConfirmSaveChanges(bool promptToSave)
        {
            if (project == null || !project.changed)
                return DialogResult.No;
            DialogResult result = promptToSave ? PromptSaveChanges() : DialogResult.Yes;
            // A new project may have an empty PathName. SaveProjectFile then opens a save dialog
            // instead of writing.
            if (result == DialogResult.Yes)
                SaveProjectFile(project.PathName);
            return result;
        }

        /// <summary>
        /// Passes the path on unchanged, so an empty path still leads to the save dialog.
        /// </summary>
        private void saveProject(string pathName)
        {
            SaveProjectFile(pathName);
        }

        /// <summary>
        /// Writes the project; without a path the user chooses one. Returns false when nothing was
        /// written.
        /// </summary>
        private bool SaveProjectFile(string pathName)
        {
            // A null or empty path means the project has no file yet, so the user picks one.
            // Cancelling the dialog returns false and leaves project.changed set.
            if (String.IsNullOrEmpty(pathName))
            {
                SaveFileDialog dialog = new SaveFileDialog();
                // The filter and default extension come from the Project type, so the dialog lists
                // project files and adds the extension when the user types none.
                dialog.Filter = TordeVex.Project.projectFileNameFilter;
                dialog.DefaultExt = TordeVex.Project.defaultProjectFileNameExtension;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                pathName = dialog.FileName;
            }
            try
            {
                // Saved under a new name, the project takes that name and folder.
                TordeVex.Project.Save(project, pathName, pathName != project.PathName);
                // Cleared only after Save returns without throwing. A failed write leaves the
                // project marked changed, so a later save prompt still appears.
                project.changed = false;
                // Adds the saved path to the main options' list of remembered files.
                AppOptions.mainOpts.AddToMemoryList(pathName);
                AppendLogSafely(string.Format("Saved project {0}", pathName));
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the write is shown with its message, and the caller gets
                // false.
                MessageBox.Show(ex.Message, ValsaRo.Properties.Resources.ProjectFileIOError);
                return false;
            }
        }

        /// <summary>Asks before quitting while cameras are connected; Cancel keeps the program open.</summary>
        private DialogResult promptSettingsChangedBeforeExit(bool prompt)
        {
            // isClosing is raised before the check so other handlers can see that the window is
            // going away. It is lowered again only when the quit is refused.
            isClosing = true;
            // Only a project outside Edit mode blocks quitting, and only when the caller asks for
            // a prompt and the PromptToEndTimelapse option is on.
            if (prompt && project != null && project.Mode != TordeVex.Project.ProjectMode.Edit && AppOptions.mainOpts.PromptToEndTimelapse)
            {
                MessageBox.Show("Please end timelapse before quitting", executingAssembly.GetName().Name);
                isClosing = false;
                return DialogResult.Cancel;
            }
            // Runs in this order: options are written first, then the helpers are shut down, and
            // the camera API is ended last.
            SaveOptionsFile();
            ShutdownHelpers();
            EndCameraApi();
            return DialogResult.OK;
        }

        /// <summary>
        /// The cameras are disconnected and the queue ends its worker first, then the SDK is
        /// released, which closes what is open.
        /// </summary>
        private void EndCameraApi()
        {
            // Idle cameras are disconnected while the camera manager still exists. The manager is
            // disposed next, and the SDK is released last.
            DisconnectIdleCameras();
            cameraManager.Dispose();
            CameraSet2.ReleaseSdk();
        }

        private bool promptFollowPlanSlaveModeWarning()
        {
            return ConfirmFollowPlan();
        }

        /// <summary>Shows the open project's settings in the window.</summary>
        private void updateProjectControls()
        {
            // Every later line reads the project, so nothing is shown without one.
            if (project == null) return;
            // The timer takes its interval from the capture settings, so a changed interval
            // reaches the timer through this call.
            project.timelapseTimer.IntervalTimeSpan = project.Capture.timelapseInterval;
            // The setup's multiple-camera flag is overwritten from the application options on
            // every call rather than kept from the project.
            project.Setup.allowMultipleCameras = AppOptions.mainOpts.AllowMultipleCameras;
            UpdateTimerDisplay();
            // The plan's fields show the project's ramper values; updatingControls keeps their handlers still.
            updatingControls = true;
            // A stored value outside a field's Minimum to Maximum range makes the Value setter
            // throw ArgumentOutOfRangeException. The exception is swallowed, so that field and the
            // fields after it keep their old values.
            try
            {
                numericUpDownSceneEVDaylight.Value = (decimal)project.Ramper.SceneEVDaylight;
                numericUpDownSceneEVNight.Value = (decimal)project.Ramper.SceneEVNight;
                numericUpDownScriptEVSpeed.Value = (decimal)project.Ramper.ScriptEVSpeed;
                numericUpDownScriptEVPeriod.Value = (decimal)project.Ramper.ScriptEVPeriod;
                numericUpDownScriptEVCenter.Value = (decimal)project.Ramper.ScriptEVCenter;
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            // Lowered after the try, so the flag is reset even when a value was rejected.
            updatingControls = false;
            // The status window, the shutter sequences and each settings panel get this same
            // project object, so edits made through them change this project directly.
            StatusWindowHost.Project = project;
            StatusWindowHost.CameraLocation = AppOptions.camLocationOpts.CurrentLocation;
            // The bracketing sequences are set through the CameraShutter type name rather than on
            // one camera's shutter.
            CameraShutter.exposureBracketSequence = project.Shutter.exposureBracketing;
            CameraShutter.whiteBalanceSequence = project.Shutter.whitebalanceBracketing;
            CameraShutter.hdrSequence = project.Shutter.hdrBracketing;
            rampPlan.project = project;
            rampPlan.options = AppOptions;
            rampSettings.AppOptions = AppOptions;
            rampSettings.Project = project;
            dollyPanel.Opts = AppOptions;
            dollyPanel.Project = project;
            luminanceSettings.Opts = AppOptions;
            luminanceSettings.Project = project;
            apiSettings.Opts = AppOptions.dollyOpts;
            apiSettings.Project = project;
            scriptSettings.Opts = AppOptions.panTiltOpts;
            scriptSettings.Project = project;
            // The AutoRamp Plan tab shows the project's program.
            ProgramTracker.LoadSession(AppOptions, project, project.Program, project.Ramper, SelectedImage == null ? null : SelectedImage.Device);
            // Binds each camera to the project's timer. Removing the handler before adding it
            // keeps a single subscription per camera when this method runs again, because delegate
            // removal matches by target and method.
            foreach (DisplayItem item in ImageList)
            {
                item.Device.timelapse = project.timelapseTimer;
                project.timelapseTimer.TickElapsed -= new global::Events.TimelapseScheduler.TimelapseTickHandler(item.Device.OnTimelapseTick);
                project.timelapseTimer.TickElapsed += new global::Events.TimelapseScheduler.TimelapseTickHandler(item.Device.OnTimelapseTick);
            }
            // Uses the same remove-then-add, so OnTimelapseIdle runs once per slice however often
            // the controls are refreshed.
            project.timelapseTimer.SliceElapsed -= new global::Events.TimelapseScheduler.TimelapseTickHandler(OnTimelapseIdle);
            project.timelapseTimer.SliceElapsed += new global::Events.TimelapseScheduler.TimelapseTickHandler(OnTimelapseIdle);
            // These are plain assignments, not +=, so each call replaces the previous session
            // callbacks instead of stacking them.
            project.Capture.OnBeginNewSession = new CaptureSettings.SimpleDelegate(BeginNewSession);
            project.Capture.OnBeginNewSessionRequested = new CaptureSettings.SimpleDelegate(CreateSessionFolder);
            // The window title is the assembly name, a dash, then the project's file name.
            Text = string.Format("{0} - {1}", executingAssembly.GetName().Name, project.FileName);
            // Ends in updateControl so the buttons and group boxes follow the project's current
            // Mode.
            updateControl();
        }

        private void UpdateDialogSettings()
        {
            updateProjectControls();
        }

        private void projectSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each tab edits a clone of its settings, so Cancel leaves the project untouched. Only
            // OK copies the edited clones back.
            AutoRampUi.OptionsDialog dialog = new AutoRampUi.OptionsDialog();
            dialog.Text = "Project Settings";
            CaptureSettingsPanel capture = new CaptureSettingsPanel();
            capture.Settings = (CaptureSettings)project.Capture.Clone();
            IntervalSettingsPanel interval = new IntervalSettingsPanel();
            interval.Settings = (IntervalSettings)project.IntervalSettings.Clone();
            PreviewSettingsPanel preview = new PreviewSettingsPanel();
            preview.Settings = (PreviewSettings)project.Preview.Clone();
            SetupSettingsPanel setup = new SetupSettingsPanel();
            setup.Settings = (SetupSettings)project.Setup.Clone();
            ShutterSettingsPanel shutter = new ShutterSettingsPanel();
            shutter.Settings = (ShutterSettings)project.Shutter.Clone();
            // The program and ramper clones are made once and handed to both panels, so each panel
            // works on the same objects the other edits.
            ProgramSettings programSettings = (ProgramSettings)project.Program.Clone();
            RamperSettings ramperSettings = (RamperSettings)project.Ramper.Clone();
            ProgramSettingsPanel program = new ProgramSettingsPanel();
            program.opts = AppOptions;
            program.project = project;
            program.ramperSettings = ramperSettings;
            program.Settings = programSettings;
            RamperSettingsPanel ramper = new RamperSettingsPanel();
            ramper.opts = AppOptions;
            ramper.project = project;
            ramper.programSettings = programSettings;
            ramper.Settings = ramperSettings;
            LuminanceSettingsPanel luminance = new LuminanceSettingsPanel();
            luminance.Settings = (LuminanceSettings)project.Luminance.Clone();
            MX2DollySettingsPanel dolly = new MX2DollySettingsPanel();
            dolly.Opts = AppOptions;
            dolly.Project = project;
            dolly.Settings = (MX2DollySettings)project.Mx2DollySettings.Clone();
            dialog.AddTab("Capture", capture.Panel);
            dialog.AddTab("Interval", interval.Panel);
            dialog.AddTab("Preview", preview.Panel);
            dialog.AddTab("Setup", setup.Panel);
            dialog.AddTab("Shutter", shutter.Panel);
            dialog.AddTab("Program", program.Panel);
            dialog.AddTab("Ramper", ramper.Panel);
            dialog.AddTab("Luminance", luminance.Panel);
            // The dolly tab is the dolly panel's first child control, cast to Panel.
            dialog.AddTab("Dolly", dolly.Controls[0] as Panel);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Whole settings objects are replaced. That is why updateProjectControls runs
                // afterwards to rebind the timer, the panels and the session callbacks to the new
                // objects.
                project.Capture = capture.Settings;
                project.IntervalSettings = interval.Settings;
                project.Preview = preview.Settings;
                project.Setup = setup.Settings;
                project.Shutter = shutter.Settings;
                project.Program = program.Settings;
                project.Ramper = ramper.Settings;
                project.Luminance = luminance.Settings;
                project.Mx2DollySettings = dolly.Settings;
                // The preview limits take effect at once on the session history and on the frame
                // timer, not only after a reload.
                SessionHistory.MaximumImageCount = project.Preview.MaximumImageCount;
                frameTimer.Interval = project.Preview.FrameInterval;
                project.changed = true;
                updateProjectControls();
            }
        }

        #endregion

        #region Options

        /// <summary>Puts the loaded options into effect in the window and the camera layer.</summary>
        private void ApplyOptions()
        {
            // These values are pushed from the option objects into the camera layer, so a changed
            // option needs another call here before cameras see it.
            CameraProfile.AFModeIsWriteable = AppOptions.featureOpts.AFModeIsWriteable;
            CameraProfile.InitializeSaveTo = AppOptions.featureOpts.InitializeSaveTo;
            // Set on the Project type, so the connection limit holds for any project, not just the
            // open one.
            TordeVex.Project.MaxiumNumberOfConnections = AppOptions.mainOpts.MaximumNumberOfCameras;
            StatusWindowHost.CameraLocation = AppOptions.camLocationOpts.CurrentLocation;
            // rampPlan and tabPageDolly may still be null when this runs. Their settings are then
            // skipped, and a later call applies them.
            if (rampPlan != null)
                rampPlan.EnableAutoRampHDR = AppOptions.autorampOpts.EnableAutoRampHDR;
            if (tabPageDolly != null)
            {
                // Tabs are hidden by removing them from their TabControl and shown by adding them
                // back.
                ShowTab(tabControlMain, tabPageDolly, AppOptions.featureOpts.ShowDollyControls);
                ShowTab(tabControlMain, tabPagePanTilt, AppOptions.featureOpts.ShowPanTiltControls);
                ShowTab(tabControlProperties, tabPageStorageDebug, AppOptions.mainOpts.ShowDebuggingPanels);
                ShowTab(tabControlProperties, tabPagePropertiesDebug, AppOptions.mainOpts.ShowDebuggingPanels);
            }
        }

        private static void ShowTab(TabControl tabs, TabPage tab, bool show)
        {
            // Adds or removes only when the state differs, so repeated calls change nothing. A
            // re-added tab goes to the end of the tab list rather than back to its earlier place.
            if (show && !tabs.TabPages.Contains(tab))
                tabs.TabPages.Add(tab);
            else if (!show && tabs.TabPages.Contains(tab))
                tabs.TabPages.Remove(tab);
        }

        /// <summary>The options dialog with its pages; OK keeps the changes.</summary>
        private void ShowOptions(bool firstRun)
        {
            // Only the feature and AutoRamp options are written back on OK. The pan-tilt and
            // Phidget pages get their option objects directly.
            AutoRampUi.OptionsDialog dialog = new AutoRampUi.OptionsDialog();
            PellaTo.Options options = AppOptions;
            AutoRampUi.FeatureOptionsControl features = new AutoRampUi.FeatureOptionsControl();
            features.Options = options.featureOpts;
            AutoRampUi.AutoRampOptionsControl autoRamp = new AutoRampUi.AutoRampOptionsControl();
            autoRamp.Options = options.autorampOpts;
            AutoRampUi.PanTiltOptionsControl panTilt = new AutoRampUi.PanTiltOptionsControl();
            panTilt.HostForm = this;
            panTilt.Options = options.panTiltOpts;
            PhidgetOptionsControl phidget = new PhidgetOptionsControl();
            phidget.Options = options.phidgetOpts;
            // This page gets the dialog as its parent form, while the pan-tilt page gets this
            // window as its host.
            phidget.ParentForm = dialog;
            dialog.AddTab("Features", features.Panel);
            dialog.AddTab("AutoRamp", autoRamp.Panel);
            dialog.AddTab("Pan-Tilt", panTilt.Panel);
            dialog.AddTab("Phidget", phidget.Panel);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Read back from the controls. ApplyOptions then pushes them to the camera layer
                // and the tabs, and updateControl refreshes the buttons.
                options.featureOpts = features.Options;
                options.autorampOpts = autoRamp.Options;
                ApplyOptions();
                updateControl();
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOptions(false);
        }

        #endregion

        #region Timelapse

        /// <summary>
        /// A program's images go out by e-mail and by FTP, the first one and then one in so many,
        /// as the project's notify settings ask; the 1 s timer sends the queue.
        /// </summary>
        private void NotifyProgramImage(global::CameraControls.ImageFile image)
        {
            // saveCounter and ftpCounter start at 0 and count every program image, sent or not, so
            // the intervals count frames. With interval 10, the images at counts 0, 10 and 20 are
            // sent.
            NotifySettings notify = project.Notify;
            // The interval > 0 test keeps the modulo away from division by zero. With only the
            // first-image flag set, nothing but count 0 is sent.
            if ((notify.SendFirstPreviewImage && saveCounter == 0) || (notify.SendPreviewImage && notify.SendPreviewImageInterval > 0 && saveCounter % notify.SendPreviewImageInterval == 0))
                SavePreviewImage(new FtpUploadTarget(string.Format("{0} image {1}", project.FileName, project.Program.CompletedStepCount), image.GetExposureSummary(), image.Thumbnail));
            saveCounter++;
            if ((notify.FtpFirstImage && ftpCounter == 0) || (notify.FtpImages && notify.FtpImageInterval > 0 && ftpCounter % notify.FtpImageInterval == 0))
            {
                // Uploads are queued in PendingLogs rather than sent here. myTimer_Tick starts one
                // per tick on backgroundWorkerCapture.
                FtpUploadTarget target = new FtpUploadTarget(project.FileName, true, notify.FtpUploadProjectFolder, AppOptions.communicationOpts.FtpServer);
                // With FtpPreview set and a newest preview path known, the preview file is
                // uploaded. Otherwise the image's full file is uploaded.
                target.Images.Add(notify.FtpPreview && sessionHistory.newestPreviewImagePath != null ? sessionHistory.newestPreviewImagePath : image.FullPathName);
                PendingLogs.Add(target);
            }
            ftpCounter++;
        }

        /// <summary>Checks that a timelapse can start; with prompt the reason is shown.</summary>
        private bool verifyPreparedToStartTimelapse(bool prompt)
        {
            // The checks run in order and stop at the first failure, except the camera loop. There
            // a later camera's message overwrites an earlier one, so the last failing camera is
            // reported.
            string reason = null;
            // A missing camera blocks only Autonomous mode. Master and slave modes may start with
            // no camera connected.
            if (project == null)
                reason = "No project is open";
            else if (activeCameraCount == 0 && project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Autonomous)
                reason = "No camera is connected";
            else if (project.Mode != TordeVex.Project.ProjectMode.Edit)
                reason = "A timelapse is already running";
            else if (!project.timelapseTimer.SlaveTimelapse)
            {
                // A slave's timer already listens for its master, so it counts as running.
                foreach (DisplayItem item in ImageList)
                {
                    // Live view that the start is to stop does not hold the timelapse back.
                    if (item.Device.liveView.Running && AppOptions.featureOpts.StopLiveViewForTimelapse)
                        continue;
                    // A non-null result is taken as the reason this camera cannot start.
                    string check = item.Device.CheckTimelapseSettings();
                    if (check != null) reason = check;
                }
            }
            // The return value depends only on reason. The prompt only shows that reason to the
            // user.
            if (reason != null && prompt)
                MessageBox.Show(reason, "Timelapse");
            return reason == null;
        }

        /// <summary>Starts the timelapse at the project's interval; returns why not, or null.</summary>
        private string startTimelapse()
        {
            // Checked before any state changes, so a zero interval leaves the project in Edit mode
            // with its buttons untouched.
            if (project.timelapseTimer.IntervalTimeSpan.TotalMilliseconds <= 0)
                return "The interval must be above zero";
            // Leaving Edit for Manual is what verifyPreparedToStartTimelapse and updateControl
            // treat as a running timelapse.
            project.Mode = TordeVex.Project.ProjectMode.Manual;
            // Flags that the next capture opens a new session.
            project.Capture.BeginNewSession = true;
            SetTimelapseControls(true);
            // The log thread starts before the first log line is appended and before the timer
            // runs.
            StartLogThread();
            AppendLogSafely(string.Format("Starting manual timelapse every {0}", project.timelapseTimer.IntervalTimeSpan));
            // The timer starts last, after the mode, the controls and the session flag are set, so
            // the first tick finds them in place.
            project.timelapseTimer.Start();
            updateControl();
            return null;
        }

        private void SetTimelapseControls(bool running)
        {
            // Start and Stop are always opposite, and the three interval fields lock together with
            // Start while a timelapse runs.
            buttonStartTimelapse.Enabled = !running;
            buttonStopTimelapse.Enabled = running;
            numericUpDownIntervalSeconds.Enabled = !running;
            numericUpDownIntervalMinutes.Enabled = !running;
            numericUpDownIntervalHours.Enabled = !running;
        }

        /// <summary>Arms the program: it waits for its start time, checked by the 1 s timer.</summary>
        private void WaitForProgramStart()
        {
            // Program mode in the Waiting state makes myTimer_Tick call CheckProgramSchedule every
            // second.
            project.Mode = TordeVex.Project.ProjectMode.Program;
            project.Program.CurrentState = TordeVex.ProgramSettings.State.Waiting;
            StartLogThread();
            UpdateWaitingStatus();
            updateControl();
        }

        private void UpdateWaitingStatus()
        {
            // The next start time depends on the camera's location and on the capture interval.
            DateTime start = project.Program.NextStartTime(AppOptions.camLocationOpts.CurrentLocation, project.Capture.timelapseInterval);
            string text = string.Format("Program starts {0}", start.ToString("g"));
            SetCountdownStatusSafely(text);
            // The duration shown is the start minus now, which is negative once the start time has
            // passed.
            StatusWindowHost.SetDuration(start - DateTime.Now);
        }

        /// <summary>Stops every camera's shooting; with readSettings their settings are read again.</summary>
        private void StopCameras(bool readSettings)
        {
            // Disconnected cameras are skipped. For each connected one, the shutter button goes
            // off before the release is stopped.
            foreach (DisplayItem item in ImageList)
            {
                CameraControl camera = item.Device;
                if (!camera.IsConnected()) continue;
                camera.shutterController.ShutterButtonOff(camera);
                camera.shutter.ReleaseStop(camera);
                if (readSettings)
                    ReconnectCamera(camera);
            }
        }

        private void TriggerShutter(CameraControl camera)
        {
            // A null camera is ignored. An exception from the release is reported rather than
            // thrown, so one camera's failure does not end ResetAll's loop over the others.
            if (camera == null) return;
            try
            {
                camera.shutter.ReleasePress(camera);
            }
            catch (Exception ex)
            {
                ReportException(ex.Message, ex);
            }
        }

        /// <summary>Releases the shutter of every engaged camera.</summary>
        private void ResetAll()
        {
            // Only cameras that are both connected and engaged fire. Each one goes through
            // TriggerShutter, which reports its own errors.
            foreach (DisplayItem item in ImageList)
                if (item.Device.IsConnected() && item.Device.IsEngaged())
                    TriggerShutter(item.Device);
        }

        /// <summary>An MX3 or TB3 master asks its slave for a frame.</summary>
        private void OnMasterCapture(string reason)
        {
            // BeginInvoke queues ResetAll on the window's thread and returns without waiting, so
            // this can be called from any thread.
            MasterOptions.MasterSlaveModes mode = project.MasterSettings.MasterSlaveMode;
            if (mode == MasterOptions.MasterSlaveModes.Slave_MX3 || mode == MasterOptions.MasterSlaveModes.Slave_TB3)
                BeginInvoke(new MethodInvoker(ResetAll));
        }

        /// <summary>
        /// A reply of the MX or TB3 ("b967 *OK=true lag=12") ends the external bulb of the camera
        /// that runs one; the others ignore it.
        /// </summary>
        private void OnExternalBulbResponse(string response)
        {
            // No filtering happens here: every camera's shutter controller is passed the same
            // response text.
            foreach (DisplayItem item in ImageList)
                item.Device.shutterController.OnExternalResponse(response);
        }

        /// <summary>A slave by Phidget fires its cameras when the trigger input closes.</summary>
        private void OnPhidgetInputChanged(string index)
        {
            // index arrives as text and goes through int.Parse, which throws on non-numeric text.
            // The cameras fire only when the changed input is the configured trigger index and its
            // DigiInArray entry is true.
            PhidgetOptions phidget = AppOptions.phidgetOpts;
            if (project != null && project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_Phidget
                && int.Parse(index) == phidget.TriggerInputIndex && phidget.DigiInArray[phidget.TriggerInputIndex])
                BeginInvoke(new MethodInvoker(ResetAll));
        }

        /// <summary>
        /// Applies to a running program the interval now due: ramped between the day and night
        /// intervals by the sun's elevation at the camera's location, as the plan's frames are,
        /// or else taken from the interval schedule.
        /// </summary>
        private void OnScheduleTimerElapsed(object sender, EventArgs e)
        {
            // Only a program in the Running state is adjusted. Waiting programs and manual
            // timelapses keep their interval.
            if (project == null || project.Program.CurrentState != TordeVex.ProgramSettings.State.Running)
                return;
            long ms;
            TordeVex.RamperSettings ramper = project.Ramper;
            // Ramping takes priority: the schedule is consulted only when RampInterval is off and
            // both schedule flags are set.
            if (ramper.RampInterval)
            {
                double azimuth, elevation;
                // Gets the sun's position now at the current location. Only the elevation is used.
                AppOptions.camLocationOpts.CurrentLocation.SunPosition(DateTime.Now, out azimuth, out elevation);
                // The ramper gives seconds, turned here into milliseconds. For example, 7.5 s
                // becomes 7500 ms.
                ms = (long)(1000 * ramper.IntervalSecondsAt(elevation));
            }
            else if (project.IntervalSettings.UseIntervalSchedule && project.IntervalSettings.EnableIntervalSchedule)
                ms = project.IntervalSettings.IntervalMillisecondsAtTime(DateTime.Now);
            else
                return;
            // The interval is written only when it is positive and differs from the current one,
            // so an unchanged value neither resets the timer nor logs a line every tick. The long
            // is narrowed to int for the timer.
            if (ms > 0 && (long)project.timelapseTimer.IntervalTimeSpan.TotalMilliseconds != ms)
            {
                project.timelapseTimer.NewIntervalMilliseconds = (int)ms;
                AppendLogSafely(string.Format("Interval schedule: {0} ms", ms));
            }
        }

        /// <summary>
        /// Sets the cameras' AE mode to the one the schedule asks for, by the registry or program
        /// the AutoRamp options name.
        /// </summary>
        private void checkSwitchAEModes(TordeVex.IntervalSettings.Interval.AEMode_Kind mode)
        {
            if (mode == TordeVex.IntervalSettings.Interval.AEMode_Kind.NO_CHANGE)
                return;
            // UNKNOWN falls back to desiredMode. A null or empty name leaves the cameras' mode
            // alone.
            string name = mode == TordeVex.IntervalSettings.Interval.AEMode_Kind.UNKNOWN ? desiredMode : TordeVex.IntervalSettings.Interval.AEModeName(mode);
            if (String.IsNullOrEmpty(name))
                return;
            SetDesiredMode(name);
        }

        /// <summary>Refreshes the camera list after waiting a little, while a scan is allowed.</summary>
        private void queryCameraCombo(bool force, int delayMs)
        {
            // Sleeps on the calling thread, with a negative delay treated as zero. On the UI
            // thread the window does not respond during the wait.
            System.Threading.Thread.Sleep(Math.Max(0, delayMs));
            ScanForCameras(force);
        }

        #endregion

        #region Live view

        private void startLiveView()
        {
            if (SelectedImage == null) return;
            // Shows the warning unless the user has turned it off in the main options.
            if (!AppOptions.mainOpts.DontShowLiveViewWarning)
                ShowLiveViewWarning();
            CameraControl camera = SelectedImage.Device;
            // The same interval from the field goes to both live view and the shutter, so the two
            // stay equal.
            camera.liveView.Interval = camera.shutter.LiveViewInterval = (uint)numericUpDownLiveViewInterval.Value;
            camera.StartLiveView();
        }

        private void stopLiveView()
        {
            // Stops live view on every connected camera, not only the selected one.
            foreach (DisplayItem item in ImageList)
                if (item.Device.IsConnected() && item.Device.liveView.Running)
                    item.Device.StopLiveView();
        }

        private void StopObserve()
        {
            stopLiveView();
        }

        /// <summary>
        /// Drives the lens in live view: 1 to 3 near, 0x8001 to 0x8003 far, small to large steps,
        /// repeated as many times as the step repeat count asks.
        /// </summary>
        private void takeControl(uint driveLens)
        {
            if (SelectedImage == null) return;
            CameraControl camera = SelectedImage.Device;
            // Without the count box the lens moves once. A count of 3 drives three steps of the
            // requested size.
            uint repetitions = checkBoxFocusCount.Checked ? (uint)numericUpDownFocusCount.Value : 1;
            // driveLens is passed to the controller as an int, together with the repeat count.
            camera.shutterController.LiveViewDriveLens(camera, (int)driveLens, repetitions);
        }

        private void radioButtonZoomFit_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only for the button being checked, so the event from the other button being
            // unchecked does nothing. Fit passes 1 to SetDriveMode; the 5x button passes 5.
            if (SelectedImage != null && radioButtonEvfZoomFit.Checked)
                SelectedImage.Device.SetDriveMode(1);
        }

        private void radioButtonZoom5x_CheckedChanged(object sender, EventArgs e)
        {
            if (SelectedImage != null && radioButtonEvfZoom5x.Checked)
                SelectedImage.Device.SetDriveMode(5);
        }

        private void checkBoxLiveViewAf_CheckedChanged(object sender, EventArgs e)
        {
            // Auto focus follows the check box, but only on the selected camera.
            if (SelectedImage != null)
                SelectedImage.Device.SetEvfMode(checkBoxLiveViewAf.Checked);
        }

        private void checkBoxLiveViewRecord_CheckedChanged(object sender, EventArgs e)
        {
            // Recording follows the check box, but only on the selected camera.
            if (SelectedImage != null)
                SelectedImage.Device.liveView.Recording = checkBoxLiveViewRecord.Checked;
        }

        private void numericUpDownLiveViewInterval_ValueChanged(object sender, EventArgs e)
        {
            // The same value goes to live view and the shutter, as startLiveView sets them.
            if (SelectedImage != null)
                SelectedImage.Device.liveView.Interval = SelectedImage.Device.shutter.LiveViewInterval = (uint)numericUpDownLiveViewInterval.Value;
        }

        #endregion

        #region Shutter and AutoRamp controls

        private void checkBoxAutoRampActive_CheckedChanged(object sender, EventArgs e)
        {
            // Returns while updatingControls is set, so updateControl writing the box back neither
            // shows the warning nor marks the project changed.
            if (SelectedImage == null || updatingControls) return;
            bool active = checkBoxAutoRampActive.Checked;
            if (active && !AppOptions.mainOpts.DontShowAutoRampWarning)
                ShowAutoRampWarning();
            // Only the selected camera's ramper is switched. Other cameras keep their own state.
            SelectedImage.Device.shutter.AutoRamper.Active = active;
            if (project != null) project.changed = true;
            updateControl();
        }

        /// <summary>The EXT check box: bulb exposures are timed by the external controller.</summary>
        private void checkBoxUseExtBulbCamera_CheckedChanged(object sender, EventArgs e)
        {
            // The updatingControls test stops updateControl's write to this box from changing the
            // shutter flags or marking the project changed.
            if (SelectedImage == null || updatingControls) return;
            CameraShutter shutter = SelectedImage.Device.shutter;
            bool external = checkBoxUseExtBulbControl.Checked;
            if (external)
            {
                // One enabled controller is taken; with both enabled the user chooses one.
                string message;
                bool tooMuchSelected, notEnoughSelected;
                MasterOptions.BulbControllers valid;
                // ValidateBulbSetup either succeeds with one valid controller or reports whether
                // too many or too few are enabled. With too few, its message is shown and the
                // stored controller stays as it was.
                if (AppOptions.ValidateBulbSetup(out message, out tooMuchSelected, out notEnoughSelected, out valid))
                    AppOptions.masterOpts.BulbController = valid;
                else if (tooMuchSelected)
                {
                    MasterBulbControllerDialog dialog = new MasterBulbControllerDialog();
                    dialog.BulbController = AppOptions.masterOpts.BulbController;
                    // The controller is read from the dialog after it closes, whichever button
                    // closed it.
                    dialog.ShowDialog(this);
                    AppOptions.masterOpts.BulbController = dialog.BulbController;
                }
                else
                    MessageBox.Show(message, executingAssembly.GetName().Name);
            }
            // UseMX2BulbControl turns external timing on; UseTB3BulbControl picks the TB3 for it.
            MasterOptions.BulbControllers controller = AppOptions.masterOpts.BulbController;
            // An unchecked box or the Internal controller turns both flags off. TB3 sets both
            // flags true, and any other non-Internal controller sets only UseMX2BulbControl.
            shutter.UseMX2BulbControl = external && controller != MasterOptions.BulbControllers.Internal;
            shutter.UseTB3BulbControl = external && controller == MasterOptions.BulbControllers.TB3;
            if (project != null) project.changed = true;
        }

        #endregion

        #region Storage and properties debug

        private CameraControl StorageCamera()
        {
            // Null when no camera is selected or the selected one is not connected. Each storage
            // handler returns on null.
            return SelectedImage != null && SelectedImage.Device.IsConnected() ? SelectedImage.Device : null;
        }

        /// <summary>Saves the properties text (PropertiesDebug tab).</summary>
        private void StopCapture()
        {
            SaveTextAs(textBoxBodyProperties.Text, "Properties");
        }

        /// <summary>Saves the storage text (StorageDebug tab).</summary>
        private void StartCapture()
        {
            SaveTextAs(textBoxCameraStorage.Text, "CameraStorage");
        }

        /// <summary>Scans the card again and lists what is on it (StorageDebug tab).</summary>
        private void ApplySettings()
        {
            CameraControl camera = StorageCamera();
            if (camera == null) return;
            // Rescans the card before listing, so the text shows its current content.
            camera.cameraStateHolder.Rescan(true);
            // The listing text is whatever the state holder's ToString returns.
            textBoxCameraStorage.Text = camera.cameraStateHolder.ToString();
        }

        private void buttonStorageFindNewestFile_Click(object sender, EventArgs e)
        {
            CameraControl camera = StorageCamera();
            if (camera == null) return;
            // The result arrives through OnNewestFile, which updates the text only for the camera
            // still shown.
            camera.shutterController.FindNewestFile(camera, true);
        }

        /// <summary>Shows the result of the camera's newest-file scan (its newestFileHandler).</summary>
        private void OnNewestFile(CameraControl camera)
        {
            // A result for another camera, or one that arrives after the selection changed, leaves
            // the text alone.
            if (camera == StorageCamera())
                textBoxCameraStorage.Text = string.Format("Newest file {0} in {1}", camera.cameraStateHolder.NewestName, camera.cameraStateHolder.NewestFolder);
        }

        /// <summary>Downloads the newest image on the card.</summary>
        private void buttonTestStorage_Click(object sender, EventArgs e)
        {
            CameraControl camera = StorageCamera();
            if (camera == null) return;
            camera.cameraStateHolder.Rescan(true);
            // The newest name is looked up after the rescan, so the download works from the fresh
            // listing.
            camera.shutterController.DownloadCameraStorageItem(camera, camera.cameraStateHolder.FindByName(camera.cameraStateHolder.NewestName));
        }

        /// <summary>Downloads the last image the card listing ends with.</summary>
        private void buttonTestLast_Click(object sender, EventArgs e)
        {
            CameraControl camera = StorageCamera();
            if (camera == null) return;
            camera.cameraStateHolder.Rescan(false);
            // Uses Rescan(false), unlike the newest-file button, then downloads the item under the
            // listing's last name.
            camera.shutterController.DownloadCameraStorageItem(camera, camera.cameraStateHolder.FindByName(camera.cameraStateHolder.LastName));
        }

        private void SaveTextAs(string text, string name)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = name + ".txt";
            dialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            // Writes only on OK. File.WriteAllText replaces an existing file of that name.
            if (dialog.ShowDialog() == DialogResult.OK)
                File.WriteAllText(dialog.FileName, text);
        }

        /// <summary>Clears the session log (its Clear button).</summary>
        private void StopShooting()
        {
            ClearLog("");
        }

        /// <summary>Saves the session log where the user chooses (its Save button).</summary>
        private void StopAllMotors()
        {
            SaveLogAs();
        }

        private void RefreshAfterCopy()
        {
            ApplySettings();
        }

        #endregion

        #region Camera settings

        private bool PromptLoadSettings(CameraControl camera)
        {
            ConfirmationForm confirmation = new ConfirmationForm();
            // The warning lists every saved spec, whichever camera model each one is for.
            confirmation.WarningMessage = "Load the initial settings:" + Environment.NewLine + Environment.NewLine + SetupSettings.SpecToString(project.Setup.savedSpec);
            confirmation.DontShowAgain = AppOptions.mainOpts.DontShowLoadSettingsWarning;
            confirmation.Prompt = string.Format("Send the initial settings to {0}?", camera.GetName());
            confirmation.ShowDialog();
            // The don't-show choice is stored back even when the user declines.
            AppOptions.mainOpts.DontShowLoadSettingsWarning = confirmation.DontShowAgain;
            return confirmation.Confirmed;
        }

        /// <summary>Sends the project's saved settings for this camera's model to the camera.</summary>
        private void LoadCameraSettings(CameraControl camera, bool quiet)
        {
            foreach (SetupSettings.InitSpec spec in project.Setup.savedSpec)
            {
                // Only specs for this camera's model are sent. When several specs match, each is
                // sent in turn and each logs its own line.
                if (spec.model != camera.cameraModel.eosModel)
                    continue;
                // Each command gets the previous command's Subject, starting from an empty string
                // for the first.
                string last = "";
                foreach (CameraCommand command in spec.settingsList)
                {
                    command.ExecuteCommand(camera, last);
                    last = command.Subject;
                }
                if (!quiet)
                    AppendLog(string.Format("{0} initial settings loaded", camera.GetName()));
            }
        }

        #endregion

        #region Display

        private void updateControl()
        {
            // With no project, the window counts as editing.
            bool editing = project == null || project.Mode == TordeVex.Project.ProjectMode.Edit;
            bool camera = SelectedImage != null && SelectedImage.Device.IsConnected();
            // Start needs editing plus either a connected selected camera or a non-Autonomous
            // master/slave mode, which may run without a camera.
            buttonStartTimelapse.Enabled = editing && (camera || (project != null && project.MasterSettings.MasterSlaveMode != MasterOptions.MasterSlaveModes.Autonomous));
            buttonStopTimelapse.Enabled = !editing;
            buttonShutter.Enabled = camera;
            // The live view controls: Stop, Manual Focus, Auto Focus and Record, while the camera's live view runs.
            buttonLiveViewStop.Enabled = groupBoxEvfManualFocus.Enabled = groupBoxEvfAutoFocus.Enabled = checkBoxLiveViewAf.Enabled = checkBoxLiveViewRecord.Enabled = camera && SelectedImage.Device.liveView.Running;
            if (SelectedImage != null)
            {
                // updatingControls stops the two check-box handlers from reacting to these writes.
                updatingControls = true;
                checkBoxAutoRampActive.Checked = SelectedImage.Device.shutter.AutoRamper.Active;
                // EXT shows as checked when either external bulb flag is set.
                checkBoxUseExtBulbControl.Checked = SelectedImage.Device.shutter.UseMX2BulbControl || SelectedImage.Device.shutter.UseTB3BulbControl;
                updatingControls = false;
            }
            // Interval fields can be edited only with a project in Edit mode.
            groupBoxInterval.Enabled = CanEditPlan();
            InvalidatePreviews();
        }

        /// <summary>The Images tab's title and info lines for the camera's newest image.</summary>
        private void ShowImageInfo(DisplayItem item)
        {
            // The image stays null until the camera has one to show, and the labels then keep
            // their previous text.
            global::CameraControls.ImageFile image = item.m_displayImage;
            if (image == null) return;
            labelImageTitle.Text = string.Format("Tv {0} Av {1} ISO {2}", image.ShutterSpeed.GetStrValue(), image.Aperture.GetStrValue(), image.Iso.GetStrValue());
            labelHistogramTitle.Text = string.Format("Luminance {0:n1}", image.ExposureHistogram.MeanLuminance);
            labelImageInfoLine1.Text = image.Name;
            // Shows the capture time in the long time format of the current culture.
            labelImageInfoLine2.Text = image.CaptureTime.ToString("T");
            labelImageInfoLine3.Text = string.Format("WB {0} {1}", image.WhiteBalance.GetStrValue(), image.ImageQuality.GetStrValue());
            labelImageInfoLine4.Text = image.GetEvSummary(false, image.NdFilter);
            labelFEV.Text = string.Format("NDEV {0:n2}", image.NdFilter);
            labelBulb.Text = string.Format("{0:0.###}s", image.ShutterSpeed.GetDoubleValue());
        }

        private void UpdateDisplay()
        {
            updateControl();
        }

        private void Program_Update()
        {
            updateControl();
        }

        private void UpdateStatusDisplay()
        {
            UpdateCameraStatus();
            RefreshNextStepText();
            StatusWindowHost.UpdateStatus();
            if (SelectedImage != null)
            {
                UpdateDownloadStatus(SelectedImage.Device);
                UpdateElapsedStatus(SelectedImage.Device);
            }
        }

        private void updateStatusDisplay()
        {
            UpdateStatusDisplay();
        }

        /// <summary>The 1 s timer: the program schedule, pending notifications and the statuses.</summary>
        private void myTimer_Tick(object sender, EventArgs e)
        {
            if (project == null) return;
            if (project.Mode == TordeVex.Project.ProjectMode.Program)
                CheckProgramSchedule();
            if (PendingLogs.Count > 0 && !backgroundWorkerCapture.IsBusy && AppOptions.communicationOpts.NotificationEnabled)
            {
                FtpUploadTarget target = (FtpUploadTarget)PendingLogs[0];
                PendingLogs.RemoveAt(0);
                backgroundWorkerCapture.RunWorkerAsync(target);
            }
            else if (!AppOptions.communicationOpts.NotificationEnabled)
                PendingLogs.Clear();
            UpdateStatusDisplay();
        }

        private bool CanEditPlan()
        {
            return project != null && project.Mode == TordeVex.Project.ProjectMode.Edit;
        }

        private bool CanDragPreview()
        {
            return SelectedImage != null && SelectedImage.Device.IsConnected() && SelectedImage.Device.liveView.Running;
        }

        private void AddControl(UserControl control)
        {
            flowLayoutPanelSettingsControl.Controls.Add(control);
        }

        private void LoadCacheFiles(ArrayList controls, FlowLayoutPanel panel)
        {
            if (controls == null) return;
            panel.SuspendLayout();
            foreach (Control control in controls)
                panel.Controls.Add(control);
            panel.ResumeLayout();
        }

        private void UnloadCacheFiles(ArrayList controls, FlowLayoutPanel panel)
        {
            if (controls == null) return;
            foreach (Control control in controls)
                panel.Controls.Remove(control);
        }

        /// <summary>Draws a camera's newest image into a preview, framed when selected.</summary>
        private void DrawItem(PaintEventArgs e, DisplayItem item, PreviewPanel panel, bool selected)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.Black);
            // Looks up the newest history image by the camera's full name. Its preview is
            // preferred, then the camera's display bitmap.
            SessionHistory.CameraImage image = sessionHistory.GetNewestImage(item.Device.FullName());
            Image picture = image != null && image.bmPreview != null ? image.bmPreview : (Image)item.m_displayBitmap;
            DrawPicture(g, picture, panel, image != null ? item.Device.GetName() + "  " + image.info : item.Device.GetName(), selected);
            if (AppOptions.mainOpts.ShowImageGuides && picture != null)
                DrawGuides(g, picture, panel);
        }

        /// <summary>Guide lines at the thirds of the image, where DrawPicture places it.</summary>
        private void DrawGuides(Graphics g, Image picture, PreviewPanel panel)
        {
            Rectangle shown = PictureBounds(picture, panel);
            // i = 1 and i = 2 draw the lines at one third and two thirds each way. A 600-wide
            // picture at Left 20 gets its verticals at 220 and 420.
            for (int i = 1; i < 3; i++)
            {
                g.DrawLine(Pens.White, shown.Left + shown.Width * i / 3, shown.Top, shown.Left + shown.Width * i / 3, shown.Bottom);
                g.DrawLine(Pens.White, shown.Left, shown.Top + shown.Height * i / 3, shown.Right, shown.Top + shown.Height * i / 3);
            }
        }

        /// <summary>The picture scaled to fit the panel, centred in it.</summary>
        private static Rectangle PictureBounds(Image picture, PreviewPanel panel)
        {
            // The smaller ratio keeps the whole picture inside the panel. A 640x480 picture in an
            // 800x400 panel has ratios 1.25 and 0.833, so it is drawn 533x400 at x 133, y 0.
            float scale = Math.Min((float)panel.Width / picture.Width, (float)panel.Height / picture.Height);
            int width = (int)(picture.Width * scale), height = (int)(picture.Height * scale);
            return new Rectangle((panel.Width - width) / 2, (panel.Height - height) / 2, width, height);
        }

        /// <summary>Draws a camera's live view frame.</summary>
        private void DrawItem(PaintEventArgs e, DisplayItem item, PreviewPanel panel, bool showHistogram, bool selected)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.Black);
            Image picture = item.m_displayBitmap;
            DrawPicture(g, picture, panel, item.Device.GetName(), selected);
            // The zoom rectangle is drawn only on the selected panel with a frame and a positive
            // ClipBounds width. That width test keeps ScaleX off a zero divisor.
            if (selected && picture != null && ClipBounds.Width > 0)
            {
                // Panel pixels per frame coordinate, for drawing and dragging the zoom rectangle.
                float scale = Math.Min((float)panel.Width / picture.Width, (float)panel.Height / picture.Height);
                ZoomFactor = 1;
                // ScaleX and ScaleY map ClipBounds units to panel pixels. OffsetX and OffsetY are
                // the margins PictureBounds also leaves, kept here as floats. These are shared
                // fields, so the last selected panel painted sets them.
                ScaleX = picture.Width * scale / ClipBounds.Width;
                ScaleY = picture.Height * scale / ClipBounds.Height;
                OffsetX = (panel.Width - picture.Width * scale) / 2;
                OffsetY = (panel.Height - picture.Height * scale) / 2;
                // ImageBounds is in ClipBounds units and is mapped through the scales and offsets
                // onto the panel.
                g.DrawRectangle(Pens.White, OffsetX + ImageBounds.X * ScaleX, OffsetY + ImageBounds.Y * ScaleY, ImageBounds.Width * ScaleX, ImageBounds.Height * ScaleY);
            }
        }

        private void DrawPicture(Graphics g, Image picture, PreviewPanel panel, string caption, bool selected)
        {
            // Placed by PictureBounds, so the guides and the zoom rectangle line up with the
            // picture. A null picture shows gray text instead.
            if (picture != null)
                g.DrawImage(picture, PictureBounds(picture, panel));
            else
                DrawLargeCenteredText(panel, "No image", g, Color.Gray);
            // The caption is drawn at 4,4 in the window's Font, after the picture so it stays on
            // top.
            g.DrawString(caption, Font, Brushes.White, 4, 4);
            if (selected)
                g.DrawRectangle(Pens.Yellow, 0, 0, panel.Width - 1, panel.Height - 1);
        }

        private void panelImage_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>The History tab: the camera's image at the history position, or the session graph while Graph is ticked.</summary>
        private void PaintHistoryImage(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            if (SelectedImage == null) return;
            string name = SelectedImage.Device.FullName();
            if (checkBoxShowMovieGraph.Checked)
            {
                // The graph is drawn up to one past the current index, so the current image is
                // included.
                sessionHistory.Draw(name, sessionHistory.GetCurrentIndex(name) + 1, e.Graphics, 0, 0, ((Control)sender).Width, ((Control)sender).Height);
                return;
            }
            SessionHistory.CameraImage image = sessionHistory.GetCurrentImage(name);
            // Without a history image, DrawPicture shows its no-image text with an empty caption.
            DrawPicture(e.Graphics, image != null ? image.bmPreview : null, (PreviewPanel)sender, image != null ? image.info : "", false);
        }

        /// <summary>The live view histogram of the selected camera.</summary>
        private void PaintLiveHistogram(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            // A new Histogram is computed from the live bitmap on every paint, with nothing kept
            // between paints.
            if (SelectedImage == null || SelectedImage.m_displayBitmap == null) return;
            Histogram histogram = new Histogram();
            histogram.Compute(SelectedImage.m_displayBitmap);
            histogram.Draw(e.Graphics, 0, 0, ((Control)sender).Width, ((Control)sender).Height);
        }

        /// <summary>The program plan graph of the AutoRamp Plan tab.</summary>
        private void PaintProgramGraph(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            if (ProgramTracker == null) return;
            Control panel = (Control)sender;
            // Every plotted value comes from GraphValue, which follows the tracker's current graph
            // mode.
            ProgramTracker.DrawGraph(e.Graphics, panel.Width, panel.Height, GraphValue);
        }

        private double GraphValue(TimelapseTimeline.TimelapseFrame frame)
        {
            switch (ProgramTracker.GraphData)
            {
                case TimelapseTimeline.GraphMode.INTERVAL: return frame.Info.IntervalSeconds;
                case TimelapseTimeline.GraphMode.LUMINANCE: return frame.Info.Luminance;
                case TimelapseTimeline.GraphMode.COLORTEMP: return frame.Info.ColorTemp;
                case TimelapseTimeline.GraphMode.APERTURE: return frame.Info.Av;
                case TimelapseTimeline.GraphMode.ISO: return frame.Info.ISO;
            }
            // Any graph mode not listed above plots TEV.
            return frame.Info.TEV;
        }

        /// <summary>Keyboard shortcuts of the window.</summary>
        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            // Only a matched key marks the event handled; other keys return before that line so
            // controls still get them. The shoot key does nothing while a button has focus.
            if (key == shortcutStartKey) buttonStartTimelapse_Click(sender, e);
            else if (key == shortcutStopKey) OnStopTimelapseClicked(sender, e);
            else if (key == shortcutShootKey && ActiveControl is Button == false && SelectedImage != null) TriggerShutter(SelectedImage.Device);
            else if (key == shortcutPauseKey) PauseProgram();
            else if (key == shortcutLiveViewKey) startLiveView();
            else if (key == shortcutFocusKey && SelectedImage != null) SelectedImage.Device.SetEvfMode(true);
            else if (key == shortcutExitKey) Close();
            else return;
            e.Handled = true;
        }

        private void ShowLensCalibration(string text)
        {
            MessageBox.Show(text, "Lens calibration");
        }

        private void ShowIsoCalibration(string text)
        {
            MessageBox.Show(text, "ISO calibration");
        }

        #endregion

        #region Menus

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnAboutClick(sender, e);
        }

        private void userProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saves only for a selected camera with a model. A false result logs nothing.
            if (SelectedImage != null && SelectedImage.Device.cameraModel != null)
            {
                if (SelectedImage.Device.cameraModel.SaveCameraProfile())
                    AppendLog(string.Format("{0} profile saved to {1}", SelectedImage.Device.GetName(), SelectedImage.Device.cameraModel.cameraSpecificProfilePathName));
            }
        }

        private void productLicenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the activation message, then checks activation again and reapplies the license
            // restrictions.
            MessageBox.Show(productLicense.Activate(), "Product License");
            CheckActivation(true);
            ApplyLicenseRestrictions();
        }

        private void trialLicenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(trialLicense.Activate(), "Trial License");
            CheckActivation(true);
            ApplyLicenseRestrictions();
        }

        /// <summary>Lists the f-stops of an image log file the user chooses.</summary>
        private void imageLogFstopsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Image logs (ImageLog.xml)|ImageLog.xml|All files (*.*)|*.*";
            if (dialog.ShowDialog() != DialogResult.OK) return;
            // A null log adds nothing to the session log.
            SessionHistory.ImageLog log = LoadImageLogFile(dialog.FileName);
            if (log != null)
                AppendLog(log.Analyze());
        }

        #endregion

        #region Background workers

        /// <summary>A slave waits for the master's capture signal and fires its cameras.</summary>
        private void backgroundWorkerProperties_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;
            // Loops until cancellation is requested. Because WaitOne blocks, the worker sees a
            // cancel only after the next signal.
            while (!worker.CancellationPending)
            {
                // Blocks until the master's capture event is signalled, as the new-session worker
                // waits for its event; a slave then fires its engaged cameras.
                ShutterEvent.WaitOne();
                // Cancellation is checked again after waking, so a signal sent to end the worker
                // does not fire cameras. Only Slave_Message mode fires.
                if (!worker.CancellationPending && project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_Message)
                    BeginInvoke(new MethodInvoker(ResetAll));
            }
            // Marks the run as cancelled, which the worker reports when it completes.
            e.Cancel = true;
        }

        /// <summary>
        /// Rebuilds the selected camera's history from the loaded image log: each logged image is
        /// opened, as a thumbnail or whole, beside the log or where it was written.
        /// </summary>
        private void backgroundWorkerTimelapse_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;
            if (imageLog == null) return;
            // All images go to the camera selected when the work starts, and the log's folder is
            // searched first.
            string folder = Path.GetDirectoryName(logFilePath), name = SelectedImage.Device.FullName();
            for (int i = 0; i < imageLog.list.Count && !worker.CancellationPending; i++)
            {
                SessionHistory.ImageInfo info = (SessionHistory.ImageInfo)imageLog.list[i];
                // The logged name has its backslashes turned into slashes and is cut to its file
                // name, then looked for beside the log. Otherwise the logged path is tried as
                // written, and missing files are skipped.
                string file = Path.Combine(folder, Path.GetFileName(info.fileName.Replace('\\', '/')));
                if (!File.Exists(file)) file = info.fileName;
                if (!File.Exists(file)) continue;
                // The SDK opens camera files; a JPEG it cannot read is opened directly.
                Bitmap bitmap = CameraSet2.LoadBitmapFromFile(file, isEnabled, project.Preview.WidthPreview);
                // Falls back to a full decode resized to WidthPreview, keeping the aspect ratio. A
                // 6000x4000 image at width 600 becomes 600x400.
                if (bitmap == null)
                    using (Bitmap full = new Bitmap(file.Replace('\\', Path.DirectorySeparatorChar)))
                        bitmap = new Bitmap(full, project.Preview.WidthPreview, full.Height * project.Preview.WidthPreview / full.Width);
                Histogram histogram = new Histogram();
                histogram.Compute(bitmap);
                sessionHistory.AddImage(name, bitmap, histogram, info, false);
                // Progress is a percentage of the whole list. In a 50-entry log the 10th entry
                // reports 20. Skipped files report nothing.
                worker.ReportProgress(100 * (i + 1) / imageLog.list.Count);
            }
        }

        #endregion
    }
}
