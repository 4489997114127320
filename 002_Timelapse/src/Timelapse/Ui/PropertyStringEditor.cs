/*
 * Shows one camera property as a row whose value is either an editable text box or a fixed label,
 * and sends typed changes back to the camera. BindItem fills both from the property and shows the
 * text box only when the property is neither read-only nor static. Unless IsEditing is set, each
 * text change runs WriteTypedValue. That method reads the property from Tag and writes it through
 * the controller's shutterController.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Timelapse.Ui
{
    using CameraControl = CameraControl2.CameraController;
    using CameraProperty = CameraControl2.CameraProperty;
	public partial class PropertyStringEditor : UserControl
	{
		public uint ValueId;

		public Type ValueType;

		public bool IsEditing;

		public CameraControl Descriptor;

		private IContainer components = null;

		private TextBox textBoxValue;

		private Label labelName;

		private Label labelFlags;

		private Label labelValue;

		public string LabelName
		{
			get
			{
				return labelName.Text;
			}
			set
			{
				labelName.Text = value;
			}
		}

		public string TextValue
		{
			get
			{
				return textBoxValue.Text;
			}
			set
			{
				textBoxValue.Text = value;
			}
		}

		public string LabelFlags
		{
			get
			{
				return labelFlags.Text;
			}
			set
			{
				labelFlags.Text = value;
			}
		}

		public PropertyStringEditor()
		{
			InitializeComponent();
			IsEditing = false;
			// Points the text box back to this editor, so a handler given only the text box can
			// reach the row.
			textBoxValue.Tag = this;
			labelFlags.Visible = false;
		}

		public PropertyStringEditor(uint valueId, CameraControl descriptor, Type valueType, CameraProperty item)
		{
			InitializeComponent();
			ValueId = valueId;
			Descriptor = descriptor;
			ValueType = valueType;
			IsEditing = false;
			base.Tag = item;
			textBoxValue.Tag = this;
			labelFlags.Visible = false;
		}

		public void BindItem(CameraProperty item)
		{
			labelName.Text = item.Name;
			labelValue.Text = item.DisplayString;
			// Setting the text raises TextChanged. WriteTypedValue then compares the text with
			// StrValue, so a DisplayString that differs from StrValue is written back unless
			// IsEditing is set.
			textBoxValue.Text = item.DisplayString;
			if (!item.ReadOnly && !item.IsStatic)
			{
				labelValue.Visible = false;
				textBoxValue.Visible = true;
			}
			else
			{
				labelValue.Visible = true;
				textBoxValue.Visible = false;
			}
			labelFlags.Text = item.BuildStatusFlags();
		}

		private void OnValueTextChanged(object sender, EventArgs e)
		{
			// While IsEditing is true, text changes skip WriteTypedValue(), including changes made through
			// TextValue or BindItem.
			if (!IsEditing)
			{
				WriteTypedValue();
			}
		}

		private void OnValueLeave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A value typed in that differs from the property's goes to the camera.
		/// </summary>
		private void WriteTypedValue()
		{
			CameraProperty item = base.Tag as CameraProperty;
			if (item == null || Descriptor == null || Descriptor.shutterController == null) return;
			// Case- and culture-sensitive comparison: text that already equals StrValue, such as
			// the text just after binding, sends nothing.
			if (string.Compare(textBoxValue.Text, item.StrValue) == 0) return;
			item.NewStrValue = textBoxValue.Text;
			Descriptor.shutterController.WriteProperty(Descriptor, item);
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
			textBoxValue = new TextBox();
			labelName = new Label();
			labelFlags = new Label();
			labelValue = new Label();
			SuspendLayout();
			textBoxValue.Location = new Point(87, 0);
			textBoxValue.Name = "textBoxValue";
			textBoxValue.Size = new Size(140, 20);
			textBoxValue.TabIndex = 0;
			textBoxValue.TextChanged += OnValueTextChanged;
			textBoxValue.Leave += OnValueLeave;
			labelName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			labelName.Location = new Point(3, 2);
			labelName.Name = "labelName";
			labelName.Size = new Size(82, 13);
			labelName.TabIndex = 1;
			labelName.Text = "Name";
			labelName.TextAlign = ContentAlignment.MiddleRight;
			labelFlags.AutoSize = true;
			labelFlags.Location = new Point(230, 2);
			labelFlags.Name = "labelFlags";
			labelFlags.Size = new Size(32, 13);
			labelFlags.TabIndex = 3;
			labelFlags.Text = "Flags";
			labelValue.AutoSize = true;
			labelValue.Location = new Point(87, 2);
			labelValue.Name = "labelValue";
			labelValue.Size = new Size(0, 13);
			labelValue.TabIndex = 4;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(labelValue);
			base.Controls.Add(labelFlags);
			base.Controls.Add(labelName);
			base.Controls.Add(textBoxValue);
			base.Name = "UCPropertyString";
			base.Size = new Size(498, 20);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
