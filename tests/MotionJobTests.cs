/*
 * Tests motion control over serial ports, with each device simulated by a script behind a
 * pseudo-terminal. Simulate starts socat, which links a pty under the port's name in the working
 * directory to the simulator script, and returns the simulator's log file; Count then reads that
 * log to see what the program sent. Every started process goes into the caller's list, which Stop
 * kills in the test's finally block. OpenDolly and OpenHead set up the dolly and head options,
 * connect them, and wait until the device has been identified. The tests cover dolly steps per
 * frame, an externally timed bulb, master panels that drive the program as their slave, and a head
 * that follows its plan.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Timelapse.Ui;
using Xunit;
using static Timelapse.Tests.ProgramFixture;
using Modes = PellaTo.MasterOptions.MasterSlaveModes;

namespace Timelapse.Tests
{
    // Motion control over serial ports, against stubs/serial/motion_sim.py joined to a pty by socat.
    // The test run needs LD_PRELOAD=stubs/serial/bin/libptyshim.so (README).
    public class MotionJobTests
    {
        /// <summary>Starts the simulator as a device on the port of this name; returns its log.</summary>
        static string Simulate(string kind, string port, List<Process> started)
        {
            // Walks up from the working directory through its parents until one holds
            // stubs/serial.
            string root = Directory.GetCurrentDirectory();
            while (!Directory.Exists(Path.Combine(root, "stubs", "serial"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            // The pty link takes the port's name in the working directory, so COM3 becomes ./COM3,
            // and its log is COM3.log in the capture folder.
            string link = Path.Combine(Directory.GetCurrentDirectory(), port), log = Path.Combine(CaptureFolder, port + ".log");
            Directory.CreateDirectory(CaptureFolder);
            // Any old log is deleted, so counts begin at zero for this run.
            File.Delete(log);
            // One side of socat is a raw pty without echo, reached through the link; the other
            // side runs the simulator with the device kind and the log path.
            string command = string.Format("pty,raw,echo=0,link={0} \"EXEC:python3 {1} {2} {3}\"", link, Path.Combine(root, "stubs", "serial", "motion_sim.py"), kind, log);
            started.Add(Process.Start(new ProcessStartInfo("socat", command) { UseShellExecute = false }));
            // The test fails if the link does not appear within the limit.
            Assert.True(Wait(() => File.Exists(link), 10), "no " + link);
            // socat makes the link a moment before the pty can be opened
            System.Threading.Thread.Sleep(1000);
            return log;
        }

        static int Count(string log, string line)
        {
            // Counts lines that begin with the prefix, so "move" also matches longer lines
            // beginning with it; a missing log counts as 0.
            return File.Exists(log) ? File.ReadAllLines(log).Count(l => l.StartsWith(line)) : 0;
        }

        static void Stop(List<Process> started)
        {
            // Only processes still running are killed.
            foreach (Process process in started)
                if (!process.HasExited) process.Kill();
        }

        static PellaTo.DollyOptions Dolly()
        {
            return MainForm.AppOptions.dollyOpts;
        }

        static void OpenDolly(string port, string log)
        {
            Do(() =>
            {
                // An open port is closed first, so the new port name and settings take effect when
                // it is reopened.
                if (Dolly().PortIsOpen()) Dolly().CloseSerialPort();
                Dolly().ComPort = port;
                Dolly().EnableDollyControl = true;
                Dolly().ControlMethod = PellaTo.DollyOptions.Method.MX2Direct;
                Dolly().EnableMX2BulbControl = true;
                // OpenSerialPort returns null when the port opened.
                Assert.Null(Dolly().OpenSerialPort());
            });
            // The MX2 is sent its initialization a while after its version reply.
            Assert.True(Wait(() => Dolly().IsMX2Compatible && Count(log, "cmd v") >= 2, 20), "no initialization");
        }

        [Fact]
        public void Mx2DollyStepsEachFrameUntilItsTravelLimit()
        {
            var started = new List<Process>();
            try
            {
                // Each test uses its own port name, so one simulator's link and log never meet
                // another's.
                string log = Simulate("mx2", "COM3", started);
                OpenDolly("COM3", log);
                CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
                Do(() =>
                {
                    Get<CheckBox>(ProgramFixture.Form, "checkBoxDollyActive").Checked = true;
                    // The limit lies two steps past the dolly's count, so, for example, a count of
                    // 10 gives a limit of 12, and only two steps are taken however many frames are
                    // shot.
                    Get<TordeVex.Project>(ProgramFixture.Form, "project").Mx2DollySettings.StepCountLimit = Dolly().StepCount + 2;
                });
                TimelapseJobTests.SetInterval(2);
                int before = CameraJobTests.ImagesBefore();
                Click("buttonStartTimelapse");
                Assert.True(Wait(() => CameraJobTests.ImageCount() >= before + 4, 60), Log());
                TimelapseJobTests.Stop();
                // At least four frames were shot, but the travel limit allows exactly two steps.
                Assert.Equal(2, Count(log, "step"));
                // A USB relay board gets its on bytes, then its off bytes when the pulse ends.
                Do(() =>
                {
                    // Switches the same port to relay control and invokes the dolly panel's step
                    // button directly.
                    Dolly().ControlMethod = PellaTo.DollyOptions.Method.USBRelay;
                    Invoke(Get<UserControl>(ProgramFixture.Form, "dollyPanel").Controls.Find("buttonStepDolly", true)[0], "OnClick", EventArgs.Empty);
                });
                Assert.True(Wait(() => Count(log, "relay 1") == 1 && Count(log, "relay 0") == 1, 10), File.ReadAllText(log));
            }
            finally
            {
                EndAll();
                Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxDollyActive").Checked = false);
                Do(() => Dolly().CloseSerialPort());
                Stop(started);
            }
        }

        /// <summary>Ticks EXT and presses: the unit times a bulb of 1 s, and its cable gives the camera's image.</summary>
        static void ExternalBulb(string log)
        {
            int before = CameraJobTests.ImagesBefore();
            Do(() =>
            {
                // Ticking EXT takes the one controller whose bulb control is on.
                MainForm.AppOptions.masterOpts.BulbController = PellaTo.MasterOptions.BulbControllers.Internal;
                // The controller is set before EXT is ticked.
                Get<CheckBox>(ProgramFixture.Form, "checkBoxUseExtBulbControl").Checked = true;
                Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownBulbDuration").Value = 1;
                Get<RadioButton>(ProgramFixture.Form, "radioButtonReleaseBulb").Checked = true;
            });
            Click("buttonRelease");
            // The unit reports one timed bulb, and its log holds this exact bulb line.
            Assert.True(Wait(() => Count(log, "bulb") == 1, 20), Log());
            Assert.True(File.ReadAllLines(log).Any(l => l == "bulb 967"), File.ReadAllText(log));
            Assert.True(Wait(() => CameraJobTests.ImageCount() == before + 1, 20), Log());
            // The image title gives the 1 s bulb as its shutter time.
            Assert.StartsWith("Tv 1.000s ", Call(() => Get<Label>(ProgramFixture.Form, "labelImageTitle").Text));
            Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxUseExtBulbControl").Checked = false);
        }

        [Fact]
        public void ExternalBulbIsTimedByTheMx2OrTheTb3()
        {
            var started = new List<Process>();
            try
            {
                // The simulated MX2 or TB3 closes the simulated camera's shutter cable.
                Environment.SetEnvironmentVariable("EDSDK_SIM_CABLE_FILE", Path.Combine(CaptureFolder, "cable"));
                string log = Simulate("mx2", "COM6", started);
                OpenDolly("COM6", log);
                CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
                ExternalBulb(log);
                // Turning off the MX2's bulb control leaves the TB3 as the one controller whose
                // bulb control is on.
                Do(() => Dolly().EnableMX2BulbControl = false);
                log = Simulate("tb3", "COM7", started);
                // The TB3 gets its own port and simulator, beside the MX2 simulator that is still
                // running.
                OpenHead("COM7");
                Do(() => Head().EnableTB3BulbControl = true);
                ExternalBulb(log);
            }
            finally
            {
                Environment.SetEnvironmentVariable("EDSDK_SIM_CABLE_FILE", null);
                Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxUseExtBulbControl").Checked = false);
                // The head, the dolly port, the simulators and the release mode are all put back,
                // even when an assert failed.
                Do(() => { Head().EnableTB3BulbControl = false; Head().Disconnect(); Dolly().CloseSerialPort(); });
                Stop(started);
                CameraJobTests.BackToManual();
            }
        }

        [Fact]
        public void Mx3MasterPanelReadsTheDollyAndDrivesItsSlave()
        {
            var started = new List<Process>();
            try
            {
                string log = Simulate("mx3", "COM4", started);
                // Here the port is not opened through OpenDolly but through the master panel's
                // Open button.
                Do(() => { if (Dolly().PortIsOpen()) Dolly().CloseSerialPort(); Dolly().ComPort = "COM4"; Dolly().EnableDollyControl = true; });
                var panel = Call(() => Get<MX3Controls.Mx3MasterPanel>(ProgramFixture.Form, "apiSettings"));
                Do(() => Invoke(Get<Button>(panel, "buttonOpen"), "OnClick", EventArgs.Empty));
                // The port counts as open once the unit has answered as MX3 compatible and the
                // simulator has seen its "ed" command once.
                Assert.True(Wait(() => Dolly().IsMX3Compatible && Count(log, "cmd ed") == 1, 20), File.ReadAllText(log));
                Assert.True(Call(() => Get<Button>(panel, "buttonReadMX3").Enabled));
                Do(() => Get<NumericUpDown>(panel, "numericUpDownAxisSpeed").Value = 3);
                // Setting the axis speed to 3 sends the unit the matching command.
                Assert.True(Wait(() => Count(log, "cmd a1s3") == 1, 10), File.ReadAllText(log));
                Do(() =>
                {
                    // Saving and then loading the panel's settings sends the saved values to the
                    // unit.
                    Invoke(Get<Button>(panel, "buttonSaveSettings"), "OnClick", EventArgs.Empty);
                    Invoke(Get<Button>(panel, "buttonLoadSettings"), "OnClick", EventArgs.Empty);
                });
                // The settings saved with the project go to the unit.
                Assert.True(Wait(() => File.ReadAllLines(log).Any(l => l.StartsWith("cmd s1") || l.StartsWith("cmd s0")), 10), File.ReadAllText(log));

                CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
                // The program becomes the MX3's slave, and the program is set to start at once.
                MasterAndHelpJobTests.ChooseMode(Modes.Slave_MX3);
                Do(() =>
                {
                    TordeVex.ProgramSettings program = Get<TordeVex.Project>(ProgramFixture.Form, "project").Program;
                    program.StartCondition = TordeVex.ProgramSettings.RunWhen.Immediately;
                });
                int before = CameraJobTests.ImagesBefore();
                // The click is posted to the form with BeginInvoke, so the test thread goes on to
                // watch the log while the handler runs.
                ProgramFixture.Form.BeginInvoke(new Action(() => Invoke(Get<Button>(ProgramFixture.Form, "buttonProgramBegin"), "OnClick", EventArgs.Empty)));
                // The program begins by sending r1 and ends with r0; in between, w0 commands come
                // alongside the images.
                Assert.True(Wait(() => Count(log, "cmd r1") == 1, 30), Log() + File.ReadAllText(log));
                Assert.True(Wait(() => CameraJobTests.ImageCount() >= before + 2 && Count(log, "cmd w0") >= 2, 60), Log() + File.ReadAllText(log));
                Click("buttonProgramEnd");
                Assert.True(Wait(() => Count(log, "cmd r0") == 1, 30), Log() + File.ReadAllText(log));
            }
            finally
            {
                EndAll();
                MasterAndHelpJobTests.ChooseMode(Modes.Autonomous);
                Do(() => Dolly().CloseSerialPort());
                Stop(started);
            }
        }

        static PellaTo.PanTiltOptions Head()
        {
            return MainForm.AppOptions.panTiltOpts;
        }

        /// <summary>Connects the head through the Pan/Tilt tab's Open button.</summary>
        static void OpenHead(string port)
        {
            Do(() =>
            {
                // A connected head is disconnected first, so the new port takes effect.
                if (Head().IsPortOpen()) Head().Disconnect();
                Head().ComPort = port;
                Head().EnablePanTiltControl = true;
                MainForm.AppOptions.featureOpts.ShowPanTiltControls = true;
                // The Open button is looked for inside the luminanceSettings control.
                Invoke(Get<UserControl>(ProgramFixture.Form, "luminanceSettings").Controls.Find("buttonOpen", true)[0], "OnClick", EventArgs.Empty);
            });
            // The head must report as Emotimo, finish all its queries and hold valid limits before
            // it counts as connected.
            Assert.True(Wait(() => Head().IsEmotimo && Head().QueryAllCompleted && Head().HasValidLimits(), 20), "head not read");
        }

        [Fact]
        public void PanTiltHeadJogsFromItsOptionsPageAndFollowsItsPlanFrameByFrame()
        {
            var started = new List<Process>();
            try
            {
                string log = Simulate("tb3", "COM5", started);
                OpenHead("COM5");
                Form dialog = DialogJobTests.OpenMenu("optionsToolStripMenuItem", f => f is AutoRampUi.OptionsDialog);
                // The button's parent is the options page that holds the jog buttons.
                Control page = Call(() => dialog.Controls.Find("buttonMoveLeft", true)[0].Parent);
                Do(() => Invoke(page.Controls.Find("buttonMoveLeft", true)[0], "OnClick", EventArgs.Empty));
                // The head's own setup round after its queries moves it to where it is commanded, so
                // the jog's move to -200 may come once or twice.
                Assert.True(Wait(() => Count(log, "cmd po-200") == 1 && Count(log, "move -200 0 0") >= 1, 10), File.ReadAllText(log));
                foreach (string chooser in new[] { "buttonChooseLens", "buttonChooseStepper", "buttonChooseAuxStepper" })
                {
                    // Each chooser opens one of the three dialog types, which is closed again
                    // before the next.
                    Form chosen = OpenModal(() => Invoke(dialog.Controls.Find(chooser, true)[0], "OnClick", EventArgs.Empty), f => f is AutoRampUi.CineLensDialog || f is AutoRampUi.StepperDialog || f is AutoRampUi.AuxStepperDialog);
                    Do(() => chosen.Close());
                    Assert.True(Wait(() => !chosen.Visible));
                }
                Form calibrate = OpenModal(() => Invoke(dialog.Controls.Find("buttonCalibrate", true)[0], "OnClick", EventArgs.Empty), f => f.Text == "Pan/Tilt Control");
                // Answering Yes to the calibration question sends the head a command whose log
                // line begins with "re".
                Do(() => calibrate.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick());
                Assert.True(Wait(() => Count(log, "re") == 1, 10), File.ReadAllText(log));
                DialogJobTests.Press(dialog, "buttonOK");

                CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
                Do(() =>
                {
                    TordeVex.PanTiltSettings plan = Get<TordeVex.Project>(ProgramFixture.Form, "project").PanTiltSettings;
                    // The plan runs from step 0 to the end position (20, 10) in 10 steps, so every
                    // frame moves the head.
                    plan.EndPosition = new TalmeVio.Position(20, 10);
                    plan.StepCount = 10;
                    plan.StepNext = 0;
                    Get<CheckBox>(ProgramFixture.Form, "checkBoxPanTiltActive").Checked = true;
                });
                TimelapseJobTests.SetInterval(2);
                // The counts taken before the start let the asserts below look only at this run.
                int moved = Count(log, "move"), before = CameraJobTests.ImagesBefore();
                Click("buttonStartTimelapse");
                Assert.True(Wait(() => Count(log, "move") >= moved + 2, 60), Log() + File.ReadAllText(log));
                TimelapseJobTests.Stop();
                // One step a frame; a frame that comes in after the stop takes none.
                int frames = CameraJobTests.ImageCount() - before;
                // With 4 frames, for example, 3 or 4 moves are accepted.
                Assert.InRange(Count(log, "move") - moved, frames - 1, frames);
                string[] moves = File.ReadAllLines(log).Where(l => l.StartsWith("move")).ToArray();
                // The first two moves of the run differ, so the head advanced between frames.
                Assert.NotEqual(moves[moved], moves[moved + 1]);
            }
            finally
            {
                EndAll();
                Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxPanTiltActive").Checked = false);
                Do(() => Head().Disconnect());
                Stop(started);
            }
        }

        [Fact]
        public void Tb3MasterDrivesItsSlave()
        {
            var started = new List<Process>();
            try
            {
                string log = Simulate("tb3", "COM7", started);
                OpenHead("COM7");
                UserControl panel = Call(() => Get<UserControl>(ProgramFixture.Form, "scriptSettings"));
                // Read MX3 must send exactly one more "ft" command than before.
                int reads = Count(log, "cmd ft");
                Do(() => Invoke(panel.Controls.Find("buttonReadMX3", true)[0], "OnClick", EventArgs.Empty));
                Assert.True(Wait(() => Count(log, "cmd ft") == reads + 1, 10), File.ReadAllText(log));
                // Start asks for confirmation; after OK the head reports TB3_Running, and a second
                // click stops it and sends o0.
                Form ask = OpenModal(() => Invoke(panel.Controls.Find("buttonStartStop", true)[0], "OnClick", EventArgs.Empty), f => f.Text == "TB3 Master/GBT Slave");
                Do(() => ask.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
                Assert.True(Wait(() => Head().TB3_Running, 10), File.ReadAllText(log));
                Do(() => Invoke(panel.Controls.Find("buttonStartStop", true)[0], "OnClick", EventArgs.Empty));
                Assert.True(Wait(() => !Head().TB3_Running && Count(log, "cmd o0") == 1, 10), File.ReadAllText(log));
                CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
                // The program becomes the TB3's slave and starts at once.
                MasterAndHelpJobTests.ChooseMode(Modes.Slave_TB3);
                Do(() => Get<TordeVex.Project>(ProgramFixture.Form, "project").Program.StartCondition = TordeVex.ProgramSettings.RunWhen.Immediately);
                int before = CameraJobTests.ImagesBefore();
                // As with the MX3, the click is posted and the test watches the log: o1 marks the
                // start, and w0 commands come alongside the images.
                ProgramFixture.Form.BeginInvoke(new Action(() => Invoke(Get<Button>(ProgramFixture.Form, "buttonProgramBegin"), "OnClick", EventArgs.Empty)));
                Assert.True(Wait(() => Count(log, "cmd o1") == 1, 30), Log() + File.ReadAllText(log));
                Assert.True(Wait(() => CameraJobTests.ImageCount() >= before + 2 && Count(log, "cmd w0") >= 2, 60), Log() + File.ReadAllText(log));
                Click("buttonProgramEnd");
            }
            finally
            {
                EndAll();
                MasterAndHelpJobTests.ChooseMode(Modes.Autonomous);
                Do(() => Head().Disconnect());
                Stop(started);
            }
        }
    }
}
