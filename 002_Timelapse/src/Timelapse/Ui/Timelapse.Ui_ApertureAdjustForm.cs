/*
 * A dialog that rotates a lens aperture ring through the auxiliary axis of the pan-tilt options
 * until the ring reaches the lens's maximum f-number. Assigning Options records the current Z
 * position, saves the axis limits, widens them to ±180 and subscribes to Z-position changes. Each
 * change refreshes a label showing the rotation since the dialog opened, marshalled onto
 * ParentForm's thread. The jog buttons move the axis by fixed steps and the checkbox flips
 * direction. OK restores the saved limits, zeroes the axis and marks the aperture as adjusted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Timelapse.Ui
{
    public class ApertureAdjustForm : Form
    {
        #region Variables

        private PellaTo.PanTiltOptions options;
        /// <summary>
        /// This is true while the Options setter fills the controls, so
        /// checkBoxReverseZ_CheckedChanged neither writes the loaded value back nor queries the
        /// axis.
        /// </summary>
        private bool updatingControls;

        private TalmeVio.Position maximum;
        private TalmeVio.Position minimum;
        private double delta;
        private double initialZPositionActual;
        private double currentZPositionActual;
        /// <summary>
        /// This field hides Form.ParentForm with a settable one; OptionsZPositionChanged
        /// dereferences it, so it must be assigned before any Z-position event fires.
        /// </summary>
        public new Form ParentForm;

        #endregion
        #region Properties

        public PellaTo.PanTiltOptions Options
        {
            get { return options; }
            set
            {
                options = value;
                updatingControls = true;

                checkBoxReverseZ.Checked = options.CurrentSetup.ReverseZ;
                // The current and initial values come from the same reading, so delta starts at
                // zero.
                initialZPositionActual = options.PositionCurrentActual.Z();
                currentZPositionActual = initialZPositionActual;
                delta = currentZPositionActual - initialZPositionActual;

                // These are saved before the limits are widened below, so that buttonOK_Click can
                // send them back.
                maximum = options.Maximum;
                minimum = options.Minimum;

                // change limits for this adjustment only
                options.SendAuxLimits(180, -180);
                updatingControls = false;

                UpdateInstructionText();
                // Each assignment of Options adds one more subscription to this event.
                options.OnZPositionChanged += OptionsZPositionChanged;
             }
        }

        #endregion
        #region Messages

        public ApertureAdjustForm()
        {
            InitializeComponent();

            delta = 0;
            updatingControls = false;
        }
        private delegate void AdjustmentTextUpdater(String m);

        /// <summary>
        /// The delta is recomputed from the live Z reading, not from the event: an initial 12.0 and
        /// a current 14.5 show "Adjustment: 2.50°".
        /// </summary>
        private void PositionChanged(String m)
        {
            if (labelAdjustment != null)
            {
                currentZPositionActual = initialZPositionActual;
                delta = options.PositionCurrentActual.Z() - initialZPositionActual;
                labelAdjustment.Text = String.Format("Adjustment: {0:n2}°", delta);
            }
        }

        /// <summary>
        /// BeginInvoke queues the label update on ParentForm's thread without waiting; if
        /// ParentForm has no handle yet, the update is skipped.
        /// </summary>
        private void OptionsZPositionChanged()
        {
            String m = "";
            if (ParentForm.IsHandleCreated)
            {
                if (ParentForm.InvokeRequired)
                {
                    ParentForm.BeginInvoke(new AdjustmentTextUpdater(PositionChanged), m);
                }
                else
                {
                    PositionChanged(m);
                }
            }
        }

        /// <summary>
        /// MaxFStop is formatted with one decimal, so 22 appears as f/22.0.
        /// </summary>
        public void UpdateInstructionText()
        {
            System.Text.StringBuilder sr = new StringBuilder();

            sr.AppendLine(String.Format("Adjust the lens aperture to its maximum f-number, f/{0:n1}",
                options.CurrentSetup.CineLens.MaxFStop));
            sr.AppendLine("by clicking the buttons to rotate the aperture ring");
            sr.AppendLine("");
            sr.AppendLine("If the increase buttons actually decrease,");
            sr.AppendLine("then check 'Reverse' to change the direction.");
            sr.AppendLine("");
            sr.AppendLine(String.Format("Click OK when the lens aperture ring is at f/{0:n1}",
                options.CurrentSetup.CineLens.MaxFStop));
            sr.AppendLine("and the buttons correctly decrease or increase the f-number");
            sr.AppendLine("");

            textBoxMessage.Text = sr.ToString();
        }

        #endregion
        #region Handlers

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The saved Z limits are restored before zeroing, and then the aperture is flagged as
            // adjusted; buttonCancel_Click only closes and does none of this.
            options.SendAuxLimits(maximum.Z(), minimum.Z());
            options.ZeroAux();
            options.AvIsAdjusted = true;

            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void checkBoxReverseZ_CheckedChanged(object sender, EventArgs e)
        {
            if (!updatingControls)
            {
                // The new direction is stored on the current setup before the axis is queried.
                options.CurrentSetup.ReverseZ = checkBoxReverseZ.Checked;
                options.QueryAux();
            }
        }

        /// <summary>
        /// The "increase" handlers jog by positive steps and sit in the group captioned "Decrease
        /// f-number". The "decrease" handlers jog negatively under "Increase f-number".
        /// </summary>
        private void buttonIncreaseHundreth_Click(object sender, EventArgs e)
        {
            Options.JogAux(.01);
        }

        private void buttonIncreaseTenth_Click(object sender, EventArgs e)
        {
            Options.JogAux(.1);
        }

        private void buttonIncreaseOne_Click(object sender, EventArgs e)
        {
            Options.JogAux(1);
        }

        private void buttonIncreaseTen_Click(object sender, EventArgs e)
        {
            Options.JogAux(10);
        }

        private void buttonDecreaseOne_Click(object sender, EventArgs e)
        {
            Options.JogAux(-1);
        }

        private void buttonDecreaseTenth_Click(object sender, EventArgs e)
        {
            Options.JogAux(-.1);
        }

        private void buttonDecreaseHundreth_Click(object sender, EventArgs e)
        {
            Options.JogAux(-.01);
        }

        private void buttonDecreaseTen_Click(object sender, EventArgs e)
        {
            Options.JogAux(-10);
        }

        private void AvAdjust_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        #endregion
        #region GUI

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;

        private Button buttonOK;
        private TextBox textBoxMessage;
        private GroupBox groupBoxIncrease;
        private Button buttonIncreaseOne;
        private GroupBox groupBoxDecrease;
        private CheckBox checkBoxReverseZ;
        private Button buttonDecreaseOne;
        private Button buttonIncreaseHundreth;
        private Button buttonIncreaseTen;
        private Button buttonIncreaseTenth;
        private Button buttonDecreaseHundreth;
        private Button buttonDecreaseTen;
        private Button buttonDecreaseTenth;
        private Label labelAdjustment;

        /// <summary>
        /// The designer layout hides the title-bar control box and centres the form on its parent;
        /// the form's Name is "AvAdjust".
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new Button();
            this.textBoxMessage = new TextBox();
            this.groupBoxIncrease = new GroupBox();
            this.buttonIncreaseHundreth = new Button();
            this.buttonIncreaseTen = new Button();
            this.buttonIncreaseTenth = new Button();
            this.buttonIncreaseOne = new Button();
            this.groupBoxDecrease = new GroupBox();
            this.buttonDecreaseHundreth = new Button();
            this.buttonDecreaseTen = new Button();
            this.buttonDecreaseOne = new Button();
            this.buttonDecreaseTenth = new Button();
            this.checkBoxReverseZ = new CheckBox();
            this.labelAdjustment = new Label();
            this.groupBoxIncrease.SuspendLayout();
            this.groupBoxDecrease.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonOK
            //
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new Point(344, 260);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            //
            // textBoxMessage
            //
            this.textBoxMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxMessage.Location = new Point(4, 12);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new Size(410, 148);
            this.textBoxMessage.TabIndex = 2;
            //
            // groupBoxIncrease
            //
            this.groupBoxIncrease.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBoxIncrease.Controls.Add(this.buttonIncreaseHundreth);
            this.groupBoxIncrease.Controls.Add(this.buttonIncreaseTen);
            this.groupBoxIncrease.Controls.Add(this.buttonIncreaseTenth);
            this.groupBoxIncrease.Controls.Add(this.buttonIncreaseOne);
            this.groupBoxIncrease.Location = new Point(208, 166);
            this.groupBoxIncrease.Name = "groupBoxIncrease";
            this.groupBoxIncrease.Size = new Size(206, 83);
            this.groupBoxIncrease.TabIndex = 3;
            this.groupBoxIncrease.TabStop = false;
            this.groupBoxIncrease.Text = "Decrease f-number";
            //
            // buttonIncreaseHundreth
            //
            this.buttonIncreaseHundreth.Location = new Point(103, 20);
            this.buttonIncreaseHundreth.Name = "buttonIncreaseHundreth";
            this.buttonIncreaseHundreth.Size = new Size(91, 23);
            this.buttonIncreaseHundreth.TabIndex = 3;
            this.buttonIncreaseHundreth.Text = "Rotate 0.01 °";
            this.buttonIncreaseHundreth.UseVisualStyleBackColor = true;
            this.buttonIncreaseHundreth.Click += new EventHandler(this.buttonIncreaseHundreth_Click);
            //
            // buttonIncreaseTen
            //
            this.buttonIncreaseTen.Location = new Point(103, 49);
            this.buttonIncreaseTen.Name = "buttonIncreaseTen";
            this.buttonIncreaseTen.Size = new Size(91, 23);
            this.buttonIncreaseTen.TabIndex = 2;
            this.buttonIncreaseTen.Text = "Rotate 10 °";
            this.buttonIncreaseTen.UseVisualStyleBackColor = true;
            this.buttonIncreaseTen.Click += new EventHandler(this.buttonIncreaseTen_Click);
            //
            // buttonIncreaseTenth
            //
            this.buttonIncreaseTenth.Location = new Point(6, 20);
            this.buttonIncreaseTenth.Name = "buttonIncreaseTenth";
            this.buttonIncreaseTenth.Size = new Size(91, 23);
            this.buttonIncreaseTenth.TabIndex = 1;
            this.buttonIncreaseTenth.Text = "Rotate 0.1 °";
            this.buttonIncreaseTenth.UseVisualStyleBackColor = true;
            this.buttonIncreaseTenth.Click += new EventHandler(this.buttonIncreaseTenth_Click);
            //
            // buttonIncreaseOne
            //
            this.buttonIncreaseOne.Location = new Point(6, 49);
            this.buttonIncreaseOne.Name = "buttonIncreaseOne";
            this.buttonIncreaseOne.Size = new Size(91, 23);
            this.buttonIncreaseOne.TabIndex = 0;
            this.buttonIncreaseOne.Text = "Rotate 1 °";
            this.buttonIncreaseOne.UseVisualStyleBackColor = true;
            this.buttonIncreaseOne.Click += new EventHandler(this.buttonIncreaseOne_Click);
            //
            // groupBoxDecrease
            //
            this.groupBoxDecrease.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.groupBoxDecrease.Controls.Add(this.buttonDecreaseHundreth);
            this.groupBoxDecrease.Controls.Add(this.buttonDecreaseTen);
            this.groupBoxDecrease.Controls.Add(this.buttonDecreaseOne);
            this.groupBoxDecrease.Controls.Add(this.buttonDecreaseTenth);
            this.groupBoxDecrease.Location = new Point(4, 166);
            this.groupBoxDecrease.Name = "groupBoxDecrease";
            this.groupBoxDecrease.Size = new Size(200, 83);
            this.groupBoxDecrease.TabIndex = 4;
            this.groupBoxDecrease.TabStop = false;
            this.groupBoxDecrease.Text = "Increase f-number";
            //
            // buttonDecreaseHundreth
            //
            this.buttonDecreaseHundreth.Location = new Point(103, 20);
            this.buttonDecreaseHundreth.Name = "buttonDecreaseHundreth";
            this.buttonDecreaseHundreth.Size = new Size(91, 23);
            this.buttonDecreaseHundreth.TabIndex = 6;
            this.buttonDecreaseHundreth.Text = "Rotate 0.01 °";
            this.buttonDecreaseHundreth.UseVisualStyleBackColor = true;
            this.buttonDecreaseHundreth.Click += new EventHandler(this.buttonDecreaseHundreth_Click);
            //
            // buttonDecreaseTen
            //
            this.buttonDecreaseTen.Location = new Point(103, 49);
            this.buttonDecreaseTen.Name = "buttonDecreaseTen";
            this.buttonDecreaseTen.Size = new Size(91, 23);
            this.buttonDecreaseTen.TabIndex = 5;
            this.buttonDecreaseTen.Text = "Rotate 10 °";
            this.buttonDecreaseTen.UseVisualStyleBackColor = true;
            this.buttonDecreaseTen.Click += new EventHandler(this.buttonDecreaseTen_Click);
            //
            // buttonDecreaseOne
            //
            this.buttonDecreaseOne.Location = new Point(6, 49);
            this.buttonDecreaseOne.Name = "buttonDecreaseOne";
            this.buttonDecreaseOne.Size = new Size(91, 23);
            this.buttonDecreaseOne.TabIndex = 1;
            this.buttonDecreaseOne.Text = "Rotate 1 °";
            this.buttonDecreaseOne.UseVisualStyleBackColor = true;
            this.buttonDecreaseOne.Click += new EventHandler(this.buttonDecreaseOne_Click);
            //
            // buttonDecreaseTenth
            //
            this.buttonDecreaseTenth.Location = new Point(6, 20);
            this.buttonDecreaseTenth.Name = "buttonDecreaseTenth";
            this.buttonDecreaseTenth.Size = new Size(91, 23);
            this.buttonDecreaseTenth.TabIndex = 4;
            this.buttonDecreaseTenth.Text = "Rotate 0.1 °";
            this.buttonDecreaseTenth.UseVisualStyleBackColor = true;
            this.buttonDecreaseTenth.Click += new EventHandler(this.buttonDecreaseTenth_Click);
            //
            // checkBoxReverseZ
            //
            this.checkBoxReverseZ.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxReverseZ.AutoSize = true;
            this.checkBoxReverseZ.Location = new Point(12, 264);
            this.checkBoxReverseZ.Name = "checkBoxReverseZ";
            this.checkBoxReverseZ.Size = new Size(109, 17);
            this.checkBoxReverseZ.TabIndex = 35;
            this.checkBoxReverseZ.Text = "Reverse direction";
            this.checkBoxReverseZ.UseVisualStyleBackColor = true;
            this.checkBoxReverseZ.CheckedChanged += new EventHandler(this.checkBoxReverseZ_CheckedChanged);
            //
            // labelAdjustment
            //
            this.labelAdjustment.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelAdjustment.AutoSize = true;
            this.labelAdjustment.Location = new Point(159, 266);
            this.labelAdjustment.Name = "labelAdjustment";
            this.labelAdjustment.Size = new Size(62, 13);
            this.labelAdjustment.TabIndex = 36;
            this.labelAdjustment.Text = "Adjustment:";
            //
            // ApertureAdjustForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(423, 295);
            this.ControlBox = false;
            this.Controls.Add(this.labelAdjustment);
            this.Controls.Add(this.checkBoxReverseZ);
            this.Controls.Add(this.groupBoxDecrease);
            this.Controls.Add(this.groupBoxIncrease);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.buttonOK);
            this.Name = "AvAdjust";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Adjust Aperture";
            this.FormClosed += new FormClosedEventHandler(this.AvAdjust_FormClosed);
            this.groupBoxIncrease.ResumeLayout(false);
            this.groupBoxDecrease.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
