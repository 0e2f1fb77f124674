/*
 * Checks the string extensions that rewrite quoted dates in JSON text to the \/Date(ms+0800)\/
 * form and back, and that leave other text alone.
 */
using System;
using Xunit;

namespace InterSerialization.Tests
{
    public class DatZoutiTests
    {
        [Fact]
        public void DateTextGoesToJsonDateAndBack()
        {
            string local = "\"DateModification\":\"2012-10-08 14:51:00\"";
            // These are the milliseconds since the Unix epoch of the date read as local time, so
            // the expected value follows the test machine's time zone while the suffix stays
            // +0800.
            double ms = (DateTime.Parse("2012-10-08 14:51:00").ToUniversalTime() - new DateTime(1970, 1, 1)).TotalMilliseconds;

            string json = local.ToJsonDateString();
            Assert.Equal("\"DateModification\":\"\\/Date(" + ms + "+0800)\\/\"", json);
            Assert.Equal(local, json.FromJsonDateString());

            string two = local + ",\"DateCreation\":\"2013-01-01 00:00:00\"";
            Assert.Equal(two, two.ToJsonDateString().FromJsonDateString());

            // The expected text is the milliseconds shown in the machine's local time, with no
            // shift for the +0800 suffix.
            string expected = DateTimeOffset.FromUnixTimeMilliseconds(1349681660000).LocalDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            Assert.Equal("\"DateCreation\":\"" + expected + "\"", "\"DateCreation\":\"\\/Date(1349681660000+0800)\\/\"".FromJsonDateString());
        }

        [Fact]
        public void TextWithoutDateIsUnchanged()
        {
            string text = "{\"NonObje\":\"Date(12) 2012-10-08\"}";
            Assert.Equal(text, text.ToJsonDateString());
            Assert.Equal(text, text.FromJsonDateString());
        }
    }
}
