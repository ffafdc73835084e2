/*
 * Moves logs from the connected logger into per-fridge storage, draws the analysis chart and
 * prints the analysis report for the main form. Both transfer handlers walk SD.Logs and resolve
 * each log's fridge and branch, asking the user to bind a logger that matches no fridge. They then
 * refresh the fridge's stick record, collect logs whose status is not OK, and hand each log to
 * FLIAddLog, which can reconcile the log's profile and appends its points to the fridge's store.
 * SetupGraph fills a chart from the shared Analysis object, and bGraph_Click shows it and writes
 * error edits back. Printing uses the PrintingPage, PrintTablePoint and PrintingTotalPage counters
 * that ResetPrint clears, and GetBounds sets the printable rectangle for Footer, Table and the
 * table delegates.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.Collections.Generic;
using FridgeLog;


namespace FridgeLog
{
	public partial class Main : System.Windows.Forms.Form
	{
        /// <summary>
        /// Stores one log's points for fridge F of branch B. Returns 0 on success or when the log
        /// has no points, and -1 when storage throws; both callers count only 0 as stored. With
        /// AddProfile set, the profile used by the log is first reconciled with the fridge's
        /// profiles, which may ask the user and save the fridge.
        /// </summary>
        private int FLIAddLog(Data.Branch B, Data.Fridge F, LOG L, bool AddProfile)
        {
            // Should never be...
            if (L.ACQ.Count == 0)
                return 0;
            // Nothing in this method changes this counter, so the method returns 0, or -1 when
            // the points could not be stored.
            int Repeated = 0;

            // cast to search by name.
            //
            if (AddProfile)
            {
                Data.Profile Target = null;
                foreach (Data.Profile p in F.Profiles)
                {
                    string Name;
                    // Names made by an earlier modification end in "~" plus a timestamp (see the
                    // renaming below), so cutting at the last '~' makes a name such as "Fresh~x"
                    // compare as "Fresh".
                    if (p.Name.LastIndexOf('~') == -1)
                        Name = p.Name;
                    else
                        Name = p.Name.Substring(0, p.Name.LastIndexOf('~'));
                    if (Name.ToUpper() == L.UsedProfile.Name.ToUpper())
                    {
                        // A profile is taken as the same only when the name matches
                        // case-insensitively and all six limits are equal under ==. Finding one
                        // means nothing needs to be added or saved.
                        if (p.Rate == L.UsedProfile.Rate &&
                            p.AbsoluteMax == L.UsedProfile.AbsoluteMax &&
                            p.AbsoluteMin == L.UsedProfile.AbsoluteMin &&
                            p.Max == L.UsedProfile.Max &&
                            p.Min == L.UsedProfile.Min &&
                            p.ActivationEnergy == L.UsedProfile.ActivationEnergy)
                        {
                            Target = p;
                            break;
                        }
                    }
                }

                // If not an exact match...
                if (Target == null)
                {
                    // This second pass compares full names without stripping "~", so it finds a
                    // profile whose name matches exactly but whose limits differ.
                    foreach(Data.Profile p in F.Profiles)
                        if (p.Name.ToUpper() == L.UsedProfile.Name.ToUpper())
                        {
                            Target = p;
                            break;
                        }

                    if (Target != null)
                    {
                        // Same name with different limits: if the user agrees, the log's profile
                        // is added under its name plus "~" and the current day, month, year, hour
                        // and minute. The existing profile stays untouched, and the added one
                        // matches by stripped name on later transfers.
                        if (MessageBox.Show("[" + this.ToString() + "] " + locRM.GetString("strProfileMod"), locRM.GetString("strRequest"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            L.UsedProfile.Name = L.UsedProfile.Name + DateTime.Now.ToString("~ddMMyyHHmm");
                            F.Profiles.Add(L.UsedProfile);
                        }
                    }
                    else
                    {
                        // No profile of that name exists: the user may add the log's profile
                        // unchanged.
                        if (MessageBox.Show("[" + this.ToString() + "]" + locRM.GetString("strProfileNew") + " " + L.UsedProfile.Name, locRM.GetString("strRequest"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                            F.Profiles.Add(L.UsedProfile);
                    }
                    // The fridge is saved on both branches of the prompt, even when the user
                    // declines. The path is Root/branches/<branch>/fridges/<fridge>/ with a
                    // trailing separator.
                    F.Save(DataSource.Root + "branches" + Path.DirectorySeparatorChar + B.Name + Path.DirectorySeparatorChar + "fridges" + Path.DirectorySeparatorChar + F.Name + Path.DirectorySeparatorChar);
                }
            }

            // No points...
            if (L.ACQ.Count == 0)
                return Repeated;
            // Add new items
            try
            {
                Storage.STORE Store = new Storage.STORE(DataSource.Root + "branches" + Path.DirectorySeparatorChar + B.Name + Path.DirectorySeparatorChar + "fridges" + Path.DirectorySeparatorChar + F.Name);
                // The store is opened once, for the year and month of the first point, and every
                // point of the log is written through that single open store.
                Store.OpenWrite(L.ACQ[0].When.Year, L.ACQ[0].When.Month);
                foreach (Storage.Point p in L.ACQ)
                    Store.Write(p);
                Store.CloseWrite();
            }
            catch (Exception e)
            {
                // A storage failure is shown, and the caller keeps the logger's logs.
                MessageBox.Show(e.Message, locRM.GetString("strError"));
                return -1;
            }
            return Repeated;
        }

        /// <summary>
        /// Transfers every log from the connected logger and always reconciles profiles. It does
        /// nothing when cbProfileAddEnabled is checked, when no device is connected, or when the
        /// device is not an FLI.
        /// </summary>
        private void bFLIAddProfile_Click(object sender, EventArgs e)
        {
            if (cbProfileAddEnabled.Checked == true || SD == null || !(SD is FLI)) return;
            this.Cursor = Cursors.WaitCursor;

            // AlarmLogs gathers the logs to list after the transfer. Stored counts the logs for
            // which FLIAddLog returned 0, and that count decides whether the logger is erased.
            List<LOG> AlarmLogs = new List<LOG>();
            int Stored = 0;

            foreach (LOG L in SD.Logs)
            {
                // A logger that matches no fridge asks the user to assign one. If the dialog is
                // cancelled, or it still matches nothing afterwards, that log is skipped and the
                // logger is not erased further down.
                Data.Fridge F = DataSource.FindFridge(L.TempStick);
                if (F == null)
                {
                    // The dialog can bind the stick to a fridge in DataSource, so the lookup runs
                    // again after OK.
                    Datalogger2Fridge d2f = new Datalogger2Fridge(DataSource, L.TempStick, locRM, optionsData.GroupLabel, optionsData.SensorLabel);
                    if (d2f.ShowDialog() != DialogResult.OK)
                    {
                        continue;
                    }

                    F = DataSource.FindFridge(L.TempStick);
                    if (F == null)
                    {
                        continue;
                    }
                }
                // The branch is looked up separately from the stick; when none is found the log is
                // skipped, with the same effect on erasing as a skipped fridge.
                Data.Branch B = DataSource.FindBranch(L.TempStick);
                if (B == null)
                {
                    continue;
                }
                // Update TempStick
                if (L.TempStick.Expiry != F.TempStick.Expiry)
                {
                    // A stick whose Expiry differs from the stored one replaces the fridge's
                    // record, and the whole branch is saved before the points are stored.
                    F.TempStick = L.TempStick;
                    DataSource.SaveBranch(B);
                }
                // Any status text other than the localized OK string marks the log as an alarm.
                if (L.Status != locRM.GetString("strStatusOK"))
                    AlarmLogs.Add(L);
                // Transfer logs.
                // Transfer FLI
                if (FLIAddLog(B, F, L, true) == 0)
                    Stored++;
            }

            // remember to close previus form
            if (LAF != null)
            {
                // Any alarm list from an earlier transfer is closed before a new one can be
                // opened.
                LAF.Close();
                LAF = null;
            }

            // The logger is erased after the loop only when every log was stored; a log skipped or
            // failed to store keeps them all on the logger.
            if (Stored == SD.Logs.Count)
                SD.EraseAllLogs();

            // Refresh
            SDLogRefresh();
            // The views are refreshed after the erase, so they show what is left on the logger.
            SDRefresh();
            FillDataView(true);

            // Show extraordinary logs.
            if (cbShowListAlarmFridge.Checked == true && AlarmLogs.Count > 0)
            {
                // The list is kept in LAF so that the next transfer can close it.
                LAF = new ListAlarmFridge(this, DataSource, AlarmLogs, optionsData.SensorLabel);

                LAF.Show();
            }
            this.Cursor = Cursors.Default;
        }




        /// <summary>
        /// Follows the same flow as bFLIAddProfile_Click but runs for any connected device type. It
        /// passes the checkbox state, so profiles are reconciled only when cbProfileAddEnabled is
        /// checked, and it turns tSD off during the transfer.
        /// </summary>
        private void bFLIDownload_Click(object sender, System.EventArgs e)
		{
            if (SD == null) return;
            this.Cursor = Cursors.WaitCursor;
            // tSD stays disabled through the dialogs and storage writes and is enabled again only
            // after the refresh below.
            tSD.Enabled = false;

            List<LOG> AlarmLogs = new List<LOG>();
            int Stored = 0;
            foreach (LOG L in SD.Logs)
            {
                Data.Fridge F = DataSource.FindFridge(L.TempStick);
                if (F == null)
                {
                    Datalogger2Fridge d2f = new Datalogger2Fridge(DataSource, L.TempStick, locRM, optionsData.GroupLabel, optionsData.SensorLabel);
                    if (d2f.ShowDialog() != DialogResult.OK)
                    {
                        continue;
                    }

                    F = DataSource.FindFridge(L.TempStick);
                    if (F == null)
                    {
                        continue;
                    }
                }
                Data.Branch B = DataSource.FindBranch(L.TempStick);
                if (B == null)
                {
                    continue;
                }
                
                // Update TempStick
                if (L.TempStick.Expiry != F.TempStick.Expiry)
                {
                    F.TempStick = L.TempStick;
                    DataSource.SaveBranch(B);
                }
                if (L.Status != locRM.GetString("strStatusOK"))
                    AlarmLogs.Add(L);
                // Transfer logs.
                // Transfer FLI
                if (FLIAddLog(B, F, L, cbProfileAddEnabled.Checked) == 0)
                    Stored++;
            }

            // remember to close previus form
            if (LAF != null)
            {
                LAF.Close();
                LAF = null;
            }

            // This uses the same all-or-nothing rule as the other handler. For example, with 3
            // logs and one skipped, Stored is 2, which differs from 3, so all three logs stay on
            // the logger.
            if (Stored == SD.Logs.Count)
                SD.EraseAllLogs();

			// Refresh
			SDLogRefresh();
			SDRefresh();
            FillDataView(true);

            tSD.Enabled = true;
            // Show extraordinary logs.
            if (cbShowListAlarmFridge.Checked == true && AlarmLogs.Count > 0)
            {
                LAF = new ListAlarmFridge(this, DataSource, AlarmLogs, optionsData.SensorLabel);
                LAF.Show();
            }
            this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// Opens the dialog modally only when Shift is held during the double-click; a plain
        /// double-click does nothing.
        /// </summary>
        private void pbZalnotec_DoubleClick(object sender, System.EventArgs e)
        {
            if (Control.ModifierKeys == Keys.Shift)
            {
                BelviLia.mnic m = new BelviLia.mnic();
                m.ShowDialog();
            }
        }

        /// <summary>
        /// Rebuilds chart C from Analysis: gray X-axis bands for exclusion periods, temperature in
        /// series 0 on Y and humidity in series 1 on Y2. The limit lines come from Analysis.P,
        /// while the axis range uses the P argument. It needs a chart area and a legend named
        /// "Default" and at least two series.
        /// </summary>
        private void SetupGraph(System.Windows.Forms.DataVisualization.Charting.Chart C, Data.Profile P)
        {
            // Clear StripLines
            C.ChartAreas["Default"].AxisX.StripLines.Clear();
            // Exclusion bands are drawn only when the analysis has points.
            if (Analysis.Points.Count > 0)
            {
                foreach (DateTimePeriod.DateTimePeriodDateTimeSpan dtp in Analysis.ExclusionsStrips)
                {
                    System.Windows.Forms.DataVisualization.Charting.StripLine xsl = new System.Windows.Forms.DataVisualization.Charting.StripLine();
                    // Interval 0 draws a single band instead of a repeating one. The offset is in
                    // OLE Automation days, matching the X values added with ToOADate, and the
                    // width is in seconds; for example, a two-hour exclusion gives StripWidth
                    // 7200.
                    xsl.IntervalOffset = dtp.From.ToOADate();
                    xsl.Interval = 0;
                    xsl.StripWidthType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Seconds;
                    xsl.StripWidth = (dtp.To - dtp.From).TotalSeconds;
                    // An alpha of 60 makes the band translucent, so the series stays visible
                    // through it.
                    xsl.BackColor = Color.FromArgb(60, Color.Gray);
                    xsl.ToolTip = dtp.Note;
                    C.ChartAreas["Default"].AxisX.StripLines.Add(xsl);
                }
            }

            // Y1 axis
            // Liberar strip lines antes...
            C.ChartAreas["Default"].AxisY.StripLines.Clear();
            // Add new...
            C.Series[0].Points.Clear();
            // Only fridges that record temperature get the Y axis; otherwise the axis is disabled
            // and series 0 stays empty.
            if (Analysis.F.Temperature == true)
            {
                System.Windows.Forms.DataVisualization.Charting.StripLine sl = new System.Windows.Forms.DataVisualization.Charting.StripLine();
                // StripWidth 0 together with BorderWidth draws one horizontal line at
                // IntervalOffset instead of a band. Absolute limits use width 2 and alarm limits
                // width 1.
                sl.Interval = 0;
                sl.StripWidth = 0;
                sl.IntervalOffset = Analysis.P.AbsoluteMin;
                sl.ToolTip = lADPMinA.Text;
                sl.BackColor = System.Drawing.Color.Black;
                sl.BorderColor = System.Drawing.Color.Blue;
                sl.BorderWidth = 2;
                C.ChartAreas["Default"].AxisY.StripLines.Add(sl);
                // Only one blue and one red legend entry are added, each labelled with the
                // alarm-limit text, although two lines of each colour are drawn.
                C.Legends["Default"].CustomItems.Add(sl.BorderColor, lADPMin.Text);

                sl = new System.Windows.Forms.DataVisualization.Charting.StripLine();
                sl.Interval = 0;
                sl.StripWidth = 0;
                sl.IntervalOffset = Analysis.P.Min;
                sl.ToolTip = lADPMin.Text;
                sl.BackColor = System.Drawing.Color.Black;
                sl.BorderColor = System.Drawing.Color.Blue;
                sl.BorderWidth = 1;
                C.ChartAreas["Default"].AxisY.StripLines.Add(sl);

                sl = new System.Windows.Forms.DataVisualization.Charting.StripLine();
                sl.Interval = 0;
                sl.StripWidth = 0;
                sl.IntervalOffset = Analysis.P.Max;
                sl.ToolTip = lADPMax.Text;
                sl.BackColor = System.Drawing.Color.Black;
                sl.BorderColor = System.Drawing.Color.Red;
                sl.BorderWidth = 1;
                C.ChartAreas["Default"].AxisY.StripLines.Add(sl);
                C.Legends["Default"].CustomItems.Add(sl.BorderColor, lADPMax.Text);

                sl = new System.Windows.Forms.DataVisualization.Charting.StripLine();
                sl.Interval = 0;
                sl.StripWidth = 0;
                sl.IntervalOffset = Analysis.P.AbsoluteMax;
                sl.ToolTip = lADPMaxA.Text;
                sl.BackColor = System.Drawing.Color.Black;
                sl.BorderColor = System.Drawing.Color.Red;
                sl.BorderWidth = 2;
                C.ChartAreas["Default"].AxisY.StripLines.Add(sl);
                // The MKT line appears only when the analysis computed a value, that is, when it
                // is not NaN.
                if (!double.IsNaN(Analysis.MKT))
                {
                    sl = new System.Windows.Forms.DataVisualization.Charting.StripLine();
                    sl.Interval = 0;
                    sl.StripWidth = 0;
                    sl.IntervalOffset = Analysis.MKT;
                    sl.ToolTip = lADSMKT.Text;
                    sl.BackColor = System.Drawing.Color.Black;
                    sl.BorderColor = System.Drawing.Color.Green;
                    sl.BorderWidth = 2;
                    C.ChartAreas["Default"].AxisY.StripLines.Add(sl);
                    C.Legends["Default"].CustomItems.Add(sl.BorderColor, lADSMKT.Text);
                }
                // Check scale boundaries for Y1

                C.ChartAreas["Default"].AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
                // The range runs from the data minimum to the data maximum, widened to include the
                // absolute limits and then padded by a tenth of the span on each side. For
                // example, data from 2 to 6 with limits 0 and 8 gives a span of 8 and an axis from
                // -0.8 to 8.8.
                if (Analysis.Points.Count > 0 && !double.IsNaN(Analysis.Max.Value) && !double.IsNaN(Analysis.Min.Value) && P != null)
                {
                    double Max = Analysis.Max.Value;
                    double Min = Analysis.Min.Value;

                    if (P.AbsoluteMax > Max)
                        Max = P.AbsoluteMax;
                    if (P.AbsoluteMin < Min)
                        Min = P.AbsoluteMin;

                    double space = Max - Min;
                    Max += space / 10.0;
                    Min -= space / 10.0;

                    C.ChartAreas["Default"].AxisY.Minimum = Min;
                    C.ChartAreas["Default"].AxisY.Maximum = Max;
                }
                else
                {
                    // The fixed range of -20 to 20 is used when there are no points, the extremes
                    // are NaN or P is null.
                    C.ChartAreas["Default"].AxisY.Minimum = -20;
                    C.ChartAreas["Default"].AxisY.Maximum = 20;
                }
                // NaN readings are skipped, so they leave gaps in the line instead of points.
                foreach (Storage.Point p in Analysis.Points)
                    if (!double.IsNaN(p.Value))
                        C.Series[0].Points.AddXY(p.When.ToOADate(), p.Value);
            }
            else
            {
                C.ChartAreas["Default"].AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            }

            // Y2 axis 
            // Liberar strip lines antes...
            C.ChartAreas["Default"].AxisY2.StripLines.Clear();
            // Add new...
            C.Series[1].Points.Clear();
            // Humidity uses Y2, with HMax drawn in orange and HMin in yellow, each with its own
            // legend entry.
            if (Analysis.F.Humidity == true)
            {
                System.Windows.Forms.DataVisualization.Charting.StripLine sl = new System.Windows.Forms.DataVisualization.Charting.StripLine();
                sl.Interval = 0;
                sl.StripWidth = 0;
                sl.IntervalOffset = Analysis.P.HMax;
                sl.ToolTip = lADPHMax.Text;
                sl.BackColor = System.Drawing.Color.Black;
                sl.BorderColor = System.Drawing.Color.Orange;
                sl.BorderWidth = 1;
                C.ChartAreas["Default"].AxisY2.StripLines.Add(sl);
                C.Legends["Default"].CustomItems.Add(sl.BorderColor, lADPHMax.Text);

                sl = new System.Windows.Forms.DataVisualization.Charting.StripLine();
                sl.Interval = 0;
                sl.StripWidth = 0;
                sl.IntervalOffset = Analysis.P.HMin;
                sl.ToolTip = lADPHMin.Text;
                sl.BackColor = System.Drawing.Color.Black;
                sl.BorderColor = System.Drawing.Color.Yellow;
                sl.BorderWidth = 1;
                C.ChartAreas["Default"].AxisY2.StripLines.Add(sl);
                C.Legends["Default"].CustomItems.Add(sl.BorderColor, lADPHMin.Text);

                C.ChartAreas["Default"].AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.True;
                // This uses the same widening and tenth-of-span padding as Y, applied to the
                // Value2 extremes and the profile's HMin and HMax, and falls back to 0 to 100.
                if (Analysis.Points.Count > 0 && !double.IsNaN(Analysis.HMax.Value2) && !double.IsNaN(Analysis.HMin.Value2) && P != null)
                {
                    double Max = Analysis.HMax.Value2;
                    double Min = Analysis.HMin.Value2;

                    if (P.HMax > Max)
                        Max = P.HMax;
                    if (P.HMin < Min)
                        Min = P.HMin;

                    double space = Max - Min;
                    Max += space / 10.0;
                    Min -= space / 10.0;

                    C.ChartAreas["Default"].AxisY2.Minimum = Min;
                    C.ChartAreas["Default"].AxisY2.Maximum = Max;
                }
                else
                {
                    C.ChartAreas["Default"].AxisY2.Minimum = 0;
                    C.ChartAreas["Default"].AxisY2.Maximum = 100;
                }
                C.Series[1].Color = Color.DarkGray;
                foreach (Storage.Point p in Analysis.Points)
                    if (!double.IsNaN(p.Value2))
                        C.Series[1].Points.AddXY(p.When.ToOADate(), p.Value2);
            }
            else
            {
                C.ChartAreas["Default"].AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            }
        }

        /// <summary>
        /// Shows the graph dialog for the current analysis. The profile is the fridge's first
        /// profile, or the first global profile if the fridge has none, unless a fridge profile's
        /// text matches the combo box. The error count is recorded before the dialog so edits made
        /// in it can be written back.
        /// </summary>
        private void bGraph_Click(object sender, System.EventArgs e)
        {
            if (Analysis == null || Analysis.Points == null || Analysis.Points.Count == 0) return;

            int nerrors = Analysis.F.Errors.Count;
            Graph gr = new Graph(Analysis, locRM);
            Data.Profile P;

            // DataSource.Profiles[0] requires at least one global profile when the fridge has
            // none.
            if (Analysis.F.Profiles.Count == 0)
                P = DataSource.Profiles[0];
            else
                P = Analysis.F.Profiles[0];
            foreach (Data.Profile p in Analysis.F.Profiles)
                if (p.ToString().Equals(cbADProfiles.Text))
                {
                    P = p;
                    break;
                }


            SetupGraph(gr.cADGraph, P);
            gr.SetupLegends();
            gr.cADGraph.Invalidate();

            gr.ShowDialog();

            // Only a change in the number of errors causes the write-back to the stored fridge.
            if (nerrors != Analysis.F.Errors.Count)
            {
                // I check and update errors.
                if (cbADSBranch.SelectedItem != null && cbADSBranch.SelectedItem is Data.Branch)
                {
                    // The branch is matched by name to the combo box selection and the fridge by
                    // name within that branch; if either is missing the method returns without
                    // saving.
                    int whichB = -1;
                    for (int B = 0; B < DataSource.Branches.Count; B++)
                        if (DataSource.Branches[B].Name == ((Data.Branch)cbADSBranch.SelectedItem).Name)
                        {
                            whichB = B;
                            break;
                        }
                    if (whichB == -1) return;
                    int whichF = -1;
                    for (int F = 0; F < DataSource.Branches[whichB].Fridges.Count; F++)
                        if (DataSource.Branches[whichB].Fridges[F].Name == Analysis.F.Name)
                        {
                            whichF = F;
                            break;
                        }
                    if (whichF == -1) return;

                    DataSource.Branches[whichB].Fridges[whichF].Errors = Analysis.F.Errors;
                    DataSource.SaveBranch(DataSource.Branches[whichB]);
                    FillDataView(true);
                }
            }
        }

        /// <summary>
        /// Sends the one profile selected in lvProfiles to the connected FLI logger. The profile is
        /// matched by its ToString against the item text, and no match returns silently. The
        /// confirmation appears only when Setprofile returns true.
        /// </summary>
        private void bP2FLI_Click(object sender, EventArgs e)
        {
            epError.Clear();
            if (lvProfiles.SelectedIndices.Count != 1)
            {
                epError.SetError(bP2FLI, locRM.GetString("strProfileSelect"));
                return;
            }
            Data.Profile p = null;
            foreach (Data.Profile cp in DataSource.Profiles)
                if (cp.ToString() == lvProfiles.Items[lvProfiles.SelectedIndices[0]].Text)
                {
                    p = cp;
                    break;
                }

            if (p == null)
                return;
            this.Cursor = Cursors.WaitCursor;
            if (SD != null && SD is FLI)
                if (((FLI)SD).Setprofile(p))
                    MessageBox.Show(locRM.GetString("strProfileSet"));
            this.Cursor = Cursors.Default;
        }

		/// <summary>
		/// Sets the print state back to the first page: PrintTablePoint is the index of the next
		/// point for the table, and PrintingTotalPage starts at 1.
		/// </summary>
		private void ResetPrint()
		{
			PrintingPage = 0;
			PrintTablePoint = 0;
			PrintingTotalPage = 1;
		}

		/// <summary>
		/// With no valid printer, the error is shown on the button. The counters are reset both
		/// before the print dialog and again just before the preview, so the preview starts at page
		/// 0 and point 0.
		/// </summary>
		private void bADPrint_Click(object sender, System.EventArgs e)
		{
			if(printDocument.PrinterSettings.IsValid == false)
			{
				epError.SetError(bADPrint, locRM.GetString("strNoPrinter"));
				return;
			}

			if (Analysis == null) return;

			ResetPrint();
			printDialog.Document = printDocument;
			if (printDialog.ShowDialog() == DialogResult.OK)
			{
				ResetPrint();
                // With OriginAtMargins off, drawing coordinates start at the page corner, which
                // matches GetBounds measuring from PageBounds.
                printDocument.OriginAtMargins = false;
				printPreviewDialog.Document = printDocument;
				printPreviewDialog.ShowDialog();
			}
		}

		/// <summary>
		/// Insets the page by a fortieth of its size on each side, then by the configured overscan
		/// on each side. For example, an 850x1100 page with no overscan gives left 21, top 27,
		/// width 808 (850-42) and height 1045 (1100-55).
		/// </summary>
		private Rectangle GetBounds(PrintPageEventArgs e)
		{
			return new Rectangle(e.PageBounds.Left + e.PageBounds.Width / 40 + optionsData.ReportOverscanLeft,
				e.PageBounds.Top + e.PageBounds.Height / 40 + optionsData.ReportOverscanTop,
				e.PageBounds.Width - e.PageBounds.Width / 20 - (optionsData.ReportOverscanLeft + optionsData.ReportOverscanRight),
				e.PageBounds.Height - e.PageBounds.Height / 20 - (optionsData.ReportOverscanTop + optionsData.ReportOverscanBottom));
		}

        /// <summary>
        /// Makes an independent copy of the chart by saving it to a memory stream and loading it
        /// into a new Chart, so the print styling leaves the on-screen chart unchanged. The copy
        /// then loses its titles, border skin and background and gets marker size 1 on the "Open"
        /// and "Closed" series.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart CreatePrinterFriendlyChart(System.Windows.Forms.DataVisualization.Charting.Chart originalChart)
        {
            //**********************************************
            //** 1. Crate a copy of the original chart
            //**********************************************

            System.Windows.Forms.DataVisualization.Charting.Chart clonedChart = new System.Windows.Forms.DataVisualization.Charting.Chart();

            //*************************************************************
            //** 2. Save Original Chart into the memory stream
            //*************************************************************
            MemoryStream imageStream = new MemoryStream();

            // SerializationContents.All carries both the data and the appearance into the copy.
            originalChart.Serializer.Content = System.Windows.Forms.DataVisualization.Charting.SerializationContents.All;

            originalChart.Serializer.Save(imageStream);

            //*********************************************************
            //** 3. Load Chart from the memory strem to the copy
            //*********************************************************
            imageStream.Seek(0, SeekOrigin.Begin);
            // The stream is rewound first, because Save leaves its position at the end.
            clonedChart.Serializer.Load(imageStream);
            imageStream.Close();

            //*************************************
            //** 4. Change Chart Look
            //*************************************


            // **** Chart titles ****
            clonedChart.Titles.Clear();

            // **** Background ****
            // First make sure that the border skin isn't an image skin since
            // you can't change the back color for an image border.
            clonedChart.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.None;
            clonedChart.BackColor = System.Drawing.Color.Transparent;
            clonedChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.None;

            // This line hides the data marker dots for open high low and close.
            clonedChart.Series["Open"].MarkerSize = 1;
            clonedChart.Series["Closed"].MarkerSize = 1;

            return clonedChart;
        }

        #region Print Table delegates
        /// <summary>
        /// Supplies table cells: row 0 holds the four localized column titles, and row n reads
        /// lvADErrors item n-1, with column 0 taken from the item text and columns 1 to 3 from its
        /// subitems. Any other column returns an empty string.
        /// </summary>
        public string GetItemDelegate(int Row, int Column)
        {
            if (Row == 0)
            {
                switch (Column)
                {
                    case 0:
                        return locRM.GetString("strDateTime");
                    case 1:
                        return locRM.GetString("strClosed");
                    case 2:
                        return locRM.GetString("strDescription");
                    case 3:
                        return locRM.GetString("strFix");
                }
            }
            else
            {
                switch (Column)
                {
                    case 0:
                        return lvADErrors.Items[Row - 1].Text;
                    case 1:
                        return lvADErrors.Items[Row - 1].SubItems[1].Text;
                    case 2:
                        return lvADErrors.Items[Row - 1].SubItems[2].Text;
                    case 3:
                        return lvADErrors.Items[Row - 1].SubItems[3].Text;
                }
            }

            return "";
        }

        public int GetItemWidthDelegate(System.Drawing.Printing.PrintPageEventArgs e, int Row, int Column)
        {
            // Scales each list view column to the print width by its share of the list width. For
            // example, a 200-pixel column in an 800-pixel list with a print width of 808 gives
            // 202.
            return (lvADErrors.Columns[Column].Width * GetBounds(e).Width) / lvADErrors.Width;
        }

        public int GetItemHeightDelegate(System.Drawing.Printing.PrintPageEventArgs e, int Row, int Column)
        {
            // Rows are one eightieth of the print height, the same size as the fonts in Footer and
            // Table.
            return GetBounds(e).Height / 80;
        }
        #endregion
        /// <summary>
        /// Draws one footer line centred at the bottom of the print bounds, with page p of t. The
        /// font is one eightieth of the print height in pixels and is disposed after drawing.
        /// </summary>
        private void Footer(PrintPageEventArgs e, int p, int t)
		{
			System.Drawing.Graphics Draw = e.Graphics;
			Rectangle PrintBounds = GetBounds(e);

			int fontheight = PrintBounds.Height/80;
			
			System.Drawing.Font f = new System.Drawing.Font("Arial", fontheight, System.Drawing.GraphicsUnit.Pixel);

			// Analysis.B and Analysis.F appear in the line through their string conversion.
			string Line = optionsData.GroupLabel + ": " + Analysis.B + " - " +  optionsData.SensorLabel + ": " + Analysis.F + " - " + 
				locRM.GetString("strPrinted") + ": " + DateTime.Now.ToShortDateString() + " - " + locRM.GetString("strFrom") + ": " +
				CurrentUser + " - " + locRM.GetString("strPage") + ": " + p + "/" + t;
			
			System.Drawing.SizeF LineSize = Draw.MeasureString(Line, f);
			Draw.DrawString(Line, f, System.Drawing.Brushes.Black, PrintBounds.Left + (PrintBounds.Width - LineSize.Width)/2, PrintBounds.Bottom - LineSize.Height);
			f.Dispose();
		}

		/// <summary>
		/// Lays out points from index first in up to three column groups per page, each with time,
		/// °C and RH% columns, and returns the index of the first point that did not fit. With
		/// simulate true it runs the same layout without drawing and returns the same index.
		/// </summary>
		private int Table(PrintPageEventArgs e, int first, bool simulate)
		{
			System.Drawing.Graphics Draw = e.Graphics;
			Rectangle PrintBounds = GetBounds(e);

			int fontheight = PrintBounds.Height/80;
			
			System.Drawing.Font f = new System.Drawing.Font("Arial", fontheight, System.Drawing.GraphicsUnit.Pixel);	

			int p = first; 

			float h = 0;
			float w = 0;

			int c =3;
			// Each group gets a third of the width; for example, 808 gives 269.
			int colwidth = PrintBounds.Width/c;

            // The time column's width comes from measuring a sample timestamp, formatted in the
            // current culture, with two leading spaces.
            SizeF LabelSize = Draw.MeasureString("  " + new DateTime(2008, 12, 28, 23, 59, 59).ToString(), f);
            string what;
			float RowHeigh = 0;

			float ValueWidth = LabelSize.Width;

			// Margin is half the space left in a group. °C values are right-aligned at
			// ValueWidth+margin and RH% values at ValueWidth+2*margin; for example, colwidth 269
			// and ValueWidth 150 give margin 59.5, so the right edges fall at 209.5 and 269.
			float margin = (colwidth - ValueWidth) / 2; 

			RowHeigh = 0;

			for(int i=0; i<c; i++)
			{
				if (!simulate) Draw.DrawString("  " + locRM.GetString("strDateTime"), f, System.Drawing.Brushes.Black, colwidth*i + PrintBounds.Left + w, PrintBounds.Top + h);
				// The header row height comes from "°C", and both unit labels are right-aligned by
				// the width of "°C".
				LabelSize = Draw.MeasureString("°C", f);
				RowHeigh = LabelSize.Height;
				if (!simulate) Draw.DrawString("°C", f, System.Drawing.Brushes.Black, PrintBounds.Left + ValueWidth + colwidth*i + margin - LabelSize.Width, PrintBounds.Top + h);
				if (!simulate) Draw.DrawString("RH%", f, System.Drawing.Brushes.Black, PrintBounds.Left + ValueWidth + colwidth*i + margin*2 - LabelSize.Width, PrintBounds.Top + h);
			}
			
			h+=RowHeigh;
			
			if (!simulate) Draw.DrawLine(System.Drawing.Pens.Black, PrintBounds.Left, PrintBounds.Top + h, PrintBounds.Right, PrintBounds.Top + h);
			
			while(p < Analysis.Points.Count)
			{
				// NaN readings print as "NAN", and the others use the format "##0.00". Each value
				// is drawn only if the fridge records that quantity, but the row is measured
				// either way.
				what = "  " + Analysis.Points[p].When.ToString();
				string value;
				if (!double.IsNaN(Analysis.Points[p].Value))
					value = Analysis.Points[p].Value.ToString("##0.00"); 
				else value = "NAN";

				if (!simulate) Draw.DrawString(what, f, System.Drawing.Brushes.Black, PrintBounds.Left + w, PrintBounds.Top + h);
				LabelSize = Draw.MeasureString(value, f);
				if (!simulate && Analysis.F.Temperature) Draw.DrawString(value, f, System.Drawing.Brushes.Black, PrintBounds.Left + w + ValueWidth + margin - LabelSize.Width, PrintBounds.Top + h);
				if (!double.IsNaN(Analysis.Points[p].Value2))
					value = Analysis.Points[p].Value2.ToString("##0.00"); 
				else value = "NAN";
				LabelSize = Draw.MeasureString(value, f);
				if (!simulate && Analysis.F.Humidity) Draw.DrawString(value, f, System.Drawing.Brushes.Black, PrintBounds.Left + w + ValueWidth + margin*2 - LabelSize.Width, PrintBounds.Top + h);

				// Rows advance by the measured height of the humidity text.
				h += LabelSize.Height;
				
				// When less than two rows of space remain, the next column starts just below the
				// header. After the third column the loop stops past the point just drawn, so the
				// next point opens the next page.
				if (h > PrintBounds.Height - LabelSize.Height*2)
				{
					// With a print width of 808 and colwidth 269, w moves to 269 and then 538, and
					// the next step to 807 gives 1076, which exceeds 808, so each page holds three
					// groups.
					w += colwidth;
					h = RowHeigh;
					if (w + colwidth > PrintBounds.Width)
					{
						p++;
						break;
					}
				}
				p++;
			}
			

			f.Dispose();
			// Returns Points.Count when every remaining point fitted on the page.
			return p;
		}
	}
}
