/*
 * A WinForms panel that edits one ProgramSettings: how often a timelapse runs, when it starts and
 * ends, and the time offsets for each. The Settings setter pushes a settings object into the
 * controls while updatingSettings is raised. The getter reads the controls back into that object.
 * Every choice control, the step counter, the time pickers and the mouse entering the panel lead
 * to RefreshLabels. RefreshLabels re-reads the controls, computes the next start and end times and
 * the step counts, and enables only the sub-groups that fit the chosen modes. The fields opts and
 * project must be set before Settings is assigned, because RefreshLabels dereferences them without
 * checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace TordeVex
{
    public class ProgramSettingsPanel : UserControl
    {
        private GroupBox groupBoxFrequency;
        /// <summary>
        /// These four frequency buttons share groupBoxFrequency, so WinForms keeps at most one of
        /// them checked; radioButtonSpecificDates is created hidden and disabled.
        /// </summary>
        private RadioButton radioButtonSpecificDates;
        private RadioButton radioButtonDaysOfTheWeek;
        private RadioButton radioButtonEveryDay;
        private RadioButton radioButtonOnce;
        /// <summary>
        /// The day check boxes map to RunDaysOfWeek, index 0 for Sunday through index 6 for
        /// Saturday.
        /// </summary>
        private CheckBox checkBoxMonday;
        private CheckBox checkBoxTuesday;
        private CheckBox checkBoxWednesday;
        private CheckBox checkBoxThursday;
        private CheckBox checkBoxFriday;
        private CheckBox checkBoxSaturday;
        private CheckBox checkBoxSunday;
        private Panel panel1;
        private GroupBox groupBoxEnd;
        private RadioButton radioButtonEndAtElapsedTime;
        private RadioButton radioButtonEndAtRelativeTime;
        private GroupBox groupBoxStart;
        private RadioButton radioButtonAfterSunset;
        private RadioButton radioButtonBeforeSunset;
        /// <summary>
        /// The sunrise and sunset radio buttons sit in this nested group box, so they form an
        /// exclusive set apart from the Immediately, specific and relative start-mode buttons.
        /// </summary>
        private GroupBox groupBoxRelativeStartTime;
        private RadioButton radioButtonAtRelativeTime;
        private RadioButton radioButtonBeforeSunrise;
        private Timelapse.Ui.TimePicker timePickerRelativeTime;
        private RadioButton radioButtonAfterSunrise;
        private GroupBox groupBoxSpecificStartTime;
        private Timelapse.Ui.TimePicker timePickerSpecificTime;
        private Label labelNextStartTime;
        private GroupBox groupBoxEndElapsedTime;
        private Timelapse.Ui.TimePicker timePickerEndElapsedTime;
        private GroupBox groupBoxRelativeEndTime;
        private RadioButton radioButtonEndAfterSunset;
        private RadioButton radioButtonEndBeforeSunset;
        private RadioButton radioButtonEndAfterSunrise;
        private RadioButton radioButtonEndBeforeSunrise;
        private Timelapse.Ui.TimePicker timePickerRelativeEndTime;
        private GroupBox groupBoxSpecificEndTime;
        private Timelapse.Ui.TimePicker timePickerSpecificEndTime;
        private RadioButton radioButtonEndAtSpecificTime;
        private RadioButton radioButtonEndAtStep;
        private RadioButton radioButtonAtSpecificTime;
        /// <summary>
        /// Accepts values from 1 to 99999 and starts at 100.
        /// </summary>
        private NumericUpDown numericUpDownEndStepCount;
        private RadioButton radioButtonImmediately;
        private RadioButton radioButtonEndManually;
        private Label labelNextEndTime;
        /// <summary>
        /// labelEnd, labelStart and labelFrequency are created hidden, yet RefreshLabels still
        /// fills their text.
        /// </summary>
        private Label labelEnd;
        private Label labelStart;
        private Label labelFrequency;
        private Label labelSunriseSunset;
        private Label labelCurrentLocation;
        /// <summary>
        /// This check box has no change handler of its own, so toggling it refreshes nothing by
        /// itself; its state is read at the next refresh or Settings read.
        /// </summary>
        private CheckBox checkBoxWaitForCameraToEngage;
        /// <summary>
        /// Holds the object last assigned through Settings; getSettingsFromCtrlState overwrites its
        /// fields from the controls.
        /// </summary>
        private ProgramSettings programSettings;

        /// <summary>
        /// ramperSettings is only passed on to project.CalculateSteps; opts supplies the camera
        /// location, and project supplies the capture interval and the step counting.
        /// </summary>
        public RamperSettings ramperSettings = null;
        public PellaTo.Options opts = null;
        public Project project = null;

        /// <summary>
        /// components is disposed only on explicit disposal (disposing true); the base class
        /// handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree with layout suspended, so adding each child does not trigger its
        /// own relayout. BeginInit/EndInit on the step counter defers its range checks until
        /// Minimum, Maximum and Value are all set.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxFrequency = new System.Windows.Forms.GroupBox();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            this.radioButtonSpecificDates = new System.Windows.Forms.RadioButton();
            this.radioButtonDaysOfTheWeek = new System.Windows.Forms.RadioButton();
            this.radioButtonEveryDay = new System.Windows.Forms.RadioButton();
            this.radioButtonOnce = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelEnd = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.labelFrequency = new System.Windows.Forms.Label();
            this.labelSunriseSunset = new System.Windows.Forms.Label();
            this.labelCurrentLocation = new System.Windows.Forms.Label();
            this.groupBoxEnd = new System.Windows.Forms.GroupBox();
            this.labelNextEndTime = new System.Windows.Forms.Label();
            this.groupBoxEndElapsedTime = new System.Windows.Forms.GroupBox();
            this.timePickerEndElapsedTime = new Timelapse.Ui.TimePicker();
            this.groupBoxRelativeEndTime = new System.Windows.Forms.GroupBox();
            this.radioButtonEndAfterSunset = new System.Windows.Forms.RadioButton();
            this.radioButtonEndBeforeSunset = new System.Windows.Forms.RadioButton();
            this.radioButtonEndAfterSunrise = new System.Windows.Forms.RadioButton();
            this.radioButtonEndBeforeSunrise = new System.Windows.Forms.RadioButton();
            this.timePickerRelativeEndTime = new Timelapse.Ui.TimePicker();
            this.groupBoxSpecificEndTime = new System.Windows.Forms.GroupBox();
            this.timePickerSpecificEndTime = new Timelapse.Ui.TimePicker();
            this.radioButtonEndAtSpecificTime = new System.Windows.Forms.RadioButton();
            this.radioButtonEndAtRelativeTime = new System.Windows.Forms.RadioButton();
            this.numericUpDownEndStepCount = new System.Windows.Forms.NumericUpDown();
            this.radioButtonEndAtStep = new System.Windows.Forms.RadioButton();
            this.radioButtonEndManually = new System.Windows.Forms.RadioButton();
            this.radioButtonEndAtElapsedTime = new System.Windows.Forms.RadioButton();
            this.groupBoxStart = new System.Windows.Forms.GroupBox();
            this.checkBoxWaitForCameraToEngage = new System.Windows.Forms.CheckBox();
            this.labelNextStartTime = new System.Windows.Forms.Label();
            this.groupBoxRelativeStartTime = new System.Windows.Forms.GroupBox();
            this.radioButtonAfterSunset = new System.Windows.Forms.RadioButton();
            this.radioButtonBeforeSunset = new System.Windows.Forms.RadioButton();
            this.radioButtonAfterSunrise = new System.Windows.Forms.RadioButton();
            this.radioButtonBeforeSunrise = new System.Windows.Forms.RadioButton();
            this.radioButtonAtRelativeTime = new System.Windows.Forms.RadioButton();
            this.timePickerRelativeTime = new Timelapse.Ui.TimePicker();
            this.groupBoxSpecificStartTime = new System.Windows.Forms.GroupBox();
            this.timePickerSpecificTime = new Timelapse.Ui.TimePicker();
            this.radioButtonAtSpecificTime = new System.Windows.Forms.RadioButton();
            this.radioButtonImmediately = new System.Windows.Forms.RadioButton();
            this.groupBoxFrequency.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxEnd.SuspendLayout();
            this.groupBoxEndElapsedTime.SuspendLayout();
            this.groupBoxRelativeEndTime.SuspendLayout();
            this.groupBoxSpecificEndTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndStepCount)).BeginInit();
            this.groupBoxStart.SuspendLayout();
            this.groupBoxRelativeStartTime.SuspendLayout();
            this.groupBoxSpecificStartTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFrequency
            // 
            this.groupBoxFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxFrequency.Controls.Add(this.checkBoxMonday);
            this.groupBoxFrequency.Controls.Add(this.checkBoxTuesday);
            this.groupBoxFrequency.Controls.Add(this.checkBoxWednesday);
            this.groupBoxFrequency.Controls.Add(this.checkBoxThursday);
            this.groupBoxFrequency.Controls.Add(this.checkBoxFriday);
            this.groupBoxFrequency.Controls.Add(this.checkBoxSaturday);
            this.groupBoxFrequency.Controls.Add(this.checkBoxSunday);
            this.groupBoxFrequency.Controls.Add(this.radioButtonSpecificDates);
            this.groupBoxFrequency.Controls.Add(this.radioButtonDaysOfTheWeek);
            this.groupBoxFrequency.Controls.Add(this.radioButtonEveryDay);
            this.groupBoxFrequency.Controls.Add(this.radioButtonOnce);
            this.groupBoxFrequency.Location = new System.Drawing.Point(3, 3);
            this.groupBoxFrequency.Name = "groupBox1";
            this.groupBoxFrequency.Size = new System.Drawing.Size(547, 60);
            this.groupBoxFrequency.TabIndex = 0;
            this.groupBoxFrequency.TabStop = false;
            this.groupBoxFrequency.Text = "Frequency";
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.AutoSize = true;
            this.checkBoxMonday.Location = new System.Drawing.Point(241, 20);
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.Size = new System.Drawing.Size(35, 17);
            this.checkBoxMonday.TabIndex = 4;
            this.checkBoxMonday.Text = "M";
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            this.checkBoxMonday.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.AutoSize = true;
            this.checkBoxTuesday.Location = new System.Drawing.Point(280, 20);
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.Size = new System.Drawing.Size(33, 17);
            this.checkBoxTuesday.TabIndex = 5;
            this.checkBoxTuesday.Text = "T";
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            this.checkBoxTuesday.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.AutoSize = true;
            this.checkBoxWednesday.Location = new System.Drawing.Point(319, 20);
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.Size = new System.Drawing.Size(37, 17);
            this.checkBoxWednesday.TabIndex = 6;
            this.checkBoxWednesday.Text = "W";
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            this.checkBoxWednesday.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.AutoSize = true;
            this.checkBoxThursday.Location = new System.Drawing.Point(358, 20);
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.Size = new System.Drawing.Size(33, 17);
            this.checkBoxThursday.TabIndex = 7;
            this.checkBoxThursday.Text = "T";
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            this.checkBoxThursday.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.AutoSize = true;
            this.checkBoxFriday.Location = new System.Drawing.Point(397, 20);
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.Size = new System.Drawing.Size(32, 17);
            this.checkBoxFriday.TabIndex = 8;
            this.checkBoxFriday.Text = "F";
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            this.checkBoxFriday.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.AutoSize = true;
            this.checkBoxSaturday.Location = new System.Drawing.Point(436, 20);
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.Size = new System.Drawing.Size(33, 17);
            this.checkBoxSaturday.TabIndex = 9;
            this.checkBoxSaturday.Text = "S";
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            this.checkBoxSaturday.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.AutoSize = true;
            this.checkBoxSunday.Location = new System.Drawing.Point(202, 20);
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.Size = new System.Drawing.Size(33, 17);
            this.checkBoxSunday.TabIndex = 3;
            this.checkBoxSunday.Text = "S";
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            this.checkBoxSunday.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonSpecificDates
            // 
            this.radioButtonSpecificDates.AutoSize = true;
            this.radioButtonSpecificDates.Enabled = false;
            this.radioButtonSpecificDates.Location = new System.Drawing.Point(88, 36);
            this.radioButtonSpecificDates.Name = "radioButtonSpecificDates";
            this.radioButtonSpecificDates.Size = new System.Drawing.Size(92, 17);
            this.radioButtonSpecificDates.TabIndex = 10;
            this.radioButtonSpecificDates.TabStop = true;
            this.radioButtonSpecificDates.Text = "Specific dates";
            this.radioButtonSpecificDates.UseVisualStyleBackColor = true;
            this.radioButtonSpecificDates.Visible = false;
            this.radioButtonSpecificDates.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonDaysOfTheWeek
            // 
            this.radioButtonDaysOfTheWeek.AutoSize = true;
            this.radioButtonDaysOfTheWeek.Location = new System.Drawing.Point(88, 19);
            this.radioButtonDaysOfTheWeek.Name = "radioButtonDaysOfTheWeek";
            this.radioButtonDaysOfTheWeek.Size = new System.Drawing.Size(108, 17);
            this.radioButtonDaysOfTheWeek.TabIndex = 2;
            this.radioButtonDaysOfTheWeek.TabStop = true;
            this.radioButtonDaysOfTheWeek.Text = "Days of the week";
            this.radioButtonDaysOfTheWeek.UseVisualStyleBackColor = true;
            this.radioButtonDaysOfTheWeek.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonEveryDay
            // 
            this.radioButtonEveryDay.AutoSize = true;
            this.radioButtonEveryDay.Location = new System.Drawing.Point(6, 36);
            this.radioButtonEveryDay.Name = "radioButtonEveryDay";
            this.radioButtonEveryDay.Size = new System.Drawing.Size(72, 17);
            this.radioButtonEveryDay.TabIndex = 1;
            this.radioButtonEveryDay.TabStop = true;
            this.radioButtonEveryDay.Text = "Every day";
            this.radioButtonEveryDay.UseVisualStyleBackColor = true;
            this.radioButtonEveryDay.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonOnce
            // 
            this.radioButtonOnce.AutoSize = true;
            this.radioButtonOnce.Location = new System.Drawing.Point(6, 19);
            this.radioButtonOnce.Name = "radioButtonOnce";
            this.radioButtonOnce.Size = new System.Drawing.Size(51, 17);
            this.radioButtonOnce.TabIndex = 0;
            this.radioButtonOnce.TabStop = true;
            this.radioButtonOnce.Text = "Once";
            this.radioButtonOnce.UseVisualStyleBackColor = true;
            this.radioButtonOnce.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.labelEnd);
            this.panel1.Controls.Add(this.labelStart);
            this.panel1.Controls.Add(this.labelFrequency);
            this.panel1.Controls.Add(this.labelSunriseSunset);
            this.panel1.Controls.Add(this.labelCurrentLocation);
            this.panel1.Controls.Add(this.groupBoxEnd);
            this.panel1.Controls.Add(this.groupBoxStart);
            this.panel1.Controls.Add(this.groupBoxFrequency);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(563, 567);
            this.panel1.TabIndex = 1;
            this.panel1.MouseEnter += new System.EventHandler(this.onMouseEnter);
            // 
            // labelEnd
            // 
            this.labelEnd.AutoSize = true;
            this.labelEnd.Location = new System.Drawing.Point(7, 436);
            this.labelEnd.Name = "labelEnd";
            this.labelEnd.Size = new System.Drawing.Size(26, 13);
            this.labelEnd.TabIndex = 7;
            this.labelEnd.Text = "End";
            this.labelEnd.Visible = false;
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(7, 423);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(29, 13);
            this.labelStart.TabIndex = 6;
            this.labelStart.Text = "Start";
            this.labelStart.Visible = false;
            // 
            // labelFrequency
            // 
            this.labelFrequency.AutoSize = true;
            this.labelFrequency.Location = new System.Drawing.Point(6, 410);
            this.labelFrequency.Name = "labelFrequency";
            this.labelFrequency.Size = new System.Drawing.Size(57, 13);
            this.labelFrequency.TabIndex = 5;
            this.labelFrequency.Text = "Frequency";
            this.labelFrequency.Visible = false;
            // 
            // labelSunriseSunset
            // 
            this.labelSunriseSunset.AutoSize = true;
            this.labelSunriseSunset.Location = new System.Drawing.Point(6, 397);
            this.labelSunriseSunset.Name = "labelSunriseSunset";
            this.labelSunriseSunset.Size = new System.Drawing.Size(80, 13);
            this.labelSunriseSunset.TabIndex = 4;
            this.labelSunriseSunset.Text = "Sunrise/Sunset";
            // 
            // labelCurrentLocation
            // 
            this.labelCurrentLocation.AutoSize = true;
            this.labelCurrentLocation.Location = new System.Drawing.Point(6, 384);
            this.labelCurrentLocation.Name = "labelCurrentLocation";
            this.labelCurrentLocation.Size = new System.Drawing.Size(81, 13);
            this.labelCurrentLocation.TabIndex = 3;
            this.labelCurrentLocation.Text = "Current location";
            // 
            // groupBoxEnd
            // 
            this.groupBoxEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEnd.Controls.Add(this.labelNextEndTime);
            this.groupBoxEnd.Controls.Add(this.groupBoxEndElapsedTime);
            this.groupBoxEnd.Controls.Add(this.groupBoxRelativeEndTime);
            this.groupBoxEnd.Controls.Add(this.groupBoxSpecificEndTime);
            this.groupBoxEnd.Controls.Add(this.radioButtonEndAtRelativeTime);
            this.groupBoxEnd.Controls.Add(this.radioButtonEndAtSpecificTime);
            this.groupBoxEnd.Controls.Add(this.radioButtonEndAtElapsedTime);
            this.groupBoxEnd.Controls.Add(this.numericUpDownEndStepCount);
            this.groupBoxEnd.Controls.Add(this.radioButtonEndAtStep);
            this.groupBoxEnd.Controls.Add(this.radioButtonEndManually);
            this.groupBoxEnd.Location = new System.Drawing.Point(4, 230);
            this.groupBoxEnd.Name = "groupBoxEnd";
            this.groupBoxEnd.Size = new System.Drawing.Size(546, 151);
            this.groupBoxEnd.TabIndex = 2;
            this.groupBoxEnd.TabStop = false;
            this.groupBoxEnd.Text = "End";
            // 
            // labelNextEndTime
            // 
            this.labelNextEndTime.AutoSize = true;
            this.labelNextEndTime.Location = new System.Drawing.Point(9, 132);
            this.labelNextEndTime.Name = "labelNextEndTime";
            this.labelNextEndTime.Size = new System.Drawing.Size(72, 13);
            this.labelNextEndTime.TabIndex = 9;
            this.labelNextEndTime.Text = "Next end time";
            // 
            // groupBoxEndElapsedTime
            // 
            this.groupBoxEndElapsedTime.Controls.Add(this.timePickerEndElapsedTime);
            this.groupBoxEndElapsedTime.Location = new System.Drawing.Point(436, 10);
            this.groupBoxEndElapsedTime.Name = "groupBoxEndElapsedTime";
            this.groupBoxEndElapsedTime.Size = new System.Drawing.Size(106, 117);
            this.groupBoxEndElapsedTime.TabIndex = 8;
            this.groupBoxEndElapsedTime.TabStop = false;
            this.groupBoxEndElapsedTime.Text = "End elapsed time";
            // 
            // timePickerEndElapsedTime
            // 
            this.timePickerEndElapsedTime.Interval = System.TimeSpan.Parse("00:00:00");
            this.timePickerEndElapsedTime.Location = new System.Drawing.Point(6, 14);
            this.timePickerEndElapsedTime.Name = "timePickerEndElapsedTime";
            this.timePickerEndElapsedTime.Size = new System.Drawing.Size(94, 93);
            this.timePickerEndElapsedTime.TabIndex = 0;
            // 
            // groupBoxRelativeEndTime
            // 
            this.groupBoxRelativeEndTime.Controls.Add(this.radioButtonEndAfterSunset);
            this.groupBoxRelativeEndTime.Controls.Add(this.radioButtonEndBeforeSunset);
            this.groupBoxRelativeEndTime.Controls.Add(this.radioButtonEndAfterSunrise);
            this.groupBoxRelativeEndTime.Controls.Add(this.radioButtonEndBeforeSunrise);
            this.groupBoxRelativeEndTime.Controls.Add(this.timePickerRelativeEndTime);
            this.groupBoxRelativeEndTime.Location = new System.Drawing.Point(233, 10);
            this.groupBoxRelativeEndTime.Name = "groupBoxRelativeEndTime";
            this.groupBoxRelativeEndTime.Size = new System.Drawing.Size(197, 117);
            this.groupBoxRelativeEndTime.TabIndex = 7;
            this.groupBoxRelativeEndTime.TabStop = false;
            this.groupBoxRelativeEndTime.Text = "Relative end time";
            // 
            // radioButtonEndAfterSunset
            // 
            this.radioButtonEndAfterSunset.AutoSize = true;
            this.radioButtonEndAfterSunset.Location = new System.Drawing.Point(97, 79);
            this.radioButtonEndAfterSunset.Name = "radioButtonEndAfterSunset";
            this.radioButtonEndAfterSunset.Size = new System.Drawing.Size(81, 17);
            this.radioButtonEndAfterSunset.TabIndex = 4;
            this.radioButtonEndAfterSunset.TabStop = true;
            this.radioButtonEndAfterSunset.Text = "After sunset";
            this.radioButtonEndAfterSunset.UseVisualStyleBackColor = true;
            this.radioButtonEndAfterSunset.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonEndBeforeSunset
            // 
            this.radioButtonEndBeforeSunset.AutoSize = true;
            this.radioButtonEndBeforeSunset.Location = new System.Drawing.Point(97, 58);
            this.radioButtonEndBeforeSunset.Name = "radioButtonEndBeforeSunset";
            this.radioButtonEndBeforeSunset.Size = new System.Drawing.Size(90, 17);
            this.radioButtonEndBeforeSunset.TabIndex = 3;
            this.radioButtonEndBeforeSunset.TabStop = true;
            this.radioButtonEndBeforeSunset.Text = "Before sunset";
            this.radioButtonEndBeforeSunset.UseVisualStyleBackColor = true;
            this.radioButtonEndBeforeSunset.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonEndAfterSunrise
            // 
            this.radioButtonEndAfterSunrise.AutoSize = true;
            this.radioButtonEndAfterSunrise.Location = new System.Drawing.Point(97, 37);
            this.radioButtonEndAfterSunrise.Name = "radioButtonEndAfterSunrise";
            this.radioButtonEndAfterSunrise.Size = new System.Drawing.Size(83, 17);
            this.radioButtonEndAfterSunrise.TabIndex = 2;
            this.radioButtonEndAfterSunrise.TabStop = true;
            this.radioButtonEndAfterSunrise.Text = "After sunrise";
            this.radioButtonEndAfterSunrise.UseVisualStyleBackColor = true;
            this.radioButtonEndAfterSunrise.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonEndBeforeSunrise
            // 
            this.radioButtonEndBeforeSunrise.AutoSize = true;
            this.radioButtonEndBeforeSunrise.Location = new System.Drawing.Point(97, 17);
            this.radioButtonEndBeforeSunrise.Name = "radioButtonEndBeforeSunrise";
            this.radioButtonEndBeforeSunrise.Size = new System.Drawing.Size(92, 17);
            this.radioButtonEndBeforeSunrise.TabIndex = 1;
            this.radioButtonEndBeforeSunrise.TabStop = true;
            this.radioButtonEndBeforeSunrise.Text = "Before sunrise";
            this.radioButtonEndBeforeSunrise.UseVisualStyleBackColor = true;
            this.radioButtonEndBeforeSunrise.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // timePickerRelativeEndTime
            // 
            this.timePickerRelativeEndTime.Interval = System.TimeSpan.Parse("00:00:00");
            this.timePickerRelativeEndTime.Location = new System.Drawing.Point(5, 14);
            this.timePickerRelativeEndTime.Name = "timePickerRelativeEndTime";
            this.timePickerRelativeEndTime.Size = new System.Drawing.Size(86, 103);
            this.timePickerRelativeEndTime.TabIndex = 0;
            // 
            // groupBoxSpecificEndTime
            // 
            this.groupBoxSpecificEndTime.Controls.Add(this.timePickerSpecificEndTime);
            this.groupBoxSpecificEndTime.Location = new System.Drawing.Point(121, 10);
            this.groupBoxSpecificEndTime.Name = "groupBoxSpecificEndTime";
            this.groupBoxSpecificEndTime.Size = new System.Drawing.Size(103, 117);
            this.groupBoxSpecificEndTime.TabIndex = 6;
            this.groupBoxSpecificEndTime.TabStop = false;
            this.groupBoxSpecificEndTime.Text = "Specific end time";
            // 
            // timePickerSpecificEndTime
            // 
            this.timePickerSpecificEndTime.Interval = System.TimeSpan.Parse("00:00:00");
            this.timePickerSpecificEndTime.Location = new System.Drawing.Point(5, 14);
            this.timePickerSpecificEndTime.Name = "timePickerSpecificEndTime";
            this.timePickerSpecificEndTime.Size = new System.Drawing.Size(86, 93);
            this.timePickerSpecificEndTime.TabIndex = 0;
            // 
            // radioButtonEndAtSpecificTime
            // 
            this.radioButtonEndAtSpecificTime.AutoSize = true;
            this.radioButtonEndAtSpecificTime.Location = new System.Drawing.Point(5, 40);
            this.radioButtonEndAtSpecificTime.Name = "radioButtonEndAtSpecificTime";
            this.radioButtonEndAtSpecificTime.Size = new System.Drawing.Size(96, 17);
            this.radioButtonEndAtSpecificTime.TabIndex = 1;
            this.radioButtonEndAtSpecificTime.TabStop = true;
            this.radioButtonEndAtSpecificTime.Text = "At specific time";
            this.radioButtonEndAtSpecificTime.UseVisualStyleBackColor = true;
            this.radioButtonEndAtSpecificTime.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonEndAtRelativeTime
            // 
            this.radioButtonEndAtRelativeTime.AutoSize = true;
            this.radioButtonEndAtRelativeTime.Location = new System.Drawing.Point(6, 60);
            this.radioButtonEndAtRelativeTime.Name = "radioButtonEndAtRelativeTime";
            this.radioButtonEndAtRelativeTime.Size = new System.Drawing.Size(94, 17);
            this.radioButtonEndAtRelativeTime.TabIndex = 2;
            this.radioButtonEndAtRelativeTime.TabStop = true;
            this.radioButtonEndAtRelativeTime.Text = "At relative time";
            this.radioButtonEndAtRelativeTime.UseVisualStyleBackColor = true;
            this.radioButtonEndAtRelativeTime.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonEndAtElapsedTime
            // 
            this.radioButtonEndAtElapsedTime.AutoSize = true;
            this.radioButtonEndAtElapsedTime.Location = new System.Drawing.Point(6, 80);
            this.radioButtonEndAtElapsedTime.Name = "radioButtonEndAtElapsedTime";
            this.radioButtonEndAtElapsedTime.Size = new System.Drawing.Size(97, 17);
            this.radioButtonEndAtElapsedTime.TabIndex = 3;
            this.radioButtonEndAtElapsedTime.TabStop = true;
            this.radioButtonEndAtElapsedTime.Text = "At elapsed time";
            this.radioButtonEndAtElapsedTime.UseVisualStyleBackColor = true;
            this.radioButtonEndAtElapsedTime.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // numericUpDownEndStepCount
            // 
            this.numericUpDownEndStepCount.Location = new System.Drawing.Point(63, 100);
            this.numericUpDownEndStepCount.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericUpDownEndStepCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownEndStepCount.Name = "numericUpDownEndStepCount";
            this.numericUpDownEndStepCount.Size = new System.Drawing.Size(52, 20);
            this.numericUpDownEndStepCount.TabIndex = 5;
            this.numericUpDownEndStepCount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownEndStepCount.ValueChanged += new System.EventHandler(this.onSettingChanged);
            this.numericUpDownEndStepCount.Click += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonEndAtStep
            // 
            this.radioButtonEndAtStep.AutoSize = true;
            this.radioButtonEndAtStep.Location = new System.Drawing.Point(6, 100);
            this.radioButtonEndAtStep.Name = "radioButtonEndAtStep";
            this.radioButtonEndAtStep.Size = new System.Drawing.Size(61, 17);
            this.radioButtonEndAtStep.TabIndex = 4;
            this.radioButtonEndAtStep.TabStop = true;
            this.radioButtonEndAtStep.Text = "At step ";
            this.radioButtonEndAtStep.UseVisualStyleBackColor = true;
            this.radioButtonEndAtStep.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonEndManually
            // 
            this.radioButtonEndManually.AutoSize = true;
            this.radioButtonEndManually.Location = new System.Drawing.Point(6, 20);
            this.radioButtonEndManually.Name = "radioButtonEndManually";
            this.radioButtonEndManually.Size = new System.Drawing.Size(67, 17);
            this.radioButtonEndManually.TabIndex = 0;
            this.radioButtonEndManually.TabStop = true;
            this.radioButtonEndManually.Text = "Manually";
            this.radioButtonEndManually.UseVisualStyleBackColor = true;
            this.radioButtonEndManually.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // groupBoxStart
            // 
            this.groupBoxStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxStart.Controls.Add(this.checkBoxWaitForCameraToEngage);
            this.groupBoxStart.Controls.Add(this.labelNextStartTime);
            this.groupBoxStart.Controls.Add(this.groupBoxRelativeStartTime);
            this.groupBoxStart.Controls.Add(this.radioButtonAtRelativeTime);
            this.groupBoxStart.Controls.Add(this.groupBoxSpecificStartTime);
            this.groupBoxStart.Controls.Add(this.radioButtonAtSpecificTime);
            this.groupBoxStart.Controls.Add(this.radioButtonImmediately);
            this.groupBoxStart.Location = new System.Drawing.Point(4, 69);
            this.groupBoxStart.Name = "groupBoxStart";
            this.groupBoxStart.Size = new System.Drawing.Size(546, 155);
            this.groupBoxStart.TabIndex = 1;
            this.groupBoxStart.TabStop = false;
            this.groupBoxStart.Text = "Start";
            // 
            // checkBoxWaitForCameraToEngage
            // 
            this.checkBoxWaitForCameraToEngage.AutoSize = true;
            this.checkBoxWaitForCameraToEngage.Location = new System.Drawing.Point(7, 88);
            this.checkBoxWaitForCameraToEngage.Name = "checkBoxWaitForCameraToEngage";
            this.checkBoxWaitForCameraToEngage.Size = new System.Drawing.Size(113, 17);
            this.checkBoxWaitForCameraToEngage.TabIndex = 3;
            this.checkBoxWaitForCameraToEngage.Text = "And cam engaged";
            this.checkBoxWaitForCameraToEngage.UseVisualStyleBackColor = true;
            // 
            // labelNextStartTime
            // 
            this.labelNextStartTime.AutoSize = true;
            this.labelNextStartTime.Location = new System.Drawing.Point(7, 139);
            this.labelNextStartTime.Name = "labelNextStartTime";
            this.labelNextStartTime.Size = new System.Drawing.Size(74, 13);
            this.labelNextStartTime.TabIndex = 6;
            this.labelNextStartTime.Text = "Next start time";
            // 
            // groupBoxRelativeStartTime
            // 
            this.groupBoxRelativeStartTime.Controls.Add(this.radioButtonAfterSunset);
            this.groupBoxRelativeStartTime.Controls.Add(this.radioButtonBeforeSunset);
            this.groupBoxRelativeStartTime.Controls.Add(this.radioButtonAfterSunrise);
            this.groupBoxRelativeStartTime.Controls.Add(this.radioButtonBeforeSunrise);
            this.groupBoxRelativeStartTime.Controls.Add(this.timePickerRelativeTime);
            this.groupBoxRelativeStartTime.Location = new System.Drawing.Point(233, 11);
            this.groupBoxRelativeStartTime.Name = "groupBoxRelativeStartTime";
            this.groupBoxRelativeStartTime.Size = new System.Drawing.Size(197, 118);
            this.groupBoxRelativeStartTime.TabIndex = 5;
            this.groupBoxRelativeStartTime.TabStop = false;
            this.groupBoxRelativeStartTime.Text = "Relative start time";
            // 
            // radioButtonAfterSunset
            // 
            this.radioButtonAfterSunset.AutoSize = true;
            this.radioButtonAfterSunset.Location = new System.Drawing.Point(99, 77);
            this.radioButtonAfterSunset.Name = "radioButtonAfterSunset";
            this.radioButtonAfterSunset.Size = new System.Drawing.Size(81, 17);
            this.radioButtonAfterSunset.TabIndex = 4;
            this.radioButtonAfterSunset.TabStop = true;
            this.radioButtonAfterSunset.Text = "After sunset";
            this.radioButtonAfterSunset.UseVisualStyleBackColor = true;
            this.radioButtonAfterSunset.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonBeforeSunset
            // 
            this.radioButtonBeforeSunset.AutoSize = true;
            this.radioButtonBeforeSunset.Location = new System.Drawing.Point(99, 56);
            this.radioButtonBeforeSunset.Name = "radioButtonBeforeSunset";
            this.radioButtonBeforeSunset.Size = new System.Drawing.Size(90, 17);
            this.radioButtonBeforeSunset.TabIndex = 3;
            this.radioButtonBeforeSunset.TabStop = true;
            this.radioButtonBeforeSunset.Text = "Before sunset";
            this.radioButtonBeforeSunset.UseVisualStyleBackColor = true;
            this.radioButtonBeforeSunset.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonAfterSunrise
            // 
            this.radioButtonAfterSunrise.AutoSize = true;
            this.radioButtonAfterSunrise.Location = new System.Drawing.Point(99, 35);
            this.radioButtonAfterSunrise.Name = "radioButtonAfterSunrise";
            this.radioButtonAfterSunrise.Size = new System.Drawing.Size(83, 17);
            this.radioButtonAfterSunrise.TabIndex = 2;
            this.radioButtonAfterSunrise.TabStop = true;
            this.radioButtonAfterSunrise.Text = "After sunrise";
            this.radioButtonAfterSunrise.UseVisualStyleBackColor = true;
            this.radioButtonAfterSunrise.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonBeforeSunrise
            // 
            this.radioButtonBeforeSunrise.AutoSize = true;
            this.radioButtonBeforeSunrise.Location = new System.Drawing.Point(99, 15);
            this.radioButtonBeforeSunrise.Name = "radioButtonBeforeSunrise";
            this.radioButtonBeforeSunrise.Size = new System.Drawing.Size(92, 17);
            this.radioButtonBeforeSunrise.TabIndex = 1;
            this.radioButtonBeforeSunrise.TabStop = true;
            this.radioButtonBeforeSunrise.Text = "Before sunrise";
            this.radioButtonBeforeSunrise.UseVisualStyleBackColor = true;
            this.radioButtonBeforeSunrise.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonAtRelativeTime
            // 
            this.radioButtonAtRelativeTime.AutoSize = true;
            this.radioButtonAtRelativeTime.Location = new System.Drawing.Point(6, 65);
            this.radioButtonAtRelativeTime.Name = "radioButtonAtRelativeTime";
            this.radioButtonAtRelativeTime.Size = new System.Drawing.Size(94, 17);
            this.radioButtonAtRelativeTime.TabIndex = 2;
            this.radioButtonAtRelativeTime.TabStop = true;
            this.radioButtonAtRelativeTime.Text = "At relative time";
            this.radioButtonAtRelativeTime.UseVisualStyleBackColor = true;
            this.radioButtonAtRelativeTime.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // timePickerRelativeTime
            // 
            this.timePickerRelativeTime.Interval = System.TimeSpan.Parse("00:00:00");
            this.timePickerRelativeTime.Location = new System.Drawing.Point(6, 12);
            this.timePickerRelativeTime.Name = "timePickerRelativeTime";
            this.timePickerRelativeTime.Size = new System.Drawing.Size(97, 95);
            this.timePickerRelativeTime.TabIndex = 0;
            // 
            // groupBoxSpecificStartTime
            // 
            this.groupBoxSpecificStartTime.Controls.Add(this.timePickerSpecificTime);
            this.groupBoxSpecificStartTime.Location = new System.Drawing.Point(121, 11);
            this.groupBoxSpecificStartTime.Name = "groupBoxSpecificStartTime";
            this.groupBoxSpecificStartTime.Size = new System.Drawing.Size(106, 119);
            this.groupBoxSpecificStartTime.TabIndex = 4;
            this.groupBoxSpecificStartTime.TabStop = false;
            this.groupBoxSpecificStartTime.Text = "Specific start time";
            // 
            // timePickerSpecificTime
            // 
            this.timePickerSpecificTime.Interval = System.TimeSpan.Parse("00:00:00");
            this.timePickerSpecificTime.Location = new System.Drawing.Point(6, 13);
            this.timePickerSpecificTime.Name = "timePickerSpecificTime";
            this.timePickerSpecificTime.Size = new System.Drawing.Size(97, 94);
            this.timePickerSpecificTime.TabIndex = 0;
            // 
            // radioButtonAtSpecificTime
            // 
            this.radioButtonAtSpecificTime.AutoSize = true;
            this.radioButtonAtSpecificTime.Location = new System.Drawing.Point(6, 42);
            this.radioButtonAtSpecificTime.Name = "radioButtonAtSpecificTime";
            this.radioButtonAtSpecificTime.Size = new System.Drawing.Size(96, 17);
            this.radioButtonAtSpecificTime.TabIndex = 1;
            this.radioButtonAtSpecificTime.TabStop = true;
            this.radioButtonAtSpecificTime.Text = "At specific time";
            this.radioButtonAtSpecificTime.UseVisualStyleBackColor = true;
            this.radioButtonAtSpecificTime.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // radioButtonImmediately
            // 
            this.radioButtonImmediately.AutoSize = true;
            this.radioButtonImmediately.Location = new System.Drawing.Point(6, 19);
            this.radioButtonImmediately.Name = "radioButtonImmediately";
            this.radioButtonImmediately.Size = new System.Drawing.Size(80, 17);
            this.radioButtonImmediately.TabIndex = 0;
            this.radioButtonImmediately.TabStop = true;
            this.radioButtonImmediately.Text = "Immediately";
            this.radioButtonImmediately.UseVisualStyleBackColor = true;
            this.radioButtonImmediately.CheckedChanged += new System.EventHandler(this.onSettingChanged);
            // 
            // ProgramSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ProgramSettingsPanel";
            this.Size = new System.Drawing.Size(563, 567);
            this.groupBoxFrequency.ResumeLayout(false);
            this.groupBoxFrequency.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxEnd.ResumeLayout(false);
            this.groupBoxEnd.PerformLayout();
            this.groupBoxEndElapsedTime.ResumeLayout(false);
            this.groupBoxRelativeEndTime.ResumeLayout(false);
            this.groupBoxRelativeEndTime.PerformLayout();
            this.groupBoxSpecificEndTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEndStepCount)).EndInit();
            this.groupBoxStart.ResumeLayout(false);
            this.groupBoxStart.PerformLayout();
            this.groupBoxRelativeStartTime.ResumeLayout(false);
            this.groupBoxRelativeStartTime.PerformLayout();
            this.groupBoxSpecificStartTime.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Refreshing when the pointer enters the panel recomputes the sunrise, sunset and
        /// next-time labels against the current clock; it is skipped while Settings is being
        /// applied.
        /// </summary>
        void onMouseEnter(object sender, EventArgs e)
        {
            if (!updatingSettings)
                RefreshLabels();
        }

        /// <summary>
        /// If no radio button in a group is checked, the matching property keeps its previous
        /// value. The day flags, time pickers and step count are copied whatever mode is chosen.
        /// </summary>
        private void getSettingsFromCtrlState()
        {
            // getSettingsFromCtrlState gets the current state of all controls and sets 
            // the program settings to match.

            if( radioButtonOnce.Checked )
                programSettings.RunFrequency = ProgramSettings.RunHowOften.Once;
            else if( radioButtonEveryDay.Checked)
                programSettings.RunFrequency = ProgramSettings.RunHowOften.EveryDay;
            else if (radioButtonDaysOfTheWeek.Checked)
                programSettings.RunFrequency = ProgramSettings.RunHowOften.DaysOfTheWeek;
            else if (radioButtonSpecificDates.Checked)
                programSettings.RunFrequency = ProgramSettings.RunHowOften.SpecificDates;

            // Same Sunday-first order as System.DayOfWeek, so element 0 is Sunday.
            programSettings.RunDaysOfWeek[0] = checkBoxSunday.Checked;
            programSettings.RunDaysOfWeek[1] = checkBoxMonday.Checked;
            programSettings.RunDaysOfWeek[2] = checkBoxTuesday.Checked;
            programSettings.RunDaysOfWeek[3] = checkBoxWednesday.Checked;
            programSettings.RunDaysOfWeek[4] = checkBoxThursday.Checked;
            programSettings.RunDaysOfWeek[5] = checkBoxFriday.Checked;
            programSettings.RunDaysOfWeek[6] = checkBoxSaturday.Checked;

            if (radioButtonImmediately.Checked)
                programSettings.StartCondition = TordeVex.ProgramSettings.RunWhen.Immediately;

            else if (radioButtonAtSpecificTime.Checked)
                programSettings.StartCondition = TordeVex.ProgramSettings.RunWhen.AtSpecificTime;

            else if (radioButtonAtRelativeTime.Checked)
                programSettings.StartCondition = TordeVex.ProgramSettings.RunWhen.AtRelativeTime;

            // The offset is stored even when the start mode is not relative, so switching back to
            // "At relative time" keeps the earlier choice.
            if (radioButtonBeforeSunrise.Checked)
                programSettings.StartOffset = TordeVex.ProgramSettings.RelativeOffset.BeforeSunrise;

            else if (radioButtonAfterSunrise.Checked)
                programSettings.StartOffset = TordeVex.ProgramSettings.RelativeOffset.AfterSunrise;

            else if (radioButtonBeforeSunset.Checked)
                programSettings.StartOffset = TordeVex.ProgramSettings.RelativeOffset.BeforeSunset;

            else if (radioButtonAfterSunset.Checked)
                programSettings.StartOffset = TordeVex.ProgramSettings.RelativeOffset.AfterSunset;

            // Picker values are copied even when their group box is disabled, so values set for an
            // unselected mode survive round trips.
            programSettings.waitForCameraToEngage = checkBoxWaitForCameraToEngage.Checked;
            programSettings.startTimeOfDay = timePickerSpecificTime.Interval;
            programSettings.startTimeOffset = timePickerRelativeTime.Interval;

            if (radioButtonEndManually.Checked)
                programSettings.EndCondition = ProgramSettings.EndWhen.Manually;

            else if (radioButtonEndAtStep.Checked)
                programSettings.EndCondition = ProgramSettings.EndWhen.AtStep;

            else if (radioButtonEndAtSpecificTime.Checked)
                programSettings.EndCondition = TordeVex.ProgramSettings.EndWhen.AtSpecificTime;

            else if (radioButtonEndAtElapsedTime.Checked)
                programSettings.EndCondition = TordeVex.ProgramSettings.EndWhen.AtElapsedTime;

            else if (radioButtonEndAtRelativeTime.Checked)
                programSettings.EndCondition = TordeVex.ProgramSettings.EndWhen.AtRelativeTime;

            // Same pattern as the start offset, using the end-side radio buttons inside
            // groupBoxRelativeEndTime.
            if (radioButtonEndBeforeSunrise.Checked)
                programSettings.EndOffset = TordeVex.ProgramSettings.RelativeOffset.BeforeSunrise;

            else if (radioButtonEndAfterSunrise.Checked)
                programSettings.EndOffset = TordeVex.ProgramSettings.RelativeOffset.AfterSunrise;

            else if (radioButtonEndBeforeSunset.Checked)
                programSettings.EndOffset = TordeVex.ProgramSettings.RelativeOffset.BeforeSunset;

            else if (radioButtonEndAfterSunset.Checked)
                programSettings.EndOffset = TordeVex.ProgramSettings.RelativeOffset.AfterSunset;

            programSettings.endTimeOfDay = timePickerSpecificEndTime.Interval;
            programSettings.endTimeOffset = timePickerRelativeEndTime.Interval;
            programSettings.endDuration = timePickerEndElapsedTime.Interval;
            // The cast from decimal cannot overflow, because the control limits the value to 1
            // through 99999.
            programSettings.EndStepCount = (int)numericUpDownEndStepCount.Value;
        }

        public ProgramSettings Settings
        {
            // Re-reads the controls on every get, so the returned object reflects the current UI
            // and not only what was last assigned.
            get
            {
                getSettingsFromCtrlState();
                return programSettings;
            }

            // Each Checked assignment below raises CheckedChanged. Without updatingSettings, the
            // first one would call RefreshLabels, whose getSettingsFromCtrlState copies stale
            // control state into the incoming object. For example, an incoming EndCondition of
            // AtStep could be overwritten with Manually before the end branch reads it.
            set
            {
                programSettings = value;
                updatingSettings = true;

                if (programSettings.RunFrequency == ProgramSettings.RunHowOften.Once)
                    radioButtonOnce.Checked = true;

                else if (programSettings.RunFrequency == ProgramSettings.RunHowOften.EveryDay)
                    radioButtonEveryDay.Checked = true;

                else if (programSettings.RunFrequency == ProgramSettings.RunHowOften.DaysOfTheWeek)
                    radioButtonDaysOfTheWeek.Checked = true;

                else if (programSettings.RunFrequency == ProgramSettings.RunHowOften.SpecificDates)
                    radioButtonSpecificDates.Checked = true;

                // RunDaysOfWeek must hold at least seven elements.
                checkBoxSunday.Checked = programSettings.RunDaysOfWeek[0];
                checkBoxMonday.Checked = programSettings.RunDaysOfWeek[1];
                checkBoxTuesday.Checked = programSettings.RunDaysOfWeek[2];
                checkBoxWednesday.Checked = programSettings.RunDaysOfWeek[3];
                checkBoxThursday.Checked = programSettings.RunDaysOfWeek[4];
                checkBoxFriday.Checked = programSettings.RunDaysOfWeek[5];
                checkBoxSaturday.Checked = programSettings.RunDaysOfWeek[6];

                if (programSettings.StartCondition == TordeVex.ProgramSettings.RunWhen.Immediately)
                    radioButtonImmediately.Checked = true;

                else if (programSettings.StartCondition == TordeVex.ProgramSettings.RunWhen.AtSpecificTime)
                    radioButtonAtSpecificTime.Checked = true;

                else if (programSettings.StartCondition == TordeVex.ProgramSettings.RunWhen.AtRelativeTime)
                    radioButtonAtRelativeTime.Checked = true;

                // Setting one button checked clears the others only within the same group box,
                // which is why the start mode and the start offset can both be restored.
                if (programSettings.StartOffset == TordeVex.ProgramSettings.RelativeOffset.BeforeSunrise)
                    radioButtonBeforeSunrise.Checked = true;

                else if (programSettings.StartOffset == TordeVex.ProgramSettings.RelativeOffset.AfterSunrise)
                    radioButtonAfterSunrise.Checked = true;

                else if (programSettings.StartOffset == TordeVex.ProgramSettings.RelativeOffset.BeforeSunset)
                    radioButtonBeforeSunset.Checked = true;

                else if (programSettings.StartOffset == TordeVex.ProgramSettings.RelativeOffset.AfterSunset)
                    radioButtonAfterSunset.Checked = true;

                checkBoxWaitForCameraToEngage.Checked = programSettings.waitForCameraToEngage;
                timePickerSpecificTime.Interval = programSettings.startTimeOfDay;
                timePickerRelativeTime.Interval = programSettings.startTimeOffset;

                // End settings
                if (programSettings.EndCondition == TordeVex.ProgramSettings.EndWhen.Manually)
                    radioButtonEndManually.Checked = true;

                else if (programSettings.EndCondition == TordeVex.ProgramSettings.EndWhen.AtStep)
                    radioButtonEndAtStep.Checked = true;

                else if (programSettings.EndCondition == TordeVex.ProgramSettings.EndWhen.AtSpecificTime)
                    radioButtonEndAtSpecificTime.Checked = true;

                else if (programSettings.EndCondition == TordeVex.ProgramSettings.EndWhen.AtElapsedTime)
                    radioButtonEndAtElapsedTime.Checked = true;

                else if (programSettings.EndCondition == TordeVex.ProgramSettings.EndWhen.AtRelativeTime)
                    radioButtonEndAtRelativeTime.Checked = true;

                if (programSettings.EndOffset == TordeVex.ProgramSettings.RelativeOffset.BeforeSunrise)
                    radioButtonEndBeforeSunrise.Checked = true;

                else if (programSettings.EndOffset == TordeVex.ProgramSettings.RelativeOffset.AfterSunrise)
                    radioButtonEndAfterSunrise.Checked = true;

                else if (programSettings.EndOffset == TordeVex.ProgramSettings.RelativeOffset.BeforeSunset)
                    radioButtonEndBeforeSunset.Checked = true;

                else if (programSettings.EndOffset == TordeVex.ProgramSettings.RelativeOffset.AfterSunset)
                    radioButtonEndAfterSunset.Checked = true;

                timePickerSpecificEndTime.Interval = programSettings.endTimeOfDay;
                timePickerRelativeEndTime.Interval = programSettings.endTimeOffset;
                timePickerEndElapsedTime.Interval = programSettings.endDuration;
                // Assigning a value outside 1..99999 makes NumericUpDown throw
                // ArgumentOutOfRangeException.
                numericUpDownEndStepCount.Value = programSettings.EndStepCount;

                // The callbacks are assigned with "=", so assigning Settings again replaces them
                // instead of stacking them. They call RefreshLabels directly, without the
                // updatingSettings check.
                timePickerSpecificTime.IntervalChanged = new Timelapse.Ui.TimePicker.IntervalChangedHandler(RefreshLabels);
                timePickerRelativeTime.IntervalChanged = new Timelapse.Ui.TimePicker.IntervalChangedHandler(RefreshLabels);
                timePickerSpecificEndTime.IntervalChanged = new Timelapse.Ui.TimePicker.IntervalChangedHandler(RefreshLabels);
                timePickerRelativeEndTime.IntervalChanged = new Timelapse.Ui.TimePicker.IntervalChangedHandler(RefreshLabels);
                timePickerEndElapsedTime.IntervalChanged = new Timelapse.Ui.TimePicker.IntervalChangedHandler(RefreshLabels);

                // The flag is cleared before the final refresh, so the labels are computed once,
                // after every control holds the new values.
                updatingSettings = false;
                RefreshLabels();
            }
        }

        private IContainer components = null;
        /// <summary>
        /// True only inside the Settings setter; both event handlers test it before refreshing.
        /// </summary>
        private bool updatingSettings = false;

        /// <summary>
        /// Only builds the controls; Settings, opts and project must be assigned before any refresh
        /// can run.
        /// </summary>
        public ProgramSettingsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the panel that holds all of this control's settings controls.
        /// </summary>
        public Panel Panel
        {
            get
            {
                return panel1;
            }
        }

        /// <summary>
        /// Public, and also used as the time-picker callback. It syncs the settings from the
        /// controls first, so every computed label uses the current UI state.
        /// </summary>
        public void RefreshLabels()
        {
            getSettingsFromCtrlState();

            // The start time is computed first, because NextEndTime takes it as its base.
            DateTime nextStart = programSettings.NextStartTime(opts.camLocationOpts.CurrentLocation, project.Capture.timelapseInterval);
            DateTime nextEnd = programSettings.NextEndTime(nextStart, opts.camLocationOpts.CurrentLocation, project.Capture.timelapseInterval);

            labelNextStartTime.Text = String.Format("Start time: {0}", nextStart.ToString());

            long numSteps;
            long numAndBracketSteps;
            string strNumSteps;
            string strNumAndBracketSteps;

            // CalculateSteps fills two counts and their text forms; only the strings are shown.
            project.CalculateSteps(opts, programSettings, this.ramperSettings, out numSteps, out strNumSteps,
                out numAndBracketSteps, out strNumAndBracketSteps);

            labelNextEndTime.Text = String.Format("End time: {0}   Steps: {1} or {2}",
                nextEnd.ToString(), strNumSteps, strNumAndBracketSteps);

            // The end label turns red unless the end time is strictly later than the start time.
            // Equal times, such as 06:00 and 06:00, make Compare return 0, so the label is red.
            if (DateTime.Compare(nextStart, nextEnd) < 0)
                labelNextEndTime.ForeColor = System.Drawing.Color.Black;
            else
                labelNextEndTime.ForeColor = System.Drawing.Color.Red;

            // Only the group matching the selected mode is enabled; the disabled pickers keep
            // their values.
            groupBoxSpecificStartTime.Enabled = radioButtonAtSpecificTime.Checked;
            groupBoxRelativeStartTime.Enabled = radioButtonAtRelativeTime.Checked;

            groupBoxSpecificEndTime.Enabled = radioButtonEndAtSpecificTime.Checked;
            groupBoxRelativeEndTime.Enabled = radioButtonEndAtRelativeTime.Checked;
            groupBoxEndElapsedTime.Enabled = radioButtonEndAtElapsedTime.Checked;

            labelCurrentLocation.Text = String.Format("Current location: {0}", opts.camLocationOpts.CurrentLocation.ToString());

            // The same Sunrise method is called with true for the first time and false for the
            // second, and "t" formats each one as a short time.
            labelSunriseSunset.Text = String.Format("Sunrise at {0}, sunset at {1}",
                opts.camLocationOpts.CurrentLocation.Sunrise(DateTime.Now, true).ToString("t"),
                opts.camLocationOpts.CurrentLocation.Sunrise(DateTime.Now, false).ToString("t"));

            // These summary strings go to the hidden labels.
            labelFrequency.Text = programSettings.Frequency();
            labelStart.Text = programSettings.Start();
            labelEnd.Text = programSettings.End();
        }

        /// <summary>
        /// Shared handler for every check box, radio button and step-counter event wired in
        /// InitializeComponent.
        /// </summary>
        private void onSettingChanged(object sender, EventArgs e)
        {
            if (!updatingSettings)
                RefreshLabels();
        }
    }
}
