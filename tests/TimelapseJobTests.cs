/*
 * Drives timelapse jobs from the main window and measures them by the JPG files under
 * CaptureFolder. Project, Stop and SetInterval are shared with other test classes: SetInterval
 * writes all three interval fields, and Stop waits until the timer and the mode have both come to
 * rest. The tests cover interval shooting with new sessions, a program with a step limit, saving
 * and reopening projects, and the window resize. A project is always saved and reopened on the
 * window thread, and the last test clicks New again, so later tests start as the program does.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Timelapse.Ui;
using Xunit;
using static Timelapse.Tests.ProgramFixture;

namespace Timelapse.Tests
{
    // Timelapse jobs from the main window on the simulated camera.
    public class TimelapseJobTests
    {
        internal static TordeVex.Project Project()
        {
            // Read through Call, because the project field lives on the window's form.
            return Call(() => Get<TordeVex.Project>(ProgramFixture.Form, "project"));
        }

        static string[] Images()
        {
            // The ordinal ".JPG" match counts only upper-case extensions; a missing folder gives
            // an empty array instead of throwing.
            return Directory.Exists(CaptureFolder) ? Directory.GetFiles(CaptureFolder, "*", SearchOption.AllDirectories).Where(f => f.EndsWith(".JPG", StringComparison.Ordinal)).ToArray() : new string[0];
        }

        static string Newest()
        {
            // Last throws when there are no images, so the caller must first wait for at least
            // one.
            return Images().OrderBy(File.GetLastWriteTime).Last();
        }

        /// <summary>Stops the timelapse and lets its last frame come in.</summary>
        internal static void Stop()
        {
            Click("buttonStopTimelapse");
            // A stopped timer is not enough on its own; the project must also be back in Edit
            // mode.
            Assert.True(Wait(() => !Project().timelapseTimer.Running && Project().Mode == TordeVex.Project.ProjectMode.Edit));
            System.Threading.Thread.Sleep(2000);
        }

        internal static void SetInterval(int seconds)
        {
            Do(() =>
            {
                // All three fields are set, so the interval is exactly seconds: SetInterval(2)
                // gives 0 h 0 min 2 s, and the timer reads 2 s.
                Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownIntervalHours").Value = 0;
                Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownIntervalMinutes").Value = 0;
                Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownIntervalSeconds").Value = seconds;
            });
        }

        [Fact]
        public void IntervalTimelapseShootsUntilStoppedAndNewSessionsGetTheirOwnFolder()
        {
            try
            {
                CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
                SetInterval(2);
                Assert.Equal(TimeSpan.FromSeconds(2), Project().timelapseTimer.IntervalTimeSpan);
                int before = Images().Length;
                Click("buttonStartTimelapse");
                // Two new files mean at least two frames were shot at the 2 s interval.
                Assert.True(Wait(() => Images().Length >= before + 2, 60), Log());
                Assert.True(Call(() => OpenForms().Any(f => f is StatusMonitor.StatusSplashForm)), "no status window");
                string firstSession = Path.GetDirectoryName(Newest());
                // The session log is saved when a session ends, also with the image logs turned off.
                MainForm.AppOptions.mainOpts.DontSaveImageLogs = true;
                Click("buttonImagesBeginNewSession");
                // After a new session begins, the newest image lands in a different folder.
                Assert.True(Wait(() => Path.GetDirectoryName(Newest()) != firstSession, 30), Log());
                // The first session's folder must get a SessionLog file even though image logs are
                // off.
                Assert.True(Wait(() => Directory.GetFiles(firstSession, "SessionLog*.txt").Length > 0, 10), firstSession);
                Click("buttonStopTimelapse");
                // The mode is Edit right after the stop click, with no waiting.
                Assert.Equal(TordeVex.Project.ProjectMode.Edit, Project().Mode);
                System.Threading.Thread.Sleep(1000);
                int stopped = Images().Length;
                // Over 4 s at a 2 s interval, a running timer would add frames, so an unchanged
                // count shows that shooting has stopped.
                System.Threading.Thread.Sleep(4000);
                Assert.Equal(stopped, Images().Length);
            }
            finally
            {
                // This option lives in the shared options, so it is put back for the other tests.
                MainForm.AppOptions.mainOpts.DontSaveImageLogs = false;
                EndAll();
            }
        }

        [Fact]
        public void ProgramBeginsRunsItsStepsAndEnds()
        {
            try
            {
                CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
                SetInterval(2);
                Do(() =>
                {
                    TordeVex.ProgramSettings program = Get<TordeVex.Project>(ProgramFixture.Form, "project").Program;
                    // The program starts at once and ends after step 3.
                    program.StartCondition = TordeVex.ProgramSettings.RunWhen.Immediately;
                    program.EndCondition = TordeVex.ProgramSettings.EndWhen.AtStep;
                    program.EndStepCount = 3;
                });
                Click("buttonProgramBegin");
                Assert.True(Wait(() => Project().Program.CurrentState == TordeVex.ProgramSettings.State.Running, 30), Log());
                // The status window shows the running program.
                Assert.True(Wait(() => OpenForms().OfType<StatusMonitor.StatusSplashForm>().Any(f => Get<Label>(f, "labelStatus").Text == "Project program running"
                    && Get<Label>(f, "labelProjectInfo").Text.Contains("Running")), 10), Log());
                // The message carries the timer's busy and tick counts, the state, the steps and
                // the running flag, so a timeout shows where the program got stuck.
                Assert.True(Wait(() => Project().Program.CurrentState == TordeVex.ProgramSettings.State.Idle && Project().Mode == TordeVex.Project.ProjectMode.Edit, 60), Log() + " busy " + Project().timelapseTimer.BusyCount + " ticks " + Project().timelapseTimer.TickCallbackCount + " state " + Project().Program.CurrentState + " steps " + Project().Program.CompletedStepCount + " running " + Project().timelapseTimer.Running);
                Assert.True(Project().Program.CompletedStepCount >= 3, Log());
            }
            finally
            {
                EndAll();
            }
        }
    
        [Fact]
        public void ProjectsKeepTheirIntervalAndPlanWhichTheFieldsShow()
        {
            // Two project files, one for each interval, both kept in the capture folder.
            string first = Path.Combine(CaptureFolder, "Interval1.gbteos"), second = Path.Combine(CaptureFolder, "Interval2.gbteos");
            Directory.CreateDirectory(CaptureFolder);
            Do(() => Project().changed = false);
            Do(() => Get<ToolStripMenuItem>(ProgramFixture.Form, "newToolStripMenuItem").PerformClick());
            // A new project shows its 6 s, and its timer has them.
            Assert.Equal(6m, Call(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownIntervalSeconds").Value));
            Assert.Equal(TimeSpan.FromSeconds(6), Project().timelapseTimer.IntervalTimeSpan);
            Do(() =>
            {
                Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownIntervalMinutes").Value = 2;
                Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownIntervalSeconds").Value = 12;
                Project().Ramper.SceneEVNight = 21;
                // Saved with 2 min 12 s and a night EV of 21.
                TordeVex.Project.Save(Project(), first, true);
            });
            SetInterval(3);
            // Saved again with SetInterval(3), that is 0 min 3 s.
            Do(() => { TordeVex.Project.Save(Project(), second, true); Project().changed = false; });
            // Each tuple holds path, minutes, seconds and total seconds: 2 min 12 s gives 132, and
            // 0 min 3 s gives 3.
            foreach (var saved in new[] { Tuple.Create(first, 2m, 12m, 132), Tuple.Create(second, 0m, 3m, 3) })
            {
                Do(() => Invoke(ProgramFixture.Form, "OpenProject", saved.Item1));
                Assert.Equal(saved.Item2, Call(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownIntervalMinutes").Value));
                Assert.Equal(saved.Item3, Call(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownIntervalSeconds").Value));
                // After OpenProject, the timer takes its interval from the loaded file, not from
                // the fields' earlier values.
                Assert.Equal(TimeSpan.FromSeconds(saved.Item4), Project().timelapseTimer.IntervalTimeSpan);
                // The plan's Night field shows the project's night EV.
                Assert.Equal((decimal)Project().Ramper.SceneEVNight, Call(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownSceneEVNight").Value));
                Do(() => Project().changed = false);
            }
            // The other tests go on in a new project, as the program starts.
            Do(() => Get<ToolStripMenuItem>(ProgramFixture.Form, "newToolStripMenuItem").PerformClick());
        }

        [Fact]
        public void ResizeGivesTheWindowItsStandardSize()
        {
            Click("resizeToolStripMenuItem");
            // The resize menu item sets the window to 1280 by 720.
            Assert.Equal(new System.Drawing.Size(1280, 720), Call(() => ProgramFixture.Form.Size));
        }
    }
}
