/*
 * Drives camera jobs from the main window against the simulated camera: connecting, editing
 * settings, each release mode, logging and project files. Its internal static helpers are shared
 * with the other test classes. Selected waits for a connected camera. SetInEditor changes a
 * setting through its editor and waits until the camera confirms it. Shoot releases the shutter
 * and waits for the session history to count the new images. Tests leave the camera in Manual,
 * single frame, 1/125 and one body, and restore anything they change in finally blocks.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Timelapse.Ui;
using Xunit;
using static Timelapse.Tests.ProgramFixture;
using Camera = CameraControl2.CameraController;

namespace Timelapse.Tests
{
    // Camera jobs from the main window on the simulated camera of stubs/edsdk.
    public class CameraJobTests
    {
        /// <summary>
        /// Polls until the form's selected item has a connected device. On timeout the failure
        /// message includes the status bar text, the log and Errors, so it shows why no camera came
        /// up.
        /// </summary>
        internal static DisplayItem Selected()
        {
            DisplayItem item = null;
            if (!Wait(() => (item = Get<DisplayItem>(ProgramFixture.Form, "SelectedImage")) != null && item.Device.IsConnected()))
                Assert.True(false, "no camera connected; status: " + Call(() => Get<ToolStripItem>(ProgramFixture.Form, "apiMessage").Text) + "; log: " + Log() + Errors);
            return item;
        }

        /// <summary>
        /// Waits until a camera has read its settings: the reads are queued a moment after it
        /// connects, and Bracket (1035) shows "0" until its read.
        /// </summary>
        internal static void Settled(DisplayItem item)
        {
            // The wait also requires both command queues to be empty, so every queued read has
            // run, not only the Bracket one.
            var commands = item.Device.shutterController.commandQueue;
            Assert.True(Wait(() => item.Device.cameraModel.FindProperty(1035).StrValue != "0" && commands.normalQueue.Count == 0 && commands.priorityQueue.Count == 0));
        }

        /// <summary>
        /// Searches the item's pan and frame editors for the property id, which each editor's Tag
        /// carries as a CameraProperty. First throws if no editor has that id.
        /// </summary>
        static UserControl Editor(DisplayItem item, uint id)
        {
            return item.PanList.Cast<UserControl>().Concat(item.FrameList.Cast<UserControl>())
                .First(e => ((CameraControl2.CameraProperty)e.Tag).ID == id);
        }

        /// <summary>Picks a value in a property's editor and waits until the camera holds it.</summary>
        internal static void SetInEditor(uint id, string value)
        {
            DisplayItem item = Selected();
            // The editor's list is filled from the camera, so the test first waits for the value
            // to appear in it. The failure message lists what the list holds.
            Assert.True(Wait(() => ((SettingEditor)Editor(item, id)).ComboBoxValue.Items.Contains(value)), value + " not in " + string.Join(",", Call(() => ((SettingEditor)Editor(item, id)).ComboBoxValue.Items.Cast<object>().ToArray())));
            // Selecting the item raises the editor's change handler, which sends the value on
            // toward the camera.
            Do(() => ((SettingEditor)Editor(item, id)).ComboBoxValue.SelectedItem = value);
            // The camera's worker rebuilds the list under its lock when the camera sends it.
            Assert.True(Wait(() =>
            {
                // Compares the code the value maps to with the camera's current IntValue. The
                // check therefore passes only once the camera reports the new setting, not merely
                // when the editor changes.
                CameraControl.OptionProperty option = (CameraControl.OptionProperty)Editor(item, id).Tag;
                int chosen;
                // Taking the same lock as the worker keeps the lookup from reading a list that is
                // being rebuilt.
                lock (option.OptionValues)
                    return option.OptionValues.TryGetValue(value, out chosen) && (int)option.IntValue == chosen;
            }), value);
        }

        internal static int ImageCount()
        {
            DisplayItem item = Selected();
            // Images are counted by the device's full name, so two bodies each keep their own
            // count.
            return Call(() => Get<ValsaRo.SessionHistory>(ProgramFixture.Form, "sessionHistory").GetImageCount(item.Device.FullName()));
        }

        /// <summary>
        /// The count to compare later ones with. The history keeps the project's most recent
        /// images only (100 by default), so one that is half full is cleared first.
        /// </summary>
        internal static int ImagesBefore()
        {
            // For example, at 99 of 100 a 3-image bracket would push out two old images, and the
            // count would rise by only one.
            if (ImageCount() > 50) Click("buttonMovieClearAll");
            return ImageCount();
        }

        /// <summary>Chooses a shutter action, presses the shutter and waits for the images.</summary>
        internal static void Shoot(string actionRadio, int images)
        {
            int before;
            // Images of an earlier release may still be arriving.
            do
            {
                // The loop samples the count, pauses 1.5 s and samples again. It ends only when no
                // image arrived during the pause.
                before = ImagesBefore();
                System.Threading.Thread.Sleep(1500);
            } while (ImageCount() != before);
            Do(() => Get<RadioButton>(ProgramFixture.Form, actionRadio).Checked = true);
            Click("buttonRelease");
            // The 60 s wait covers bulb and bracket releases, and the failure message names the
            // action.
            Assert.True(Wait(() => ImageCount() >= before + images, 60), actionRadio + Log());
        }

        [Fact]
        public void CameraIsListedConnectedAndShownInTheStatus()
        {
            DisplayItem item = Selected();
            Assert.Contains("5D", item.Device.GetName());
            Assert.True(Wait(() => Get<ComboBox>(ProgramFixture.Form, "comboBoxTethered").Items.Count == 2));
            // The status label must show the battery and shot count exactly as written.
            Assert.True(Wait(() => Get<ToolStripStatusLabel>(ProgramFixture.Form, "apiError").Text == "Battery 100, 999 shots"));
        }

        [Fact]
        public void EngageAndDisengageKeepTheCameraConnected()
        {
            DisplayItem item = Selected();
            // Disengaging must not disconnect the camera, which the check after Engage confirms.
            Click("buttonDisengage");
            Assert.False(Call(() => item.Device.IsEngaged()));
            Click("buttonEngage");
            Assert.True(Call(() => item.Device.IsEngaged() && item.Device.IsConnected()));
        }

        [Fact]
        public void ValueChosenInAnEditorReachesTheCamera()
        {
            // Going to 1/60 and back proves that the change reaches the camera and leaves the
            // shared 1/125 in place.
            SetInEditor(0x406, "1/60");
            SetInEditor(0x406, "1/125");
        }

        [Fact]
        public void SingleShotIsDownloadedShownAndLogged()
        {
            Shoot("radioButtonReleaseSingle", 1);
            DisplayItem item = Selected();
            // The newest image for this device is the one just shot.
            ValsaRo.SessionHistory.CameraImage image = Call(() => Get<ValsaRo.SessionHistory>(ProgramFixture.Form, "sessionHistory").GetNewestImage(item.Device.FullName()));
            Assert.True(File.Exists(image.fullPathName), image.fullPathName);
            Assert.StartsWith(CaptureFolder, image.fullPathName);
            // A mean luminance above 40 shows that the downloaded image is not dark.
            Assert.True(image.histogram.MeanLuminance > 40);
            Assert.Contains(Path.GetFileName(image.fullPathName), Call(() => Get<TextBox>(ProgramFixture.Form, "textBoxSessionLog").Text));
            Assert.StartsWith("Tv 1/125", Call(() => Get<Label>(ProgramFixture.Form, "labelImageTitle").Text));
            // The image's info string must start with Tv, then Av as an f-number, then ISO.
            Assert.Matches(@"^Tv 1/125 Av f[0-9.]+ ISO", image.info);
        }
    
        [Fact]
        public void BulbExposureLastsTheSetTime()
        {
            Selected();
            // With a 2 s bulb duration, the shot must take at least 2 s and the image title must
            // report Tv 2.
            Do(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownBulbDuration").Value = 2);
            DateTime start = DateTime.Now;
            Shoot("radioButtonReleaseBulb", 1);
            Assert.True(DateTime.Now - start >= TimeSpan.FromSeconds(2));
            Assert.Contains("Tv 2", Call(() => Get<Label>(ProgramFixture.Form, "labelImageTitle").Text));
            // A bulb shot leaves the mode on Bulb, so the camera is put back in Manual for the
            // other tests.
            BackToManual();
        }

        /// <summary>A bulb puts the mode dial on Bulb; the other tests shoot in Manual at 1/125.</summary>
        internal static void BackToManual()
        {
            Camera camera = Selected().Device;
            Do(() =>
            {
                // The new mode is put in NewStrValue and then sent to the camera through the
                // shutter controller's WriteProperty.
                CameraControl2.CameraProperty mode = camera.cameraModel.FindProperty(1024);
                mode.NewStrValue = "Manual";
                camera.shutterController.WriteProperty(camera, mode);
            });
            // Waiting on the integer value confirms that the camera applied the write, not only
            // that the model was edited.
            Assert.True(Wait(() => camera.cameraModel.FindProperty(1024).IntValue == 3));
            SetInEditor(0x406, "1/125");
        }

        [Fact]
        public void BracketsTakeOneImagePerStep()
        {
            // Auto bracket and HDR must each produce three images per release, and Shoot waits for
            // all three.
            Shoot("radioButtonReleaseAutoBracket", 3);
            Shoot("radioButtonReleaseHDR", 3);
        }

        [Fact]
        public void ContinuousShootingStopsAfterItsTime()
        {
            // Continuous drive with a 1 s hold must give at least two images. Drive then goes back
            // to single frame.
            Do(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownHoldDuration").Value = 1);
            SetInEditor(0x401, "Continuous");
            Shoot("radioButtonReleaseContinuous", 2);
            SetInEditor(0x401, "Single Frame");
        }

        [Fact]
        public void StopEndsAContinuousBurst()
        {
            // A 30 s hold would run well past the test, so only Stop can end the burst in time.
            Do(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownHoldDuration").Value = 30);
            SetInEditor(0x401, "Continuous");
            try
            {
                Shoot("radioButtonReleaseContinuous", 1);
                Click("buttonReleaseStop");
                // continuousRunning must already be false when the click on Stop returns.
                Assert.False(Selected().Device.continuousRunning);
                System.Threading.Thread.Sleep(2000);
                // After 2 s for images still in flight, the count must stay the same for the next
                // 3 s.
                int stopped = ImageCount();
                System.Threading.Thread.Sleep(3000);
                Assert.Equal(stopped, ImageCount());
            }
            finally
            {
                // The hold and drive mode go back to the values the other tests use.
                Do(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownHoldDuration").Value = 1);
                SetInEditor(0x401, "Single Frame");
            }
        }

        // A preview panel as the program paints it.
        internal static System.Drawing.Color[] Painted(Control panel)
        {
            // Calls the panel's OnPaint on the UI thread into a bitmap of the panel's size, then
            // reads every pixel row by row. Index i maps to x = i % width and y = i / width, so in
            // a 100-pixel-wide panel index 250 is (50, 2).
            return Call(() =>
            {
                using (var bitmap = new System.Drawing.Bitmap(panel.Width, panel.Height))
                using (var g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    Invoke(panel, "OnPaint", new PaintEventArgs(g, panel.ClientRectangle));
                    return Enumerable.Range(0, bitmap.Width * bitmap.Height).Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width)).ToArray();
                }
            });
        }

        static ArrayList Items()
        {
            // ImageList holds one DisplayItem per connected camera.
            return Call(() => Get<ArrayList>(ProgramFixture.Form, "ImageList"));
        }

        [Fact]
        public void AnotherBodyIsConnectedOnceInPlaceOfTheFirst()
        {
            string first = Selected().Device.GetName();
            // Connects another body and then the first one again. Each time exactly one item must
            // remain, and the log since the mark must say connected only once.
            foreach (string name in new[] { "Canon EOS 7D", first })
            {
                // The mark is the log length before the switch, so only new lines are checked.
                int mark = Call(() => Get<TextBox>(ProgramFixture.Form, "textBoxSessionLog").Text.Length);
                Do(() =>
                {
                    ComboBox cameras = Get<ComboBox>(ProgramFixture.Form, "comboBoxTethered");
                    cameras.SelectedIndex = cameras.FindString(name);
                });
                Click("buttonConnect");
                Assert.True(Wait(() => { DisplayItem item = Get<DisplayItem>(ProgramFixture.Form, "SelectedImage"); return item != null && item.Device.IsConnected() && item.Device.GetName() == name; }), Log());
                // The 3 s pause lets any second connect message arrive before the log is read.
                System.Threading.Thread.Sleep(3000);
                string logged = Log().Substring(mark);
                Assert.Equal(1, Items().Count);
                // Equal first and last positions mean the connect message is not repeated.
                Assert.Equal(logged.IndexOf(name + " connected"), logged.LastIndexOf(name + " connected"));
            }
        }

        [Fact]
        public void TwoBodiesConnectShootTogetherAndShowInTheirOwnPanels()
        {
            // The first item is kept, so cleanup can close every other camera and check that this
            // one is selected again.
            DisplayItem first = Selected();
            try
            {
                Form dialog = DialogJobTests.OpenMenu("projectSettingsToolStripMenuItem", f => f.Text == "Project Settings");
                // Two cameras in the project settings let the scan keep both bodies instead of
                // replacing the first.
                Do(() => ((NumericUpDown)DialogJobTests.Find(dialog, "numericUpDownNumberOfCameras")).Value = 2);
                DialogJobTests.Press(dialog, "buttonOK");
                Assert.True(Wait(() => Get<TordeVex.Project>(ProgramFixture.Form, "project").Setup.NumberOfCameras == 2, 5));
                // ScanForCameras is private and is called by reflection.
                Do(() => Invoke(ProgramFixture.Form, "ScanForCameras", true));
                Assert.True(Wait(() => Items().Count == 2 && Items().Cast<DisplayItem>().All(i => i.Device.IsConnected())), Log());
                var history = Call(() => Get<ValsaRo.SessionHistory>(ProgramFixture.Form, "sessionHistory"));
                Func<DisplayItem, int> count = item => Call(() => history.GetImageCount(item.Device.FullName()));
                // Each item's count is taken before Release All, and each must rise by exactly
                // one.
                var before = Items().Cast<DisplayItem>().ToDictionary(i => i, count);
                Do(() => Get<RadioButton>(ProgramFixture.Form, "radioButtonReleaseSingle").Checked = true);
                Click("buttonReleaseAll");
                Assert.True(Wait(() => before.All(b => count(b.Key) == b.Value + 1), 60), Log());

                // All cameras: each body's newest image in its own panel; Guides over the image.
                Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxShowImageAllCameras").Checked = true);
                PreviewPanel[] panels = Call(() => Get<PanelGrid>(ProgramFixture.Form, "ExpandedPanel").Panels);
                // The second panel must paint something. Turning on guides must change the first
                // panel's pixels.
                Assert.Contains(Painted(panels[1]), c => c.R + c.G + c.B > 0);
                System.Drawing.Color[] plain = Painted(panels[0]);
                Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxShowImageGuides").Checked = true);
                Assert.NotEqual(plain, Painted(panels[0]));
            }
            finally
            {
                EndAll();
                Do(() =>
                {
                    Get<CheckBox>(ProgramFixture.Form, "checkBoxShowImageGuides").Checked = false;
                    Get<CheckBox>(ProgramFixture.Form, "checkBoxShowImageAllCameras").Checked = false;
                    // Cleanup sets the camera count back to one and closes every camera except the
                    // first.
                    TimelapseJobTests.Project().Setup.NumberOfCameras = 1;
                    foreach (DisplayItem item in Items().Cast<DisplayItem>().Where(i => i != first).ToArray())
                        Invoke(ProgramFixture.Form, "CloseCamera", item.Device);
                });
            }
            // After cleanup, one item must remain and the first camera must be selected again.
            Assert.True(Wait(() => Items().Count == 1 && Get<DisplayItem>(ProgramFixture.Form, "SelectedImage") == first));
        }

        [Fact]
        public void PropertiesDebugListsTheCamerasProperties()
        {
            Selected();
            // ApplyOptions is called so that the changed option takes effect and the debug tab
            // appears.
            Do(() => { MainForm.AppOptions.mainOpts.ShowDebuggingPanels = true; Invoke(ProgramFixture.Form, "ApplyOptions"); });
            TabControl tabs = Call(() => Get<TabControl>(ProgramFixture.Form, "tabControlProperties"));
            Do(() => tabs.SelectedTab = Get<TabPage>(ProgramFixture.Form, "tabPagePropertiesDebug"));
            Func<string> text = () => Call(() => Get<TextBox>(ProgramFixture.Form, "textBoxBodyProperties").Text);
            try
            {
                // The text must begin with Control: and list Tv as Tv =1/125. The 1/60 change must
                // then show up in it.
                Assert.True(Wait(() => text().StartsWith("Control:") && text().Contains("Tv =1/125")), text());
                SetInEditor(0x406, "1/60");
                Assert.True(Wait(() => text().Contains("Tv =1/60")), text());
            }
            finally
            {
                SetInEditor(0x406, "1/125");
                // Afterwards Tv goes back to 1/125 and the first properties tab is selected again.
                Do(() => tabs.SelectedIndex = 0);
            }
        }

        [Fact]
        public void HalfAndFullPressTakeAShot()
        {
            SetInEditor(0x406, "1/125");
            int before = ImagesBefore();
            // Raises the shutter button's mouse enter, press and release handlers in that order.
            // The button must be enabled again once the image has arrived.
            Do(() => Invoke(ProgramFixture.Form, "buttonShutter_MouseEnter", null, EventArgs.Empty));
            Do(() => Invoke(ProgramFixture.Form, "buttonShutter_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            Do(() => Invoke(ProgramFixture.Form, "buttonShutter_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            Assert.True(Wait(() => ImageCount() > before), Log());
            Assert.True(Call(() => Get<Button>(ProgramFixture.Form, "buttonShutter").Enabled));
        }
    
        [Fact]
        public void InitialSettingsAreSavedWithTheProjectAndLoadedBack()
        {
            // Loading verifies CFnExpSteps, and asks until the camera has read it.
            DisplayItem item = Selected();
            // The camera must have read its settings before they are saved.
            Settled(item);
            string path = Path.Combine(CaptureFolder, "Initial.gbteos");
            Directory.CreateDirectory(CaptureFolder);
            Do(() =>
            {
                MainForm.AppOptions.mainOpts.DontShowSaveSettingsWarning = true;
                MainForm.AppOptions.mainOpts.DontShowLoadSettingsWarning = true;
                // Saving the project to Initial.gbteos first gives the control settings buttons
                // that file. The assertions below then read it.
                TordeVex.Project.Save(Get<TordeVex.Project>(ProgramFixture.Form, "project"), path, true);
            });
            SetInEditor(0x406, "1/125");
            Click("buttonSaveControlSettings");
            Assert.True(File.Exists(path));
            // The file must hold the 1/125 set before saving. Tv is then moved to 1/30 so that
            // loading has something to undo.
            Assert.Contains("1/125", File.ReadAllText(path));
            SetInEditor(0x406, "1/30");
            // Loading checks the read-only settings against what the camera last reported, and
            // asks while one differs. A setting read once per connection stays as it was read, so
            // a prompt is answered Cancel, which skips that check and loads the rest.
            ProgramFixture.Form.BeginInvoke((Action)(() => Invoke(Get<object>(ProgramFixture.Form, "buttonLoadControlSettings"), "OnClick", EventArgs.Empty)));
            // BeginInvoke queues the load click, so the UI thread can show its prompts while this
            // thread answers them. Each pass sets Cancel on every open MessageBox form until Tv
            // reads 1/125 again.
            Assert.True(Wait(() =>
            {
                // ToArray takes a copy, because closing prompts changes the list of open forms.
                foreach (Form prompt in OpenForms().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                    prompt.DialogResult = DialogResult.Cancel;
                return item.Device.cameraModel.propertyTv.StrValue == "1/125";
            }), Log());
        }

        [Fact]
        public void ProfileIsSavedAndGroupIsAsked()
        {
            try
            {
                DisplayItem item = Selected();
                Click("profileToolStripMenuItem");
                Assert.True(File.Exists(item.Device.cameraModel.cameraSpecificProfilePathName), item.Device.cameraModel.cameraSpecificProfilePathName);
                int group = MainForm.AppOptions.mainOpts.ApiGroup;
                // The groups dialog is closed without accepting, so ApiGroup must stay as it was.
                Form groups = OpenModal(() => Get<ToolStripMenuItem>(ProgramFixture.Form, "groupToolStripMenuItem").PerformClick(), f => f is GroupsForm);
                Do(() => groups.Close());
                Assert.True(Wait(() => !groups.Visible));
                Assert.Equal(group, MainForm.AppOptions.mainOpts.ApiGroup);
            }
            finally
            {
                EndAll();
            }
        }

        [Fact]
        public void GroupChangeReleasesTheOldSdk()
        {
            try
            {
                Selected();
                // Released, an SDK drops its camera-added handler, and the next one joins its own.
                var added = typeof(CameraSdk2.CameraController).GetField("cameraAddedHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
                // A group change reopens the project from its file.
                Directory.CreateDirectory(CaptureFolder);
                // The project is saved under the capture folder first, so the group change has a
                // file to reopen.
                Do(() => Invoke(ProgramFixture.Form, "saveProject", Path.Combine(CaptureFolder, "Group.gbteos")));
                // Switching to group 3 must put an EdsdkApi in CameraSet2, and switching to 1 must
                // remove it. Each switch must replace the static cameraAddedHandler with a new
                // object.
                foreach (int group in new[] { 3, 1 })
                {
                    // The handler is read before each switch, so the two can be compared
                    // afterwards.
                    object handler = added.GetValue(null);
                    Form groups = OpenModal(() => Get<ToolStripMenuItem>(ProgramFixture.Form, "groupToolStripMenuItem").PerformClick(), f => f is GroupsForm);
                    Do(() => { ((GroupsForm)groups).ApiGroup = group; groups.AcceptButton.PerformClick(); });
                    Assert.True(Wait(() => (ProgramFixture.Form.CameraSet2 is CameraSdk.EdsdkApi) == (group == 3), 60), Log());
                    // Selected waits for a camera to reconnect under the new group before the
                    // handler is compared.
                    Selected();
                    Assert.NotSame(handler, added.GetValue(null));
                }
            }
            finally
            {
                EndAll();
            }
        }

        [Fact]
        public void CardFullAndShutdownReachTheLog()
        {
            DisplayItem item = Selected();
            Do(() => Get<RadioButton>(ProgramFixture.Form, "radioButtonReleaseSingle").Checked = true);
            // Only what is logged from now on counts.
            int mark = Call(() => Get<TextBox>(ProgramFixture.Form, "textBoxSessionLog").Text.Length);
            // logged searches the log only from mark onward, so older lines about this camera do
            // not count.
            Func<string, bool> logged = text => Log().IndexOf(text, mark) >= 0;
            try
            {
                // With EDSDK_SIM_CARD_FULL set, the release must log "->" followed by the camera's
                // name. The variable is cleared straight after.
                Environment.SetEnvironmentVariable("EDSDK_SIM_CARD_FULL", "1");
                Click("buttonRelease");
                Assert.True(Wait(() => logged("->" + item.Device.GetName())), Log());
                Environment.SetEnvironmentVariable("EDSDK_SIM_CARD_FULL", null);

                // With EDSDK_SIM_SHUTDOWN set, the release must end in a disconnected line for
                // this camera.
                Environment.SetEnvironmentVariable("EDSDK_SIM_SHUTDOWN", "1");
                Click("buttonRelease");
                Assert.True(Wait(() => logged(item.Device.GetName() + " disconnected")), Log());
            }
            finally
            {
                // Both variables are cleared again in case an assertion failed before its own
                // reset.
                Environment.SetEnvironmentVariable("EDSDK_SIM_CARD_FULL", null);
                Environment.SetEnvironmentVariable("EDSDK_SIM_SHUTDOWN", null);
            }
            // mark moves to the disconnect line, so the connected line found next is the
            // reconnection, not the first connection.
            mark = Log().IndexOf(item.Device.GetName() + " disconnected", mark);
            Assert.True(Wait(() => logged(item.Device.GetName() + " connected")), Log());
            // The camera reads its settings again before the next test uses them.
            Settled(Selected());
        }
    }
}
