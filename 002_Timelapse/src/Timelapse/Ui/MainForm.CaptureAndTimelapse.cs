/*
 * Turns camera events into session records and drives projects, manual and program timelapses,
 * slave motion devices and some UI state for the main form. Camera callbacks may arrive off the UI
 * thread. A new item is passed with BeginInvoke to the handler that records the image, redraws
 * previews and steps the motion devices through ResumeWaitingDevices. Project methods replace the
 * shared project field, then reapply master settings, the frame timer interval and the session
 * image limit from it. Start and stop branch on the master/slave mode: MX3 and TB3 slaves get a
 * shot count, a Phidget slave runs without the timer, and other modes use the project's timelapse
 * timer, whose idle ticks save logs and refresh the next-step text. StopTimelapse,
 * StartProgramTimelapse and OnTimelapseIdle read project without a null check, so a project must
 * exist before they run.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Timers;
using System.Threading;

using ValsaRo;
using TordeVex;
using PellaTo;
using ValsaRo.Properties;

using AutoRamp;
using MX3Controls;
using StatusMonitor;
using NewItemEventArgs = Events.ItemCreatedEvent;
using StatusEventArgs = CameraSdk.SettingBase;
using BulbExposureEventArgs = CameraControl2.BulbEventArgs;
using BulbExposureInfoEventArgs = CameraProperties.BulbExposureTimeEventArgs;

namespace Timelapse.Ui
{
    using CameraControl = CameraControl2.CameraController;
    using CameraList = CameraSdk2.CameraController;
  public partial class MainForm: Form
  {
		/// <summary>
		/// Maps a bulb event onto the camera's busy state: Started false marks it idle, anything
		/// else marks it active.
		/// </summary>
		private void HandleBulbEvent(CameraControl camera, BulbExposureEventArgs e)
		{
				if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceBulbEvents") == true)
						AppendLogSafely(String.Concat(e.ToString(), "->", camera.GetName()));

				if (e.Started == false)
						OnCameraIdle(camera);
				else
						OnCameraActive(camera);
		}

		/// <summary>
		/// An exposure-time update only comes while a bulb exposure runs, so it is forwarded as a
		/// bulb "started" event with the same context, which keeps the camera marked active.
		/// </summary>
		private void HandleExposureEvent(CameraControl camera, BulbExposureInfoEventArgs e)
		{
				if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceBulbExposureTimeEvents") == true)
						AppendLogSafely(String.Concat(e.ToString(), "->", camera.GetName()));

				HandleBulbEvent(camera, new BulbExposureEventArgs(e.Context, true));
		}

		/// <summary>
		/// A downloaded image: it becomes the camera's newest image, goes into the session history
		/// and its image log, is logged, and the previews are redrawn.
		/// </summary>
		private void HandleExposureEvent(CameraControl camera, StatusEventArgs e)
		{
				// The cast assumes the setting passed in is a new-item event. HandleItemCreated is
				// the caller that queues it that way.
				global::CameraControls.ImageFile image = ((NewItemEventArgs)e).Item;
				// A camera with no display item still has its image recorded in the history below.
				// Only the preview slot and the info panel are skipped.
				DisplayItem item = FindDisplayItem(camera);
				if(item != null)
						item.m_displayImage = image;
				if(item != null && item == SelectedImage)
						ShowImageInfo(item);

				SessionHistory.ImageInfo info = new SessionHistory.ImageInfo();
				info.fileName = image.FullPathName;
				info.timeShutterReleaseSent = image.CaptureTime;
				info.timeDownloadCompleted = image.ModifiedTime;
				info.Tv = image.ShutterSpeed.GetStrValue();
				info.Av = image.Aperture.GetStrValue();
				info.ISO = image.Iso.GetStrValue();
				info.AEMode = image.ShootingMode.GetStrValue();
				info.WB = image.WhiteBalance.GetStrValue();
				info.TvValue = image.ShutterSpeed.GetDoubleValue();
				info.AvValue = image.Aperture.GetDoubleValue();
				info.ISOValue = image.Iso.GetDoubleValue();
				info.ExpCompValue = image.ExposureComp.GetDoubleValue();
				info.MeanLuminance = image.ExposureHistogram.MeanLuminance;
				info.MaxRed = image.ExposureHistogram.Maximum;
				info.NdFilter = image.NdFilter;
				info.InterleaveIndex = image.Interleave;
				info.SunAngle = image.MinLevel;
				info.SunExposure = image.MaxLevel;
				info.SceneLuminance = image.LowThreshold;
				info.RampTv = image.ShutterSeconds;
				// The time from shutter release to finished download, e.g. released at 10.000 s
				// and written at 12.350 s gives 2350 ms.
				info.Capture_time_ms = (image.ModifiedTime - image.CaptureTime).TotalMilliseconds;

				// The last argument keeps a copy of the newest image only when a project exists
				// and its preview settings ask for it.
				sessionHistory.AddImage(camera.FullName(), image.PreviewBitmap, image.ExposureHistogram, info,
						project != null && project.Preview.SaveCopyOfNewestImage);
				// The plan graph shows the session's frames beside the planned ones.
				ProgramTracker.AddImageFrame(info);
				LivePreview.Invalidate();
				AppendLog(String.Format("{0} {1} {2}", camera.GetName(), Path.GetFileName(info.fileName), image.GetExposureSummary()));
				// In master-message mode each downloaded image sets the named capture event, so a
				// waiting slave can take its own frame.
				if(project != null && project.MasterSettings.Master_Message)
						SignalCapture();
				if(project != null && project.MasterSettings.Master_PhidgetCapture && AppOptions.phidgetOpts.Enabled)
						AppOptions.phidgetOpts.Pulse(AppOptions.phidgetOpts.CaptureOutputs);
				// The first image of each release is a program step.
				if(project != null && project.Mode == TordeVex.Project.ProjectMode.Program && image.Interleave <= 1)
				{
						// Counts steps only for the first frame of a release (Interleave 0 or 1).
						// Later interleaved frames of the same release leave the count alone, so
						// the count tracks releases, not files.
						project.Program.CompletedStepCount++;
						NotifyProgramImage(image);
				}
				// Once a frame of a running timelapse the motion devices take their step; an MX3 or TB3
				// master waits for its slave's frame before it moves on.
				if(project != null && image.Interleave <= 1 && (project.Mode != TordeVex.Project.ProjectMode.Edit
						|| project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_MX3
						|| project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_TB3))
						ResumeWaitingDevices();
				// Redrawing comes last so the previews, histogram and panels show the history and
				// step count that were just updated.
				MainPreview.Invalidate();
				HistogramPreview.Invalidate();
				ExpandedPanel.RefreshPanels();
				InvalidatePreviews();
				UpdateCameraStatus();
		}

		/// <summary>
		/// Creates the handle on first use only and keeps it in captureSignal for later calls.
		/// </summary>
		private void SignalCapture()
		{
				// A named, auto-reset event that starts unsignalled. Each Set releases one waiting
				// thread, here or in another process that opens the same name, and then resets
				// itself.
				if (captureSignal == null)
						captureSignal = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset, "GBTImageCapture");

				captureSignal.Set();
		}

		/// <summary>
		/// Runs on the camera's event thread. The script step happens here, but the image handling
		/// is queued to the UI thread, because it touches controls.
		/// </summary>
		private void HandleItemCreated(CameraControl camera, NewItemEventArgs e)
		{
				if(AppOptions.debugOpts.GetDebugFlagOrAdd("traceNewItemCreatedEvents") == true)
						AppendLogSafely(String.Concat(e.ToString(), "->", camera.GetName()));

				// An event with no item is only traced, never recorded.
				if(e.Item != null)
				{
						if(ProgramTracker != null)
								ProgramTracker.StepScript(camera);
						ProgressCallback handler = new ProgressCallback(HandleExposureEvent);
						object[] argsToHandler = new object[2];
						argsToHandler[0] = camera;
						argsToHandler[1] = e;
						// BeginInvoke returns at once, so the camera thread does not wait for the
						// previews to redraw.
						this.BeginInvoke(handler, argsToHandler);
				}
		}

		/// <summary>
		/// Loads the cached pan and frame lists of the selected camera into their settings panels.
		/// RefreshStatusPanels below unloads the same pairs.
		/// </summary>
		private void RefreshCameraPanels()
		{
				if(SelectedImage != null)
				{
						LoadCacheFiles(SelectedImage.PanList, flowLayoutPanelSettingsControl);
						LoadCacheFiles(SelectedImage.FrameList, flowLayoutPanelSettingsSetup);
				}
		}

		private void RefreshStatusPanels()
		{
				if(SelectedImage != null)
				{
						UnloadCacheFiles(SelectedImage.PanList, flowLayoutPanelSettingsControl);
						UnloadCacheFiles(SelectedImage.FrameList, flowLayoutPanelSettingsSetup);
				}
		}

		/// <summary>
		/// Null is accepted and adds nothing. Every element must be a UserControl, or the foreach
		/// cast throws.
		/// </summary>
		public void AddControls(ArrayList controls)
		{
				if(controls != null)
				{
						foreach(UserControl control in controls)
								AddControl(control);
				}
		}

		/// <summary>
		/// Drops idle cameras before the project is replaced, so none stays tied to the old
		/// project.
		/// </summary>
		private void CreateNewProject()
		{
				if(masterSettings == null)
						masterSettings = new MasterSettings();
				
				DisconnectIdleCameras();

				project = new TordeVex.Project();
				
				// A fresh project starts from default master settings, not from the ones the
				// previous project used.
				ApplyMasterSettings(new MasterSettings());
				
				project.Capture.FolderName = AppOptions.mainOpts.DefaultCaptureFolder;
				project.Capture.DateTimeFileNameFormat = AppOptions.mainOpts.DefaultDateTimeFileNameFormat;
				
				// Copies the limits of the new project into the shared history limit and the frame
				// timer, which otherwise keep the old project's values.
				SessionHistory.MaximumImageCount = project.Preview.MaximumImageCount ;
        frameTimer.Interval = project.Preview.FrameInterval;
				
				project.Mx2DollySettings.TravelLimit = AppOptions.dollyOpts.MaximumTravel;
        project.Mx2DollySettings.StepDistance = AppOptions.dollyOpts.DefaultStep;

				AppendLogSafely(String.Format("New project {0}", project.FileName));

				newProjectCount++;

				updateProjectControls();
		}

		/// <summary>
		/// Returns true only when the file opened. A cancelled save prompt or an empty path leaves
		/// the current project untouched and returns false. A failed open replaces it with a new
		/// project.
		/// </summary>
		private bool OpenProject(String pathName)
		{
				bool result = false;
				
				if(confirmSaveProject() == true)
				{
						if (String.IsNullOrEmpty(pathName) == false)
						{
								try
								{
										// Idle cameras are dropped before the attempt, so they
										// stay disconnected even when the open fails.
										DisconnectIdleCameras();

										project = TordeVex.Project.Open(pathName);
										
										result = true;
								}

								catch(Exception e)
								{
										project = null;
										StringBuilder messageBuilder = new StringBuilder();
										messageBuilder.AppendLine(e.Message);
										// Collects the outer message and at most six inner
										// exception messages, one per line, so a deep chain shows
										// up to seven lines.
										Exception ex = e.InnerException;
										int level = 0;
										while(ex != null && level < 6)
										{
												messageBuilder.AppendLine(ex.Message);
												ex = ex.InnerException;
												level++;
										}
										
										MessageBox.Show(messageBuilder.ToString(), Resources.ProjectFileIOError);
								}

								if(result == true)
								{
										AppendLogSafely(String.Format("Open project {0}", project.FileName));

										AppOptions.mainOpts.AddToMemoryList(project.PathName);
										
										// With multiple cameras turned off, a project saved for
										// several cameras is cut to one in memory.
										if(AppOptions.mainOpts.AllowMultipleCameras == false)
												project.Setup.NumberOfCameras = 1;

										SessionHistory.MaximumImageCount = project.Preview.MaximumImageCount ;
										frameTimer.Interval = project.Preview.FrameInterval;
										
										// The project's master settings are applied through a
										// clone of them.
										ApplyMasterSettings((MasterSettings)project.MasterSettings.Clone());
										updateProjectControls();
								}
								else
										CreateNewProject();
						}
				}
				
				return result;
		}

		/// <summary>
		/// A running timelapse or program, i.e. any mode other than Edit, is handled before unsaved
		/// changes. With PromptToEndTimelapse it returns Cancel. Without it the timelapse is
		/// stopped and No is returned, so nothing is saved.
		/// </summary>
		private DialogResult PromptSaveChanges()
		{
				DialogResult result = DialogResult.No;
				
				if(project != null &&  project.Mode != TordeVex.Project.ProjectMode.Edit)
				{
						if(AppOptions.mainOpts.PromptToEndTimelapse == true)
						{
								MessageBox.Show("Please end timelapse before quitting", "ValsaRo");

								result = DialogResult.Cancel;
						}
						else
						{
								result = DialogResult.No;
								
								StopTimelapse();
						}
				}
				else if (project != null && project.changed == true)
				{
						// Only an edited, changed project asks the user. Yes, No or Cancel comes
						// back to the caller unchanged.
						result = MessageBox.Show(String.Format(Resources.SaveProjectPromptMessage,
								project.PathName ),
								String.Format(Resources.SaveProjectPromptTitle, 
								System.Reflection.Assembly.GetExecutingAssembly().GetName().Name), 
										MessageBoxButtons.YesNoCancel);
				}
				
				return(result);
		}

		/// <summary>
		/// Without a change the result stays No. With a change and no prompt it is Yes, which saves
		/// without asking.
		/// </summary>
		private DialogResult SaveBeforeAction(bool promptToSave, bool formClosing)
		{
				DialogResult result = DialogResult.No;

				if (project != null && project.changed == true)
				{
						if(promptToSave == true)
								result = PromptSaveChanges();
						else
								result = DialogResult.Yes;
				}

				// Cancel leaves the project as it is. Yes saves to the current path first, and
				// both Yes and No then start a new project unless the isClosing field is set.
				if(result != DialogResult.Cancel)
				{
						if(result == DialogResult.Yes)
						{
								AppendLog("Saving the project file");
								
								saveProject(project.PathName);
						}

						if(isClosing == false)
						{
								CreateNewProject();
						}
				}

				return(result);
		}

		private void buttonProgramBegin_Click(object sender, EventArgs e)
		{
				// The true argument asks for the program-mode checks. The manual Start button
				// passes false.
				if(verifyPreparedToStartTimelapse(true) == true)
				{
						if(AppOptions.featureOpts.StopLiveViewForTimelapse == true)
								stopLiveView();
						
						// Each slave mode needs its device link before the program restarts. An
						// MX3 or TB3 with a closed USB port only gets a warning, and nothing
						// starts.
						if(project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_MX3)
						{
								if(AppOptions.dollyOpts.PortIsOpen() == true)
										RestartIdle();
								else
										MessageBox.Show("MX3 USB connection is not open", "Slave/MX3", 
												MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						else if(project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_TB3)
						{
								if(AppOptions.panTiltOpts.IsPortOpen() == true)
										RestartIdle();
								else
										MessageBox.Show("TB3 USB connection is not open", "Slave/TB3", 
												MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						else if(project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_Phidget)
						{
								// A disabled Phidget blocks the start. An enabled one is opened if
								// needed before RestartIdle.
								if(AppOptions.phidgetOpts.Enabled == false)
										MessageBox.Show("Phidget connection is not enabled", "Slave/Phidget", 
												MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								else
								{
										if(AppOptions.phidgetOpts.IsOpen == false)
												AppOptions.phidgetOpts.Open();
										
										RestartIdle();
								}
						}
             else
						{		
								RestartIdle();
						}
				}
		}

		private void OnProgramStart(object sender, EventArgs e)
		{
				RequestEnd(true);
		}

		private void buttonProgramPause_Click(object sender, EventArgs e)
		{
				PauseProgram();
		}

		private void buttonProgramResume_Click(object sender, EventArgs e)
		{
				ResumeProgram();
		}

		private void buttonScanForCameras_Click(object sender, EventArgs e)
		{
				ScanForCameras(true);
		}

		private void buttonConnect_Click(object sender, EventArgs e)
		{
				CameraList.CameraInfo entry = (CameraList.CameraInfo)comboBoxTethered.SelectedItem;

				if(entry != null)
				{
						// With one camera connected, a selected image, and a setup for at most one
						// camera, the connected camera is closed first, so a new connection
						// replaces it.
						if(project != null && activeCameraCount == 1 && SelectedImage != null
								&& activeCameraCount >= project.Setup.NumberOfCameras)
						{
								CloseCamera(SelectedImage.Device);

								// After that close, the chosen entry is connected here only when
								// automatic connection is off.
								if(project.Setup.ConnectAutomatic == false)
										ConnectCamera(entry);
						}
						else
								ConnectCamera(entry);
				}
		}

		private void buttonDisconnect_Click(object sender, EventArgs e)
		{
				if(SelectedImage != null)
						CloseCamera(SelectedImage.Device);
		}

		private void buttonRefreshSettings_Click(object sender, EventArgs e)
		{
				if(SelectedImage != null)
				{
						// Reconnects the selected camera and then pings the UI.
						ReconnectCamera(SelectedImage.Device);
						PingUi();
				}
		}

		private void buttonEngage_Click(object sender, EventArgs e)
		{
				if(SelectedImage != null)
						EngageCamera(SelectedImage.Device);
		}

		private void buttonDisengage_Click(object sender, EventArgs e)
		{
				if(SelectedImage != null)
						DisengageCamera(SelectedImage.Device);
		}

		private void comboBoxCamerasConnected_SelectedIndexChanged(object sender, EventArgs e)
		{
				// The cast assumes the combo box holds strings. The selected name is disconnected,
				// then the controls are refreshed.
				ComboBox comboBox = (ComboBox)sender;
				string selected = (string)comboBox.SelectedItem;
				DisconnectMatchingCamera(selected);
				updateControl();
		}

		private void OnToolButtonClicked(object sender, EventArgs e)
		{
				ToolStripButton button = (ToolStripButton)sender;
				string buttonText = button.Text;
				DisconnectMatchingCamera(buttonText);
		}

		private void buttonClearSessionLog_Click(object sender, EventArgs e)
		{
				StopShooting();
		}

		private void buttonSaveSessionLog_Click(object sender, EventArgs e)
		{
				StopAllMotors();
		}

		private void buttonLiveViewStart_Click(object sender, EventArgs e)
		{
				startLiveView();
		}

		private void buttonLiveViewStop_Click(object sender, EventArgs e)
		{
				stopLiveView();
		}

		private void buttonFocusNearest_Click(object sender, EventArgs e)
		{
				// Each focus button passes its own fixed code to takeControl: the three near
				// buttons pass 3, 2 and 1, and the three far buttons the same numbers with 0x8000
				// added.
				takeControl(3u);
		}

		private void buttonFocusNearer_Click(object sender, EventArgs e)
		{
				takeControl(2u);
		}

		private void buttonFocusNear_Click(object sender, EventArgs e)
		{
				takeControl(1u);
		}

		private void buttonFocusFar_Click(object sender, EventArgs e)
		{
				takeControl(0x8001u);
		}

		private void buttonFocusFarther_Click(object sender, EventArgs e)
		{
				takeControl(0x8002u);
		}

		private void buttonFocusFarthest_Click(object sender, EventArgs e)
		{
				takeControl(0x8003u);
		}

		private void buttonStartTimelapse_Click(object sender, EventArgs e)
		{
				String reason;
				
				// A manual start that fails its checks does nothing. When startTimelapse returns a
				// non-null reason, that text is shown as the error.
				if(verifyPreparedToStartTimelapse(false) == true)
				{
						if(AppOptions.featureOpts.StopLiveViewForTimelapse == true)
								stopLiveView();
						
						reason = startTimelapse();

						if(reason != null)
								MessageBox.Show(reason, "Timelapse Start Error");		
				}
		}

		private void OnStopTimelapseClicked(object sender, EventArgs e)
		{
				StopTimelapse();
		}

		/// <summary>
		/// The delay is split into seconds with milliseconds, minutes and hours controls.
		/// updatingControls is set while writing so the change handlers ignore these writes.
		/// </summary>
		private void UpdateTimerDisplay()
		{
				// IntervalTimeSpan.Hours leaves out whole days, so an interval of 1 day 2 hours
				// shows 2 hours.
				double dhours, dminutes, dseconds;

				try
				{	
						dhours = Convert.ToDouble(project.timelapseTimer.IntervalTimeSpan.Hours);
						dminutes = Convert.ToDouble(project.timelapseTimer.IntervalTimeSpan.Minutes);
						// Seconds carry their milliseconds as a fraction, e.g. 5 s 250 ms becomes
						// 5.25.
						dseconds = Convert.ToDouble(project.timelapseTimer.IntervalTimeSpan.Seconds) + Convert.ToDouble(project.timelapseTimer.IntervalTimeSpan.Milliseconds) / 1000.0;
						
						// Any exception in this block, such as a value the NumericUpDown range
						// rejects, is swallowed, and the controls keep what was already written.
						updatingControls = true;

						numericUpDownIntervalSeconds.Value = Convert.ToDecimal(dseconds);
						numericUpDownIntervalMinutes.Value = Convert.ToDecimal(dminutes);
						numericUpDownIntervalHours.Value = Convert.ToDecimal(dhours);

						updatingControls = false;
				}

				catch (Exception)
				{
				}
		}
		
		/// <summary>
		/// UpdateTimerDisplay writes these same controls and fires this handler again. updatingControls
		/// is true during that write, so the guard below stops the loop.
		/// </summary>
		private void OnTimerValueChanged(object sender, EventArgs args)
		{
				double dhours, dminutes, dseconds;
				double remainder;

				if(project != null && updatingControls == false)
				{
						// Any user edit of the three fields marks the project unsaved, even if the
						// interval ends up the same.
						project.changed = true;

						dhours = Convert.ToDouble(numericUpDownIntervalHours.Value);
						dminutes = Convert.ToDouble(numericUpDownIntervalMinutes.Value);
						dseconds = Convert.ToDouble(numericUpDownIntervalSeconds.Value);
						// Milliseconds come from the fraction of the seconds field, e.g. 75.5 s
						// gives 500 ms.
						remainder = (dseconds) % 1 * 1000;
						
						// Carries once per unit: 75.5 s becomes 1 min 15.5 s. A value of 130 s
						// keeps 70 s after one carry, and TimeSpan then adds the extra minute
						// itself.
						if(dseconds >= 60)
						{
								dminutes += 1;
								dseconds -= 60;
						}

						if(dminutes >= 60)
						{
								dhours++;
								dminutes -= 60;
						}
						
						// Hours are capped at 24 after the minute carry. The TimeSpan takes 0
						// days.
						if(dhours > 24)
								dhours = 24;

						// The same TimeSpan goes to both the capture settings and the timer, so
						// both hold the same interval.
						project.Capture.timelapseInterval = project.timelapseTimer.IntervalTimeSpan = new TimeSpan((int)0, (int)dhours, (int)dminutes, (int)dseconds, (int)remainder);
						
						// Writes the normalised value back into the controls, e.g. 75.5 s is shown
						// again as 1 min 15.5 s.
						UpdateTimerDisplay();

						updateControl();
				}
		}
		
		private void OnFollowPlanChanged(object sender, EventArgs e)
		{
				bool promptSuceeded;
				
				// Ignored without a selected camera or while controls are being written by code.
				if (SelectedImage != null && updatingControls == false)
				{
						promptSuceeded = true;
						
						// Turning follow-plan on shows the slave-mode warning unless the user
						// chose to hide it. If the prompt fails, the tracker is not changed, but
						// the controls are still refreshed.
						if ((AppOptions.mainOpts.DontShowFollowPlanWarning == false) && checkBoxFollowAutoRampScript.Checked == true)
								promptSuceeded = promptFollowPlanSlaveModeWarning();
						
						if(promptSuceeded == true && ProgramTracker != null)
								ProgramTracker.SetFollowPlan(SelectedImage.Device, checkBoxFollowAutoRampScript.Checked);
						
						updateControl();
				}
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
				AppendLog(e.ToString());

				bool formClosing;

				// Task Manager and Windows shutdown count as forced closes. For those,
				// promptSettingsChangedBeforeExit gets false, and the project save is told the
				// form is closing.
				formClosing = ((e.CloseReason == CloseReason.TaskManagerClosing) || (e.CloseReason == CloseReason.WindowsShutDown)) ?
						true : false;

				DialogResult dialogResult = promptSettingsChangedBeforeExit(!formClosing);
				
				// A cancelled close skips the project save, but the window settings, device links
				// and workers below are still handled.
				if (dialogResult == DialogResult.Cancel)
					e.Cancel = true;
				else
				{						
						dialogResult = confirmSaveProject(false, formClosing);
				}
				
				SaveWindowSettings();
				
				// Each shutdown step has its own try, so one failing device does not skip the
				// others.
				try
				{
						AppOptions.panTiltOpts.Disconnect();
				}
				catch
				{
				}

				try
				{
						AppOptions.dollyOpts.CloseSerialPort();
				}
				catch
				{
				}

				try
				{
						// CancelAsync only asks each worker to stop and does not wait for it.
						backgroundWorkerMonitorProperties.CancelAsync();
						idleSaveWorker.CancelAsync();
				}
				catch(Exception)
				{
				}
		}

		private void OnNoOp(object sender, EventArgs e)
		{
		}

		private void OnNewSessionRequested(object sender, EventArgs e)
		{
				if(project != null)
				{
						// Sets a flag only. The new session begins when the capture code next
						// reads it.
						project.Capture.BeginNewSession = true;
				}
		}

		private void buttonPlayPause_MouseEnter(object sender, EventArgs e)
		{
				// Hovering and leaving set fixed combinations of the three state flags, and
				// updateControl redraws from them.
				isTimelapseRunning = true;
				isConnecting = false;
				isCameraBusy = false;

				updateControl();
		}

		private void buttonPlayPause_MouseLeave(object sender, EventArgs e)
		{
				isTimelapseRunning = false;
				isConnecting = false;
				isCameraBusy = true;

				updateControl();
		}

		private void buttonMonitor_MouseEnter(object sender, EventArgs e)
		{
				isTimelapseRunning = false;
				isConnecting = true;
				isCameraBusy = false;

				updateControl();
		}

		private void buttonMonitor_MouseLeave(object sender, EventArgs e)
		{
				isTimelapseRunning = false;
				isConnecting = false;
				isCameraBusy = true;

				updateControl();
		}

		/// <summary>
		/// Lowest of the two slave values, e.g. 5 and 3 gives 3.
		/// </summary>
		private int SlaveMinimumValue()
		{
				return Math.Min(slaveOneValue, slaveTwoValue);
		}

		private bool AnySlaveActive()
		{
				// The slave 1 flag is isPaused and the slave 2 flag is isDirty2.
				return (isPaused == true || isDirty2 == true);
		}

		/// <summary>
		/// Any slave number other than 1 is treated as slave 2. errorCount is recalculated only
		/// when the stored value actually changes, but the slave's flag is set every time.
		/// </summary>
		private void SetSlaveValue(int value, int slave)
		{
				if(slave == 1)
				{
						if(slaveOneValue != value)
						{
								slaveOneValue = value;
								errorCount = SlaveMinimumValue();
						}
						
						isPaused = true;
				}
				else
				{
						if(slaveTwoValue != value)
						{
								slaveTwoValue = value;
								errorCount = SlaveMinimumValue();
						}
						
						isDirty2 = true;
				}
		}

		/// <summary>
		/// Resets the slave's value to 1 and clears its flag. Numbers other than 1 and 2 do
		/// nothing.
		/// </summary>
		private void ClearSlaveValue(int slave)
		{
				if(slave == 1)
				{
						isPaused = false;
						slaveOneValue = 1;
				}
				else if(slave == 2)
				{
						isDirty2 = false;
						slaveTwoValue = 1;
				}
		}

		private void LogWarning(String message)
		{
				// Messages reach the status window only while isShuttingDown is true, which
				// StartLogThread sets and StopLogThread clears. At other times they are dropped.
				if(isShuttingDown)
						StatusWindowHost.UpdateEntry(message, MessageLevel.Warning);
		}

		private void LogSuccess(String message)
		{
				if(isShuttingDown)
						StatusWindowHost.UpdateEntry(message, MessageLevel.Success);
		}

		private void LogError(String message)
		{
				if(isShuttingDown)
						StatusWindowHost.UpdateEntry(message, MessageLevel.Error);
		}

		private void LogErrorWithPopup(String message)
		{
				if(isShuttingDown)
						StatusWindowHost.ShowEntry(message, MessageLevel.Error);
		}

		private void StartLogThread()
		{
				StatusWindowHost.StatusText = "Project: " + project.FileName;
				StatusWindowHost.Project = project;

				// The status window runs on its own background thread, so it does not keep the
				// process alive after the main form ends.
				Thread logThread = new Thread(new ThreadStart(StatusWindowHost.ShowWindow));
				logThread.IsBackground = true;
				logThread.Start();

				// Set after the thread starts, so the Log methods above begin writing to the
				// window from here on.
				isShuttingDown = true;
		}

		private void StopLogThread()
		{
				isShuttingDown = false;
				StatusWindowHost.HideWindow();
		}

		private void ShowStatusText(String s)
		{
			// Master mode or master messaging shows the step text and the time to the next tick.
			// Any other mode shows the waiting note.
			if((project != null && project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Master)
				|| project.MasterSettings.Master_Message == true)
			{
					labelTimeLapseTiming.Text = s;
					StatusWindowHost.ShowNote(s);
					StatusWindowHost.SetDuration(project.timelapseTimer.TimeUntilNextTick);
			}
			else
			{
					labelTimeLapseTiming.Text = "Waiting for master...";
					StatusWindowHost.ShowNote("Waiting for master...");
			}
		}

		private void RefreshNextStepText()
		{
				String nextStep = "";

				// The text stays empty unless the timer runs, and a formatting failure also leaves
				// it empty.
				if(project.timelapseTimer.Running == true)
				{
						try
						{
								nextStep = String.Format("Next step at {0}", project.timelapseTimer.TimeOfNextTick.ToString("HH:mm:ss"));
						}
						catch
						{
						}
				}

				try
				{
						// This can run from a timer thread, so the label update is queued to the
						// UI thread. A failed BeginInvoke, e.g. before the window handle exists,
						// is ignored.
						StatusCallback handler = new StatusCallback(ShowStatusText);
						object[] argsToHandler = new object[1];
						argsToHandler[0] = nextStep;
						this.BeginInvoke(handler, argsToHandler);
				}
				catch(Exception)
				{
				}
		}

		private void ShowMessage(String message)
		{
				ReportException(message, (Exception)null);
		}

		public void EndSlaveProgram()
		{
				// Only the four slave modes end the program here. Master and any other mode do
				// nothing.
				if(project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_Message)
						EndProgram();
				else if(project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_MX3)
						EndProgram();
				else if(project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_TB3)
						EndProgram();
				else if(project.MasterSettings.MasterSlaveMode == MasterOptions.MasterSlaveModes.Slave_Phidget)
						EndProgram();
		}
		
		/// <summary>
		/// Timer callback between steps, possibly off the UI thread, so work that touches controls
		/// or files is queued with BeginInvoke.
		/// </summary>
		public void OnTimelapseIdle(Object sender, ElapsedEventArgs e)
		{
				if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceTimelapseEvents") == true)
						AppendLogSafely("OnTimeLapseTimeIdleEvent ");
				
				// Between steps a program only ends when its schedule says so.
				if(project.Mode == TordeVex.Project.ProjectMode.Program)
						BeginInvoke(new MethodInvoker(CheckProgramSchedule));
				
				RefreshNextStepText();

				// Saves only when enough idle time remains, e.g. a 30 s threshold with the next
				// tick 45 s away saves, but 20 s away does not. idleSavePending is cleared below
				// either way, so a skipped save is dropped until something sets the flag again.
				if(idleSavePending == true
						&& project.timelapseTimer.TimeUntilNextTick.TotalSeconds > project.Notify.SaveLogsWhenIdleSeconds)
				{
						CaptureFolderHandler saveHandler = new CaptureFolderHandler(SaveSessionLog);
						object[] argsToHandler = new object[1];
						argsToHandler[0] = project.Capture.sessionFolderPathName;
						this.BeginInvoke(saveHandler, argsToHandler);

						// The session log is always saved here. The image logs are saved too
						// unless DontSaveImageLogs is set, with false passed to SaveAllLogs.
						if(!(AppOptions != null && AppOptions.mainOpts.DontSaveImageLogs == true))
						{
								ConnectionChanged logHandler = new ConnectionChanged(sessionHistory.SaveAllLogs);
								argsToHandler = new object[1];
								argsToHandler[0] = false;
								this.BeginInvoke(logHandler, argsToHandler);
						}
				}

				// A quit request seen on an idle tick turns into a new session at the next
				// capture. Both flags are cleared on every tick.
				if(isQuitting == true)
						project.Capture.BeginNewSession = true;

				isQuitting = false;
				idleSavePending = false;
		}

		private void StopTimelapse()
		{
				if(AppOptions.debugOpts.GetDebugFlagOrAdd("traceTimelapseEvents") == true)
						AppendLogSafely("TimeLapseStop ");

				AppendLogSafely("Stopping manual timelapse");

				SetDebugStatusSafely("Stopping timelapse");

				// Order: controls and timer stop first, then the mode goes back to Edit before
				// updateControl redraws, and the status window closes last.
				SetTimelapseControls(false);

				project.timelapseTimer.Stop();
				
				project.Mode = TordeVex.Project.ProjectMode.Edit;

				updateControl();

				StopLogThread();
		}

		private void StartProgramTimelapse()
		{
				long leftSteps, panSteps;
				string leftInfo, panInfo;
				int suggestedEndStepCount;
				TimelapseTimeline.GraphMode gData;

				if(AppOptions.debugOpts.GetDebugFlagOrAdd("traceTimelapseEvents") == true)
						AppendLogSafely("TimeLapseProgramStart ");

				SetDebugStatusSafely("Starting program timelapse");

				project.timeStarted = System.DateTime.Now;

				// MX3 and TB3 slaves run their own shots. The program ends at the step count given
				// to the device, and the timelapse timer is not started.
				if(project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_MX3 || 
					project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_TB3)
				{
						project.CalculateSteps(AppOptions, project.Program, project.Ramper, out leftSteps, out leftInfo, out panSteps, out panInfo);

						// ExposureCurves.IsPrimed chooses the pan count, otherwise the left count.
						// The same flag goes to the device call, and the long value is cut to int.
						if(ExposureCurves.IsPrimed == true)
						{								
								suggestedEndStepCount = (int) panSteps;

								if(project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_MX3)
										apiSettings.StartRunning(suggestedEndStepCount, true);
								else if(project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_TB3)
										scriptSettings.SetMotorPosition(suggestedEndStepCount, true);
						}
						else
						{
								suggestedEndStepCount = (int) leftSteps;

								if(project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_MX3)
										apiSettings.StartRunning(suggestedEndStepCount, false);
								else if(project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_TB3)
										scriptSettings.SetMotorPosition(suggestedEndStepCount, false);
						}
						
						AppendLogSafely(String.Format("Setting Slave max shots to {0}", suggestedEndStepCount));
						project.Program.EndStepCount = suggestedEndStepCount;
						project.Program.EndCondition = TordeVex.ProgramSettings.EndWhen.AtStep;

						// A new timeline replaces the old one but keeps its graph data, so the
						// planned curve stays on screen.
						gData = ProgramTracker.GraphData;
						ProgramTracker = new TimelapseTimeline(LivePreview);
						ProgramTracker.GraphData = gData;

						if(ProgramTracker != null)
								ProgramTracker.ProgramRunning = true;

						LivePreview.Invalidate();
				}
				else if(project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_Phidget)
				{
						// A Phidget slave gets a new timeline like the others, but no step count
						// and no timer start.
						gData = ProgramTracker.GraphData;
						ProgramTracker = new TimelapseTimeline(LivePreview);
						ProgramTracker.GraphData = gData;

						if(ProgramTracker != null)
								ProgramTracker.ProgramRunning = true;

						LivePreview.Invalidate();
				}
				else
				{
						// Master and non-slave modes are driven by the project's own timelapse
						// timer.
						project.timelapseTimer.Start();
				}
		}

		private void StopProgramTimelapse()
		{
				if(AppOptions.debugOpts.GetDebugFlagOrAdd("traceTimelapseEvents") == true)
						AppendLogSafely("TimeLapseProgramStop ");

				SetDebugStatusSafely("Stopping program timelapse");

				// Stops whatever the start method started: the MX3 run, the TB3 timelapse, or the
				// timer. A Phidget slave has nothing to stop here.
				if(project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_MX3)
				{
						apiSettings.StopRunning();
				}
				else if(project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_TB3)
				{
						scriptSettings.StopTimelapse();
				}
				else if(project.MasterSettings.MasterSlaveMode == PellaTo.MasterOptions.MasterSlaveModes.Slave_Phidget)
				{
						return;
				}
				else
				{
						project.timelapseTimer.Stop();
				}
		}
		
		private void UpdateDollyTabs(String masterControlsProgram)
		{
				bool dollyOptionsVisible = AppOptions.featureOpts.ShowDollyControls;
				// The mode comes from the masterSettings field, not from the project.
				PellaTo.MasterOptions.MasterSlaveModes mode = masterSettings.MasterSlaveMode;
				bool panTiltOptionsVisible;
				
				/// control visibility based on options
				if((project.Mx2DollySettings.Active == true && dollyOptionsVisible == false) || mode == MasterOptions.MasterSlaveModes.Slave_MX3)
				{
					// An active dolly or an MX3 slave turns the dolly option on and shows its tab.
					// A hidden tab is shown even when the option was off.
					AppOptions.featureOpts.ShowDollyControls = true;
					if(tabControlMain.Controls.Contains(tabPageDolly) == false)
						tabControlMain.Controls.Add(tabPageDolly);
				}

				panTiltOptionsVisible = AppOptions.featureOpts.ShowPanTiltControls;

				if((project.PanTiltSettings.Active == true && panTiltOptionsVisible == false) || mode == MasterOptions.MasterSlaveModes.Slave_TB3)
				{
					AppOptions.featureOpts.ShowPanTiltControls = true;
					if(tabControlMain.Controls.Contains(tabPagePanTilt) == false)
						tabControlMain.Controls.Add(tabPagePanTilt);
				}
				
				// Tabs are removed only after the forced-on checks, so an active device keeps its
				// tab.
				if(AppOptions.featureOpts.ShowDollyControls == false && tabControlMain.Controls.Contains(tabPageDolly) == true)
						tabControlMain.Controls.Remove(tabPageDolly);

				if(AppOptions.featureOpts.ShowPanTiltControls == false && tabControlMain.Controls.Contains(tabPagePanTilt) == true)
						tabControlMain.Controls.Remove(tabPagePanTilt);
				
				/// control visibility based on mode
				switch(mode)
				{
						// MX3 slave mode swaps the dolly checkbox and panel for the apiSettings
						// control.
						case PellaTo.MasterOptions.MasterSlaveModes.Slave_MX3:
								if(tabPageDolly.Controls.Contains(checkBoxDollyActive) == true)
										tabPageDolly.Controls.Remove(checkBoxDollyActive);

								if(tabPageDolly.Controls.Contains(dollyPanel) == true)
										tabPageDolly.Controls.Remove(dollyPanel);

								tabPageDolly.Controls.Add(apiSettings);
						break;
						// TB3 slave mode swaps the pan/tilt checkbox and luminance settings for
						// the scriptSettings control.
						case PellaTo.MasterOptions.MasterSlaveModes.Slave_TB3:
								if(tabPagePanTilt.Controls.Contains(checkBoxPanTiltActive) == true)
										tabPagePanTilt.Controls.Remove(checkBoxPanTiltActive);

								if(tabPagePanTilt.Controls.Contains(luminanceSettings) == true)
										tabPagePanTilt.Controls.Remove(luminanceSettings);

								tabPagePanTilt.Controls.Add(scriptSettings);
						break;
						default:
								// Other modes take out the slave controls and add back the
								// standard dolly and pan/tilt controls.
								if(tabPageDolly.Controls.Contains(apiSettings) == true)
										tabPageDolly.Controls.Remove(apiSettings);

								if(tabPagePanTilt.Controls.Contains(scriptSettings) == true)
										tabPagePanTilt.Controls.Remove(scriptSettings);

								tabPageDolly.Controls.Add(checkBoxDollyActive);
								tabPageDolly.Controls.Add(dollyPanel);
								tabPagePanTilt.Controls.Add(checkBoxPanTiltActive);
								tabPagePanTilt.Controls.Add(luminanceSettings);
						break;
				}
		}
		
		public void UpdateDollyTabsAsync(String masterControlsProgram)
		{
			// Does nothing before the window handle exists. Calls from other threads are queued to
			// the UI thread, and UI-thread calls run at once.
			if(this.IsHandleCreated == true)
				if(this.InvokeRequired == true)
				{
					StatusCallback showform = new StatusCallback(UpdateDollyTabs);
					Object[] args = new Object[1];
					args[0] = masterControlsProgram;
					this.BeginInvoke(showform, args);
				}
				else
						UpdateDollyTabs(masterControlsProgram);
		}

		public void OnIdleTick()
		{
		}

		public void RunStatusUpdate()
		{
				updateStatusDisplay();
		}
    
    public void ResumeWaitingDevices()
    {
			// Releases an MX3 or TB3 that is waiting for the frame, before the other devices take
			// their steps.
			if(AppOptions.dollyOpts.MX3_IsWaiting == true)
				AppOptions.dollyOpts.MX3Resume();
			
			if(AppOptions.panTiltOpts.TB3_IsWaiting == true)
				AppOptions.panTiltOpts.SendWaitOff();

			// An MX2 dolly steps once a frame until its travel limit.
			if(project.Mx2DollySettings.Active == true && AppOptions.dollyOpts.StepCount < project.Mx2DollySettings.StepCountLimit)
				AppOptions.dollyOpts.Pulse();

			// A pan/tilt head takes the next step of its move plan, as the plan's preview does.
			if(project.PanTiltSettings.Active == true && AppOptions.panTiltOpts.HasValidLimits() && project.PanTiltSettings.StepNext < project.PanTiltSettings.StepCount)
				luminanceSettings.MoveToNextStep();
		   
			if(project.MasterSettings.Master_PhidgetMoco == true && AppOptions.phidgetOpts.Enabled == true)
						AppOptions.phidgetOpts.Pulse(AppOptions.phidgetOpts.MocoOutputs);

			// The AE-mode switch runs only when external switching is on and at least one of its
			// two methods is chosen. The two flags are copied into ExposureCurves first, then
			// checkSwitchAEModes runs with UNKNOWN.
			if(AppOptions.autorampOpts.ExternallySwitchAEMode == true &&
				( AppOptions.autorampOpts.RunAEModeProgram == true || AppOptions.autorampOpts.SetAEModeRegistry == true))
			{		  
				ExposureCurves.IsLiveViewOn = AppOptions.autorampOpts.RunAEModeProgram;
				ExposureCurves.IsMeteringActive = AppOptions.autorampOpts.SetAEModeRegistry;

				this.checkSwitchAEModes(TordeVex.IntervalSettings.Interval.AEMode_Kind.UNKNOWN);
			}

			queryCameraCombo(false, 500);
    }

		private void WriteAEModeRegistry(String name, String value)
		{
				// Opens the Software key of HKEY_LOCAL_MACHINE for writing. CreateSubKey opens
				// each subkey or creates it if missing. Writing under this hive throws without the
				// needed access rights.
				Microsoft.Win32.RegistryKey HKLM = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software", true);    
				Microsoft.Win32.RegistryKey multiFun = HKLM.CreateSubKey("Panterra");
				Microsoft.Win32.RegistryKey ae = multiFun.CreateSubKey("AEMode");
				ae.SetValue(name, value);
		}

		private void SetDesiredMode(String value)
		{
				// A value is stored and remembered. Null rewrites the remembered value, if there
				// is one, so the registry entry is refreshed without changing it.
				if(value != null)
				{
						WriteAEModeRegistry("DesiredMode",  value);
						desiredMode = String.Copy(value);
				}			
				else
				{
						if(desiredMode != null)
						{
								if(AppOptions.debugOpts.GetDebugFlagOrAdd("traceSetAEMode") == true)
										AppendLogSafely(String.Format("ExternallySwitchAEMode SetAEModeRegistry refreshing DesiredMode {0}", desiredMode));

								WriteAEModeRegistry("DesiredMode",  desiredMode);
						}
				}
		}

		private void SetCurrentMode(String value)
		{
				WriteAEModeRegistry("CurrentMode",  value);
				// Unlike SetDesiredMode, a null value is not checked here.
				currentMode = String.Copy(value);
		}

		private String GetFreeDiskSpaceText()
		{
				String availSpace = "?";

				try
				{
						// The drive is taken from the root of the capture folder. Any failure,
						// such as a missing drive, leaves "?".
						DirectoryInfo mainDir = new DirectoryInfo(project.Capture.FolderName);
						DriveInfo dinfo = new DriveInfo(mainDir.Root.FullName); 
						 
						long freeSpace = dinfo.AvailableFreeSpace;

						// byteUnit is already 1024, so each unit is named one step up: dividing by
						// 1024^4 gives TB. For example, 500 GiB free is above 1024^3 but not above
						// 1024^4, so it shows "500 GB". Integer division cuts 1.9 TB down to "1
						// TB".
						long byteUnit = 1024; 
						long kiloByteUnit = byteUnit * 1024;
						long megaByteUnit = kiloByteUnit * 1024;
						long gigaByteUnit = megaByteUnit * 1024;

						if(freeSpace > gigaByteUnit)
								availSpace = String.Format("{0} TB", freeSpace / gigaByteUnit);
						else
								if(freeSpace > megaByteUnit)
										availSpace = String.Format("{0} GB", freeSpace / megaByteUnit);
								else
										if(freeSpace > kiloByteUnit)
												availSpace = String.Format("{0} MB", freeSpace / kiloByteUnit);
										else
												if(freeSpace > byteUnit)
														availSpace = String.Format("{0} KB", freeSpace / byteUnit);
												else
														availSpace = String.Format("{0} Bytes", freeSpace);
				}

				catch
				{
				}
				
				return availSpace;
		}
  }}
