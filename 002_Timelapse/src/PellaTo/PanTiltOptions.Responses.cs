/*
 * Turns text lines from the pan/tilt head into state on PanTiltOptions. ParseResponse splits a
 * line into parts, looks each token up in the responses table, and passes the id and value to
 * ParseReply. ParseReply converts step counts to degrees, stores the results, and raises the
 * matching change events. Replies also drive the start-up sequence: the version reply may set the
 * TB3 master mode and send the initialization strings, and the echo-disable reply marks the
 * query-all as done and applies the pending setup. Position and limit conversions use the
 * resolution held at the moment they arrive, so resolution replies must come first for those
 * values to be right.
 */
using System;
using System.Globalization;

namespace PellaTo
{
    public partial class PanTiltOptions
    {
        /// <summary>
        /// Reads a line from the head: replies "token *value", several on a line separated by ';'.
        /// A reply with '!' reports an error. Positions and limits come in steps and are kept in
        /// degrees.
        /// </summary>
        private void ParseResponse(string line)
        {
            // Only CR and LF are trimmed from the ends of the line. Each part is then split on
            // '*', so "x*12" gives token "x" and value "12".
            foreach (string part in line.Trim('\r', '\n').Split(';'))
            {
                string[] splitMessage = part.Split('*');
                // Split never returns an empty array, so in practice this check skips blank parts,
                // such as the one after a trailing ';'.
                if (splitMessage.Length == 0 || splitMessage[0].Trim().Length == 0)
                    continue;
                uint responseIndex;
                // Tokens are matched lowercased but not trimmed, so a space before a token makes
                // it unknown.
                if (!responses.TryGetValue(splitMessage[0].ToLower(), out responseIndex))
                {
                    // Unknown parts are dropped. Only those containing '!' are reported.
                    if (part.Contains("!"))
                        ReportError(string.Format("Pan/tilt error reply '{0}'", part.Trim()));
                    continue;
                }
                // A missing value becomes an empty string. Number rejects it with a
                // FormatException, which is reported below. Flag replies that only test
                // StartsWith("1") read an empty value as false.
                string value = splitMessage.Length > 1 ? splitMessage[1].Trim() : "";
                try
                {
                    // Only FormatException is caught here. Any other exception leaves this method
                    // and skips the remaining parts of the line.
                    ParseReply((ResponseId)responseIndex, value);
                }
                catch (FormatException)
                {
                    ReportError(string.Format("Pan/tilt reply '{0}' not understood", part.Trim()));
                }
            }
        }

