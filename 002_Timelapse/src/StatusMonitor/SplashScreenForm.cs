/*
 * Shows a topmost status window with status and message text, project info, a timing line, a
 * progress bar and a black panel that paints a countdown. Each public setter checks InvokeRequired
 * and, when called from another thread, re-posts itself with BeginInvoke so that controls are only
 * touched on the form's own thread. ShowSplash starts the form's message loop with Application.Run
 * on the thread that calls it. The private closed flag ties ShowSplash, HideSplash and the
 * FormClosing handler together: the window refuses to close until HideSplash has set the flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace StatusMonitor
{
	public enum MessageLevel
	{
		Error,
		Warning,
		Success
	};

	public class StatusSplashForm : Form
	{ 
		private ProgressBar progressBar1;
		private Label labelStatus;
		private Label labelTimeLapseTiming;
		private Label labelProjectInfo;
		private Label labelMessage;
		private Panel panelCountDown;
		private System.TimeSpan timeRemaining;
		private System.ComponentModel.IContainer components = null;

		private delegate void SetTextDelegate(string text);
		private delegate void SetProgressDelegate(int percent);
		private delegate void WindowActionDelegate();
		private delegate void SetElapsedDelegate(System.TimeSpan time);
		private delegate void SetMessageDelegate(string text, MessageLevel level);

		/// <summary>
		/// The values set after InitializeComponent replace the designer's: the caption becomes
		/// StatusWindowHost.StatusText and the background becomes LightYellow.
		/// </summary>
		public StatusSplashForm()
		{
			timeRemaining = new System.TimeSpan(0);
			InitializeComponent();
			// SetProjectTitle writes to labelStatus.Parent.Text, so setting the parent to this
			// here makes that call change the window caption.
			labelStatus.Parent = this;
			this.TopMost = true;
			labelStatus.ForeColor = Color.Green;
			this.Text = StatusWindowHost.StatusText;
			this.BackColor = Color.LightYellow;
			progressBar1.Show();
		}

		//================= Closing ============
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusSplashForm));
			this.progressBar1 = new ProgressBar();
			this.labelStatus = new Label();
			this.labelTimeLapseTiming = new Label();
			this.labelProjectInfo = new Label();
			this.labelMessage = new Label();
			this.panelCountDown = new Panel();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = DockStyle.Bottom;
			this.progressBar1.Location = new Point(0, 159);
			this.progressBar1.MarqueeAnimationSpeed = 10;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(235, 12);
			this.progressBar1.Style = ProgressBarStyle.Continuous;
			this.progressBar1.TabIndex = 0;
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize = true;
			this.labelStatus.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.labelStatus.ForeColor = Color.Green;
			this.labelStatus.Location = new Point(-3, -1);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new Size(42, 14);
			this.labelStatus.TabIndex = 1;
			this.labelStatus.Text = "Status";
			// 
			// labelTimeLapseTiming
			// 
			this.labelTimeLapseTiming.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.labelTimeLapseTiming.AutoSize = true;
			this.labelTimeLapseTiming.Location = new Point(-3, 143);
			this.labelTimeLapseTiming.Name = "labelTimeLapseTiming";
			this.labelTimeLapseTiming.Size = new Size(86, 13);
			this.labelTimeLapseTiming.TabIndex = 2;
			this.labelTimeLapseTiming.Text = "TimelapseTiming";
			// 
			// labelProjectInfo
			// 
			this.labelProjectInfo.AutoSize = true;
			this.labelProjectInfo.Location = new Point(-3, 27);
			this.labelProjectInfo.Name = "labelProjectInfo";
			this.labelProjectInfo.Size = new Size(58, 13);
			this.labelProjectInfo.TabIndex = 3;
			this.labelProjectInfo.Text = "ProjectInfo";
			// 
			// labelMessage
			// 
			this.labelMessage.AutoSize = true;
			this.labelMessage.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.labelMessage.ForeColor = Color.Green;
			this.labelMessage.Location = new Point(-3, 13);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new Size(53, 14);
			this.labelMessage.TabIndex = 4;
			this.labelMessage.Text = "Message";
			// 
			// panelCountDown
			// 
			this.panelCountDown.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panelCountDown.BackColor = Color.Black;
			this.panelCountDown.Location = new Point(0, 94);
			this.panelCountDown.Name = "panelCountDown";
			this.panelCountDown.Size = new Size(235, 46);
			this.panelCountDown.TabIndex = 5;
			this.panelCountDown.Paint += new PaintEventHandler(this.panelCountDown_Paint);
			// 
			// StatusSplashForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ControlLight;
			this.ClientSize = new Size(235, 171);
			this.ControlBox = false;
			this.Controls.Add(this.panelCountDown);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.labelProjectInfo);
			this.Controls.Add(this.labelTimeLapseTiming);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SplashScreenForm";
			this.SizeGripStyle = SizeGripStyle.Show;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Project Status";
			this.TopMost = true;
			this.TransparencyKey = SystemColors.Control;
			this.FormClosing += new FormClosingEventHandler(this.StatusSplashForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		// xfer execution to the worker thread

		public void ShowSplash()
		{
			// BeginInvoke queues the call and returns at once, so the caller does not wait for the
			// window to appear.
			if (this.InvokeRequired == true)
			{
				this.BeginInvoke( new WindowActionDelegate(ShowSplash) );   
			}
			else
			{
				// The flag is cleared before the message loop starts, so any close attempt from
				// now on is cancelled until HideSplash runs.
				Show( this.Parent );
				closed = false;
				// Application.Run blocks this thread until the form closes, so the thread that
				// calls ShowSplash serves as the form's UI thread.
				Application.Run( this );
			}
		}

		// the Closing flag allows Form.Closing to distinguish between
		// an inopportune early closing and a properly completed closing

		private bool closed = true;

		/// <summary>
		/// Setting closed before Close lets StatusSplashForm_FormClosing allow the close instead of
		/// cancelling it.
		/// </summary>
		public void HideSplash()
		{
			if (this.InvokeRequired == true)
			{
				this.BeginInvoke( new WindowActionDelegate(HideSplash) );   
			}
			else
			{
				closed = true;
				this.Close();
			}
		}

		// provide for multithreading by:
		// 1. calling myself through the invoker for all public methods

		// 2. using a delegate & an invoke for all public methods
		public void SetProjectTitle(string text)
		{
			if (this.InvokeRequired == true)
			{
				SetTextDelegate d = new SetTextDelegate(SetProjectTitle);   
				object[] args = new Object[1];
				args[0] = text;
				this.BeginInvoke( d, args );   
			}
			else
			{
				// labelStatus.Parent is the form itself, so this sets the window caption, e.g.
				// "Project: Demo" for text "Demo".
				labelStatus.Parent.Text = "Project: " + text;
			}
		}

		public void SetStatusText(string text)
		{
			if (this.InvokeRequired == true)
			{
				SetTextDelegate d = new SetTextDelegate(SetStatusText);
				object[] args = new Object[1];
				args[0] = text;
				this.BeginInvoke( d, args );   
			}
			else
			{
				// The colour is reset to green so that a red or yellow left by SetStatusWithLevel
				// does not carry over to plain status text.
				labelStatus.ForeColor = Color.Green;
				labelStatus.Text = text;
			}
		}

		public void SetStatusWithLevel(string text, MessageLevel level)
		{
			if (this.InvokeRequired == true)
			{
				SetMessageDelegate d = new SetMessageDelegate(SetStatusWithLevel);
				object[] args = new Object[2];
				args[0] = text;
				args[1] = level;
				this.BeginInvoke( d, args );   
			}
			else
			{
				// A level outside the three enum values matches no case, so the label keeps its
				// previous colour.
				switch ( level )
				{
					case MessageLevel.Error: labelStatus.ForeColor = Color.Red; break;
					case MessageLevel.Warning: labelStatus.ForeColor = Color.Yellow; break;
					case MessageLevel.Success: labelStatus.ForeColor = Color.Green; break;
				}

				labelStatus.Text = text;
			}
		}

		public void SetMessageText(string text)
		{
			if (this.InvokeRequired == true)
			{
				SetTextDelegate d = new SetTextDelegate(SetMessageText);   
				object[] args = new Object[1];
				args[0] = text;
				this.BeginInvoke( d, args );   
			}
			else
			{
				labelMessage.ForeColor = Color.Green;
				labelMessage.Text = text;
			}
		}

		public void SetMessageWithLevel(string text, MessageLevel level)
		{
			if (this.InvokeRequired == true)
			{
				SetMessageDelegate d = new SetMessageDelegate(SetMessageWithLevel);
				object[] args = new Object[2];
				args[0] = text;
				args[1] = level;
				this.BeginInvoke( d, args );   
			}
			else
			{
				switch ( level )
				{
					case MessageLevel.Error: labelMessage.ForeColor = Color.Red; break;
					case MessageLevel.Warning: labelMessage.ForeColor = Color.Yellow; break;
					case MessageLevel.Success: labelMessage.ForeColor = Color.Green; break;
				}

				labelMessage.Text = text;
			}
		}

		public void SetTimelapseText(string text)
		{
			if (this.InvokeRequired == true)
			{
				SetTextDelegate d = new SetTextDelegate(SetTimelapseText);   
				object[] args = new Object[1];
				args[0] = text;
				this.BeginInvoke( d, args );   
			}
			else
			{
				labelTimeLapseTiming.Text = text;
			}
		}

		private void panelCountDown_Paint( object sender, PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			string s;

			// split time into its components

			int dd = timeRemaining.Days;
			// Hours, Minutes and Seconds are the components left over after whole days, not
			// totals; for 1 day 2 h they give 2, 0, 0.
			int hh = timeRemaining.Hours;
			int mm = timeRemaining.Minutes;
			int ss = timeRemaining.Seconds;

			// time is displayed as days & hours:mm:ss, but 0:00 is used if negative
			
			if (timeRemaining.Ticks < 0)
				s = "0:00";
			else
				if (dd <= 0 && hh <= 0 && mm <= 0)
					s = String.Format("{0}", ss);
				else
					if (dd <= 0 && hh <= 0)
						s = String.Format("{0}:{1:00}", mm, ss);
					else
						if (dd <= 0)
							s = String.Format("{0}:{1:00}:{2:00}", hh, mm, ss);
						else
							s = String.Format("{0} days & {1}:{2:00}:{3:00} sec", dd, hh, mm, ss);

			// get the time string to fill the box
			// iterate to scale the font sized in successive 5% steps

			float fsz = 512;
			
			// The font starts at 512 and is cut by 5% per pass (512, 486.4, 462.08, ...) until the
			// text fits the panel or the size falls to 10 or below. Each font that is replaced is
			// disposed.
			Font f = null;
			SizeF msz;
			do 
			{ 
				fsz = fsz - fsz*0.05f;
				if (f != null)
					f.Dispose();
				f = new Font("Tahoma", fsz);
				msz = g.MeasureString(s, f);
			} while (fsz > 10 && (msz.Width > panelCountDown.Width || msz.Height > panelCountDown.Height)); 

			PointF pt = new PointF(0,0);
			
			// yellow/red warnings in last 10/5 seconds

			Color c = Color.White;
			// TotalSeconds is fractional, so a remaining time of 6.4 s shows yellow and 6.0 s
			// shows red.
			if (timeRemaining.TotalSeconds <= 6)
				c = Color.Red;
			else
				if (timeRemaining.TotalSeconds <= 11)
					c = Color.Yellow;

			// draw the string into the panel

			g.DrawString(s, f, new SolidBrush(c), pt);
			f.Dispose();
		}

		public void SetElapsed( System.TimeSpan time)
		{
			if (this.InvokeRequired == true)
			{
				SetElapsedDelegate d = new SetElapsedDelegate(SetElapsed);
				object[] args = new Object[1];
				args[0] = time;
				this.BeginInvoke( d, args );   
			}
			else
			{
				timeRemaining = time;
				// Invalidate queues a repaint, so panelCountDown_Paint redraws the countdown from
				// the new timeRemaining.
				panelCountDown.Invalidate();
			}
		}

		public void SetProjectInfoText(string text)
		{
			if (this.InvokeRequired == true)
			{
				SetTextDelegate d = new SetTextDelegate(SetProjectInfoText);
				object[] args = new Object[1];
				args[0] = text;
				this.BeginInvoke( d, args );   
			}
			else
			{
				labelProjectInfo.Text = text;
			}
		}

		public void SetProgress(int percent)
		{
			if (this.InvokeRequired == true)
			{
				SetProgressDelegate d = new SetProgressDelegate(SetProgress);
				object[] args = new Object[1];
				args[0] = percent;
				this.BeginInvoke( d, args );   
			}
			else
			{
				// ProgressBar.Value throws when the value lies outside Minimum..Maximum; that
				// exception is swallowed, so an out-of-range percent leaves the bar as it was.
				try
				{
					progressBar1.Value = percent;
				}
				catch { }
			}
		}

		/// <summary>
		/// Every close that does not come through HideSplash is cancelled, including a close
		/// requested by the user.
		/// </summary>
		private void StatusSplashForm_FormClosing( object sender, FormClosingEventArgs e)
		{
			if (!closed)
				e.Cancel = true;
		}
	}
}
