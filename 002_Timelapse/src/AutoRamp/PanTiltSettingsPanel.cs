/*
 * A Windows Forms panel that lets the user drive a pan/tilt head by hand, store start and end
 * positions for a timed move, preview that move, and set the lens aperture through the head's
 * field-rotation axis. Device state lives in the shared options object (its panTiltOpts member)
 * and the plan lives in the project's PanTiltSettings. UpdateSettings re-reads both into the
 * controls, and the device's notification events call back into UpdateSettings or OptsUIUpdate on
 * the UI thread. The updateBusy flag is raised whenever code writes to controls, so that their
 * change handlers only react to real user edits. OwnerForm must be assigned before Opts and
 * Project are both set, because every refresh goes through opts_OnPositionChanged, which reads
 * OwnerForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using GBUtility;
using TalmeVio;

namespace AutoRamp
{
	/// <summary>
	/// Pan tilt settings.
	/// </summary>
	public class PanTiltSettingsPanel : System.Windows.Forms.UserControl
	{
		// Settings
		PellaTo.Options					opts = null;
		/// <summary>
		/// Project whose plan (start, end, step count, preview rate) is edited; most handlers
		/// dereference it without a null check.
		/// </summary>
		TordeVex.Project					prj = null;
		/// <summary>
		/// When true and the feature option that syncs continuous shutter with pan/tilt is on, the
		/// step count is read as seconds and the preview becomes a single timed move instead of
		/// timer-driven steps.
		/// </summary>
		bool								useContinuousShutter = false;
		bool								panTiltOn = false;
		/// <summary>
		/// Form used to marshal device notifications onto the UI thread; it has to be non-null
		/// before any refresh runs.
		/// </summary>
		public System.Windows.Forms.Form	OwnerForm = null;

		// User notification
		bool								updateBusy = true;
		/// <summary>
		/// True between a tilt slider MouseDown and MouseUp, so that numericUpDownTilt_ValueChanged
		/// ignores the echo of the slider position.
		/// </summary>
		bool								movingTilt = false;
		bool								movingPan = false;
		/// <summary>
		/// Tilt value in device units mapped from the slider's fractional position; sent as the
		/// final command on MouseUp.
		/// </summary>
		double								tiltCommand = 0;
		double								panCommand = 0;
		/// <summary>
		/// Set by StoreSpeed when a synced preview has changed the device speed; most user actions
		/// call RestoreSpeed first so later moves run at the saved speed.
		/// </summary>
		bool								changedSpeed = false;
		/// <summary>
		/// Copy of the device speed taken before a synced preview overrode it.
		/// </summary>
		Position							savedSpeed;

		// Local controls
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonPreview;
		private System.Windows.Forms.Button buttonStop;
		private System.Windows.Forms.NumericUpDown numericUpDownStepCount;
		private System.Windows.Forms.NumericUpDown numericUpDownEaseInOutSteps;
		private System.Windows.Forms.Label labelStepCount;
		private System.Windows.Forms.Button buttonResetStepCount;
		private System.Windows.Forms.NumericUpDown numericUpDownPreviewFPS;
		private System.Windows.Forms.NumericUpDown numericUpDownStartTilt;
		private System.Windows.Forms.NumericUpDown numericUpDownStartPan;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonGoToStart;
		private System.Windows.Forms.NumericUpDown numericUpDownEndTilt;
		private System.Windows.Forms.NumericUpDown numericUpDownEndPan;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonGoToEnd;
		private System.Windows.Forms.Button buttonSwapStartEnd;
		private System.Windows.Forms.TrackBar trackBarPan;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.GroupBox groupBoxRamp;
		private System.Windows.Forms.GroupBox groupBoxAdjust;
		private System.Windows.Forms.Button buttonHome;
		private System.Windows.Forms.TrackBar trackBarTilt;
		private System.Windows.Forms.Label labelPanTiltStatus;
		private System.Windows.Forms.CheckBox checkBoxEaseInOut;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericUpDownPan;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button buttonSetStart;
		private System.Windows.Forms.Button buttonSetEnd;
		private System.Windows.Forms.NumericUpDown numericUpDownTilt;
		private System.Windows.Forms.Timer timerDraw;
		private System.Windows.Forms.Button buttonCalibrate;
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.ToolTip toolTip;
		private Label labelPreviewDuration;
		private Label labelPanCommanded;
		private Label labelTiltCommanded;
		private Button buttonTest;
		private Button buttonMinusOneStop;
		private Button buttonPlusOneStop;
		private Button buttonfmin;
		private Button buttonfmax;
		private Label labelFStop;


		/// <summary>
		/// Setting this refreshes the controls, since it switches the step count label and preview
		/// controls between seconds and steps.
		/// </summary>
		public bool UsingContinuousShutter
		{
			get{return useContinuousShutter;}
			set{useContinuousShutter = value; UpdateSettings();}
		}
		public bool PanTiltOn
		{
			get{return panTiltOn;}
			// Mirrors the flag into the project; while Active is set, UpdateSettings disables
			// calibration, manual adjust, the go-to buttons and preview.
			set{panTiltOn=value; prj.PanTiltSettings.Active = panTiltOn; UpdateSettings();}
		}


		/// <summary>The project associated with settings in the subject</summary>
		public TordeVex.Project Project
		{
			get{return prj;}
			// Setting a project re-reads every plan value into the controls; nothing is shown
			// until both this and Opts are non-null.
			set{prj = value;UpdateSettings();}
		}


		/// <summary>Settings that apply to all projects</summary>
		public PellaTo.Options Opts
		{
			get{return opts;}
			set
			{
				opts = value;
				if(opts!=null)
				{
					// Position and limit changes come from the device side and are routed through
					// handlers that marshal to the UI thread; query, open and close events call
					// UpdateSettings directly.
					opts.panTiltOpts.OnPositionChanged += new PellaTo.PanTiltOptions.NotificationHandler(opts_OnPositionChanged);
					opts.panTiltOpts.OnLimitsChanged += new PellaTo.PanTiltOptions.NotificationHandler(opts_OnLimitsChanged);
					opts.panTiltOpts.OnQueryAllCompleted += new PellaTo.PanTiltOptions.NotificationHandler(UpdateSettings);
					opts.panTiltOpts.OnPortOpened += new PellaTo.PanTiltOptions.NotificationHandler(UpdateSettings);
					opts.panTiltOpts.OnPortClosed += new PellaTo.PanTiltOptions.NotificationHandler(UpdateSettings);
				}
				// Runs even when value is null, in which case UpdateSettings does nothing.
				UpdateSettings();
			}
		}

		// User interface components
		private System.ComponentModel.IContainer components = null;

		#region Setup and Teardown

		public PanTiltSettingsPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Init controls
			UpdateSettings();
			// updateBusy starts true so that change events raised while the designer code builds
			// the controls, and by the first refresh, do not write into a project; user edits are
			// handled only from here on.
			updateBusy = false;
		}

		private void CheckBoxShowGrid_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}


		#endregion

		#region Updates

		/// <summary>Updates controls to match current cinematography settings</summary>
		private void UpdateSettings()
		{
			// Prevent wasting time recalulating based on control changes
			bool saveBusy = updateBusy;
			// Every control write below would otherwise fire its ValueChanged handler, which would
			// write back into the project and call UpdateSettings again.
			updateBusy = true;

			// Refresh status
			if(opts!=null && prj!=null)
			{
				// Status shows the first failing condition in this order: not connected, not
				// supported, not calibrated, previewing; an empty label means ready.
				if(!opts.panTiltOpts.IsConnected())
					this.labelPanTiltStatus.Text = "Not Open!";
				else if(!opts.panTiltOpts.IsSupported)
					this.labelPanTiltStatus.Text = "Not Supported!";
				else if(!opts.panTiltOpts.HasValidLimits())
					this.labelPanTiltStatus.Text = "Not Calibrated!";
				else if(prj.PanTiltSettings.Previewing)
					this.labelPanTiltStatus.Text = "Previewing...";
				else
					this.labelPanTiltStatus.Text = "";

			// Check for updates
			opts_OnPositionChanged();

			// Block controls that could intereact with operation and cause problems
			this.buttonOpen.Enabled = !opts.panTiltOpts.IsConnected();
			// Calibration and manual adjustment are blocked while a timelapse runs, a preview runs
			// or the plan is active, because they would move the head under the running plan.
			this.buttonCalibrate.Enabled = opts.panTiltOpts.IsConnected() && opts.panTiltOpts.IsSupported && !prj.timelapseTimer.Running 
				&& !prj.PanTiltSettings.Previewing && !prj.PanTiltSettings.Active;
			this.groupBoxAdjust.Enabled = opts.panTiltOpts.IsSupported && opts.panTiltOpts.HasValidLimits() 
				&& !prj.timelapseTimer.Running && !prj.PanTiltSettings.Previewing && !prj.PanTiltSettings.Active;
			// The plan group needs only a supported head with known limits, so it stays enabled
			// during a run while its own buttons are individually disabled.
			this.groupBoxRamp.Enabled = opts.panTiltOpts.IsSupported && opts.panTiltOpts.HasValidLimits();
			this.buttonGoToStart.Enabled = opts.panTiltOpts.IsSupported && !prj.timelapseTimer.Running 
				&& !prj.PanTiltSettings.Previewing && !prj.PanTiltSettings.Active;
			this.buttonGoToEnd.Enabled = opts.panTiltOpts.IsSupported && !prj.timelapseTimer.Running 
				&& !prj.PanTiltSettings.Previewing && !prj.PanTiltSettings.Active;

				// Starting positions
			numericUpDownStartPan.Maximum = (decimal)opts.panTiltOpts.Maximum.Pan;
			// Ranges come from the calibrated device limits; the stored plan value is clamped into
			// them before assignment because NumericUpDown rejects values outside
			// Minimum..Maximum.
			numericUpDownStartPan.Minimum = (decimal)opts.panTiltOpts.Minimum.Pan;
			numericUpDownStartPan.Value = Math.Max(Math.Min(numericUpDownStartPan.Maximum
				,(decimal)prj.PanTiltSettings.StartPosition.Pan),numericUpDownStartPan.Minimum);
			numericUpDownStartTilt.Maximum = (decimal)opts.panTiltOpts.Maximum.Tilt;
			numericUpDownStartTilt.Minimum = (decimal)opts.panTiltOpts.Minimum.Tilt;
			numericUpDownStartTilt.Value = Math.Max(Math.Min(numericUpDownStartTilt.Maximum
				,(decimal)prj.PanTiltSettings.StartPosition.Tilt),numericUpDownStartTilt.Minimum);

				// Ending positions
			numericUpDownEndPan.Maximum = (decimal)opts.panTiltOpts.Maximum.Pan;
			numericUpDownEndPan.Minimum = (decimal)opts.panTiltOpts.Minimum.Pan;
			numericUpDownEndPan.Value = Math.Max(Math.Min(numericUpDownEndPan.Maximum
				,(decimal)prj.PanTiltSettings.EndPosition.Pan),numericUpDownEndPan.Minimum);
			numericUpDownEndTilt.Maximum = (decimal)opts.panTiltOpts.Maximum.Tilt;
			numericUpDownEndTilt.Minimum = (decimal)opts.panTiltOpts.Minimum.Tilt;
			numericUpDownEndTilt.Value = Math.Max(Math.Min(numericUpDownEndTilt.Maximum
				,(decimal)prj.PanTiltSettings.EndPosition.Tilt),numericUpDownEndTilt.Minimum);

				// Preview options
			numericUpDownStepCount.Value = Math.Max(Math.Min(numericUpDownStepCount.Maximum
				,prj.PanTiltSettings.StepCount),numericUpDownStepCount.Minimum);
			checkBoxEaseInOut.Checked = prj.PanTiltSettings.EaseInOut;
			numericUpDownEaseInOutSteps.Enabled = checkBoxEaseInOut.Checked;
			numericUpDownEaseInOutSteps.Value = Math.Max(Math.Min(numericUpDownEaseInOutSteps.Maximum
				,prj.PanTiltSettings.EaseInOutSteps),numericUpDownEaseInOutSteps.Minimum);
			// Preview is allowed while a preview is already running, so a second click only
			// refreshes; buttonPreview_Click checks Previewing itself.
			this.buttonPreview.Enabled = opts.panTiltOpts.IsSupported && opts.panTiltOpts.HasValidLimits() 
				&& !prj.timelapseTimer.Running && !prj.PanTiltSettings.Active;
			this.buttonStop.Enabled = opts.panTiltOpts.IsSupported && prj.PanTiltSettings.Previewing;
			this.labelPreviewDuration.Enabled = this.buttonPreview.Enabled;
			this.numericUpDownPreviewFPS.Enabled = this.buttonPreview.Enabled;
			// The preview rate is capped at 30 fps or the device's MaxPreviewFPS, whichever is
			// smaller.
			this.numericUpDownPreviewFPS.Maximum = (decimal)Math.Min(30,PellaTo.PanTiltOptions.MaxPreviewFPS);
			this.numericUpDownPreviewFPS.Value = Math.Max(Math.Min(numericUpDownPreviewFPS.Maximum
				,(decimal)prj.PanTiltSettings.PreviewFPS),numericUpDownPreviewFPS.Minimum);
			// One timer tick per preview frame, e.g. PreviewFPS 4 gives an interval of 250 ms; the
			// timer runs only while Previewing is set.
			this.timerDraw.Interval = (int)(1000.0 / prj.PanTiltSettings.PreviewFPS);
			this.timerDraw.Enabled = prj.PanTiltSettings.Previewing;
			// Preview duration is steps divided by fps, e.g. 100 steps at 4 fps shows 25.0 sec.
			this.labelPreviewDuration.Text = string.Format("{0:n1} sec @",prj.PanTiltSettings.StepCount/prj.PanTiltSettings.PreviewFPS);

			// Synchronize with time lapse duration, and grey out conflicting controls
			if(opts.featureOpts.SyncContinuousWithPanTilt && useContinuousShutter)
			{
				// In synced continuous mode the step count is a duration, so the step reset, fps
				// and easing controls do not apply and are disabled.
				this.buttonResetStepCount.Enabled = false;
				this.labelPreviewDuration.Text = string.Format("{0:n1} seconds",this.numericUpDownStepCount.Value.ToString());
				this.numericUpDownPreviewFPS.Enabled = false;
				this.checkBoxEaseInOut.Enabled = false;
				this.numericUpDownEaseInOutSteps.Enabled = false;
			}

			// Manufacture f-stop in and out buttons, only if lens and AV control are enabled
			if(opts.panTiltOpts.IsConnected() && opts.panTiltOpts.IsSupported && opts.panTiltOpts.DoAvControl)
			{
				// Aperture controls are shown only when the head is connected, supported and set
				// up for aperture control.
				labelFStop.Visible = true;
				buttonfmax.Visible = true;
				buttonfmin.Visible = true;
				buttonMinusOneStop.Visible = true;
				buttonPlusOneStop.Visible = true;

				if(opts.panTiltOpts.DoAvControl)
				{
					labelFStop.Enabled = true;
					buttonfmax.Enabled = true;
					buttonfmin.Enabled = true;
					buttonMinusOneStop.Enabled = true;
					buttonPlusOneStop.Enabled = true;
				}
				else
				{
					labelFStop.Enabled = false;
					buttonfmax.Enabled = false;
					buttonfmin.Enabled = false;
					buttonMinusOneStop.Enabled = false;
					buttonPlusOneStop.Enabled = false;
				}
			}
			else
			{
				labelFStop.Visible = false;
				buttonfmax.Visible = false;
				buttonfmin.Visible = false;
				buttonMinusOneStop.Visible = false;
				buttonPlusOneStop.Visible = false;
			}
			// The commanded-position labels and the Test button are hidden on every refresh.
			labelPanCommanded.Visible = false;
			labelTiltCommanded.Visible = false;
			buttonTest.Visible = false;
			}
			// Restores the caller's flag instead of clearing it, so a refresh started from inside
			// another guarded section keeps that section guarded.
			updateBusy = saveBusy;
		}
		/// <summary>Range limits a value to the range of a NumericUpDown</summary>
		private decimal UpdateNumericUpDown(NumericUpDown control, decimal val)
		{
			// Clamps into [Minimum, Maximum]; e.g. 200 with a range of -180..180 gives 180.
			return Math.Max(Math.Min(val,control.Maximum),control.Minimum);
		}

		/// <summary>Range limits a value to the range of a TrackBar</summary>
		private int UpdateTrackBar(TrackBar control, int val)
		{
			// Same clamp for an integer TrackBar value.
			return Math.Max(Math.Min(val,control.Maximum),control.Minimum);
		}
		/// <summary>Updates display of position from Opts (and/or Project) to the UI controls</summary>
		private void OptsUIUpdate()
		{
			// Verify operation and step in ease in/out range
			if(labelStepCount!=null)
			{
				// In synced continuous mode the count field holds seconds; otherwise the label
				// shows the next step number once a plan has started, e.g. "Step(12)".
				if(opts.featureOpts.SyncContinuousWithPanTilt && this.useContinuousShutter)
				{
					this.labelStepCount.Text = "Seconds";
				}
				else
				{
					if(prj.PanTiltSettings.StepNext>0)
						this.labelStepCount.Text = string.Format("Step({0})",prj.PanTiltSettings.StepNext);
					else
						this.labelStepCount.Text = "Steps ";
				}

				// Prevent reentrance from updatecontrols
				bool saveUpdatingControls = updateBusy;
				// Writing the manual pan/tilt controls below must not send commands back to the
				// device.
				updateBusy = true;

				// Update position display
				labelPanCommanded.Text = string.Format("Pan {0:n3}",opts.panTiltOpts.PositionCurrentCommanded.Pan);
				labelTiltCommanded.Text = string.Format("Tilt {0:n3}",opts.panTiltOpts.PositionCurrentCommanded.Tilt);

				// Manufacture f-stop
				if(opts.panTiltOpts.DoAvControl)
				{
					// With aperture control on, the field-rotation axis drives the lens, so its
					// commanded angle is converted to an f-number for display.
					double apertureDegrees = opts.panTiltOpts.PositionCurrentCommanded.FieldRotation;
					double cinemaAperture = opts.panTiltOpts.FStopFromDegrees(apertureDegrees);
					labelFStop.Text = string.Format("f/{0:n2}",(double)cinemaAperture);
					buttonfmax.Text = string.Format("f/{0:n1}", (double)opts.panTiltOpts.CurrentSetup.CineLens.MaxFStop);
					buttonfmin.Text = string.Format("f/{0:n1}",(double)opts.panTiltOpts.CurrentSetup.CineLens.MinFStop);
				}

				// Update controls if limits are known
				if(opts.panTiltOpts.HasValidLimits())
				{
					// Update tilt and pan tracker and text values
					trackBarPan.Minimum = (int)opts.panTiltOpts.Minimum.Pan;
					// Slider and manual-entry ranges are rewritten from the calibrated limits, so
					// they only follow the device after a successful calibration.
					trackBarPan.Maximum = (int)opts.panTiltOpts.Maximum.Pan;
					trackBarTilt.Minimum = (int)opts.panTiltOpts.Minimum.Tilt;
					trackBarTilt.Maximum = (int)opts.panTiltOpts.Maximum.Tilt;
					numericUpDownTilt.Maximum = (decimal)opts.panTiltOpts.Maximum.Tilt;
					numericUpDownTilt.Minimum = (decimal)opts.panTiltOpts.Minimum.Tilt;
					numericUpDownPan.Maximum = (decimal)opts.panTiltOpts.Maximum.Pan;
					numericUpDownPan.Minimum = (decimal)opts.panTiltOpts.Minimum.Pan;
					
					// Update actual positions
					double nor = (opts.panTiltOpts.PositionCurrentActual.Pan - opts.panTiltOpts.Minimum.Pan)
						/ (opts.panTiltOpts.Maximum.Pan - opts.panTiltOpts.Minimum.Pan);
					// The actual position is mapped as a fraction of the device range onto the
					// slider range, e.g. pan limits -90..90 and actual 45 give a fraction of 0.75
					// and a slider value of -90 + (int)(0.75 * 180) = 45.
					trackBarPan.Value = UpdateTrackBar(trackBarPan
						,trackBarPan.Minimum + (int)(nor * (trackBarPan.Maximum-trackBarPan.Minimum)));
					nor = (opts.panTiltOpts.PositionCurrentActual.Tilt - opts.panTiltOpts.Minimum.Tilt)
						/ (opts.panTiltOpts.Maximum.Tilt - opts.panTiltOpts.Minimum.Tilt);
					trackBarTilt.Value = UpdateTrackBar(trackBarTilt
						,trackBarTilt.Minimum + (int)(nor * (trackBarTilt.Maximum-trackBarTilt.Minimum)));

					// Update command positions
					numericUpDownPan.Value = UpdateNumericUpDown(numericUpDownPan,(decimal)opts.panTiltOpts.PositionCurrentActual.Pan);
					// Manual entry fields show the actual position, clamped to the device limits.
					numericUpDownTilt.Value = UpdateNumericUpDown(numericUpDownTilt,(decimal)opts.panTiltOpts.PositionCurrentActual.Tilt);
				}

				// Restore reentrance flag
				updateBusy = saveUpdatingControls;
			}
		}


		// Notifcations

		private void opts_OnLimitsChanged()
		{
			// Execute on UI thread
			if(!OwnerForm.IsHandleCreated)
				return;
			// Device notifications may arrive on a non-UI thread; BeginInvoke queues the refresh
			// on the form's thread without waiting, and nothing is done before the form's handle
			// exists.
			if(OwnerForm.InvokeRequired)
				OwnerForm.BeginInvoke(new PellaTo.PanTiltOptions.NotificationHandler(UpdateSettingsWrapper));
			else
				UpdateSettingsWrapper();
		}

		/// <summary>
		/// Parameterless target matching NotificationHandler for the marshalled refresh.
		/// </summary>
		private void UpdateSettingsWrapper()
		{
			UpdateSettings();
		}


		/// <summary>Handles changes in current pan/tilt position of device</summary>
		private void opts_OnPositionChanged()
		{
			// Execute on UI thread
			if(!OwnerForm.IsHandleCreated)
				return;
			// Same marshalling as opts_OnLimitsChanged, but only the position display is
			// refreshed, not the whole panel.
			if(OwnerForm.InvokeRequired)
				OwnerForm.BeginInvoke(new PellaTo.PanTiltOptions.NotificationHandler(OptsUIUpdate));
			else
				OptsUIUpdate();
		}

		#endregion

		#region User changes

		// Pan Tilt
		private void trackBarPan_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Starting a drag clears updateBusy so the slider's ValueChanged events during the
			// drag are sent to the device.
			if(opts.panTiltOpts.IsPortOpen() && opts.panTiltOpts.HasValidLimits())
			{
				// Manual moves must run at the user's configured speed, not the rate a synced
				// preview set.
				if(changedSpeed)
					RestoreSpeed();

				// Display current 
				double nor = (double)(trackBarPan.Value - trackBarPan.Minimum)
					/ (double)(trackBarPan.Maximum - trackBarPan.Minimum);
				// Slider position is mapped back to device units by fraction, e.g. slider -90..90
				// at 0 gives 0.5, and device limits -120..120 give a pan command of 0.
				panCommand = opts.panTiltOpts.Minimum.Pan + nor * (opts.panTiltOpts.Maximum.Pan - opts.panTiltOpts.Minimum.Pan);
				movingPan = true;
				updateBusy = false;
			}
		}

		/// <summary>
		/// Fires for every slider movement, including programmatic ones; updateBusy filters those
		/// out.
		/// </summary>
		private void trackBarPan_ValueChanged(object sender, System.EventArgs e)
		{
			if(!updateBusy && opts.panTiltOpts.IsPortOpen() && opts.panTiltOpts.HasValidLimits())
			{
				if(changedSpeed)
					RestoreSpeed();

				// Display current value
				double nor = (double)(trackBarPan.Value - trackBarPan.Minimum)
					/ (double)(trackBarPan.Maximum - trackBarPan.Minimum);
				// The value is recomputed from the slider, so the command follows the thumb rather
				// than the position captured on MouseDown.
				panCommand = opts.panTiltOpts.Minimum.Pan + nor * (opts.panTiltOpts.Maximum.Pan - opts.panTiltOpts.Minimum.Pan);
				movingPan = true;

				// Display that we are changing
				numericUpDownPan.Value = (decimal)panCommand;

				// Send command
				if(!opts.panTiltOpts.IsEmotimo)
					opts.panTiltOpts.SetPanImmediate(panCommand);
			}
		}

		private void trackBarPan_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A MouseUp without a started drag (e.g. port closed at MouseDown) only sends a blank
			// command and refreshes the panel.
			if(movingPan)
			{
				double nor = (double)(trackBarPan.Value - trackBarPan.Minimum)
					/ (double)(trackBarPan.Maximum - trackBarPan.Minimum);
				panCommand = opts.panTiltOpts.Minimum.Pan + nor * (opts.panTiltOpts.Maximum.Pan - opts.panTiltOpts.Minimum.Pan);
				// The released position is sent as a direct move, which also gives Emotimo heads
				// their only command.
				opts.panTiltOpts.SetPanDirect(panCommand);
			}
			else
			{
				opts.panTiltOpts.SendBlankCommand();
				UpdateSettings();
			}
			movingPan = false;
		}

		private void numericUpDownPan_ValueChanged(object sender, System.EventArgs e)
		{
			// Only user typing reaches the device: refreshes set updateBusy, and slider drags set
			// movingPan.
			if(!updateBusy && opts.panTiltOpts.IsPortOpen() && opts.panTiltOpts.HasValidLimits() && !movingPan)
			{
				if(changedSpeed)
					RestoreSpeed();

				// When the device cannot take a command, the field is reset to the actual pan,
				// with updateBusy raised so the reset does not trigger another attempt.
				if(opts.panTiltOpts.IsReadyForCommand())
				{
					double val = (double)numericUpDownPan.Value;
					opts.panTiltOpts.SetPanDirect(val);
				}
				else
				{
					bool saveBusy = updateBusy;
					updateBusy = true;
					// Give back last good value
					numericUpDownPan.Value = UpdateNumericUpDown(numericUpDownPan,(decimal)opts.panTiltOpts.PositionCurrentActual.Pan);
					updateBusy = saveBusy;
				}
			}
		}

		/// <summary>
		/// Tilt counterpart of trackBarPan_MouseDown.
		/// </summary>
		private void trackBarTilt_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(opts.panTiltOpts.IsPortOpen() && opts.panTiltOpts.HasValidLimits())
			{
				if(changedSpeed)
					RestoreSpeed();

				// Display current 
				double nor = (double)(trackBarTilt.Value - trackBarTilt.Minimum)
					/ (double)(trackBarTilt.Maximum - trackBarTilt.Minimum);
				tiltCommand = opts.panTiltOpts.Minimum.Tilt + nor * (opts.panTiltOpts.Maximum.Tilt - opts.panTiltOpts.Minimum.Tilt);
				movingTilt = true;
				updateBusy = false;
			}
		}

		/// <summary>
		/// Tilt counterpart of trackBarPan_ValueChanged; numericUpDownTilt_ValueChanged ignores the
		/// write below while movingTilt is set.
		/// </summary>
		private void trackBarTilt_ValueChanged(object sender, System.EventArgs e)
		{
			if(!updateBusy && opts.panTiltOpts.IsPortOpen() && opts.panTiltOpts.HasValidLimits())
			{
				if(changedSpeed)
					RestoreSpeed();

				// Display current value
				double nor = (double)(trackBarTilt.Value - trackBarTilt.Minimum)
					/ (double)(trackBarTilt.Maximum - trackBarTilt.Minimum);
				tiltCommand = opts.panTiltOpts.Minimum.Tilt + nor * (opts.panTiltOpts.Maximum.Tilt - opts.panTiltOpts.Minimum.Tilt);
				movingTilt = true;

				// Display that we are changing
				numericUpDownTilt.Value = (decimal)tiltCommand;

				// Send command
				if(!opts.panTiltOpts.IsEmotimo)
					opts.panTiltOpts.SetTiltImmediate(tiltCommand);
			}
		}

		/// <summary>
		/// Tilt counterpart of trackBarPan_MouseUp.
		/// </summary>
		private void trackBarTilt_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(movingTilt)
			{
				double nor = (double)(trackBarTilt.Value - trackBarTilt.Minimum)
					/ (double)(trackBarTilt.Maximum - trackBarTilt.Minimum);
				tiltCommand = opts.panTiltOpts.Minimum.Tilt + nor * (opts.panTiltOpts.Maximum.Tilt - opts.panTiltOpts.Minimum.Tilt);
				opts.panTiltOpts.SetTiltDirect(tiltCommand);
			}
			else
			{
				opts.panTiltOpts.SendBlankCommand();
				UpdateSettings();
			}
			movingTilt = false;
		}

		/// <summary>
		/// Tilt counterpart of numericUpDownPan_ValueChanged.
		/// </summary>
		private void numericUpDownTilt_ValueChanged(object sender, System.EventArgs e)
		{
			if(!updateBusy && opts.panTiltOpts.IsPortOpen() && opts.panTiltOpts.HasValidLimits() && !movingTilt)
			{
				if(changedSpeed)
					RestoreSpeed();

				if(opts.panTiltOpts.IsReadyForCommand())
				{
					double val = (double)numericUpDownTilt.Value;
					opts.panTiltOpts.SetTiltDirect(val);
				}
				else
				{
					// Unlike the pan version, updateBusy is set back to false afterwards rather
					// than to its previous value.
					updateBusy = true;
					// Give back last good value
					numericUpDownTilt.Value = UpdateNumericUpDown(numericUpDownTilt,(decimal)opts.panTiltOpts.PositionCurrentActual.Tilt);
					updateBusy = false;
				}
			}
		}

		private void buttonCalibrate_Click(object sender, System.EventArgs e)
		{
			if(changedSpeed)
				RestoreSpeed();

			// Emotimo heads offer three choices: Yes resets and initializes both axes, No resets
			// only the aux axis, Cancel does nothing. The panel is refreshed in every case.
			if(opts.panTiltOpts.IsEmotimo)
			{
				System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(opts.panTiltOpts.GetCalibrationInstructions()
					,"Pan/Tilt Control",System.Windows.Forms.MessageBoxButtons.YesNoCancel);
				if(res==System.Windows.Forms.DialogResult.Yes)
				{
					// Reset and initialize both axes
					opts.panTiltOpts.ResetAndInitializeBothAxes();
				}
				else if(res==System.Windows.Forms.DialogResult.No)
				{
					// Reset aux axis
					opts.panTiltOpts.ResetAux();
				}
				UpdateSettings();
			}
			else
			{
				// Other heads only offer OK (reset and initialize both axes) or Cancel, and
				// refresh only after OK.
				System.Windows.Forms.DialogResult res = System.Windows.Forms.MessageBox.Show(opts.panTiltOpts.GetCalibrationInstructions()
					,"Pan/Tilt Control",System.Windows.Forms.MessageBoxButtons.OKCancel);
				if(res==System.Windows.Forms.DialogResult.OK)
				{
				opts.panTiltOpts.ResetAndInitializeBothAxes();
				 UpdateSettings();
				}
			}
		}

		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			// The panel refreshes after the attempt so the status label and Open button reflect
			// the result.
			opts.panTiltOpts.TryConnect();
			UpdateSettings();
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			opts.panTiltOpts.Disconnect();
			UpdateSettings();
		}

		private void buttonStop_Click(object sender, System.EventArgs e)
		{
			// Stopping homes the head and clears Previewing; the refresh then disables timerDraw
			// so no further steps are sent.
			if(prj.PanTiltSettings.Previewing)
			{
				opts.panTiltOpts.Home();

				// Reset control state and variables
				prj.PanTiltSettings.Previewing = false;
				UpdateSettings();
			}
		}


		// Pan and Tilt Settings

		private void buttonSetStart_Click(object sender, System.EventArgs e)
		{
			// Store pan/tilt position
			prj.PanTiltSettings.StartPosition.Pan = (double)numericUpDownPan.Value;
			// Start takes the manual entry values rather than the live actual pan/tilt, plus the
			// actual field rotation so the aperture is recorded with the position.
			prj.PanTiltSettings.StartPosition.Tilt = (double)numericUpDownTilt.Value;
			prj.PanTiltSettings.StartPosition.FieldRotation = opts.panTiltOpts.PositionCurrentActual.FieldRotation;
			prj.changed = true;
			UpdateSettings();
		}

		/// <summary>
		/// These plan fields are also written by UpdateSettings under updateBusy, so only user
		/// edits reach the project and mark it changed.
		/// </summary>
		private void numericUpDownStartPan_ValueChanged(object sender, System.EventArgs e)
		{
			if(!updateBusy)
			{
				prj.PanTiltSettings.StartPosition.Pan = (double)numericUpDownStartPan.Value;
				prj.changed = true;
				UpdateSettings();
			}
		}

		private void numericUpDownStartTilt_ValueChanged(object sender, System.EventArgs e)
		{
			if(!updateBusy)
			{
				prj.PanTiltSettings.StartPosition.Tilt = (double)numericUpDownStartTilt.Value;
				prj.changed = true;
				UpdateSettings();
			}
		}

		private void buttonGoToStart_Click(object sender, System.EventArgs e)
		{
			if(changedSpeed)
				RestoreSpeed();

			// Go
			opts.panTiltOpts.MoveTo(prj.PanTiltSettings.StartPosition);
			// Going to the start restarts the step counter so the next preview or run begins from
			// step one.
			prj.PanTiltSettings.ResetStepNext();
			UpdateSettings();
		}


		/// <summary>
		/// End counterpart of buttonSetStart_Click.
		/// </summary>
		private void buttonSetEnd_Click(object sender, System.EventArgs e)
		{
			// Store pan/tilt position
			prj.PanTiltSettings.EndPosition.Pan = (double)numericUpDownPan.Value;
			prj.PanTiltSettings.EndPosition.Tilt = (double)numericUpDownTilt.Value;
			prj.PanTiltSettings.EndPosition.FieldRotation = opts.panTiltOpts.PositionCurrentActual.FieldRotation;
			prj.changed = true;
			UpdateSettings();
		}

		/// <summary>
		/// End counterpart of numericUpDownStartPan_ValueChanged.
		/// </summary>
		private void numericUpDownEndPan_ValueChanged(object sender, System.EventArgs e)
		{
			if(!updateBusy)
			{
				prj.PanTiltSettings.EndPosition.Pan = (double)numericUpDownEndPan.Value;
				prj.changed = true;
				UpdateSettings();
			}
		}

		private void numericUpDownEndTilt_ValueChanged(object sender, System.EventArgs e)
		{
			if(!updateBusy)
			{
				prj.PanTiltSettings.EndPosition.Tilt = (double)numericUpDownEndTilt.Value;
				prj.changed = true;
				UpdateSettings();
			}
		}

		/// <summary>
		/// Unlike go-to-start, the step counter is left as it is.
		/// </summary>
		private void buttonGoToEnd_Click(object sender, System.EventArgs e)
		{
			if(changedSpeed)
				RestoreSpeed();

			// Go
			opts.panTiltOpts.MoveTo(prj.PanTiltSettings.EndPosition);
			UpdateSettings();
		}

		private void buttonSwapStartEnd_Click(object sender, System.EventArgs e)
		{
			// Copy and swap pan and tilt for start and end
			Position copyStartPosition = (Position)prj.PanTiltSettings.StartPosition.Clone();
			prj.PanTiltSettings.StartPosition = prj.PanTiltSettings.EndPosition;
			prj.PanTiltSettings.EndPosition = copyStartPosition;
			prj.changed = true;
			UpdateSettings();
		}

		/// <summary>
		/// The count is stored even during a refresh (when updateBusy is set); only marking the
		/// project changed and refreshing are limited to user edits.
		/// </summary>
		private void numericUpDownStepCount_ValueChanged(object sender, System.EventArgs e)
		{
			// Store value
			prj.PanTiltSettings.StepCount = (int)numericUpDownStepCount.Value;

			// Reset pan/tilt values to start of ramp and UI
			if(!updateBusy)
			{
				prj.changed = !updateBusy;
				UpdateSettings();
			}
		}

		private void checkBoxEaseInOut_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!updateBusy)
			{
				// Easing, fps and ease-steps edits change only the plan; the device is not moved.
				if(changedSpeed)
					RestoreSpeed();

				// Store value
				prj.PanTiltSettings.EaseInOut = checkBoxEaseInOut.Checked;

				// Save state, do not respond
				prj.changed = true;
				UpdateSettings();
			}
		}

		private void numericUpDownPreviewFPS_ValueChanged(object sender, System.EventArgs e)
		{
			if(!updateBusy)
			{
				if(changedSpeed)
					RestoreSpeed();

				// Store value
				prj.PanTiltSettings.PreviewFPS = (int)numericUpDownPreviewFPS.Value;

				// Save state, do not respond
				prj.changed = true;
				UpdateSettings();
			}
		}

		private void numericUpDownEaseInOutSteps_ValueChanged(object sender, System.EventArgs e)
		{
			if(!updateBusy)
			{
				// Store value
				prj.PanTiltSettings.EaseInOutSteps = (int)numericUpDownEaseInOutSteps.Value;

				// Save state, do not respond
				prj.changed = true;
				UpdateSettings();
			}
		}

		/// <summary>Store pan and tilt speed</summary>
		private void StoreSpeed()
		{
			// Snapshot of the device speed before a synced preview overrides it; RestoreSpeed
			// writes back only pan and tilt.
			changedSpeed = true;
			savedSpeed = (Position)opts.panTiltOpts.CurrentSetup.Speed.Clone();
		}

		/// <summary>Restore pan and tilt speed</summary>
		private void RestoreSpeed()
		{
			// Does nothing unless StoreSpeed ran since the last restore, so repeated calls are
			// harmless.
			if(changedSpeed)
			{
				opts.panTiltOpts.CurrentSetup.Speed.Pan = savedSpeed.Pan;
				opts.panTiltOpts.CurrentSetup.Speed.Tilt = savedSpeed.Tilt;
				// Speed changes take effect on the device only after ApplySetup is called.
				opts.panTiltOpts.ApplySetup(opts.panTiltOpts.CurrentSetup);
				changedSpeed = false;
			}
		}

		private void buttonPreview_Click(object sender, System.EventArgs e)
		{
			if(!prj.PanTiltSettings.Previewing)
			{
				// In synced continuous mode the preview is a single move at a computed speed, and
				// Previewing stays false, so timerDraw does not step it.
				if(opts.featureOpts.SyncContinuousWithPanTilt && this.useContinuousShutter)
				{
					// Time lapse preview, not timer driven

					// Store speed to calculate pan, tilt rate
					StoreSpeed();

					// Find total pan and tilt, clipped
					Position currentPosition = (Position)opts.panTiltOpts.PositionCurrentActual.Clone();
					Position endPosition = prj.PanTiltSettings.EndPosition;
					double panTotal = endPosition.Pan - currentPosition.Pan;
					double tiltTotal = endPosition.Tilt - currentPosition.Tilt;
				
					// Calculate velocity for this time
					double stepsTotal = prj.PanTiltSettings.StepCount;
					// The per-unit speed is the distance divided by the step count, read here as
					// seconds, e.g. pan from 10 to 40 over 60 gives 0.5 per second; signs are
					// dropped because MoveToAtSpeed is also given the target.
					double panRate = Math.Abs(panTotal) / stepsTotal;
					double tiltRate = Math.Abs(tiltTotal) / stepsTotal;
					Position velocity = new Position(panRate,tiltRate);

					// Start move and save velocity for steps
					opts.panTiltOpts.MoveToAtSpeed(endPosition,velocity);
				}
				else
				{
					// Fixed rate preview

					// Save settings, do not respond
					if(changedSpeed)
						RestoreSpeed();

					// Reset displayed status
					prj.PanTiltSettings.ResetStepNext();

					// Start preview
					prj.PanTiltSettings.CurrentPosition = (Position)opts.panTiltOpts.PositionCurrentActual.Clone();
					// Setting Previewing makes the following UpdateSettings enable timerDraw.
					prj.PanTiltSettings.Previewing = true;
				}
			}
			// Runs in every case, so a click during a preview only refreshes the controls.
			UpdateSettings();
		}

		/// <summary>
		/// Moves the head to the next step of the plan, for the preview and for each frame of a
		/// timelapse.
		/// </summary>
		public void MoveToNextStep()
		{
			// Advance step counter
			if(prj.PanTiltSettings.StepNext<prj.PanTiltSettings.StepCount)
				prj.PanTiltSettings.StepNext++;

			// Advance current position and velocity
			Position newPosition, newVelocity;
			// Each step starts from the last commanded position rather than the measured one.
			prj.PanTiltSettings.CurrentPosition = (Position)opts.panTiltOpts.PositionCurrentCommanded.Clone();
			// DynamicPanTilt computes the next position and velocity from the end position, the
			// current position, the previous velocity and the step index out of the step count;
			// the velocity is kept for the next call.
			prj.PanTiltSettings.DynamicPanTilt(prj.PanTiltSettings.EndPosition
				,prj.PanTiltSettings.CurrentPosition,prj.PanTiltSettings.CurrentVelocity
				,prj.PanTiltSettings.StepNext,prj.PanTiltSettings.StepCount
				,out newPosition,out newVelocity);

			// Draw to camera
			opts.panTiltOpts.MoveTo(newPosition);
		
			// Save slope and state for next step
			prj.PanTiltSettings.CurrentPosition = (Position)newPosition.Clone();
			// Clones keep the project's state from sharing objects with the device layer or with
			// the next step's outputs.
			prj.PanTiltSettings.CurrentVelocity = (Position)newVelocity.Clone();
		}

		/// <summary>
		/// One plan step per tick; e.g. 100 steps at 4 fps give 100 ticks 250 ms apart, about 25 s.
		/// </summary>
		private void timerDraw_Tick(object sender, System.EventArgs e)
		{
			if(opts.panTiltOpts.HasValidLimits() && prj.PanTiltSettings.Previewing)
			{
				MoveToNextStep();

				// See if last step
				if(prj.PanTiltSettings.StepNext>=prj.PanTiltSettings.StepCount)
				{
					// No more to stop
					prj.PanTiltSettings.Previewing = false;
					UpdateSettings();
				}
			}
		}

		private void buttonResetStepCount_Click(object sender, System.EventArgs e)
		{
			prj.PanTiltSettings.ResetStepNext();
			// The next preview then starts at step zero from wherever the head now is.
			prj.PanTiltSettings.CurrentPosition = (Position)opts.panTiltOpts.PositionCurrentActual.Clone();
			UpdateSettings();
		}

		private void buttonHome_Click(object sender, System.EventArgs e)
		{
			if(changedSpeed)
				RestoreSpeed();

			// Center Position
			double fieldRotation = opts.panTiltOpts.PositionCurrentActual.FieldRotation;
			// Home is pan 0 and tilt 0; the field rotation is kept so the aperture does not
			// change.
			opts.panTiltOpts.MoveTo(new Position(0.0,0.0,fieldRotation));
			UpdateSettings();
		}

		private void buttonTest_Click(object sender, System.EventArgs e)
		{
		}

		private void buttonfmax_Click(object sender, System.EventArgs e)
		{
			double makeFStop = 22.0;
			// The initial constant is always replaced by the lens's maximum f-number.
			makeFStop = opts.panTiltOpts.CurrentSetup.CineLens.MaxFStop;
			MakeFStop(makeFStop);
		}

		private void buttonMinusOneStop_Click(object sender, System.EventArgs e)
		{
			// The current aperture is derived from the actual field-rotation angle.
			double apertureDegrees = opts.panTiltOpts.PositionCurrentActual.FieldRotation;
			double makeFStop = opts.panTiltOpts.FStopFromDegrees(apertureDegrees);
			int step = 18;
			// Walking down from index 17, the loop stops at the highest index whose entry is more
			// than 0.3 below the current f-number; if no entry is, index 0 is used.
			while(step>0 && makeFStop <= AutoRampUi.PanTiltOptionsControl.FStopValues[step-1]+0.3)
			{
				step--;
			}
			makeFStop = AutoRampUi.PanTiltOptionsControl.FStopValues[Math.Max(step,1)-1];
			MakeFStop(makeFStop);
		}

		private void buttonPlusOneStop_Click(object sender, System.EventArgs e)
		{
			double apertureDegrees = opts.panTiltOpts.PositionCurrentActual.FieldRotation;
			double makeFStop = opts.panTiltOpts.FStopFromDegrees(apertureDegrees);
			int step = 0;
			// Walking up from index 0, the loop stops at the lowest index whose entry is more than
			// 0.3 above the current f-number, and stops at index 17 if none is. The 0.3 margin
			// keeps a value just off a table entry from counting as that entry.
			while(step<17 && makeFStop >= AutoRampUi.PanTiltOptionsControl.FStopValues[step]-0.3)
			{
				step++;
			}
			makeFStop = AutoRampUi.PanTiltOptionsControl.FStopValues[step];
			MakeFStop(makeFStop);
		}

		private void buttonfmin_Click(object sender, System.EventArgs e)
		{
			double makeFStop = 2.8;
			// The initial constant is always replaced by the lens's minimum f-number.
			makeFStop = opts.panTiltOpts.CurrentSetup.CineLens.MinFStop;
			MakeFStop(makeFStop);
		}

		/// <summary>
		/// Converts the f-number to a field-rotation angle and moves only that axis, keeping the
		/// actual pan and tilt.
		/// </summary>
		private void MakeFStop(double cinemaAperture)
		{
			double apertureDegrees = opts.panTiltOpts.DegreesFromFStop(cinemaAperture);
			Position position = (Position)opts.panTiltOpts.PositionCurrentActual.Clone();
			position.FieldRotation = apertureDegrees;
			opts.panTiltOpts.MoveTo(position);
		}

		#endregion

		#region Form Designer

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the timer and tooltip, which were registered in components by
			// InitializeComponent.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: slider and manual-entry ranges here are placeholders that OptsUIUpdate
		/// replaces with the device limits once they are valid; the preview fps and step count
		/// ranges stay as set here, apart from the fps cap set in UpdateSettings.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.buttonTest = new System.Windows.Forms.Button();
			this.labelTiltCommanded = new System.Windows.Forms.Label();
			this.labelPanCommanded = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelPanTiltStatus = new System.Windows.Forms.Label();
			this.groupBoxRamp = new System.Windows.Forms.GroupBox();
			this.buttonHome = new System.Windows.Forms.Button();
			this.labelPreviewDuration = new System.Windows.Forms.Label();
			this.buttonStop = new System.Windows.Forms.Button();
			this.buttonResetStepCount = new System.Windows.Forms.Button();
			this.checkBoxEaseInOut = new System.Windows.Forms.CheckBox();
			this.buttonPreview = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.numericUpDownEaseInOutSteps = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownPreviewFPS = new System.Windows.Forms.NumericUpDown();
			this.labelStepCount = new System.Windows.Forms.Label();
			this.numericUpDownStepCount = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownStartPan = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownStartTilt = new System.Windows.Forms.NumericUpDown();
			this.buttonGoToStart = new System.Windows.Forms.Button();
			this.numericUpDownEndPan = new System.Windows.Forms.NumericUpDown();
			this.buttonSwapStartEnd = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownEndTilt = new System.Windows.Forms.NumericUpDown();
			this.buttonGoToEnd = new System.Windows.Forms.Button();
			this.groupBoxAdjust = new System.Windows.Forms.GroupBox();
			this.buttonSetStart = new System.Windows.Forms.Button();
			this.trackBarTilt = new System.Windows.Forms.TrackBar();
			this.trackBarPan = new System.Windows.Forms.TrackBar();
			this.numericUpDownPan = new System.Windows.Forms.NumericUpDown();
			this.buttonSetEnd = new System.Windows.Forms.Button();
			this.numericUpDownTilt = new System.Windows.Forms.NumericUpDown();
			this.buttonCalibrate = new System.Windows.Forms.Button();
			this.buttonOpen = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.timerDraw = new System.Windows.Forms.Timer(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonPlusOneStop = new System.Windows.Forms.Button();
			this.buttonMinusOneStop = new System.Windows.Forms.Button();
			this.buttonfmin = new System.Windows.Forms.Button();
			this.buttonfmax = new System.Windows.Forms.Button();
			this.labelFStop = new System.Windows.Forms.Label();
			this.mainPanel.SuspendLayout();
			this.groupBoxRamp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEaseInOutSteps)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreviewFPS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartTilt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndPan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndTilt)).BeginInit();
			this.groupBoxAdjust.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarTilt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTilt)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.BackColor = System.Drawing.SystemColors.Window;
			this.mainPanel.Controls.Add(this.buttonPlusOneStop);
			this.mainPanel.Controls.Add(this.buttonMinusOneStop);
			this.mainPanel.Controls.Add(this.buttonfmin);
			this.mainPanel.Controls.Add(this.buttonfmax);
			this.mainPanel.Controls.Add(this.labelFStop);
			this.mainPanel.Controls.Add(this.buttonTest);
			this.mainPanel.Controls.Add(this.labelTiltCommanded);
			this.mainPanel.Controls.Add(this.labelPanCommanded);
			this.mainPanel.Controls.Add(this.buttonClose);
			this.mainPanel.Controls.Add(this.labelPanTiltStatus);
			this.mainPanel.Controls.Add(this.groupBoxRamp);
			this.mainPanel.Controls.Add(this.groupBoxAdjust);
			this.mainPanel.Controls.Add(this.buttonCalibrate);
			this.mainPanel.Controls.Add(this.buttonOpen);
			this.mainPanel.Controls.Add(this.label4);
			this.mainPanel.Controls.Add(this.label3);
			this.mainPanel.Location = new System.Drawing.Point(0,0);
			this.mainPanel.Name = "panel1";
			this.mainPanel.Size = new System.Drawing.Size(284,304);
			this.mainPanel.TabIndex = 0;
			this.mainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.CheckBoxShowGrid_Paint);
			// 
			// buttonTest
			// 
			this.buttonTest.Location = new System.Drawing.Point(11,273);
			this.buttonTest.Name = "buttonTest";
			this.buttonTest.Size = new System.Drawing.Size(45,23);
			this.buttonTest.TabIndex = 31;
			this.buttonTest.Text = "Test";
			this.buttonTest.UseVisualStyleBackColor = true;
			this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
			// 
			// labelTiltCommanded
			// 
			this.labelTiltCommanded.AutoSize = true;
			this.labelTiltCommanded.Location = new System.Drawing.Point(126,232);
			this.labelTiltCommanded.Name = "labelTiltCommanded";
			this.labelTiltCommanded.Size = new System.Drawing.Size(14,13);
			this.labelTiltCommanded.TabIndex = 30;
			this.labelTiltCommanded.Text = "T";
			// 
			// labelPanCommanded
			// 
			this.labelPanCommanded.AutoSize = true;
			this.labelPanCommanded.Location = new System.Drawing.Point(126,219);
			this.labelPanCommanded.Name = "labelPanCommanded";
			this.labelPanCommanded.Size = new System.Drawing.Size(14,13);
			this.labelPanCommanded.TabIndex = 29;
			this.labelPanCommanded.Text = "P";
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(227,219);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(49,23);
			this.buttonClose.TabIndex = 28;
			this.buttonClose.Text = "Close";
			this.toolTip.SetToolTip(this.buttonClose,"Close the USB connection");
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelPanTiltStatus
			// 
			this.labelPanTiltStatus.AutoSize = true;
			this.labelPanTiltStatus.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
			this.labelPanTiltStatus.ForeColor = System.Drawing.Color.Firebrick;
			this.labelPanTiltStatus.Location = new System.Drawing.Point(176,4);
			this.labelPanTiltStatus.Name = "labelPanTiltStatus";
			this.labelPanTiltStatus.Size = new System.Drawing.Size(43,13);
			this.labelPanTiltStatus.TabIndex = 2;
			this.labelPanTiltStatus.Text = "Status";
			// 
			// groupBoxRamp
			// 
			this.groupBoxRamp.Controls.Add(this.buttonHome);
			this.groupBoxRamp.Controls.Add(this.labelPreviewDuration);
			this.groupBoxRamp.Controls.Add(this.buttonStop);
			this.groupBoxRamp.Controls.Add(this.buttonResetStepCount);
			this.groupBoxRamp.Controls.Add(this.checkBoxEaseInOut);
			this.groupBoxRamp.Controls.Add(this.buttonPreview);
			this.groupBoxRamp.Controls.Add(this.label6);
			this.groupBoxRamp.Controls.Add(this.label7);
			this.groupBoxRamp.Controls.Add(this.numericUpDownEaseInOutSteps);
			this.groupBoxRamp.Controls.Add(this.numericUpDownPreviewFPS);
			this.groupBoxRamp.Controls.Add(this.labelStepCount);
			this.groupBoxRamp.Controls.Add(this.numericUpDownStepCount);
			this.groupBoxRamp.Controls.Add(this.label1);
			this.groupBoxRamp.Controls.Add(this.numericUpDownStartPan);
			this.groupBoxRamp.Controls.Add(this.numericUpDownStartTilt);
			this.groupBoxRamp.Controls.Add(this.buttonGoToStart);
			this.groupBoxRamp.Controls.Add(this.numericUpDownEndPan);
			this.groupBoxRamp.Controls.Add(this.buttonSwapStartEnd);
			this.groupBoxRamp.Controls.Add(this.label2);
			this.groupBoxRamp.Controls.Add(this.numericUpDownEndTilt);
			this.groupBoxRamp.Controls.Add(this.buttonGoToEnd);
			this.groupBoxRamp.Location = new System.Drawing.Point(3,92);
			this.groupBoxRamp.Name = "groupBoxRamp";
			this.groupBoxRamp.Size = new System.Drawing.Size(280,124);
			this.groupBoxRamp.TabIndex = 27;
			this.groupBoxRamp.TabStop = false;
			this.groupBoxRamp.Text = "Automatic Plan";
			// 
			// buttonHome
			// 
			this.buttonHome.Location = new System.Drawing.Point(213,39);
			this.buttonHome.Name = "buttonHome";
			this.buttonHome.Size = new System.Drawing.Size(55,23);
			this.buttonHome.TabIndex = 32;
			this.buttonHome.Text = "Home";
			this.toolTip.SetToolTip(this.buttonHome,"Go to 0,0");
			this.buttonHome.UseVisualStyleBackColor = true;
			this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
			// 
			// labelPreviewDuration
			// 
			this.labelPreviewDuration.AutoSize = true;
			this.labelPreviewDuration.Location = new System.Drawing.Point(79,98);
			this.labelPreviewDuration.Name = "labelPreviewDuration";
			this.labelPreviewDuration.Size = new System.Drawing.Size(70,13);
			this.labelPreviewDuration.TabIndex = 30;
			this.labelPreviewDuration.Text = "0 seconds @";
			// 
			// buttonStop
			// 
			this.buttonStop.Location = new System.Drawing.Point(234,93);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Size = new System.Drawing.Size(37,23);
			this.buttonStop.TabIndex = 24;
			this.buttonStop.Text = "Stop";
			this.toolTip.SetToolTip(this.buttonStop,"Stop previewing");
			this.buttonStop.UseVisualStyleBackColor = true;
			this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
			// 
			// buttonResetStepCount
			// 
			this.buttonResetStepCount.Location = new System.Drawing.Point(110,66);
			this.buttonResetStepCount.Name = "buttonResetStepCount";
			this.buttonResetStepCount.Size = new System.Drawing.Size(27,23);
			this.buttonResetStepCount.TabIndex = 31;
			this.buttonResetStepCount.Text = "0";
			this.toolTip.SetToolTip(this.buttonResetStepCount,"Set current step to 0");
			this.buttonResetStepCount.UseVisualStyleBackColor = true;
			this.buttonResetStepCount.Click += new System.EventHandler(this.buttonResetStepCount_Click);
			// 
			// checkBoxEaseInOut
			// 
			this.checkBoxEaseInOut.AutoSize = true;
			this.checkBoxEaseInOut.Location = new System.Drawing.Point(146,69);
			this.checkBoxEaseInOut.Name = "checkBoxEaseInOut";
			this.checkBoxEaseInOut.Size = new System.Drawing.Size(15,14);
			this.checkBoxEaseInOut.TabIndex = 22;
			this.toolTip.SetToolTip(this.checkBoxEaseInOut,"Ease in and out");
			this.checkBoxEaseInOut.UseVisualStyleBackColor = true;
			this.checkBoxEaseInOut.CheckedChanged += new System.EventHandler(this.checkBoxEaseInOut_CheckedChanged);
			// 
			// buttonPreview
			// 
			this.buttonPreview.Location = new System.Drawing.Point(17,92);
			this.buttonPreview.Name = "buttonPreview";
			this.buttonPreview.Size = new System.Drawing.Size(55,23);
			this.buttonPreview.TabIndex = 29;
			this.buttonPreview.Text = "Preview";
			this.toolTip.SetToolTip(this.buttonPreview,"Preview the plan");
			this.buttonPreview.UseVisualStyleBackColor = true;
			this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(209,71);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(59,13);
			this.label6.TabIndex = 19;
			this.label6.Text = "Ease steps";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(203,98);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(21,13);
			this.label7.TabIndex = 21;
			this.label7.Text = "fps";
			// 
			// numericUpDownEaseInOutSteps
			// 
			this.numericUpDownEaseInOutSteps.Location = new System.Drawing.Point(167,67);
			this.numericUpDownEaseInOutSteps.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownEaseInOutSteps.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownEaseInOutSteps.Name = "numericUpDownEaseInOutSteps";
			this.numericUpDownEaseInOutSteps.Size = new System.Drawing.Size(36,20);
			this.numericUpDownEaseInOutSteps.TabIndex = 18;
			this.numericUpDownEaseInOutSteps.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.numericUpDownEaseInOutSteps,"Number of steps to ease in and out");
			this.numericUpDownEaseInOutSteps.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownEaseInOutSteps.ValueChanged += new System.EventHandler(this.numericUpDownEaseInOutSteps_ValueChanged);
			// 
			// numericUpDownPreviewFPS
			// 
			this.numericUpDownPreviewFPS.DecimalPlaces = 1;
			this.numericUpDownPreviewFPS.Location = new System.Drawing.Point(154,95);
			this.numericUpDownPreviewFPS.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numericUpDownPreviewFPS.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownPreviewFPS.Name = "numericUpDownPreviewFPS";
			this.numericUpDownPreviewFPS.Size = new System.Drawing.Size(42,20);
			this.numericUpDownPreviewFPS.TabIndex = 20;
			this.numericUpDownPreviewFPS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.numericUpDownPreviewFPS,"Preview speed in frames per second");
			this.numericUpDownPreviewFPS.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownPreviewFPS.ValueChanged += new System.EventHandler(this.numericUpDownPreviewFPS_ValueChanged);
			// 
			// labelStepCount
			// 
			this.labelStepCount.AutoSize = true;
			this.labelStepCount.Location = new System.Drawing.Point(3,70);
			this.labelStepCount.Name = "labelStepCount";
			this.labelStepCount.Size = new System.Drawing.Size(50,13);
			this.labelStepCount.TabIndex = 17;
			this.labelStepCount.Text = "Step 0 of";
			// 
			// numericUpDownStepCount
			// 
			this.numericUpDownStepCount.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDownStepCount.Location = new System.Drawing.Point(58,68);
			this.numericUpDownStepCount.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownStepCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownStepCount.Name = "numericUpDownStepCount";
			this.numericUpDownStepCount.Size = new System.Drawing.Size(46,20);
			this.numericUpDownStepCount.TabIndex = 16;
			this.numericUpDownStepCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.numericUpDownStepCount,"Total steps from start to end ");
			this.numericUpDownStepCount.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numericUpDownStepCount.ValueChanged += new System.EventHandler(this.numericUpDownStepCount_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(1,18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29,13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Start";
			// 
			// numericUpDownStartPan
			// 
			this.numericUpDownStartPan.DecimalPlaces = 3;
			this.numericUpDownStartPan.Location = new System.Drawing.Point(78,16);
			this.numericUpDownStartPan.Maximum = new decimal(new int[] {
            180000,
            0,
            0,
            196608});
			this.numericUpDownStartPan.Minimum = new decimal(new int[] {
            180000,
            0,
            0,
            -2147287040});
			this.numericUpDownStartPan.Name = "numericUpDownStartPan";
			this.numericUpDownStartPan.Size = new System.Drawing.Size(61,20);
			this.numericUpDownStartPan.TabIndex = 5;
			this.numericUpDownStartPan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownStartPan.ValueChanged += new System.EventHandler(this.numericUpDownStartPan_ValueChanged);
			// 
			// numericUpDownStartTilt
			// 
			this.numericUpDownStartTilt.DecimalPlaces = 3;
			this.numericUpDownStartTilt.Location = new System.Drawing.Point(145,16);
			this.numericUpDownStartTilt.Maximum = new decimal(new int[] {
            180000,
            0,
            0,
            196608});
			this.numericUpDownStartTilt.Minimum = new decimal(new int[] {
            180000,
            0,
            0,
            -2147287040});
			this.numericUpDownStartTilt.Name = "numericUpDownStartTilt";
			this.numericUpDownStartTilt.Size = new System.Drawing.Size(61,20);
			this.numericUpDownStartTilt.TabIndex = 6;
			this.numericUpDownStartTilt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownStartTilt.ValueChanged += new System.EventHandler(this.numericUpDownStartTilt_ValueChanged);
			// 
			// buttonGoToStart
			// 
			this.buttonGoToStart.Location = new System.Drawing.Point(29,14);
			this.buttonGoToStart.Name = "buttonGoToStart";
			this.buttonGoToStart.Size = new System.Drawing.Size(45,23);
			this.buttonGoToStart.TabIndex = 7;
			this.buttonGoToStart.Text = "Go to";
			this.toolTip.SetToolTip(this.buttonGoToStart,"Go to start position now");
			this.buttonGoToStart.UseVisualStyleBackColor = true;
			this.buttonGoToStart.Click += new System.EventHandler(this.buttonGoToStart_Click);
			// 
			// numericUpDownEndPan
			// 
			this.numericUpDownEndPan.DecimalPlaces = 3;
			this.numericUpDownEndPan.Location = new System.Drawing.Point(78,42);
			this.numericUpDownEndPan.Maximum = new decimal(new int[] {
            180000,
            0,
            0,
            196608});
			this.numericUpDownEndPan.Minimum = new decimal(new int[] {
            180000,
            0,
            0,
            -2147287040});
			this.numericUpDownEndPan.Name = "numericUpDownEndPan";
			this.numericUpDownEndPan.Size = new System.Drawing.Size(61,20);
			this.numericUpDownEndPan.TabIndex = 9;
			this.numericUpDownEndPan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownEndPan.ValueChanged += new System.EventHandler(this.numericUpDownEndPan_ValueChanged);
			// 
			// buttonSwapStartEnd
			// 
			this.buttonSwapStartEnd.Location = new System.Drawing.Point(213,14);
			this.buttonSwapStartEnd.Name = "buttonSwapStartEnd";
			this.buttonSwapStartEnd.Size = new System.Drawing.Size(55,23);
			this.buttonSwapStartEnd.TabIndex = 12;
			this.buttonSwapStartEnd.Text = "Swap";
			this.toolTip.SetToolTip(this.buttonSwapStartEnd,"Swap start and end positions");
			this.buttonSwapStartEnd.UseVisualStyleBackColor = true;
			this.buttonSwapStartEnd.Click += new System.EventHandler(this.buttonSwapStartEnd_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4,44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26,13);
			this.label2.TabIndex = 8;
			this.label2.Text = "End";
			// 
			// numericUpDownEndTilt
			// 
			this.numericUpDownEndTilt.DecimalPlaces = 3;
			this.numericUpDownEndTilt.Location = new System.Drawing.Point(145,42);
			this.numericUpDownEndTilt.Maximum = new decimal(new int[] {
            180000,
            0,
            0,
            196608});
			this.numericUpDownEndTilt.Minimum = new decimal(new int[] {
            180000,
            0,
            0,
            -2147287040});
			this.numericUpDownEndTilt.Name = "numericUpDownEndTilt";
			this.numericUpDownEndTilt.Size = new System.Drawing.Size(61,20);
			this.numericUpDownEndTilt.TabIndex = 10;
			this.numericUpDownEndTilt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownEndTilt.ValueChanged += new System.EventHandler(this.numericUpDownEndTilt_ValueChanged);
			// 
			// buttonGoToEnd
			// 
			this.buttonGoToEnd.Location = new System.Drawing.Point(29,41);
			this.buttonGoToEnd.Name = "buttonGoToEnd";
			this.buttonGoToEnd.Size = new System.Drawing.Size(45,23);
			this.buttonGoToEnd.TabIndex = 11;
			this.buttonGoToEnd.Text = "Go to";
			this.toolTip.SetToolTip(this.buttonGoToEnd,"Go to end position now");
			this.buttonGoToEnd.UseVisualStyleBackColor = true;
			this.buttonGoToEnd.Click += new System.EventHandler(this.buttonGoToEnd_Click);
			// 
			// groupBoxAdjust
			// 
			this.groupBoxAdjust.Controls.Add(this.buttonSetStart);
			this.groupBoxAdjust.Controls.Add(this.trackBarTilt);
			this.groupBoxAdjust.Controls.Add(this.trackBarPan);
			this.groupBoxAdjust.Controls.Add(this.numericUpDownPan);
			this.groupBoxAdjust.Controls.Add(this.buttonSetEnd);
			this.groupBoxAdjust.Controls.Add(this.numericUpDownTilt);
			this.groupBoxAdjust.Location = new System.Drawing.Point(3,20);
			this.groupBoxAdjust.Name = "groupBoxAdjust";
			this.groupBoxAdjust.Size = new System.Drawing.Size(280,72);
			this.groupBoxAdjust.TabIndex = 26;
			this.groupBoxAdjust.TabStop = false;
			this.groupBoxAdjust.Text = "Manual Position";
			// 
			// buttonSetStart
			// 
			this.buttonSetStart.Location = new System.Drawing.Point(8,41);
			this.buttonSetStart.Name = "buttonSetStart";
			this.buttonSetStart.Size = new System.Drawing.Size(64,23);
			this.buttonSetStart.TabIndex = 21;
			this.buttonSetStart.Text = "Set start";
			this.toolTip.SetToolTip(this.buttonSetStart,"Set as plan start position");
			this.buttonSetStart.UseVisualStyleBackColor = true;
			this.buttonSetStart.Click += new System.EventHandler(this.buttonSetStart_Click);
			// 
			// trackBarTilt
			// 
			this.trackBarTilt.AutoSize = false;
			this.trackBarTilt.Location = new System.Drawing.Point(145,14);
			this.trackBarTilt.Maximum = 180;
			this.trackBarTilt.Minimum = -180;
			this.trackBarTilt.Name = "trackBarTilt";
			this.trackBarTilt.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.trackBarTilt.Size = new System.Drawing.Size(119,21);
			this.trackBarTilt.TabIndex = 24;
			this.trackBarTilt.TickFrequency = 10;
			this.trackBarTilt.Value = -90;
			this.trackBarTilt.ValueChanged += new System.EventHandler(this.trackBarTilt_ValueChanged);
			this.trackBarTilt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarTilt_MouseDown);
			this.trackBarTilt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarTilt_MouseUp);
			// 
			// trackBarPan
			// 
			this.trackBarPan.AutoSize = false;
			this.trackBarPan.Location = new System.Drawing.Point(5,14);
			this.trackBarPan.Maximum = 180;
			this.trackBarPan.Minimum = -180;
			this.trackBarPan.Name = "trackBarPan";
			this.trackBarPan.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.trackBarPan.Size = new System.Drawing.Size(134,21);
			this.trackBarPan.SmallChange = 0;
			this.trackBarPan.TabIndex = 23;
			this.trackBarPan.TickFrequency = 30;
			this.trackBarPan.Value = -90;
			this.trackBarPan.ValueChanged += new System.EventHandler(this.trackBarPan_ValueChanged);
			this.trackBarPan.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarPan_MouseDown);
			this.trackBarPan.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarPan_MouseUp);
			// 
			// numericUpDownPan
			// 
			this.numericUpDownPan.DecimalPlaces = 3;
			this.numericUpDownPan.Location = new System.Drawing.Point(78,43);
			this.numericUpDownPan.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.numericUpDownPan.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
			this.numericUpDownPan.Name = "numericUpDownPan";
			this.numericUpDownPan.Size = new System.Drawing.Size(61,20);
			this.numericUpDownPan.TabIndex = 1;
			this.numericUpDownPan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownPan.ValueChanged += new System.EventHandler(this.numericUpDownPan_ValueChanged);
			// 
			// buttonSetEnd
			// 
			this.buttonSetEnd.Location = new System.Drawing.Point(212,41);
			this.buttonSetEnd.Name = "buttonSetEnd";
			this.buttonSetEnd.Size = new System.Drawing.Size(52,23);
			this.buttonSetEnd.TabIndex = 20;
			this.buttonSetEnd.Text = "Set end";
			this.toolTip.SetToolTip(this.buttonSetEnd,"Set as plan end position");
			this.buttonSetEnd.UseVisualStyleBackColor = true;
			this.buttonSetEnd.Click += new System.EventHandler(this.buttonSetEnd_Click);
			// 
			// numericUpDownTilt
			// 
			this.numericUpDownTilt.DecimalPlaces = 3;
			this.numericUpDownTilt.Location = new System.Drawing.Point(145,43);
			this.numericUpDownTilt.Maximum = new decimal(new int[] {
            180000,
            0,
            0,
            196608});
			this.numericUpDownTilt.Minimum = new decimal(new int[] {
            180000,
            0,
            0,
            -2147287040});
			this.numericUpDownTilt.Name = "numericUpDownTilt";
			this.numericUpDownTilt.Size = new System.Drawing.Size(61,20);
			this.numericUpDownTilt.TabIndex = 2;
			this.numericUpDownTilt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericUpDownTilt.ValueChanged += new System.EventHandler(this.numericUpDownTilt_ValueChanged);
			// 
			// buttonCalibrate
			// 
			this.buttonCalibrate.Location = new System.Drawing.Point(61,219);
			this.buttonCalibrate.Name = "buttonCalibrate";
			this.buttonCalibrate.Size = new System.Drawing.Size(59,23);
			this.buttonCalibrate.TabIndex = 25;
			this.buttonCalibrate.Text = "Calibrate";
			this.toolTip.SetToolTip(this.buttonCalibrate,"Accurate movment requires calibration");
			this.buttonCalibrate.UseVisualStyleBackColor = true;
			this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
			// 
			// buttonOpen
			// 
			this.buttonOpen.Location = new System.Drawing.Point(10,219);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(45,23);
			this.buttonOpen.TabIndex = 24;
			this.buttonOpen.Text = "Open";
			this.toolTip.SetToolTip(this.buttonOpen,"Open the USB connection");
			this.buttonOpen.UseVisualStyleBackColor = true;
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(149,4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(21,13);
			this.label4.TabIndex = 14;
			this.label4.Text = "Tilt";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(105,4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(26,13);
			this.label3.TabIndex = 13;
			this.label3.Text = "Pan";
			// 
			// timerDraw
			// 
			this.timerDraw.Tick += new System.EventHandler(this.timerDraw_Tick);
			// 
			// buttonPlusOneStop
			// 
			this.buttonPlusOneStop.Location = new System.Drawing.Point(170,244);
			this.buttonPlusOneStop.Name = "buttonMinusOneStop";
			this.buttonPlusOneStop.Size = new System.Drawing.Size(51,23);
			this.buttonPlusOneStop.TabIndex = 55;
			this.buttonPlusOneStop.Text = "+1 stop";
			this.buttonPlusOneStop.UseVisualStyleBackColor = true;
			this.buttonPlusOneStop.Click += new System.EventHandler(this.buttonPlusOneStop_Click);
			// 
			// buttonMinusOneStop
			// 
			this.buttonMinusOneStop.Location = new System.Drawing.Point(113,244);
			this.buttonMinusOneStop.Name = "buttonPlusOneStop";
			this.buttonMinusOneStop.Size = new System.Drawing.Size(51,23);
			this.buttonMinusOneStop.TabIndex = 54;
			this.buttonMinusOneStop.Text = "-1 stop";
			this.buttonMinusOneStop.UseVisualStyleBackColor = true;
			this.buttonMinusOneStop.Click += new System.EventHandler(this.buttonMinusOneStop_Click);
			// 
			// buttonfmax
			// 
			this.buttonfmax.Location = new System.Drawing.Point(61,244);
			this.buttonfmax.Name = "buttonfmax";
			this.buttonfmax.Size = new System.Drawing.Size(46,23);
			this.buttonfmax.TabIndex = 52;
			this.buttonfmax.Text = "f/max";
			this.buttonfmax.UseVisualStyleBackColor = true;
			this.buttonfmax.Click += new System.EventHandler(this.buttonfmax_Click);
			// 
			// buttonfmin
			// 
			this.buttonfmin.Location = new System.Drawing.Point(227,244);
			this.buttonfmin.Name = "buttonfmin";
			this.buttonfmin.Size = new System.Drawing.Size(49,23);
			this.buttonfmin.TabIndex = 53;
			this.buttonfmin.Text = "f/min";
			this.buttonfmin.UseVisualStyleBackColor = true;
			this.buttonfmin.Click += new System.EventHandler(this.buttonfmin_Click);
			// 
			// labelFStop
			// 
			this.labelFStop.AutoSize = true;
			this.labelFStop.Location = new System.Drawing.Point(8,249);
			this.labelFStop.Name = "labelFStop";
			this.labelFStop.Size = new System.Drawing.Size(36,13);
			this.labelFStop.TabIndex = 51;
			this.labelFStop.Text = "f/??.?";
			// 
			// PanTiltSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainPanel);
			this.Name = "PanTiltSettingsPanel";
			this.Size = new System.Drawing.Size(422,353);
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			this.groupBoxRamp.ResumeLayout(false);
			this.groupBoxRamp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEaseInOutSteps)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPreviewFPS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartPan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartTilt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndPan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndTilt)).EndInit();
			this.groupBoxAdjust.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarTilt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTilt)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
