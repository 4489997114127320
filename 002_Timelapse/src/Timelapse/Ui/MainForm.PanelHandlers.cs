/*
 * Handles the main form's control events for the shutter settings, the image preview tab, the
 * AutoRamp tab, notification uploads, image log loading and saved camera settings. Most value
 * handlers return early while updatingControls is set or no project is loaded. They copy the
 * control value into the project or its Ramper, set project.changed, then invalidate or refresh
 * the display. Per-camera image history lives in sessionHistory, keyed by each camera's
 * FullName(). Background workers hand results back through form fields: UploadInBackground sets
 * the flags OnUploadCompleted reports, and OnLoadImageLogCompleted closes the progress dialog that
 * LoadImageLogSession shows modally.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using TalmeVio;
using ValsaRo;
using PellaTo;
using TordeVex;
using AutoRamp;

namespace Timelapse.Ui {
    using CameraControl = CameraControl2.CameraController;

  public partial class MainForm : System.Windows.Forms.Form {

    /// <summary>
    /// Handle the shutter mode radio buttons
    /// </summary>
    private void OnShutterActionChanged(object sender, System.EventArgs e) {
      // The cast assumes this handler is attached only to RadioButtons; any other sender throws
      // InvalidCastException.
      RadioButton radio = (RadioButton)sender;
      // Switching radio buttons raises CheckedChanged on both the newly checked and the previously
      // checked button, so requiring radio.Checked makes the handler act once per switch, for the
      // new selection. It also ignores programmatic updates flagged by updatingControls and the
      // case with no project loaded.
      bool skip = !(!this.updatingControls && radio.Checked) || this.project == null;
      if (!skip) {
        this.project.changed = true;
        // Each sender is compared by reference against the mode buttons in turn, and the first
        // match sets the shutter action. A sender that matches none of the eight buttons leaves
        // the action unchanged but still marks the project changed and refreshes the display.
        skip = sender != this.radioButtonReleaseSingle;
        if (!skip)
          this.cameraShutter.Action = CameraShutter.ShutterAction.SingleRelease; else {
          skip = sender != this.radioButtonReleaseExpBracket;
          if (!skip)
            this.cameraShutter.Action = CameraShutter.ShutterAction.ExposureBracketRelease; else {
            skip = sender != this.radioButtonReleaseBulb;
            if (!skip)
              this.cameraShutter.Action = CameraShutter.ShutterAction.BulbRelease; else {
              skip = sender != this.radioButtonReleaseContinuous;
              if (!skip)
                this.cameraShutter.Action = CameraShutter.ShutterAction.ContinuousRelease; else {
                skip = sender != this.radioButtonReleaseLiveCapture;
                if (!skip)
                  this.cameraShutter.Action = CameraShutter.ShutterAction.LiveCaptureRelease; else {
                  skip = sender != this.radioButtonReleaseWB;
                  if (!skip)
                    this.cameraShutter.Action = CameraShutter.ShutterAction.WhiteBalanceRelease; else {
                    skip = sender != this.radioButtonReleaseHDR;
                    if (!skip)
                      this.cameraShutter.Action = CameraShutter.ShutterAction.HighDynamicRangeRelease; else {
                      skip = sender != this.radioButtonReleaseAutoBracket;
                      if (!skip)
                        this.cameraShutter.Action = CameraShutter.ShutterAction.AutoBracketRelease;
                    }
                  }
                }
              }
            }
          }
        }
        this.UpdateDisplay();
      }
    }

    /// <summary>
    /// Handle the ValueChanged event for the Bulb Duration control
    /// </summary>
    private void OnBulbDurationChanged(object sender, System.EventArgs e) {
      if (!(this.updatingControls || this.project == null)) {
        this.project.changed = true;
        // The control holds seconds and the shutter stores milliseconds, so 2.5 becomes 2500. The
        // decimal-to-UInt32 cast truncates, so 0.0015 s gives 1 ms.
        this.cameraShutter.BulbDurationMilliseconds = (UInt32)(this.numericUpDownBulbDuration.Value*1000);
      }
    }

    /// <summary>
    /// Handle the ValueChanged event for the Continuous Shutter Duration control
    /// </summary>
    private void OnContinuousDurationChanged(object sender, System.EventArgs e) {
      if (!(this.updatingControls || this.project == null)) {
        this.project.changed = true;
        // Unlike the bulb duration, the value is passed through without scaling, and the cast
        // drops any fractional part: 3.7 gives 3.
        this.cameraShutter.ContinuousDuration = (UInt32)(this.numericUpDownHoldDuration.Value);
      }
    }

    /// <summary>
    /// Handle the ValueChanged event for the LiveView duration control
    /// </summary>
    private void OnLiveViewDurationChanged(object sender, System.EventArgs e) {
      if (!(this.updatingControls || this.project == null)) {
        this.project.changed = true;
        // Same pattern as the continuous duration: no unit conversion, and the cast truncates any
        // fraction.
        this.cameraShutter.LiveViewDuration = (UInt32)this.numericUpDownLiveDuration.Value;
      }
    }

    /// <summary>
    /// Passes key presses from this control to the form's shared HandleKeyDown with the same sender
    /// and arguments.
    /// </summary>
    private void ForwardKeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      this.HandleKeyDown(sender, e);
    }

    /// <summary>
    /// Handle the Paint event for the View Image tab's histogram
    /// </summary>
    private void PaintHistogram(object sender, System.Windows.Forms.PaintEventArgs e) {
      Graphics graphics = e.Graphics;
      CameraControl camera;
      // Any exception while painting is swallowed, so a failed draw never escapes the Paint event.
      try {
        // A selected item without a display image is treated like no selection: the panel is
        // cleared to black and the title emptied.
        bool ready = this.SelectedImage != null && this.SelectedImage.m_displayImage != null;
        if (!ready) {
          graphics.Clear(Color.Black);
          this.labelMovieHistogramTitle.Text = "";
        }
        else {
          camera = this.SelectedImage.Device;
          SessionHistory.CameraImage image;
          // In monitor mode (isConnecting) the histogram follows the newest image; otherwise it
          // follows the image currently chosen in the session history.
          if (!this.isConnecting) {
            image = this.sessionHistory.GetCurrentImage(camera.FullName());
          } else {
            image = this.sessionHistory.GetNewestImage(camera.FullName());
          }
          // If the image has no histogram data, the Graphics is left as it is and the title text
          // is not changed.
          bool noHistogram = image == null || image.histogram == null;
          if (!noHistogram) {
            // The title shows the mean luminance to two decimal places, followed by the suffix of
            // the histogram method.
            this.labelMovieHistogramTitle.Text = String.Format("Luminance = {0:N2} {1}",
            image.histogram.MeanLuminance, image.histogram.HistSpec.HistMethodSuffix());
            // Draws from origin 0,0 at the logTimer control's full width and height.
            image.histogram.Draw(graphics, 0, 0, this.logTimer.Width, this.logTimer.Height);
          }
        }
      }
      
      catch (Exception) {
      }
    }

    /// <summary>
    /// Refresh the preview image
    /// </summary>
    private void InvalidatePreviews() {
      // Nothing is repainted while no image is selected; otherwise both preview controls are
      // invalidated so their Paint handlers run again.
      if (!(this.SelectedImage == null)) {
        this.previewTimer.Invalidate();
        this.logTimer.Invalidate();
      }
    }

    /// <summary>
    /// Handle the Click event for the Next Image button on the View Image tab
    /// </summary>
    private void OnNextImageClicked(object sender, System.EventArgs e) {
      CameraControl camera;
      bool noImage = this.SelectedImage == null;
      if (!noImage) {
        camera = this.SelectedImage.Device;
        // What happens depends on the mode flags set by UpdateCaptureFlags: while running it steps
        // to the next image, while connecting it jumps the slider to its end, and otherwise it
        // only repaints.
        if (this.isTimelapseRunning) {
          try {
            // SetNextImage returns the new image's position as a fraction of the slider range,
            // which is scaled by Maximum: 0.5 with a Maximum of 100 gives 50. A result outside the
            // slider range makes Value throw; the empty catch ignores it, and the previews are
            // still invalidated.
            double position = this.sessionHistory.SetNextImage(camera.FullName(),
            this.checkBoxMovieDeInterleave.Checked);
            this.trackBarMoviePreview.Value = System.Convert.ToInt32(position*this.trackBarMoviePreview.Maximum);
          }
          
          catch {
          }
          this.InvalidatePreviews();
        }
        else {
          if (this.isConnecting) {
            // Parks the slider at its end while monitoring, which matches the newest image that
            // PaintHistogram shows in this mode.
            this.trackBarMoviePreview.Value = this.trackBarMoviePreview.Maximum;
            this.InvalidatePreviews();
          }
          else {
            this.InvalidatePreviews();
          }
        }
      }
    }

    /// <summary>
    /// Copies the three movie radio buttons into the mode flags: play sets isTimelapseRunning,
    /// monitor sets isConnecting and pause sets isCameraBusy. The other handlers in this tab branch
    /// on these flags.
    /// </summary>
    private void UpdateCaptureFlags(object sender, System.EventArgs e) {
      if (!this.updatingControls) {
        this.isTimelapseRunning = this.radioButtonMoviePlay.Checked;
        this.isConnecting = this.radioButtonMovieMonitor.Checked;
        this.isCameraBusy = this.radioButtonMoviePause.Checked;
        this.UpdateDisplay();
      }
    }

    /// <summary>
    /// Handle the Layout event for the View Image tab
    /// </summary>
    private void LayoutMainPanels2(object sender, System.Windows.Forms.LayoutEventArgs e) {
      // Lays out the preview tab: the histogram panel is pinned to the right edge, the info panel
      // to the bottom, and the image background fills what is left. A hidden panel counts as 0 in
      // the sizes below.
      int guidesWidth = this.panelMovieHistogramBackground.Width;
      int levelHeight = this.panelMovieImageInfo.Height;
      // margin is fixed at 0, so it adds nothing to the sizes below.
      int margin = 0;
      bool hidden = !this.checkBoxShowMovieHistogram.Checked;
      if (!hidden) {
        this.panelMovieHistogramBackground.Location = new Point((this.panelMovieMain.Size.Width - this.panelMovieHistogramBackground.Width), 0);
      }
      else {
        guidesWidth = 0;
      }
      hidden = !this.checkBoxShowMovieInfo.Checked;
      if (!hidden) {
        this.panelMovieImageInfo.Location = new Point(0, (this.panelMovieMain.Height - levelHeight - margin));
        this.panelMovieImageInfo.Size = new Size(this.panelMovieMain.Width, levelHeight);
      }
      else {
        levelHeight = 0;
      }
      // Example: an 800x600 main panel with a shown 200-wide histogram and a shown 100-high info
      // panel gives a 600x500 background; with both panels hidden it is 800x600.
      this.panelMovieBackground.Size = new System.Drawing.Size((this.panelMovieMain.Size.Width - guidesWidth),
      (this.panelMovieMain.Size.Height - margin - levelHeight));
      // The image panel is 8 pixels smaller than the background in each direction. Its height also
      // loses the info panel's current Y location, whether or not that panel is shown.
      this.panelMovieImage.Size = new System.Drawing.Size((this.panelMovieBackground.Width - 8), (this.panelMovieBackground.Height - 8 - this.panelMovieImageInfo.Location.Y));
      this.panelMovieHistogramBackground.Size = new System.Drawing.Size(this.panelMovieHistogramBackground.Width,
      (this.panelMovieMain.Size.Height - margin - levelHeight));
      // previewTimer is sized 4 pixels narrower and 24 pixels shorter than the background, and
      // then both preview controls are repainted. The null check skips this while previewTimer
      // does not yet exist.
      if (!(this.previewTimer == null)) {
        this.previewTimer.Size = new System.Drawing.Size((this.panelMovieBackground.Size.Width - 4),
        (this.panelMovieBackground.Size.Height - 24));
        this.previewTimer.Invalidate();
        this.logTimer.Invalidate();
      }
    }

    /// <summary>
    /// Show or hide the level panel on the View Image tab
    /// </summary>
    private void ToggleBottomPanel(object sender, System.EventArgs e) {
      // The panel is shown or hidden by adding it to, or removing it from, panelMovieMain's child
      // controls rather than by toggling Visible.
      if (this.checkBoxShowMovieInfo.Checked)
        this.panelMovieMain.Controls.Add(this.panelMovieImageInfo); else
        this.panelMovieMain.Controls.Remove(this.panelMovieImageInfo);
      this.previewTimer.Invalidate();
      this.logTimer.Invalidate();
    }

    /// <summary>
    /// Show or hide the guides panel on the View Image tab
    /// </summary>
    private void ToggleTopPanel(object sender, System.EventArgs e) {
      // Uses the same add/remove approach as ToggleBottomPanel, for the histogram panel, and
      // repaints both preview controls afterwards.
      if (this.checkBoxShowMovieHistogram.Checked)
        this.panelMovieMain.Controls.Add(this.panelMovieHistogramBackground); else
        this.panelMovieMain.Controls.Remove(this.panelMovieHistogramBackground);
      this.previewTimer.Invalidate();
      this.logTimer.Invalidate();
    }

    /// <summary>
    /// Handle the ValueChanged event for the View Image trackbar
    /// </summary>
    private void SetImageIndexFromSlider(object sender, System.EventArgs e) {
      CameraControl camera;
      int sliderValue, imageCount, sliderMaximum, index;
      // The slider selects images only in pause mode (isCameraBusy). In play or monitor mode,
      // OnNextImageClicked moves the slider itself, and this handler ignores those changes.
      bool skip = this.SelectedImage == null || !this.isCameraBusy;
      if (!skip) {
        camera = this.SelectedImage.Device;
        sliderValue = this.trackBarMoviePreview.Value;
        imageCount = this.sessionHistory.GetImageCount(camera.FullName());
        sliderMaximum = this.trackBarMoviePreview.Maximum;
        // Maps the slider position onto the image list with integer division: value 50, 7 images
        // and Maximum 100 give 350/100 = 3. At value = Maximum the result equals imageCount, one
        // past the end, so it is clamped to imageCount - 1.
        index = sliderValue*imageCount/sliderMaximum;
        if (index > imageCount - 1)
          index = imageCount - 1;
        this.sessionHistory.GetCurrentIndex(camera.FullName());
        this.sessionHistory.SetCurrentImage(camera.FullName(),
        index, this.checkBoxMovieDeInterleave.Checked);
        this.InvalidatePreviews();
      }
    }

    /// <summary>
    /// Handle the Click event for the 'Purge Previous' button
    /// </summary>
    private void ClearToCurrentImage(object sender, System.EventArgs e) {
      // Only acts in the mode selected by radioButtonMoviePause (isCameraBusy), the same mode in which the
      // slider selects images.
      if (!(this.SelectedImage == null || !this.isCameraBusy)) {
        CameraControl camera = this.SelectedImage.Device;
        this.sessionHistory.ClearToCurrent(camera.FullName());
      }
    }

    /// <summary>
    /// Handle the Click event for the 'Purge All' button
    /// </summary>
    private void ClearAllImages(object sender, System.EventArgs e) {
      // Unlike ClearToCurrentImage, clearing every image for the selected camera is allowed in any
      // mode.
      if (this.SelectedImage != null) {
        CameraControl camera = this.SelectedImage.Device;
        this.sessionHistory.ClearAll(camera.FullName());
      }
    }

    /// <summary>
    /// Handle the Paint event for the AutoRamp graph panel
    /// </summary>
    private void PaintImageCanvas(object sender, System.Windows.Forms.PaintEventArgs e) {
      Graphics graphics;
      PreviewPanel panel;
      bool ready;
      try {
        graphics = e.Graphics;
        // With nothing selected the graph panel is painted black. With a selection but no device
        // or ProgramTracker, it is left unpainted.
        ready = this.SelectedImage != null;
        if (!ready)
          graphics.Clear(Color.Black); else {
          ready = this.SelectedImage.Device != null && this.ProgramTracker != null;
          if (ready) {
            panel = this.histogramPanel;
            // The timeline draws at histogramPanel's full size, whichever control raised the Paint
            // event.
            this.ProgramTracker.DrawFrameLabels(graphics, 0, 0, panel.Width, panel.Height);
          }
        }
      }
      
      catch (Exception ex) {
        // Only OutOfMemoryException is reported, as "Low memory"; any other drawing failure is
        // dropped silently so painting can go on.
        if (ex is OutOfMemoryException)
          this.ReportException("Low memory", ex);
      }
    }

    /// <summary>
    /// Handle the Layout event for the AutoRamp tab
    /// </summary>
    private void LayoutPreviewPanels(object sender, System.Windows.Forms.LayoutEventArgs e) {
      // Lays out the AutoRamp tab: the points panel is pinned to the right edge, the info panel
      // sits just above the controls panel at the bottom, and the program background takes the
      // remaining top-left area.
      int bottomWidth = this.panelProgramPointsBackground.Width;
      int middleHeight = this.panelProgramInfo.Height;
      int sideHeight = this.panelProgramControls.Height;
      this.panelProgramPointsBackground.Location = new System.Drawing.Point((this.panelProgramMain.Size.Width -
      this.panelProgramPointsBackground.Width), 0);
      // Example: a 900x700 main panel, a points panel 250 wide, info 80 high and controls 120 high
      // put the info panel at y = 500. The background becomes 650x500 and the points panel
      // 250x500.
      this.panelProgramInfo.Location = new System.Drawing.Point(0, (this.panelProgramMain.Height - middleHeight - sideHeight));
      this.panelProgramInfo.Size = new System.Drawing.Size(this.panelProgramMain.Width, middleHeight);
      this.panelProgramBackground.Size = new System.Drawing.Size((this.panelProgramMain.Size.Width - bottomWidth),
      (this.panelProgramMain.Size.Height - sideHeight - middleHeight));
      this.panelProgram.Size = new System.Drawing.Size((this.panelProgramBackground.Width - 8), (this.panelProgramBackground.Height - 8 - this.panelProgramInfo.Location.Y));
      this.panelProgramPointsBackground.Size = new System.Drawing.Size(this.panelProgramPointsBackground.Width,
      (this.panelProgramMain.Size.Height - sideHeight - middleHeight));
      // histogramPanel takes the points panel's width but the program background's height, minus 4
      // and minus 24 + 4 pixels respectively, so the graph and the live preview share one height.
      if (!(this.LivePreview == null)) {
        this.LivePreview.Size = new System.Drawing.Size((this.panelProgramBackground.Size.Width - 4), (this.panelProgramBackground.Size.Height -
        24 - 4));
        this.LivePreview.Invalidate();
        this.histogramPanel.Size = new System.Drawing.Size((this.panelProgramPointsBackground.Size.Width - 4), (this.panelProgramBackground.Size.Height -
        24 - 4));
        this.histogramPanel.Invalidate();
      }
    }

    /// <summary>
    /// Handle the ValueChanged event for the daylight scene EV control
    /// </summary>
    private void SetEvDaylight(object sender, System.EventArgs e) {
      if (!this.updatingControls) {
        // Each scene and script EV handler writes its value to the project's Ramper, mirrors it
        // into a static on ExposureCurves and repaints the live preview. These handlers check only
        // updatingControls, so they require this.project to be set.
        this.project.Ramper.SceneEVDaylight = (double)this.numericUpDownSceneEVDaylight.Value;
        ExposureCurves.ShiftCurrent = this.project.Ramper.SceneEVDaylight;
        this.LivePreview.Invalidate();
        this.project.changed = true;
      }
    }

    /// <summary>
    /// Handle the ValueChanged event for the night scene EV control
    /// </summary>
    private void SetEvNight(object sender, System.EventArgs e) {
      if (!this.updatingControls) {
        // Night EV is mirrored into ShiftTargetCopy, while LoadRampDefaults reads this control's
        // default from ShiftTarget.
        this.project.Ramper.SceneEVNight = (double)this.numericUpDownSceneEVNight.Value;
        ExposureCurves.ShiftTargetCopy = this.project.Ramper.SceneEVNight;
        this.LivePreview.Invalidate();
        this.project.changed = true;
      }
    }

    /// <summary>
    /// Script EV center is stored as Ramper.ScriptEVCenter and mirrored into
    /// ExposureCurves.ShiftFloorCopy.
    /// </summary>
    private void SetScriptEvCenter(object sender, System.EventArgs e) {
      if (!this.updatingControls) {
        this.project.Ramper.ScriptEVCenter = (double)this.numericUpDownScriptEVCenter.Value;
        ExposureCurves.ShiftFloorCopy = this.project.Ramper.ScriptEVCenter;
        this.LivePreview.Invalidate();
        this.project.changed = true;
      }
    }

    /// <summary>
    /// Script EV period is stored as Ramper.ScriptEVPeriod and mirrored into
    /// ExposureCurves.ShiftLimitCopy.
    /// </summary>
    private void SetScriptEvPeriod(object sender, System.EventArgs e) {
      if (!this.updatingControls) {
        this.project.Ramper.ScriptEVPeriod = (double)this.numericUpDownScriptEVPeriod.Value;
        ExposureCurves.ShiftLimitCopy = this.project.Ramper.ScriptEVPeriod;
        this.LivePreview.Invalidate();
        this.project.changed = true;
      }
    }

    /// <summary>
    /// Select which data the AutoRamp graph shows
    /// </summary>
    private void SetGraphDataKind(object sender, System.EventArgs e) {
      // Reads the radio buttons rather than the sender and applies the first checked one, in the
      // order interval, exposure, luminance, colour temperature, aperture, ISO. The events for the
      // unchecked and the checked button therefore set the same mode. If none is checked, the mode
      // stays as it was but the preview is still repainted.
      Boolean skip = this.updatingControls || this.ProgramTracker == null;
      if (!skip) {
        skip = !this.radioButtonInterval.Checked;
        if (!skip)
          this.ProgramTracker.GraphData = TimelapseTimeline.GraphMode.INTERVAL; else {
          skip = !this.radioButtonGraphExposure.Checked;
          if (!skip) {
            this.ProgramTracker.GraphData = TimelapseTimeline.GraphMode.EXPOSURE;
          }
          else {
            skip = !this.radioButtonGraphLuminance.Checked;
            if (!skip) {
              this.ProgramTracker.GraphData = TimelapseTimeline.GraphMode.LUMINANCE;
            }
            else {
              skip = !this.radioButtonGraphColorTemp.Checked;
              if (!skip) {
                this.ProgramTracker.GraphData = TimelapseTimeline.GraphMode.COLORTEMP;
              } else {
                skip = !this.radioButtonAperture.Checked;
                if (!skip) {
                  this.ProgramTracker.GraphData = TimelapseTimeline.GraphMode.APERTURE;
                }
                else {
                  skip = !this.radioButtonISO.Checked;
                  if (!skip)
                    this.ProgramTracker.GraphData = TimelapseTimeline.GraphMode.ISO;
                }
              }
            }
          }
        }
        this.LivePreview.Invalidate();
      }
    }

    /// <summary>
    /// Handle the Click event for 'Recalculate Appearance'
    /// </summary>
    private void buttonProgramPlanMakeScript_Click(object sender, System.EventArgs e) {
      // Copies the timeline's frames into its script and repaints; without a ProgramTracker
      // nothing happens.
      if (this.ProgramTracker != null) {
        this.ProgramTracker.CopyFramesToScript();
        this.LivePreview.Invalidate();
      }
    }

    /// <summary>
    /// Handle the ValueChanged event for the 'add/remove ND filters' setting
    /// </summary>
    private void SetNdFilters(object sender, System.EventArgs e) {
      if (!(this.updatingControls || this.ProgramTracker == null || this.project == null)) {
        // Requires both a timeline and a project, although only the project's Ramper is written.
        this.project.Ramper.AddRemoveNDFilters = this.checkBoxProgramPanelAddRemoveND.Checked;
        this.LivePreview.Invalidate();
        this.project.changed = true;
      }
    }

    /// <summary>
    /// Handle the Click event for the 'Recalculate AutoRamp Plan' button
    /// </summary>
    private void RecalculateAutoRamp(object sender, System.EventArgs e) {
      DialogResult answer;
      TimelapseTimeline.GraphMode graphData;
      bool skip = this.ProgramTracker == null;
      if (!skip) {
        // Rebuilding discards the current timeline, so the user must confirm first; any answer
        // other than Yes leaves it untouched.
        answer = MessageBox.Show("All actual image data will be discarded and script will be cleared",
        "Recalculate the AutoRamp Plan?", MessageBoxButtons.YesNo);
        skip = !(answer == DialogResult.Yes);
        if (!skip) {
          // The graph mode is read before the timeline is replaced and set again on the new
          // instance, so the user's chosen graph survives the rebuild.
          graphData = this.ProgramTracker.GraphData;
          this.ProgramTracker = new TimelapseTimeline(this.LivePreview);
          this.ProgramTracker.GraphData = graphData;
          // The new timeline is loaded from the project's program and Ramper settings, with the
          // selected camera when there is one and null otherwise.
          this.ProgramTracker.LoadSession(AppOptions, this.project, this.project.Program, this.project.Ramper, this.SelectedImage == null ? null : this.SelectedImage.Device);
          this.LivePreview.Invalidate();
        }
      }
    }

    /// <summary>
    /// Handle the ValueChanged event for the minimum download time setting
    /// </summary>
    private void SetMinimumDownloadTime(object sender, System.EventArgs e) {
      if (!(this.updatingControls || this.ProgramTracker == null || this.project == null)) {
        // EnsureMinimumDownloadTime is forced on whenever the time changes, so
        // ExposureCurves.IsSmoothingOn is always set true here and MidLevel receives the seconds
        // value.
        this.project.Ramper.EnsureMinimumDownloadTime = true;
        this.project.Ramper.MinimumDownloadTimeSeconds = (double)this.numericUpDownMinimumDownloadTime.Value;
        ExposureCurves.IsSmoothingOn = this.project.Ramper.EnsureMinimumDownloadTime;
        ExposureCurves.MidLevel = this.project.Ramper.MinimumDownloadTimeSeconds;
        this.LivePreview.Invalidate();
        this.project.changed = true;
      }
    }

    private void SetScriptEvSpeed(object sender, System.EventArgs e) {
      if (!this.updatingControls) {
        // Script EV speed is stored as Ramper.ScriptEVSpeed and mirrored into
        // ExposureCurves.ShiftBaseCopy.
        this.project.Ramper.ScriptEVSpeed = (double)this.numericUpDownScriptEVSpeed.Value;
        ExposureCurves.ShiftBaseCopy = this.project.Ramper.ScriptEVSpeed;
        this.LivePreview.Invalidate();
        this.project.changed = true;
      }
    }

    /// <summary>
    /// Handle the Click event for the 'Restore All' button
    /// </summary>
    private void LoadRampDefaults(object sender, System.EventArgs e) {
      // When a timeline exists, it is given null as the comparison image log. Then default values
      // from ExposureCurves are written into the five EV controls. Setting a NumericUpDown Value
      // raises ValueChanged only when the value differs, and a value outside Minimum..Maximum
      // throws ArgumentOutOfRangeException.
      if (this.ProgramTracker != null) this.ProgramTracker.ApplyImageLog(null);
      this.numericUpDownScriptEVSpeed.Value = (decimal)ExposureCurves.ShiftBaseAlt;
      this.numericUpDownSceneEVNight.Value = (decimal)ExposureCurves.ShiftTarget;
      this.numericUpDownSceneEVDaylight.Value = (decimal)ExposureCurves.ShiftBase;
      this.numericUpDownScriptEVPeriod.Value = (decimal)ExposureCurves.ShiftLimit;
      this.numericUpDownScriptEVCenter.Value = (decimal)ExposureCurves.ShiftFloor;
    }

    /// <summary>
    /// Handle the Click event for 'Load prior session'
    /// </summary>
    private void LoadPreviousTimelapseComparison(object sender, System.EventArgs e) {
      // The file picker opens only after a Yes answer.
      DialogResult answer = MessageBox.Show("Load the results of a previous time-lapse for comparison?",
      "Predicted Scene TEV", MessageBoxButtons.YesNo);
      OpenFileDialog dialog;
      SessionHistory.ImageLog imageLog;
      bool skip = !(answer == System.Windows.Forms.DialogResult.Yes);
      if (!skip) {
        dialog = new OpenFileDialog();
        dialog.DefaultExt = ".xml";
        // Starts in the folder remembered from the last pick when there is one, otherwise in the
        // project's capture folder.
        skip = this.lastFilePath == null || !(this.lastFilePath.Length > 0);
        if (!skip)
          dialog.InitialDirectory = this.lastFilePath; else
          dialog.InitialDirectory = this.project.Capture.FolderName;
        dialog.Filter = "ImageLog Files (*.xml)|*.xml|All files (*.*)|*.*";
        skip = !(dialog.ShowDialog() == DialogResult.OK);
        if (!skip) {
          // Remembers the chosen file's folder for the next time this dialog opens.
          this.lastFilePath = String.Copy(Path.GetDirectoryName(dialog.FileName));
          // An exception from LoadImageLogFile propagates out of this handler; a null result is
          // ignored.
          imageLog = LoadImageLogFile(dialog.FileName);
          skip = imageLog == null;
          if (!skip) {
            // The loaded log is handed to the timeline for comparison, and the live preview is
            // repainted.
            this.ProgramTracker.ApplyImageLog(imageLog);
            this.LivePreview.Invalidate();
          }
        }
      }
    }

    /// <summary>
    /// Save the screen to a bitmap
    /// </summary>
    public static Bitmap CaptureScreen() {
      // Copies the whole primary screen into a new 32-bit ARGB bitmap of the same size; other
      // monitors are not included. The caller owns the returned bitmap and must dispose it.
      Bitmap bitmap = new Bitmap(Screen.PrimaryScreen.Bounds.Width,
      Screen.PrimaryScreen.Bounds.Height, PixelFormat.Format32bppArgb);
      Graphics graphics = Graphics.FromImage(bitmap);
      graphics.CopyFromScreen(Screen.PrimaryScreen.Bounds.X,
      Screen.PrimaryScreen.Bounds.Y, 0, 0,
      Screen.PrimaryScreen.Bounds.Size, CopyPixelOperation.SourceCopy);
      return bitmap;
    }

    /// <summary>
    /// Determine the encoding type and return encoder
    /// </summary>
    private ImageCodecInfo FindImageEncoder(String mimeType) {
      // Searches the installed GDI+ encoders linearly for an exact, case-sensitive MIME type
      // match, and returns null when none matches, as for "image/jpg".
      ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
      for (int index = 0; index < encoders.Length; index++) {
        if (encoders[index].MimeType == mimeType)
          return encoders[index];
      }
      return null;
    }

    /// <summary>
    /// Attach the newest preview image, or a capture of this window, to the upload target
    /// and queue the target
    /// </summary>
    public void SavePreviewImage(FtpUploadTarget target) {
      Bitmap bitmap;
      Control form;
      String fileName;
      long quality;
      EncoderParameter qualityParameter;
      ImageCodecInfo codec;
      EncoderParameters parameters;
      // The outer catch discards any other failure, including one from reading project.Notify.
      try {
        // When the project asks for the newest preview, its stored path is attached as is;
        // otherwise this form is rendered to a JPEG and that file is attached.
        bool capture = !this.project.Notify.AttachNewestPreview;
        if (!capture) {
          // The target is queued on PendingLogs only after an image has been attached to it.
          target.Images.Add(this.sessionHistory.newestPreviewImagePath);
          this.PendingLogs.Add(target);
        }
        else {
          bitmap = null;
          try {
            try {
              form = this;
              bitmap = new Bitmap(form.Width, form.Height);
              form.DrawToBitmap(bitmap, new Rectangle(0, 0, form.Width, form.Height));
              // The capture is always written to the same file name in the newest preview folder,
              // so each call overwrites the previous capture.
              fileName = this.sessionHistory.NewestPreviewFolder + "\\ScreenCapture.jpg";
              // JPEG quality 70, on the encoder's 0 to 100 scale.
              quality = 70L;
              qualityParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
              codec = this.FindImageEncoder("image/jpeg");
              // Without a JPEG encoder the method returns before queuing; the finally block still
              // disposes the bitmap.
              if (codec == null)
                return;
              parameters = new EncoderParameters(1);
              parameters.Param[0] = qualityParameter;
              // Backslashes in the built path are replaced with the platform directory separator
              // before saving.
              bitmap.Save(fileName.Replace('\\', Path.DirectorySeparatorChar), codec, parameters);
              target.Images.Add(fileName);
              this.PendingLogs.Add(target);
            }
            
            catch (Exception ex) {
              // A rendering or save failure is logged through AppendLogSafely, and the target is
              // not queued.
              this.AppendLogSafely(ex.Message);
            }
          }
          
          finally {
            if (bitmap != null)
              bitmap.Dispose();
          }
        }
      }
      
      catch (Exception) {
      }
    }

    /// <summary>
    /// Handle the DoWork event of the asynchronous upload thread
    /// </summary>
    private void UploadInBackground(object sender, DoWorkEventArgs e) {
      // Runs on the BackgroundWorker thread, so results go back through fields: hasChanges means
      // success, isBulbExposing means the FTP route was taken, and statusText carries the error
      // text. OnUploadCompleted reads these fields.
      FtpUploadTarget target = (FtpUploadTarget)e.Argument;
      // With no images, an email is sent with a null attachment list. With images, target.Enabled
      // chooses FTP upload over email.
      bool noImages = target.Images.Count <= 0;
      if (!noImages) {
        this.hasChanges = true;
        if (target.Enabled) {
          this.isBulbExposing = true;
          // Each file is uploaded separately and titleText is overwritten each time, so only the
          // last file's result decides the outcome below.
          foreach (String fileName in target.Images) {
            try {
              this.titleText = AppOptions.communicationOpts.UploadFile(target.FtpFolder,
              target.Server, fileName);
            }
            
            catch (Exception ex) {
              // A thrown upload error is turned into text, so it is handled like an error string
              // returned by UploadFile.
              this.titleText = String.Format("Ftp error: {0}", ex.Message);
            }
          }
        }
        else {
          this.isBulbExposing = false;
          // Sends an email with the images attached; the returned string is treated like an upload
          // result.
          this.titleText = AppOptions.communicationOpts.SendEmail(target.Title, target.Description,
          target.Images);
        }
      }
      else {
        this.titleText = AppOptions.communicationOpts.SendEmail(target.Title, target.Description,
        (ArrayList)null);
      }
      // Any non-empty result string counts as failure, and null or empty means success: UploadFile
      // returning "" keeps hasChanges true.
      bool noError = this.titleText == null || !(this.titleText.Length > 0);
      if (!noError) {
        this.hasChanges = false;
        // The error is prefixed with Ftp or Email according to the same Enabled flag that chose
        // the route.
        if (target.Enabled)
          this.statusText = String.Format("Ftp error: {0}", this.titleText); else
          this.statusText = String.Format("Email error: {0}", this.titleText);
      }
    }

    /// <summary>
    /// Handle the RunWorkerCompleted event of the asynchronous upload thread
    /// </summary>
    private void OnUploadCompleted(object sender, RunWorkerCompletedEventArgs e) {
      // Runs after UploadInBackground and reports one of four messages from the two flags it set:
      // the route (isBulbExposing) and success (hasChanges).
      if (this.isBulbExposing) {
        if (this.hasChanges)
          this.SetDebugStatusSafely("FTP upload sent"); else
          this.SetDebugStatusSafely("FTP error");
      }
      else {
        if (this.hasChanges)
          this.SetDebugStatusSafely("Email notification sent"); else
          this.SetDebugStatusSafely("Email error");
      }
      // statusText is cleared after every upload, whether or not it held an error.
      this.statusText = "";
    }

    /// <summary>
    /// Load an ImageLog from disk
    /// </summary>
    public static SessionHistory.ImageLog LoadImageLogFile(String fileName) {
      // Starts with an empty log, but any exception from the file system or the serializer
      // propagates, so callers get either the deserialized log or an exception.
      SessionHistory.ImageLog imageLog = new SessionHistory.ImageLog();
      FileStream stream = null;
      bool readOnly;
      XmlSerializer serializer;
      try {
        // If the file is not already read-only, the read-only attribute is added to it on disk
        // before opening, and it stays set after the method returns.
        readOnly = (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        if (!readOnly)
          File.SetAttributes(fileName, File.GetAttributes(fileName) | FileAttributes.ReadOnly);
        stream = File.OpenRead(fileName);
        // The serializer expects the log's elements in a fixed default XML namespace; a root
        // element outside it makes Deserialize throw InvalidOperationException.
        serializer = new XmlSerializer(typeof(SessionHistory.ImageLog), "http://www.photo-logs.example");
        XmlReaderSettings settings = new XmlReaderSettings();
        // DTDs are prohibited, so a file with a DOCTYPE raises XmlException, and with no resolver
        // no external resources are fetched while reading.
        settings.DtdProcessing = DtdProcessing.Prohibit;
        settings.XmlResolver = null;
        using (XmlReader reader = XmlReader.Create(stream, settings)) {
          imageLog = (SessionHistory.ImageLog)serializer.Deserialize(reader);
        }
      }
      
      finally {
        // Closes the stream even when deserialization throws; the using block has already disposed
        // the reader.
        if (stream != null)
          stream.Close();
      }
      return imageLog;
    }

    /// <summary>
    /// Handle the Click event of the Lens Calibration menu item
    /// </summary>
    private void LoadLensCalibration(object sender, System.EventArgs e) {
      // Loads a log the same way as the comparison loader, but only writes its Analyze() text to
      // the application log; no timeline or project state changes.
      DialogResult answer = MessageBox.Show("Load ImageLog from a previous lens calibration?",
      "Lens Calibration", MessageBoxButtons.YesNo);
      OpenFileDialog dialog;
      SessionHistory.ImageLog imageLog;
      String analysis;
      bool skip = !(answer == System.Windows.Forms.DialogResult.Yes);
      if (!skip) {
        dialog = new OpenFileDialog();
        dialog.DefaultExt = ".xml";
        dialog.InitialDirectory = this.project.Capture.FolderName;
        dialog.Filter = "ImageLog Files (*.xml)|*.xml|All files (*.*)|*.*";
        skip = !(dialog.ShowDialog() == DialogResult.OK);
        if (!skip) {
          imageLog = LoadImageLogFile(dialog.FileName);
          skip = imageLog == null;
          if (!skip) {
            analysis = imageLog.Analyze();
            this.AppendLog("Lens calibration");
            this.AppendLog(analysis);
          }
        }
      }
    }

    /// <summary>
    /// Handle the Click event of the 'Load ImageLog...' menu item.
    /// </summary>
    private void LoadImageLogSession(object sender, System.EventArgs e) {
      // A selected camera is required because its history is cleared before the load.
      if (this.SelectedImage == null)
        MessageBox.Show("A camera must be connected to use this function",
        "Load Image Log"); else {
        StringBuilder message = new StringBuilder();
        message.AppendLine("This option loads image data from a previous session.");
        message.AppendLine("You will be asked to choose an ImageLog.xml file on disk,");
        message.AppendLine("then a new project will be created and each image in the");
        message.AppendLine("ImageLog.xml file will be opened so that the history ");
        message.AppendLine("can be reconstructed.");
        message.AppendLine("Do you want to load image thumbnails (faster) instead of");
        message.AppendLine("full sized RAW image files (slower)?");
        // Yes means thumbnails and No means full-size RAW files, and the choice is kept in
        // isEnabled. Cancel ends the handler here.
        DialogResult answer = MessageBox.Show(message.ToString(), "Load ImageLog", MessageBoxButtons.YesNoCancel);
        bool cancelled = answer == DialogResult.Cancel;
        if (!cancelled) {
          if (answer == DialogResult.Yes)
            this.isEnabled = true; else
            this.isEnabled = false;
          // A fresh Project replaces the current one before the file dialog opens, so the
          // replacement happens even if the dialog is then cancelled. The dialog starts in that
          // new project's capture folder.
          this.project = new Project();
          OpenFileDialog dialog = new OpenFileDialog();
          dialog.DefaultExt = ".xml";
          dialog.InitialDirectory = this.project.Capture.FolderName;
          dialog.Filter = "ImageLog Files (*.xml)|*.xml|All files (*.*)|*.*";
          if (dialog.ShowDialog() == DialogResult.OK) {
            // The log, its path and the file's last write time are stored in form fields before
            // the worker is started.
            this.imageLog = LoadImageLogFile(dialog.FileName);
            this.logFilePath = string.Copy(dialog.FileName);
            this.startTime = File.GetLastWriteTime(dialog.FileName);
            this.sessionHistory.ClearAll(this.SelectedImage.Device.FullName());
            // If the loader worker is already running, this only requests its cancellation and
            // starts no new load.
            if (this.backgroundWorkerTimelapse.IsBusy) {
              this.backgroundWorkerTimelapse.CancelAsync();
            } else {
              // Starts the loader, then blocks on a modal progress dialog held in
              // cameraController. OnLoadImageLogCompleted closes that dialog, which lets
              // ShowDialog return.
              this.backgroundWorkerTimelapse.RunWorkerAsync();
              this.cameraController = new ProgressDialog(this);
              this.cameraController.Text = "Loading ImageLog";
              this.cameraController.Message = "Loading images...";
              this.cameraController.ShowDialog();
              this.cameraController = null;
              this.backgroundWorkerTimelapse.CancelAsync();
            }
          }
        }
      }
    }

    /// <summary>
    /// Handle the progress event for the ImageLog reader
    /// </summary>
    private void OnLoadProgressChanged(object sender, ProgressChangedEventArgs e) {
      // Repaints the main preview on every progress report and shows the percentage on the status
      // bar; a percentage outside the bar's range throws and is ignored.
      this.MainPreview.Invalidate();
      try {
        this.toolStripProgressBar.Value = e.ProgressPercentage;
      }
      
      catch {
      }
    }

    /// <summary>
    /// Handle the RunWorkerCompleted event of the asynchronous loader
    /// </summary>
    private void OnLoadImageLogCompleted(object sender, RunWorkerCompletedEventArgs e) {
      // The timeline is flagged as running before the result is checked, so this happens after
      // both success and failure.
      this.ProgramTracker.ProgramRunning = true;
      StringBuilder message;
      bool succeeded = e.Error == null;
      // Closing the progress dialog here ends the modal ShowDialog call in LoadImageLogSession.
      if (this.cameraController != null) this.cameraController.Close();
      this.cameraController = null;
      // On error only the message is shown; the progress bar and the display are not reset.
      if (!succeeded)
        MessageBox.Show(e.Error.Message); else {
        this.toolStripProgressBar.Value = 0;
        message = new StringBuilder();
        message.AppendLine("The image log has been loaded.");
        message.AppendLine("You must create or load a project before capturing");
        message.AppendLine("any images.");
        MessageBox.Show(message.ToString(), "Load image log");
        this.UpdateDisplay();
      }
    }

    /// <summary>
    /// The body is empty, so the click has no effect.
    /// </summary>
    private void HandleNoOpClick(object sender, System.EventArgs e) {

    }

    /// <summary>
    /// Copies the checkbox into the project's Mx2DollySettings.Active; the change is ignored when
    /// no project is loaded.
    /// </summary>
    private void SetMx2DollyActive(object sender, System.EventArgs e) {
      if (this.project != null) {
        this.project.Mx2DollySettings.Active = this.checkBoxDollyActive.Checked;
        this.project.changed = true;
      }
    }

    /// <summary>
    /// Prompt the user to save the Control, Setup & AutoRamp settings
    /// </summary>
    /// Return true if the user confirms the save
    private bool PromptSaveSettings() {
      // Shows the settings that will be saved and lets the user suppress this prompt in future.
      // The DontShowAgain choice is written back to the app options whether or not the user
      // confirms.
      ConfirmationForm confirmation = new ConfirmationForm();
      StringBuilder message = new StringBuilder();
      message.AppendLine("Save Control, Setup & AutoRamp current settings:");
      message.AppendLine("");
      message.AppendLine(SetupSettings.SpecToString(this.project.Setup.currentSpec));
      confirmation.WarningMessage = message.ToString();
      confirmation.DontShowAgain = AppOptions.mainOpts.DontShowSaveSettingsWarning;
      confirmation.Prompt = "Set the initial camera settings and save the project?";
      confirmation.ShowDialog();
      AppOptions.mainOpts.DontShowSaveSettingsWarning = confirmation.DontShowAgain;
      return confirmation.Confirmed;
    }

    /// <summary>
    /// Handle the 'Click' event for the 'Save Control, & Setup Settings' button
    /// </summary>
    private void SaveSettingsToProject(object sender, System.EventArgs e) {
      // currentSpec and the camera name list are rebuilt from every device in ImageList before the
      // prompt, so they change even if the user then declines.
      if (this.SelectedImage != null) {
        this.project.Setup.InitializeCurrentSpec();
        foreach (DisplayItem item in this.ImageList) {
          this.project.Setup.CurrentSpecAdd(item.Device);
        }
        this.project.Setup.CurrentCameraNameList = new System.Collections.ArrayList();
        foreach (DisplayItem item in this.ImageList) {
          this.project.Setup.CurrentCameraNameList.Add(item.Device.FullName());
        }
        // When the warning is suppressed, the prompt is skipped and the save goes ahead; otherwise
        // the save proceeds only if PromptSaveSettings returns true.
        bool declined = !AppOptions.mainOpts.DontShowSaveSettingsWarning &&
        !this.PromptSaveSettings();
        if (!declined) {
          // Both branches store the current model name; the else branch also turns on
          // ConnectOnlyModel when ConnectOnlyName is off.
          if (this.project.Setup.ConnectOnlyName) {
            this.project.Setup.ConnectModelName = this.project.Setup.CurrentModelName;
          }
          else {
            this.project.Setup.ConnectOnlyModel = true;
            this.project.Setup.ConnectModelName = this.project.Setup.CurrentModelName;
          }
          this.project.Setup.FromList = true;
          // savedSpec gets its own list, so later additions to or removals from currentSpec do not
          // affect it. ArrayList.Clone is shallow, so the spec entries themselves are shared.
          this.project.Setup.savedSpec = (System.Collections.ArrayList)this.project.Setup.currentSpec.Clone();
          this.project.changed = true;
          // Writes the project file to its current PathName.
          this.SaveProjectFile(this.project.PathName);
        }
      }
    }

    /// <summary>
    /// Handle the 'Click' event for the 'Load Control & Setup Settings' button
    /// </summary>
    private void LoadSettingsFromImage(object sender, System.EventArgs e) {
      CameraControl camera;
      bool skip = this.SelectedImage == null;
      if (!skip) {
        camera = this.SelectedImage.Device;
        skip = camera == null;
        if (!skip) {
          // The prompt is skipped when suppressed. A declined prompt skips only the load; the
          // project is still marked changed and the display refreshed.
          skip = !AppOptions.mainOpts.DontShowLoadSettingsWarning &&
        !this.PromptLoadSettings(camera);
          if (!skip) this.LoadCameraSettings(camera, false);
          this.project.changed = true;
          this.UpdateDisplay();
        }
      }
    }

    private void SetPanTiltOn(object sender, EventArgs e) {
      if (!(this.project == null)) {
        // The pan/tilt flag is stored on luminanceSettings; when that is null nothing is stored,
        // but the project is still marked changed.
        if (!(this.luminanceSettings == null)) this.luminanceSettings.PanTiltOn = this.checkBoxPanTiltActive.Checked;
        this.project.changed = true;
      }
    }

    /// <summary>
    /// Handle the 'Tab Changing' event for the main form
    /// </summary>
    private void OnTabSelectedChanged(object sender, System.EventArgs e) {
      TabControl tabs = (TabControl)sender;
      TabPage page = tabs.SelectedTab;
      // Body properties are refreshed on every tab change, outside the try, so an exception there
      // is not swallowed.
      this.ShowBodyProperties();
      try {
        CameraControl camera;
        SessionHistory.CameraImage image;
        DateTime imageTime;
        double fraction;
        bool skip = this.SelectedImage == null;
        if (!skip) {
          camera = this.SelectedImage.Device;
          // Keeps the two views in step. Entering the Program tab moves the timeline to the time
          // of the current history image. Entering the preview tab moves the history and the
          // slider to the timeline's time fraction.
          skip = !(page == this.tabPageProgram);
          if (!skip) {
            image = this.sessionHistory.GetCurrentImage(camera.FullName());
            skip = image == null;
            if (!skip) {
              // timeString is parsed with DateTime.Parse under the current culture; a string that
              // does not parse throws FormatException, which the empty catch absorbs.
              imageTime = System.DateTime.Parse(image.timeString);
              this.ProgramTracker.SetTimeOfDay(imageTime);
            }
          }
          else {
            skip = !(page == this.tabPageMoviePreview);
            if (!skip) {
              skip = this.tabPageProgram == null;
              if (!skip) {
                // Example: a fraction of 0.25 with a slider Maximum of 200 puts the slider at 50.
                fraction = this.ProgramTracker.GetTimeFraction();
                this.sessionHistory.SetCurrentImage(camera.FullName(), fraction);
                this.trackBarMoviePreview.Value = System.Convert.ToInt32(fraction*this.trackBarMoviePreview.Maximum);
              }
            }
          }
        }
      }
      
      catch {
      }
    }

    /// <summary>
    /// Handle the 'Tab Change' event
    /// </summary>
    private void OnTabRecalculate(object sender, System.EventArgs e) {
      TabControl tabs = (TabControl)sender;
      TabPage page = tabs.SelectedTab;
      // Entering the dolly tab recalculates the dolly panel from the project, the options and the
      // shutter's ramper. Entering the AutoRamp interval tab refreshes all ramp settings. Other
      // tabs do nothing.
      bool skip = !(page == this.tabPageDolly);
      if (!skip)
        this.dollyPanel.Recalculate(this.project, AppOptions,
        this.cameraShutter.AutoRamper); else {
        skip = !(page == this.tabPageAutoRampInterval);
        if (!skip)
          this.rampSettings.RefreshAll();
      }
    }

    /// <summary>
    /// Handle the 'workComplete' event for the shutter sync thread event
    /// </summary>
    private void OnShutterSyncCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
      // Logs completion only when the traceShutterSync debug flag is on.
      if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceShutterSync"))
        this.AppendLogSafely("backgroundWorkerShutterSync_DoWork completed");
    }

    /// <summary>
    /// Handle the 'doWork' event for the shutter sync thread event
    /// </summary>
    private void RunShutterSyncWorker(object sender, System.ComponentModel.DoWorkEventArgs e) {
      // Loops until cancellation is requested, blocking on BeginSessionEvent on each pass.
      // Cancellation is checked only after the wait returns, so a CancelAsync takes effect once
      // the event is next signalled.
      System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
      if (worker != null) {
        while (!worker.CancellationPending) {
          if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceShutterSync"))
            this.AppendLogSafely("backgroundWorkerBeginNewSessionSync_DoWork waiting ");
          this.BeginSessionEvent.WaitOne();
          // In Slave_Message mode each signal sets isQuitting; in other modes a signal only lets
          // the loop go round again.
          if (this.project.MasterSettings.MasterSlaveMode ==
          MasterOptions.MasterSlaveModes.Slave_Message) {
            if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceShutterSync"))
              this.AppendLogSafely("backgroundWorkerBeginNewSessionSync_DoWork set request to begin new session ");
            isQuitting = true;
          }
        }
        // Setting e.Cancel makes RunWorkerCompleted report the work as cancelled.
        e.Cancel = true;
        if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceShutterSync"))
          this.AppendLogSafely("backgroundWorkerBeginNewSessionSync_DoWork cancelling");
      }
    }

    /// <summary>
    /// Handle the 'workComplete' event for the begin new session event
    /// </summary>
    private void OnBeginSessionSyncCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
      // Uses the same trace-flag check as the shutter sync completion handler.
      if (AppOptions.debugOpts.GetDebugFlagOrAdd("traceShutterSync"))
        this.AppendLogSafely("backgroundWorkerBeginNewSessionSync_DoWork completed");
    }
  }
}
