/*
 * Lets the user view and edit the periods of a PeriodCalendar held in PC. The list box mirrors
 * PC.Periods, and three picker groups add either a time window on chosen weekdays, a daily time
 * span, or a span from one date and time to another, all sharing the note text box. Each add
 * handler checks that PC is set, that a note is given and that the start is not after the end,
 * reporting failures through the error provider with strings from locRM. A valid add puts the
 * period into PC, clears the note and rebuilds the list if the period count changed. The context
 * menu removes the selected period.
 */
using System;
using System.Windows.Forms;
using DateTimePeriod;

namespace FridgeLog
{
    public partial class ucPeriodCalendar : UserControl
    {
        /// <summary>
        /// Must be assigned before an add button passes its checks, since it supplies the error
        /// texts and is handed to every new period.
        /// </summary>
        public System.Resources.ResourceManager locRM;
        /// <summary>
        /// Calendar being edited; while null, every handler returns without effect and the list
        /// stays empty.
        /// </summary>
        PeriodCalendar PC;

        public ucPeriodCalendar()
        {
            InitializeComponent();
            PC = null;
            // default values
            this.dtWTSFrom.Value = new DateTime(1966, 8, 11, 0, 0, 0);
            this.dtWTSTo.Value = new DateTime(1966, 8, 11, 23, 59, 59);
            this.dtTSFrom.Value = new DateTime(1966, 8, 11, 9, 0, 0);
            this.dtTSTo.Value = new DateTime(1966, 8, 11, 18, 0, 0);
            this.dtDTSFromT.Value = new DateTime(1966, 8, 11, 0, 0, 0);
            this.dtDTSToT.Value = new DateTime(1966, 8, 11, 23, 59, 59);
        }    
        
        /// <summary>
        /// List items are the period objects themselves, so the list shows their ToString text and
        /// removal can cast the selection back.
        /// </summary>
        private void FillList()
        {
            this.lbList.Items.Clear();
            if (this.PC == null)
                return;
            foreach (DateTimePeriod.DateTimePeriod dtp in this.PC.Periods)
                this.lbList.Items.Add(dtp);
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PC == null || lbList.SelectedItem == null)
                return;
            // Removes that same instance straight from PC.Periods, then rebuilds the list.
            PC.Periods.Remove((DateTimePeriod.DateTimePeriod)lbList.SelectedItem);
            FillList();
        }

        /// <summary>
        /// Assigning refreshes the list at once; assigning null empties it.
        /// </summary>
        public PeriodCalendar PeriodCalendar
        {
            get { return PC; }
            set
            {
                this.PC = value;
                FillList();
            }
        }

        private void bAddWD_Click(object sender, EventArgs e)
        {
            int Count;

            if (this.PC == null)
                return;

            if (this.tbNote.Text.Length == 0)
            {
                this.epError.SetError(tbNote, this.locRM.GetString("strPCDescrRequested"));
                return;
            }

            // Equal times pass this check and make a zero-length window.
            if (this.dtWTSFrom.Value > this.dtWTSTo.Value)
            {
                this.epError.SetError(dtWTSFrom, this.locRM.GetString("strPCStartDateError"));
                return;
            }

            this.epError.Clear();
            // Taken before adding so the list is rebuilt only when the number of periods changed.
            Count = this.PC.Periods.Count;

            // Each checked box adds its own period with the same window and note, then unchecks;
            // with Monday and Friday checked and 09:00 to 18:00, two periods are added. With no
            // box checked nothing is added, yet the note is still cleared.
            if (this.cWDM.Checked)
            {
                this.PC.Add(new DateTimePeriodWeekDay(DayOfWeek.Monday, this.dtWTSFrom.Value, this.dtWTSTo.Value, this.tbNote.Text, locRM));
                this.cWDM.Checked = false;
            }
            if (this.cWDT.Checked)
            {
                this.PC.Add(new DateTimePeriodWeekDay(DayOfWeek.Tuesday, this.dtWTSFrom.Value, this.dtWTSTo.Value, this.tbNote.Text, locRM));
                this.cWDT.Checked = false;
            }
            if (this.cWDW.Checked)
            {
                this.PC.Add(new DateTimePeriodWeekDay(DayOfWeek.Wednesday, this.dtWTSFrom.Value, this.dtWTSTo.Value, this.tbNote.Text, locRM));
                this.cWDW.Checked = false;
            }
            // cWDG is the Thursday box and cWDD the Sunday box.
            if (this.cWDG.Checked)
            {
                this.PC.Add(new DateTimePeriodWeekDay(DayOfWeek.Thursday, this.dtWTSFrom.Value, this.dtWTSTo.Value, this.tbNote.Text, locRM));
                this.cWDG.Checked = false;
            }
            if (this.cWDF.Checked)
            {
                this.PC.Add(new DateTimePeriodWeekDay(DayOfWeek.Friday, this.dtWTSFrom.Value, this.dtWTSTo.Value, this.tbNote.Text, locRM));
                this.cWDF.Checked = false;
            }
            if (this.cWDS.Checked)
            {
                this.PC.Add(new DateTimePeriodWeekDay(DayOfWeek.Saturday, this.dtWTSFrom.Value, this.dtWTSTo.Value, this.tbNote.Text, locRM));
                this.cWDS.Checked = false;
            }
            if (this.cWDD.Checked)
            {
                this.PC.Add(new DateTimePeriodWeekDay(DayOfWeek.Sunday, this.dtWTSFrom.Value, this.dtWTSTo.Value, this.tbNote.Text, locRM));
                this.cWDD.Checked = false;
            }
            this.tbNote.Text = "";

            if (Count != this.PC.Periods.Count)
                FillList();
        }

