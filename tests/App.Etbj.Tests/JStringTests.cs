/*
 * Pins two JString helpers: converting a UTC ISO timestamp to local time, and reading age and sex
 * from an ID card number.
 */
using JGeneral;
using System;
using Xunit;

namespace App.Etbj.Tests
{
    /// <summary>
    /// The rules of the shared helpers that the actions rest on.
    /// </summary>
    public class JStringTests
    {
        [Fact]
        public void IsoDatesAreLocalTime()
        {
            DateTime instant = new DateTimeOffset(2023, 7, 17, 6, 42, 42, TimeSpan.Zero).LocalDateTime;
            Assert.Equal(instant, JString.GMTToLocal("2023-07-17T06:42:42Z"));
        }

        [Fact]
        public void AgeCountsWholeYearsAndSexComesFromTheIdCard()
        {
            string xb = string.Empty, gznx = string.Empty;
            int nl = 0;
            // The birthday falls one day after the reference date, so four whole years have
            // passed, not five.
            JString.GetYzNlYl("11010520180718002X", new DateTime(2023, 7, 17), new DateTime(2018, 7, 18), ref xb, ref nl, ref gznx);
            Assert.Equal(4, nl);
            Assert.Equal("女", xb);
        }
    }
}
