/*
 * A WinForms user control that shows a timelapse program's schedule and edits three dolly limits:
 * the step count limit, the step distance and the travel limit. Setting Project pulls in that
 * project's dolly settings, and Recalculate fills the start, end, step and duration labels and
 * stores the total step count. RefreshDollyStatus clamps the stored settings into the controls'
 * ranges, writes the clamped values back, and redraws the labels. Each edit handler saves the new
 * value, beeps if step count limit times step distance exceeds the travel limit, shrinks values
 * until it fits, marks the project changed and refreshes.
 */
using System;
using GBUtility;
using System.Windows.Forms;
using TalmeVio;
using PellaTo;

namespace TordeVex
{
    public class MX2DollySettingsPanel : UserControl
    {
        Project project;
        Options options;
        /// <summary>
        /// Total steps from the last Recalculate, padded or regular. It starts at 1, and the Set
        /// step count limit button copies it into the settings.
        /// </summary>
        long stepsTotal;
        /// <summary>
        /// Comes from the project, or is replaced directly through Settings. RefreshDollyStatus and
        /// every handler read and write it, so it must be non-null before any control is edited.
        /// </summary>
        MX2DollySettings dollySettings;

        /// <summary>
        /// Setting options does not refresh. The dolly labels keep showing zeros until a later
        /// refresh runs with project, settings and options all present.
        /// </summary>
        public Options Opts
        {
            get
            {
                return options;
            }
            set
            {
                options = value;
            }
        }

