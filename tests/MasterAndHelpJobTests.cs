/*
 * Tests master and slave shooting, the storage debug tools and the Help menu. ChooseMode sets the
 * master/slave mode through its dialog and is also called by the motion tests. The slave test
 * signals the program through system-wide named events, and it also waits on the program's own
 * signals through them. The storage test lists, searches and downloads the card's images. The help
 * test opens each Help dialog and checks that the licence and notification settings stay as they
 * were.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Timelapse.Ui;
using Xunit;
using static Timelapse.Tests.ProgramFixture;

namespace Timelapse.Tests
{
    // Master and slave shooting, the debug tabs and the Help menu.
    public class MasterAndHelpJobTests
    {
        /// <summary>Chooses a mode in the M/S dialog and ticks the boxes whose text names one of the words.</summary>
        internal static void ChooseMode(PellaTo.MasterOptions.MasterSlaveModes mode, params string[] ticked)
        {
            // The master/slave feature option is turned on before the button's click handler is
            // invoked.
            Do(() => MainForm.AppOptions.featureOpts.ShowMasterSlave = true);
            Form dialog = OpenModal(() => Invoke(Get<Button>(ProgramFixture.Form, "buttonMasterSlave"), "OnClick", EventArgs.Empty), f => f is MasterSettingsDialog);
            Do(() =>
            {
                // The mode's integer value is taken as the combo box index, so the items follow
                // the enum's order.
                dialog.Controls.OfType<ComboBox>().First().SelectedIndex = (int)mode;
                // Every box is set, not only the ticked ones: with no words given, all of them are
                // cleared.
                foreach (CheckBox box in dialog.Controls.OfType<CheckBox>())
                    box.Checked = ticked.Any(word => box.Text.Contains(word));
                dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
            // The project's mode changing shows that OK applied the dialog.
            Assert.True(Wait(() => Get<TordeVex.Project>(ProgramFixture.Form, "project").MasterSettings.MasterSlaveMode == mode));
        }

        [Fact]
        public void SlaveShootsOnTheMastersSignalAndTheMasterSignals()
        {
            CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
            // Both events are named and so shared across processes; they reset themselves after
            // one waiter is released.
            using (var capture = new EventWaitHandle(false, EventResetMode.AutoReset, "GBTCaptureImage1"))
            using (var captured = new EventWaitHandle(false, EventResetMode.AutoReset, "GBTImageCapture"))
            {
                try
                {
                    ChooseMode(PellaTo.MasterOptions.MasterSlaveModes.Slave_Message);
                    int before = CameraJobTests.ImagesBefore();
                    // As a message slave, the program shoots when the capture event is set.
                    capture.Set();
                    Assert.True(Wait(() => CameraJobTests.ImageCount() > before), Log());

                    // Back to autonomous, with the box whose text holds "message" ticked, a
                    // release must set the capture event and then the image event.
                    ChooseMode(PellaTo.MasterOptions.MasterSlaveModes.Autonomous, "message");
                    Thread.Sleep(1000);
                    // Resetting drops any image signal set before this release, so the wait below
                    // sees only the new one.
                    captured.Reset();
                    Click("buttonRelease");
                    Assert.True(capture.WaitOne(10000), "no capture signal");
                    Assert.True(captured.WaitOne(20000), "no image signal");
                }
                finally
                {
                    EndAll();
                    // Cleared back to autonomous with no boxes ticked, even when an assert failed.
                    ChooseMode(PellaTo.MasterOptions.MasterSlaveModes.Autonomous);
                }
            }
        }

        [Fact]
        public void StorageDebugListsFindsAndDownloadsCardImages()
        {
            CameraJobTests.Shoot("radioButtonReleaseSingle", 1);
            // The list scans the card on the window's thread; the camera's own commands after the
            // shot scan it too, and one scan at a time is what the scanner allows.
            CameraJobTests.Settled(CameraJobTests.Selected());
            Click("buttonStorageRefresh");
            Assert.True(Wait(() => Get<TextBox>(ProgramFixture.Form, "textBoxCameraStorage").Text.Contains("IMG_")), Call(() => Get<TextBox>(ProgramFixture.Form, "textBoxCameraStorage").Text));
            // Each file is listed once: its folders' entries, less the folders among them.
            string[] lines = Call(() => Get<TextBox>(ProgramFixture.Form, "textBoxCameraStorage").Text).Split('\n').Select(l => l.Trim()).ToArray();
            string[] folders = lines.Where(l => l.StartsWith("Folder '")).ToArray();
            // Each folder line carries its entry count as the first word after its first colon;
            // these counts are summed.
            int entries = folders.Sum(l => int.Parse(l.Split(':')[1].Trim().Split(' ')[0]));
            // Every folder after the first is also one of the entries, so two folders with 1 and 5
            // entries give 6 − 1 = 5 file lines.
            Assert.Equal(entries - (folders.Length - 1), lines.Count(l => l.StartsWith("'") || l == "..."));
            // The listing's first line names the newest image; Find Newest shows it once its scan ends.
            string newest = Call(() => Get<TextBox>(ProgramFixture.Form, "textBoxCameraStorage").Text).Split('\'')[1];
            Click("buttonStorageFindNewestFile");
            Assert.True(Wait(() => Get<TextBox>(ProgramFixture.Form, "textBoxCameraStorage").Text.StartsWith("Newest file " + newest + " in ")), Call(() => Get<TextBox>(ProgramFixture.Form, "textBoxCameraStorage").Text));
            int before = CameraJobTests.ImagesBefore();
            Click("buttonTestStorage");
            // Test Storage must add an image, and Download Images must copy at least one from the
            // camera.
            Assert.True(Wait(() => CameraJobTests.ImageCount() > before), Log());
            Click("buttonDownloadImages");
            Assert.True(Wait(() => MainForm.AppOptions.mainOpts.NumberImagesCopiedFromCamera > 0), Log());
        }

        [Fact]
        public void HelpShowsTheAboutBoxTheAddressesAndKeepsTheProgramUnlicensed()
        {
            try
            {
                Form about = OpenModal(() => Get<ToolStripMenuItem>(ProgramFixture.Form, "aboutToolStripMenuItem").PerformClick(), f => f is CameraInfoDialog);
                Do(() => about.Close());
                Form browser = OpenModal(() => Get<ToolStripMenuItem>(ProgramFixture.Form, "visitWebsiteToolStripMenuItem").PerformClick(), f => f.Text == "Browser error");
                // The message is read from the dialog's private text field.
                string text = Call(() => Get<string>(browser, "msgbox_text"));
                Do(() => browser.Close());
                Assert.Contains("http://www.vendor.example", text);
                foreach (string licence in new[] { "productLicenseToolStripMenuItem", "trialLicenseToolStripMenuItem" })
                {
                    // Each licence item opens a form whose title ends in "License", and it has to
                    // hide once closed.
                    Form answer = OpenModal(() => Get<ToolStripMenuItem>(ProgramFixture.Form, licence).PerformClick(), f => f.Text.EndsWith("License"));
                    Do(() => answer.Close());
                    Assert.True(Wait(() => !answer.Visible));
                }
                // The watermark stays on and notifications stay off after the licence dialogs.
                Assert.True(CameraSdk2.CameraController.ShowWatermark);
                Assert.False(MainForm.AppOptions.communicationOpts.NotificationEnabled);
            }
            finally
            {
                EndAll();
            }
        }
    }
}
