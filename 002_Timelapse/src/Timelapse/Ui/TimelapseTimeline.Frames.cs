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
		/// The camera's AutoRamp follows the TEV script, or stops following it; the script's TEV
		/// now is where following starts.
		/// </summary>
		public void SetFollowPlan(global::CameraControl2.CameraController camera, bool follow)
		{
			this.cameraControl = camera;
			camera.shutter.AutoRamper.FollowPlan = follow;
			camera.shutter.AutoRamper.TEV = GetTevAt(DateTime.Now);
		}

		/// <summary>
		/// For a camera that follows the TEV script: the exposure change of its next frame is the
		/// script's TEV change since its last frame.
		/// </summary>
		public void StepScript(global::CameraControl2.CameraController camera)
		{
			TalmeVio.CameraShutter.AutoRamp ramp = camera.shutter.AutoRamper;
			if (!ramp.FollowPlan || !this.HasScript)
				return;
			double tev = GetTevAt(DateTime.Now);
			ramp.TEVChange = tev - ramp.TEV;
			ramp.TEV = tev;
		}

		/// <summary>
		/// Plans the program's frames from its next start to its end: each frame's time, the sun's
		/// elevation at the camera's location and the interval to the next frame, ramped by the
		/// sun between the day and night intervals when the plan ramps the interval. Each frame's
		/// exposure (at f/16 and ISO 100) has the TEV of the scene EV, which goes with the sun from
		/// the daylight EV to the night EV along the script curve of ExposureCurves. With
		/// padFrames one frame is added before the start and one after the end.
		/// </summary>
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
				location.SunPosition(t, out azimuth, out elevation);
				double seconds = fixedInterval.TotalSeconds;
				if (ramperSettings.RampInterval)
					seconds = ramperSettings.IntervalSecondsAt(elevation);
				seconds = Math.Max(seconds, 0.1);
				TimelapseFrame frame = new TimelapseFrame(t);
				frame.Sequence = ++sequence;
				frame.Info.ShutterReleaseTime = t;
				frame.Info.SunElevationAngle = elevation;
				frame.Info.IntervalSeconds = seconds;
				frame.Info.SceneEV = AutoRamp.ExposureCurves.ApplyShiftCurve(AutoRamp.ExposureCurves.InterpolateBand(elevation, ramperSettings.SceneEVDaylight, ramperSettings.SceneEVNight, ramperSettings.RamperLuminanceMinSunAngle, ramperSettings.RamperLuminanceMaxSunAngle));
				frame.Info.Av = 16;
				frame.Info.ISO = 100;
				frame.Info.Tv = 0.01 * Math.Pow(2, frame.Info.SceneEV);
				frames.Add(frame);
				t = t.AddSeconds(seconds);
			}
			this.rangeStart = start;
			this.rangeEnd = frames.Count > 0 ? ((TimelapseFrame)frames[frames.Count - 1]).Timestamp : start;
			this.EndTime = this.rangeEnd;
		}
	}
}
