/*
 * Drives the main window through the ProgramFixture helpers to check auto-ramping on the simulated
 * camera. The scene's brightness is a number in a file that the simulator reads through
 * EDSDK_SIM_SCENE_FILE. The tests watch the camera's Tv, Av and ISO properties change while a
 * timelapse runs. Controls are found by name with Get, changed on the UI thread with Do or Call,
 * and polled with Wait. All tests share one form and one camera, and later tests expect Manual at
 * 1/125 with ramping off, so each test undoes its changes in a finally block.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Timelapse.Ui;
using Xunit;
using static Timelapse.Tests.ProgramFixture;
using Camera = CameraControl2.CameraController;

namespace Timelapse.Tests
{
    // AutoRamp jobs: luminance ramping on the simulated camera, the plan, the settings and the interval panel.
    public class AutoRampJobTests
    {
        /// <summary>
        /// Lets the ramper settle at one brightness, then darkens the scene twice. Tv must first
        /// grow to at least 8 times the settled value, which is three stops, and then to 32 times,
        /// which is five stops. Both checks only need Tv to keep lengthening, not to match the
        /// scene exactly.
        /// </summary>
        [Fact]
        public void RampingLengthensTheExposureAsTheSceneDarkens()
        {
            string scene = Path.Combine(CaptureFolder, "Scene.txt");
            // The capture folder may not exist yet, so it is created before the scene file is
            // written.
            Directory.CreateDirectory(CaptureFolder);
            File.WriteAllText(scene, "12");
            // The variable points the simulator at the scene file, which the test rewrites later
            // to change the scene.
            Environment.SetEnvironmentVariable("EDSDK_SIM_SCENE_FILE", scene);
            // Av stays as it is: only the shutter speed ramps.
            CameraJobTests.SetInEditor(0x405, "f5.6");
            CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
            Camera camera = CameraJobTests.Selected().Device;
            // The Av reciprocity box sits inside the rampPlan user control, so a recursive
            // Controls.Find is needed to reach it. Its state is saved here and restored in
            // finally.
            CheckBox adjustAv = Call(() => (CheckBox)Get<UserControl>(ProgramFixture.Form, "rampPlan").Controls.Find("checkBoxUseAvReciprocity", true)[0]);
            bool adjusted = Call(() => adjustAv.Checked);
            try
            {
                Do(() =>
                {
                    adjustAv.Checked = false;
                    // The warning option is set before the box is checked, so checking it shows no
                    // dialog that would hold up the Do block.
                    MainForm.AppOptions.mainOpts.DontShowAutoRampWarning = true;
                    Get<CheckBox>(ProgramFixture.Form, "checkBoxAutoRampActive").Checked = true;
                });
                // Checking the box must switch the camera's ramper on at once, before any frame is
                // shot.
                Assert.True(camera.shutter.AutoRamper.Active);
                // A 2 s interval gives enough frames inside the 90 s waits for the ramper to
                // converge.
                TimelapseJobTests.SetInterval(2);
                Click("buttonStartTimelapse");
                // The first frames bring the luminance to the target at this brightness.
                Assert.True(Wait(() => camera.shutter.AutoRamper.SceneLuminance > 0 && Math.Abs(camera.shutter.AutoRamper.TEVChange) < 0.3, 90), Log());
                // The settled Tv is the reference for both later checks.
                double day = Call(() => camera.cameraModel.propertyTv.GetDoubleValue());
                // A smaller number in the scene file is a darker scene for the frames the
                // simulator takes next.
                File.WriteAllText(scene, "8");
                Assert.True(Wait(() => camera.cameraModel.propertyTv.GetDoubleValue() >= day * 8, 90), day + " " + Log());
                // It goes on past 1/10 s, a half-stop code on a body set to 1/2 stop.
                File.WriteAllText(scene, "5");
                // The longer wait allows for the bigger change and the extra frames it takes.
                Assert.True(Wait(() => camera.cameraModel.propertyTv.GetDoubleValue() >= day * 32, 120), day + " " + Log());
            }
            finally
            {
                // The timelapse is stopped before ramping and the scene are reset, so no frame is
                // taken with half-restored settings.
                TimelapseJobTests.Stop();
                Do(() => { Get<CheckBox>(ProgramFixture.Form, "checkBoxAutoRampActive").Checked = false; adjustAv.Checked = adjusted; });
                // Clearing the variable removes the scene override for later tests.
                Environment.SetEnvironmentVariable("EDSDK_SIM_SCENE_FILE", null);
                // Ramping leaves Tv wherever it ended, so it is set back to the 1/125 the other
                // tests expect.
                CameraJobTests.SetInEditor(0x406, "1/125");
            }
        }

        /// <summary>
        /// Gives the timeline a two-frame script, turns on Follow Plan, and expects the exposure to
        /// fall by at least 1.5 of the 2 scripted stops within 60 s. The exposure is log2(Tv) −
        /// 2·log2(N) + log2(ISO), so it moves by one per stop whichever setting the ramper changes.
        /// For example, 0.04 s at f/16 and ISO 100 gives −4.64 − 8 + 6.64 = −6.0, and 0.01 s gives
        /// −8.0.
        /// </summary>
        [Fact]
        public void TimelapseFollowsTheTevScript()
        {
            CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
            Camera camera = CameraJobTests.Selected().Device;
            // The timeline's ScriptFrames list is what the Follow Plan check reads the scripted
            // TEV from.
            TimelapseTimeline tracker = Call(() => Get<TimelapseTimeline>(ProgramFixture.Form, "ProgramTracker"));
            // The camera's exposure in stops; the luminance alone would lengthen it in this scene.
            Func<double> exposure = () => Math.Log(camera.cameraModel.propertyTv.GetDoubleValue(), 2) - 2 * Math.Log(camera.cameraModel.propertyAv.GetDoubleValue(), 2) + Math.Log(camera.cameraModel.propertyISO.GetDoubleValue(), 2);
            try
            {
                Do(() =>
                {
                    // A script whose TEV falls by two stops (Tv 0.04 s to 0.01 s at f/16, ISO 100) two seconds from now.
                    tracker.ScriptFrames = new System.Collections.ArrayList();
                    // The steps fall half a second and two seconds from now, so a timelapse
                    // started right after reaches both within its first frames.
                    foreach (var step in new[] { new { Tv = 0.04, At = 0.5 }, new { Tv = 0.01, At = 2.0 } })
                    {
                        // Frames are stamped with wall-clock times relative to now, so the script
                        // has to be built just before the timelapse starts.
                        var frame = new TimelapseTimeline.TimelapseFrame(DateTime.Now.AddSeconds(step.At));
                        frame.Info.Tv = step.Tv;
                        frame.Info.Av = 16;
                        frame.Info.ISO = 100;
                        tracker.ScriptFrames.Add(frame);
                    }
                    // Both warnings are switched off before their boxes are checked, so no dialog
                    // stops the Do block.
                    MainForm.AppOptions.mainOpts.DontShowAutoRampWarning = true;
                    MainForm.AppOptions.mainOpts.DontShowFollowPlanWarning = true;
                    Get<CheckBox>(ProgramFixture.Form, "checkBoxAutoRampActive").Checked = true;
                    Get<CheckBox>(ProgramFixture.Form, "checkBoxFollowAutoRampScript").Checked = true;
                });
                // The baseline is read before starting. Asking for 1.5 rather than 2 stops leaves
                // room for a ramp that has not fully reached the last scripted frame.
                double before = Call(exposure);
                TimelapseJobTests.SetInterval(2);
                Click("buttonStartTimelapse");
                Assert.True(Wait(() => exposure() <= before - 1.5, 60), before + " " + Log());
            }
            finally
            {
                // The timelapse is stopped before Follow Plan and ramping are turned off.
                TimelapseJobTests.Stop();
                Do(() =>
                {
                    // Follow Plan is unchecked before ramping, the reverse of the order they were
                    // checked in.
                    Get<CheckBox>(ProgramFixture.Form, "checkBoxFollowAutoRampScript").Checked = false;
                    Get<CheckBox>(ProgramFixture.Form, "checkBoxAutoRampActive").Checked = false;
                });
                // Puts Tv back to the 1/125 the other tests expect.
                CameraJobTests.SetInEditor(0x406, "1/125");
            }
        }

        /// <summary>
        /// Checks that the ramp plan panel and its wizard write straight into the camera's
        /// AutoRamper, and that the interval panel rereads the project's Av once the wizard is
        /// closed. The ramper is cloned first and assigned back in finally, because both edits
        /// change the shared camera.
        /// </summary>
        [Fact]
        public void SettingsPanelAndWizardSetTheCamerasRamp()
        {
            Camera camera = CameraJobTests.Selected().Device;
            TalmeVio.CameraShutter.AutoRamp saved = (TalmeVio.CameraShutter.AutoRamp)camera.shutter.AutoRamper.Clone();
            try
            {
                UserControl panel = Call(() => Get<UserControl>(ProgramFixture.Form, "rampPlan"));
                // Setting the value raises the control's change handler, which must copy 100 into
                // MaxLum at once.
                Do(() => ((NumericUpDown)panel.Controls.Find("numericUpDownMaximumLuminance", true)[0]).Value = 100);
                Assert.Equal(100, camera.shutter.AutoRamper.MaxLum);
                // DayAv is changed in the project directly, so the final check can see the
                // interval panel reload it.
                Do(() => TimelapseJobTests.Project().Ramper.DayAv = 7.1);
                // OpenModal presses the wizard button through OnClick and returns the wizard once
                // it is showing. While ShowDialog runs, the UI thread stays inside the dialog.
                Form wizard = OpenModal(() => Invoke(panel.Controls.Find("buttonWizard", true)[0], "OnClick", EventArgs.Empty), f => f is AutoRamp.AutoRampWizard);
                Do(() =>
                {
                    ((NumericUpDown)wizard.Controls.Find("numericUpDownMinimumBulbTime", true)[0]).Value = 2;
                    ((Button)wizard.Controls.Find("buttonOk", true)[0]).PerformClick();
                });
                // The wizard's values are applied when OK closes it, so the test waits until it is
                // hidden before checking them.
                Assert.True(Wait(() => !wizard.Visible));
                Assert.Equal(2, camera.shutter.AutoRamper.MinimumBulbTime);
                // The interval panel shows the project's Av values again.
                // The panel is refreshed once the wizard's ShowDialog has returned.
                Assert.True(Wait(() => (decimal)TimelapseJobTests.Project().Ramper.DayAv == ((NumericUpDown)Get<UserControl>(ProgramFixture.Form, "rampSettings").Controls.Find("numericUpDownDayAv", true)[0]).Value, 5));
            }
            finally
            {
                EndAll();
                // Assigning the clone back undoes both the MaxLum change and the minimum bulb time
                // change.
                camera.shutter.AutoRamper = saved;
            }
        }

        /// <summary>
        /// Works through the plan tab in order: daylight scene EV, the histogram and live graphs,
        /// Make Script, frame TEV by sun angle, the interval graph mode, the ND option, the scene
        /// EV reset and Follow Plan. The steps share one timeline, so Make Script sees the frames
        /// added before it, and the reset comes after the 7.5 checks.
        /// </summary>
        [Fact]
        public void PlanTabSetsTheScriptCurveAndMakesTheScript()
        {
            // The value 7.5 must reach both the project's ramper and the current shift of
            // ExposureCurves.
            Do(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownSceneEVDaylight").Value = 7.5m);
            Assert.Equal(7.5, TimelapseJobTests.Project().Ramper.SceneEVDaylight);
            Assert.Equal(7.5, AutoRamp.ExposureCurves.ShiftCurrent);
            TimelapseTimeline tracker = Call(() => Get<TimelapseTimeline>(ProgramFixture.Form, "ProgramTracker"));
            // Before Make Script, Planned Events lists the plan.
            Do(() => tracker.ScriptFrames = new System.Collections.ArrayList());
            // Painted renders the histogram panel into a bitmap. Any pixel that is not black shows
            // the plan was drawn while the script was empty.
            Assert.Contains(CameraJobTests.Painted(Call(() => Get<Control>(ProgramFixture.Form, "histogramPanel"))), c => c.R + c.G + c.B > 0);
            // The session's frames join the graph as they come in, drawn beside the planned ones.
            int actual = Call(() => tracker.ImageFrames.Count);
            CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
            Assert.Equal(actual + 1, Call(() => tracker.ImageFrames.Count));
            // Clones the planned frames a quarter and three quarters of the way along AllFrames
            // into ImageFrames, with i taking the values 1 and 3. With 40 planned frames, for
            // example, indices 10 and 30 are copied.
            Do(() => { for (int i = 1; i < 4; i += 2) tracker.ImageFrames.Add(((TimelapseTimeline.TimelapseFrame)tracker.AllFrames[tracker.AllFrames.Count * i / 4]).Clone()); });
            // Once those captured frames are present, the live preview graph must contain lime
            // pixels.
            Assert.Contains(CameraJobTests.Painted(Call(() => Get<Control>(ProgramFixture.Form, "LivePreview"))), c => c.ToArgb() == System.Drawing.Color.Lime.ToArgb());
            Click("buttonProgramPlanMakeScript");
            Assert.NotEmpty(tracker.ScriptFrames);
            // Make Script must produce one script frame per planned frame.
            Assert.Equal(tracker.AllFrames.Count, tracker.ScriptFrames.Count);
            // A frame's TEV is the daylight scene EV with the sun above the luminance sun angles
            // and the night one below them.
            TordeVex.RamperSettings ramper = TimelapseJobTests.Project().Ramper;
            // The luminance sun angle limits are saved here and restored in finally.
            double min = ramper.RamperLuminanceMinSunAngle, max = ramper.RamperLuminanceMaxSunAngle;
            var tev = new double[2];
            try
            {
                // Each pass puts both limits out of the sun's reach. At −91 and −90 the sun is
                // never below them, so the frame gets the daylight EV, kept in tev[0]. At 90 and
                // 91 it is never above them, so the frame gets the night EV, kept in tev[1].
                foreach (var sun in new[] { new { Min = -91.0, Max = -90.0, Night = 0 }, new { Min = 90.0, Max = 91.0, Night = 1 } })
                {
                    ramper.RamperLuminanceMinSunAngle = sun.Min;
                    ramper.RamperLuminanceMaxSunAngle = sun.Max;
                    // BuildFrames is private and called by reflection, and its last parameter
                    // returns the frames it builds. Reflection writes that result back into
                    // args[6], which starts as null.
                    object[] args = { MainForm.AppOptions, TimelapseJobTests.Project(), TimelapseJobTests.Project().Program, ramper, CameraJobTests.Selected().Device, false, null };
                    Call(() => Invoke(tracker, "BuildFrames", args));
                    // The first built frame's TEV stands for each case.
                    tev[sun.Night] = ((TimelapseTimeline.TimelapseFrame)((System.Collections.ArrayList)args[6])[0]).Info.TEV;
                }
            }
            finally
            {
                ramper.RamperLuminanceMinSunAngle = min;
                ramper.RamperLuminanceMaxSunAngle = max;
            }
            // The night TEV must exceed the daylight TEV by more than one stop.
            Assert.True(tev[1] > tev[0] + 1, tev[0] + " " + tev[1]);
            Do(() => Get<RadioButton>(ProgramFixture.Form, "radioButtonInterval").Checked = true);
            // The radio button's handler must switch the timeline's graph to INTERVAL data.
            Assert.Equal(TimelapseTimeline.GraphMode.INTERVAL, tracker.GraphData);
            Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxProgramPanelAddRemoveND").Checked = true);
            Assert.True(TimelapseJobTests.Project().Ramper.AddRemoveNDFilters);
            Click("buttonSceneEVReset");
            // Reset puts the control back at ExposureCurves.ShiftBase, undoing the 7.5 set at the
            // start.
            Assert.Equal((decimal)AutoRamp.ExposureCurves.ShiftBase, Call(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownSceneEVDaylight").Value));
            Do(() =>
            {
                MainForm.AppOptions.mainOpts.DontShowFollowPlanWarning = true;
                Get<CheckBox>(ProgramFixture.Form, "checkBoxFollowAutoRampScript").Checked = true;
            });
            // Follow Plan must reach the selected camera's ramper, and it is unchecked again for
            // later tests.
            Assert.True(CameraJobTests.Selected().Device.shutter.AutoRamper.FollowPlan);
            Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxFollowAutoRampScript").Checked = false);
        }

        /// <summary>
        /// With interval ramping on, calling the schedule timer's handler must set the timelapse
        /// timer's next interval from the day or night setting, in milliseconds. A day setting of 5
        /// gives 5000 and a night setting of 9 gives 9000. The sun angle limits are placed at ±90
        /// so that every sun position falls on one side of them.
        /// </summary>
        [Fact]
        public void RampedIntervalFollowsTheSunBetweenDayAndNight()
        {
            UserControl panel = Call(() => Get<UserControl>(ProgramFixture.Form, "rampSettings"));
            Do(() => ((CheckBox)panel.Controls.Find("checkBoxRampInterval", true)[0]).Checked = true);
            TordeVex.RamperSettings ramper = TimelapseJobTests.Project().Ramper;
            Assert.True(ramper.RampInterval);
            try
            {
                foreach (var sun in new[] { new { Max = -90.0, Min = -91.0, Interval = 5000 }, new { Max = 91.0, Min = 90.0, Interval = 9000 } })
                {
                    Do(() =>
                    {
                        ramper.DayTimelapseInterval = 5;
                        ramper.NightTimelapseInterval = 9;
                        ramper.RamperIntervalMaxSunAngle = sun.Max;
                        ramper.RamperIntervalMinSunAngle = sun.Min;
                        // The program state is set to Running before the handler is called, and
                        // put back to Idle in finally.
                        TimelapseJobTests.Project().Program.CurrentState = TordeVex.ProgramSettings.State.Running;
                        // The handler is called directly with a null sender instead of waiting for
                        // the timer to fire.
                        Invoke(ProgramFixture.Form, "OnScheduleTimerElapsed", null, EventArgs.Empty);
                    });
                    // Limits below the sun must select the day interval, and limits above it the
                    // night interval.
                    Assert.Equal(sun.Interval, TimelapseJobTests.Project().timelapseTimer.NewIntervalMilliseconds);
                }
            }
            finally
            {
                Do(() =>
                {
                    TimelapseJobTests.Project().Program.CurrentState = TordeVex.ProgramSettings.State.Idle;
                    ((CheckBox)panel.Controls.Find("checkBoxRampInterval", true)[0]).Checked = false;
                });
            }
        }
    }
}
