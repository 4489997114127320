/*
 * Tests the Phidget board through the running program's shared options, which every test here
 * reads and changes. The first test works the options page: it enables and opens the board, pulses
 * output 0, and keeps the page's values once OK is pressed. The second test counts rising edges on
 * outputs 0 and 1 while an autonomous timelapse runs. The third test drives a slave trigger by
 * writing input indices to the file the board reads. Each finally block puts back the trigger
 * index, the capture outputs and the mode, so the tests can run in any order.
 */
using System;
using System.Windows.Forms;
using Timelapse.Ui;
using Xunit;
using static Timelapse.Tests.ProgramFixture;
using Modes = PellaTo.MasterOptions.MasterSlaveModes;

namespace Timelapse.Tests
{
    // The Phidget board of stubs/phidgets: its options page, pulses during a timelapse, the slave trigger.
    public class PhidgetJobTests
    {
        /// <summary>
        /// Reads the options anew on every call, so a value one test leaves behind is seen by the
        /// next one.
        /// </summary>
        static PellaTo.PhidgetOptions Phidget()
        {
            return MainForm.AppOptions.phidgetOpts;
        }

        static void OpenBoard()
        {
            // Enabled is set before Open, and both run in one call through Do.
            Do(() => { Phidget().Enabled = true; Phidget().Open(); });
        }

        [Fact]
        public void OptionsPageOpensTheBoardAndPulsesItsOutputs()
        {
            try
            {
                // The predicate picks the options dialog out of the forms that the menu click
                // opens.
                Form dialog = DialogJobTests.OpenMenu("optionsToolStripMenuItem", f => f is AutoRampUi.OptionsDialog);
                // The page's own panel; other pages use the same control names.
                Control page = Call(() => dialog.Controls.Find("buttonTestMoco", true)[0].Parent);
                while (page.Name != "panel1") page = page.Parent;
                // All page fields are set before buttonOpen is clicked, so the board opens with
                // them already in place.
                Do(() =>
                {
                    ((CheckBox)page.Controls.Find("checkBoxEnabled", true)[0]).Checked = true;
                    ((NumericUpDown)page.Controls.Find("numericUpDownPulseOutputDuration", true)[0]).Value = 300;
                    ((NumericUpDown)page.Controls.Find("numericUpDownTriggerInputIndex", true)[0]).Value = 2;
                    Invoke(page.Controls.Find("buttonOpen", true)[0], "OnClick", EventArgs.Empty);
                });
                // The info box gets the serial number only once the open has succeeded, so this
                // also proves the board opened.
                Assert.Contains("Serial: 100001", Call(() => page.Controls.Find("textBoxInfo", true)[0].Text));
                Do(() => Invoke(page.Controls.Find("buttonTestMoco", true)[0], "OnClick", EventArgs.Empty));
                // Right after the test click, output 0 is closed and the label names it.
                Assert.True(Phidget().IfKit.outputs[0]);
                Assert.Equal("Closed relay indices: 0", Call(() => page.Controls.Find("labelMocoOutputState", true)[0].Text));
                // The pulse ends by itself within 5 s, and output 0 opens again.
                Assert.True(Wait(() => !Phidget().IfKit.outputs[0], 5));
                // The duration and index reach the options only through OK, which the next two
                // asserts check.
                DialogJobTests.Press(dialog, "buttonOK");
                Assert.Equal(300, Phidget().PulseOutputDuration);
                Assert.Equal(2, Phidget().TriggerInputIndex);
            }
            finally
            {
                EndAll();
                // Index 0 is put back because the slave test sets its own index and the other
                // tests expect 0.
                Do(() => Phidget().TriggerInputIndex = 0);
            }
        }

        [Fact]
        public void TimelapsePulsesTheMocoOutputEachFrameAndTheCaptureOutput()
        {
            CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
            OpenBoard();
            int moco = 0, capture = 0;
            // Only rising edges (Value true) are counted, so each pulse counts once on its index.
            Phidgets.Events.OutputChangeEventHandler count = (s, e) =>
            {
                if (e.Value && e.Index == 0) moco++;
                if (e.Value && e.Index == 1) capture++;
            };
            // Capture pulses go to output 1 instead of 0, so capture edges can be told apart from
            // moco edges on output 0.
            Do(() => { Phidget().CaptureOutputs[0] = false; Phidget().CaptureOutputs[1] = true; });
            Phidget().IfKit.OutputChange += count;
            try
            {
                MasterAndHelpJobTests.ChooseMode(Modes.Autonomous, "moco", "capture");
                TimelapseJobTests.SetInterval(2);
                Click("buttonStartTimelapse");
                // At a 2 s interval, two moco edges take at least two frames; 60 s leaves room for
                // a slow start.
                Assert.True(Wait(() => moco >= 2 && capture >= 1, 60), Log());
                TimelapseJobTests.Stop();
                // Both pulses of a frame end.
                Assert.True(Wait(() => !Phidget().IfKit.outputs[0] && !Phidget().IfKit.outputs[1], 5));
            }
            finally
            {
                EndAll();
                // The handler is removed so later tests on the same board don't keep counting.
                Phidget().IfKit.OutputChange -= count;
                Do(() => { Phidget().CaptureOutputs[0] = true; Phidget().CaptureOutputs[1] = false; });
                MasterAndHelpJobTests.ChooseMode(Modes.Autonomous);
            }
        }

        [Fact]
        public void SlaveShootsWhenItsTriggerInputIsClosedFromOutside()
        {
            CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
            string inputs = System.IO.Path.Combine(CaptureFolder, "PhidgetInputs.txt");
            System.IO.Directory.CreateDirectory(CaptureFolder);
            // The board reads the file named by PHIDGETS_SIM_INPUT_FILE from its next opening on.
            Environment.SetEnvironmentVariable("PHIDGETS_SIM_INPUT_FILE", inputs);
            // The board is closed and opened again so it picks up the variable set above.
            Do(() => Phidget().Close());
            OpenBoard();
            MasterAndHelpJobTests.ChooseMode(Modes.Slave_Phidget);
            try
            {
                Do(() => Phidget().TriggerInputIndex = 2);
                int before = CameraJobTests.ImagesBefore();
                // Only input 3 is closed, not trigger input 2, so no image may arrive within 2 s.
                System.IO.File.WriteAllText(inputs, "3");
                System.Threading.Thread.Sleep(2000);
                Assert.Equal(before, CameraJobTests.ImageCount());
                // Input 2 is now closed as well, which must trigger exactly one shot.
                System.IO.File.WriteAllText(inputs, "2 3");
                Assert.True(Wait(() => CameraJobTests.ImageCount() > before), Log());
                // The input stays closed for 2 more seconds, and the count must still be before +
                // 1, so a held input does not shoot again.
                System.Threading.Thread.Sleep(2000);
                Assert.Equal(before + 1, CameraJobTests.ImageCount());
            }
            finally
            {
                // An empty file opens every input; the wait makes sure the board has seen this
                // before the file is deleted.
                System.IO.File.WriteAllText(inputs, "");
                Assert.True(Wait(() => !Phidget().IfKit.inputs[2] && !Phidget().IfKit.inputs[3], 5));
                System.IO.File.Delete(inputs);
                Environment.SetEnvironmentVariable("PHIDGETS_SIM_INPUT_FILE", null);
                Do(() => Phidget().TriggerInputIndex = 0);
                MasterAndHelpJobTests.ChooseMode(Modes.Autonomous);
            }
        }
    }
}
