/*
 * Provides a WinForms panel for configuring a Phidget relay and digital-input device held in a
 * PhidgetOptions object. The user's edits flow from the controls' event handlers straight into the
 * options object. Changes reported by the options object flow back through RequestUpdate to
 * UpdateControls, which repaints every control from the options object. A shared updating flag
 * stops the handlers from writing values back while UpdateControls is filling the controls in.
 * Options must be assigned before the user touches any control, because every handler dereferences
 * it.
 */
namespace Timelapse.Ui
{
    using PellaTo;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Hosts the designer-built controls on panel1. Panel exposes panel1 so the panel can be placed
    /// elsewhere.
    /// </summary>
    public class PhidgetOptionsControl : UserControl
    {
        /// <summary>
        /// Shared by all handlers and by UpdateControls. It is null until the Options setter runs.
        /// </summary>
        private PhidgetOptions options;
        /// <summary>
        /// True while UpdateControls is writing control values. The value-changed handlers check it
        /// so that programmatic changes are not pushed back into options.
        /// </summary>
        private bool updating = false;
        private IContainer components = null;
        private bool eventsHooked = false;
        /// <summary>
        /// Hides the base ParentForm property. RequestUpdate uses only this field, so event-driven
        /// refreshes happen only after a caller assigns it.
        /// </summary>
        public new Form ParentForm = null;
        private Panel panel1;
        private Label labelSerialNumber;
        private TextBox textBoxInfo;
        private CheckBox checkBoxEnabled;
        private TextBox textBoxSerialNumber;
        private Button buttonClose;
        private Button buttonOpen;
        private Button buttonTestMoco;
        private NumericUpDown numericUpDownPulseOutputDuration;
        private Label label2;
        private Label label1;
        private GroupBox groupBox2;
        private Label label3;
        private ToolTip toolTip1;
        private NumericUpDown numericUpDownTriggerInputIndex;
        private GroupBox groupBox1;
        private Label labelInputState;
        private Label labelMocoOutputState;
        private Label labelName;
        private Label label5;
        private Button buttonTestCapture;
        private CheckBox checkBoxMoco3;
        private CheckBox checkBoxMoco2;
        private CheckBox checkBoxMoco1;
        private CheckBox checkBoxMoco0;
        private CheckBox checkBoxCapture3;
        private CheckBox checkBoxCapture2;
        private CheckBox checkBoxCapture1;
        private CheckBox checkBoxCapture0;

        public PhidgetOptions Options
        {
            get
            {
                return this.options;
            }
            set
            {
                // The value is dereferenced immediately below, so a null value throws here.
                this.options = value;
                if (!this.eventsHooked)
                {
                    this.options.OnConnectionChanged += new PhidgetOptions.StringDelegate(this.HandleConnectionChanged);
                    this.options.OnInputChanged += new PhidgetOptions.StringDelegate(this.HandleInputChanged);
                    this.options.OnOutputChanged += new PhidgetOptions.StringDelegate(this.HandleOutputChanged);
                }
                // Fills the controls at once, without waiting for the first event from options.
                this.UpdateControls();
            }
        }

        public Panel Panel
        {
            get
            {
                return this.panel1;
            }
        }

        public PhidgetOptionsControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// May be raised off the UI thread, so it goes through RequestUpdate instead of touching
        /// the controls directly.
        /// </summary>
        private void HandleConnectionChanged(string text)
        {
            this.RequestUpdate();
        }

