/*
 * Runs the LiveView tab against the live view frames of the simulated camera. Start selects the
 * connected camera, begins live view and waits for a first frame; Stop ends live view and waits
 * until it has stopped; Mouse calls the form's preview mouse handlers directly. The tests cover
 * the preview and the controls while live view runs, dragging the zoom rectangle and switching
 * zoom, recording frames, and a timelapse that stops live view.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Timelapse.Ui;
using Xunit;
using static Timelapse.Tests.ProgramFixture;

namespace Timelapse.Tests
{
    // The LiveView tab on the simulated camera's live view frames.
    public class LiveViewJobTests
    {
        /// <summary>
        /// Returns the display item whose device runs live view, once a first frame has arrived.
        /// </summary>
        static DisplayItem Start()
        {
            DisplayItem item = null;
            // The predicate also stores the selected item, so the later steps and the return value
            // use the item it found connected.
            Assert.True(Wait(() => (item = Get<DisplayItem>(ProgramFixture.Form, "SelectedImage")) != null && item.Device.IsConnected()));
            // The display bitmap is cleared so that a non-null bitmap afterwards proves a new
            // frame arrived; the option stops the live view warning from being shown.
            Do(() => { item.m_displayBitmap = null; MainForm.AppOptions.mainOpts.DontShowLiveViewWarning = true; });
            Click("buttonLiveViewStart");
            Assert.True(Wait(() => item.Device.liveView.Running && item.m_displayBitmap != null), Log());
            return item;
        }

        static void Stop(DisplayItem item)
        {
            Click("buttonLiveViewStop");
            Assert.True(Wait(() => !item.Device.liveView.Running), Log());
        }

        /// <summary>
        /// Calls the named private mouse handler of the form, with the panel as sender and a single
        /// left click at the given point.
        /// </summary>
        static void Mouse(string handler, PreviewPanel panel, Point at)
        {
            Do(() => Invoke(ProgramFixture.Form, handler, panel, new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0)));
        }

        [Fact]
        public void LiveViewShowsFramesWithTheirHistogramUntilStopped()
        {
            DisplayItem item = Start();
            Assert.NotEqual(Color.Black, Call(() => { using (Bitmap b = new Bitmap(100, 60)) { Get<PreviewPanel>(ProgramFixture.Form, "OverlayPreview").DrawToBitmap(b, new Rectangle(0, 0, 100, 60)); return Color.FromArgb(b.GetPixel(0, 0).ToArgb()); } }));
            // Stop, Manual Focus, Auto Focus and Record work while live view runs.
            string[] controls = { "buttonLiveViewStop", "groupBoxEvfManualFocus", "groupBoxEvfAutoFocus", "checkBoxLiveViewAf", "checkBoxLiveViewRecord" };
            // Each named control must be enabled while live view runs and disabled after Stop.
            Assert.True(Call(() => controls.All(c => Get<Control>(ProgramFixture.Form, c).Enabled)));
            Stop(item);
            Assert.True(Wait(() => controls.All(c => !Get<Control>(ProgramFixture.Form, c).Enabled)));
        }

        [Fact]
        public void ZoomRectangleIsDraggedAndZoomSwitches()
        {
            DisplayItem item = Start();
            // Waits until the zoom rectangle has a size before any coordinates are taken from it.
            Assert.True(Wait(() => Get<Rectangle>(ProgramFixture.Form, "ImageBounds").Width > 0));
            Do(() => Get<TabControl>(ProgramFixture.Form, "tabControlProperties").SelectedTab = Get<TabPage>(ProgramFixture.Form, "tabPageLiveView"));
            PreviewPanel panel = Call(() => Get<PreviewPanel>(ProgramFixture.Form, "SecondaryPreview"));
            // Refreshing repaints the panel, which is what sets the scale used below.
            Assert.True(Wait(() => { panel.Refresh(); return Get<float>(ProgramFixture.Form, "ScaleX") > 0; }));
            Rectangle before = Call(() => Get<Rectangle>(ProgramFixture.Form, "ImageBounds"));
            float scale = Call(() => Get<float>(ProgramFixture.Form, "ScaleX"));
            // Maps a point two image pixels inside the rectangle's corner to panel coordinates as
            // offset + image coordinate × scale; with an OffsetX of 10, an X of 100 and a scale of
            // 0.5 this is 10 + 102 × 0.5 = 61.
            float x = Call(() => Get<float>(ProgramFixture.Form, "OffsetX")) + (before.X + 2) * scale;
            float y = Call(() => Get<float>(ProgramFixture.Form, "OffsetY")) + (before.Y + 2) * Call(() => Get<float>(ProgramFixture.Form, "ScaleY"));
            Mouse("OnPreviewMouseEnter", panel, new Point((int)x, (int)y));
            // The drag ends 100 image pixels right and 50 down from the start, both scaled with
            // ScaleX, and the rectangle must then have moved at least 90 pixels right.
            Mouse("OnPreviewDrag", panel, new Point((int)(x + 100 * scale), (int)(y + 50 * scale)));
            Mouse("OnPreviewMouseDown", panel, new Point((int)(x + 100 * scale), (int)(y + 50 * scale)));
            Assert.True(Wait(() => Get<Rectangle>(ProgramFixture.Form, "ImageBounds").X >= before.X + 90), Call(() => Get<Rectangle>(ProgramFixture.Form, "ImageBounds")).ToString());

            uint zoom = 0;
            // The handler records the zoom of each new frame, so the waits below see what the
            // camera actually delivers; it is unsubscribed before Stop.
            AutoFocusEvents.ErrorHandler frame = (c, e) => zoom = e.Item.LiveViewZoom.IntValue;
            item.Device.OnNewEvfImage += frame;
            Do(() => Get<RadioButton>(ProgramFixture.Form, "radioButtonEvfZoom5x").Checked = true);
            Assert.True(Wait(() => zoom == 5));
            Do(() => Get<RadioButton>(ProgramFixture.Form, "radioButtonEvfZoomFit").Checked = true);
            Assert.True(Wait(() => zoom == 1));
            item.Device.OnNewEvfImage -= frame;
            Stop(item);
        }

        [Fact]
        public void RecordSavesFramesAtTheSetInterval()
        {
            // The interval is set before Start, and the device's shutter takes it on as 200.
            Do(() => Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownLiveViewInterval").Value = 200);
            DisplayItem item = Start();
            Assert.Equal(200u, item.Device.shutter.LiveViewInterval);
            // About five frames a second.
            uint frames = item.Device.liveView.TickCallbackCount;
            System.Threading.Thread.Sleep(2000);
            // At 200 ms a frame, two seconds give about 10 callbacks; the range from 6 to 12
            // leaves room for timing.
            Assert.InRange(item.Device.liveView.TickCallbackCount - frames, 6u, 12u);
            // Counts the .jpg files anywhere under the capture folder, and 0 while the folder does
            // not exist yet.
            Func<int> saved = () => Directory.Exists(CaptureFolder) ? Directory.GetFiles(CaptureFolder, "*", SearchOption.AllDirectories).Count(f => f.EndsWith(".jpg", StringComparison.Ordinal)) : 0;
            int before = saved();
            Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxLiveViewRecord").Checked = true);
            Assert.True(Wait(() => saved() >= before + 3), Log());
            Do(() => Get<CheckBox>(ProgramFixture.Form, "checkBoxLiveViewRecord").Checked = false);
            Stop(item);
        }
    
        [Fact]
        public void TimelapseStopsLiveViewWhenTheOptionAsks()
        {
            try
            {
                DisplayItem item = Start();
                Do(() =>
                {
                    // The option asks a timelapse to stop live view; starting one with a 5 second
                    // interval must end the running live view.
                    MainForm.AppOptions.featureOpts.StopLiveViewForTimelapse = true;
                    Get<NumericUpDown>(ProgramFixture.Form, "numericUpDownIntervalSeconds").Value = 5;
                });
                Click("buttonStartTimelapse");
                Assert.True(Wait(() => !item.Device.liveView.Running), Log());
                Click("buttonStopTimelapse");
            }
            finally
            {
                EndAll();
            }
        }
    }
}
