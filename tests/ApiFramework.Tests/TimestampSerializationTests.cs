using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using SelviZa.ApiFramework.Core;
using Xunit;

namespace ApiFramework.Tests
{
    public class TimestampSerializationTests
    {
        [Fact]
        public void TimestampKeepsItsDateThroughSerializationUnderABuddhistCalendarCulture()
        {
            var stamp = new Timestamp(new DateTime(2024, 5, 6, 7, 8, 9, 123, DateTimeKind.Utc));
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            // th-TH uses the Thai Buddhist calendar, 543 years ahead (2024 is 2567). Any
            // culture-bound formatting would shift the year.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                var formatter = new BinaryFormatter();
                using (var stream = new MemoryStream())
                {
                    formatter.Serialize(stream, stamp);
                    stream.Position = 0;
                    var copy = (Timestamp)formatter.Deserialize(stream);

                    // Compared to the tick, so the milliseconds must survive too.
                    Assert.Equal(stamp.Stamp, copy.Stamp);
                }
            }
            finally
            {
                // Restored in finally, so later tests on this thread keep their culture.
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }
    }
}
