/*
 * Keeps the main window's camera list, status labels and session log in step with the camera
 * controllers. A scan goes through cameraManager, and the result comes back into
 * PopulateCameraList, which stores cameraNames and then calls ConnectCamera to choose a device
 * according to the project's connect rules. RebuildCameraMenu recounts activeCameraCount from
 * ImageList, and both scanning and connecting read that count. Most UI setters have a "Safely"
 * partner that posts the update through BeginInvoke and, if posting throws, calls the setter
 * directly. The session log lives in textBoxSessionLog, is capped in size, and is saved to disk or
 * copied into notification bodies.
 */
namespace Timelapse.Ui
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Media;
	using System.Text;
	using System.Windows.Forms;
	using CameraList = CameraSdk2.CameraController;
	using ShutdownEventArgs = CameraSdk.ShutdownEventArgs;
	using CaptureErrorEventArgs = CameraControl2.CaptureErrorEventArgs;
	using ControllerEventArgs = CameraControl2.TextEventArgs;
	using CameraException = CameraSdk2.SdkException;
	using CameraControl = CameraControl2.CameraController;
	using TalmeVio;
	using PellaTo;
	using TordeVex;
	using MX3Controls;

	public partial class MainForm : Form
	{
		/// <summary>
		/// Rebuilds the connected-camera combo box and the toolbar drop-down from ImageList, then
		/// recounts activeCameraCount and CameraEngageChecks from scratch. EngageCamera and
		/// DisengageCamera call it after changing a flag so that these counts follow.
		/// </summary>
		private void RebuildCameraMenu()
		{
			// Dropping disconnected items first means ImageList holds only live devices when the
			// loop below runs.
			RemoveUnavailableCameras();
			comboBoxCamerasConnected.Items.Clear();
			toolStripDropDownButtonCameras.DropDownItems.Clear();
			activeCameraCount = 0;
			CameraEngageChecks = 0;
			foreach (DisplayItem item in ImageList)
			{
				if (item.Device.IsConnected())
				{
					AddCameraToList(item.Device);
					ToolStripButton button = new ToolStripButton();
					button.Text = item.Device.GetName();
					button.Click += new EventHandler(this.OnToolButtonClicked);
					toolStripDropDownButtonCameras.DropDownItems.Add(button);
					if (item.Device.IsEngaged())
						CameraEngageChecks++;
				}
			}
			// The count comes from the combo box, which AddCameraToList is expected to fill once
			// per connected device.
			activeCameraCount = comboBoxCamerasConnected.Items.Count;
			if (SelectedImage != null)
				this.ShowCameraDevice(SelectedImage.Device);
			// Both expanded panels get one pane per active camera, so a count of zero gives them
			// no panes.
			ExpandedPanel.NumPanels = activeCameraCount;
			ExpandedPanelB.NumPanels = activeCameraCount;
		}
		/// <summary>
		/// Removes one disconnected item per pass and rescans, so ImageList is never changed while
		/// the foreach is enumerating it. The loop ends once a whole pass finds nothing to remove.
		/// </summary>
		private void RemoveUnavailableCameras()
		{
			bool done = false;
			while (!done) {
				DisplayItem unavailable = null;
				foreach (DisplayItem item in ImageList)
					if (!item.Device.IsConnected())
						unavailable = item;
				if (unavailable == null) {
					done = true;
					continue;
				}
				ImageList.Remove(unavailable);
			}
		}
		/// <summary>
		/// Each pass disconnects the last connected item it finds. The loop ends only when a pass
		/// finds no item that still reports IsConnected, so DisconnectCamera must leave the device
		/// disconnected. A null ImageList is a no-op.
		/// </summary>
		private void DisconnectIdleCameras()
		{
			bool done = false;
			if (ImageList != null)
			{
				while (!done)
				{
					DisplayItem connected = null;
					foreach (DisplayItem item in ImageList)
						if (item.Device.IsConnected())
							connected = item;
					if (connected == null)
					{
						done = true;
					}
					else
					{
						this.SetDebugStatusSafely(string.Format("Disconnecting {0}", connected.Device.GetName()));
						this.AppendLog(string.Format("Begin disconnecting {0}", connected.Device.GetName()));
						this.DisconnectCamera(connected.Device);
					}
				}
			}
		}
		/// <summary>
		/// Despite its name, this only selects an item. It picks the last connected item whose
		/// device name appears anywhere inside text, and a null text or no match leaves the
		/// selection unchanged.
		/// </summary>
		private void DisconnectMatchingCamera(string text)
		{
			if (text != null)
			{
				DisplayItem match = null;
				foreach (DisplayItem item in ImageList)
				{
					if (text.Contains(item.Device.GetName()) && item.Device.IsConnected())
						match = item;
				}
				if (match != null)
				{
					this.SelectDisplayItem(match);
				}
			}
		}
		/// <summary>
		/// Moves the selection one step with wrap-around and does nothing with fewer than two
		/// items. With 3 items and the selection at index 2, next selects index 0 and previous
		/// selects index 1. If IndexOf gives -1, next resolves to the first item and previous to
		/// the last.
		/// </summary>
		private void SelectNeighborCamera(bool next)
		{
			int count = ImageList.Count;
			if (count > 1)
			{
				DisplayItem previous = null;
				DisplayItem following = null;
				DisplayItem first = (DisplayItem)ImageList[0];
				DisplayItem last = (DisplayItem)ImageList[count - 1];
				int index = ImageList.IndexOf(SelectedImage);
				if (index < (count - 1))
					following = (DisplayItem)ImageList[index + 1];
				else
					following = first;
				if (index > 0)
					previous = (DisplayItem)ImageList[index - 1];
				else
					previous = last;
				if (next)
					this.SelectDisplayItem(following);
				else
					this.SelectDisplayItem(previous);
			}
		}
		/// <summary>
		/// Replaces the tethered-camera list with a fresh scan result while keeping the user's
		/// choice where possible, then starts an automatic connect attempt and refreshes the
		/// status.
		/// </summary>
		public void PopulateCameraList(ArrayList cameras)
		{
			string selectedName = null;
			// The cast assumes a non-empty combo has a CameraInfo selected. The name is kept only
			// if that camera is still available, so an unavailable choice is not restored.
			if (comboBoxTethered.Items.Count > 0)
			{
				CameraList.CameraInfo selected = (CameraList.CameraInfo)comboBoxTethered.SelectedItem;
				if (selected.IsAvailable)
					selectedName = string.Copy(selected.GetName());
			}
			// A new ArrayList is assigned rather than the old one being cleared, so the combo sees
			// a new DataSource and rebinds.
			cameraNames = new ArrayList();
			foreach (CameraList.CameraInfo entry in cameras)
			{
				cameraNames.Add(entry);
			}

			cameraCount = cameraNames.Count;
			if (cameraCount <= 0)
				this.SetDebugStatusSafely("No cameras detected");
			else
				this.SetDebugStatusSafely("");
			comboBoxTethered.DataSource = cameraNames;
			comboBoxTethered.DisplayMember = "Displayname";
			comboBoxTethered.Enabled = true;
			if (selectedName != null)
			{
				// The remembered name is looked up by exact string. If it is absent, the combo
				// keeps whatever selection the rebinding produced.
				int index = comboBoxTethered.FindStringExact(selectedName);
				if (index >= 0)
				{
					comboBoxTethered.SelectedIndex = index;
				}
			}
			// Passing null skips the manual-connect branch, so only the automatic selection rules
			// in ConnectCamera can pick a device here.
			this.ConnectCamera((CameraList.CameraInfo)null);
			this.UpdateCameraStatus();
		}
		private void ScanForCameras(bool force)
		{
			// Nothing is scanned while the form is closing or while CanScanForCameras refuses.
			if (isClosing || !this.CanScanForCameras())
				return;
			// A scan runs when the project mode is the enum's default value, when fewer cameras
			// are active than the setup asks for, or when forced. For example, with
			// NumberOfCameras 2 and one active camera, a scan proceeds.
			if ((project.Mode == default(Project.ProjectMode)) || (activeCameraCount < project.Setup.NumberOfCameras) || force) 
			{
				this.SetDebugStatusSafely("Scanning for cameras");
				cameraManager.ScanForCameras(CameraSet2);
			}
			else
			{
				this.SetDebugStatusSafely("Too busy to scan for cameras now");
			}
		}
		/// <summary>
		/// Decides whether to connect and which camera to use. An explicit entry in manual mode
		/// connects while activeCameraCount is below the global maximum. Otherwise nothing connects
		/// once the project's camera count is reached. With ConnectAutomatic on and no entry, one
		/// of three selection modes picks an available camera from cameraNames. A non-null entry
		/// that fails the first test still connects if the project count is not yet reached.
		/// </summary>
		private void ConnectCamera(CameraList.CameraInfo entry)
		{
			bool connect = true;
			if ((entry != null) && !project.Setup.ConnectAutomatic && (activeCameraCount < AppOptions.mainOpts.MaximumNumberOfCameras))
			{
				connect = true;
			}
			else
			{
				if (activeCameraCount >= project.Setup.NumberOfCameras)
					connect = false;
				else if ((project.Setup.ConnectAutomatic) && (entry == null) && (cameraNames != null))
				{
					bool modelMatches = false, nameMatches = false;
					if (project.Setup.ConnectAnyCamera)
					{
						// A connection already in progress blocks another automatic pick. This
						// avoids requesting a second device before the first one reports back.
						if (GetPendingConnection() == null)
						{
							try
							{
								// The camera chosen in the combo takes priority if it is
								// available. Otherwise the first available scanned camera is used.
								entry = (CameraList.CameraInfo)comboBoxTethered.SelectedItem;
								if ((entry != null) && !entry.IsAvailable)
									entry = null;
								if (entry == null)
								{
									foreach (CameraList.CameraInfo candidate in cameraNames)
									{
										if (candidate.IsAvailable)
										{
											entry = candidate;
											break;
										}
									}
								}
							}
							catch
							{
							}
						}
					}
					else if (project.Setup.ConnectOnlyModel)
					{
						try
						{
							foreach (CameraList.CameraInfo candidate in cameraNames)
							{
								if (candidate.IsAvailable)
								{
									// The model is derived from the device name and compared
									// case-insensitively with the configured model name. The first
									// available match wins.
									string modelName = CameraModel.FindModelName(candidate.GetName());
									modelMatches = string.Compare(project.Setup.ConnectModelName, modelName, true) == 0;
									if (modelMatches)
									{
										entry = candidate;
										break;
									}
								}
							}
						}
						catch
						{
						}
					}
					else if (project.Setup.ConnectOnlyName)
					{
						try
						{
							foreach (CameraList.CameraInfo candidate in cameraNames)
							{
								if (candidate.IsAvailable)
								{
									// For each available candidate, every configured name is tried
									// in turn. An exact case-insensitive name match wins. Failing
									// that, a candidate with a known model matches when its
									// upper-cased model contains CurrentModelName with underscores
									// turned into spaces, so "ab_12" becomes "AB 12".
									foreach (string cameraName in project.Setup.ConnectCameraNameList)
									{
										nameMatches = string.Compare(cameraName, candidate.GetName(), true) == 0;
										if (nameMatches)
										{
											entry = candidate;
										}
										else if (candidate.IsModelKnown())
										{
											string currentModel = project.Setup.CurrentModelName.Replace('_', ' ').ToUpper();
											modelMatches = candidate.GetModelName().ToUpper().Contains(currentModel);
											if (modelMatches)
												entry = candidate;
										}
										if (entry != null)
											break;
									}
								}
								if (entry != null)
									break;
							}
						}
						catch
						{
						}
					}
				}
			}
			// pendingConnection is set before the request is sent, so a later automatic attempt
			// sees it through GetPendingConnection.
			if (connect && (entry != null))
			{
				this.SetDebugStatusSafely(string.Format("Connecting {0}", entry.GetName()));
				pendingConnection = entry;
				cameraManager.ConnectCamera(CameraSet2, entry);
			}
		}
		public void ClearLog(string unused)
		{
			textBoxSessionLog.Text = "";
		}
		/// <summary>
		/// Posts the clear to the UI thread. If BeginInvoke throws, for example before the window
		/// handle exists, the log is cleared on the calling thread.
		/// </summary>
		public void ClearLogSafely()
		{
			try
			{
				BeginInvoke(new StatusCallback(this.ClearLog), new object[] { "" });
			}
			catch (Exception)
			{
				this.ClearLog("");
			}
		}
		/// <summary>
		/// Prefixes the line with the current time, formatted by the pattern held in lastError. The
		/// box is kept near 32000 characters by removing as many leading characters as the new text
		/// is long. For example, 31990 existing characters plus a 20-character line cuts the first
		/// 20.
		/// </summary>
		public void AppendLog(string text)
		{
			text = DateTime.Now.ToString(lastError, DateTimeFormatInfo.InvariantInfo) + "-" + text;
			if (textBoxSessionLog.Text.Length > 32000 - text.Length)
			{
				textBoxSessionLog.Text = textBoxSessionLog.Text.Remove(0, text.Length);
			}
			textBoxSessionLog.AppendText(text + Environment.NewLine);
		}
		/// <summary>
		/// Adds a second timestamp, formatted by the lastMessage pattern, in front of the text.
		/// AppendLog then adds its own timestamp ahead of that one.
		/// </summary>
		public void AppendTimedLog(string text)
		{
			this.AppendLog(DateTime.Now.ToString(lastMessage, DateTimeFormatInfo.InvariantInfo) + "-" + text);
		}
		private void AppendLogSafely(string text)
		{
			try
			{
				BeginInvoke(new StatusCallback(this.AppendLog), new object[] { text });
			}
			catch (Exception)
			{
				this.AppendLog(text);
			}
		}
		/// <summary>
		/// Writes the raw text through cameraList.WriteLine, posted to the UI thread when possible.
		/// </summary>
		private void LogToSessionFile(string text)
		{
			try
			{
				BeginInvoke(new StatusCallback(cameraList.WriteLine), new object[] { text });
			}
			catch (Exception)
			{
				cameraList.WriteLine(text);
			}
		}
		/// <summary>
		/// Skips a line that equals the previous one, ignoring case. lastMessage2 is updated on
		/// every call, so only consecutive repeats are dropped.
		/// </summary>
		private void LogIfChanged(string text)
		{
			if (string.Compare(lastMessage2, text, true) != 0)
			{
				try
				{
					BeginInvoke(new StatusCallback(this.AppendLog), new object[] { text });
				}
				catch (Exception)
				{
					this.AppendLog(text);
				}
			}
			lastMessage2 = string.Copy(text);
		}
		private void AppendTimestampedLog(string text)
		{
			try
			{
				BeginInvoke(new StatusCallback(this.AppendTimedLog), new object[] { text });
			}
			catch (Exception)
			{
				this.AppendTimedLog(text);
			}
		}
		/// <summary>
		/// Overwrites or creates the file. A failure is reported in the session log instead of
		/// being thrown.
		/// </summary>
		private void SaveLogFile(string fileName, string content)
		{
			try
			{
				FileInfo file = new FileInfo(fileName);
				StreamWriter writer = file.CreateText();
				writer.Write(content);
				writer.Close();
			}
			catch (Exception e)
			{
				this.AppendLogSafely("Error saving log '" + fileName + "' " + e.Message);
			}

		}
		/// <summary>
		/// Saves the log under a name built from the folder path. Every segment from the one
		/// matching the project subfolder name onward is appended with underscores. For
		/// "C:\Shots\Proj\Day1\" with subfolder "Proj", this gives "SessionLog_Proj_Day1.txt". An
		/// empty folder saves nothing.
		/// </summary>
		private void SaveSessionLog(string folder)
		{
			StringBuilder path = new StringBuilder(folder);
			if (path.ToString().Length > 0)
			{
				// A failure to create the folder is ignored, and SaveLogFile then reports any
				// write error.
				if (!Directory.Exists(path.ToString()))
				{
					try
					{
						Directory.CreateDirectory(path.ToString());
					}
					catch
					{
					}
				}
				StringBuilder name = new StringBuilder("SessionLog");
				string[] parts = folder.Split(new char[] { '\\' });
				bool inProject = false;
				for (int i = 0; i < parts.Length; i++)
				{
					if (inProject)
					{
						if (parts[i].Length > 0)
						{
							name.Append("_");
							name.Append(parts[i]);
						}
					}
					else
					{
						if (string.Compare(parts[i], project.Capture.ProjectSubfolderName, true) == 0)
						{
							inProject = true;
							name.Append("_");
							name.Append(parts[i]);
						}
					}
				}
				name.Append(".txt");
				string logName = name.ToString();
				// The folder and the name are joined directly, so the folder must end with a
				// backslash for the file to land inside it.
				string fileName = folder + logName;
				// The project copy and the extra copy are controlled by separate options, so
				// either can be written without the other.
				if (!AppOptions.mainOpts.DontSaveSessionLogs)
					this.SaveLogFile(fileName, textBoxSessionLog.Text);
				if (AppOptions.mainOpts.SaveSessionLogCopy)
				{
					path = new StringBuilder();
					path.Append(AppOptions.mainOpts.SessionLogCopyFolder);
					if (path.ToString().Length > 0)
					{
						if (!Directory.Exists(path.ToString()))
						{
							try
							{
								Directory.CreateDirectory(path.ToString());
							}
							catch
							{
							}
						}

						// The copy's file name is "\SessionLog" followed by the full logName, so
						// the "SessionLog" prefix appears twice.
						path.Append("\\SessionLog");
						path.Append(logName);
						fileName = path.ToString();
						this.SaveLogFile(fileName, textBoxSessionLog.Text);
					}
				}
			}
		}
		private void SaveLogAs()
		{
			SaveProjectDialog.FileName = "SessionLog";
			SaveProjectDialog.DefaultExt = ".txt";
			SaveProjectDialog.Filter = "Text documents (*.txt)|*.txt|All files (*.*)|*.*";
			// The dialog opens in a SessionLogs folder under the last project folder, which is
			// created first if it is missing.
			SaveProjectDialog.InitialDirectory = LastProjectFolder + "\\SessionLogs\\";
			if (!Directory.Exists(SaveProjectDialog.InitialDirectory))
			{
				try
				{
					Directory.CreateDirectory(SaveProjectDialog.InitialDirectory);
				}
				catch
				{
				}
			}
			SaveProjectDialog.AddExtension = true;
			SaveProjectDialog.RestoreDirectory = true;
			if (SaveProjectDialog.ShowDialog() == DialogResult.OK)
			{

				FileInfo file = new FileInfo(SaveProjectDialog.FileName);
				// The chosen directory becomes LastProjectFolder for later dialogs.
				LastProjectFolder = file.Directory.ToString();
				this.SaveLogFile(SaveProjectDialog.FileName, textBoxSessionLog.Text);
			}
		}
		/// <summary>
		/// Writes a timestamped line to cameraList, using the same lastError format pattern as
		/// AppendLog.
		/// </summary>
		public void WriteLogLine(string text)
		{
			text = DateTime.Now.ToString(lastError, DateTimeFormatInfo.InvariantInfo) + "-" + text;
			cameraList.WriteLine(text);
		}
		private void WriteLogLineSafely(string text)
		{
			try
			{
				BeginInvoke(new StatusCallback(this.WriteLogLine), new object[] { text });
			}
			catch (Exception)
			{
				this.WriteLogLine(text);
			}
		}
		/// <summary>
		/// Copies images from the selected camera's card. When CopyImageFolder is set, the project
		/// folders are pointed at it for the copy and restored afterwards, and a new session is
		/// flagged both times. If images were copied, a summary is logged and a notification is
		/// sent with notification and email forced on, then both flags are put back.
		/// </summary>
		public void CopyImagesFromCard()
		{
			CameraControl camera = SelectedImage.Device;
			if (camera != null)
			{
				string folderNameReset = string.Copy(project.FolderName);
				string lastFolderReset = string.Copy(LastProjectFolder);
				string captureFolderReset = string.Copy(project.Capture.FolderName);

				if (AppOptions.mainOpts.CopyImageFolder.Length > 0)
				{
					project.FolderName = string.Copy(AppOptions.mainOpts.CopyImageFolder);
					LastProjectFolder = string.Copy(AppOptions.mainOpts.CopyImageFolder);
					project.Capture.FolderName = string.Copy(AppOptions.mainOpts.CopyImageFolder);
					project.Capture.BeginNewSession = true;
				}

				// Progress lines from the copy are sent to the debug status label.
				MainOptions.lineWriter = new MainOptions.LineWriterHandler(this.SetDebugStatusSafely);
				this.AppendLog(string.Format("previously {0} was last file copied from memory card", AppOptions.mainOpts.LastImageNameCopiedFromCamera));
				string result = AppOptions.mainOpts.CopyImagesFromCamera(camera, project);
				// The copy result is logged between two one-second pauses, with RefreshAfterCopy
				// run in between.
				System.Threading.Thread.Sleep(1000);
				this.AppendLog(result);
				RefreshAfterCopy();
				System.Threading.Thread.Sleep(1000);
				if (AppOptions.mainOpts.NumberImagesCopiedFromCamera > 0)
				{
					string summary;
					if (AppOptions.mainOpts.FirstImageNameCopiedFromCamera.Length > 0)
						summary = string.Format("{0} images copied from memory card from {1} to {2}", AppOptions.mainOpts.NumberImagesCopiedFromCamera, AppOptions.mainOpts.FirstImageNameCopiedFromCamera, AppOptions.mainOpts.LastImageNameCopiedFromCamera);
					else
						summary = string.Format("{0} images copied from memory card up to {1}", AppOptions.mainOpts.NumberImagesCopiedFromCamera, AppOptions.mainOpts.LastImageNameCopiedFromCamera);

					this.SetDebugStatusSafely(summary);
					this.AppendLog(summary);
					this.AppendLog(string.Format("{0} was last file copied from memory card", AppOptions.mainOpts.LastImageNameCopiedFromCamera));

					bool NotificationEnabled = AppOptions.communicationOpts.NotificationEnabled;
					bool EmailEnabled = AppOptions.communicationOpts.EnableEmailNotification;
					AppOptions.communicationOpts.NotificationEnabled = true;
					AppOptions.communicationOpts.EnableEmailNotification = true;
					string subject;
					if (project != null)
						subject = string.Format("{0} {1} images were copied from camera card", project.FileName, AppOptions.mainOpts.NumberImagesCopiedFromCamera);
					else
						subject = string.Format("{0} images were copied from camera card", AppOptions.mainOpts.NumberImagesCopiedFromCamera);
					AppOptions.communicationOpts.SendNotification(subject, summary.ToString(), null);
					AppOptions.communicationOpts.NotificationEnabled = NotificationEnabled;
					AppOptions.communicationOpts.EnableEmailNotification = EmailEnabled;
				}

				if (AppOptions.mainOpts.CopyImageFolder.Length > 0)
				{
					project.FolderName = string.Copy(folderNameReset);
					LastProjectFolder = string.Copy(lastFolderReset);
					project.Capture.FolderName = string.Copy(captureFolderReset);
					project.Capture.BeginNewSession = true;
				}
			}
		}
		/// <summary>
		/// A disconnect always forces a rescan unless the form is closing, bypassing the busy check
		/// in ScanForCameras.
		/// </summary>
		public void OnCameraDisconnected(CameraControl camera)
		{
			this.SetDebugStatusSafely(string.Format("{0} disconnected", camera.GetName()));
			this.AppendLog(string.Format("{0} disconnected", camera.GetName()));
			if (!isClosing)
				this.ScanForCameras(true);
		}
		/// <summary>
		/// Sets the flag before rebuilding, so the rebuilt menu counts this camera in
		/// CameraEngageChecks.
		/// </summary>
		private void EngageCamera(CameraControl camera)
		{
			if (camera != null)
			{
				this.AppendLog(string.Format("{0} engaged", camera.GetName()));
				camera.Engaged = true;
				this.RebuildCameraMenu();
				this.UpdateCameraStatus();
			}
		}
		private void DisengageCamera(CameraControl camera)
		{
			if (camera != null)
			{
				this.AppendLog(string.Format("{0} disengaged", camera.GetName()));
				camera.Engaged = false;
				this.RebuildCameraMenu();
				this.UpdateCameraStatus();
			}
		}
		/// <summary>
		/// When the camera reports zero available shots, the user is told to save to the computer
		/// instead. Otherwise a full shutter press is sent, and SDK errors are reported.
		/// </summary>
		private void DownloadCameraCard(CameraControl camera)
		{
			if (camera != null)
			{
				if (camera.AvailableShots == 0)
				{
					MessageBox.Show(string.Format("{0} memory card is full or missing\r\nUse Setup:SaveTo Computer instead", camera.GetName()));
				}
				else
				{
					try
					{
						camera.shutterController.FullPressShutter(camera);
					}
					catch (CameraException ex)
					{
						this.ReportException(ex.Message, null);
					}
				}
			}
		}
		/// <summary>
		/// Sends a half shutter press. SDK errors are ignored here.
		/// </summary>
		private void ReleaseCamera(CameraControl camera)
		{
			if (camera != null)
			{
				try
				{
					camera.shutterController.HalfPressShutter(camera);
				}
				catch (CameraException)
				{
				}
			}
		}
		private void ShutdownCamera(CameraControl camera)
		{
			if (camera != null)
			{
				try
				{
					camera.shutterController.ShutterButtonOff(camera);
				}
				catch (CameraException ex)
				{
					this.ReportException(ex.Message, null);
				}
			}
		}
		private void OnCameraIdle(CameraControl camera)
		{
		}
		/// <summary>
		/// The reason is logged only when debugging panels are shown, but the system beep always
		/// plays.
		/// </summary>
		private void Beep(string reason)
		{
			if (AppOptions.mainOpts.ShowDebuggingPanels)
				AppendLogSafely(string.Format("Beep '{0}'", reason));
			SystemSounds.Beep.Play();
		}
		private void SetDebugStatus(string text)
		{
			apiMessage.Text = text;
		}
		/// <summary>
		/// Uses InvokeRequired to update directly on the UI thread or post from other threads. Any
		/// failure is swallowed, so a status update can never throw.
		/// </summary>
		private void SetDebugStatusSafely(string text)
		{
			try
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new StatusCallback(this.SetDebugStatus), new object[] { text });
				}
				else
					this.SetDebugStatus(text);
			}
			catch (Exception)
			{
			}
		}
		private void SetInfoStatus(string text)
		{
			apiError.Text = text;
		}
		private void SetInfoStatusSafely(string text)
		{
			try
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new StatusCallback(this.SetInfoStatus), new object[] { text });
				}
				else
					this.SetInfoStatus(text);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// The text "(0)", compared case-insensitively, turns the label red. Any other text turns
		/// it black.
		/// </summary>
		private void SetCameraTotal(string text)
		{
			labelAvailableShots.Text = text;
			if (string.Compare(text, "(0)", true) == 0)
				labelAvailableShots.ForeColor = Color.Red;
			else
				labelAvailableShots.ForeColor = Color.Black;
		}
		private void SetShootingStatus(string text)
		{
			labelBatteryStatus.Text = text;
		}
		private void SetConnectStatus(string text)
		{
			cameraBulbTime.Text = text;
		}
		/// <summary>
		/// Posts OnUiPing with a placeholder argument. If posting fails, it calls OnUiPing
		/// directly.
		/// </summary>
		private void PingUi()
		{
			try
			{
				BeginInvoke(new StatusCallback(this.OnUiPing), new object[] { "dummy" });
			}
			catch (Exception)
			{
				this.OnUiPing("dummy");
			}
		}
		private void SetRemainingStatus(string text)
		{
			cameraMessage.Text = text;
		}
		/// <summary>
		/// The text is always stored on the camera, so it can be shown later. The label is updated
		/// only when this camera is the selected one. A null selection throws inside the try and is
		/// ignored.
		/// </summary>
		private void SetCameraName(CameraControl camera, string text)
		{
			try
			{
				camera.RemainingText = text;
				if (camera == SelectedImage.Device)
				{
					if (this.InvokeRequired)
					{
						this.BeginInvoke(new StatusCallback(this.SetRemainingStatus), new object[] { text });
					}
					else
						this.SetRemainingStatus(text);
				}
			}
			catch (Exception)
			{
			}
		}
		private void SetDownloadStatus(string text)
		{
			cameraError.Text = text;
		}
		/// <summary>
		/// The camera keeps its StatusText. The download-status label mirrors it only for the
		/// selected camera.
		/// </summary>
		private void SetCameraStatus(CameraControl camera, string text)
		{
			try
			{
				camera.StatusText = text;
				if (camera == SelectedImage.Device)
				{
					if (this.InvokeRequired)
					{
						this.BeginInvoke(new StatusCallback(SetDownloadStatus), new object[] { text });
					}
					else
						SetDownloadStatus(text);
				}
			}
			catch (Exception)
			{
			}
		}
		private void SetBusyStatus(string text)
		{
			captureInfo.Text = text;
		}
		private void SetPendingStatus(string text)
		{
			cameraDownloadStatus.Text = text;
		}
		/// <summary>
		/// Sums pending downloads over all connected cameras and shows them alongside this camera's
		/// own count. Two cameras with 2 and 3 pending give "n Busy, 2/5 Downloading" for the
		/// first.
		/// </summary>
		private void UpdateBusyStatus(CameraControl camera)
		{
			int pending = 0;
			foreach (DisplayItem item in ImageList)
			{
				if (item.Device.IsConnected())
				{
					pending += item.Device.GetPendingDownloads();
				}
			}

			string status = string.Format("{0} Busy, {1}/{2} Downloading", project.timelapseTimer.BusyCount, camera.GetPendingDownloads(), pending);

			try
			{
				BeginInvoke(new StatusCallback(SetBusyStatus), new object[] { status });
			}
			catch (Exception)
			{
				SetBusyStatus(status);
			}
		}
		/// <summary>
		/// The text is "Downloading n" while downloads are active, "Remaining n" when some are
		/// queued but inactive, and empty when none are pending. It is stored on the camera, and
		/// the label is posted only for the selected camera.
		/// </summary>
		private void UpdateDownloadStatus(CameraControl camera)
		{
			string text;
			if (camera.DownloadsPending)
				text = string.Format("Downloading {0}", camera.GetPendingDownloads());
			else if (camera.GetPendingDownloads() != 0)
				text = string.Format("Remaining {0}", camera.GetPendingDownloads());
			else
				text = "";
			camera.PendingText = text;
			if (camera == SelectedImage.Device)
			{
				BeginInvoke(new StatusCallback(SetPendingStatus), new object[] { text });
			}
		}
		private void SetElapsedStatus(string text)
		{
			captureTime.Text = text;
		}
		private void UpdateElapsedStatus(CameraControl camera)
		{
			// Milliseconds are divided by 1000 and formatted in the current culture. 1500 ms shows
			// as "1.5 sec" where the decimal separator is a dot.
			string text = string.Format("{0} sec", (camera.timelapse.ElapsedMs / 1000d).ToString());
			try
			{
				BeginInvoke(new StatusCallback(SetElapsedStatus), new object[] { text });
			}
			catch (Exception)
			{
				SetElapsedStatus(text);
			}
		}
		/// <summary>
		/// Every call beeps. A non-empty message goes to LogError with an "EX" prefix and to the
		/// session log, while an empty or null one logs an empty error.
		/// </summary>
		private void ReportException(string message, Exception exception)
		{
			this.Beep("ShowException");
			if ((message != null) && (message.Length > 0))
			{
				this.LogError("EX" + message);
				this.AppendLogSafely(message);
			}
			else
				this.LogError("");
		}
		/// <summary>
		/// Nothing happens without a selected item. The status gets a short-time prefix, and the
		/// reported text carries the camera name only when the camera is not the selected one.
		/// </summary>
		private void LogCameraEvent(CameraControl camera, string message, string detail, Exception exception)
		{
			if (SelectedImage == null)
				return;
			try
			{
				this.SetCameraStatus(camera, string.Format("{0} {1}", DateTime.Now.ToShortTimeString(), message));
				string text;
				if (camera == SelectedImage.Device)
					text = message;
				else
					text = string.Format("{0} {1}", camera.GetName(), message);

				this.ReportException(text, exception);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Stores the message on the camera and mirrors it to the label only for the selected
		/// camera.
		/// </summary>
		private void LogCameraState(CameraControl camera, string message, string detail, Exception exception)
		{
			if (SelectedImage == null)
				return;
			try
			{
				camera.StatusText = message;
				if (camera == SelectedImage.Device)
					this.SetCameraStatus(camera, message);
			}
			catch
			{
			}

		}
		/// <summary>
		/// A null camera is reported with a time and "CamCtrl:" prefix, and the info label then
		/// adds the time again. Any failure here is swallowed.
		/// </summary>
		private void LogCameraError(CameraControl camera, string message, string detail, Exception exception)
		{
			try
			{
				string text = "";
				if (camera != null)
					text = string.Format("{0} {1}", camera.GetName(), message);
				else
					text = string.Format("{0} CamCtrl:{1}", DateTime.Now.ToShortTimeString(), message);

				this.SetInfoStatusSafely(string.Format("{0} {1}", DateTime.Now.ToShortTimeString(), text));
				this.ReportException(text, exception);
			}
			catch
			{
			}

		}
		private void SetCountdownStatus(string text)
		{
			labelImageName.Text = text;
		}
		private void SetCountdownStatusSafely(string text)
		{
			try
			{
				BeginInvoke(new StatusCallback(SetCountdownStatus), new object[] { text });
			}
			catch (Exception)
			{
				SetCountdownStatus(text);
			}
		}
		private void SetMessageLabel(string text)
		{
			labelEvfImageName.Text = text;
		}
		private void SetMessageLabelSafely(string text)
		{
			try
			{
				BeginInvoke(new StatusCallback(SetMessageLabel), new object[] { text });
			}
			catch (Exception)
			{
				SetMessageLabel(text);
			}
		}
		private void SetTagStatus(string value)
		{
			taskInfo.Text = value;
		}
		/// <summary>
		/// The trace flag is looked up, or registered if absent, before logging. The camera is
		/// always disconnected. In Program mode with shutdown notification on, the whole session
		/// log is queued as an upload, one "&lt;br /&gt;"-terminated line per log line.
		/// </summary>
		private void OnCameraShutdown(CameraControl camera, ShutdownEventArgs cEvent)
		{
			if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceCameraShutdownEvents"))
				this.AppendLogSafely(cEvent.ToString() + "->" + camera.GetName());
			this.DisconnectCamera(camera);
			if ((project.Mode == Project.ProjectMode.Program) && project.Notify.OnCameraShutdown)
			{
				string subject = string.Format("{0} shutdown unexpectedly", camera.GetName());
				StringBuilder body = new StringBuilder();
				body.AppendLine("------------ Session Log --------------<br />");
				foreach (string line in textBoxSessionLog.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
					body.AppendLine(line + "<br />");
				PendingLogs.Add(new FtpUploadTarget(subject, body.ToString(), (Bitmap)null));
			}
		}
		/// <summary>
		/// Capture errors are always logged. The session log is queued for upload only in Program
		/// mode with error notification enabled.
		/// </summary>
		private void OnCaptureError(CameraControl camera, CaptureErrorEventArgs cEvent)
		{
			this.AppendLogSafely(cEvent.ToString() + "->" + camera.GetName());
			if ((project.Mode == Project.ProjectMode.Program) && project.Notify.OnCameraError)
			{
				string subject = string.Format("{0} capture error", camera.GetName());
				StringBuilder body = new StringBuilder();
				body.AppendLine("------------ Session Log --------------<br />");
				foreach (string line in textBoxSessionLog.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
					body.AppendLine(line + "<br />");
				PendingLogs.Add(new FtpUploadTarget(subject, body.ToString(), (Bitmap)null));
			}
		}
		/// <summary>
		/// Controller text events are traced only when the flag is set, and their text is always
		/// passed to ReportException, which beeps.
		/// </summary>
		private void OnCameraShutdown(CameraControl camera, ControllerEventArgs cEvent)
		{
			if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceControllerEvents"))
				this.AppendLogSafely(cEvent.ToString() + "->" + camera.GetName());
			this.ReportException(cEvent.Text, null);
		}
	}
}
