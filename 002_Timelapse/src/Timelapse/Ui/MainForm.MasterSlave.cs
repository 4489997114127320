using PellaTo;
using TordeVex;
using System;
using System.Threading;
using System.Windows.Forms;
namespace Timelapse.Ui
{
	/// <summary>
	/// ValsaRo program.
	/// </summary>
	public partial class MainForm : Form
	{
		/// <summary>
		/// Overview the Master/Slave mode configuration.
		/// </summary>
		/// <param name="sender">Object menuItemMasterSlaveOverview + EventArgs e</param>
		private void OnMasterSettingsClick(object sender, EventArgs e)
		{
			// dialog form is used to view/modify master settings data
			MasterSettingsDialog dlg = new MasterSettingsDialog();

			// initialize dialog data from MasterMettings object
			dlg.Opts = (MasterOptions)AppOptions.masterOpts.Clone();
			dlg.Settings = (MasterSettings)project.MasterSettings.Clone();
			DialogResult result = dlg.ShowDialog();
			if (result == DialogResult.OK)
			{
				project.changed = true;
				MasterSettings newSettings = dlg.Settings;
				// send OK'd values to GBTimelapse hardware
				ApplyMasterSettings(newSettings);
				// refresh all dialog settings values from project/settings
				UpdateDialogSettings();
			}
		}

