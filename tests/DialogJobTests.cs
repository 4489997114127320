/*
 * Drives the main window's Options dialog, Project Settings dialog and Project menu by clicking
 * their controls, then checks the effects on the program's state and on files saved into the
 * capture folder. Find, Press and OpenMenu carry the steps shared by the tests: a menu click opens
 * a modal form picked by a predicate, controls are found by name, and a button press must hide its
 * dialog. The tests work on the program's one project and options, so each one resets what it
 * changed and calls EndAll in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Timelapse.Ui;
using Xunit;
using static Timelapse.Tests.ProgramFixture;

namespace Timelapse.Tests
{
    // Tools > Options, Project > Project Settings and the Project menu.
    public class DialogJobTests
    {
        internal static Control Find(Form dialog, string name)
        {
            // Searches the whole control tree of the dialog and takes the first match; First
            // throws when no control has that name, which fails the test.
            return Call(() => dialog.Controls.Find(name, true).First());
        }

        internal static void Press(Form dialog, string name)
        {
            // After the click the dialog must hide, so a button that leaves its dialog open fails
            // here and not in a later step.
            Do(() => ((Button)dialog.Controls.Find(name, true).First()).PerformClick());
            Assert.True(Wait(() => !dialog.Visible));
        }

        internal static Form OpenMenu(string item, Func<Form, bool> match)
        {
            // The item is a menu-item field of the main window, named as in its code; match tells
            // the modal form that the click opens, by type or title.
            return OpenModal(() => Get<ToolStripMenuItem>(ProgramFixture.Form, item).PerformClick(), match);
        }

        [Fact]
        public void OptionsChangedInTheDialogTakeEffectAndAreSaved()
        {
            try
            {
                // Dolly controls start off, so that checking the box is a change and opens the
                // dolly note.
                Do(() => MainForm.AppOptions.featureOpts.ShowDollyControls = false);
                Form dialog = OpenMenu("optionsToolStripMenuItem", f => f is AutoRampUi.OptionsDialog);
                CheckBox dolly = (CheckBox)Find(dialog, "checkBoxShowMX2Controls");
                // Checking the box opens a modal note, which is closed before the dialog is used
                // again.
                Form note = OpenModal(() => dolly.Checked = true, f => f.Text == "GBT Dolly Options");
                Do(() => note.Close());
                // AutoRamp HDR, off in the options, becomes usable in the AutoRamp panel.
                Func<bool> hdr = () => Get<UserControl>(ProgramFixture.Form, "rampPlan").Controls.Find("checkBoxUseHDR", true)[0].Enabled;
                // Before OK the panel's HDR box is still disabled: the dialog's change takes
                // effect only on OK.
                Assert.False(Call(hdr));
                Do(() => ((CheckBox)Find(dialog, "checkBoxEnableAutoRampHDR")).Checked = true);
                Press(dialog, "buttonOK");
                Assert.True(Wait(hdr, 5));
                // HDR is turned off again and the options re-applied, so that later tests see it
                // disabled; the dolly setting stays on and is checked.
                Do(() => { MainForm.AppOptions.autorampOpts.EnableAutoRampHDR = false; Invoke(ProgramFixture.Form, "ApplyOptions"); });
                Assert.True(MainForm.AppOptions.featureOpts.ShowDollyControls);
                Assert.True(Call(() => Get<TabControl>(ProgramFixture.Form, "tabControlMain").TabPages.Contains(Get<TabPage>(ProgramFixture.Form, "tabPageDolly"))));

                string file = Path.Combine(CaptureFolder, "Options.xml");
                Directory.CreateDirectory(CaptureFolder);
                Do(() =>
                {
                    // The private file and namespace fields are set, so that SaveOptionsFile
                    // writes into the capture folder.
                    typeof(MainForm).GetField("optionsFile", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(ProgramFixture.Form, file);
                    typeof(MainForm).GetField("optionsNamespace", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(ProgramFixture.Form, "http://www.camera-options.example");
                    Invoke(ProgramFixture.Form, "SaveOptionsFile");
                });
                using (FileStream stream = File.OpenRead(file))
                {
                    // The file is read back with the same namespace that the save was given.
                    var saved = (PellaTo.Options)new XmlSerializer(typeof(PellaTo.Options), "http://www.camera-options.example").Deserialize(stream);
                    Assert.True(saved.featureOpts.ShowDollyControls);
                }
            }
            finally
            {
                EndAll();
            }
        }

        [Fact]
        public void ProjectSettingsAreEditedAndSavedWithTheProject()
        {
            try
            {
                string path = Path.Combine(CaptureFolder, "Settings.gbteos");
                Directory.CreateDirectory(CaptureFolder);
                // The project is first saved to this path, so that the Save menu item later writes
                // here and Open can read it back.
                Do(() => TordeVex.Project.Save(Get<TordeVex.Project>(ProgramFixture.Form, "project"), path, true));
                // Options that allow more cameras than the page's designed eight: the page opens with the count.
                Do(() => { TordeVex.Project.MaxiumNumberOfConnections = 10; TimelapseJobTests.Project().Setup.NumberOfCameras = 10; });
                Form dialog = OpenMenu("projectSettingsToolStripMenuItem", f => f.Text == "Project Settings");
                Assert.Equal(10, Call(() => ((NumericUpDown)Find(dialog, "numericUpDownNumberOfCameras")).Value));
                Do(() => ((NumericUpDown)Find(dialog, "numericUpDownEndStepCount")).Value = 77);
                Press(dialog, "buttonOK");
                Assert.Equal(77, TimelapseJobTests.Project().Program.EndStepCount);
                // OK marks the project changed, and the Save menu item clears the flag again.
                Assert.True(TimelapseJobTests.Project().changed);
                Do(() => Get<ToolStripMenuItem>(ProgramFixture.Form, "saveToolStripMenuItem").PerformClick());
                Assert.False(TimelapseJobTests.Project().changed);
                Assert.Equal(77, TordeVex.Project.Open(path).Program.EndStepCount);
            }
            finally
            {
                // The connection limit comes back from the options and the camera count back to
                // one, so that later tests don't run with ten cameras.
                Do(() => { TordeVex.Project.MaxiumNumberOfConnections = MainForm.AppOptions.mainOpts.MaximumNumberOfCameras; TimelapseJobTests.Project().Setup.NumberOfCameras = 1; });
                EndAll();
            }
        }

        [Fact]
        public void NewProjectAsksToSaveChangesAndRecentProjectsReopen()
        {
            try
            {
                string path = Path.Combine(CaptureFolder, "Recent.gbteos");
                Directory.CreateDirectory(CaptureFolder);
                Do(() =>
                {
                    TordeVex.Project project = Get<TordeVex.Project>(ProgramFixture.Form, "project");
                    TordeVex.Project.Save(project, path, true);
                    // The memory list holds the paths that the recent projects menu shows.
                    MainForm.AppOptions.mainOpts.AddToMemoryList(path);
                    // A changed project makes New ask whether to save.
                    project.changed = true;
                });
                Form prompt = OpenMenu("newToolStripMenuItem", f => f.GetType().Name.Contains("MessageBox"));
                // No drops the changes and lets New go on; the button text is compared with its
                // ampersand mnemonics removed.
                Do(() => prompt.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "No").PerformClick());
                Assert.True(Wait(() => TimelapseJobTests.Project().PathName != path));

                // The recent projects menu is rebuilt directly, with no sender, so that it lists
                // the path just added.
                Do(() => Invoke(ProgramFixture.Form, "BuildRecentProjectsMenu", null, EventArgs.Empty));
                Do(() => Get<ToolStripMenuItem>(ProgramFixture.Form, "recentProjectsToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().First(i => i.Text.EndsWith("Recent.gbteos")).PerformClick());
                Assert.True(Wait(() => TimelapseJobTests.Project().PathName == path));
                // The other tests go on in a new project, as the program starts.
                Do(() => Get<ToolStripMenuItem>(ProgramFixture.Form, "newToolStripMenuItem").PerformClick());
                Assert.True(Wait(() => TimelapseJobTests.Project().PathName != path));
            }
            finally
            {
                EndAll();
            }
        }
    }
}
