/*
 * A user control for editing a ShutterSettings object's bracketing choices: exposure compensation
 * steps, white balance presets, and the HDR exposure count and spacing. Assigning Settings stores
 * the object, rebuilds both checked lists from the camera SDK enums, ticks the stored entries,
 * loads the HDR numbers and enables the group boxes from a static shutter flag. Reading Settings
 * writes the current ticks and numbers back into that same object, rebuilds its sequences and
 * returns it. The getter dereferences the stored object, so Settings must be assigned before it is
 * read.
 */
namespace TordeVex
{
    public class ShutterSettingsPanel : System.Windows.Forms.UserControl
    {
        ShutterSettings settings;	
        private System.Windows.Forms.GroupBox groupBoxExposureCompensation;	
        private System.Windows.Forms.CheckedListBox checkedListBoxExposures;	
        private System.Windows.Forms.GroupBox groupBoxWhiteBalanceBracketing;	
        private System.Windows.Forms.CheckedListBox checkedListBoxWhiteBalance;	
        private System.Windows.Forms.GroupBox groupBoxHDRBracketing;
        System.Windows.Forms.Label label2;	
        private System.Windows.Forms.NumericUpDown numericUpDownFStops;	
        private System.Windows.Forms.Label label1;	
        private System.Windows.Forms.NumericUpDown numericUpDownHDRCount;	
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;	

        public ShutterSettingsPanel()
        {
            this.InitializeComponent();
        }

        //Properties

        public ShutterSettings Settings
        {
            get
            {
                // Fresh lists are built on every read, so entries unticked since the last read
                // drop out. The object is the one the setter stored, so the caller's instance
                // changes too.
                settings.exposures = new System.Collections.ArrayList();
                string item;
                foreach (string x in checkedListBoxExposures.CheckedItems)
                {
                    item = x;
                    settings.exposures.Add(item);
                }

                settings.whitebalances = new System.Collections.ArrayList();
                foreach (string y in checkedListBoxWhiteBalance.CheckedItems)
                {
                    item = y;
                    settings.whitebalances.Add(item);
                }

                settings.hdrCount = (int)numericUpDownHDRCount.Value;
                settings.hdrFStops = (int)numericUpDownFStops.Value;

                // Runs after all four inputs are copied in, so the rebuilt sequences reflect the
                // values just read.
                settings.RebuildSequences();
                return settings;
            }
            set
            {
                settings = value;

                // The design-time items are replaced by the formatted name of every exposure
                // compensation enum value, so the strings stored in settings must match these
                // formatted names.
                checkedListBoxExposures.Items.Clear();
                System.Type enumType = typeof(SOLDAFEN.EDSDK.EdsExposureCompensation);
                foreach (uint z in System.Enum.GetValues(enumType))
                {
                    checkedListBoxExposures.Items.Add(global::CameraSdk2.CameraController.FormatDisplayValue(enumType, System.Enum.GetName(enumType, z)));
                }

                foreach (string x in settings.exposures)
                {
                    // IndexOf returns -1 for a string that is not in the list, and SetItemChecked
                    // throws for that index, so every stored entry must be one of the listed
                    // names.
                    int y = checkedListBoxExposures.Items.IndexOf(x);
                    checkedListBoxExposures.SetItemChecked(y, true);
                }

                checkedListBoxWhiteBalance.Items.Clear();
                enumType = typeof(SOLDAFEN.EDSDK.EdsWhiteBalance);
                foreach (uint z in System.Enum.GetValues(enumType))
                {
                    // Only enum values numerically at most 9 are offered, so a stored white
                    // balance outside that set has no entry to tick.
                    if (z <= 9)
                        checkedListBoxWhiteBalance.Items.Add(global::CameraSdk2.CameraController.FormatDisplayValue(enumType, System.Enum.GetName(enumType, z)));
                }

                foreach (string x in settings.whitebalances)
                {
                    int y = checkedListBoxWhiteBalance.Items.IndexOf(x);
                    checkedListBoxWhiteBalance.SetItemChecked(y, true);
                }

                // NumericUpDown.Value throws if the value is outside Minimum..Maximum. The f-stops
                // must be 1..5 and the count 3..13. ClampToRange keeps both values in range.
                numericUpDownFStops.Value = ClampToRange(numericUpDownFStops, settings.hdrFStops);
                numericUpDownHDRCount.Value = ClampToRange(numericUpDownHDRCount, settings.hdrCount);
                // The flag is read only when Settings is assigned, and all three group boxes take
                // the same value from it.
                groupBoxExposureCompensation.Enabled = TalmeVio.CameraShutter.customShutterEnabled;
                this.groupBoxWhiteBalanceBracketing.Enabled = TalmeVio.CameraShutter.customShutterEnabled;
                this.groupBoxHDRBracketing.Enabled = TalmeVio.CameraShutter.customShutterEnabled;
            }
        }

