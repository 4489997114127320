/*
 * Runs the timelapse program's life cycle and handles the form's preview layout, live-view
 * dragging, menus and buttons. Each call to CheckProgramSchedule acts on
 * project.Program.CurrentState. In Waiting it calls BeginProgram once the start time has passed
 * and the camera is ready. BeginProgram goes through StartSessionOnBegin to RunProgram, which sets
 * Running and starts the timelapse. EndProgram runs when the step count or end time is reached, or
 * through RequestEnd; it stops the cameras and ends in EnterIdle, which exits, waits for the next
 * run, or stays idle. isClosing2 records whether the last end was manual, and EnterIdle's choice
 * depends on it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AutoRampUi;
using StatusMonitor;

namespace Timelapse.Ui
{
    using CameraControl = CameraControl2.CameraController;
    public partial class MainForm : Form
    {
        /// <summary>
        /// The state stays Beginning only briefly, because StartSessionOnBegin calls RunProgram,
        /// which sets Running before this method returns. The begin notification is only queued in
        /// PendingLogs here, not sent.
        /// </summary>
        private void BeginProgram()
        {
            project.Program.CurrentState = TordeVex.ProgramSettings.State.Beginning;
            AppendLog("Program beginning");
            // The save counter and FTP counter are reset only when their notify options are on;
            // otherwise they keep their values from the previous run.
            if (project.Notify.SendPreviewImage || project.Notify.SendFirstPreviewImage)
            {
                saveCounter = 0;
            }
            if (project.Notify.FtpImages || project.Notify.FtpFirstImage)
            {
                ftpCounter = 0;
            }
            if (project.Notify.OnProgramBegin)
            {
                string subject = string.Format("{0} begin program, {1} disk space available", project.FileName, GetFreeDiskSpaceText());
                StringBuilder body = new StringBuilder();
                body.AppendLine("------------ Session Log --------------<br />");
                // StringSplitOptions.None keeps empty entries, so blank log lines stay as lone
                // "<br />" lines. For example, "a", a blank line and "b" give three body lines.
                string[] lines = textBoxSessionLog.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                foreach (string line in lines)
                {
                    body.AppendLine(line + "<br />");
                }
                PendingLogs.Add(new FtpUploadTarget(subject, body.ToString(), null));
            }
            StartSessionOnBegin();
            InvalidatePreviews();
        }

        /// <summary>
        /// Setting BeginNewSession here only raises the flag for the capture side to act on. With
        /// the option off, the flag is left as it was.
        /// </summary>
        private void StartSessionOnBegin()
        {
            if (project.Capture.BeginNewSessionWhenProgramBegins)
                project.Capture.BeginNewSession = true;
            RunProgram();
            InvalidatePreviews();
        }

        /// <summary>
        /// Resets the per-run counters that CheckProgramSchedule reads. TimeStarted feeds
        /// NextEndTime, and CompletedStepCount is compared with EndStepCount.
        /// </summary>
        private void RunProgram()
        {
            AppendLog("Program running");
            project.Program.CurrentState = TordeVex.ProgramSettings.State.Running;
            project.Program.TimeStarted = DateTime.Now;
            // Counting from zero makes the AtStep end condition measure only the steps of this
            // run, not any earlier run.
            project.Program.CompletedStepCount = 0;
            project.Program.Interval = null;
            // With both options on, the schedule handler runs once right away with null sender and
            // args, before the timelapse is started, rather than waiting for its timer.
            if (AppOptions.autorampOpts.SetAEModeRegistry && project.IntervalSettings.UseIntervalSchedule)
                OnScheduleTimerElapsed(null, null);
            StartProgramTimelapse();
            if (ProgramTracker != null)
                ProgramTracker.ProgramRunning = true;
            LivePreview.Invalidate();
            InvalidatePreviews();
        }

        /// <summary>
        /// Order matters: cameras and timelapse stop before the state becomes Ending, and the
        /// calibration analyses run on the session history before GoIdle. The log saving and the
        /// calibration dialogs come after GoIdle, which may already have restarted waiting for a
        /// repeating program.
        /// </summary>
        private void EndProgram()
        {
            // StopCameras gets true when either the f-stop or the ISO script is being followed;
            // button-driven stops pass false.
            StopCameras(project.Ramper.FollowFStopScript || project.Ramper.FollowISOStopScript);
            StopProgramTimelapse();
            project.Program.CurrentState = TordeVex.ProgramSettings.State.Ending;
            AppendLogSafely("Program ending");
            if (project.Notify.OnProgramEnd)
            {
                string subject = string.Format("{0} end program, {1} disk space available", project.FileName, GetFreeDiskSpaceText());
                StringBuilder body = new StringBuilder();
                body.AppendLine("------------ Session Log --------------<br />");
                string[] lines = textBoxSessionLog.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                foreach (string line in lines)
                {
                    body.AppendLine(line + "<br />");
                }
                PendingLogs.Add(new FtpUploadTarget(subject, body.ToString(), null));
            }
            // lensResult and isoResult stay null unless their script option is on, and only a
            // non-null result opens its dialog at the end.
            string lensResult = null;
            if (project.Ramper.FollowFStopScript)
            {
                AppendLog("Lens calibration");
                lensResult = sessionHistory.Analyze();
                AppendLog(lensResult);
            }
            string isoResult = null;
            if (project.Ramper.FollowISOStopScript)
            {
                AppendLog("ISO calibration");
                isoResult = sessionHistory.AnalyzeISO();
                AppendLog(isoResult);
            }
            // EnterIdle may block for two seconds and call WaitForProgramStart before control
            // returns here to save the logs.
            GoIdle();
            // The image logs are saved unless DontSaveImageLogs is set. If AppOptions is null the
            // inner test is false, its negation is true, and the logs are still saved.
            if (!(AppOptions != null && AppOptions.mainOpts.DontSaveImageLogs))
                sessionHistory.SaveAllLogs(false);
            SaveSessionLog(project.Capture.sessionFolderPathName);
            if (lensResult != null)
                ShowLensCalibration(lensResult);
            if (isoResult != null)
                ShowIsoCalibration(isoResult);
        }

        private void GoIdle()
        {
            EnterIdle();
            InvalidatePreviews();
        }

        /// <summary>
        /// Puts the project back into Edit mode with state Idle and stops the log thread. It then
        /// takes one of three paths: raise the exit flags, restart waiting for a repeating program,
        /// or stay idle.
        /// </summary>
        private void EnterIdle()
        {
            project.Mode = TordeVex.Project.ProjectMode.Edit;
            project.Program.CurrentState = TordeVex.ProgramSettings.State.Idle;
            AppendLogSafely("Program idle");
            StopLogThread();
            InvalidatePreviews();
            // isClosing2 is true only after RequestEnd(true), so a manual end never triggers the
            // auto-exit and never restarts a repeating program.
            if (project.Setup.AutoExitOnProgramEnd && !isClosing2)
            {
                isClosing = true;
                exitRequested = true;
            }
            else if (!isClosing2 && project.Program.RunFrequency != TordeVex.ProgramSettings.RunHowOften.Once)
            {
                // Thread.Sleep blocks the calling thread for the full two seconds before waiting
                // for the next start.
                Thread.Sleep(2000);
                RestartIdle();
            }
        }

        /// <summary>
        /// The timer is resumed first, so a timelapse paused before the end does not stay paused
        /// while the next start is awaited.
        /// </summary>
        private void RestartIdle()
        {
            project.timelapseTimer.Resume();
            WaitForProgramStart();
        }

        /// <summary>
        /// The timer is resumed before dispatching, so a Paused program can be stopped. Waiting and
        /// Beginning go straight to idle because no capture has started. Running and Paused go
        /// through EndProgram. Idle and Ending only get the log line and the timer resume.
        /// </summary>
        private void RequestEnd(bool manual)
        {
            // The flag is overwritten on every call, so an automatic request clears an earlier
            // manual one.
            isClosing2 = manual;
            if (isClosing2)
                AppendLogSafely("Program ending manually");
            else
                AppendLogSafely("Program ending automatically");
            project.timelapseTimer.Resume();
            switch (project.Program.CurrentState)
            {
                case TordeVex.ProgramSettings.State.Idle:
                    break;
                case TordeVex.ProgramSettings.State.Waiting:
                    EnterIdle();
                    break;
                case TordeVex.ProgramSettings.State.Beginning:
                    EnterIdle();
                    break;
                case TordeVex.ProgramSettings.State.Running:
                    EndProgram();
                    break;
                case TordeVex.ProgramSettings.State.Paused:
                    EndProgram();
                    break;
                case TordeVex.ProgramSettings.State.Ending:
                    break;
            }
        }

        /// <summary>
        /// Only the timer and the state change. CheckProgramSchedule still checks the end
        /// conditions while Paused, so a paused program can still end by step count or time.
        /// </summary>
        private void PauseProgram()
        {
            project.timelapseTimer.Pause();
            project.Program.CurrentState = TordeVex.ProgramSettings.State.Paused;
            InvalidatePreviews();
        }

        /// <summary>
        /// ResumeProgram sets Running directly and does not touch TimeStarted or
        /// CompletedStepCount, so the end conditions continue from where the pause began.
        /// </summary>
        private void ResumeProgram()
        {
            project.timelapseTimer.Resume();
            project.Program.CurrentState = TordeVex.ProgramSettings.State.Running;
            LivePreview.Invalidate();
            InvalidatePreviews();
        }

        /// <summary>
        /// Closes the old session, then points logging, the project copy and the tracker at the new
        /// folder. The old session's log saves are queued with BeginInvoke, so they run on the
        /// form's thread after this method has returned.
        /// </summary>
        private void BeginNewSession(string oldSessionFolder, string newSessionFolder)
        {
            // A null or empty old folder means there is no session to close, so only the
            // new-session steps run.
            if (oldSessionFolder != null && oldSessionFolder.Length > 0)
            {
                AppendLogSafely(string.Format("Ending session in {0}", oldSessionFolder));
                CaptureFolderHandler saveLog = new CaptureFolderHandler(SaveSessionLog);
                // BeginInvoke returns at once. SaveSessionLog therefore runs after ImageLogFolder
                // has already been switched to the new folder below.
                BeginInvoke(saveLog, new object[] { oldSessionFolder });
                if (!(AppOptions != null && AppOptions.mainOpts.DontSaveImageLogs))
                {
                    // SaveAllLogs is called with true here, while EndProgram calls it with false.
                    ConnectionChanged saveAll = new ConnectionChanged(sessionHistory.SaveAllLogs);
                    BeginInvoke(saveAll, new object[] { true });
                }
            }
            AppendLogSafely(string.Format("Begin new session in {0}", newSessionFolder));
            if (AppOptions.mainOpts.SaveProjectInSessionFolder)
            {
                // The path is plain concatenation: folder "D:\shots\s2" and file "proj" give
                // "D:\shots\s2\proj". The folder should not end with a separator, or the path gets
                // a doubled one.
                string projectPath = newSessionFolder + Path.DirectorySeparatorChar + project.FileName;
                AppendLogSafely(string.Format("Saving project file in {0}", projectPath));
                TordeVex.Project.Save(project, projectPath, false);
            }
            if (sessionHistory != null)
                sessionHistory.ImageLogFolder = newSessionFolder;
            SetDebugStatusSafely(newSessionFolder);
            if (project.MasterSettings.Master_Message)
            {
                // The named wait handle is created once and then reused. Because it is AutoReset,
                // each Set releases one waiter and then resets. Because it is named, other
                // processes that open the same name can wait on it.
                if (BeginSessionEvent == null)
                    BeginSessionEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "GBTBeginNewSession");
                BeginSessionEvent.Set();
                // The time is formatted with FFF and FFFFFF, which drop trailing zeros, so the
                // fraction fields can be shorter than three or six digits.
                if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceShutterSync"))
                    AppendLogSafely(string.Format("Master beginNewSession sent @ {0} (ms)", DateTime.Now.ToString("HH-mm-ss-FFF (FFFFFF)")));
            }
            // The plan is recalculated only when a tracker exists, a camera image is selected, and
            // RecalcProgramPlanOnBegin is set.
            if (ProgramTracker != null && SelectedImage != null && AppOptions.autorampOpts.RecalcProgramPlanOnBegin)
            {
                ProgramTracker.StartSession(AppOptions, project, project.Program, project.Ramper, SelectedImage.Device);
            }
        }

        private void CreateSessionFolder(string oldSessionFolder, string newSessionFolder)
        {
            SetDebugStatusSafely("Create new session folder");
        }

        /// <summary>
        /// Does nothing unless a project is loaded and in Program mode. The camera location is
        /// pushed to the status window on every call, before the state is checked.
        /// </summary>
        private void CheckProgramSchedule()
        {
            if (project == null || project.Mode != TordeVex.Project.ProjectMode.Program)
                return;

            StatusWindowHost.CameraLocation = AppOptions.camLocationOpts.CurrentLocation;
            switch (project.Program.CurrentState)
            {
                case TordeVex.ProgramSettings.State.Idle:
                    break;
                case TordeVex.ProgramSettings.State.Waiting:
                    // The start time is recomputed on every call from the current location and
                    // interval, so a change to either moves the start.
                    DateTime startTime = project.Program.NextStartTime(AppOptions.camLocationOpts.CurrentLocation, project.Capture.timelapseInterval);
                    // Ready means either the engage wait is off or CameraEngageChecks is above
                    // zero. With the wait on and zero checks, the program stays Waiting even after
                    // the start time has passed.
                    bool cameraReady = !project.Program.waitForCameraToEngage || (project.Program.waitForCameraToEngage && CameraEngageChecks > 0);
                    if (cameraReady && DateTime.Compare(DateTime.Now, startTime) >= 0)
                        BeginProgram();
                    else
                        UpdateWaitingStatus();
                    break;
                case TordeVex.ProgramSettings.State.Beginning:
                    break;
                case TordeVex.ProgramSettings.State.Running:
                case TordeVex.ProgramSettings.State.Paused:
                    // In the MX3 and TB3 slave modes no end condition is checked here, so a slave
                    // stays Running or Paused until RequestEnd is called.
                    if (project.MasterSettings.MasterSlaveMode != PellaTo.MasterOptions.MasterSlaveModes.Slave_MX3
                        && project.MasterSettings.MasterSlaveMode != PellaTo.MasterOptions.MasterSlaveModes.Slave_TB3)
                    {
                        if (project.Program.EndCondition == TordeVex.ProgramSettings.EndWhen.AtStep)
                        {
                            // Uses <=, so the end fires on the first check at or past the count:
                            // EndStepCount 100 ends once 100 steps are done. An EndStepCount of 0
                            // ends on the first check after RunProgram.
                            if (project.Program.EndStepCount <= project.Program.CompletedStepCount)
                            {
                                AppendLog(string.Format("Program end step count {0} reached, {1} steps completed ", project.Program.EndStepCount, project.Program.CompletedStepCount));
                                // isClosing2 is cleared so that EnterIdle treats this as an
                                // automatic end, which allows auto-exit or a repeat run.
                                isClosing2 = false;
                                EndProgram();
                            }
                        }
                        else
                        {
                            // The end time is measured from the TimeStarted value set by
                            // RunProgram, so a restart of the program also restarts this window.
                            DateTime endTime = project.Program.NextEndTime(project.Program.TimeStarted, AppOptions.camLocationOpts.CurrentLocation, project.Capture.timelapseInterval);
                            if (DateTime.Compare(DateTime.Now, endTime) >= 0)
                            {
                                AppendLog(string.Format("Program end time {0} reached", endTime.ToString()));
                                isClosing2 = false;
                                EndProgram();
                            }
                        }
                    }
                    break;
                case TordeVex.ProgramSettings.State.Ending:
                    // RequestEnd(false) does nothing further for the Ending state. Its effect here
                    // is to clear isClosing2, log the automatic end, and resume the timer.
                    RequestEnd(false);
                    break;
            }
        }

        /// <summary>
        /// Sizes above 1 MiB are shown in megabytes with one decimal; anything else is shown in
        /// kilobytes, rounded up. 1572864 gives "1.5MB", exactly 1048576 gives "1024KB", 1 gives
        /// "1KB" and 0 gives "0KB". N1 uses the current culture's decimal separator.
        /// </summary>
        private string FormatByteSize(long bytes)
        {
            long oneMegabyte = 1048576L;
            if (bytes > oneMegabyte)
            {
                float megabytes = bytes / 1048576f;
                return string.Format("{0:N1}MB", megabytes);
            }
            else
            {
                long kilobytes = (bytes + 1023L) / 1024L;
                return string.Format("{0}KB", kilobytes);
            }
        }

        /// <summary>
        /// Each panel's Tag holds a boxed int that indexes ImageList, and only the item at that
        /// position is drawn. An exception from DrawItem is reported instead of leaving the paint
        /// handler; low-memory errors get their own label.
        /// </summary>
        private void PaintPreviewImages(object sender, PaintEventArgs e)
        {
            PreviewPanel panel = (PreviewPanel)sender;
            int index = 0;
            foreach (DisplayItem item in ImageList)
            {
                // The cast unboxes Tag, so it must hold an int. The loop keeps walking the rest of
                // the list after a match.
                if (index == (int)panel.Tag)
                {
                    bool selected = item == SelectedImage;
                    try
                    {
                        DrawItem(e, item, panel, selected);
                    }
                    catch (Exception ex)
                    {
                        if (ex is OutOfMemoryException)
                            ReportException("Low memory", ex);
                        else
                            ReportException("Exception drawing image", ex);
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Shrinks the font one point at a time until the text fits the panel width. The decrement
        /// comes before the first measure, so the first size tried is 47. A black shadow offset by
        /// one pixel down and right is drawn first, then the text; both use alpha 64 of 255.
        /// </summary>
        private void DrawLargeCenteredText(PreviewPanel panel, string text, Graphics graphics, Color color)
        {
            Font font = null;
            SizeF textSize;
            float fontSize = 48f;
            do
            {
                fontSize--;
                font?.Dispose();
                font = new Font("Tahoma", fontSize);
                textSize = graphics.MeasureString(text, font);
            } while (textSize.Width > panel.Width);
            // The text is centered on both axes: on a 400-wide panel, text 300 wide starts at x
            // 50, before the one-pixel shadow shift.
            PointF position = new PointF((panel.Width - textSize.Width) / 2f, (panel.Height - textSize.Height) / 2f);
            position.X += 1f;
            position.Y += 1f;
            graphics.DrawString(text, font, new SolidBrush(Color.FromArgb(64, Color.Black)), position);
            position.X -= 1f;
            position.Y -= 1f;
            graphics.DrawString(text, font, new SolidBrush(Color.FromArgb(64, color)), position);
            font.Dispose();
        }

        /// <summary>
        /// Same shrink-to-fit and shadow scheme as the large version, but starting at 15 points and
        /// placed at the top edge (y 0) instead of vertically centered.
        /// </summary>
        private void DrawSmallCenteredText(PreviewPanel panel, string text, Graphics graphics, Color color)
        {
            Font font = null;
            SizeF textSize;
            float fontSize = 16f;
            do
            {
                fontSize--;
                font?.Dispose();
                font = new Font("Tahoma", fontSize);
                textSize = graphics.MeasureString(text, font);
            } while (textSize.Width > panel.Width);
            PointF position = new PointF((panel.Width - textSize.Width) / 2f, 0f);
            position.X += 1f;
            position.Y += 1f;
            graphics.DrawString(text, font, new SolidBrush(Color.FromArgb(64, Color.Black)), position);
            position.X -= 1f;
            position.Y -= 1f;
            graphics.DrawString(text, font, new SolidBrush(Color.FromArgb(64, color)), position);
            font.Dispose();
        }

        /// <summary>
        /// Shows or hides the info strip by adding it to or removing it from panelImageMain;
        /// LayoutMainPanels reads the same checkbox when sizing. The three previews are invalidated
        /// so they repaint at the new size.
        /// </summary>
        private void ToggleBottomPanel2(object sender, EventArgs e)
        {
            if (checkBoxShowImageInfo.Checked)
                panelImageMain.Controls.Add(panelImageInfo);
            else
                panelImageMain.Controls.Remove(panelImageInfo);
            MainPreview.Invalidate();
            HistogramPreview.Invalidate();
            OverlayPreview.Invalidate();
        }

        private void ToggleRightPanel(object sender, EventArgs e)
        {
            if (checkBoxShowImageHistogram.Checked)
                panelImageMain.Controls.Add(panelHistogramBackground);
            else
                panelImageMain.Controls.Remove(panelHistogramBackground);
            MainPreview.Invalidate();
            HistogramPreview.Invalidate();
            OverlayPreview.Invalidate();
        }

        private void ToggleHistogramColors(object sender, EventArgs e)
        {
            // logScale is set on the Histogram type itself, so the checkbox affects every
            // histogram drawn after this, not only the main one.
            TalmeVio.Histogram.logScale = checkBoxLogScaleHistogram.Checked;
            HistogramPreview.Invalidate();
            OverlayPreview.Invalidate();
        }

        private void ToggleImageGuides(object sender, EventArgs e)
        {
            // While updatingControls is set, the checkbox is being filled from the options, so the
            // value is not written back; the preview still repaints.
            if (!updatingControls)
                AppOptions.mainOpts.ShowImageGuides = checkBoxShowImageGuides.Checked;
            MainPreview.Invalidate();
        }

        /// <summary>
        /// Swaps the three single-camera panels for ExpandedPanel, or back again, inside
        /// panelImageMain.
        /// </summary>
        private void SwitchExpandedLayout(object sender, EventArgs e)
        {
            if (checkBoxShowImageAllCameras.Checked)
            {
                panelImageMain.Controls.Remove(panelImageBackground);
                panelImageMain.Controls.Remove(panelHistogramBackground);
                panelImageMain.Controls.Remove(panelImageInfo);
                panelImageMain.Controls.Add(ExpandedPanel);
            }
            else
            {
                panelImageMain.Controls.Remove(ExpandedPanel);
                panelImageMain.Controls.Add(panelImageBackground);
                panelImageMain.Controls.Add(panelHistogramBackground);
                panelImageMain.Controls.Add(panelImageInfo);
            }
        }

        /// <summary>
        /// The image area gets what is left after the right histogram and the bottom info strip; a
        /// hidden strip counts as zero. For a 1000x600 area with a 200-wide histogram and a
        /// 100-high info strip, the background is 800x500, the histogram 200x500 at x 800, the info
        /// strip 1000x100 at y 500, and MainPreview 796x476.
        /// </summary>
        private void LayoutMainPanels(object sender, LayoutEventArgs e)
        {
            int rightWidth = panelHistogramBackground.Width;
            int bottomHeight = panelImageInfo.Height;
            int topOffset = 0;
            if (checkBoxShowImageHistogram.Checked)
                panelHistogramBackground.Location = new Point(panelImageMain.Size.Width - panelHistogramBackground.Width, 0);
            else
                rightWidth = 0;
            if (checkBoxShowImageInfo.Checked)
            {
                panelImageInfo.Location = new Point(0, panelImageMain.Height - bottomHeight - topOffset);
                panelImageInfo.Size = new Size(panelImageMain.Width, bottomHeight);
            }
            else
            {
                bottomHeight = 0;
            }
            panelImageBackground.Size = new Size(panelImageMain.Size.Width - rightWidth, panelImageMain.Size.Height - topOffset - bottomHeight);
            // The inner image panel keeps its Y position and stops 8 pixels short of the
            // background's right and bottom edges.
            panelImage.Size = new Size(panelImageBackground.Width - 8, panelImageBackground.Height - panelImage.Location.Y - 8);
            panelHistogramBackground.Size = new Size(panelHistogramBackground.Width, panelImageMain.Size.Height - topOffset - bottomHeight);
            if (MainPreview != null)
                MainPreview.Size = new Size(panelImageBackground.Size.Width - 4, panelImageBackground.Size.Height - 24);
        }

        private void panelImage_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void OnLiveViewStarted()
        {
            SetDebugStatusSafely("Live view started");
            updateControl();
        }

        /// <summary>
        /// The live-view panel is repainted when live view stops, so the last live frame is not
        /// left on screen.
        /// </summary>
        private void OnLiveViewStopped()
        {
            SetDebugStatusSafely("Live view stopped");
            panelEvfImage.Invalidate();
            updateControl();
        }

        /// <summary>
        /// Works like PaintPreviewImages but calls the five-argument DrawItem with false before the
        /// selection flag.
        /// </summary>
        private void PaintLiveView(object sender, PaintEventArgs e)
        {
            PreviewPanel panel = (PreviewPanel)sender;
            int index = 0;
            foreach (DisplayItem item in ImageList)
            {
                bool selected = item == SelectedImage;
                if (index == (int)panel.Tag)
                {
                    try
                    {
                        DrawItem(e, item, panel, false, selected);
                    }
                    catch (Exception ex)
                    {
                        if (ex is OutOfMemoryException)
                            ReportException("Low memory", ex);
                        else
                            ReportException("Exception drawing live view image", ex);
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Same scheme as LayoutMainPanels, except that the height of panelEvfOperate is reserved.
        /// For a 1000x600 area with a 40-high operate panel and a 100-high info strip, the info
        /// strip sits at y 460 and the background is 460 high. Unlike the main layout, the previews
        /// are repainted here.
        /// </summary>
        private void LayoutLivePanels(object sender, LayoutEventArgs e)
        {
            int rightWidth = panelEvfHistogramBackground.Width;
            int bottomHeight = panelEvfImageInfo.Height;
            int topOffset = panelEvfOperate.Height;
            if (checkBoxShowEvfHistogram.Checked)
                panelEvfHistogramBackground.Location = new Point(panelEvfImageMain.Size.Width - panelEvfHistogramBackground.Width, 0);
            else
                rightWidth = 0;
            if (checkBoxShowEvfInfo.Checked)
            {
                panelEvfImageInfo.Location = new Point(0, panelEvfImageMain.Height - bottomHeight - topOffset);
                panelEvfImageInfo.Size = new Size(panelEvfImageMain.Width, bottomHeight);
            }
            else
            {
                bottomHeight = 0;
            }
            panelEvfImageBackground.Size = new Size(panelEvfImageMain.Size.Width - rightWidth, panelEvfImageMain.Size.Height - topOffset - bottomHeight);
            panelEvfImage.Size = new Size(panelEvfImageBackground.Width - 8, panelEvfImageBackground.Height - panelEvfImage.Location.Y - 8);
            panelEvfHistogramBackground.Size = new Size(panelEvfHistogramBackground.Width, panelEvfImageMain.Size.Height - topOffset - bottomHeight);
            if (SecondaryPreview != null)
            {
                SecondaryPreview.Size = new Size(panelEvfImageBackground.Size.Width - 4, panelEvfImageBackground.Size.Height - 24);
                SecondaryPreview.Invalidate();
                HistogramPreview.Invalidate();
                OverlayPreview.Invalidate();
            }
        }

        private void ToggleLiveBottomPanel(object sender, EventArgs e)
        {
            if (checkBoxShowEvfInfo.Checked)
                panelEvfImageMain.Controls.Add(panelEvfImageInfo);
            else
                panelEvfImageMain.Controls.Remove(panelEvfImageInfo);
            SecondaryPreview.Invalidate();
            HistogramPreview.Invalidate();
            OverlayPreview.Invalidate();
        }

        private void ToggleLiveRightPanel(object sender, EventArgs e)
        {
            if (checkBoxShowEvfHistogram.Checked)
                panelEvfImageMain.Controls.Add(panelEvfHistogramBackground);
            else
                panelEvfImageMain.Controls.Remove(panelEvfHistogramBackground);
            SecondaryPreview.Invalidate();
            HistogramPreview.Invalidate();
            OverlayPreview.Invalidate();
        }

        /// <summary>
        /// The expanded live layout also removes panelEvfOperate, and the single-camera layout adds
        /// it back.
        /// </summary>
        private void SwitchLiveLayout(object sender, EventArgs e)
        {
            if (checkBoxShowEvfImageAllCameras.Checked)
            {
                panelEvfImageMain.Controls.Remove(panelEvfImageBackground);
                panelEvfImageMain.Controls.Remove(panelEvfHistogramBackground);
                panelEvfImageMain.Controls.Remove(panelEvfImageInfo);
                panelEvfImageMain.Controls.Remove(panelEvfOperate);
                panelEvfImageMain.Controls.Add(ExpandedPanelB);
            }
            else
            {
                panelEvfImageMain.Controls.Remove(ExpandedPanelB);
                panelEvfImageMain.Controls.Add(panelEvfImageBackground);
                panelEvfImageMain.Controls.Add(panelEvfHistogramBackground);
                panelEvfImageMain.Controls.Add(panelEvfImageInfo);
                panelEvfImageMain.Controls.Add(panelEvfOperate);
            }
        }

        /// <summary>
        /// Both camera checkboxes only re-run CanDragPreview; its result is not used here.
        /// </summary>
        private void OnCheckCameraA(object sender, EventArgs e)
        {
            CanDragPreview();
        }

        private void OnCheckCameraB(object sender, EventArgs e)
        {
            CanDragPreview();
        }

        /// <summary>
        /// Completes a drag: the top-left of ImageBounds, in image coordinates, is sent to the
        /// selected device with SetEvfPoint. The cursor and isDragging are then reset, whether or
        /// not a drag was in progress.
        /// </summary>
        private void OnPreviewMouseDown(object sender, MouseEventArgs e)
        {
            if (CanDragPreview())
            {
                if (isDragging)
                    SelectedImage.Device.SetEvfPoint(new Point(ImageBounds.X, ImageBounds.Y));
                Cursor = Cursors.Arrow;
                isDragging = false;
            }
        }

        /// <summary>
        /// Screen coordinates become image coordinates as (mouse - offset) / (zoom * scale). For
        /// example, X 250 with OffsetX 50, ZoomFactor 2 and ScaleX 0.5 gives 200. A drag starts
        /// only if that point lies inside ImageBounds; the grab point and the rectangle's origin
        /// are kept for OnPreviewDrag.
        /// </summary>
        private void OnPreviewMouseEnter(object sender, EventArgs e)
        {
            if (CanDragPreview())
            {
                MouseEventArgs mouse = (MouseEventArgs)e;
                Point point = new Point((int)((mouse.X - OffsetX) / (ZoomFactor * ScaleX)), (int)((mouse.Y - OffsetY) / (ZoomFactor * ScaleY)));
                if (ImageBounds.Contains(point))
                {
                    Cursor = Cursors.Hand;
                    isDragging = true;
                    dragStart = new Point(point.X, point.Y);
                    dragCurrent = new Point(ImageBounds.X, ImageBounds.Y);
                }
            }
        }

        private void OnPreviewDrag(object sender, EventArgs e)
        {
            if (CanDragPreview())
            {
                MouseEventArgs mouse = (MouseEventArgs)e;
                if (isDragging)
                {
                    Rectangle previousBounds = ImageBounds;
                    Point point = new Point((int)((mouse.X - OffsetX) / (ZoomFactor * ScaleX)), (int)((mouse.Y - OffsetY) / (ZoomFactor * ScaleY)));
                    // The new origin is the starting origin plus the pointer's movement since the
                    // grab. With dragCurrent.X 100, dragStart.X 200 and the pointer at 230, X
                    // becomes 130.
                    ImageBounds.X = dragCurrent.X + point.X - dragStart.X;
                    ImageBounds.Y = dragCurrent.Y + point.Y - dragStart.Y;
                    // If the moved rectangle would leave ClipBounds, the last valid bounds are
                    // restored. The rectangle therefore stops at the edge instead of going partly
                    // outside.
                    if (!ClipBounds.Contains(ImageBounds))
                        ImageBounds = previousBounds;
                    SecondaryPreview.Invalidate();
                }
            }
        }

        /// <summary>
        /// Exit is always enabled, and save is enabled only for a changed project. The mode branch
        /// runs last and sets new, load, close and recent again, so those four follow the project
        /// mode only: all disabled in Program or Manual mode. Save and save-as keep the values set
        /// by the project check.
        /// </summary>
        private void UpdateMenuState(object sender, EventArgs e)
        {
            newToolStripMenuItem.Enabled = true;
            loadToolStripMenuItem.Enabled = true;
            exitToolStripMenuItem.Enabled = true;
            if (project != null)
            {
                closeToolStripMenuItem.Enabled = true;
                saveToolStripMenuItem.Enabled = project.changed;
                saveAsToolStripMenuItem.Enabled = true;
            }
            else
            {
                closeToolStripMenuItem.Enabled = false;
                saveToolStripMenuItem.Enabled = false;
                saveAsToolStripMenuItem.Enabled = false;
            }
            if (AppOptions.mainOpts.RecentFileCount() > 0)
                recentProjectsToolStripMenuItem.Enabled = true;
            else
                recentProjectsToolStripMenuItem.Enabled = false;
            if (project != null && project.Mode == TordeVex.Project.ProjectMode.Program)
            {
                newToolStripMenuItem.Enabled = false;
                loadToolStripMenuItem.Enabled = false;
                closeToolStripMenuItem.Enabled = false;
                recentProjectsToolStripMenuItem.Enabled = false;
            }
            else if (project != null && project.Mode == TordeVex.Project.ProjectMode.Manual)
            {
                newToolStripMenuItem.Enabled = false;
                loadToolStripMenuItem.Enabled = false;
                closeToolStripMenuItem.Enabled = false;
                recentProjectsToolStripMenuItem.Enabled = false;
            }
            else
            {
                newToolStripMenuItem.Enabled = true;
                loadToolStripMenuItem.Enabled = true;
                closeToolStripMenuItem.Enabled = project != null;
                recentProjectsToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// New and Close both use the same SaveBeforeAction(true, false) call.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveBeforeAction(true, false);
        }

        private void OnOpenProjectClick(object sender, EventArgs e)
        {
            // LastProjectFolder is updated from the chosen file's directory, so the next open or
            // save-as dialog starts there.
            OpenProjectDialog.InitialDirectory = LastProjectFolder;
            OpenProjectDialog.RestoreDirectory = true;
            OpenProjectDialog.FileName = "";
            OpenProjectDialog.DefaultExt = TordeVex.Project.defaultProjectFileNameExtension;
            OpenProjectDialog.Filter = TordeVex.Project.projectFileNameFilter;
            if (OpenProjectDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fileInfo = new FileInfo(OpenProjectDialog.FileName);
                LastProjectFolder = fileInfo.Directory.ToString();
                OpenProject(OpenProjectDialog.FileName);
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveBeforeAction(true, false);
        }

        /// <summary>
        /// Saves to the project's current PathName without showing a dialog.
        /// </summary>
        private void OnSaveClick(object sender, EventArgs e)
        {
            SaveProjectFile(project.PathName);
        }

        private void OnSaveAsClick(object sender, EventArgs e)
        {
            SaveProjectDialog.FileName = project.PathName;
            SaveProjectDialog.DefaultExt = TordeVex.Project.defaultProjectFileNameExtension;
            SaveProjectDialog.Filter = TordeVex.Project.projectFileNameFilter;
            SaveProjectDialog.InitialDirectory = LastProjectFolder;
            SaveProjectDialog.AddExtension = true;
            SaveProjectDialog.RestoreDirectory = true;
            if (SaveProjectDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fileInfo = new FileInfo(SaveProjectDialog.FileName);
                LastProjectFolder = fileInfo.Directory.ToString();
                SaveProjectFile(SaveProjectDialog.FileName);
            }
        }

        /// <summary>
        /// Rebuilds the recent-projects drop-down each time it is called. Only files that still
        /// exist get an item. A path that makes FileInfo throw is skipped silently, so one bad
        /// entry does not stop the rest of the list.
        /// </summary>
        private void BuildRecentProjectsMenu(object sender, EventArgs e)
        {
            if (recentProjectsToolStripMenuItem.DropDownItems.Count > 0)
                recentProjectsToolStripMenuItem.DropDown.Dispose();
            recentProjectsToolStripMenuItem.DropDown = new ToolStripDropDown();
            for (int i = 0; i < AppOptions.mainOpts.RecentFileCount(); i++)
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(AppOptions.mainOpts.GetRecentFile(i));
                    if (fileInfo.Exists)
                    {
                        ToolStripMenuItem menuItem = new ToolStripMenuItem();
                        menuItem.Text = fileInfo.FullName;
                        menuItem.Tag = fileInfo;
                        recentProjectsToolStripMenuItem.DropDownItems.Add(menuItem);
                        menuItem.Click += new EventHandler(OnRecentProjectClick);
                    }
                }
                catch
                {
                }
            }
        }

        private void OnRecentProjectClick(object sender, EventArgs e)
        {
            // The path comes from the item's Text, which was set to FullName; the FileInfo stored
            // in Tag is not read.
            string path = ((ToolStripMenuItem)sender).Text;
            if (path != null)
                OpenProject(path);
        }

        /// <summary>
        /// When the window is maximized or minimized, RestoreBounds is saved instead of the current
        /// size and location, so the stored normal-window size is kept. Any error is swallowed so
        /// that exiting can go on.
        /// </summary>
        private void SaveWindowSettings()
        {
            try
            {
                ValsaRo.Properties.Settings.Default.MyState = WindowState;
                if (WindowState == FormWindowState.Normal)
                {
                    ValsaRo.Properties.Settings.Default.MySize = Size;
                    ValsaRo.Properties.Settings.Default.MyLoc = Location;
                }
                else
                {
                    ValsaRo.Properties.Settings.Default.MySize = RestoreBounds.Size;
                    ValsaRo.Properties.Settings.Default.MyLoc = RestoreBounds.Location;
                }
                ValsaRo.Properties.Settings.Default.SplashLoc = StatusWindowHost.WindowLocation;
                ValsaRo.Properties.Settings.Default.SplashSize = StatusWindowHost.WindowSize;
                ValsaRo.Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        private void OnExitClick(object sender, EventArgs e)
        {
            // Cancel aborts the exit. Otherwise the project is closed and the cameras
            // disconnected, and the window settings are saved before the form closes.
            DialogResult result = ConfirmSaveChanges(true);
            if (result != DialogResult.Cancel)
            {
                CloseProject(false);
                DisconnectIdleCameras();
                SaveWindowSettings();
                Close();
            }
        }

        private void OnAboutClick(object sender, EventArgs e)
        {
            CameraInfoDialog dialog = new CameraInfoDialog();
            dialog.ShowDialog();
        }

        private void OnApiGroupChanged(object sender, EventArgs e)
        {
            // The API group is read before the group dialog so that a change can be detected;
            // only a change restarts the camera API and reopens the project.
            int apiGroup = AppOptions.mainOpts.ApiGroup;
            SelectApiGroup(false);
            if (AppOptions.mainOpts.ApiGroup != apiGroup)
            {
                // The path is read before SaveBeforeAction and reopened only after the camera API
                // has been reinitialised.
                string projectPath = project.PathName;
                SaveBeforeAction(true, true);
                // The old cameras, queue and SDK end as they do on Exit.
                EndCameraApi();
                Thread.Sleep(1000);
                InitializeCameraApi();
                OpenProject(projectPath);
            }
        }

        private void OnEmptyHandler(object sender, EventArgs e)
        {
        }

        private void OnResetSizeClick(object sender, EventArgs e)
        {
            // Sets the outer form size, borders included, to 1280x720.
            Size = new Size(1280, 720);
        }

        private void OnOpenWebsiteClick(object sender, EventArgs e)
        {
            // Process.Start hands the address to the system shell. If that throws, the error text
            // and the address are shown so the user can open the page manually.
            string url = "http://www.vendor.example";
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message + "\r\nPlease visit " + url + " with your browser.", "Browser error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void OnOpenSupportClick(object sender, EventArgs e)
        {
            string url = "http://support.vendor.example/";
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message + "\r\nPlease visit " + url + " with your browser.", "Browser error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The storage refresh applies settings only while a camera image is selected.
        /// </summary>
        private void buttonStorageRefresh_Click(object sender, EventArgs e)
        {
            if (SelectedImage != null)
            {
                ApplySettings();
            }
        }

        /// <summary>
        /// The storage debug-save button starts capture and the properties debug-save button stops
        /// it.
        /// </summary>
        private void buttonStorageDebugSave_Click(object sender, EventArgs e)
        {
            StartCapture();
        }

        private void buttonPropertiesDebugSave_Click(object sender, EventArgs e)
        {
            StopCapture();
        }

        private void buttonDownloadImages_Click(object sender, EventArgs e)
        {
            if (SelectedImage != null)
            {
                CopyImagesFromCard();
            }
        }

        private void OnReleaseShutterClick(object sender, EventArgs e)
        {
            // In master mode the named capture event is set before the local camera fires, so
            // processes waiting on it are signalled even when no camera is selected here.
            if (project.MasterSettings.Master_Message)
            {
                if (ShutterEvent == null)
                    ShutterEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "GBTCaptureImage1");
                ShutterEvent.Set();
                if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceShutterSync"))
                    AppendLogSafely(string.Format("Master release sent @ {0} (ms)", DateTime.Now.ToString("HH-mm-ss-FFF (FFFFFF)")));
            }
            if (SelectedImage != null)
            {
                TriggerShutter(SelectedImage.Device);
            }
        }

        private void buttonReleaseAll_Click(object sender, EventArgs e)
        {
            ResetAll();
        }

        private void buttonReleaseStop_Click(object sender, EventArgs e)
        {
            StopCameras(false);
        }

        /// <summary>
        /// The shutter button's mouse events map to separate camera actions. Entering releases the
        /// selected camera, pressing downloads its card, and releasing or leaving shuts it down.
        /// Each action needs a selected image.
        /// </summary>
        private void buttonShutter_MouseEnter(object sender, EventArgs e)
        {
            if (SelectedImage != null)
                ReleaseCamera(SelectedImage.Device);
        }

        private void buttonShutter_MouseDown(object sender, MouseEventArgs e)
        {
            if (SelectedImage != null)
                DownloadCameraCard(SelectedImage.Device);
        }

        private void buttonShutter_MouseUp(object sender, MouseEventArgs e)
        {
            if (SelectedImage != null)
                ShutdownCamera(SelectedImage.Device);
        }

        private void buttonShutter_MouseLeave(object sender, EventArgs e)
        {
            if (SelectedImage != null)
                ShutdownCamera(SelectedImage.Device);
        }
    }
}
