/*
 * Checks PeriodCalendar: how its weekly, daily and fixed periods turn into dated spans for a
 * range, and which periods Add declines as duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DateTimePeriod;
using Xunit;

namespace FridgeLog.Tests
{
    public class DateTimePeriodTests
    {
        /// <summary>
        /// The daily and weekly periods take only the time of day from Day; its date plays no part,
        /// as AddDeclinesAnEqualPeriod shows.
        /// </summary>
        private static readonly DateTime Day = new DateTime(1966, 8, 11);

        [Fact]
        public void WeekDayPeriodGivesOneSpanPerSuchDay()
        {
            PeriodCalendar pc = new PeriodCalendar();
            pc.Add(new DateTimePeriodWeekDay(DayOfWeek.Monday, Day.AddHours(8), Day.AddHours(9), "cleaning", null));
            // Wednesday 3 January 2024 to Wednesday 17 January 2024: Mondays 8th and 15th.
            List<DateTimePeriodDateTimeSpan> spans = pc.GetSpans(new DateTime(2024, 1, 3), new DateTime(2024, 1, 17));
            // Each Monday span takes the 8:00 to 9:00 times on that date, and the note is carried
            // to every span.
            Assert.Equal(new[] { new DateTime(2024, 1, 8, 8, 0, 0), new DateTime(2024, 1, 15, 8, 0, 0) }, spans.Select(s => s.From));
            Assert.Equal(new[] { new DateTime(2024, 1, 8, 9, 0, 0), new DateTime(2024, 1, 15, 9, 0, 0) }, spans.Select(s => s.To));
            Assert.All(spans, s => Assert.Equal("cleaning", s.Note));
        }

        [Fact]
        public void SpansAreClippedToTheRangeInTimeOrder()
        {
            PeriodCalendar pc = new PeriodCalendar();
            pc.Add(new DateTimePeriodDateTimeSpan(new DateTime(2024, 1, 1, 12, 0, 0), new DateTime(2024, 1, 3, 12, 0, 0), "loading", null));
            pc.Add(new DateTimePeriodTimeSpan(Day.AddHours(9), Day.AddHours(18), "open", null));
            pc.Add(new DateTimePeriodDateTimeSpan(new DateTime(2024, 2, 1), new DateTime(2024, 2, 2), "outside", null));
            // The range runs from 2 Jan 08:00 to 3 Jan 10:00. The fixed span starting 1 Jan 12:00
            // is cut to the whole range. The daily 9 to 18 gives 2 Jan in full and 3 Jan cut to 9
            // to 10. The February span is dropped. Spans come back sorted by start.
            List<DateTimePeriodDateTimeSpan> spans = pc.GetSpans(new DateTime(2024, 1, 2, 8, 0, 0), new DateTime(2024, 1, 3, 10, 0, 0));
            Assert.Equal(new[]
            {
                "loading " + new DateTime(2024, 1, 2, 8, 0, 0) + " " + new DateTime(2024, 1, 3, 10, 0, 0),
                "open " + new DateTime(2024, 1, 2, 9, 0, 0) + " " + new DateTime(2024, 1, 2, 18, 0, 0),
                "open " + new DateTime(2024, 1, 3, 9, 0, 0) + " " + new DateTime(2024, 1, 3, 10, 0, 0),
            }, spans.Select(s => s.Note + " " + s.From + " " + s.To));
        }

        [Fact]
        public void AddDeclinesAnEqualPeriod()
        {
            PeriodCalendar pc = new PeriodCalendar();
            pc.Add(new DateTimePeriodTimeSpan(Day.AddHours(9), Day.AddHours(18), "open", null));
            // The same times on another date equal the first daily period, so Add declines it.
            pc.Add(new DateTimePeriodTimeSpan(new DateTime(2000, 1, 1, 9, 0, 0), new DateTime(2000, 1, 1, 18, 0, 0), "open", null));
            // A weekly period with the same times is of another kind and is kept, leaving two
            // periods.
            pc.Add(new DateTimePeriodWeekDay(DayOfWeek.Monday, Day.AddHours(9), Day.AddHours(18), "open", null));
            Assert.Equal(2, pc.Periods.Count);
        }
    }
}
