/*
 * Fills the auto-ramp settings panel from the shutter's ramper and writes edits back. The HDR
 * check box writes directly. The Tv and Av buttons read the camera's option list, set the ramper,
 * then reload every control. While updateDisplay loads, it raises suppressUpdates so the controls'
 * change handlers skip their write-back. OptionRange reduces a property's numeric options to a
 * min/max pair.
 */
using System;
using System.Windows.Forms;
using TalmeVio;

namespace AutoRamp
{
    public partial class AutoRampSettingsPanel
    {
        /// <summary>
        /// Loads every control from the shutter's ramper (and the project's reference duration)
        /// without the change handlers writing back, then checks the settings.
        /// </summary>
        private void updateDisplay()
        {
            CameraShutter.AutoRamp ramper = this.shutter.AutoRamper;
            // Setting Value or Checked in code raises the same change events a user edit does.
            // With this flag set, handlers such as checkBoxUseHDR_CheckedChanged ignore those
            // events instead of writing half-loaded values back into the ramper.
            this.suppressUpdates = true;
            try
            {
                // Ramper doubles are cast to decimal because NumericUpDown.Value is decimal, and
                // each control receives the result of validateValueChanged rather than the raw
                // ramper value.
                this.numericUpDownMaximumLuminance.Value = this.validateValueChanged(this.numericUpDownMaximumLuminance, (decimal)ramper.MaxLum);
                this.checkBoxUseAvReciprocity.Checked = ramper.UseAvReciprocity;
                this.numericUpDownMinimumAv.Value = this.validateValueChanged(this.numericUpDownMinimumAv, (decimal)ramper.MinAv);
                this.numericUpDownMaximumAv.Value = this.validateValueChanged(this.numericUpDownMaximumAv, (decimal)ramper.MaxAv);
                this.numericUpDownMinAvReciprocity.Value = this.validateValueChanged(this.numericUpDownMinAvReciprocity, (decimal)ramper.MinAvReciprocity);
                this.numericUpDownMaxAvReciprocity.Value = this.validateValueChanged(this.numericUpDownMaxAvReciprocity, (decimal)ramper.MaxAvReciprocity);
                this.checkBoxUseISOReciprocity.Checked = ramper.UseISOReciprocity;
                this.numericUpDownMinimumISO.Value = this.validateValueChanged(this.numericUpDownMinimumISO, (decimal)ramper.MinISO);
                this.numericUpDownMaximumISO.Value = this.validateValueChanged(this.numericUpDownMaximumISO, (decimal)ramper.MaxISO);
                this.numericUpDownMinISOReciprocity.Value = this.validateValueChanged(this.numericUpDownMinISOReciprocity, (decimal)ramper.MinISOReciprocity);
                this.numericUpDownMaxISOReciprocity.Value = this.validateValueChanged(this.numericUpDownMaxISOReciprocity, (decimal)ramper.MaxISOReciprocity);
                this.numericUpDownMinimumTv.Value = this.validateValueChanged(this.numericUpDownMinimumTv, (decimal)ramper.MinTv);
                this.numericUpDownMaximumTv.Value = this.validateValueChanged(this.numericUpDownMaximumTv, (decimal)ramper.MaxTv);
                this.numericUpDownMinimumBulbTime.Value = this.validateValueChanged(this.numericUpDownMinimumBulbTime, (decimal)ramper.MinimumBulbTime);
                this.checkBoxUseSunAngle.Checked = ramper.UseSunAngle;
                this.checkBoxUseNDFilterA.Checked = ramper.UseNDFilterA;
                this.checkBoxUseNDFilterB.Checked = ramper.UseNDFilterB;
                this.checkBoxUseNDFilterC.Checked = ramper.UseNDFilterC;
                this.numericUpDownNDFilterAStops.Value = this.validateValueChanged(this.numericUpDownNDFilterAStops, (decimal)ramper.NDFilterStopsA);
                this.numericUpDownNDFilterBStops.Value = this.validateValueChanged(this.numericUpDownNDFilterBStops, (decimal)ramper.NDFilterStopsB);
                this.numericUpDownNDFilterCStops.Value = this.validateValueChanged(this.numericUpDownNDFilterCStops, (decimal)ramper.NDFilterStopsC);
                this.checkBoxUseHDR.Checked = ramper.UseHDR;
                // With no project the reference-duration control keeps what it shows. With no
                // options the wizard button's visibility is left as is.
                if (this.project != null)
                    this.numericUpDownFEVReferenceDuration.Value = this.validateValueChanged(this.numericUpDownFEVReferenceDuration, (decimal)this.project.Ramper.FEVReferenceDuration);
                if (this.options != null)
                    this.buttonWizard.Visible = this.options.autorampOpts.ShowWizard;
            }
            finally
            {
                // Cleared in finally so that an exception from any assignment cannot leave the
                // panel ignoring every later user edit.
                this.suppressUpdates = false;
            }
            // Runs after the flag is cleared, once every control holds its final value.
            this.showGrid(false);
        }