        public System.Windows.Forms.Panel Panel
        {
            get
            {
                return panel1;
            }
        }

        //Helper methods

        private decimal ClampToRange(System.Windows.Forms.NumericUpDown control, decimal value)
        {
            // Applies Maximum first, then Minimum. An HDR count of 15 becomes Min(15, 13) = 13,
            // and f-stops of 0 become Max(Min(0, 5), 1) = 1. Only the bounds are enforced, so a
            // count of 8 passes even though the arrows step by 2 from 3.
            return System.Math.Max(System.Math.Min(value, control.Maximum), control.Minimum);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxWhiteBalanceBracketing = new System.Windows.Forms.GroupBox();
            this.checkedListBoxWhiteBalance = new System.Windows.Forms.CheckedListBox();
            this.groupBoxHDRBracketing = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownFStops = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownHDRCount = new System.Windows.Forms.NumericUpDown();
            this.groupBoxExposureCompensation = new System.Windows.Forms.GroupBox();
            this.checkedListBoxExposures = new System.Windows.Forms.CheckedListBox();
            this.panel1.SuspendLayout();
            this.groupBoxWhiteBalanceBracketing.SuspendLayout();
            this.groupBoxHDRBracketing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFStops)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHDRCount)).BeginInit();
            this.groupBoxExposureCompensation.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.groupBoxWhiteBalanceBracketing);
            this.panel1.Controls.Add(this.groupBoxHDRBracketing);
            this.panel1.Controls.Add(this.groupBoxExposureCompensation);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(611, 374);
            this.panel1.TabIndex = 0;
            // 
            // groupBoxWhiteBalanceBracketing
            // 
            this.groupBoxWhiteBalanceBracketing.Controls.Add(this.checkedListBoxWhiteBalance);
            this.groupBoxWhiteBalanceBracketing.Location = new System.Drawing.Point(356, 7);
            this.groupBoxWhiteBalanceBracketing.Name = "groupBoxWhiteBalanceBracketing";
            this.groupBoxWhiteBalanceBracketing.Size = new System.Drawing.Size(236, 181);
            this.groupBoxWhiteBalanceBracketing.TabIndex = 2;
            this.groupBoxWhiteBalanceBracketing.TabStop = false;
            this.groupBoxWhiteBalanceBracketing.Text = "WB - White balance bracketing";
            // 
            // checkedListBoxWhiteBalance
            // 
            this.checkedListBoxWhiteBalance.FormattingEnabled = true;
            this.checkedListBoxWhiteBalance.Items.AddRange(new object[] {
            "Daylight",
            "Shade",
            "Cloudy",
            "Tungsten",
            "Flourescent"});
            this.checkedListBoxWhiteBalance.Location = new System.Drawing.Point(6, 19);
            this.checkedListBoxWhiteBalance.Name = "checkedListBoxWhiteBalance";
            this.checkedListBoxWhiteBalance.Size = new System.Drawing.Size(188, 154);
            this.checkedListBoxWhiteBalance.TabIndex = 0;
            // 
            // groupBoxHDRBracketing
            // 
            this.groupBoxHDRBracketing.Controls.Add(this.label2);
            this.groupBoxHDRBracketing.Controls.Add(this.numericUpDownFStops);
            this.groupBoxHDRBracketing.Controls.Add(this.label1);
            this.groupBoxHDRBracketing.Controls.Add(this.numericUpDownHDRCount);
            this.groupBoxHDRBracketing.Location = new System.Drawing.Point(9, 194);
            this.groupBoxHDRBracketing.Name = "groupBoxHDRBracketing";
            this.groupBoxHDRBracketing.Size = new System.Drawing.Size(338, 95);
            this.groupBoxHDRBracketing.TabIndex = 1;
            this.groupBoxHDRBracketing.TabStop = false;
            this.groupBoxHDRBracketing.Text = "HDR - High Dynamic Range bracketing";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(60, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "f-stops apart";
            // 
            // numericUpDownFStops
            // 
            this.numericUpDownFStops.Location = new System.Drawing.Point(7, 46);
            this.numericUpDownFStops.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownFStops.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFStops.Name = "numericUpDownFStops";
            this.numericUpDownFStops.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownFStops.TabIndex = 2;
            this.numericUpDownFStops.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownFStops.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(60, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Exposures";
            // 
            // numericUpDownHDRCount
            // 
            this.numericUpDownHDRCount.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownHDRCount.Location = new System.Drawing.Point(7, 20);
            this.numericUpDownHDRCount.Maximum = new decimal(new int[] {
            13,
            0,
            0,
            0});
            this.numericUpDownHDRCount.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownHDRCount.Name = "numericUpDownHDRCount";
            this.numericUpDownHDRCount.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownHDRCount.TabIndex = 0;
            this.numericUpDownHDRCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownHDRCount.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // groupBoxExposureCompensation
            // 
            this.groupBoxExposureCompensation.Controls.Add(this.checkedListBoxExposures);
            this.groupBoxExposureCompensation.Location = new System.Drawing.Point(3, 7);
            this.groupBoxExposureCompensation.Name = "groupBoxExposureCompensation";
            this.groupBoxExposureCompensation.Size = new System.Drawing.Size(344, 181);
            this.groupBoxExposureCompensation.TabIndex = 0;
            this.groupBoxExposureCompensation.TabStop = false;
            this.groupBoxExposureCompensation.Text = "Exp bracket - Exposure compensation bracketing";
            // 
            // checkedListBoxExposures
            // 
            this.checkedListBoxExposures.ColumnWidth = 60;
            this.checkedListBoxExposures.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkedListBoxExposures.FormattingEnabled = true;
            this.checkedListBoxExposures.Items.AddRange(new object[] {
            "-2",
            "-1 2/3",
            "-1 1/3",
            "-1",
            "- 2/3",
            "- 1/3",
            "Zero",
            "1/3",
            "2/3",
            "1",
            "1 1/3",
            "1 2/3",
            "2"});
            this.checkedListBoxExposures.Location = new System.Drawing.Point(6, 19);
            this.checkedListBoxExposures.MultiColumn = true;
            this.checkedListBoxExposures.Name = "checkedListBoxExposures";
            this.checkedListBoxExposures.Size = new System.Drawing.Size(332, 154);
            this.checkedListBoxExposures.TabIndex = 0;
            // 
            // ShutterSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ShutterSettingsPanel";
            this.Size = new System.Drawing.Size(611, 374);
            this.panel1.ResumeLayout(false);
            this.groupBoxWhiteBalanceBracketing.ResumeLayout(false);
            this.groupBoxHDRBracketing.ResumeLayout(false);
            this.groupBoxHDRBracketing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFStops)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHDRCount)).EndInit();
            this.groupBoxExposureCompensation.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
