using System;
using System.Drawing;
using System.Windows.Forms;
using TalmeVio;
using TordeVex;
using GBUtility;

namespace AutoRamp
{
    /// <summary>
    /// Panel with UI for CameraShutter.AutoRamper
    /// </summary>
    public partial class AutoRampSettingsPanel : UserControl
    {
        /// <summary> Delegate for conflict check notification </summary>
        public delegate void ConflictHandler();

        /// <summary> Called after settings were checked for conflicts </summary>
        public ConflictHandler conflictCallback;
        private bool suppressUpdates = false;

        private TalmeVio.CameraShutter shutter;
        /// <summary> Camera </summary>
        public CameraControl2.CameraController camera;

        /// <summary> Ramping mode </summary>
        public CameraShutter.AutoRamp autoRamp;
        private bool _enableAutoRampHDR;

        /// <summary> Project </summary>
        public TordeVex.Project project;

        /// <summary> Options </summary>
        public PellaTo.Options options;

        /// <summary> Notified when the wizard changed settings </summary>
        public AutoRampIntervalPanel settingsListener;

        /// <summary> Panel with UI for CameraShutter.AutoRamper </summary>
        public AutoRampSettingsPanel()
        {
            this.InitializeComponent();

            // A default shutter lets the handlers run before the Shutter property is assigned,
            // since they all dereference shutter.AutoRamper.
            this.shutter = new CameraShutter();
            this.updateDisplay();

            this.suppressUpdates = false;
        }

        /// <summary> Allow HDR while use AutoRamp </summary>
        public bool EnableAutoRampHDR
        {
            set
            {
                this._enableAutoRampHDR = value;
                // The HDR checkbox is enabled or disabled along with the flag, but its Checked
                // state is left as it is.
                this.checkBoxUseHDR.Enabled = this._enableAutoRampHDR;
            }
            get
            {
                return this._enableAutoRampHDR; }
        }
        /// <summary> Public read accessor for panel </summary>
        public Panel Panel
        {
            get { return panel1; }
        }

        /// <summary> Get/set shutter instance used </summary>
        public CameraShutter Shutter
        {
            get { return this.shutter; }
            set
            {
                // Replacing the shutter refreshes the display so the controls show the new
                // instance's values.
                this.shutter = value;
                this.updateDisplay();
            }
        }

        /// <summary>
        /// This clamps a value into the control's Minimum..Maximum range. Assigning an out-of-range
        /// Value to a NumericUpDown throws ArgumentOutOfRangeException. For example, 0.0005 clamps
        /// up to 0.001 for the ISO-shift Min field.
        /// </summary>
        private decimal validateValueChanged(NumericUpDown source, decimal value)
        {
            return Math.Max(Math.Min(value, source.Maximum), source.Minimum);
        }

        /// <summary> Reacts to max luminance change by updating shutter </summary>
        private void numericUpDownMaximumLuminance_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MaxLum = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to useAvReciprocity checkbox state change by updating shutter </summary>
        private void checkBoxUseAvReciprocity_CheckedChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.UseAvReciprocity = this.checkBoxUseAvReciprocity.Checked;
            this.showGrid(false);
        }

