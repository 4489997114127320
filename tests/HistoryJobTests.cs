/*
 * Tests the session history and its logs on the simulated camera. The first test shoots images,
 * saves the session and image logs, moves through the history with the movie controls and clears
 * it. The second test builds image logs in memory for the two calibration analyses. The third test
 * reloads a saved image log through the timelapse background worker. History, Camera and LogFile
 * read the live form's state; a camera is known by its FullName, which is also the name its
 * history is kept under.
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
    // Session logs, image logs and the History tab.
    public class HistoryJobTests
    {
        static ValsaRo.SessionHistory History()
        {
            return Call(() => Get<ValsaRo.SessionHistory>(ProgramFixture.Form, "sessionHistory"));
        }

        static string Camera()
        {
            return Call(() => Get<DisplayItem>(ProgramFixture.Form, "SelectedImage").Device.FullName());
        }

        // The image log a camera's history writes; it keeps the folder of its first image.
        static string LogFile(string camera)
        {
            // The camera history is matched without regard to case, and First throws when the
            // camera has none; backslashes in the folder become forward slashes so File.Exists can
            // check the path on this run.
            return Call(() => History().CameraList.Cast<ValsaRo.SessionHistory.CameraHistory>()
                .First(h => string.Compare(h.name, camera, true) == 0).imageLog.FolderName).Replace('\\', '/') + "/ImageLog.xml";
        }

        [Fact]
        public void LogsAreSavedAndTheHistoryIsBrowsedPlayedAndCleared()
        {
            // From an empty history, so that no shot below finds it half full and clears it.
            CameraJobTests.Selected();
            Click("buttonMovieClearAll");
            // The assert accepts more than three images in the history.
            for (int i = 0; i < 3; i++) CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
            string camera = Camera();
            int count = Call(() => History().GetImageCount(camera));
            Assert.True(count >= 3);

            // The path is taken before Save Log Files, since that save begins a new image log.
            string imageLog = LogFile(camera);
            Click("saveLogFilesToolStripMenuItem");
            string session = Call(() => Get<TordeVex.Project>(ProgramFixture.Form, "project").Capture.sessionFolderPathName).Replace('\\', '/');
            // The session log files land in the project's session folder, whose path is read from
            // the project and normalized the same way.
            Assert.NotEmpty(Directory.GetFiles(session, "SessionLog*.txt"));
            Assert.True(File.Exists(imageLog), imageLog);

            // While paused, moving the track bar to 0 sets the history position to the first
            // image; Play then has to advance it.
            Do(() => Get<RadioButton>(ProgramFixture.Form, "radioButtonMoviePause").Checked = true);
            Do(() => Get<TrackBar>(ProgramFixture.Form, "trackBarMoviePreview").Value = 0);
            Assert.Equal(0, Call(() => History().GetCurrentIndex(camera)));
            Do(() => Get<RadioButton>(ProgramFixture.Form, "radioButtonMoviePlay").Checked = true);
            Assert.True(Wait(() => History().GetCurrentIndex(camera) > 0, 10));
            Do(() => Get<RadioButton>(ProgramFixture.Form, "radioButtonMoviePause").Checked = true);
            // Play showed the image at the history position; Graph shows the session graph in its place.
            System.Drawing.Color[] picture = CameraJobTests.Painted(Call(() => Get<Control>(ProgramFixture.Form, "previewTimer")));
            // Some painted pixel has a nonzero colour sum, so the preview is not all black.
            Assert.Contains(picture, c => c.R + c.G + c.B > 0);
            Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxShowMovieGraph").Checked = true);
            Assert.NotEqual(picture, CameraJobTests.Painted(Call(() => Get<Control>(ProgramFixture.Form, "previewTimer"))));
            Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxShowMovieGraph").Checked = false);
            // The track bar is moved to its far end; Clear Prior then drops every image before
            // that position, leaving exactly one.
            Do(() => Get<TrackBar>(ProgramFixture.Form, "trackBarMoviePreview").Value = 999);
            Click("buttonMovieClearPrior");
            Assert.Equal(1, Call(() => History().GetImageCount(camera)));
            Click("buttonMovieClearAll");
            Assert.Equal(0, Call(() => History().GetImageCount(camera)));

            Click("buttonClearSessionLog");
            // Clearing leaves a log whose text begins with "open:".
            Assert.StartsWith("open:", Log());
        }

        [Fact]
        public void CalibrationsWorkFromTheLeastShotsTheyAskFor()
        {
            // Eight f/16 shots, the least the lens calibration takes, and an f/8 lens that needs a
            // quarter of the time; two ISO 100 shots, the least the ISO calibration takes.
            var lens = new ValsaRo.SessionHistory.ImageLog();
            // With the same ISO, f/8 admits four times the light of f/16, since (16/8)² = 4; so 1
            // s at f/16 and 0.25 s at f/8 give equal exposures, eight pairs in all.
            for (int i = 0; i < 8; i++)
            {
                lens.list.Add(new ValsaRo.SessionHistory.ImageInfo { AvValue = 16, TvValue = 1, ISOValue = 100 });
                lens.list.Add(new ValsaRo.SessionHistory.ImageInfo { AvValue = 8, TvValue = 0.25, ISOValue = 100 });
            }
            // Analyze returns text; the test looks only for this fragment in it.
            Assert.Contains("8.0, 8.000", lens.Analyze());
            var iso = new ValsaRo.SessionHistory.ImageLog();
            // Two ISO 100 shots at 1 s and three ISO 400 shots at 0.25 s: four times the ISO for a
            // quarter of the time, at the same f/8.
            for (int i = 0; i < 2; i++)
                iso.list.Add(new ValsaRo.SessionHistory.ImageInfo { AvValue = 8, TvValue = 1, ISOValue = 100 });
            for (int i = 0; i < 3; i++)
                iso.list.Add(new ValsaRo.SessionHistory.ImageInfo { AvValue = 8, TvValue = 0.25, ISOValue = 400 });
            Assert.Contains("400, 400", iso.AnalyzeISO());
        }

        [Fact]
        public void ImageLogOfAnEarlierSessionRebuildsTheHistory()
        {
            try
            {
                // Save Log Files saves the image log and begins a new one.
                Click("saveLogFilesToolStripMenuItem");
                for (int i = 0; i < 2; i++) CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
                string imageLog = LogFile(Camera());
                Click("saveLogFilesToolStripMenuItem");
                // LoadImageLogFile reads the saved file back; null would mean it could not be
                // loaded.
                ValsaRo.SessionHistory.ImageLog log = MainForm.LoadImageLogFile(imageLog);
                Assert.NotNull(log);
                Assert.True(log.list.Count >= 2);
                string camera = Camera();
                Do(() =>
                {
                    MainForm form = ProgramFixture.Form;
                    // The camera's history is cleared and the loaded log and its path are put into
                    // the private fields before the background worker starts, so the count below
                    // can only come from the reload.
                    History().ClearAll(camera);
                    typeof(MainForm).GetField("imageLog", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, log);
                    typeof(MainForm).GetField("logFilePath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, imageLog);
                    Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerTimelapse").RunWorkerAsync();
                });
                // The loading worker has to finish within the limit given; the message names the
                // case when it does not.
                Assert.True(Wait(() => !Get<System.ComponentModel.BackgroundWorker>(ProgramFixture.Form, "backgroundWorkerTimelapse").IsBusy, 90), "the image log is still loading");
                // The empty action only waits: the form found is whichever one opens that is
                // neither the main form nor the status splash.
                Form done = OpenModal(() => { }, f => !(f is MainForm) && !(f is StatusMonitor.StatusSplashForm));
                string title = Call(() => done.Text);
                Do(() => done.Close());
                Assert.Equal("Load image log", title);
                // The rebuilt history holds as many images as the loaded log.
                Assert.Equal(log.list.Count, Call(() => History().GetImageCount(camera)));
            }
            finally
            {
                EndAll();
            }
        }
    }
}
