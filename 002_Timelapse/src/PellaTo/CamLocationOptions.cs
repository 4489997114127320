using System;

namespace PellaTo {
    /// <summary>
    /// The place the camera is at, for the sun's times and position. Saved in the options XML.
    /// </summary>
    [Serializable]
    public class CamLocationOptions {
        public CamLocation CurrentLocation;

        public CamLocationOptions() {
            Initialize();
        }

        public void Initialize() {
            CurrentLocation = new CamLocation();
        }
    }

    /// <summary>
    /// A named place (latitude north and longitude east, in degrees) with the sun's position, rise
    /// and set computed from the standard solar position equations. Times are local times.
    /// </summary>
    [Serializable]
    public class CamLocation {
        /// <summary>The sun's altitude at rise and set, allowing for refraction and its radius.</summary>
        private const double RiseSetAltitude = -0.833;

        public string Name;
        public double Latitude;
        public double Longitude;

        public CamLocation() {
            Name = "Greenwich";
            Latitude = 51.4769;
            Longitude = 0.0;
        }

        public CamLocation(string name, double latitude, double longitude) {
            Name = name;
            Latitude = latitude;
            Longitude = longitude;
        }

        public override string ToString() {
            return string.Format("{0} ({1:F4}, {2:F4})", Name, Latitude, Longitude);
        }

        /// <summary>
        /// The sun's azimuth (degrees from north, clockwise) and altitude (degrees above the
        /// horizon) at a time.
        /// </summary>
        public void SunPosition(DateTime when, out double azimuth, out double altitude) {
            DateTime utc = when.Kind == DateTimeKind.Utc ? when : when.ToUniversalTime();
            double julianCentury = (utc.ToOADate() + 2415018.5 - 2451545.0) / 36525.0;
            double meanLongitude = (280.46646 + julianCentury * (36000.76983 + julianCentury * 0.0003032)) % 360;
            double meanAnomaly = 357.52911 + julianCentury * (35999.05029 - 0.0001537 * julianCentury);
            double eccentricity = 0.016708634 - julianCentury * (0.000042037 + 0.0000001267 * julianCentury);
            double m = Radians(meanAnomaly);
            double center = Math.Sin(m) * (1.914602 - julianCentury * (0.004817 + 0.000014 * julianCentury))
                + Math.Sin(2 * m) * (0.019993 - 0.000101 * julianCentury) + Math.Sin(3 * m) * 0.000289;
            double apparentLongitude = meanLongitude + center - 0.00569 - 0.00478 * Math.Sin(Radians(125.04 - 1934.136 * julianCentury));
            double obliquity = 23 + (26 + (21.448 - julianCentury * (46.815 + julianCentury * (0.00059 - julianCentury * 0.001813))) / 60) / 60
                + 0.00256 * Math.Cos(Radians(125.04 - 1934.136 * julianCentury));
            double declination = Math.Asin(Math.Sin(Radians(obliquity)) * Math.Sin(Radians(apparentLongitude)));
            double y = Math.Pow(Math.Tan(Radians(obliquity / 2)), 2);
            double l0 = Radians(meanLongitude);
            double equationOfTime = 4 * Degrees(y * Math.Sin(2 * l0) - 2 * eccentricity * Math.Sin(m)
                + 4 * eccentricity * y * Math.Sin(m) * Math.Cos(2 * l0) - 0.5 * y * y * Math.Sin(4 * l0) - 1.25 * eccentricity * eccentricity * Math.Sin(2 * m));
            double minutes = utc.TimeOfDay.TotalMinutes + equationOfTime + 4 * Longitude;
            double hourAngle = Radians(minutes / 4 - 180);
            double latitude = Radians(Latitude);
            double sinAltitude = Math.Sin(latitude) * Math.Sin(declination) + Math.Cos(latitude) * Math.Cos(declination) * Math.Cos(hourAngle);
            altitude = Degrees(Math.Asin(Math.Max(-1, Math.Min(1, sinAltitude))));
            azimuth = (Degrees(Math.Atan2(Math.Sin(hourAngle), Math.Cos(hourAngle) * Math.Sin(latitude) - Math.Tan(declination) * Math.Cos(latitude))) + 180) % 360;
        }

        /// <summary>
        /// Sunrise (true) or sunset (false) on the day given. Where the sun does not cross the
        /// horizon that day, noon is returned for sunrise and the end of the day for sunset.
        /// </summary>
        public DateTime Sunrise(DateTime day, bool sunrise) {
            DateTime found;
            if (Crossing(day.Date, RiseSetAltitude, new TimeSpan(0, 0, 30), sunrise, out found)) return found;
            return sunrise ? day.Date.AddHours(12) : day.Date.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// Today's time when the sun passes the altitude given, rising in the morning (true) or
        /// setting in the evening (false), found to within the precision given. Where it does not,
        /// noon is returned.
        /// </summary>
        public DateTime SunDateTime(double sunAngle, TimeSpan precision, bool morning) {
            DateTime found;
            if (Crossing(DateTime.Today, sunAngle, precision, morning, out found)) return found;
            return DateTime.Today.AddHours(12);
        }

        /// <summary>
        /// Searches the morning (noon backwards) or the afternoon (noon forwards) of a day in
        /// ten-minute steps for where the altitude crosses the angle, then halves the step.
        /// </summary>
        private bool Crossing(DateTime day, double angle, TimeSpan precision, bool morning, out DateTime found) {
            DateTime noon = day.AddHours(12);
            TimeSpan step = TimeSpan.FromMinutes(morning ? -10 : 10);
            DateTime t = noon;
            found = noon;
            if (AltitudeAt(noon) < angle) return false;
            for (int i = 0; i < 72; i++) {
                DateTime next = t + step;
                if (AltitudeAt(next) < angle) {
                    DateTime above = t, below = next;
                    long minimumTicks = Math.Max(precision.Ticks, TimeSpan.TicksPerSecond);
                    while (Math.Abs((below - above).Ticks) > minimumTicks) {
                        DateTime middle = above.AddTicks((below - above).Ticks / 2);
                        if (AltitudeAt(middle) < angle) below = middle; else above = middle;
                    }
                    found = new DateTime(above.Ticks - above.Ticks % minimumTicks, above.Kind);
                    return true;
                }
                t = next;
            }
            return false;
        }

        private double AltitudeAt(DateTime when) {
            double azimuth, altitude;
            SunPosition(when, out azimuth, out altitude);
            return altitude;
        }

        private static double Radians(double degrees) { return degrees * Math.PI / 180; }
        private static double Degrees(double radians) { return radians * 180 / Math.PI; }
    }
}