        #region Properties
        /// <summary>
        /// Replaces dollySettings with the project's own settings (null for a null project), so any
        /// value set earlier through Settings is dropped. Then it refreshes.
        /// </summary>
        public Project Project
        {
            get
            {
                return project;
            }
            set
            {
                project = value;
                if (project == null)
                    dollySettings = null;
                else
                {
                    dollySettings = project.Mx2DollySettings;
                }
                RefreshDollyStatus();
            }
        }
        public MX2DollySettings Settings
        {
            get
            {
                return dollySettings;
            }
            set
            {
                dollySettings = value;
                RefreshDollyStatus();
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// At this point project and options are still null, so the refresh only takes the branch
        /// that zeroes the labels.
        /// </summary>
        public MX2DollySettingsPanel()
        {
            InitializeComponent();

            initialized = true;

            stepsTotal = 1;

            RefreshDollyStatus();
        }
        #endregion

        /// <summary>
        /// Assigning a NumericUpDown a Value outside Minimum..Maximum throws, so values are clamped
        /// first. For example, with range 0.01..99.99, 120 becomes 99.99 and 0 becomes 0.01.
        /// </summary>
        decimal ConstrainedValue(NumericUpDown numeric, decimal value)
        {
            return Math.Max(Math.Min(value, numeric.Maximum), numeric.Minimum);
        }

        #region methods
        volatile static bool initialized = false;
        /// <summary>
        /// Static, so the flag is shared by every instance of this panel. While it is true, the
        /// ValueChanged handlers ignore the Value changes this refresh makes itself.
        /// </summary>
        volatile static bool inRefresh = false;
        public void RefreshDollyStatus()
        {
            inRefresh = true;
            if (project != null && dollySettings != null && options != null)
            {
                labelStepCount.Text = string.Format("Steps completed: {0}", project.Program.CompletedStepCount);
                labelDollyStepCount.Text = string.Format("Step count: {0}", options.dollyOpts.StepCount);
                // The stored limit is clamped into the control's range and written back, so the
                // settings match what is shown. For example, a stored 12000 becomes 9999.
                numericUpDownStepCountLimit.Value = ConstrainedValue(numericUpDownStepCountLimit, (decimal)dollySettings.StepCountLimit);
                dollySettings.StepCountLimit = (int)numericUpDownStepCountLimit.Value;

                // Shows the red warning once the dolly's step count has reached or passed the
                // limit.
                labelCountAtLimit.Visible = options.dollyOpts.StepCount >= project.Mx2DollySettings.StepCountLimit;

                // The step distance range comes from the dolly options, and it is set before the
                // stored distance is clamped into it.
                numericUpDownStepDistance.Maximum = (decimal)options.dollyOpts.MaximumStep;
                numericUpDownStepDistance.Minimum = (decimal)options.dollyOpts.MinimumStep;
                numericUpDownStepDistance.Value = ConstrainedValue(numericUpDownStepDistance, (decimal)dollySettings.StepDistance);
                dollySettings.StepDistance = (double)numericUpDownStepDistance.Value;
                if (options.dollyOpts.MetricUnits)
                    labelStepDistanceUnits.Text = "centimeters";
                else
                    labelStepDistanceUnits.Text = "inches";

                // Only the maximum comes from the options. The minimum stays at the designer's 10.
                numericUpDownTravelLimit.Maximum = (decimal)options.dollyOpts.MaximumTravel;
                numericUpDownTravelLimit.Value = ConstrainedValue(numericUpDownTravelLimit, (decimal)dollySettings.TravelLimit);
                dollySettings.TravelLimit = (double)numericUpDownTravelLimit.Value;
                if (options.dollyOpts.MetricUnits)
                    labelTravelLimitUnits.Text = "centimeters";
                else
                    labelTravelLimitUnits.Text = "inches";
                // Despite its name this holds a distance, not a count. For example, 40 steps at
                // 0.25 gives 10.00 done.
                double stepsCompleted =
                options.dollyOpts.StepCount * (double)numericUpDownStepDistance.Value;
                // The remaining distance is (limit - count) times the step distance. For example,
                // (100 - 40) × 0.25 = 15.00. It goes negative once the count passes the limit.
                double distanceRemaining = (project.Mx2DollySettings.StepCountLimit -
                options.dollyOpts.StepCount) * (double)numericUpDownStepDistance.Value;
                if (options.dollyOpts.MetricUnits)
                    labelTotalDistance.Text = string.Format("Total travel = {0:n2} cm, {1:n2} done, {2:n2} to go",
                        TotalProgramDistance(), stepsCompleted, distanceRemaining);
                else
                    labelTotalDistance.Text = string.Format("Total travel = {0:n2} inches, {1:n2} done, {2:n2} to go",
                        TotalProgramDistance(), stepsCompleted, distanceRemaining);
            }
            else
            {
                // Without a project, settings and options the numeric controls are left as they
                // are, and only the count labels and the warning are reset.
                labelStepCount.Text = string.Format("Steps completed: 0");
                labelDollyStepCount.Text = string.Format("Step count: 0");
                labelCountAtLimit.Visible = false;
            }
            inRefresh = false;
        }

        /// <summary>
        /// The start and end times are read through this panel's own Project property. The step
        /// totals come from the proj and opts arguments.
        /// </summary>
        public void Recalculate(Project proj, Options opts, TalmeVio.CameraShutter.AutoRamp ramper)
        {
            DateTime startDateTime = Project.Program.NextStartTime(opts.camLocationOpts.CurrentLocation, proj.timelapseTimer.IntervalTimeSpan);
            labelStart.Text = string.Format("Start: {0}", startDateTime.ToString("T"));

            DateTime endDateTime = Project.Program.NextEndTime(startDateTime, opts.camLocationOpts.CurrentLocation, proj.timelapseTimer.IntervalTimeSpan);
            labelEnd.Text = string.Format(" End: {0}", endDateTime.ToString("T"));

            long totalRegularSteps, totalPadFrameSteps;
            string regularStepCountStr, padFrameStepCountStr;
            proj.CalculateSteps(opts, proj.Program, proj.Ramper,
                out totalRegularSteps, out regularStepCountStr,
                out totalPadFrameSteps, out padFrameStepCountStr);

            // The static padFrames flag on MainWindow picks the padded step totals. For example,
            // 720 steps gives 24.00 sec at 30fps and 30.00 sec at 24fps.
            if (MainWindow.padFrames)
            {
                labelSteps.Text = string.Format("Total steps: {0}", padFrameStepCountStr);
                labelDuration.Text = string.Format("Duration: {0:n2} sec @30fps, {1:n2} sec @24fps",
                        totalPadFrameSteps / 30.0, totalPadFrameSteps / 24.0);
                stepsTotal = totalPadFrameSteps;
            }
            else
            {
                labelSteps.Text = string.Format("Total steps: {0}", regularStepCountStr);
                labelDuration.Text = string.Format("Duration: {0:n2} sec @30fps, {1:n2} sec @24fps",
                        totalRegularSteps / 30.0, totalRegularSteps / 24.0);
                stepsTotal = totalRegularSteps;
            }
            

            // Refreshes last so the dolly labels reflect the stepsTotal just stored.
            RefreshDollyStatus();
        }

        /// <summary>
        /// The planned travel is the step count limit times the step distance. For example, 400 ×
        /// 0.25 = 100.
        /// </summary>
        double TotalProgramDistance()
        {
            double stepsLimited = dollySettings.StepCountLimit;
            double distancePerStep = dollySettings.StepDistance;
            double totalDistance = distancePerStep * stepsLimited;
            return totalDistance;
        }
        #endregion

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Edits made by RefreshDollyStatus itself are skipped through inRefresh. Only user edits
        /// are saved and checked against the travel limit.
        /// </summary>
        private void numericUpDownStepCountLimit_ValueChanged(object sender, EventArgs e)
        {
            if (!inRefresh)
            {
                dollySettings.StepCountLimit = (int)numericUpDownStepCountLimit.Value;

                if (TotalProgramDistance() > dollySettings.TravelLimit)
                    System.Media.SystemSounds.Beep.Play();
                // Lowers the limit one step at a time until it fits. For example, with travel
                // limit 100 and step distance 0.3, a limit of 400 ends at 333 (99.9).
                while (TotalProgramDistance() > dollySettings.TravelLimit)
                {
                    dollySettings.StepCountLimit = dollySettings.StepCountLimit - 1;
                }

                // The refresh afterwards pushes the trimmed limit back into the control while
                // inRefresh suppresses this handler.
                project.changed = true;
                RefreshDollyStatus();
            }
        }

        private void buttonResetCount_Click(object sender, EventArgs e)
        {
            // The reset applies to the count stored in the options, and the refresh then hides the
            // at-limit warning.
            options.dollyOpts.StepCount = 0;
            RefreshDollyStatus();
        }

        private void numericUpDownStepDistance_ValueChanged(object sender, EventArgs e)
        {
            if (!inRefresh)
            {
                dollySettings.StepDistance = (double)numericUpDownStepDistance.Value;

                if (TotalProgramDistance() > dollySettings.TravelLimit)
                    System.Media.SystemSounds.Beep.Play();
                // The step distance shrinks by 0.01 per pass, but not below the control's minimum,
                // until the step count limit times the step distance is no more than the travel
                // limit. If the minimum is reached first, the step count limit is lowered instead.
                while (TotalProgramDistance() > dollySettings.TravelLimit &&
                    dollySettings.StepDistance > (double)numericUpDownStepDistance.Minimum)
                {
                    dollySettings.StepDistance = Math.Max(dollySettings.StepDistance - 0.01,
                        (double)numericUpDownStepDistance.Minimum);
                }
                // Reached only when the distance has hit its minimum. For example, with travel 10,
                // minimum 0.01 and limit 2000, the limit drops to 1000.
                while (TotalProgramDistance() > dollySettings.TravelLimit)
                {
                    dollySettings.StepCountLimit = dollySettings.StepCountLimit - 1;
                }

                project.changed = true;
                RefreshDollyStatus();
            }
        }

        /// <summary>
        /// Lowering the travel limit only trims the step count limit. The step distance is never
        /// changed here.
        /// </summary>
        private void numericUpDownTravelLimit_ValueChanged(object sender, EventArgs e)
        {
            if (!inRefresh)
            {
                dollySettings.TravelLimit = (double)numericUpDownTravelLimit.Value;

                if (TotalProgramDistance() > dollySettings.TravelLimit)
                    System.Media.SystemSounds.Beep.Play();
                while (TotalProgramDistance() > dollySettings.TravelLimit)
                {
                    dollySettings.StepCountLimit = dollySettings.StepCountLimit - 1;
                }

                project.changed = true;
                RefreshDollyStatus();
            }
        }

        /// <summary>
        /// Not guarded by inRefresh because it is a click, not a Value change. The program's total
        /// is trimmed to fit the travel limit, and the refresh then also clamps it to the control's
        /// maximum of 9999.
        /// </summary>
        private void buttonSetStepCountLimit_Click(object sender, EventArgs e)
        {
            dollySettings.StepCountLimit = (int)stepsTotal;
            if (TotalProgramDistance() > dollySettings.TravelLimit)
                System.Media.SystemSounds.Beep.Play();
            while (TotalProgramDistance() > dollySettings.TravelLimit)
            {
                dollySettings.StepCountLimit = dollySettings.StepCountLimit - 1;
            }

            project.changed = true;
            RefreshDollyStatus();
        }

        private void buttonStepDolly_Click(object sender, EventArgs e)
        {
            // Refreshes afterwards so the labels show any change Pulse made to the dolly step
            // count.
            options.dollyOpts.Pulse();
            RefreshDollyStatus();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout. The Values set here are only starting points: RefreshDollyStatus
        /// overwrites them and the ranges once a project and options are present.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonStepDolly = new System.Windows.Forms.Button();
            this.labelTotalDistance = new System.Windows.Forms.Label();
            this.labelStepDistanceUnits = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownStepDistance = new System.Windows.Forms.NumericUpDown();
            this.labelTravelLimitUnits = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownTravelLimit = new System.Windows.Forms.NumericUpDown();
            this.labelCountAtLimit = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonResetCount = new System.Windows.Forms.Button();
            this.numericUpDownStepCountLimit = new System.Windows.Forms.NumericUpDown();
            this.labelDollyStepCount = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonSetStepCountLimit = new System.Windows.Forms.Button();
            this.labelStepCount = new System.Windows.Forms.Label();
            this.labelDuration = new System.Windows.Forms.Label();
            this.labelSteps = new System.Windows.Forms.Label();
            this.labelEnd = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTravelLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepCountLimit)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(291, 270);
            this.panel1.TabIndex = 0;
            this.panel1.MouseEnter += new System.EventHandler(this.groupBox2_Enter);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonStepDolly);
            this.groupBox2.Controls.Add(this.labelTotalDistance);
            this.groupBox2.Controls.Add(this.labelStepDistanceUnits);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.numericUpDownStepDistance);
            this.groupBox2.Controls.Add(this.labelTravelLimitUnits);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.numericUpDownTravelLimit);
            this.groupBox2.Controls.Add(this.labelCountAtLimit);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.buttonResetCount);
            this.groupBox2.Controls.Add(this.numericUpDownStepCountLimit);
            this.groupBox2.Controls.Add(this.labelDollyStepCount);
            this.groupBox2.Location = new System.Drawing.Point(4, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(280, 136);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dolly";
            // 
            // buttonStepDolly
            // 
            this.buttonStepDolly.Location = new System.Drawing.Point(221, 102);
            this.buttonStepDolly.Name = "buttonStepDolly";
            this.buttonStepDolly.Size = new System.Drawing.Size(53, 23);
            this.buttonStepDolly.TabIndex = 12;
            this.buttonStepDolly.Text = "Step";
            this.buttonStepDolly.UseVisualStyleBackColor = true;
            this.buttonStepDolly.Click += new System.EventHandler(this.buttonStepDolly_Click);
            // 
            // labelTotalDistance
            // 
            this.labelTotalDistance.AutoSize = true;
            this.labelTotalDistance.Location = new System.Drawing.Point(6, 85);
            this.labelTotalDistance.Name = "labelTotalDistance";
            this.labelTotalDistance.Size = new System.Drawing.Size(60, 13);
            this.labelTotalDistance.TabIndex = 11;
            this.labelTotalDistance.Text = "Total travel";
            // 
            // labelStepDistanceUnits
            // 
            this.labelStepDistanceUnits.AutoSize = true;
            this.labelStepDistanceUnits.Location = new System.Drawing.Point(146, 63);
            this.labelStepDistanceUnits.Name = "labelStepDistanceUnits";
            this.labelStepDistanceUnits.Size = new System.Drawing.Size(38, 13);
            this.labelStepDistanceUnits.TabIndex = 10;
            this.labelStepDistanceUnits.Text = "inches";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Step distance";
            // 
            // numericUpDownStepDistance
            // 
            this.numericUpDownStepDistance.DecimalPlaces = 2;
            this.numericUpDownStepDistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownStepDistance.Location = new System.Drawing.Point(84, 61);
            this.numericUpDownStepDistance.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            131072});
            this.numericUpDownStepDistance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownStepDistance.Name = "numericUpDownStepDistance";
            this.numericUpDownStepDistance.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownStepDistance.TabIndex = 8;
            this.numericUpDownStepDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownStepDistance.Value = new decimal(new int[] {
            9999,
            0,
            0,
            131072});
            this.numericUpDownStepDistance.ValueChanged += new System.EventHandler(this.numericUpDownStepDistance_ValueChanged);
            // 
            // labelTravelLimitUnits
            // 
            this.labelTravelLimitUnits.AutoSize = true;
            this.labelTravelLimitUnits.Location = new System.Drawing.Point(146, 107);
            this.labelTravelLimitUnits.Name = "labelTravelLimitUnits";
            this.labelTravelLimitUnits.Size = new System.Drawing.Size(38, 13);
            this.labelTravelLimitUnits.TabIndex = 7;
            this.labelTravelLimitUnits.Text = "inches";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Travel limit";
            // 
            // numericUpDownTravelLimit
            // 
            this.numericUpDownTravelLimit.DecimalPlaces = 2;
            this.numericUpDownTravelLimit.Location = new System.Drawing.Point(78, 105);
            this.numericUpDownTravelLimit.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownTravelLimit.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownTravelLimit.Name = "numericUpDownTravelLimit";
            this.numericUpDownTravelLimit.Size = new System.Drawing.Size(62, 20);
            this.numericUpDownTravelLimit.TabIndex = 5;
            this.numericUpDownTravelLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownTravelLimit.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownTravelLimit.ValueChanged += new System.EventHandler(this.numericUpDownTravelLimit_ValueChanged);
            // 
            // labelCountAtLimit
            // 
            this.labelCountAtLimit.AutoSize = true;
            this.labelCountAtLimit.ForeColor = System.Drawing.Color.Red;
            this.labelCountAtLimit.Location = new System.Drawing.Point(146, 38);
            this.labelCountAtLimit.Name = "labelCountAtLimit";
            this.labelCountAtLimit.Size = new System.Drawing.Size(93, 13);
            this.labelCountAtLimit.TabIndex = 4;
            this.labelCountAtLimit.Text = "Dolly steps at limit!";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Step count limit";
            // 
            // buttonResetCount
            // 
            this.buttonResetCount.Location = new System.Drawing.Point(157, 12);
            this.buttonResetCount.Name = "buttonResetCount";
            this.buttonResetCount.Size = new System.Drawing.Size(117, 23);
            this.buttonResetCount.TabIndex = 2;
            this.buttonResetCount.Text = "Reset Count to Zero";
            this.buttonResetCount.UseVisualStyleBackColor = true;
            this.buttonResetCount.Click += new System.EventHandler(this.buttonResetCount_Click);
            // 
            // numericUpDownStepCountLimit
            // 
            this.numericUpDownStepCountLimit.Location = new System.Drawing.Point(91, 36);
            this.numericUpDownStepCountLimit.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownStepCountLimit.Name = "numericUpDownStepCountLimit";
            this.numericUpDownStepCountLimit.Size = new System.Drawing.Size(49, 20);
            this.numericUpDownStepCountLimit.TabIndex = 1;
            this.numericUpDownStepCountLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDownStepCountLimit.Value = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownStepCountLimit.ValueChanged += new System.EventHandler(this.numericUpDownStepCountLimit_ValueChanged);
            // 
            // labelDollyStepCount
            // 
            this.labelDollyStepCount.AutoSize = true;
            this.labelDollyStepCount.Location = new System.Drawing.Point(6, 17);
            this.labelDollyStepCount.Name = "labelStepCount";
            this.labelDollyStepCount.Size = new System.Drawing.Size(64, 13);
            this.labelDollyStepCount.TabIndex = 0;
            this.labelDollyStepCount.Text = "Steps count";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.buttonSetStepCountLimit);
            this.groupBox1.Controls.Add(this.labelStepCount);
            this.groupBox1.Controls.Add(this.labelDuration);
            this.groupBox1.Controls.Add(this.labelSteps);
            this.groupBox1.Controls.Add(this.labelEnd);
            this.groupBox1.Controls.Add(this.labelStart);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 90);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Program";
            // 
            // buttonSetStepCountLimit
            // 
            this.buttonSetStepCountLimit.Location = new System.Drawing.Point(166, 11);
            this.buttonSetStepCountLimit.Name = "buttonSetStepCountLimit";
            this.buttonSetStepCountLimit.Size = new System.Drawing.Size(108, 23);
            this.buttonSetStepCountLimit.TabIndex = 12;
            this.buttonSetStepCountLimit.Text = "Set step count limit";
            this.buttonSetStepCountLimit.UseVisualStyleBackColor = true;
            this.buttonSetStepCountLimit.Click += new System.EventHandler(this.buttonSetStepCountLimit_Click);
            // 
            // labelStepCount
            // 
            this.labelStepCount.AutoSize = true;
            this.labelStepCount.Location = new System.Drawing.Point(6, 68);
            this.labelStepCount.Name = "labelStep";
            this.labelStepCount.Size = new System.Drawing.Size(29, 13);
            this.labelStepCount.TabIndex = 4;
            this.labelStepCount.Text = "Step";
            // 
            // labelDuration
            // 
            this.labelDuration.AutoSize = true;
            this.labelDuration.Location = new System.Drawing.Point(6, 55);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(47, 13);
            this.labelDuration.TabIndex = 3;
            this.labelDuration.Text = "Duration";
            // 
            // labelSteps
            // 
            this.labelSteps.AutoSize = true;
            this.labelSteps.Location = new System.Drawing.Point(6, 42);
            this.labelSteps.Name = "labelSteps";
            this.labelSteps.Size = new System.Drawing.Size(59, 13);
            this.labelSteps.TabIndex = 2;
            this.labelSteps.Text = "Total steps";
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(6, 29);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(29, 13);
            this.labelEnd.TabIndex = 1;
            this.labelEnd.Text = "Stop";
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(6, 16);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(29, 13);
            this.labelStart.TabIndex = 0;
            this.labelStart.Text = "Start";
            // 
            // MX2DollySettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.Name = "MX2DollySettingsPanel";
            this.Size = new System.Drawing.Size(436, 307);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTravelLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStepCountLimit)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelSteps;
        private System.Windows.Forms.Label labelEnd;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonResetCount;
        private System.Windows.Forms.NumericUpDown numericUpDownStepCountLimit;
        private System.Windows.Forms.Label labelDollyStepCount;
        private System.Windows.Forms.Label labelStepCount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelCountAtLimit;
        private System.Windows.Forms.Label labelTravelLimitUnits;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownTravelLimit;
        private System.Windows.Forms.Label labelStepDistanceUnits;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownStepDistance;
        private System.Windows.Forms.Label labelTotalDistance;
        private System.Windows.Forms.Button buttonSetStepCountLimit;
        private System.Windows.Forms.Button buttonStepDolly;
    }
}
