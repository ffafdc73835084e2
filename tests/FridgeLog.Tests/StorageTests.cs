/*
 * Tests the month-file storage of logged points, the live updater that reports the newest stored
 * record, and the mean kinetic temperature calculation, each in a temporary folder that is removed
 * after the test. Points are written the way a downloaded log is, through one handle opened on the
 * month of the first point. They are then read back, packed into their proper month files and
 * cleaned before a cut-off date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FridgeLog.Visualizer;
using Storage;
using Xunit;

namespace FridgeLog.Tests
{
    public class StorageTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance keeps tests from sharing files; Dispose deletes it
        /// along with its contents.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "stor-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        // As FLIAddLog stores a log: one handle opened on the month of the first point.
        private void Store(List<Point> log)
        {
            STORE store = new STORE(folder);
            store.OpenWrite(log[0].When.Year, log[0].When.Month);
            foreach (Point p in log)
                store.Write(p);
            store.CloseWrite();
        }

        [Fact]
        public void LogAcrossMonthEndIsReadPackedAndCleaned()
        {
            DateTime start = new DateTime(2024, 1, 31, 22, 0, 0);
            // Eight hourly points start two hours before a month ends: two fall in that month and
            // six in the next, with values 4 to 11 and second values 50 to 57.
            List<Point> log = Enumerable.Range(0, 8).Select(i => new Point(start.AddHours(i), 4.0 + i, 50.0 + i)).ToList();
            Store(log);
            Store(log); // the same log downloaded twice

            STORE store = new STORE(folder);
            // Both copies sit in the first month's file, yet the assertions require Read to return
            // each point once and in time order.
            List<Point> read = store.Read(start, start.AddDays(1));
            Assert.Equal(log.Select(p => p.When), read.Select(p => p.When));
            Assert.Equal(log.Select(p => p.Value), read.Select(p => p.Value));
            Assert.Equal(log.Select(p => p.Value2), read.Select(p => p.Value2));
            Assert.Equal(new[] { "2024_01.DAT" }, Directory.GetFiles(folder).Select(Path.GetFileName));

            StringBuilder sb = new StringBuilder();
            store.Pack(sb);
            Assert.Equal(new[] { "2024_01.DAT", "2024_02.DAT" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            // Each record takes 24 bytes, so after packing, the first file holds only the 2 points
            // of its month and the second file the other 6; Pack writes two lines to the builder.
            Assert.Equal(2 * 24, new FileInfo(Path.Combine(folder, "2024_01.DAT")).Length);
            Assert.Equal(6 * 24, new FileInfo(Path.Combine(folder, "2024_02.DAT")).Length);
            Assert.Equal(2, sb.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.Equal(log.Select(p => p.Value), store.Read(start, start.AddDays(1)).Select(p => p.Value));
            // Both ends are included: hours 2 and 3 after the start give the values 6 and 7.
            Assert.Equal(new[] { 6.0, 7.0 }, store.Read(start.AddHours(2), start.AddHours(3)).Select(p => p.Value));

            // Clean removes the 2 points before the start of the next month, returns that count
            // and deletes the first month's file.
            Assert.Equal(2, store.Clean(new DateTime(2024, 2, 1)));
            Assert.Equal(log.Skip(2).Select(p => p.Value), store.Read(start, start.AddDays(1)).Select(p => p.Value));
            Assert.False(File.Exists(Path.Combine(folder, "2024_01.DAT")));
        }

        [Fact]
        public void LiveUpdaterReportsLastStoredRecord()
        {
            DateTime now = DateTime.Now;
            // Ticks below a whole second are dropped so the reported time can equal the stored one
            // exactly.
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
            Store(new List<Point> { new Point(now.AddMinutes(-2), 3.5), new Point(now.AddMinutes(-1), 4.25, 61.0) });

            Point reported = null;
            using (LiveUpdater live = new LiveUpdater())
            {
                // The handler keeps the point of the last update reported while Check runs.
                live.ValueUpdated += (s, e) => reported = e.Value.Value.Point;
                Assert.True(live.Add(folder));
                live.Check();
            }
            Assert.NotNull(reported);
            Assert.Equal(now.AddMinutes(-1), reported.When);
            Assert.Equal(new[] { 4.25, 61.0 }, reported.What);
        }

        [Fact]
        public void MeanKineticTemperature()
        {
            MKTC mktc = new MKTC(83.144 * 1000);
            DateTime t = new DateTime(2024, 1, 1);
            // NaN points are skipped: two points of 5 give 5, points of 2 and 8 give a value above
            // their mean and below the higher one, and an empty or all-NaN list gives NaN.
            Assert.Equal(5.0, mktc.Calculate(new List<Point> { new Point(t, 5.0), new Point(t, 5.0), new Point(t, double.NaN) }), 9);
            double mkt = mktc.Calculate(new List<Point> { new Point(t, 2.0), new Point(t, 8.0) });
            Assert.True(mkt > 5.0 && mkt < 8.0);
            Assert.True(double.IsNaN(mktc.Calculate(new List<Point>())));
            Assert.True(double.IsNaN(mktc.Calculate(new List<Point> { new Point(t, double.NaN) })));
        }
    }
}
