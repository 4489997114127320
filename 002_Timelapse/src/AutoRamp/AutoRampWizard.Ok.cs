using System;
using System.Windows.Forms;

namespace AutoRamp
{
	public partial class AutoRampWizard
	{
		/// <summary>
		/// Shows what the enabled ND filters pass: each filter's and their total fraction of light.
		/// </summary>
		private void RefreshFilterFractions()
		{
			double total = 0;
			string text = "";
			if (useFilterA) { total += filterStopsA; text += string.Format("1: 1/{0:n0} ", Math.Pow(2, filterStopsA)); }
			if (useFilterB) { total += filterStopsB; text += string.Format("2: 1/{0:n0} ", Math.Pow(2, filterStopsB)); }
			if (useFilterC) { total += filterStopsC; text += string.Format("3: 1/{0:n0} ", Math.Pow(2, filterStopsC)); }
			labelNDValues.Text = total > 0 ? string.Format("{0}= {1:n1} stops (1/{2:n0})", text, total, Math.Pow(2, total)) : "No ND filter";
		}

		/// <summary>
		/// Keeps what was set: the filters, bulb and Tv limits and the locked Av go to the
		/// shutter's ramper, the ISO shifts and Av ramping to the project's ramper.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			if (mShutter != null)
			{
				TalmeVio.CameraShutter.AutoRamp ramper = mShutter.AutoRamper;
				ramper.UseNDFilterA = useFilterA;
				ramper.UseNDFilterB = useFilterB;
				ramper.UseNDFilterC = useFilterC;
				ramper.NDFilterStopsA = filterStopsA;
				ramper.NDFilterStopsB = filterStopsB;
				ramper.NDFilterStopsC = filterStopsC;
				ramper.MinimumBulbTime = (double)numericUpDownMinimumBulbTime.Value;
				ramper.MinTv = (double)numericUpDownSwitchTime.Value;
				ramper.MaxTv = (double)numericUpDownMaximumManual.Value;
				if (checkBoxLockAv.Checked)
				{
					ramper.MinAv = (double)numericUpDownAvValue.Value;
					ramper.MaxAv = (double)numericUpDownAvValue.Value;
				}
			}
			if (project != null)
			{
				project.Ramper.MaxISOReciprocityWithNoNDFilter = (double)numericUpDownMaxISOReciprocityWithNoNDFilter.Value;
				project.Ramper.MaxISOReciprocityWithLargeNDFilter = (double)numericUpDownMaxISOReciprocityWithLargeNDFilter.Value;
				project.Ramper.LargeNDFilterThreshold = (double)numericUpDownLargeNDFilterThreshold.Value;
				project.Ramper.UseLargeNDFilterThreshold = checkBoxUseLargeNDFilterThreshold.Checked;
				project.Ramper.RampAv = checkBoxAvRamp.Checked;
				project.changed = true;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
