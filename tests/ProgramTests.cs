/*
 * Checks that the settings panels show values from the project, the options and the shutter, and
 * that the main window starts with each tab holding its panel. The panels get distinct values
 * (1.5, 321, COM9, 99), so each assert traces back to exactly one source.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Timelapse.Ui;
using Xunit;
using static Timelapse.Tests.ProgramFixture;

namespace Timelapse.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void PanelsReadTheProjectAndTheOptions()
        {
            // The panels are made on the program's window thread, as the program makes its own:
            // under Mono, background workers report to the thread of the first control, and
            // windows on a second thread share the X connection unsafely.
            Do(() =>
            {
                var project = new TordeVex.Project();
                var options = new PellaTo.Options();
                options.ResetToDefaults();
                // Each field gets a value that differs from its default, so a panel showing the
                // default would fail.
                project.Ramper.FEVReferenceDuration = 1.5;
                options.autorampOpts.ShowWizard = false;
                project.Mx2DollySettings.StepCountLimit = 321;
                options.panTiltOpts.ComPort = "COM9";
                using (var form = new Form())
                {
                    var ramp = new AutoRamp.AutoRampSettingsPanel();
                    var dolly = new TordeVex.MX2DollySettingsPanel();
                    var panTilt = new AutoRampUi.PanTiltOptionsControl();
                    form.Controls.AddRange(new Control[] { ramp, dolly, panTilt });
                    // The form is shown before the panels get their data, as a running window
                    // would be.
                    form.Show();
                    var shutter = new TalmeVio.CameraShutter();
                    // The maximum luminance comes from the shutter's AutoRamper, not from the
                    // options, which is why the panel is given the shutter as well.
                    shutter.AutoRamper.MaxLum = 99;
                    ramp.project = project;
                    ramp.options = options;
                    ramp.Shutter = shutter;
                    dolly.Opts = options;
                    dolly.Project = project;
                    panTilt.HostForm = form;
                    panTilt.Options = options.panTiltOpts;

                    Assert.Equal(99m, Get<NumericUpDown>(ramp, "numericUpDownMaximumLuminance").Value);
                    Assert.Equal(1.5m, Get<NumericUpDown>(ramp, "numericUpDownFEVReferenceDuration").Value);
                    // With ShowWizard false, the wizard button stays hidden.
                    Assert.False(Get<Button>(ramp, "buttonWizard").Visible);
                    Assert.Equal(321m, Get<NumericUpDown>(dolly, "numericUpDownStepCountLimit").Value);
                    Assert.Equal("Port 'COM9'", Get<Label>(panTilt, "labelComPort").Text);
                }
            });
        }

        [Fact]
        public void MainWindowStartsWithItsTabsAndPanels()
        {
            MainForm main = ProgramFixture.Form;
            Assert.NotNull(Call(() => Get<TordeVex.Project>(main, "project")));
            // Grouping by i / 2 pairs each name with the one after it: indices 0 and 1 give
            // tabPageAutoRamp with rampPlan, and 6 and 7 give tabPagePanTilt with
            // luminanceSettings.
            foreach (var tabAndPanel in new[] { "tabPageAutoRamp", "rampPlan", "tabPageAutoRampInterval", "rampSettings", "tabPageDolly", "dollyPanel", "tabPagePanTilt", "luminanceSettings" }.Select((n, i) => new { n, i }).GroupBy(x => x.i / 2))
            {
                // First gives the tab name and Last gives the panel name of the pair.
                string tab = tabAndPanel.First().n, panel = tabAndPanel.Last().n;
                // The panel name is the assert message, so a failure shows which pair broke.
                Assert.True(Call(() => Get<TabPage>(main, tab).Controls.Contains(Get<Control>(main, panel))), panel);
            }
            Assert.NotNull(Call(() => Get<object>(main, "ProgramTracker")));
        }
    }
}
