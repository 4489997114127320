/*
 * Checks the sunrise, sunset and sun positions from PellaTo.CamLocation for one solstice day in
 * UTC.
 */
using System;
using Xunit;

namespace Timelapse.Tests
{
    // The sun's position that programs and ramped intervals are planned by.
    public class CamLocationTests
    {
        [Fact]
        public void SunRisesBeforeItSetsAndStandsHighestAtNoon()
        {
            var greenwich = new PellaTo.CamLocation();
            DateTime day = new DateTime(2026, 6, 21, 0, 0, 0, DateTimeKind.Utc);
            // Sunrise takes a flag: true gives the rise and false the set, both read as UTC times
            // of day.
            DateTime rise = greenwich.Sunrise(day, true), set = greenwich.Sunrise(day, false);
            Assert.InRange(rise.TimeOfDay.TotalHours, 3.5, 4.0);
            Assert.InRange(set.TimeOfDay.TotalHours, 20.1, 20.6);
            double azimuth, morning, noon, evening;
            greenwich.SunPosition(day.AddHours(9), out azimuth, out morning);
            greenwich.SunPosition(day.AddHours(12), out azimuth, out noon);
            // At 12:00 UTC the azimuth must be within 10 degrees of due south, which is 180.
            Assert.InRange(azimuth, 170, 190);
            greenwich.SunPosition(day.AddHours(15), out azimuth, out evening);
            Assert.InRange(noon, 61, 63);
            // The noon altitude must exceed both the 9:00 and the 15:00 values.
            Assert.True(noon > morning && noon > evening);
        }
    }
}
