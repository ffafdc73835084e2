/*
 * Builds a branch in a fresh temporary folder, writes fridge readings through STORE as a log
 * download would, and checks what Data.Analysis and Data's alarm, cleaning and averaging methods
 * derive from them. Every fridge gets one profile with absolute limits 2..8, limits 3..7 and
 * humidity 20..80, so each expected status follows from the readings alone. KeyStrings turns every
 * status into its bare resource key. Each test instance owns its folder and removes it in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DateTimePeriod;
using Storage;
using Xunit;

namespace FridgeLog.Tests
{
    public class AnalysisTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "anal-" + Guid.NewGuid().ToString("N"));
        private readonly Data d;
        private readonly Data.Branch b = new Data.Branch { Name = "B" };
        private static readonly DateTime T0 = new DateTime(2024, 5, 10, 8, 0, 0);

        public AnalysisTests()
        {
            d = new Data(folder, new KeyStrings());
            d.Branches.Add(b);
        }

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        /// <summary>
        /// The branch is saved with the new fridge before anything is written, so its folder path
        /// exists. Readings start at start and are 15 minutes apart, with humidity 50, 51, 52 and
        /// so on. With no values, only the empty fridge is added.
        /// </summary>
        private Data.Fridge AddFridge(string name, DateTime start, params double[] values)
        {
            Data.Fridge f = new Data.Fridge { Name = name, Humidity = true };
            f.Profiles.Add(new Data.Profile { Name = "P", AbsoluteMin = 2, AbsoluteMax = 8, Min = 3, Max = 7, ActivationEnergy = 83.144, HMin = 20, HMax = 80 });
            b.Fridges.Add(f);
            d.SaveBranch(b);
            if (values.Length == 0)
                return f;
            // As FLIAddLog stores a log, one reading every 15 minutes.
            STORE s = new STORE(d.GetFridgePath(b, f));
            s.OpenWrite(start.Year, start.Month);
            for (int i = 0; i < values.Length; i++)
                s.Write(new Point(start.AddMinutes(15 * i), values[i], 50 + i));
            s.CloseWrite();
            return f;
        }

        private Data.Analysis Analyse(Data.Fridge f, DateTime from, DateTime to)
        {
            // The analysis is calculated against the fridge's only profile.
            Data.Analysis a = new Data.Analysis(d.Root, b, f, from, to, new KeyStrings());
            a.Calculate(f.Profiles[0]);
            return a;
        }

        /// <summary>
        /// {4, 9, 6} breaks only AbsoluteMax 8. {4, 9, 1} also falls below AbsoluteMin 2. {7.5,
        /// 7.5, 7.5} stays inside every limit, but its MKT of 7.5 is above Max 7, and that alone
        /// gives strStatusMKT.
        /// </summary>
        [Theory]
        [InlineData("strStatusOK", new[] { 4.0, 5, 6 })]
        [InlineData("strStatusOverAbsMax", new[] { 4.0, 9, 6 })]
        [InlineData("strStatusOutRange", new[] { 4.0, 9, 1 })]
        [InlineData("strStatusMKT", new[] { 7.5, 7.5, 7.5 })]
        public void StatisticsAndStatus(string status, double[] values)
        {
            Data.Fridge f = AddFridge("F", T0, values);
            Data.Analysis a = Analyse(f, T0, T0.AddDays(1));
            Assert.Equal(status, a.Status);
            Assert.Equal("strStatusOK", a.HStatus);
            Assert.Equal(values.Max(), a.Max.Value);
            Assert.Equal(T0.AddMinutes(15 * Array.IndexOf(values, values.Max())), a.Max.When);
            Assert.Equal(values.Min(), a.Min.Value);
            Assert.Equal(values.Average(), a.Avg, 9);
            // The profile holds 83.144 while the reference MKTC gets 83144, so Analysis is
            // expected to scale the energy by 1000. Every point here is built at T0, so the test
            // relies on times not entering the result.
            Assert.Equal(new MKTC(83144).Calculate(values.Select(v => new Point(T0, v)).ToList()), a.MKT, 9);
            // Humidity rises 50, 51, and so on, so its maximum is the last reading's: 52 for three
            // values.
            Assert.Equal(50 + values.Length - 1, a.HMax.Value2);
        }

        [Fact]
        public void ExcludedReadingsStayInPointsOnly()
        {
            Data.Fridge f = AddFridge("F", T0, 4, 5, 12, 6);
            // Readings fall at +0, +15, +30 and +45 minutes. The 25 to 35 minute window covers
            // only the 12 at +30.
            f.Exclusions.Add(new DateTimePeriodDateTimeSpan(T0.AddMinutes(25), T0.AddMinutes(35), "door", null));
            Data.Analysis a = Analyse(f, T0, T0.AddDays(1));
            // The excluded reading stays in Points and is drawn as one strip. The statistics use
            // only 4, 5 and 6: max 6, mean 5, and status OK even though 12 is above AbsoluteMax 8.
            Assert.Equal(4, a.Points.Count);
            Assert.Single(a.ExclusionsStrips);
            Assert.Equal(6, a.Max.Value);
            Assert.Equal(5, a.Avg, 9);
            Assert.Equal("strStatusOK", a.Status);

            // A range two days later holds no readings: the status is NoData and the statistics
            // are NaN rather than zero.
            Data.Analysis empty = Analyse(f, T0.AddDays(2), T0.AddDays(3));
            Assert.Empty(empty.Points);
            Assert.Equal("strStatusNoData", empty.Status);
            Assert.True(double.IsNaN(empty.Max.Value) && double.IsNaN(empty.MKT) && double.IsNaN(empty.Avg));
        }

        [Fact]
        public void UpdateAlarmReportsEachFinding()
        {
            DateTime now = DateTime.Now;
            // Sub-second ticks are dropped so that reading times built from now match the When
            // read back at the end exactly.
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
            AddFridge("Over", now.AddHours(-2), 5, 9, 5);
            AddFridge("Old", now.AddHours(-10), 5, 5);
            Data.Fridge open = AddFridge("Open", now.AddHours(-2), 5, 5);
            open.Errors.Add(new Data.Error(now.AddHours(-1), "warm", "", "", DateTime.MinValue));
            Data.Fridge closed = AddFridge("Clean", now.AddHours(-2), 5, 5);
            closed.Errors.Add(new Data.Error(now.AddHours(-1), "warm", "", "", now));

            // Over has 9 at 15 minutes past its start, above AbsoluteMax 8. Old's last reading is
            // about ten hours back, before the four-hour cutoff passed as the second argument.
            // Open has an error whose Closed is left at MinValue. Clean's error is closed, so it
            // raises no alarm.
            d.UpdateAlarm(now.AddDays(-1), now.AddHours(-4));
            Assert.Equal(new[] { "Old:strAlarmNoDataInTime", "Open:strAlarmNC", "Over:strAlarmOverAbsMax" },
                d.Alarms.Select(x => x.F.Name + ":" + x).OrderBy(x => x));
            Assert.Equal(now.AddHours(-2).AddMinutes(15), d.Alarms.Single(x => x.F.Name == "Over").When);

            // With DateTime.MinValue as the cutoff, no fridge counts as late, so Old drops out.
            d.UpdateAlarm(now.AddDays(-1), DateTime.MinValue);
            Assert.DoesNotContain(d.Alarms, x => x.F.Name == "Old");
        }

        [Fact]
        public void CleanRemovesOnlyOlderReadingsAndClosedErrors()
        {
            Data.Fridge f = AddFridge("F", T0, 4, 5, 6, 7, 5);
            f.Errors.Add(new Data.Error(T0, "old closed", "", "", T0.AddMinutes(1)));
            f.Errors.Add(new Data.Error(T0, "open", "", "", DateTime.MinValue));
            f.Errors.Add(new Data.Error(T0, "closed late", "", "", T0.AddDays(1)));

            // The readings at +0 and +15 lie before the +30 cut, and the returned 2 matches them.
            // Of the errors, only "old closed" (closed at +1 minute) goes. The open error and the
            // one closed after the cut stay.
            Assert.Equal(2, d.Clean(b, f, T0.AddMinutes(30), true));
            Assert.Equal(new[] { 6.0, 7, 5 }, Analyse(f, T0, T0.AddDays(1)).Points.Select(p => p.Value));
            Assert.Equal(new[] { "open", "closed late" }, f.Errors.Select(e => e.Description));
        }

        [Fact]
        public void BuildAverageGivesTheMeanOfTheOtherFridges()
        {
            // Without fridges there is nothing to average, so the result is false.
            Assert.False(b.BuildAverage(d.Root, T0, T0.AddDays(1)));
            AddFridge("F1", T0, 4, 6);
            AddFridge("F2", T0, 6, 10);
            // The fridge named "b" has no readings of its own and receives the averages.
            Data.Fridge avg = AddFridge("b", T0);
            Assert.True(b.BuildAverage(d.Root, T0, T0.AddDays(1)));
            // A second run gives the same two points, not duplicates.
            Assert.True(b.BuildAverage(d.Root, T0, T0.AddDays(1)));
            List<Point> points = Analyse(avg, T0, T0.AddDays(1)).Points;
            // Reading by reading: (4+6)/2 = 5 and (6+10)/2 = 8. Both fridges have humidity 50 and
            // 51, so the humidity means are the same.
            Assert.Equal(new[] { 5.0, 8 }, points.Select(p => p.Value));
            Assert.Equal(new[] { 50.0, 51 }, points.Select(p => p.Value2));
        }
    }
}
