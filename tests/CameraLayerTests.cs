using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using CameraControls;
using Xunit;
using static Timelapse.Tests.ProgramFixture;
using Sdk = CameraSdk2.CameraController;
using Camera = CameraControl2.CameraController;
using CommandQueue = CameraControl.CameraController;

namespace Timelapse.Tests
{
    // The camera layer against the simulated camera of stubs/edsdk, joined as the program joins it.
    public class CameraLayerTests
    {
        internal static bool Pump(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
                Thread.Sleep(20);
            return done();
        }

        /// <summary>Scans with the app-level command queue, connects the last free camera.</summary>
        internal static Camera Connect(Form form, Sdk sdk)
        {
            var manager = new CommandQueue(form, sdk);
            ArrayList list = null;
            Sdk.CameraInfo connected = null;
            manager.cameraListHandler = l => list = l;
            manager.connectHandler = (s, info) => connected = info;
            manager.ScanForCameras(sdk);
            Assert.True(Pump(() => list != null));
            // The last body, as the program's window takes the first one.
            Sdk.CameraInfo last = null;
            foreach (Sdk.CameraInfo info in list)
                if (!info.serialNumber.StartsWith(" [")) last = info;
            Assert.NotNull(last);
            // The window's own scans open each free body for a moment to read its serial, and a
            // body in a session refuses a second one: the connection is asked for again.
            for (int tries = 0; connected == null && tries < 5; tries++)
            {
                manager.ConnectCamera(sdk, last);
                Pump(() => connected != null, 4);
            }
            Assert.True(connected != null, Log());
            var camera = new Camera(sdk, connected);
            Assert.True(camera.Connect(connected.cameraHandle, form, 1));
            return camera;
        }

        static ImageFile Shoot(Camera camera)
        {
            ImageFile image = null;
            AutoFocusEvents.ErrorHandler handler = (sender, e) => image = e.Item;
            camera.OnNewItemCreated += handler;
            camera.ReleaseShutterChecked();
            Pump(() => image != null);
            camera.OnNewItemCreated -= handler;
            return image;
        }

        [Fact]
        public void ShotIsDownloadedAndBrightensWithALongerExposure()
        {
            Environment.SetEnvironmentVariable("EDSDK_SIM_SCENE_EV", "12");
            // The camera layer posts its results to the program's window, whose thread runs the
            // message loop; X11 takes forms on one thread only. The SDK layer keeps the progress
            // handler of the last command queue in a static, which the window gets back.
            var progress = typeof(Sdk).GetField("progressHandler", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object handler = progress.GetValue(null);
            Sdk sdk = Call(() => Get<Sdk>(ProgramFixture.Form, "CameraSet2"));
            Camera camera = null;
            try
            {
                camera = Connect(ProgramFixture.Form, sdk);
                Assert.Contains("7D", camera.cameraModel.ModelName);

                camera.cameraModel.propertyTv.NewStrValue = "1/250";
                camera.shutterController.WriteProperty(camera, camera.cameraModel.propertyTv);
                Assert.True(Pump(() => camera.cameraModel.propertyTv.StrValue == "1/250"));
                ImageFile first = Shoot(camera);
                Assert.NotNull(first);

                camera.cameraModel.propertyTv.NewStrValue = "1/125";
                camera.shutterController.WriteProperty(camera, camera.cameraModel.propertyTv);
                Assert.True(Pump(() => camera.cameraModel.propertyTv.StrValue == "1/125"));
                ImageFile second = Shoot(camera);
                Assert.NotNull(second);

                Assert.True(second.ExposureHistogram.MeanLuminance > first.ExposureHistogram.MeanLuminance + 10,
                    string.Format("{0} then {1}", first.ExposureHistogram.MeanLuminance, second.ExposureHistogram.MeanLuminance));

                // A library caller's command queue made from an sdk kind makes its own sdk under block download.
                Call(() => new CommandQueue(ProgramFixture.Form, 1)).Dispose();
            }
            finally
            {
                // The body's session ends, so that the program can connect it.
                if (camera != null)
                {
                    camera.Disconnect();
                    sdk.ReleaseDevice(camera);
                }
                progress.SetValue(null, handler);
            }
        }
    }
}
