using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Timelapse.Ui
{
    /// <summary>
    /// Splash panel with fade in/out.
    /// </summary>
    internal sealed class SplashForm2 : System.Windows.Forms.Form
    {
        internal static SplashForm2 splashInstance = null;
        internal static System.Threading.Thread splashThread = null;

        /// <summary>
        /// The splash opacity timer
        /// </summary>
        private System.Windows.Forms.Timer fadeTimer;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Splash constructor
        /// </summary>
        public SplashForm2()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.BackColor = this.TransparencyKey = System.Drawing.Color.Fuchsia;

            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            this.fadeTimer = new System.Windows.Forms.Timer(this.components);
        }

        /// <summary>
        /// Shows the splash panel without fading in.
        /// </summary>
        public static void ShowSplash()
        {
            ShowSplashFor(0);
        }

        /// <summary>
        /// Shows the splash panel and fades it in.
        /// </summary>
        /// <param name="preloadElapsedTime">Time in milliseconds to take when fading in.</param>
        public static void ShowSplashFor(int preloadElapsedTime)
        {
            // prepare a new splash panel, fade it in
            if (SplashForm2.splashInstance == null)
            {
                // Only one splash exists at a time; a second call while one is showing does
                // nothing, and the field is cleared again only when the form closes.
                SplashForm2.splashInstance = new SplashForm2();
                // Starts fully transparent so the first paint does not flash before the fade-in
                // raises opacity.
                SplashForm2.splashInstance.Opacity = 0;
                SplashForm2.splashInstance.Show();
                // The fade loop below sleeps on this thread, so pending messages are pumped here
                // to get the form painted before the loop blocks.
                System.Windows.Forms.Application.DoEvents();
                if (preloadElapsedTime > 0)
                {
                    // Twenty steps of 0.05 opacity each; 1000 ms gives 50 ms per step. Below 10 ms
                    // the rounding gives 0, the Timer rejects an Interval of 0 and the loop would
                    // never advance.
                    int fadeDuration = (int)Math.Round(preloadElapsedTime / 20.0);
                    // This interval also sets the pace of the fade-out in OnClosing.
                    SplashForm2.splashInstance.fadeTimer.Interval = fadeDuration;
                    // Inclusive bound runs 21 steps, so opacity can go past 1.0; it is set to
                    // exactly 1 afterwards anyway.
                    for (int t = 0; t <= preloadElapsedTime; t += fadeDuration)
                    {
                        System.Threading.Thread.Sleep(fadeDuration);
                        SplashForm2.splashInstance.Opacity += .05;
                    }
                }
                else
                {
                    // Interval 1 marks "no fading": OnClosing checks for it and lets the form
                    // close at once.
                    SplashForm2.splashInstance.fadeTimer.Interval = 1;
                }
                // Ends at full opacity whatever rounding the loop left.
                SplashForm2.splashInstance.Opacity = 1;
            }

        }


        /// <summary>
        /// Closes the splash panel.
        /// </summary>
        public static void CloseSplash()
        {
            if (SplashForm2.splashInstance != null)
            {
                // invokes on GUI so this function can be called from other threads
                SplashForm2.splashInstance.BeginInvoke((System.Delegate)new System.Windows.Forms.MethodInvoker(SplashForm2.splashInstance.Close));
                System.Windows.Forms.Application.DoEvents();
            }

        }

        #region Event Handling methods

        /// <summary>
        /// Close event handler.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fade out when closing.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {

            base.OnClosing(e);
            // Fade-out is driven by cancelling Close and calling it again; with no fade the close
            // must go through now or the application cannot exit.
            if (fadeTimer.Interval == 1) // no fading, don't cancel so we can exit
            {
                e.Cancel = false;
                SplashForm2.splashInstance = null;
                return;
            }

            // multiple instances open
            if (System.Windows.Forms.Application.OpenForms.Count > 1)
            {
                if (this.Opacity > 0) // close
                {
                    // Reduce Opacity for next loop
                    e.Cancel = true;
                    this.Opacity -= .05;
                    // Removing before adding keeps exactly one handler attached, since this branch
                    // runs on every fade step.
                    this.fadeTimer.Tick -= new EventHandler(this.OnFadeTimerTick);
                    this.fadeTimer.Tick += new EventHandler(this.OnFadeTimerTick);
                    this.fadeTimer.Start();
                }
                else // Opacity == 0
                {
                    e.Cancel = false;
                    this.fadeTimer.Stop();
                    // Cleared only once fully faded, so ShowSplashFor will not start a second
                    // splash mid-fade.
                    SplashForm2.splashInstance = null;
                }
            }
            else // this is the last instance
            {
                // Last open form: no message loop is guaranteed, so the fade is done by sleeping
                // and calling Close recursively, one 0.05 step per call.
                if (this.Opacity > 0) // close, fade out
                {
                    System.Threading.Thread.Sleep(this.fadeTimer.Interval);
                    SplashForm2.splashInstance.Opacity -= .05;
                    this.Close();
                }
                else // Opacity == 0
                {
                    e.Cancel = false;
                    SplashForm2.splashInstance = null;
                }
            }
        }


        /// <summary>
        /// Continues fading out the splash panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFadeTimerTick(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm2));
            this.SuspendLayout();
            // 
            // BackgroundImage
            // 
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            // 
            // BackgroundImageLayout
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            // 
            // SplashZenrelor
            // 
            this.ClientSize = new System.Drawing.Size(456, 281);
            this.ControlBox = false;
            this.Name = "SplashZenrelor";
            this.Text = "Splash";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
