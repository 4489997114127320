using System;
using System.Collections;
using TordeVex;

namespace Timelapse.Ui
{
	public partial class TimelapseTimeline
	{
		/// <summary>
		/// The most frames a program plan holds; a longer program is cut there.
		/// </summary>
		private const int MaximumPlanFrames = 20000;

		/// <summary>
		/// Plans the program's frames from its next start to its end: each frame's time, the sun's
		/// elevation at the camera's location and the interval to the next frame, ramped by the
		/// sun between the day and night intervals when the plan ramps the interval. With
		/// padFrames one frame is added before the start and one after the end.
		/// </summary>
		/// <summary>The camera's AutoRamp follows the plan's TEV script, or stops following it.</summary>
		public void SetFollowPlan(global::CameraControl2.CameraController camera, bool follow)
		{
			this.cameraControl = camera;
			camera.shutter.AutoRamper.FollowPlan = follow;
		}

		private void BuildFrames(PellaTo.Options options, Project project, ProgramSettings programSettings, RamperSettings ramperSettings, global::CameraControl2.CameraController camera, bool padFrames, out ArrayList frames)
		{
			frames = new ArrayList();
			this.cameraControl = camera;
			PellaTo.CamLocation location = options.camLocationOpts.CurrentLocation;
			TimeSpan fixedInterval = project.Capture.timelapseInterval;
			DateTime start = programSettings.NextStartTime(location, fixedInterval);
			DateTime end = programSettings.NextEndTime(start, location, fixedInterval);
			DateTime t = padFrames ? start.Subtract(fixedInterval) : start;
			DateTime last = padFrames ? end.Add(fixedInterval) : end;
			int sequence = 0;
			while (t <= last && frames.Count < MaximumPlanFrames)
			{
				double azimuth, elevation;
				location.A(t, out azimuth, out elevation);
				double seconds = fixedInterval.TotalSeconds;
				if (ramperSettings.RampInterval)
					seconds = AutoRamp.ExposureCurves.InterpolateBand(elevation, ramperSettings.DayTimelapseInterval, ramperSettings.NightTimelapseInterval, ramperSettings.RamperIntervalMinSunAngle, ramperSettings.RamperIntervalMaxSunAngle);
				seconds = Math.Max(seconds, 0.1);
				TimelapseFrame frame = new TimelapseFrame(t);
				frame.Sequence = ++sequence;
				frame.Info.ShutterReleaseTime = t;
				frame.Info.SunElevationAngle = elevation;
				frame.Info.IntervalSeconds = seconds;
				frames.Add(frame);
				t = t.AddSeconds(seconds);
			}
			this.rangeStart = start;
			this.rangeEnd = frames.Count > 0 ? ((TimelapseFrame)frames[frames.Count - 1]).Timestamp : start;
			this.EndTime = this.rangeEnd;
		}
	}
}