        /// <summary> Reacts to the HDR check box by updating shutter </summary>
        private void checkBoxUseHDR_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while updateDisplay loads the box, because the ramper already holds that
            // value.
            if (!this.suppressUpdates)
            {
                this.shutter.AutoRamper.UseHDR = this.checkBoxUseHDR.Checked;
                // Redraws the grid from the ramper's new HDR state, as updateDisplay does after a
                // load.
                this.showGrid(false);
            }
        }

        /// <summary>
        /// Sets the Tv range minimum to the shortest Tv the camera offers and the switch to bulb
        /// to its longest.
        /// </summary>
        private void buttonResetTv_Click(object sender, EventArgs e)
        {
            double shortest, longest;
            // With no camera, no model, or no usable Tv option, the ramper and display are left
            // untouched.
            if (this.camera != null && this.camera.cameraModel != null && OptionRange(this.camera.cameraModel.propertyTv, out shortest, out longest))
            {
                // The shortest usable Tv becomes MinTv and the longest becomes MinimumBulbTime.
                // updateDisplay then reloads all controls, these two included, under
                // suppressUpdates.
                this.shutter.AutoRamper.MinTv = shortest;
                this.shutter.AutoRamper.MinimumBulbTime = longest;
                this.updateDisplay();
            }
        }

        /// <summary> Sets the Av range to what the camera's lens offers </summary>
        private void buttonAutoRampSetAv_Click(object sender, EventArgs e)
        {
            double widest, smallest;
            if (this.camera != null && this.camera.cameraModel != null && OptionRange(this.camera.cameraModel.propertyAv, out widest, out smallest))
            {
                // MinAv takes the lowest option number and MaxAv the highest.
                this.shutter.AutoRamper.MinAv = widest;
                this.shutter.AutoRamper.MaxAv = smallest;
                this.updateDisplay();
            }
        }

        /// <summary>
        /// The lowest and highest value among a Tv or Av property's options, bulb and NA left out.
        /// </summary>
        private static bool OptionRange(CameraControls.EnumProperty property, out double lowest, out double highest)
        {
            // Starts at opposite extremes so the first value kept replaces both.
            lowest = double.MaxValue;
            highest = double.MinValue;
            // On null input the out values still hold the extremes, and the false return tells the
            // caller to ignore them.
            if (property == null || property.OptionNumbers == null) return false;
            foreach (double v in property.OptionNumbers)
            {
                // Only values strictly between 0 and 9999 count. Example: options {0, 0.5, 2, 30,
                // 9999} give lowest 0.5 and highest 30.
                if (v <= 0 || v >= 9999) continue;
                lowest = Math.Min(lowest, v);
                highest = Math.Max(highest, v);
            }
            // Returns false when no value passed the filter, because lowest is then still
            // double.MaxValue. A single kept value gives lowest == highest and returns true.
            return lowest <= highest;
        }
    }
}
