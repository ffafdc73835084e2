using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Xml.Serialization;

namespace DateTimePeriod
{
    /// <summary>
    /// An exclusion period with its note. Saved inside the fridge's XML, so the ResourceManager is
    /// not serialized: a loaded period shows itself through the program's own strings.
    /// </summary>
    [XmlInclude(typeof(DateTimePeriodWeekDay)), XmlInclude(typeof(DateTimePeriodTimeSpan)), XmlInclude(typeof(DateTimePeriodDateTimeSpan))]
    public abstract class DateTimePeriod
    {
        public string Note;
        protected ResourceManager locRM;

        protected DateTimePeriod()
        {
            Note = "";
            locRM = null;
        }
        protected DateTimePeriod(string note, ResourceManager locRM)
        {
            Note = note;
            this.locRM = locRM;
        }

        protected string Text(string name)
        {
            return (locRM ?? FridgeLog.Strings.ResourceManager).GetString(name);
        }

        /// <summary>
        /// The absolute spans of this period that meet [from, to], clipped to it.
        /// </summary>
        internal abstract List<DateTimePeriodDateTimeSpan> GetSpans(DateTime from, DateTime to);

        /// <summary>
        /// The span start..end clipped to [from, to], added to the list when it meets the range.
        /// </summary>
        protected void AddClipped(List<DateTimePeriodDateTimeSpan> spans, DateTime start, DateTime end, DateTime from, DateTime to)
        {
            if (start <= to && end >= from)
                spans.Add(new DateTimePeriodDateTimeSpan(start < from ? from : start, end > to ? to : end, Note, locRM));
        }

        /// <summary>
        /// Every day of [from, to] (or only the given weekday) between two times of day.
        /// </summary>
        protected List<DateTimePeriodDateTimeSpan> Daily(DayOfWeek? day, TimeSpan start, TimeSpan end, DateTime from, DateTime to)
        {
            List<DateTimePeriodDateTimeSpan> spans = new List<DateTimePeriodDateTimeSpan>();
            for (DateTime d = from.Date; d <= to.Date; d = d.AddDays(1))
            {
                if (day == null || d.DayOfWeek == day)
                    AddClipped(spans, d + start, d + end, from, to);
            }
            return spans;
        }

        protected string Tail()
        {
            return string.IsNullOrEmpty(Note) ? "" : " - " + Note;
        }
    }

    /// <summary>
    /// Every such weekday between two times of day (the dates of From and To do not matter).
    /// </summary>
    public class DateTimePeriodWeekDay : DateTimePeriod
    {
        public DayOfWeek Day;
        public DateTime From;
        public DateTime To;

        public DateTimePeriodWeekDay()
        {
        }
        public DateTimePeriodWeekDay(DayOfWeek day, DateTime from, DateTime to, string note, ResourceManager locRM) : base(note, locRM)
        {
            Day = day;
            From = from;
            To = to;
        }

        internal override List<DateTimePeriodDateTimeSpan> GetSpans(DateTime from, DateTime to)
        {
            return Daily(Day, From.TimeOfDay, To.TimeOfDay, from, to);
        }

        public override bool Equals(object obj)
        {
            DateTimePeriodWeekDay p = obj as DateTimePeriodWeekDay;
            return p != null && p.Day == Day && p.From.TimeOfDay == From.TimeOfDay && p.To.TimeOfDay == To.TimeOfDay && p.Note == Note;
        }
        public override int GetHashCode()
        {
            return Day.GetHashCode() ^ From.TimeOfDay.GetHashCode() ^ To.TimeOfDay.GetHashCode();
        }

        public override string ToString()
        {
            return Text("strPC" + Day.ToString()) + " " + Text("strPCFrom") + " " + From.ToLongTimeString() + " " + Text("strPCTo") + " " + To.ToLongTimeString() + Tail();
        }
    }

    /// <summary>
    /// Every day between two times of day (the dates of From and To do not matter).
    /// </summary>
    public class DateTimePeriodTimeSpan : DateTimePeriod
    {
        public DateTime From;
        public DateTime To;

        public DateTimePeriodTimeSpan()
        {
        }
        public DateTimePeriodTimeSpan(DateTime from, DateTime to, string note, ResourceManager locRM) : base(note, locRM)
        {
            From = from;
            To = to;
        }

        internal override List<DateTimePeriodDateTimeSpan> GetSpans(DateTime from, DateTime to)
        {
            return Daily(null, From.TimeOfDay, To.TimeOfDay, from, to);
        }

        public override bool Equals(object obj)
        {
            DateTimePeriodTimeSpan p = obj as DateTimePeriodTimeSpan;
            return p != null && p.From.TimeOfDay == From.TimeOfDay && p.To.TimeOfDay == To.TimeOfDay && p.Note == Note;
        }
        public override int GetHashCode()
        {
            return From.TimeOfDay.GetHashCode() ^ To.TimeOfDay.GetHashCode();
        }

        public override string ToString()
        {
            return Text("strPCEvery") + " " + Text("strPCFrom") + " " + From.ToLongTimeString() + " " + Text("strPCTo") + " " + To.ToLongTimeString() + Tail();
        }
    }

    /// <summary>
    /// One absolute span.
    /// </summary>
    public class DateTimePeriodDateTimeSpan : DateTimePeriod
    {
        public DateTime From;
        public DateTime To;

        public DateTimePeriodDateTimeSpan()
        {
        }
        public DateTimePeriodDateTimeSpan(DateTime from, DateTime to, string note, ResourceManager locRM) : base(note, locRM)
        {
            From = from;
            To = to;
        }

        internal override List<DateTimePeriodDateTimeSpan> GetSpans(DateTime from, DateTime to)
        {
            List<DateTimePeriodDateTimeSpan> spans = new List<DateTimePeriodDateTimeSpan>();
            AddClipped(spans, From, To, from, to);
            return spans;
        }

        public override bool Equals(object obj)
        {
            DateTimePeriodDateTimeSpan p = obj as DateTimePeriodDateTimeSpan;
            return p != null && p.From == From && p.To == To && p.Note == Note;
        }
        public override int GetHashCode()
        {
            return From.GetHashCode() ^ To.GetHashCode();
        }

        public override string ToString()
        {
            return Text("strPCFrom") + " " + From.ToString() + " " + Text("strPCTo") + " " + To.ToString() + Tail();
        }
    }

    /// <summary>
    /// A fridge's exclusion periods.
    /// </summary>
    public class PeriodCalendar
    {
        public List<DateTimePeriod> Periods;

        public PeriodCalendar()
        {
            Periods = new List<DateTimePeriod>();
        }

        /// <summary>
        /// Declines a period equal to one already held.
        /// </summary>
        public void Add(DateTimePeriod period)
        {
            if (!Periods.Contains(period))
                Periods.Add(period);
        }

        /// <summary>
        /// The absolute spans of all periods that meet [from, to], recurring ones expanded per day,
        /// clipped to the range, in time order.
        /// </summary>
        public List<DateTimePeriodDateTimeSpan> GetSpans(DateTime from, DateTime to)
        {
            List<DateTimePeriodDateTimeSpan> spans = new List<DateTimePeriodDateTimeSpan>();
            foreach (DateTimePeriod p in Periods)
                spans.AddRange(p.GetSpans(from, to));
            return spans.OrderBy(s => s.From).ThenBy(s => s.To).ToList();
        }
    }
}