        private void checkBoxEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.updating)
            {
                // Only user clicks reach here. When UpdateControls sets Checked, updating is true
                // and the write-back is skipped.
                this.options.Enabled = this.checkBoxEnabled.Checked;
                this.RequestUpdate();
            }
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
        }

        private void RequestUpdate()
        {
            // The update is dropped when no form is attached or its handle does not exist yet,
            // because BeginInvoke needs a window handle.
            bool flag = (this.ParentForm != null) && this.ParentForm.IsHandleCreated;
            if (flag)
            {
                flag = this.ParentForm.InvokeRequired;
                if (flag)
                {
                    // From a worker thread, this queues UpdateControls onto the form's UI thread
                    // and returns without waiting.
                    this.ParentForm.BeginInvoke(new PanTiltOptions.NotificationHandler(this.UpdateControls));
                }
                else
                {
                    this.UpdateControls();
                }
            }
        }

        private void HandleInputChanged(string text)
        {
            this.RequestUpdate();
        }

        private void HandleOutputChanged(string text)
        {
            this.RequestUpdate();
        }

        private void textBoxSerialNumber_TextChanged(object sender, EventArgs e)
        {
            // This handler does not check updating, so the Text assignment in UpdateControls also
            // runs this setter.
            try
            {
                // Any exception from the setter is discarded, and the typed text stays in the box.
                this.options.SerialNumber = this.textBoxSerialNumber.Text;
            }
            catch
            {
            }
        }

        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
        }

        private decimal Clamp(NumericUpDown upDown, decimal value)
        {
            // Prevents NumericUpDown.Value from throwing on out-of-range input. For example, 5
            // with a range of 10..10000 gives Min(5,10000)=5, then Max(5,10)=10.
            return Math.Max(Math.Min(value, upDown.Maximum), upDown.Minimum);
        }

        /// <summary>
        /// Builds the layout. The pulse duration box gets range 10..10000, step 10 and start value
        /// 50. The trigger index box starts with maximum 7, which UpdateControls later replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.labelName = new Label();
            this.groupBox2 = new GroupBox();
            this.labelInputState = new Label();
            this.label3 = new Label();
            this.numericUpDownTriggerInputIndex = new NumericUpDown();
            this.groupBox1 = new GroupBox();
            this.checkBoxCapture3 = new CheckBox();
            this.checkBoxCapture2 = new CheckBox();
            this.checkBoxCapture1 = new CheckBox();
            this.checkBoxCapture0 = new CheckBox();
            this.checkBoxMoco3 = new CheckBox();
            this.buttonTestCapture = new Button();
            this.checkBoxMoco2 = new CheckBox();
            this.checkBoxMoco1 = new CheckBox();
            this.label5 = new Label();
            this.checkBoxMoco0 = new CheckBox();
            this.labelMocoOutputState = new Label();
            this.label1 = new Label();
            this.buttonTestMoco = new Button();
            this.numericUpDownPulseOutputDuration = new NumericUpDown();
            this.label2 = new Label();
            this.buttonClose = new Button();
            this.buttonOpen = new Button();
            this.textBoxSerialNumber = new TextBox();
            this.checkBoxEnabled = new CheckBox();
            this.textBoxInfo = new TextBox();
            this.labelSerialNumber = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.numericUpDownTriggerInputIndex.BeginInit();
            this.groupBox1.SuspendLayout();
            this.numericUpDownPulseOutputDuration.BeginInit();
            this.SuspendLayout();
            this.panel1.Controls.Add(this.labelName);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Controls.Add(this.buttonOpen);
            this.panel1.Controls.Add(this.textBoxSerialNumber);
            this.panel1.Controls.Add(this.checkBoxEnabled);
            this.panel1.Controls.Add(this.textBoxInfo);
            this.panel1.Controls.Add(this.labelSerialNumber);
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x246, 0x109);
            this.panel1.TabIndex = 0;
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(0x5b, 13);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(0x10, 13);
            this.labelName.TabIndex = 13;
            this.labelName.Text = "...";
            this.groupBox2.Controls.Add(this.labelInputState);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.numericUpDownTriggerInputIndex);
            this.groupBox2.Location = new Point(3, 0xb2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x15d, 0x45);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Slave input trigger";
            this.labelInputState.AutoSize = true;
            this.labelInputState.Location = new Point(0x91, 0x19);
            this.labelInputState.Name = "labelInputState";
            this.labelInputState.Size = new Size(0x10, 13);
            this.labelInputState.TabIndex = 12;
            this.labelInputState.Text = "...";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 0x19);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x3b, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Input index";
            this.numericUpDownTriggerInputIndex.Location = new Point(0x51, 0x17);
            NumericUpDown inputUpDown = this.numericUpDownTriggerInputIndex;
            int[] bits = new int[4];
            bits[0] = 7;
            inputUpDown.Maximum = new decimal(bits);
            this.numericUpDownTriggerInputIndex.Name = "numericUpDownTriggerInputIndex";
            this.numericUpDownTriggerInputIndex.Size = new Size(0x3a, 20);
            this.numericUpDownTriggerInputIndex.TabIndex = 0;
            this.numericUpDownTriggerInputIndex.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownTriggerInputIndex, "Trigger Phidget digital input index");
            this.numericUpDownTriggerInputIndex.ValueChanged += new EventHandler(this.numericUpDownTriggerInputIndex_ValueChanged);
            this.groupBox1.Controls.Add(this.checkBoxCapture3);
            this.groupBox1.Controls.Add(this.checkBoxCapture2);
            this.groupBox1.Controls.Add(this.checkBoxCapture1);
            this.groupBox1.Controls.Add(this.checkBoxCapture0);
            this.groupBox1.Controls.Add(this.checkBoxMoco3);
            this.groupBox1.Controls.Add(this.buttonTestCapture);
            this.groupBox1.Controls.Add(this.checkBoxMoco2);
            this.groupBox1.Controls.Add(this.checkBoxMoco1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.checkBoxMoco0);
            this.groupBox1.Controls.Add(this.labelMocoOutputState);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.buttonTestMoco);
            this.groupBox1.Controls.Add(this.numericUpDownPulseOutputDuration);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new Point(3, 0x3d);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x15d, 0x6f);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Master output relay";
            this.checkBoxCapture3.AutoSize = true;
            this.checkBoxCapture3.Location = new Point(0xc4, 0x33);
            this.checkBoxCapture3.Name = "checkBoxCapture3";
            this.checkBoxCapture3.Size = new Size(0x20, 0x11);
            this.checkBoxCapture3.TabIndex = 8;
            this.checkBoxCapture3.Text = "3";
            this.checkBoxCapture3.UseVisualStyleBackColor = true;
            this.checkBoxCapture3.CheckedChanged += new EventHandler(this.checkBoxCapture_CheckedChanged);
            this.checkBoxCapture2.AutoSize = true;
            this.checkBoxCapture2.Location = new Point(0x9e, 0x33);
            this.checkBoxCapture2.Name = "checkBoxCapture2";
            this.checkBoxCapture2.Size = new Size(0x20, 0x11);
            this.checkBoxCapture2.TabIndex = 7;
            this.checkBoxCapture2.Text = "2";
            this.checkBoxCapture2.UseVisualStyleBackColor = true;
            this.checkBoxCapture2.CheckedChanged += new EventHandler(this.checkBoxCapture_CheckedChanged);
            this.checkBoxCapture1.AutoSize = true;
            this.checkBoxCapture1.Location = new Point(120, 0x33);
            this.checkBoxCapture1.Name = "checkBoxCapture1";
            this.checkBoxCapture1.Size = new Size(0x20, 0x11);
            this.checkBoxCapture1.TabIndex = 6;
            this.checkBoxCapture1.Text = "1";
            this.checkBoxCapture1.UseVisualStyleBackColor = true;
            this.checkBoxCapture1.CheckedChanged += new EventHandler(this.checkBoxCapture_CheckedChanged);
            this.checkBoxCapture0.AutoSize = true;
            this.checkBoxCapture0.Location = new Point(0x54, 0x33);
            this.checkBoxCapture0.Name = "checkBoxCapture0";
            this.checkBoxCapture0.Size = new Size(0x20, 0x11);
            this.checkBoxCapture0.TabIndex = 5;
            this.checkBoxCapture0.Text = "0";
            this.checkBoxCapture0.UseVisualStyleBackColor = true;
            this.checkBoxCapture0.CheckedChanged += new EventHandler(this.checkBoxCapture_CheckedChanged);
            this.checkBoxMoco3.AutoSize = true;
            this.checkBoxMoco3.Location = new Point(0xc4, 0x18);
            this.checkBoxMoco3.Name = "checkBoxMoco3";
            this.checkBoxMoco3.Size = new Size(0x20, 0x11);
            this.checkBoxMoco3.TabIndex = 3;
            this.checkBoxMoco3.Text = "3";
            this.checkBoxMoco3.UseVisualStyleBackColor = true;
            this.checkBoxMoco3.CheckedChanged += new EventHandler(this.checkBoxMoco_CheckedChanged);
            this.buttonTestCapture.Location = new Point(0xec, 0x2f);
            this.buttonTestCapture.Name = "buttonTestCapture";
            this.buttonTestCapture.Size = new Size(0x56, 0x17);
            this.buttonTestCapture.TabIndex = 9;
            this.buttonTestCapture.Text = "Test capture";
            this.toolTip1.SetToolTip(this.buttonTestCapture, "Close the capture index output relay once");
            this.buttonTestCapture.UseVisualStyleBackColor = true;
            this.buttonTestCapture.Click += new EventHandler(this.buttonTestCapture_Click);
            this.checkBoxMoco2.AutoSize = true;
            this.checkBoxMoco2.Location = new Point(0x9e, 0x18);
            this.checkBoxMoco2.Name = "checkBoxMoco2";
            this.checkBoxMoco2.Size = new Size(0x20, 0x11);
            this.checkBoxMoco2.TabIndex = 2;
            this.checkBoxMoco2.Text = "2";
            this.checkBoxMoco2.UseVisualStyleBackColor = true;
            this.checkBoxMoco2.CheckedChanged += new EventHandler(this.checkBoxMoco_CheckedChanged);
            this.checkBoxMoco1.AutoSize = true;
            this.checkBoxMoco1.Location = new Point(120, 0x18);
            this.checkBoxMoco1.Name = "checkBoxMoco1";
            this.checkBoxMoco1.Size = new Size(0x20, 0x11);
            this.checkBoxMoco1.TabIndex = 1;
            this.checkBoxMoco1.Text = "1";
            this.checkBoxMoco1.UseVisualStyleBackColor = true;
            this.checkBoxMoco1.CheckedChanged += new EventHandler(this.checkBoxMoco_CheckedChanged);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(6, 0x34);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x48, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Capture index";
            this.checkBoxMoco0.AutoSize = true;
            this.checkBoxMoco0.Location = new Point(0x54, 0x18);
            this.checkBoxMoco0.Name = "checkBoxMoco0";
            this.checkBoxMoco0.Size = new Size(0x20, 0x11);
            this.checkBoxMoco0.TabIndex = 0;
            this.checkBoxMoco0.Text = "0";
            this.checkBoxMoco0.UseVisualStyleBackColor = true;
            this.checkBoxMoco0.CheckedChanged += new EventHandler(this.checkBoxMoco_CheckedChanged);
            this.labelMocoOutputState.AutoSize = true;
            this.labelMocoOutputState.Location = new Point(0x9c, 80);
            this.labelMocoOutputState.Name = "labelMocoOutputState";
            this.labelMocoOutputState.Size = new Size(0x10, 13);
            this.labelMocoOutputState.TabIndex = 11;
            this.labelMocoOutputState.Text = "...";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 0x19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x3e, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Moco index";
            this.buttonTestMoco.Location = new Point(0xec, 20);
            this.buttonTestMoco.Name = "buttonTestMoco";
            this.buttonTestMoco.Size = new Size(0x56, 0x17);
            this.buttonTestMoco.TabIndex = 4;
            this.buttonTestMoco.Text = "Test Moco";
            this.toolTip1.SetToolTip(this.buttonTestMoco, "Close the moco index output relay once");
            this.buttonTestMoco.UseVisualStyleBackColor = true;
            this.buttonTestMoco.Click += new EventHandler(this.buttonTestMoco_Click);
            NumericUpDown incrementUpDown = this.numericUpDownPulseOutputDuration;
            bits = new int[4];
            bits[0] = 10;
            incrementUpDown.Increment = new decimal(bits);
            this.numericUpDownPulseOutputDuration.Location = new Point(0x52, 0x4e);
            NumericUpDown maximumUpDown = this.numericUpDownPulseOutputDuration;
            bits = new int[4];
            bits[0] = 0x2710;
            maximumUpDown.Maximum = new decimal(bits);
            NumericUpDown minimumUpDown = this.numericUpDownPulseOutputDuration;
            bits = new int[4];
            bits[0] = 10;
            minimumUpDown.Minimum = new decimal(bits);
            this.numericUpDownPulseOutputDuration.Name = "numericUpDownPulseOutputDuration";
            this.numericUpDownPulseOutputDuration.Size = new Size(0x3a, 20);
            this.numericUpDownPulseOutputDuration.TabIndex = 10;
            this.numericUpDownPulseOutputDuration.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.numericUpDownPulseOutputDuration, "Duration in milliseconds to hold the relay closed");
            NumericUpDown valueUpDown = this.numericUpDownPulseOutputDuration;
            bits = new int[4];
            bits[0] = 50;
            valueUpDown.Value = new decimal(bits);
            this.numericUpDownPulseOutputDuration.ValueChanged += new EventHandler(this.numericUpDownPulseOutputDuration_ValueChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 0x50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x4b, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Relay duration";
            this.buttonClose.Location = new Point(0x106, 0x1b);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x4b, 0x17);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.toolTip1.SetToolTip(this.buttonClose, "Click to close the connection");
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonOpen.Location = new Point(0xb5, 0x1b);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new Size(0x4b, 0x17);
            this.buttonOpen.TabIndex = 2;
            this.buttonOpen.Text = "Open";
            this.toolTip1.SetToolTip(this.buttonOpen, "Click to open the connection");
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            this.textBoxSerialNumber.Location = new Point(0x57, 0x1d);
            this.textBoxSerialNumber.MaxLength = 0x10;
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.Size = new Size(0x58, 20);
            this.textBoxSerialNumber.TabIndex = 1;
            this.textBoxSerialNumber.TextAlign = HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBoxSerialNumber, "Serial number of a specific Phidget device");
            this.textBoxSerialNumber.TextChanged += new EventHandler(this.textBoxSerialNumber_TextChanged);
            this.checkBoxEnabled.AutoSize = true;
            this.checkBoxEnabled.Location = new Point(13, 12);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new Size(0x41, 0x11);
            this.checkBoxEnabled.TabIndex = 0;
            this.checkBoxEnabled.Text = "Enabled";
            this.toolTip1.SetToolTip(this.checkBoxEnabled, "Check to enable Phidget operation");
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            this.checkBoxEnabled.CheckedChanged += new EventHandler(this.checkBoxEnabled_CheckedChanged);
            this.textBoxInfo.Location = new Point(0x166, 0x43);
            this.textBoxInfo.Multiline = true;
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.ScrollBars = ScrollBars.Both;
            this.textBoxInfo.Size = new Size(0xd0, 0xb0);
            this.textBoxInfo.TabIndex = 1;
            this.textBoxInfo.TabStop = false;
            this.toolTip1.SetToolTip(this.textBoxInfo, "Info about the connected Phidget device");
            this.textBoxInfo.KeyDown += new KeyEventHandler(this.HandleKeyDown);
            this.textBoxInfo.KeyUp += new KeyEventHandler(this.HandleKeyUp);
            this.labelSerialNumber.AutoSize = true;
            this.labelSerialNumber.Location = new Point(10, 0x20);
            this.labelSerialNumber.Name = "labelSerialNumber";
            this.labelSerialNumber.Size = new Size(0x47, 13);
            this.labelSerialNumber.TabIndex = 0;
            this.labelSerialNumber.Text = "Serial number";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.panel1);
            base.Name = "PhidgetOptionsControl";
            base.Size = new Size(0x252, 0x114);
            base.KeyDown += new KeyEventHandler(this.HandleKeyDown);
            base.KeyUp += new KeyEventHandler(this.HandleKeyUp);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.numericUpDownTriggerInputIndex.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.numericUpDownPulseOutputDuration.EndInit();
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns toolTip1, so disposing it releases the tooltip.
            bool flag = (disposing && (this.components != null)) ? true : false;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.options.Close();
            // Refreshes at once so the Open and Close buttons reflect the new IsOpen state.
            this.UpdateControls();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            this.options.Open();
            this.UpdateControls();
        }

        private void buttonTestMoco_Click(object sender, EventArgs e)
        {
            // Passes the flags set by the moco checkboxes. What Pulse does with them is decided by
            // PhidgetOptions.
            this.options.Pulse(this.options.MocoOutputs);
        }

        private void numericUpDownPulseOutputDuration_ValueChanged(object sender, EventArgs e)
        {
            bool flag = !this.updating;
            if (flag)
            {
                // The cast is safe because the control's range limits the value to 10..10000.
                this.options.PulseOutputDuration = (int) this.numericUpDownPulseOutputDuration.Value;
            }
        }

        private void numericUpDownTriggerInputIndex_ValueChanged(object sender, EventArgs e)
        {
            bool flag = !this.updating;
            if (flag)
            {
                this.options.TriggerInputIndex = (int) this.numericUpDownTriggerInputIndex.Value;
            }
        }

        private void UpdateControls()
        {
            // Restores the previous value at the end instead of clearing it. A nested call
            // therefore leaves an outer call's suppression in place.
            bool wasUpdating = this.updating;
            this.updating = true;
            this.checkBoxEnabled.Checked = this.options.Enabled;
            // Open is available only when the device is enabled and closed, and Close only when it
            // is enabled and open. Disabling the device disables both buttons.
            this.buttonOpen.Enabled = !this.options.IsOpen && this.options.Enabled;
            this.buttonClose.Enabled = this.options.IsOpen && this.options.Enabled;
            this.textBoxSerialNumber.Text = this.options.SerialNumber;
            StringBuilder builder = new StringBuilder();
            // The info text is built only when IfKit exists and the connection is open. Otherwise
            // the box is cleared.
            bool flag = (this.options.IfKit == null) || !this.options.IsOpen;
            if (!flag)
            {
                try
                {
                    // If one property read throws, the lines already appended are kept and the
                    // rest are skipped.
                    builder.AppendLine($"Name: {this.options.Name}");
                    builder.AppendLine($"Version: {this.options.Version}");
                    builder.AppendLine($"Serial: {this.options.Serial.ToString()}");
                    builder.AppendLine($"Digital inputs: {this.options.DigiInNumber.ToString()}");
                    builder.AppendLine($"Digital outputs: {this.options.DigiOutNumber.ToString()}");
                }
                catch
                {
                }
            }
            this.textBoxInfo.Text = builder.ToString();
            flag = !this.options.IsOpen;
            if (!flag)
            {
                this.labelName.Text = $"{this.options.Name}, SN {this.options.Serial}, Version {this.options.Version}";
            }
            else
            {
                this.labelName.Text = "...";
            }
            flag = !this.options.IsOpen;
            if (!flag)
            {
                // With 8 digital inputs the maximum becomes 7. With 0 inputs it becomes
                // Max(0,-1)=0. The maximum is set before the value is clamped, so the clamp uses
                // the new limit.
                this.numericUpDownTriggerInputIndex.Maximum = Math.Max(0, this.options.DigiInNumber - 1);
            }
            else
            {
                this.numericUpDownTriggerInputIndex.Maximum = 15M;
            }
            // The clamped value is shown in the control, but options.TriggerInputIndex itself is
            // left unchanged.
            this.numericUpDownTriggerInputIndex.Value = this.Clamp(this.numericUpDownTriggerInputIndex, (decimal) this.options.TriggerInputIndex);
            this.checkBoxMoco0.Checked = this.options.MocoOutputs[0];
            // Each checkbox index is enabled only if the device reports more outputs than that
            // index. For example, DigiOutNumber 2 enables boxes 0 and 1 and disables boxes 2 and
            // 3.
            this.checkBoxMoco0.Enabled = this.options.DigiOutNumber > 0;
            this.checkBoxMoco1.Checked = this.options.MocoOutputs[1];
            this.checkBoxMoco1.Enabled = this.options.DigiOutNumber > 1;
            this.checkBoxMoco2.Checked = this.options.MocoOutputs[2];
            this.checkBoxMoco2.Enabled = this.options.DigiOutNumber > 2;
            this.checkBoxMoco3.Checked = this.options.MocoOutputs[3];
            this.checkBoxMoco3.Enabled = this.options.DigiOutNumber > 3;
            this.checkBoxCapture0.Checked = this.options.CaptureOutputs[0];
            this.checkBoxCapture0.Enabled = this.options.DigiOutNumber > 0;
            this.checkBoxCapture1.Checked = this.options.CaptureOutputs[1];
            this.checkBoxCapture1.Enabled = this.options.DigiOutNumber > 1;
            this.checkBoxCapture2.Checked = this.options.CaptureOutputs[2];
            this.checkBoxCapture2.Enabled = this.options.DigiOutNumber > 2;
            this.checkBoxCapture3.Checked = this.options.CaptureOutputs[3];
            this.checkBoxCapture3.Enabled = this.options.DigiOutNumber > 3;
            this.numericUpDownPulseOutputDuration.Value = this.Clamp(this.numericUpDownPulseOutputDuration, (decimal) this.options.PulseOutputDuration);
            builder = new StringBuilder();
            // Lists every closed relay among the first four outputs. For example, true at 0 and 2
            // builds " 0 2", which is shown as "Closed relay indices: 0 2".
            for (int i = 0; i < 4; i++)
            {
                flag = !this.options.DigiOutArray[i];
                if (!flag)
                {
                    builder.Append($" {i}");
                }
            }
            string str = builder.ToString();
            flag = str.Length <= 0;
            if (!flag)
            {
                this.labelMocoOutputState.Text = $"Closed relay indices:{str}";
            }
            else
            {
                this.labelMocoOutputState.Text = "All relays open";
            }
            // Reads the input at the stored TriggerInputIndex, not the clamped value shown in the
            // control.
            flag = !this.options.DigiInArray[this.options.TriggerInputIndex];
            if (!flag)
            {
                this.labelInputState.Text = "On";
            }
            else
            {
                this.labelInputState.Text = "Off";
            }
            this.updating = wasUpdating;
        }

        private delegate void TextCallback(string p0);

        private void buttonTestCapture_Click(object sender, EventArgs e)
        {
            this.options.Pulse(this.options.CaptureOutputs);
        }

        /// <summary>
        /// One handler serves all four moco boxes. The sender's identity selects which slot of
        /// MocoOutputs receives its Checked value.
        /// </summary>
        private void checkBoxMoco_CheckedChanged(object sender, EventArgs e)
        {
            bool flag = !this.updating;
            if (flag)
            {
                CheckBox box = (CheckBox) sender;
                flag = ReferenceEquals(box, this.checkBoxMoco0);
                if (flag)
                {
                    this.options.MocoOutputs[0] = box.Checked;
                }
                flag = ReferenceEquals(box, this.checkBoxMoco1);
                if (flag)
                {
                    this.options.MocoOutputs[1] = box.Checked;
                }
                flag = ReferenceEquals(box, this.checkBoxMoco2);
                if (flag)
                {
                    this.options.MocoOutputs[2] = box.Checked;
                }
                flag = ReferenceEquals(box, this.checkBoxMoco3);
                if (flag)
                {
                    this.options.MocoOutputs[3] = box.Checked;
                }
            }
        }

        /// <summary>
        /// Mirrors the moco handler for the four capture boxes, writing into CaptureOutputs slots 0
        /// to 3.
        /// </summary>
        private void checkBoxCapture_CheckedChanged(object sender, EventArgs e)
        {
            bool flag = !this.updating;
            if (flag)
            {
                CheckBox box = (CheckBox) sender;
                flag = ReferenceEquals(box, this.checkBoxCapture0);
                if (flag)
                {
                    this.options.CaptureOutputs[0] = box.Checked;
                }
                flag = ReferenceEquals(box, this.checkBoxCapture1);
                if (flag)
                {
                    this.options.CaptureOutputs[1] = box.Checked;
                }
                flag = ReferenceEquals(box, this.checkBoxCapture2);
                if (flag)
                {
                    this.options.CaptureOutputs[2] = box.Checked;
                }
                flag = ReferenceEquals(box, this.checkBoxCapture3);
                if (flag)
                {
                    this.options.CaptureOutputs[3] = box.Checked;
                }
            }
        }
    }
}
