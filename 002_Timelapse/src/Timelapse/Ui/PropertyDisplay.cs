/*
 * Shows one camera property as a read-only row with a bold name label, a value label and a flags
 * label. The constructor stores the property's id, owning controller and value type in public
 * fields, and keeps the property itself in Tag. BindItem then copies the property's name, display
 * string and status flags into the three labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Timelapse.Ui
{
    using CameraControl = CameraControl2.CameraController;
    using CameraProperty = CameraControl2.CameraProperty;
	public class PropertyDisplay : UserControl
	{
		private IContainer components = null;

		private Label labelName;

		private Label labelValue;

		private Label labelFlags;

		public uint ValueId;

		public Type ValueType;

		public bool IsEditing;

		public CameraControl Descriptor;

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

		public string LabelValue
		{
			get
			{
				return labelValue.Text;
			}
			set
			{
				labelValue.Text = value;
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
			labelName = new Label();
			labelValue = new Label();
			labelFlags = new Label();
			SuspendLayout();
			labelName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			labelName.Location = new Point(3, 2);
			labelName.Name = "labelName";
			labelName.Size = new Size(80, 13);
			labelName.TabIndex = 0;
			labelName.Text = "Name";
			labelName.TextAlign = ContentAlignment.MiddleRight;
			labelValue.Location = new Point(87, 2);
			labelValue.Name = "labelValue";
			labelValue.Size = new Size(150, 13);
			labelValue.TabIndex = 1;
			labelValue.Text = "Value";
			labelValue.TextAlign = ContentAlignment.MiddleLeft;
			labelFlags.AutoSize = true;
			labelFlags.Location = new Point(240, 2);
			labelFlags.Name = "labelFlags";
			labelFlags.Size = new Size(32, 13);
			labelFlags.TabIndex = 2;
			labelFlags.Text = "Flags";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(labelFlags);
			base.Controls.Add(labelValue);
			base.Controls.Add(labelName);
			base.Name = "UCProperty";
			base.Size = new Size(450, 20);
			ResumeLayout(false);
			PerformLayout();
		}

		public PropertyDisplay(uint valueId, CameraControl descriptor, Type valueType, CameraProperty item)
		{
			InitializeComponent();
			ValueId = valueId;
			Descriptor = descriptor;
			ValueType = valueType;
			IsEditing = false;
			// The property object rides in Tag, so code holding only the control can get back to
			// it.
			base.Tag = item;
			// Hidden from the start, so the flags text BindItem writes is not shown until a caller
			// makes this label visible.
			labelFlags.Visible = false;
		}

		public void BindItem(CameraProperty item)
		{
			labelName.Text = item.Name;
			labelValue.Text = item.DisplayString;
			labelFlags.Text = item.BuildStatusFlags();
		}
	}
}