		/// <summary>
		/// Configure ValsaRo to support Master or Slave operations(s).
		/// </summary>
		/// <param name="newSettings">Master settings</param>
		private void ApplyMasterSettings(MasterSettings newSettings)
		{
			// remember previous mode
			MasterOptions.MasterSlaveModes originalMode = masterSettings.MasterSlaveMode;

			bool tracing = AppOptions.debugOpts.GetDebugFlagOrAdd("traceShutterSync");
			if (tracing)
				AppendLogSafely(String.Format("SetMasterSlaveMode from {0} to {1}", MasterOptions.MasterSlaveModeName(masterSettings.MasterSlaveMode), MasterOptions.MasterSlaveModeName(newSettings.MasterSlaveMode)));

			// current options
			if (newSettings.MasterSlaveMode != masterSettings.MasterSlaveMode)
            {
				// The switch tears down the mode being left, using masterSettings, which still
				// holds the old mode until the end of this method.
				switch (masterSettings.MasterSlaveMode)
				{
					case MasterOptions.MasterSlaveModes.Slave_Message:
                        if (tracing)
							AppendLogSafely("Cancel background worker");

						// stop the slave background workers
						backgroundWorkerMonitorProperties.CancelAsync();
						idleSaveWorker.CancelAsync();
						// stop watching the message interface (COM1)
						if (project != null)
							project.timelapseTimer.SlaveTimelapse = false;
						// idle the GBTimelapse program
						project.Program.CurrentState = ProgramSettings.State.Idle;
						AppendLogSafely("Slave Program idle");
						break;
					case MasterOptions.MasterSlaveModes.Slave_MX3:
                        if (tracing)
							AppendLogSafely("Turn off MX3 master");

						// turn off listener for timing data from MX3 on master for sync
						AppOptions.dollyOpts.MX3_IsMaster = false;
						// stop watching the message interface (COM1)
						if (project != null)
							project.timelapseTimer.SlaveTimelapse = false;
						// idle the GBTimelapse program
						project.Program.CurrentState = ProgramSettings.State.Idle;
						AppendLogSafely("MX3 Slave Program idle");
						break;
					case MasterOptions.MasterSlaveModes.Slave_TB3:
                        if (tracing)
							AppendLogSafely("Turn off TB3 master");

						// turn off listener for timing data from TB3 on master for sync
						AppOptions.panTiltOpts.OpenTB3AsMaster = false;
						// stop watching the message interface (COM1)
						if (project != null)
							project.timelapseTimer.SlaveTimelapse = false;
						// idle the GBTimelapse program
						project.Program.CurrentState = ProgramSettings.State.Idle;
						AppendLogSafely("TB3 Slave Program idle");
						break;
					case MasterOptions.MasterSlaveModes.Slave_Phidget:
						if (tracing)
							AppendLogSafely("Turn off Slave/Phidget");

						// stop watching the message interface (COM1)
						if (project != null)
							project.timelapseTimer.SlaveTimelapse = false;
						// idle the GBTimelapse program
						project.Program.CurrentState = ProgramSettings.State.Idle;
						AppendLogSafely("Phidget Slave Program idle");
						break;
					case MasterOptions.MasterSlaveModes.Autonomous:
						// nothing initiated just yet
						break;
				}

				// Wakes any slave worker blocked on these handles so it can observe the
				// cancellation requested above; without this a worker waiting for a message would
				// never exit.
				if (originalMode == MasterOptions.MasterSlaveModes.Slave_Message)
				{
					// release the waiting slave workers
					ShutterEvent.Set();
					BeginSessionEvent.Set();
				}

				// When the feature is hidden, any requested slave mode is forced to Autonomous, so
				// the Autonomous teardown below runs instead of starting a slave.
				if (!AppOptions.featureOpts.ShowMasterSlave)
					// temporarily suspend availability
					newSettings.MasterSlaveMode = MasterOptions.MasterSlaveModes.Autonomous;
				// Each slave case resets the start time and step count so the new session counts
				// from zero.
				switch (newSettings.MasterSlaveMode)
				{
					// The named handles are shared across processes, so another instance can
					// signal a capture or a new session by opening the same names.
					case MasterOptions.MasterSlaveModes.Slave_Message:
						// listen for acquire image command(s) on message interface (COM1)
						if (ShutterEvent == null)
							ShutterEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "GBTCaptureImage1");
						if (BeginSessionEvent == null)
							BeginSessionEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "GBTBeginNewSession");
						// start the slave background workers
						backgroundWorkerMonitorProperties.RunWorkerAsync();
						idleSaveWorker.RunWorkerAsync();
						// watch for acquire image command(s) on message interface (COM1)
						if (project != null)
							project.timelapseTimer.SlaveTimelapse = true;
						// run the GBTimelapse program
						project.Program.CurrentState = ProgramSettings.State.Running;
						project.Program.TimeStarted = DateTime.Now;
						project.Program.CompletedStepCount = 0;
						AppendLog("Slave Program running");

						// Slave_Message relies on a second running instance to send messages, so
						// the single-instance restriction is lifted.
						AppOptions.mainOpts.DontAllowMultipleInstances = false;
						break;
					case MasterOptions.MasterSlaveModes.Slave_MX3:
						// The local dolly program is deactivated because timing now comes from the
						// MX3 acting as master.
						project.Mx2DollySettings.Active = false;
						// turn on listener for timing data from MX3 on master for sync
						if (tracing)
							AppendLogSafely("Turn on MX3 master");
						AppOptions.dollyOpts.MX3_IsMaster = true;
						// watch for initiate or cease command(s) on message interface (COM1)
						if (project != null)
							project.timelapseTimer.SlaveTimelapse = true;
						// run the GBTimelapse program
						project.Program.TimeStarted = DateTime.Now;
						project.Program.CompletedStepCount = 0;
						AppendLog("MX3 Slave Program running");
						break;
					case MasterOptions.MasterSlaveModes.Slave_TB3:
						// The local pan-tilt program is deactivated because timing now comes from
						// the TB3 acting as master.
						project.PanTiltSettings.Active = false;
						// turn on listener for timing data from TB3 on master for sync
						if (tracing)
							AppendLogSafely("Turn on TB3 master");
						AppOptions.panTiltOpts.OpenTB3AsMaster = true;
						// watch for acquire image command(s) on message interface (COM1)
						if (project != null)
							project.timelapseTimer.SlaveTimelapse = true;
						// run the GBTimelapse program
						project.Program.TimeStarted = DateTime.Now;
						project.Program.CompletedStepCount = 0;
						AppendLog("TB3 Slave Program running");
						break;
					case MasterOptions.MasterSlaveModes.Slave_Phidget:
						// watch for acquire image command(s) on message interface (COM1)
						if (project != null)
							project.timelapseTimer.SlaveTimelapse = true;

						// run the GBTimelapse program
						project.Program.TimeStarted = DateTime.Now;
						project.Program.CompletedStepCount = 0;
						AppendLog("Phidget Slave Program running");
						break;
					// Autonomous clears both hardware master listeners, whatever mode was left, so
					// no external timing source stays connected.
					case MasterOptions.MasterSlaveModes.Autonomous:
					default:
						// ignore the message interface (COM1)
						if (project != null)
							project.timelapseTimer.SlaveTimelapse = false;
						// turn off listener for timing data from TB3 on master for sync
						AppOptions.panTiltOpts.OpenTB3AsMaster = false;
						// turn off listener for timing data from MX3 on master for sync
						AppOptions.dollyOpts.MX3_IsMaster = false;
						break;
				}

