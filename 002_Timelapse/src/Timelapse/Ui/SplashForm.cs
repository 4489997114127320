/*
 * Shows a borderless, centred splash window as a single static instance. It fades in with blocking
 * sleeps on the calling thread and fades out when closed. FadeIn sets the fade timer's Interval,
 * and OnClosing reads it back as a mode: 1 closes at once; any other value fades out by timer
 * ticks while other forms are open, or by blocking sleeps when this is the last form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Timelapse.Ui {
	sealed class SplashForm : System.Windows.Forms.Form {
		private System.Windows.Forms.Timer fadeTimer;
		private System.ComponentModel.IContainer components = null;

		public SplashForm() {
			this.InitializeComponent();

			StartPosition = FormStartPosition.CenterScreen;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			// Fuchsia is also the transparency key, so background pixels of that colour, including
			// any area the centred image leaves uncovered, show through.
			BackColor = Color.Fuchsia;
			TransparencyKey = Color.Fuchsia;
			this.components = new System.ComponentModel.Container();
			fadeTimer = new System.Windows.Forms.Timer(this.components);
		}

		public new static void Show() {
			FadeIn(0);
		}

		public static void FadeIn(int durationMs) {
			try {
				int step, elapsed;

				if (Instance == null) {
					Instance = new SplashForm();
					Instance.Opacity = 0;
					((Form)Instance).Show();
					Application.DoEvents();
					if (durationMs > 0) {
						// About 20 passes make up the fade: 1000 ms gives a step of 50 and 21
						// passes of 0.05 opacity, and the assignment after the loop sets full
						// opacity either way.
						step = (int)System.Math.Round(durationMs / 20.0);
						Instance.fadeTimer.Interval = step;
						for (elapsed = 0; elapsed <= durationMs; elapsed += step) {
							Thread.Sleep(step);
							Instance.Opacity += .05;
						}
					} else {
						Instance.fadeTimer.Interval = 1;
					}

					Instance.Opacity = 1;
				}
			} catch {
			}
		}

		public static void Dismiss() {
			if (Instance != null) {
				// BeginInvoke queues Close on the thread that owns the form, so Dismiss can be
				// called from another thread.
				Instance.BeginInvoke(new MethodInvoker(Instance.Close));
				Application.DoEvents();
			}
		}

		protected override void OnClick(EventArgs e) {
			Close();
		}

		protected override void OnClosing(CancelEventArgs e) {
			base.OnClosing(e);
			// Interval is 1 only when FadeIn ran with no duration, so that close is not faded.
			if (fadeTimer.Interval == 1) {
				e.Cancel = false;
				Instance = null;
			} else if (Application.OpenForms.Count > 1) {
				if (Opacity > 0) {
					e.Cancel = true;
					Opacity -= .05;
					// Removing the handler before adding it keeps exactly one subscription; each
					// tick calls Close again and lowers opacity by 0.05 until it reaches 0.
					fadeTimer.Tick -= new System.EventHandler(this.OnFadeTick);
					fadeTimer.Tick += new System.EventHandler(this.OnFadeTick);
					fadeTimer.Start();
				} else {
					e.Cancel = false;
					fadeTimer.Stop();
					Instance = null;
				}
			} else {
				if (Opacity > 0) {
					Thread.Sleep(fadeTimer.Interval);
					Instance.Opacity -= .05;
					Close();
				} else {
					e.Cancel = false;
					Instance = null;
				}
			}
		}

		private void OnFadeTick(object sender, EventArgs e) {
			Close();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
			this.SuspendLayout();
			// 
			// Splash
			// 
			this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			ClientSize = new System.Drawing.Size(456, 281);
			this.ControlBox = false;
			this.Name = "Splash";
			this.Text = "Splash";
			this.ResumeLayout(false);

		}
		internal static SplashForm Instance = null;
		internal static Thread splashThread = null;
	}

}
