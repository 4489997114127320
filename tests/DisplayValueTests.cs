/*
 * Checks how the SDK's enum member names turn into the labels the camera settings show and into
 * numbers. GetEnumNames maps each shown label to the member's integer value, ParseDisplayValue
 * reads a member name as a number and returns its third argument when the name holds none, and
 * FormatDisplayValue turns a member name into a label.
 */
using System;
using CameraSdk2;
using SOLDAFEN;
using Xunit;

namespace Timelapse.Tests
{
    // The enum member names of the SDK are the text the camera settings show and parse.
    public class DisplayValueTests
    {
        [Fact]
        public void ShutterSpeedNamesFormatAndParseAsSeconds()
        {
            // The program's own SDK object: a new one would clear the window its downloads report to.
            var names = ProgramFixture.Form.CameraSet2.GetEnumNames(typeof(EDSDK.EdsTv));
            // Labels use a slash for fractions of a second and a double quote for whole seconds,
            // so T1_250 shows as 1/250 and T30s as 30".
            Assert.Equal((int)EDSDK.EdsTv.T1_250, names["1/250"]);
            Assert.Equal((int)EDSDK.EdsTv.T30s, names["30\""]);
            Assert.Equal((int)EDSDK.EdsTv.T20s_1_2, names["20\"*"]);
            // T1_250 reads as 1/250 = 0.004 s, and T0s3 as 0.3 s with the s in the decimal place;
            // both are compared to six decimal places.
            Assert.Equal(0.004, CameraController.ParseDisplayValue(typeof(EDSDK.EdsTv), "T1_250", 0), 6);
            Assert.Equal(0.3, CameraController.ParseDisplayValue(typeof(EDSDK.EdsTv), "T0s3", 0), 6);
            // Bulb has no time of its own and gives 9999 rather than the default 0.
            Assert.Equal(9999, CameraController.ParseDisplayValue(typeof(EDSDK.EdsTv), "Bulb", 0));
        }

        [Fact]
        public void ApertureIsoAndCompensationNamesBecomeLabels()
        {
            Assert.Equal("f5.6", CameraController.FormatDisplayValue(typeof(EDSDK.EdsAv), "f5_6"));
            Assert.Equal(5.6, CameraController.ParseDisplayValue(typeof(EDSDK.EdsAv), "f5_6", 0), 6);
            // NA and Auto hold no number, so the default passed in comes back: 7 for the aperture
            // and 100 for the ISO.
            Assert.Equal(7, CameraController.ParseDisplayValue(typeof(EDSDK.EdsAv), "NA", 7));
            Assert.Equal(400, CameraController.ParseDisplayValue(typeof(EDSDK.EdsISO), "ISO_400", 0));
            Assert.Equal(100, CameraController.ParseDisplayValue(typeof(EDSDK.EdsISO), "Auto", 100));
            // A leading P or M becomes a plus or minus sign, and the underscores split a whole
            // step from its fraction: P1_1_3 gives "+1 1/3" and M2_3 gives "-2/3".
            Assert.Equal("+1 1/3", CameraController.FormatDisplayValue(typeof(EDSDK.EdsExposureCompensation), "P1_1_3"));
            Assert.Equal("-2/3", CameraController.FormatDisplayValue(typeof(EDSDK.EdsExposureCompensation), "M2_3"));
            // In the quality name, p becomes a plus sign and the underscores become spaces.
            Assert.Equal("RAW+Large Fine JPEG", CameraController.FormatDisplayValue(typeof(EDSDK.EdsImageQuality), "RAWpLarge_Fine_JPEG"));
        }
    }
}
