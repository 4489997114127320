/*
 * A small control that edits a time interval of up to 24 hours through hours, minutes and seconds
 * boxes, and shows the result as a TimeSpan string. Setting Interval writes the value into the
 * boxes through updateInterval. A user edit goes through adjustValue, which carries overflowing
 * seconds and minutes, rebuilds the TimeSpan and calls the same method. IsUpdating is set while
 * the code itself writes the boxes, so those writes don't re-enter adjustValue, and
 * IntervalChanged fires after every refresh from either direction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Timelapse.Ui
{
    /// <summary>
    /// Summary description for TimePicker.
    /// </summary>
    public class TimePicker : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Delegate used to notify that the time interval has been changed
        /// </summary>
        public delegate void IntervalChangedHandler();

        //Custom event to notify app that the time interval has been changed
        public IntervalChangedHandler IntervalChanged = null;

        /// <summary>
        /// Public so other code can tell that the boxes are being written by code rather than by
        /// the user; IntervalChanged handlers run while it is still true.
        /// </summary>
        public bool IsUpdating;

        private System.TimeSpan _interval;

        private System.Windows.Forms.NumericUpDown numericUpDownIntervalHours;
        private System.Windows.Forms.NumericUpDown numericUpDownIntervalMinutes;
        private System.Windows.Forms.Label labelIntervalTimeSpan;
        private System.Windows.Forms.Label labelSeconds;
        private System.Windows.Forms.Label labelMinutesMM;
        private System.Windows.Forms.NumericUpDown numericUpDownIntervalSeconds;
        private System.Windows.Forms.Label labelHours;
        private System.Windows.Forms.Panel panel1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Performs the designer initialization within InitializeComponent
        /// </summary>
        public TimePicker() {
            // Required designer variable.
            InitializeComponent();

            IsUpdating = false;

            //empty the custom event
            IntervalChanged = null;
        }

        /// <summary>
        /// Gets or sets the interval.
        /// </summary>
        /// <value>The interval.</value>
        public TimeSpan Interval {
            get {
                return _interval;
            }

            set {
                // updateInterval also sets IsUpdating and clears it on return, so the reset below
                // only repeats that.
                IsUpdating = true;

                _interval = value;

                updateInterval();

                IsUpdating = false;
            }
        }

        /// <summary>
        /// Shows the interval in the controls. Also fires custom event related to any updates based on this state change.
        /// </summary>
        private void updateInterval() {
            double hours = Convert.ToDouble(_interval.Hours);
            // A value of 24 hours shows as 24 rather than wrapping to 0.
            if (_interval.Days == 1 && _interval.Hours == 0) hours = 24.0;
            double minutes = Convert.ToDouble(_interval.Minutes);
            // Milliseconds become the fraction, e.g. 12 s and 345 ms give 12.345.
            double seconds = Convert.ToDouble(_interval.Seconds) + Convert.ToDouble(_interval.Milliseconds) / 1000.0;

            IsUpdating = true;

            // Each assignment raises ValueChanged; IsUpdating, set just above, makes adjustValue
            // ignore those events.
            numericUpDownIntervalSeconds.Value = Convert.ToDecimal(seconds);
            numericUpDownIntervalMinutes.Value = Convert.ToDecimal(minutes);
            numericUpDownIntervalHours.Value = Convert.ToDecimal(hours);

            labelIntervalTimeSpan.Text = _interval.ToString();

            //Broadcast the new data as official UI state changing
            if (IntervalChanged != null) IntervalChanged();

            IsUpdating = false;
        }

        /// <summary>
        /// Handles the ValueChanged event of all of the numericUpDowns
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void adjustValue(object sender, EventArgs e) {
            // Skips changes made by updateInterval itself; only user edits rebuild the interval.
            if (!IsUpdating) {
                double hours = Convert.ToDouble(numericUpDownIntervalHours.Value);
                double minutes = Convert.ToDouble(numericUpDownIntervalMinutes.Value);
                double seconds = Convert.ToDouble(numericUpDownIntervalSeconds.Value);

                //compute and store milliseconds more accurately.
                double milliseconds = (seconds % 1.0) * 1000;

                //Deal with >60 seconds or minutes
                if (seconds >= 60) {
                    minutes++;
                    seconds -= 60;
                }

                // A carried minute can push minutes to 60 here. For example, 1 h, 59 min, 60.5 s
                // becomes 60 min and 0.5 s, then 2 h and 0 min; with the 500 ms already taken from
                // the fraction, this gives 2:00:00.5.
                if (minutes >= 60) {
                    hours++;
                    minutes -= 60;
                }

                // Only hours are capped. For example, 24 h and 60 min carry to 25 h and 0 min,
                // then are cut back to 24 h, exactly one day.
                if (hours > 24) hours = 24.0;

                // TimeSpan turns 24 hours into one day with Hours 0, the case updateInterval shows
                // as 24.
                _interval = new TimeSpan(0, (int)hours, (int)minutes, (int)seconds, (int)milliseconds);

                //Convert back from hours, minutes, seconds, to summary time string and all
                //of the related consequences of that action
                updateInterval();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.numericUpDownIntervalHours = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownIntervalMinutes = new System.Windows.Forms.NumericUpDown();
            this.labelIntervalTimeSpan = new System.Windows.Forms.Label();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.labelMinutesMM = new System.Windows.Forms.Label();
            this.numericUpDownIntervalSeconds = new System.Windows.Forms.NumericUpDown();
            this.labelHours = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalSeconds)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDownIntervalHours
            // 
            this.numericUpDownIntervalHours.Location = new System.Drawing.Point(32, 3);
            this.numericUpDownIntervalHours.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.numericUpDownIntervalHours.Name = "numericUpDownIntervalHours";
            this.numericUpDownIntervalHours.Size = new System.Drawing.Size(37, 20);
            this.numericUpDownIntervalHours.TabIndex = 1;
            this.numericUpDownIntervalHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownIntervalHours.ValueChanged += new System.EventHandler(this.adjustValue);
            // 
            // numericUpDownIntervalMinutes
            // 
            this.numericUpDownIntervalMinutes.Location = new System.Drawing.Point(32, 26);
            this.numericUpDownIntervalMinutes.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownIntervalMinutes.Name = "numericUpDownIntervalMinutes";
            this.numericUpDownIntervalMinutes.Size = new System.Drawing.Size(37, 20);
            this.numericUpDownIntervalMinutes.TabIndex = 3;
            this.numericUpDownIntervalMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownIntervalMinutes.ValueChanged += new System.EventHandler(this.adjustValue);
            // 
            // labelIntervalTimeSpan
            // 
            this.labelIntervalTimeSpan.AutoSize = true;
            this.labelIntervalTimeSpan.Location = new System.Drawing.Point(6, 73);
            this.labelIntervalTimeSpan.Name = "labelIntervalTimeSpan";
            this.labelIntervalTimeSpan.Size = new System.Drawing.Size(76, 13);
            this.labelIntervalTimeSpan.TabIndex = 6;
            this.labelIntervalTimeSpan.Text = "HH:MM:SS.00";
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Location = new System.Drawing.Point(6, 51);
            this.labelSeconds.Name = "label5";
            this.labelSeconds.Size = new System.Drawing.Size(21, 13);
            this.labelSeconds.TabIndex = 4;
            this.labelSeconds.Text = "SS";
            // 
            // labelMinutesMM
            // 
            this.labelMinutesMM.AutoSize = true;
            this.labelMinutesMM.Location = new System.Drawing.Point(4, 28);
            this.labelMinutesMM.Name = "label6";
            this.labelMinutesMM.Size = new System.Drawing.Size(25, 13);
            this.labelMinutesMM.TabIndex = 2;
            this.labelMinutesMM.Text = "MM";
            // 
            // numericUpDownIntervalSeconds
            // 
            this.numericUpDownIntervalSeconds.DecimalPlaces = 2;
            this.numericUpDownIntervalSeconds.Location = new System.Drawing.Point(32, 49);
            this.numericUpDownIntervalSeconds.Maximum = new decimal(new int[] {
            6099,
            0,
            0,
            131072});
            this.numericUpDownIntervalSeconds.Name = "numericUpDownIntervalSeconds";
            this.numericUpDownIntervalSeconds.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownIntervalSeconds.TabIndex = 5;
            this.numericUpDownIntervalSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownIntervalSeconds.Value = new decimal(new int[] {
            60,
            0,
            0,
            65536});
            this.numericUpDownIntervalSeconds.ValueChanged += new System.EventHandler(this.adjustValue);
            // 
            // labelHours
            // 
            this.labelHours.AutoSize = true;
            this.labelHours.Location = new System.Drawing.Point(4, 5);
            this.labelHours.Name = "label7";
            this.labelHours.Size = new System.Drawing.Size(23, 13);
            this.labelHours.TabIndex = 0;
            this.labelHours.Text = "HH";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.numericUpDownIntervalMinutes);
            this.panel1.Controls.Add(this.labelHours);
            this.panel1.Controls.Add(this.labelIntervalTimeSpan);
            this.panel1.Controls.Add(this.numericUpDownIntervalSeconds);
            this.panel1.Controls.Add(this.labelSeconds);
            this.panel1.Controls.Add(this.numericUpDownIntervalHours);
            this.panel1.Controls.Add(this.labelMinutesMM);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(87, 91);
            this.panel1.TabIndex = 0;
            // 
            // TimePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "TimePicker";
            this.Size = new System.Drawing.Size(89, 93);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIntervalSeconds)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
