/*
 * Lets the user pick the iris stepper for the current pan/tilt setup from the options' list of
 * known steppers. Assigning Options builds the drop-down list and preselects the current stepper.
 * OK copies the chosen entry into the current setup and closes the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoRampUi
{
	/// <summary>
	/// Chooses the stepper motor that turns the cine lens iris from the known ones.
	/// </summary>
	public class StepperDialog : Form
	{
		PellaTo.PanTiltOptions mOptions;
		ComboBox comboBoxKnownSteppers;
		Button buttonOK;

		/// <summary>
		/// The setter is what fills the list, so the list stays empty until Options is assigned.
		/// </summary>
		public PellaTo.PanTiltOptions Options { get { return mOptions; } set { mOptions = value; RefreshSteppers(); } }

		public StepperDialog()
		{
			Text = "Iris Stepper";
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
			// This runs before the list is rebuilt, so anything it adds to knownSteppers is listed
			// too.
			mOptions.AddDefaultIrisStepper();
			comboBoxKnownSteppers.Items.Clear();
			foreach (PellaTo.IrisStepper stepper in mOptions.knownSteppers)
			{
				comboBoxKnownSteppers.Items.Add(stepper.Name);
				// Names are compared ignoring case. If several known steppers share the current
				// name, the last one listed ends up selected. With no current stepper, nothing is
				// selected.
				if (mOptions.CurrentSetup.IrisStepper != null && string.Compare(stepper.Name, mOptions.CurrentSetup.IrisStepper.Name, true) == 0)
					comboBoxKnownSteppers.SelectedIndex = comboBoxKnownSteppers.Items.Count - 1;
			}
		}

		void buttonOK_Click(object sender, EventArgs e)
		{
			// The combo items were added in knownSteppers order, so the selected index maps
			// straight into that list. A clone is stored rather than the list entry itself. With
			// nothing selected, the setup is left unchanged but the dialog still returns OK.
			if (comboBoxKnownSteppers.SelectedIndex >= 0)
				mOptions.CurrentSetup.IrisStepper = (PellaTo.IrisStepper)((PellaTo.IrisStepper)mOptions.knownSteppers[comboBoxKnownSteppers.SelectedIndex]).Clone();
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