        /// <summary> Reacts to min Av change by updating shutter </summary>
        private void numericUpDownMinimumAv_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MinAv = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to max Av change by updating shutter </summary>
        private void numericUpDownMaximumAv_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MaxAv = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to min ISO change by updating shutter </summary>
        private void numericUpDownMinimumISO_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MinISO = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to max ISO change by updating shutter </summary>
        private void numericUpDownMaximumISO_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MaxISO = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to min Tv change by updating shutter </summary>
        private void numericUpDownMinimumTv_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MinTv = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to max Tv change by updating shutter </summary>
        private void numericUpDownMaximumTv_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MaxTv = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to max Av reciprocity change by updating shutter </summary>
        private void numericUpDownMaxAvReciprocity_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MaxAvReciprocity = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to min Av reciprocity change by updating shutter </summary>
        private void numericUpDownMinAvReciprocity_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MinAvReciprocity = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to min ISO reciprocity change by updating shutter </summary>
        private void numericUpDownMinISOReciprocity_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MinISOReciprocity = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to max ISO reciprocity change by updating shutter </summary>
        private void numericUpDownMaxISOReciprocity_ValueChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.MaxISOReciprocity = (double)((NumericUpDown)source).Value;
            this.showGrid(false);
        }

        /// <summary> Reacts to useISOReciprocity checkbox state change by updating shutter</summary>
        private void checkBoxUseISOReciprocity_CheckedChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.UseISOReciprocity =
                this.checkBoxUseISOReciprocity.Checked;
            this.showGrid(false);
        }

        /// <summary> Reacts to useSunAngle checkbox state change by updating shutter</summary>
        private void checkBoxUseSunAngle_CheckedChanged(object source, EventArgs arguments)
        {
            this.shutter.AutoRamper.UseSunAngle =
                this.checkBoxUseSunAngle.Checked;
            this.showGrid(false);
        }

        /// <summary> Reacts to useNDFilterA checkbox state change by updating shutter</summary>
        private void checkBoxUseNDFilterA_CheckedChanged(object source, EventArgs arguments)
        {
            bool check = this.checkBoxUseNDFilterA.Checked;

            // Any exception from the pause, prompt or resume steps is swallowed, and the finally
            // block still copies the final checkbox state into the ramper and rechecks conflicts.
            // A null project or timer therefore still records the filter choice, just without the
            // prompt.
            try
            {
                if (this.project.timelapseTimer.Running)
                {
                    if (this.shutter.AutoRamper.Active)
                    {
                        // The prompt appears only when the checkbox disagrees with the ramper's
                        // current flag. Setting Checked back on Cancel raises this handler again,
                        // but by then the two match (the finally block has run), so the prompt
                        // does not repeat.
                        if (!(check == this.shutter.AutoRamper.UseNDFilterA))
                        {
                            // The timelapse is paused before the modal prompt and
                            // resumed afterwards, so no frame is taken while the
                            // filter is being changed. If the prompt throws, the catch block skips
                            // the resume call.
                            this.project.timelapseTimer.Pause();

                            string s = "When the shutter is closed," + System.Environment.NewLine;
                            if (check)
                                s += "add the first filter and press Return";
                            else
                                s += "remove the first filter and press Return";


                            DialogResult result = MessageBox.Show(s,
                                "Timelapse paused!", MessageBoxButtons.OKCancel);


                            // Cancel flips the local value and the checkbox back. The ramper is
                            // then left at its previous filter state, matching a lens that was not
                            // touched.
                            if (result == DialogResult.Cancel)
                            {
                                check = !check;
                                this.checkBoxUseNDFilterA.Checked = check;
                            }
                            this.project.timelapseTimer.Resume();
                        }
                    }
                }
            }
            catch
            {
                // Optional silent failure
            }
            finally
            {
                this.shutter.AutoRamper.UseNDFilterA = check;
                this.showGrid(false);
            }
        }

        /// <summary> Reacts to NDFilterAStops change by updating shutter</summary>
        private void numericUpDownNDFilterAStops_ValueChanged(object source, EventArgs arguments)
        {
            // The stop-count handlers call updateDisplay instead of showGrid. They skip their work
            // while suppressUpdates is set, so programmatic refreshes do not write back into the
            // ramper.
            if (!this.suppressUpdates)
            {
                this.shutter.AutoRamper.NDFilterStopsA = (double)((NumericUpDown)source).Value;
                this.updateDisplay();
            }
        }

        /// <summary> Reacts to useNDFilterB checkbox state change by updating shutter</summary>
        private void checkBoxUseNDFilterB_CheckedChanged(object source, EventArgs arguments)
        {
            // This follows the same sequence as filter A: pause, prompt, revert on Cancel, then
            // always store the state in the finally block.
            bool check = this.checkBoxUseNDFilterB.Checked;

            try
            {
                if (this.project.timelapseTimer.Running)
                {
                    if (this.shutter.AutoRamper.Active)
                    {
                        if (!(check == this.shutter.AutoRamper.UseNDFilterB))
                        {
                            this.project.timelapseTimer.Pause();

                            string s = "When the shutter is closed," + System.Environment.NewLine;
                            if (check)
                                s += "add the second filter and press Return";
                            else
                                s += "remove the second filter and press Return";


                            DialogResult result = MessageBox.Show(s,
                                "Timelapse paused!", MessageBoxButtons.OKCancel);


                            if (result == DialogResult.Cancel)
                            {
                                check = !check;
                                this.checkBoxUseNDFilterB.Checked = check;
                            }
                            this.project.timelapseTimer.Resume();
                        }
                    }
                }
            }
            catch
            {
                // Optional silent failure
            }
            finally
            {
                this.shutter.AutoRamper.UseNDFilterB = check;
                this.showGrid(false);
            }
        }

        /// <summary> Reacts to NDFilterBStops change by updating shutter</summary>
        private void numericUpDownNDFilterBStops_ValueChanged(object source, EventArgs arguments)
        {
            if (!this.suppressUpdates)
            {
                this.shutter.AutoRamper.NDFilterStopsB = (double)((NumericUpDown)source).Value;
                this.updateDisplay();
            }
        }

        /// <summary> Reacts to useNDFilterC checkbox state change by updating shutter</summary>
        private void checkBoxUseNDFilterC_CheckedChanged(object source, EventArgs arguments)
        {
            // This follows the same sequence as filter A, for the third filter.
            bool check = this.checkBoxUseNDFilterC.Checked;

            try
            {
                if (this.project.timelapseTimer.Running)
                {
                    if (this.shutter.AutoRamper.Active)
                    {
                        if (!(check == this.shutter.AutoRamper.UseNDFilterC))
                        {
                            this.project.timelapseTimer.Pause();

                            string s = "When the shutter is closed," + System.Environment.NewLine;
                            if (check)
                                s += "add the third filter and press Return";
                            else
                                s += "remove the third filter and press Return";


                            DialogResult result = MessageBox.Show(s,
                                "Timelapse paused!", MessageBoxButtons.OKCancel);


                            if (result == DialogResult.Cancel)
                            {
                                check = !check;
                                this.checkBoxUseNDFilterC.Checked = check;
                            }
                            this.project.timelapseTimer.Resume();
                        }
                    }
                }
            }
            catch
            {
                // Optional silent failure
            }
            finally
            {
                this.shutter.AutoRamper.UseNDFilterC = check;
                this.showGrid(false);
            }
        }

        /// <summary> Reacts to NDFilterCStops change by updating shutter</summary>
        private void numericUpDownNDFilterCStops_ValueChanged(object source, EventArgs arguments)
        {
            if (!this.suppressUpdates)
            {
                this.shutter.AutoRamper.NDFilterStopsC = (double)((NumericUpDown)source).Value;
                this.updateDisplay();
            }
        }

        private void showGrid_Click(object source, EventArgs arguments)
        {
            this.showGrid(true);
        }
        
        /// <summary> Highlight a numeric field when the conflict text names it </summary>
        private void ReFormatControl(NumericUpDown ps, string s, string ns, Color c)
        {
            if (s.Contains(ns))
                ps.BackColor = c;
            else
                ps.BackColor = SystemColors.Window;
        }

        /// <summary> Highlight a checkbox when the conflict text names it </summary>
        private void ReFormatControls(CheckBox ps, string s, string ns, Color c)
        {
            if (s.Contains(ns))
                ps.BackColor = c;
            else
                ps.BackColor = SystemColors.Window;
        }

        /// <summary> Check settings for conflicts and highlight the affected fields </summary>
        private void showGrid(bool show)
        {
            // Nothing is checked or highlighted until both camera and project are assigned, so
            // edits made before that only update the ramper.
            if (this.camera != null && this.project != null)
            {
                // The conflict text returned by Rampable is matched by substring against fixed
                // phrases. Rewording a message there stops the matching field from being
                // highlighted.
                string s = ExposureCurves.Rampable(this.camera, this.project, this.options);

                this.ReFormatControl(this.numericUpDownMinimumAv, s, "'Adjust Av between' Max", Color.Yellow);
                this.ReFormatControl(this.numericUpDownMaximumAv, s, "'Adjust Av between' Min", Color.Yellow);
                this.ReFormatControl(this.numericUpDownMaxAvReciprocity, s, "'Shift Av at Tv' Max", Color.Yellow);
                this.ReFormatControl(this.numericUpDownMinAvReciprocity, s, "'Shift Av at Tv' Min", Color.Yellow);
                this.ReFormatControl(this.numericUpDownMaximumISO, s, "'Adjust ISO between' Max", Color.Yellow);
                this.ReFormatControl(this.numericUpDownMinimumISO, s, "'Adjust ISO between' Min", Color.Yellow);

                this.ReFormatControl(this.numericUpDownMaxISOReciprocity, s, "'Shift ISO at Tv' Max", Color.Yellow);
                this.ReFormatControl(this.numericUpDownMinISOReciprocity, s, "'Shift ISO at Tv' Min", Color.Yellow);

                this.ReFormatControl(this.numericUpDownMaximumTv, s, "'Tv range' Max", Color.Yellow);
                this.ReFormatControl(this.numericUpDownMinimumTv, s, "'Tv range' Min", Color.Yellow);

                this.ReFormatControl(this.numericUpDownMinimumBulbTime, s, "'Switch to bulb @'", Color.Yellow);

                // Some fields are tested more than once; the later tests set the colour only on a
                // match, so an earlier highlight is kept.
                if (s.Contains("For HDR 'Tv range' Min")) this.ReFormatControl(this.numericUpDownMinimumTv, s, "For HDR 'Tv range' Min", Color.Red);
                if (s.Contains("For HDR 'Shift ISO at Tv' Max")) this.ReFormatControl(this.numericUpDownMaxISOReciprocity, s, "For HDR 'Shift ISO at Tv' Max", Color.Red);
                this.ReFormatControls(this.checkBoxUseAvReciprocity, s, "Can't check both 'AutoRamp", Color.Red);

                // For each filter, a match marks the stop count red and the Tv and ISO maximums
                // yellow. The two shared maximums are only set on a match, so an earlier
                // highlight on them is kept.
                this.ReFormatControl(this.numericUpDownNDFilterAStops, s, "NDFilter 1", Color.Red);
                if (s.Contains("NDFilter 1")) this.ReFormatControl(this.numericUpDownMaximumTv, s, "NDFilter 1", Color.Yellow);
                if (s.Contains("NDFilter 1")) this.ReFormatControl(this.numericUpDownMaximumISO, s, "NDFilter 1", Color.Yellow);

                this.ReFormatControl(this.numericUpDownNDFilterBStops, s, "NDFilter 2", Color.Red);
                if (s.Contains("NDFilter 2")) this.ReFormatControl(this.numericUpDownMaximumTv, s, "NDFilter 2", Color.Yellow);
                if (s.Contains("NDFilter 2")) this.ReFormatControl(this.numericUpDownMaximumISO, s, "NDFilter 2", Color.Yellow);

                this.ReFormatControl(this.numericUpDownNDFilterCStops, s, "NDFilter 3", Color.Red);
                if (s.Contains("NDFilter 3")) this.ReFormatControl(this.numericUpDownMaximumTv, s, "NDFilter 3", Color.Yellow);
                if (s.Contains("NDFilter 3")) this.ReFormatControl(this.numericUpDownMaximumISO, s, "NDFilter 3", Color.Yellow);

                this.ReFormatControl(this.numericUpDownFEVReferenceDuration, s, "NDEV", Color.Red);
                this.ReFormatControls(this.checkBoxUseSunAngle, s, "Time Zone", Color.Red);

                // The message box is shown only when the user asks for a check, through the Check
                // button. Value-change handlers pass false and only refresh the highlights and the
                // callback.
                if (s != null && s.Length > 0)
                {
                    if (show)
                        MessageBox.Show(s, "AutoRamp Settings Conflict", MessageBoxButtons.OK);
                }
                else
                {
                    if (show)
                        MessageBox.Show("No setting conflicts", "AutoRamp Settings Conflict", MessageBoxButtons.OK);
                }
                // The callback runs after every check, including silent ones, and regardless of
                // whether any conflict was found.
                if (this.conflictCallback != null)
                    this.conflictCallback();
            }
        }

        /// <summary> Reacts to Setting Wizard button-click</summary>
        private void buttonWizard_Click(object source, EventArgs arguments)
        {
            // The wizard edits the same shutter instance. The display is refreshed, and the
            // listener re-reads Av values, only when the wizard closes with OK.
            AutoRampWizard dialog = new AutoRampWizard();
            dialog.Opts = this.options;
            dialog.project = this.project;
            dialog.Camera = this.camera;
            dialog.Shutter = this.shutter;

            DialogResult result = dialog.ShowDialog();


            if (result == DialogResult.OK)
            {
                this.updateDisplay();
                if (this.settingsListener != null)
                    this.settingsListener.RefreshAvValues();
            }
        }

        /// <summary> Update the ramped value readout and the ISO shift values</summary>
        public void UpdateReadouts(
            TordeVex.Project project, PellaTo.Options options, CameraShutter.AutoRamp autoRamper)
        {
            // The readout is always formatted, but it is shown only while ramping is active and in
            // override mode.
            this.labelRampedValue.Text = String.Format("({0:n2})", ExposureCurves.ScaleLimit);

            if (autoRamper.Active && ExposureCurves.IsOverride)
            {
                this.labelRampedValue.Visible = true;
            }
            else
            {
                this.labelRampedValue.Visible = false;
            }

            // The ramper's values are clamped before display, because the ramper may hold values
            // outside the designer limits, such as above 60.0 sec for the Max field.
            this.numericUpDownMinISOReciprocity.Value = this.validateValueChanged(
                this.numericUpDownMinISOReciprocity, (decimal)(double)this.shutter.AutoRamper.MinISOReciprocity);
            this.numericUpDownMaxISOReciprocity.Value = this.validateValueChanged(
                this.numericUpDownMaxISOReciprocity, (decimal)(double)this.shutter.AutoRamper.MaxISOReciprocity);
        }

        private void numericUpDownMinimumBulbTime_ValueChanged(object sender, EventArgs e)
        {
            if (!this.suppressUpdates)
            {
                this.shutter.AutoRamper.MinimumBulbTime = (double)((NumericUpDown)sender).Value;
                this.updateDisplay();
            }
        }

        private void numericUpDownFEVReferenceDuration_ValueChanged(object sender, EventArgs e)
        {
            if (!this.suppressUpdates)
            {
                // The value is stored in two places, the static MajorStep and the project's
                // ramper, and both must be kept in step. A null project throws here, after
                // MajorStep has already changed.
                ExposureCurves.MajorStep = (double)numericUpDownFEVReferenceDuration.Value;
                this.project.Ramper.FEVReferenceDuration = ExposureCurves.MajorStep;
                this.showGrid(false);
            }
        }

        private void label13_Click(object sender, EventArgs e)
        {

        }
    }
}
