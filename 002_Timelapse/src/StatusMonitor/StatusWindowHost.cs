/*
 * Keeps one always-on-top status splash window and routes all status output to it through static
 * calls. ShowWindow creates the window and HideWindow saves its placement and drops it, so each
 * show builds a fresh form that reopens where the last one closed. Every other method forwards
 * text only while a window exists and is otherwise a no-op. UpdateStatus rebuilds the project
 * summary text and the progress value from the shared Project, CameraLocation and capture settings
 * each time it is called.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using GBUtility;
using TalmeVio;
using PellaTo;
using TordeVex;

//
// Host of the status window.  The window is kept as a singleton and accessed
// only through these functions; its position and size are remembered between
// showings.
//
namespace StatusMonitor
{
    public static class StatusWindowHost
    {
        public static string StatusText;
        /// <summary>
        /// UpdateStatus reads Project and CameraLocation without null checks, so callers must set
        /// them before calling it while a window is shown.
        /// </summary>
        public static Project Project;
        public static CamLocation CameraLocation;
        /// <summary>
        /// HideWindow writes these and ShowWindow reads them back; before the first hide they hold
        /// the defaults, point (0,0) and an empty size.
        /// </summary>
        public static Point WindowLocation;
        public static Size WindowSize;

        //
        // Status window singleton accessed by these functions.
        //
        static private StatusSplashForm statusForm = null;

        static public void ShowWindow()
        {
            if (statusForm == null)
            {
                statusForm = new StatusSplashForm();
                statusForm.TopMost = true;
                // A width or height of 20 pixels or less, including the empty default size, is
                // skipped so the form keeps its designed size.
                if (WindowSize.Width > 20 && WindowSize.Height > 20) statusForm.Size = WindowSize;
                statusForm.Location = WindowLocation;
                statusForm.ShowSplash();
            }
        }

        static public void HideWindow()
        {
            // remember placement and kill singleton
            if (statusForm != null)
            {
                // Placement is captured before HideSplash so the next ShowWindow restores it, and
                // clearing the field lets ShowWindow build a new form.
                WindowLocation = statusForm.Location;
                WindowSize = statusForm.Size;
                statusForm.HideSplash();
                statusForm = null;
            }
        }

        /// <summary>
        /// Like the other forwarding methods, this does nothing when no window is shown, so callers
        /// can report without checking visibility.
        /// </summary>
        static public void ShowMessage(string val)
        {
            if (statusForm != null) statusForm.SetStatusText(val);
        }

        static public void ShowEntry(string val, MessageLevel level)
        {
            if (statusForm != null) statusForm.SetStatusWithLevel(val, level);
        }

        static public void UpdateEntry(string val, MessageLevel level)
        {
            if (statusForm != null) statusForm.SetMessageWithLevel(val, level);
        }

        static public void RemoveMessage(string val)
        {
            if (statusForm != null) statusForm.SetMessageText(val);
        }

        static public void SetDuration(TimeSpan tSpan)
        {
            if (statusForm != null) statusForm.SetElapsed(tSpan);
        }

        static public void UpdateStatus()
        {
            StringBuilder sb;
            DateTime next;
            int progress;
            DateTime nextEndTime;
            TimeSpan endDifference;
            TimeSpan runDifference;

            if (statusForm != null)
            {
                sb = new StringBuilder();

                // operation state
                if (Project.Mode == Project.ProjectMode.Manual)
                {
                    ShowMessage("Manual timelapse running");
                }
                else if (Project.Mode == Project.ProjectMode.Program)
                {
                    // state
                    ShowMessage("Project program running");
                    sb.AppendLine(Project.Program.Frequency());
                    sb.AppendLine(Project.Program.Start());
                    sb.AppendLine(Project.Program.End());
                    // Paused and Ending do not call SetProgress, so the bar keeps whatever value
                    // it last had.
                    switch (Project.Program.CurrentState)
                    {
                        case ProgramSettings.State.Idle:
                            statusForm.SetProgress(0);
                            sb.AppendLine("Idle");
                            break;

                        case ProgramSettings.State.Waiting:
                            statusForm.SetProgress(0);
                            next = Project.Program.NextStartTime(CameraLocation, Project.Capture.timelapseInterval);
                            sb.AppendLine(string.Format("Waiting until next start time: {0}", next.ToString()));
                            break;

                        case ProgramSettings.State.Beginning:
                            statusForm.SetProgress(0);
                            sb.AppendLine("Beginning");
                            break;

                        case ProgramSettings.State.Running:
                            if (Project.Program.EndCondition == ProgramSettings.EndWhen.AtStep)
                            {
                                sb.AppendLine("Running");
                                // Integer arithmetic truncates, so 7 of 20 steps gives 700 / 20 =
                                // 35; Math.Min holds the bar at 100 if the completed count passes
                                // the end count.
                                progress = 100 * Project.Program.CompletedStepCount / Project.Program.EndStepCount;
                                progress = Math.Min(100, progress);
                                statusForm.SetProgress(progress);
                            }
                            else
                            {
                                nextEndTime = Project.Program.NextEndTime(Project.Program.TimeStarted, CameraLocation, Project.Capture.timelapseInterval);
                                sb.AppendLine(string.Format("Running until next end time: {0}", nextEndTime.ToString()));
                                
                                // time difference between now and the start time
                                endDifference = nextEndTime.Subtract(Project.Program.TimeStarted);
                                // Progress is elapsed run time over the planned span: started
                                // 10:00, end 12:00, now 11:30 gives 90 / 120 minutes = 75; once
                                // past the end time the ratio exceeds 100 and is capped.
                                runDifference = DateTime.Now.Subtract(Project.Program.TimeStarted);
                                progress = (int)(100 * runDifference.Ticks / endDifference.Ticks);
                                progress = Math.Min(100, progress);
                                statusForm.SetProgress(progress);
                            }
                            break;

                        case ProgramSettings.State.Paused:
                            sb.AppendLine("Paused");
                            break;

                        case ProgramSettings.State.Ending:
                            sb.AppendLine("Ending");
                            break;
                    }
                }

                // completed step count
                sb.AppendLine(string.Format("{0} steps completed", Project.Program.CompletedStepCount));

                // PUSH
                statusForm.SetProjectInfoText(sb.ToString());
            }
        }

        static public void ShowNote(string val)
        {
            if (statusForm != null) statusForm.SetTimelapseText(val);
        }
    }
}