        /// <summary>
        /// Only the first space-separated word is parsed, using the invariant culture, so text
        /// after a space is ignored: "12.5 deg" gives 12.5, and "12,5" is not read as 12.5.
        /// </summary>
        private static double Number(string value)
        {
            string[] words = value.Split(' ');
            return double.Parse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Degrees = steps × degrees per step × Sense × ReverseDirection for that axis. Example:
        /// 1000 steps at 0.05 degrees per step, with both factors 1, gives 50 degrees.
        /// </summary>
        private double PanDegrees(double steps) { return steps * resolution.GetPan() * currentSetup.Sense.GetPan() * currentSetup.ReverseDirection.GetPan(); }
        private double TiltDegrees(double steps) { return steps * resolution.GetTilt() * currentSetup.Sense.GetTilt() * currentSetup.ReverseDirection.GetTilt(); }
        /// <summary>
        /// The Z axis uses the slide entries of the resolution, Sense and ReverseDirection.
        /// </summary>
        private double ZDegrees(double steps) { return steps * resolution.GetSlide() * currentSetup.Sense.GetSlide() * currentSetup.ReverseDirection.GetSlide(); }

        private void ParseReply(ResponseId id, string value)
        {
            switch (id)
            {
                case ResponseId.VERSION:
                    version = value;
                    string upper = value.ToUpper();
                    // The head type comes from case-insensitive substring matches on the version
                    // text. Only a head recognised as one of the two kinds counts as supported and
                    // triggers the one-time steps below.
                    isDirectedPerception = upper.Contains(directedPerceptionID) || upper.Contains(directedPerceptionID2) || upper.Contains(directedPerceptionID3);
                    isEmotimo = upper.Contains(emotimoID) || upper.Contains("GBT MASTER");
                    tB3_CanBeMaster = upper.Contains("GBT MASTER");
                    isSupported = isDirectedPerception || isEmotimo;
                    versionIsRecognized = isSupported;
                    OnVersionReceived(value);
                    // sendInitialMode is cleared on the first Emotimo version reply, so the wanted
                    // TB3 master state is sent once, and only if it differs from the state last
                    // read.
                    if (sendInitialMode && isEmotimo)
                    {
                        sendInitialMode = false;
                        if (openTB3AsMaster != tB3_IsMaster) TB3_IsMaster = openTB3AsMaster;
                    }
                    if (sendInitialize && isSupported)
                    {
                        sendInitialize = false;
                        // Waits secondsDelayAfterInitialize seconds, clamped to 0..10000 ms: 3
                        // gives 3000 ms and 20 gives 10000 ms. The thread parsing replies is
                        // blocked for that time.
                        System.Threading.Thread.Sleep(Math.Min(Math.Max(secondsDelayAfterInitialize * 1000, 0), 10000));
                        SendInitializationStrings();
                    }
                    break;
                case ResponseId.PAN_POSITION:
                    positionCurrentActual.SetPan(PanDegrees(Number(value)));
                    // A reply for any single axis clears waitingForPanTiltResponse.
                    waitingForPanTiltResponse = false;
                    if (OnPositionChanged != null) OnPositionChanged();
                    break;
                case ResponseId.TILT_POSITION:
                    positionCurrentActual.SetTilt(TiltDegrees(Number(value)));
                    waitingForPanTiltResponse = false;
                    if (OnPositionChanged != null) OnPositionChanged();
                    break;
                case ResponseId.Z_POSITION:
                    positionCurrentActual.SetSlide(ZDegrees(Number(value)));
                    waitingForPanTiltResponse = false;
                    if (OnZPositionChanged != null) OnZPositionChanged();
                    break;
                case ResponseId.PAN_RESOLUTION:
                case ResponseId.TILT_RESOLUTION:
                case ResponseId.Z_RESOLUTION:
                    // Directed Perception heads give arc seconds per step.
                    double degreesPerStep = Number(value) / (isDirectedPerception ? 3600.0 : 1.0);
                    // A zero or negative resolution is ignored, so the previous value stays and
                    // later conversions never multiply by 0. Example: a Directed Perception reply
                    // of 180 gives 180 / 3600 = 0.05 degrees per step.
                    if (degreesPerStep > 0)
                    {
                        if (id == ResponseId.PAN_RESOLUTION) resolution.SetPan(degreesPerStep);
                        else if (id == ResponseId.TILT_RESOLUTION) resolution.SetTilt(degreesPerStep);
                        else resolution.SetSlide(degreesPerStep);
                        if (OnResolutionChanged != null) OnResolutionChanged();
                    }
                    break;
                // Limits are converted like positions. If the axis factors multiply to a negative
                // number, the stored maximum ends up below the stored minimum.
                case ResponseId.PAN_MAXIMUM: maximum.SetPan(PanDegrees(Number(value))); LimitsChanged(); break;
                case ResponseId.PAN_MINIMUM: minimum.SetPan(PanDegrees(Number(value))); LimitsChanged(); break;
                case ResponseId.TILT_MAXIMUM: maximum.SetTilt(TiltDegrees(Number(value))); LimitsChanged(); break;
                case ResponseId.TILT_MINIMUM: minimum.SetTilt(TiltDegrees(Number(value))); LimitsChanged(); break;
                case ResponseId.Z_MAXIMUM: maximum.SetSlide(ZDegrees(Number(value))); LimitsChanged(); break;
                case ResponseId.Z_MINIMUM: minimum.SetSlide(ZDegrees(Number(value))); LimitsChanged(); break;
                // Speeds are scaled by degrees per step only, without Sense or ReverseDirection,
                // so a positive reply gives a positive speed.
                case ResponseId.PAN_SPEED: currentSetup.Speed.SetPan(Number(value) * resolution.GetPan()); break;
                case ResponseId.TILT_SPEED: currentSetup.Speed.SetTilt(Number(value) * resolution.GetTilt()); break;
                case ResponseId.PAN_SPEED_MAXIMUM: speedMaximum.SetPan(Number(value) * resolution.GetPan()); break;
                case ResponseId.TILT_SPEED_MAXIMUM: speedMaximum.SetTilt(Number(value) * resolution.GetTilt()); break;
                case ResponseId.PAN_SPEED_MINIMUM: speedMinimum.SetPan(Number(value) * resolution.GetPan()); break;
                case ResponseId.TILT_SPEED_MINIMUM: speedMinimum.SetTilt(Number(value) * resolution.GetTilt()); break;
                case ResponseId.PAN_HOLD: currentSetup.PanHoldingPower = Holding(value); break;
                case ResponseId.TILT_HOLD: currentSetup.TiltHoldingPower = Holding(value); break;
                case ResponseId.PAN_MOVE: currentSetup.PanMovingPower = Moving(value); break;
                case ResponseId.TILT_MOVE: currentSetup.TiltMovingPower = Moving(value); break;
                case ResponseId.ECHO_DISABLE:
                    // The echo-disable reply serves as the end marker of a query-all. It also
                    // applies currentSetup to the head, but only the first time, while
                    // sendInitialSetup is set.
                    queryAllCompleted = true;
                    if (OnQueryAllCompleted != null) OnQueryAllCompleted();
                    if (sendInitialSetup)
                    {
                        sendInitialSetup = false;
                        ApplySetup(currentSetup);
                    }
                    break;
                case ResponseId.MASTER:
                    // A value starting with "1" means true. Anything else, including an empty
                    // value, means false.
                    tB3_IsMaster = value.StartsWith("1");
                    OnStatusChange();
                    break;
                case ResponseId.WAIT:
                    bool waiting = value.StartsWith("1");
                    // OnCapture fires only on the change from not waiting to waiting, so repeated
                    // "1" replies trigger a single capture.
                    if (waiting && !tB3_IsWaiting) OnCapture();
                    tB3_IsWaiting = waiting;
                    OnStatusChange();
                    break;
                case ResponseId.RUNNING:
                    bool running = value.StartsWith("1");
                    // OnMasterChanged fires only when the running state flips. OnStatusChange
                    // fires on every reply.
                    bool changed = running != tB3_Running;
                    tB3_Running = running;
                    if (changed) OnMasterChanged();
                    OnStatusChange();
                    break;
                // The cast to int truncates toward zero, so "12.9" is stored as 12.
                case ResponseId.MAX_SHOTS: tB3MasterSettings.TB3_MovingShots = (int)Number(value); OnStatusChange(); break;
                case ResponseId.SHOTS_FIRED: tB3MasterSettings.TB3_ShotsFired = (int)Number(value); OnStatusChange(); break;
                // Interval and static time are divided by ten, so 25 becomes 2.5.
                case ResponseId.INTERVAL: tB3MasterSettings.TB3_Interval = Number(value) / 10.0; OnStatusChange(); break;
                case ResponseId.RAMP: tB3MasterSettings.TB3_Ramp = (int)Number(value); OnStatusChange(); break;
                case ResponseId.LEAD_IN: tB3MasterSettings.TB3_LeadIn = (int)Number(value); OnStatusChange(); break;
                case ResponseId.LEAD_OUT: tB3MasterSettings.TB3_LeadOut = (int)Number(value); OnStatusChange(); break;
                case ResponseId.STATIC_TIME: tB3MasterSettings.TB3_StaticTime = Number(value) / 10.0; OnStatusChange(); break;
                case ResponseId.PAN_0: case ResponseId.PAN_1: case ResponseId.PAN_2:
                    // The id's offset from PAN_0 picks the point index, mapping PAN_0..PAN_2 to
                    // 0..2. This relies on those ids being consecutive in ResponseId. Axis 0 is
                    // pan, 1 is tilt and 2 is Z.
                    tB3MasterSettings.Axis[0].Motor_pt[id - ResponseId.PAN_0] = Number(value); OnStatusChange(); break;
                case ResponseId.TILT_0: case ResponseId.TILT_1: case ResponseId.TILT_2:
                    tB3MasterSettings.Axis[1].Motor_pt[id - ResponseId.TILT_0] = Number(value); OnStatusChange(); break;
                case ResponseId.Z_0: case ResponseId.Z_1: case ResponseId.Z_2:
                    tB3MasterSettings.Axis[2].Motor_pt[id - ResponseId.Z_0] = Number(value); OnStatusChange(); break;
                case ResponseId.Z_ENGAGED: tB3MasterSettings.TB3_ZEngaged = value.StartsWith("1"); OnStatusChange(); break;
                case ResponseId.THREE_PTS: tB3MasterSettings.TB3_3PointMove = value.StartsWith("1"); OnStatusChange(); break;
                case ResponseId.RESET_BOTH_AXES:
                    // The reset runs both axes to their limits; the query after it reads them.
                    waitingForPanTiltResponse = false;
                    break;
            }
        }

        private void LimitsChanged()
        {
            if (OnLimitsChanged != null) OnLimitsChanged();
        }

        /// <summary>
        /// Only the first letter of the lowercased value counts: "o" gives OFF and "l" gives LOW.
        /// Anything else, including an empty value, gives REGULAR.
        /// </summary>
        private static PanTiltSetup.HoldingPower Holding(string value)
        {
            string v = value.ToLower();
            if (v.StartsWith("o")) return PanTiltSetup.HoldingPower.OFF;
            if (v.StartsWith("l")) return PanTiltSetup.HoldingPower.LOW;
            return PanTiltSetup.HoldingPower.REGULAR;
        }

        /// <summary>
        /// Same first-letter rule: "h" gives HIGH and "l" gives LOW. Anything else, including an
        /// empty value, gives REGULAR.
        /// </summary>
        private static PanTiltSetup.MovingPower Moving(string value)
        {
            string v = value.ToLower();
            if (v.StartsWith("h")) return PanTiltSetup.MovingPower.HIGH;
            if (v.StartsWith("l")) return PanTiltSetup.MovingPower.LOW;
            return PanTiltSetup.MovingPower.REGULAR;
        }
    }
}