        private void bAddTS_Click(object sender, EventArgs e)
        {
            int Count;

            // Equal from and to times return silently, with no error mark and the note kept.
            if (this.PC == null || this.dtTSFrom.Value.TimeOfDay == this.dtTSTo.Value.TimeOfDay)
                return;

            if (this.tbNote.Text.Length == 0)
            {
                this.epError.SetError(tbNote, this.locRM.GetString("strPCDescrRequested"));
                return;
            }

            if (this.dtTSFrom.Value > this.dtTSTo.Value)
            {
                this.epError.SetError(dtTSFrom, this.locRM.GetString("strPCStartTimeError"));
                return;
            }
            this.epError.Clear();
            Count = this.PC.Periods.Count;
            this.PC.Add(new DateTimePeriodTimeSpan(this.dtTSFrom.Value, this.dtTSTo.Value, this.tbNote.Text, locRM));
            this.tbNote.Text = "";

            if (Count != this.PC.Periods.Count)
                FillList();
        }

        private void bAddDTS_Click(object sender, EventArgs e)
        {
            int Count;
            // Joins the day from the date picker with the time from the time picker, to whole
            // seconds: a day D with 08:30:00 gives D at 08:30:00.
            DateTime start = new System.DateTime(this.dtDTSFromD.Value.Year, this.dtDTSFromD.Value.Month, this.dtDTSFromD.Value.Day, this.dtDTSFromT.Value.Hour, this.dtDTSFromT.Value.Minute, this.dtDTSFromT.Value.Second);
            DateTime end = new System.DateTime(this.dtDTSToD.Value.Year, this.dtDTSToD.Value.Month, this.dtDTSToD.Value.Day, this.dtDTSToT.Value.Hour, this.dtDTSToT.Value.Minute, this.dtDTSToT.Value.Second);

            if (this.PC == null)
                return;

            if (this.tbNote.Text.Length == 0)
            {
                this.epError.SetError(tbNote, this.locRM.GetString("strPCDescrRequested"));
                return;
            }

            // Equal start and end are accepted here, unlike in the time span handler.
            if (start > end)
            {
                this.epError.SetError(this.dtDTSFromD, this.locRM.GetString("strPCStartError"));
                return;
            }

            this.epError.Clear();
            Count = this.PC.Periods.Count;
            this.PC.Add(new DateTimePeriodDateTimeSpan(start, end, this.tbNote.Text, locRM));
            this.tbNote.Text = "";
            if (Count != this.PC.Periods.Count)
                FillList();
        }

        /// <summary>
        /// Opens the menu only when a calendar is set and an item is selected, so Remove always has
        /// a target.
        /// </summary>
        private void cmsLB_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.PC == null || this.lbList.SelectedItem == null)
                e.Cancel = true;
            else
                e.Cancel = false;
        }
    }
}
