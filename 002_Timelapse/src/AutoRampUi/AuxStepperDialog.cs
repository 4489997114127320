/*
 * Lists the known aux steppers by name and, on OK, stores the chosen one in the options' current
 * setup. Setting Options first adds the default steppers, then fills the combo box in the same
 * order as knownAuxSteppers. That shared order is what lets buttonOK_Click map the selected index
 * straight back into the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoRampUi
{
	/// <summary>
	/// Chooses the stepper motor of the aux (Z) axis from the known ones.
	/// </summary>
	public class AuxStepperDialog : Form
	{
		PellaTo.PanTiltOptions mOptions;
		ComboBox comboBoxKnownSteppers;
		Button buttonOK;

		/// <summary>
		/// Options must be set to a non-null value before OK is pressed: the setter rebuilds the
		/// list at once, and buttonOK_Click dereferences mOptions.
		/// </summary>
		public PellaTo.PanTiltOptions Options { get { return mOptions; } set { mOptions = value; RefreshSteppers(); } }

		public AuxStepperDialog()
		{
			Text = "Aux Stepper";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 80);
			comboBoxKnownSteppers = new ComboBox();
			comboBoxKnownSteppers.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxKnownSteppers.Location = new Point(12, 12);
			comboBoxKnownSteppers.Size = new Size(276, 21);
			buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.Location = new Point(213, 45);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			Controls.Add(comboBoxKnownSteppers);
			Controls.Add(buttonOK);
			AcceptButton = buttonOK;
		}

		void RefreshSteppers()
		{
			// Defaults are added before the list is read so that they appear among the choices.
			mOptions.AddDefaultAuxSteppers();
			comboBoxKnownSteppers.Items.Clear();
			foreach (PellaTo.AuxStepper stepper in mOptions.knownAuxSteppers)
			{
				comboBoxKnownSteppers.Items.Add(stepper.Name);
				// Names are matched ignoring case, and if several match, the last one stays
				// selected. With no current stepper, nothing is selected after Items.Clear.
				if (mOptions.CurrentSetup.AuxStepper != null && string.Compare(stepper.Name, mOptions.CurrentSetup.AuxStepper.Name, true) == 0)
					comboBoxKnownSteppers.SelectedIndex = comboBoxKnownSteppers.Items.Count - 1;
			}
		}

		void buttonOK_Click(object sender, EventArgs e)
		{
			// The combo index doubles as an index into knownAuxSteppers, which holds only because
			// items were added in that order. The setup receives the Clone() result, not the
			// listed object.
			if (comboBoxKnownSteppers.SelectedIndex >= 0)
				mOptions.CurrentSetup.AuxStepper = (PellaTo.AuxStepper)((PellaTo.AuxStepper)mOptions.knownAuxSteppers[comboBoxKnownSteppers.SelectedIndex]).Clone();
			// OK is returned even when nothing is selected, and in that case the current setup is
			// left unchanged.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
