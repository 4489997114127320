/*
 * Provides one row of a settings editor with a name label, a value label, a value combo box, a
 * hidden flags label and plus and minus buttons. The owner fills the row through the exposed child
 * controls. Picking a combo item looks up its number in the option list held in Tag and writes it
 * to the camera only when it differs from the current value.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Timelapse.Ui
{
    public class SettingEditor : UserControl
    {
        // components to design interface
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.ComboBox comboBoxValue;
        private System.Windows.Forms.Label labelFlags;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.ComponentModel.IContainer components = null;

        // types
        public uint Bits;
        /// <summary>
        /// ValueType and Bits are only stored here; IsDirty starts false and is set by the combo
        /// handler.
        /// </summary>
        public Type ValueType;
        public bool IsDirty;

        public CameraControl2.CameraController Source;

        /// <summary>
        /// Release the window resources aquired
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public SettingEditor(uint id, CameraControl2.CameraController desc, System.Type st, CameraControl2.CameraProperty tag)
        {
            InitializeComponent();

            // external reference - important!
            Bits = id;
            Source = desc;

            // type
            ValueType = st;
            IsDirty = false;

            // The handler reads this Tag with an "as" cast to OptionProperty, so any other object
            // here leaves the combo box without effect.
            this.Tag = tag;

            // PropValueFlags
            labelFlags.Visible = false;
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.labelValue = new System.Windows.Forms.Label();
            this.comboBoxValue = new System.Windows.Forms.ComboBox();
            this.labelFlags = new System.Windows.Forms.Label();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelName
            // 
            this.labelName.Location = new System.Drawing.Point(3, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(80, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LabelValue
            // 
            this.labelValue.Location = new System.Drawing.Point(89, 12);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(100, 13);
            this.labelValue.TabIndex = 1;
            this.labelValue.Text = "Value";
            // 
            // ComboBoxValue
            // 
            this.comboBoxValue.FormattingEnabled = true;
            this.comboBoxValue.Location = new System.Drawing.Point(195, 9);
            this.comboBoxValue.Name = "comboBoxValue";
            this.comboBoxValue.Size = new System.Drawing.Size(121, 21);
            this.comboBoxValue.TabIndex = 2;
            this.comboBoxValue.SelectedIndexChanged += new System.EventHandler(this.comboBoxValue_SelectedIndexChanged);
            // 
            // LabelFlags
            // 
            this.labelFlags.AutoSize = true;
            this.labelFlags.Location = new System.Drawing.Point(349, 12);
            this.labelFlags.Name = "labelFlags";
            this.labelFlags.Size = new System.Drawing.Size(32, 13);
            this.labelFlags.TabIndex = 3;
            this.labelFlags.Text = "Flags";
            // 
            // ButtonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(322, 0);
            this.buttonAdd.Name = "button1";
            this.buttonAdd.Size = new System.Drawing.Size(21, 22);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "+";
            this.buttonAdd.UseVisualStyleBackColor = true;
            // 
            // ButtonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(322, 23);
            this.buttonRemove.Name = "button2";
            this.buttonRemove.Size = new System.Drawing.Size(21, 22);
            this.buttonRemove.TabIndex = 5;
            this.buttonRemove.Text = "-";
            this.buttonRemove.UseVisualStyleBackColor = true;
            // 
            // UCSettingsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.labelFlags);
            this.Controls.Add(this.comboBoxValue);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.labelName);
            this.Name = "UCSettingsCtrl";
            this.Size = new System.Drawing.Size(533, 47);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public Label LabelName
        {
            get
            {
                return this.labelName;
            }
        }

        public Label LabelValue
        {
            get
            {
                return this.labelValue;
            }
        }

        public Label LabelFlags
        {
            get
            {
                return this.labelFlags;
            }
        }

        /// <summary>
        /// When the owner sets the selection on this combo box the handler also runs, but choosing
        /// the current value writes nothing.
        /// </summary>
        public ComboBox ComboBoxValue
        {
            get
            {
                return this.comboBoxValue;
            }
        }

        /// <summary>
        /// A chosen value that differs from the setting's goes to the camera.
        /// </summary>
        private void comboBoxValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            CameraControl.OptionProperty setting = this.Tag as CameraControl.OptionProperty;
            int value;
            // For example, if IntValue is 3 and the chosen text maps to 3, nothing is sent; text
            // missing from OptionValues is ignored too.
            if (setting == null || Source == null || comboBoxValue.SelectedItem == null) return;
            // The camera's worker rebuilds the list under this lock when the camera sends it.
            lock (setting.OptionValues)
                if (!setting.OptionValues.TryGetValue(comboBoxValue.SelectedItem.ToString(), out value) || (uint)value == setting.IntValue) return;
            // IsDirty is never cleared here, so after any write it stays true for the life of the
            // control.
            IsDirty = true;
            setting.NewStrValue = comboBoxValue.SelectedItem.ToString();
            // The controller is passed along with the setting, whose NewStrValue carries the
            // chosen text.
            Source.shutterController.WriteProperty(Source, setting);
        }
    }
}