				// A message master needs the same named handles as a slave, so they are opened
				// here if they do not exist yet.
				if (newSettings.Master_Message)
				{
					// listen for acquire image command(s) on message interface (COM1)
					if (ShutterEvent == null)
						ShutterEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "GBTCaptureImage1");
					if (BeginSessionEvent == null)
						BeginSessionEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "GBTBeginNewSession");
				}
			}

			// allow multiple instances while acting as message master
			if (newSettings.Master_Message)
				AppOptions.mainOpts.DontAllowMultipleInstances = false;

			// remember the original settings
			if (project != null)
			{
				// The project copy is updated so the mode is saved with the project;
				// masterSettings is updated as well because the next call compares against it.
				project.MasterSettings.MasterSlaveMode = newSettings.MasterSlaveMode;
				project.MasterSettings.Master_Message = newSettings.Master_Message;
				project.MasterSettings.Master_PhidgetMoco = newSettings.Master_PhidgetMoco;
				project.MasterSettings.Master_PhidgetCapture = newSettings.Master_PhidgetCapture;
			}
			masterSettings.MasterSlaveMode = newSettings.MasterSlaveMode;
			masterSettings.Master_Message = newSettings.Master_Message;
			masterSettings.Master_PhidgetMoco = newSettings.Master_PhidgetMoco;
			masterSettings.Master_PhidgetCapture = newSettings.Master_PhidgetCapture;
			UpdateDollyTabsAsync("");
		}

		/// <summary>
		/// Called when the MX3 master begins a session; the tracker is rebuilt so the timeline
		/// starts fresh while keeping the chosen graph mode.
		/// </summary>
		private void StartMx3Master(string reason)
		{
			if (AppOptions.featureOpts.StopLiveViewForTimelapse)
				StopObserve();
			project.Program.TimeStarted = DateTime.Now;
			project.Program.CompletedStepCount = 0;
			AppendLogSafely("MX3 Master start");
			project.timeStarted = DateTime.Now;
			// Outside a running program the session is treated as manual, which tells
			// StopMx3Master that no logs need saving.
			if (project.Program.CurrentState != ProgramSettings.State.Running)
				project.Mode = Project.ProjectMode.Manual;
			// The graph mode is read before the tracker is replaced, so ProgramTracker must
			// already exist here.
			TimelapseTimeline.GraphMode saveData = ProgramTracker.GraphData;
			ProgramTracker = new TimelapseTimeline(LivePreview);
			ProgramTracker.GraphData = saveData;
			if (ProgramTracker != null)
				ProgramTracker.ProgramRunning = true;
			LivePreview.Invalidate();
			Program_Update();
		}

		/// <summary>
		/// A manual session only returns to Edit; a program session is ended, its logs are saved
		/// and it goes back to Idle.
		/// </summary>
		private void StopMx3Master(string reason)
		{
			AppendLogSafely("MX3 Master stop");

			// stop clicked
			if (project.Mode == Project.ProjectMode.Manual)
			{
				project.Mode = Project.ProjectMode.Edit;
			}
			else
			{
				// cease observation cycle, if any
				project.Program.CurrentState = ProgramSettings.State.Ending;

				// save accumulated log data
				if ((AppOptions == null) || !AppOptions.mainOpts.DontSaveImageLogs)
					sessionHistory.SaveAllLogs(false);

				// save the session log
				SaveSessionLog(project.Capture.sessionFolderPathName);
				// Edit and Idle are set only after the logs are saved, so the saving code still
				// sees the session as ending.
				project.Mode = Project.ProjectMode.Edit;
				project.Program.CurrentState = ProgramSettings.State.Idle;
				StopLogThread();

				// refresh the MX3 dolly options
				AppOptions.dollyOpts.MX3Refresh();
			}

			Program_Update();
		}

		/// <summary>
		/// The TB3 counterpart of StartMx3Master, following the same steps in the same order.
		/// </summary>
		private void StartTb3Master(string reason)
		{
			if (AppOptions.featureOpts.StopLiveViewForTimelapse)
				StopObserve();
			project.Program.TimeStarted = DateTime.Now;
			project.Program.CompletedStepCount = 0;
			AppendLogSafely("TB3 Master start");
			project.timeStarted = DateTime.Now;
			if (project.Program.CurrentState != ProgramSettings.State.Running)
				project.Mode = Project.ProjectMode.Manual;
			TimelapseTimeline.GraphMode saveData = ProgramTracker.GraphData;
			ProgramTracker = new TimelapseTimeline(LivePreview);
			ProgramTracker.GraphData = saveData;
			if (ProgramTracker != null)
				ProgramTracker.ProgramRunning = true;
			LivePreview.Invalidate();
			Program_Update();
		}

		/// <summary>
		/// The TB3 counterpart of StopMx3Master, except that no dolly options are refreshed.
		/// </summary>
		private void StopTb3Master(string reason)
		{
			AppendLogSafely("TB3 Master stop");

			// stop clicked
			if (project.Mode == Project.ProjectMode.Manual)
			{
				project.Mode = Project.ProjectMode.Edit;
			}
			else
			{
				// cease observation cycle, if any
				project.Program.CurrentState = ProgramSettings.State.Ending;

				// save accumulated log data
				if ((AppOptions == null) || !AppOptions.mainOpts.DontSaveImageLogs)
					sessionHistory.SaveAllLogs(false);

				// save the session log
				SaveSessionLog(project.Capture.sessionFolderPathName);
				project.Mode = Project.ProjectMode.Edit;
				project.Program.CurrentState = ProgramSettings.State.Idle;
				StopLogThread();
			}

			Program_Update();
		}

		private void HandleNoOp(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Save the session log and all image logs.
		/// </summary>
		private void OnClosedSaveLogs(object sender, EventArgs e)
		{
			if (project != null)
			{
				// save the session log
				SaveSessionLog(project.Capture.sessionFolderPathName);
	
				// final status save
				if ((AppOptions == null) || !AppOptions.mainOpts.DontSaveImageLogs)
					sessionHistory.SaveAllLogs(true);
			}
		}

		/// <summary>
		/// Cleanup this instance of the ValsaRo program.
		/// </summary>
		/// <param name="disposing">bool disposing.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
