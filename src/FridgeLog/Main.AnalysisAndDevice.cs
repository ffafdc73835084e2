/*
 * Manages three areas of the main form: the branch and fridge lists, the analysis tab, and a
 * timer-driven polling loop. Adding, editing and deleting fridges resolve the selected list items
 * by the name stored in their Tag, change DataSource and then refill the fridge list. FillDataView
 * reloads the chosen fridge and builds a Data.Analysis for the chosen period and profile; from it,
 * it fills the error list, chart strip lines, series, axis ranges and summary labels. The ADLast*
 * fields hold the last selection that was drawn, so a redraw only happens when the selection
 * changes or the caller forces one. On each tick, tSD_Tick checks protection, rotates visual
 * views, restarts an external process once a minute and, on tab index 1, detects and drives SD.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using Microsoft.Win32;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;
namespace FridgeLog
{
    public partial class Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keeps the fridge list in step with the branch list. Any selection count other than one
        /// clears it through FillLVFridges(null). Otherwise the branch is found by comparing the
        /// selected item's Tag, a string, with each branch Name. If no name matches, the fridge
        /// list is left as it was.
        /// </summary>
        void lvBranches_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((lvBranches.SelectedItems.Count != 1))
            {
                FillLVFridges(null);
                return;
            }
            Data.Branch branch = null ;
            // This is a linear search by exact name, and the first match wins. If two branches
            // share a name, the earlier one in DataSource.Branches is always the one chosen.
            foreach (Data.Branch b in DataSource.Branches)
            {
                if (b.Name == ((System.String)(lvBranches.SelectedItems[0].Tag)))
                {
                    branch = b;
                    break;
                }
            }
            if (branch == null)
                return;
            FillLVFridges(branch);
        }
        /// <summary>
        /// Adds a new fridge to the selected branch. Problems are shown by the epError provider
        /// next to the button, not in a message box, except for a duplicate name.
        /// </summary>
        void bFAdd_Click(object sender, EventArgs e)
        {
            // Removes any marker left by an earlier failed attempt, so a stale error does not stay
            // next to the button after this one succeeds.
            epError.Clear();
            if ((lvBranches.SelectedItems.Count != 1))
            {
                // Errore 
                epError.SetError(bFAdd, locRM.GetString("strBranchSelect")+" "+optionsData.GroupLabel);
                return;
            }
            Data.Branch branch = null;
            foreach (Data.Branch b in DataSource.Branches)
            {
                if (b.Name == ((System.String)(lvBranches.SelectedItems[0].Tag)))
                {
                    branch = b;
                    break;
                }
            }
            if (branch == null)
            {
                // Errore 
                epError.SetError(bFAdd, locRM.GetString("strBranchSelect")+" " + optionsData.GroupLabel);
                return;
            }
            // The dialog receives this empty fridge object, and the same object is later added to
            // the branch. The duplicate check below therefore reads fridge.Name after each OK.
            Data.Fridge fridge = new Data.Fridge();
            Fridge dlg = new Fridge(DataSource.UnassignedDatalogger(), fridge, locRM, DataSource.Profiles, optionsData.SensorLabel);
            // The dialog is shown again until the name is unique within this branch or the user
            // cancels. A cancel returns without adding or saving anything.
            while (true)
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                // A null result from FindFridge means no fridge in this branch has that name.
                // Uniqueness is only checked within the selected branch, not across all branches.
                if (branch.FindFridge(fridge.Name) == null)
                    break;
                MessageBox.Show(locRM.GetString("strDuplicatedFridge"), locRM.GetString("strInfo"), MessageBoxButtons.OK);
                    
            }
            // aggiungo il frigo
            branch.Fridges.Add(fridge);
            // The whole branch is saved, which includes the new fridge. The list is refilled
            // afterwards so it reflects the saved branch.
            DataSource.SaveBranch(branch);
            FillLVFridges(branch);
        }
        /// <summary>
        /// Works with indexes instead of references because the list entry at [i][j] is replaced
        /// with a freshly loaded fridge before the dialog opens.
        /// </summary>
        void bFEdit_Click(object sender, EventArgs e)
        {
            epError.Clear();
            if (lvBranches.SelectedItems.Count!=1)
            {
                // Errore
                epError.SetError(bFEdit, locRM.GetString("strBranchSelect")+" "+optionsData.GroupLabel);
                return;
            }
            int i;
            // When no name matches, the loop ends with i equal to Count. The check below treats
            // that as "not found" and returns silently.
            for (i = 0; i < DataSource.Branches.Count; i++)
            {
                if (DataSource.Branches[i].Name == ((System.String)(lvBranches.SelectedItems[0].Tag)))
                {
                    break;
                }
            }
            if (i == DataSource.Branches.Count)
                return;
            if (lvFridges.SelectedItems.Count != 1)
            {
                // Errore
                epError.SetError(bFEdit, locRM.GetString("strFridgeSelect")+ " " +optionsData.SensorLabel);
                return;
            }
            int j;
            // Same pattern as for the branch: j equal to Fridges.Count after the loop means the
            // selected fridge name was not found.
            for (j = 0; j < DataSource.Branches[i].Fridges.Count; j++)
            {
                if (DataSource.Branches[i].Fridges[j].Name == ((System.String)(lvFridges.SelectedItems[0].Tag)))
                {
                    break;
                }
            }
            if (j == DataSource.Branches[i].Fridges.Count)
                return;

            // reload the fridge to be sure to get the latest data
            DataSource.Branches[i].Fridges[j] = Data.Fridge.Load(Path.Combine(DataSource.GetFridgePath(DataSource.Branches[i], DataSource.Branches[i].Fridges[j]), DataSource.Branches[i].Fridges[j].Name + ".xml"));

            // The dialog is given the fridge that was just reloaded from its XML file
            // (GetFridgePath plus Name + ".xml"), and that object now sits in the branch's list.
            // If the dialog is cancelled, nothing is saved, but the reloaded object stays in the
            // list.
            Fridge dlg = new Fridge(DataSource.UnassignedDatalogger(), DataSource.Branches[i].Fridges[j], locRM, DataSource.Profiles, optionsData.SensorLabel);
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            // The branch that holds the edited list entry is saved, then the list is refilled from
            // it.
            DataSource.SaveBranch(DataSource.Branches[i]);
            FillLVFridges(DataSource.Branches[i]);

        }
        /// <summary>
        /// Deletes the selected fridge. It requires exactly one selected branch and one selected
        /// fridge, both resolved by the name in their Tag, and then asks for confirmation.
        /// </summary>
        void bFDelete_Click(object sender, EventArgs e)
        {
            epError.Clear();
            if ((lvBranches.SelectedItems.Count != 1))
            {
                // Errore 
                epError.SetError(bFDelete, locRM.GetString("strBranchSelect") +" "+ optionsData.GroupLabel);
                return;
            }
            Data.Branch branch = null;
            foreach (Data.Branch b in DataSource.Branches)
            {
                if (b.Name == ((System.String)(lvBranches.SelectedItems[0].Tag)))
                {
                    branch = b;
                    break;
                }
            }
            if (branch == null)
                return;
            if ((lvFridges.SelectedItems.Count != 1))
            {
                // Errore
                epError.SetError(bFDelete, locRM.GetString("strFridgeSelect")+" " + optionsData.SensorLabel);
                return;
            }
            Data.Fridge fridge = null;
            foreach (Data.Fridge c in branch.Fridges)
            {
                if (c.Name == ((System.String)(lvFridges.SelectedItems[0].Tag)))
                {
                    fridge = c;
                    break;
                }
            }
            if (fridge == null)
                return;
            // Any answer other than Yes aborts, and so does closing the box.
            if (MessageBox.Show(locRM.GetString("strDeleteFridge"), locRM.GetString("strRequest"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Removal is handed to DataSource together with both the owning branch and the fridge,
            // and the list is refilled afterwards.
            DataSource.RemoveFridge(branch, fridge);
            FillLVFridges(branch);
        }
        /// <summary>
        /// The type check skips the handler when the combo holds something other than a
        /// Data.Branch. Otherwise the fridge combo is filled for that branch and the analysis view
        /// is asked to refresh if it is showing.
        /// </summary>
        void cbADSBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((cbADSBranch.SelectedItem == null) || !(cbADSBranch.SelectedItem is Data.Branch))
                return;
            FillCBFridges((Data.Branch)cbADSBranch.SelectedItem);
            FillDataView(false);
        }
        /// <summary>
        /// Rebuilds the analysis tab. Unless Forced is true, it does nothing when the third tab is
        /// not selected. The branch name, fridge name, From/To dates and profile text are compared
        /// with the ADLast* fields, and the view is redrawn only if one of them differs or Forced
        /// is set. The ADLast* fields are updated before the branch and fridge lookups. So if a
        /// lookup fails, a later unforced call with the same selection does not try again.
        /// </summary>
        public void FillDataView(Boolean Forced)
        {
            // The finally block restores the default cursor on every path, including the many
            // early returns below.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if (((tcMain.SelectedTab != m_tabs[2])) && !Forced)
                    return;
                epError.Clear();
                // When the combo does not hold a Data.Branch (or below, a Data.Fridge), the name
                // stays empty and the lookup further down fails.
                string aBranch = string.Empty;
                if ((cbADSBranch.SelectedItem != null) && (cbADSBranch.SelectedItem is Data.Branch))
                    aBranch = ((Data.Branch)cbADSBranch.SelectedItem).Name;
                string aFridge = string.Empty;
                if ((cbADSFridge.SelectedItem != null) && (cbADSFridge.SelectedItem is Data.Fridge))
                    aFridge = ((Data.Fridge)cbADSFridge.SelectedItem).Name;
                // The profile only counts as changed when one is selected, so a null profile
                // selection never triggers a redraw on its own. In that case ADLastProfile is
                // stored as an empty string.
                if ((((((aBranch != ADLastBranch) || (aFridge != ADLastFridge)) || (dtpADFFrom.Value != ADLastBegin)) || (dtpADFTo.Value != ADLastEnd)) || ((cbADProfiles.SelectedItem != null) && (cbADProfiles.SelectedItem.ToString() != ADLastProfile))) || Forced)
                {
                    ADLastBranch = aBranch;
                    ADLastFridge = aFridge;
                    ADLastBegin = dtpADFFrom.Value;
                    ADLastEnd = dtpADFTo.Value;
                    ADLastProfile = (cbADProfiles.SelectedItem == null) ? String.Empty : cbADProfiles.SelectedItem.ToString();

                    #region Identify index of Branch and Fridge

                    // Finds the branch index by exact name. -1 means not found, which disables the
                    // Refresh button and ends the method.
                    int iBranch = -1;
                    for (int i = 0; i < DataSource.Branches.Count; i++)
                    {
                        if (DataSource.Branches[i].Name == aBranch)
                        {
                            iBranch = i;
                            break;
                        }
                    }
                    if (iBranch == -1)
                    {
                        bADRefresh.Enabled = false;
                        return;
                    }
                    // If the fridge name equals the branch name ignoring case, and averaging is
                    // enabled, the branch first builds its average over the period. For example,
                    // branch "North" with fridge "NORTH" matches. A false result from BuildAverage
                    // ends the method before Refresh is enabled.
                    if (ADLastBranch.ToUpper().Equals(ADLastFridge.ToUpper()) && optionsData.EnableAverage)
                    {
                        // cerco il frigo medio
                        if (!DataSource.Branches[iBranch].BuildAverage(DataSource.Root, ADLastBegin, ADLastEnd))
                            return;
                    }
                    // Unlike the comparison above, this fridge lookup is case-sensitive. Not
                    // finding the fridge disables Refresh, the same as for a missing branch.
                    int iFridge = -1;
                    for (int i = 0; i < DataSource.Branches[iBranch].Fridges.Count; i++)
                    {
                        if (DataSource.Branches[iBranch].Fridges[i].Name == aFridge)
                        {
                            iFridge = i;
                            break;
                        }
                    }
                    if (iFridge == -1)
                    {
                        bADRefresh.Enabled = false;
                        return;
                    }
                    #endregion
                    // Refresh is enabled only after both the branch and the fridge have been
                    // resolved.
                    if (!bADRefresh.Enabled)
                        bADRefresh.Enabled = true;
                    // reload the fridge to be sure to get the latest data
                    DataSource.Branches[iBranch].Fridges[iFridge] = Data.Fridge.Load(System.IO.Path.Combine(DataSource.GetFridgePath(DataSource.Branches[iBranch], DataSource.Branches[iBranch].Fridges[iFridge]), DataSource.Branches[iBranch].Fridges[iFridge].Name + ".xml"));

                    #region Errors Listview

                    // The error list is rebuilt from the fridge that was just reloaded, so it
                    // reflects the file rather than older in-memory data.
                    lvADErrors.Items.Clear();

                    
                    foreach (Data.Error err in DataSource.Branches[iBranch].Fridges[iFridge].Errors)
                    {
                        // Both ends are inclusive: an error logged exactly at ADLastBegin or at
                        // ADLastEnd is listed.
                        if ((err.When >= ADLastBegin) && (err.When <= ADLastEnd))
                        {
                            ListViewItem it = new ListViewItem(err.When.ToShortDateString() + " " + err.When.ToShortTimeString());
                            it.Tag = err;
                            // A Closed value of DateTime.MinValue marks an error that is still
                            // open. Setting UseItemStyleForSubItems to false stops the subitems
                            // from inheriting the red ForeColor, so only the first column turns
                            // red.
                            if (err.Closed == DateTime.MinValue)
                            {
                                it.ForeColor = Color.Red;
                                it.UseItemStyleForSubItems = false;
                            }
                            // Open errors get an empty second column, which keeps Description and
                            // Correction in their own columns.
                            if (err.Closed != DateTime.MinValue)
                                it.SubItems.Add(err.Closed.ToShortDateString() + " " + err.Closed.ToShortTimeString());
                            else
                                it.SubItems.Add("");
                            it.SubItems.Add(err.Description);
                            it.SubItems.Add(err.Correction);
                            lvADErrors.Items.Add(it);
                        }
                    }

                    #endregion
                    #region Analysis instance of class

                    // A new analysis for this fridge and period replaces the previous one in the
                    // Analysis field. Everything below reads its results only after Calculate has
                    // run.
                    Analysis = new Data.Analysis(DataSource.Root, DataSource.Branches[iBranch], DataSource.Branches[iBranch].Fridges[iFridge], ADLastBegin, ADLastEnd, locRM);
                    #endregion
                    #region Determine Profile

                    // Profile choice: the fridge's first profile, or the first global profile if
                    // the fridge has none. With no profiles anywhere, an error marker is shown and
                    // the method stops. A fridge profile whose ToString equals the combo text then
                    // overrides this. For example, with profiles "Summer" and "Winter" and combo
                    // text "Winter", Winter is used; with text that matches neither, Summer is
                    // used. Global profiles are never matched by text.
                    Data.Profile aProfile;
                    if (DataSource.Branches[iBranch].Fridges[iFridge].Profiles.Count == 0)
                    {
                        if (DataSource.Profiles.Count == 0)
                        {
                            epError.SetError(lADSProfile, locRM.GetString("strNoProfiles"));
                            return;
                        }
                        else
                            aProfile = DataSource.Profiles[0];
                    }
                    else
                    {
                        aProfile = DataSource.Branches[iBranch].Fridges[iFridge].Profiles[0];
                    }
                    foreach (Data.Profile prof in DataSource.Branches[iBranch].Fridges[iFridge].Profiles)
                        if (prof.ToString() == cbADProfiles.Text)
                        {
                            aProfile = prof;
                            break;
                        }
                    Analysis.Calculate(aProfile);
                    #endregion
                    #region Exclusions Strips

                    // X-axis strips are always cleared first, so bands from the previous fridge or
                    // period disappear. One shaded band is drawn per exclusion period, and only
                    // when there are points. The offset is in OLE Automation date units, like the
                    // series X values, and the width is in seconds. For example, 10:00–10:30 gives
                    // a StripWidth of 1800. Interval 0 draws each band once instead of repeating
                    // it, and alpha 60 makes the gray translucent.
                    cADGraph.ChartAreas["Default"].AxisX.StripLines.Clear();
                    if (Analysis.Points.Count > 0)
                    {
                        foreach (DateTimePeriod.DateTimePeriodDateTimeSpan per in Analysis.ExclusionsStrips)
                        {
                            var sl = new StripLine();
                            sl.IntervalOffset = per.From.ToOADate();
                            sl.Interval = 0;
                            sl.StripWidthType = DateTimeIntervalType.Seconds;
                            sl.StripWidth = (per.To-per.From).TotalSeconds;
                            sl.BackColor = Color.FromArgb(60, Color.Gray);
                            sl.ToolTip = per.Note;
                            cADGraph.ChartAreas["Default"].AxisX.StripLines.Add(sl);
                        }
                    }

                    #endregion
                    #region Temperature Control
                    // The Y strips and series 0 are cleared on every redraw, so a fridge without
                    // temperature, or with no points, shows an empty temperature plot.
                    cADGraph.ChartAreas["Default"].AxisY.StripLines.Clear();
                    cADGraph.Series[0].Points.Clear();
                    // Each threshold is drawn as a horizontal line: StripWidth 0 with a border
                    // gives a line at IntervalOffset. The absolute limits use width 2 and the
                    // normal limits width 1. Minimum lines are blue and maximum lines red, and
                    // each tooltip reuses the matching label's text.
                    if (DataSource.Branches[iBranch].Fridges[iFridge].Temperature && Analysis.Points.Count>0)
                    {
                        StripLine sl = new StripLine();
                        sl.Interval = 0;
                        sl.StripWidth = 0;
                        sl.IntervalOffset = aProfile.AbsoluteMin;
                        sl.ToolTip = lADPMinA.Text;
                        sl.BackColor = Color.Black;
                        sl.BorderColor = Color.Blue;
                        sl.BorderWidth = 2;
                        cADGraph.ChartAreas["Default"].AxisY.StripLines.Add(sl);

                        sl = new StripLine();
                        sl.Interval = 0;
                        sl.StripWidth = 0;
                        sl.IntervalOffset = aProfile.Min;
                        sl.ToolTip = lADPMin.Text;
                        sl.BackColor = Color.Black;
                        sl.BorderColor = Color.Blue;
                        sl.BorderWidth = 1;
                        cADGraph.ChartAreas["Default"].AxisY.StripLines.Add(sl);

                        sl = new StripLine();
                        sl.Interval = 0;
                        sl.StripWidth = 0;
                        sl.IntervalOffset = aProfile.Max;
                        sl.ToolTip = lADPMax.Text;
                        sl.BackColor = Color.Black;
                        sl.BorderColor = Color.Red;
                        sl.BorderWidth = 1;
                        cADGraph.ChartAreas["Default"].AxisY.StripLines.Add(sl);

                        sl = new StripLine();
                        sl.Interval = 0;
                        sl.StripWidth = 0;
                        sl.IntervalOffset = aProfile.AbsoluteMax;
                        sl.ToolTip = lADPMaxA.Text;
                        sl.BackColor = Color.Black;
                        sl.BorderColor = Color.Red;
                        sl.BorderWidth = 2;
                        cADGraph.ChartAreas["Default"].AxisY.StripLines.Add(sl);

                        // The MKT line is added only when the analysis produced a number; a NaN
                        // result leaves it out.
                        if (!Double.IsNaN(Analysis.MKT))
                        {
                            sl = new StripLine();
                            sl.Interval = 0;
                            sl.StripWidth = 0;
                            sl.IntervalOffset = Analysis.MKT;
                            sl.ToolTip = lADSMKT.Text;
                            sl.BackColor = Color.Black;
                            sl.BorderColor = Color.Green;
                            sl.BorderWidth = 2;
                            cADGraph.ChartAreas["Default"].AxisY.StripLines.Add(sl);
                        }

                        cADGraph.ChartAreas["Default"].AxisY.Enabled = AxisEnabled.True;
                        // The axis spans the wider of the measured range and the profile's
                        // absolute limits, padded by a tenth of that span on both sides. For
                        // example, data 2..6 with absolute limits 0..8 gives a span of 8 and an
                        // axis of -0.8..8.8. Without usable extremes, the axis is fixed at
                        // -20..20.
                        if ((Analysis.Points.Count > 0) && !Double.IsNaN(Analysis.Max.Value) && !Double.IsNaN(Analysis.Min.Value) && (aProfile!=null))
                        {
                            Double Max = Analysis.Max.Value;
                            Double Min = Analysis.Min.Value;
                            if (aProfile.AbsoluteMax > Max)
                                Max = aProfile.AbsoluteMax;
                            if (aProfile.AbsoluteMin < Min)
                                Min = aProfile.AbsoluteMin;
                            Double delta = Max - Min;
                            Max += delta / 10;
                            Min -= delta / 10;
                            cADGraph.ChartAreas["Default"].AxisY.Minimum = Min;
                            cADGraph.ChartAreas["Default"].AxisY.Maximum = Max;
                        }
                        else
                        {
                            cADGraph.ChartAreas["Default"].AxisY.Minimum = -20;
                            cADGraph.ChartAreas["Default"].AxisY.Maximum = 20;
                        }

                        // NaN readings are skipped rather than plotted. X values use ToOADate,
                        // which matches the offsets of the exclusion strips.
                        foreach (Storage.Point p in Analysis.Points)
                            if (!Double.IsNaN(p.Value))
                                cADGraph.Series[0].Points.AddXY(p.When.ToOADate(), p.Value);
                    }
                    else
                    {
                        cADGraph.ChartAreas["Default"].AxisY.Enabled = AxisEnabled.False;
                    }
                    #endregion
                    #region Humidity control
                    // Humidity uses the secondary Y axis and the Value2 of each point, and follows
                    // the same clear-then-draw pattern as temperature.
                    cADGraph.ChartAreas["Default"].AxisY2.StripLines.Clear();
                    cADGraph.Series[1].Points.Clear();

                    if (DataSource.Branches[iBranch].Fridges[iFridge].Humidity && Analysis.Points.Count > 0)
                    {
                        // Two single-width lines mark the profile's humidity limits: HMax in
                        // orange and HMin in yellow.
                        StripLine sl = new StripLine();
                        sl.Interval = 0;
                        sl.StripWidth = 0;
                        sl.IntervalOffset = aProfile.HMax;
                        sl.ToolTip = lADPHMax.Text;
                        sl.BackColor = Color.Black;
                        sl.BorderColor = Color.Orange;
                        sl.BorderWidth = 1;
                        cADGraph.ChartAreas["Default"].AxisY2.StripLines.Add(sl);

                        sl = new StripLine();
                        sl.Interval = 0;
                        sl.StripWidth = 0;
                        sl.IntervalOffset = aProfile.HMin;
                        sl.ToolTip = lADPHMin.Text;
                        sl.BackColor = Color.Black;
                        sl.BorderColor = Color.Yellow;
                        sl.BorderWidth = 1;
                        cADGraph.ChartAreas["Default"].AxisY2.StripLines.Add(sl);

                        cADGraph.ChartAreas["Default"].AxisY2.Enabled = AxisEnabled.True;
                        // Same padding rule as for temperature. For example, data 40..70 with
                        // profile limits 30..80 gives a span of 50 and an axis of 25..85. Without
                        // usable extremes, the axis is fixed at 0..100.
                        if ((Analysis.Points.Count>0) && !Double.IsNaN(Analysis.HMax.Value2) && !Double.IsNaN(Analysis.HMin.Value2) && (aProfile!=null))
                        {
                            Double HMax = Analysis.HMax.Value2;
                            Double HMin = Analysis.HMin.Value2;
                            if (aProfile.HMax > HMax)
                                HMax = aProfile.HMax;
                            if (aProfile.HMin < HMin)
                                HMin = aProfile.HMin;
                            Double delta = HMax - HMin;
                            HMax += delta / 10;
                            HMin -= delta / 10;
                            cADGraph.ChartAreas["Default"].AxisY2.Minimum = HMin;
                            cADGraph.ChartAreas["Default"].AxisY2.Maximum = HMax;
                        }
                        else
                        {
                            cADGraph.ChartAreas["Default"].AxisY2.Minimum = 0;
                            cADGraph.ChartAreas["Default"].AxisY2.Maximum = 100;
                        }
                        cADGraph.Series[1].Color = Color.DarkGray;
                        // Only non-NaN humidity values are plotted, at the same OADate X positions
                        // as the temperature series.
                        foreach(Storage.Point p in Analysis.Points)
                            if (!Double.IsNaN(p.Value2))
                                cADGraph.Series[1].Points.AddXY(p.When.ToOADate(), p.Value2);
                    }
                    else
                    {
                        cADGraph.ChartAreas["Default"].AxisY2.Enabled = AxisEnabled.False;
                    }

                    #endregion
                    #region Draw

                    // Invalidate makes the chart repaint with the new strips, axes and points.
                    cADGraph.Invalidate();
                    #endregion
                    #region Status

                    lStatus.Text = Analysis.Status;
                    lHStatus.Text = Analysis.HStatus;
                    // Datalogger details are shown only when the fridge has a TempStick assigned.
                    // Otherwise the labels are blanked and the battery value is set to NaN.
                    if (DataSource.Branches[iBranch].Fridges[iFridge].TempStick != null)
                    {
                        lDatalogger.Text = DataSource.Branches[iBranch].Fridges[iFridge].TempStick.Name;
                        // The expiry labels are shown only when Expiry is after the hard-coded
                        // cutoff date in this check. Any earlier value hides both labels.
                        if (DataSource.Branches[iBranch].Fridges[iFridge].TempStick.Expiry > new DateTime(2000, 1, 1))
                        {
                            
                                lADTSExpiry.Text = DataSource.Branches[iBranch].Fridges[iFridge].TempStick.Expiry.ToShortDateString();
                            if (!lADTSExpiry.Visible)
                                lADTSExpiry.Visible = true;
                            if (!lADTExpiry.Visible)
                                lADTExpiry.Visible = true;
                        }
                        else
                        {
                            if (lADTSExpiry.Visible)
                                lADTSExpiry.Visible = false;
                            if (lADTExpiry.Visible)
                                lADTExpiry.Visible = false;
                        }
                        // This colour check runs whether or not the labels are visible. An expiry
                        // that is already past, or less than one month from now, turns the
                        // background red.
                        if (DataSource.Branches[iBranch].Fridges[iFridge].TempStick.Expiry < DateTime.Now.AddMonths(1))
                            lADTSExpiry.BackColor = Color.Red;
                        else
                            lADTSExpiry.BackColor = Color.FromArgb(201, 222, 240);

                        // The battery indicator's visibility and empty/full scale come from the
                        // options, and its value comes from the TempStick. When there is no
                        // TempStick, only Value is reset and Visible keeps its previous state.
                        BatteryStatus.Visible = optionsData.batteryCheck;
                        BatteryStatus.EmptyValue = optionsData.batteryCheckEmpty;
                        BatteryStatus.FullValue = optionsData.batteryCheckFull;
                        BatteryStatus.Value = DataSource.Branches[iBranch].Fridges[iFridge].TempStick.batteryValue;
                    }
                    else
                    {
                        lDatalogger.Text = "";
                        lADTSExpiry.Text = "";
                        lADTSExpiry.BackColor = Color.FromArgb(201, 222, 240);
                        BatteryStatus.Value = Double.NaN;
                    }
                    // The "##0.00" format always gives two decimals and at least one integer
                    // digit, so 4.567 becomes "4.57" and 0.5 becomes "0.50". A NaN result shows
                    // "--.--" instead.
                    if (!Double.IsNaN(Analysis.MKT))
                        lMKT.Text = Analysis.MKT.ToString("##0.00");
                    else
                        lMKT.Text = "--.--";
                    if (!Double.IsNaN(Analysis.Max.Value))
                        lMax.Text = Analysis.Max.Value.ToString("##0.00");
                    else
                        lMax.Text = "--.--";
                    if (!Double.IsNaN(Analysis.Min.Value))
                        lMin.Text = Analysis.Min.Value.ToString("##0.00");
                    else
                        lMin.Text = "--.--";
                    if (!Double.IsNaN(Analysis.HMax.Value2))
                        lHMax.Text = Analysis.HMax.Value2.ToString("##0.00");
                    else
                        lHMax.Text = "--.--";
                    if (!Double.IsNaN(Analysis.HMin.Value2))
                        lHMin.Text = Analysis.HMin.Value2.ToString("##0.00");
                    else
                        lHMin.Text = "--.--";
                    // The profile limit and activation label pairs are shown only for fridges that
                    // measure temperature. Their values are still written below from Analysis.P
                    // either way.
                    if (DataSource.Branches[iBranch].Fridges[iFridge].Temperature)
                    {
                        lADPMaxA.Visible = true;
                        lADPVMaxA.Visible = true;
                        lADPMax.Visible = true;
                        lADPVMax.Visible = true;
                        lADPMin.Visible = true;
                        lADPVMin.Visible = true;
                        lADPMinA.Visible = true;
                        lADPVMinA.Visible = true;
                        lADPAct.Visible = true;
                        lADPVAct.Visible = true;
                    }
                    else
                    {
                        lADPMaxA.Visible = false;
                        lADPVMaxA.Visible = false;
                        lADPMax.Visible = false;
                        lADPVMax.Visible = false;
                        lADPMin.Visible = false;
                        lADPVMin.Visible = false;
                        lADPMinA.Visible = false;
                        lADPVMinA.Visible = false;
                        lADPAct.Visible = false;
                        lADPVAct.Visible = false;
                    }
                    lADPVMaxA.Text = Analysis.P.AbsoluteMax.ToString("##0.00");
                    lADPVMax.Text = Analysis.P.Max.ToString("##0.00");
                    lADPVMin.Text = Analysis.P.Min.ToString("##0.00");
                    lADPVMinA.Text = Analysis.P.AbsoluteMin.ToString("##0.00");
                    if (DataSource.Branches[iBranch].Fridges[iFridge].Humidity)
                    {
                        lADPHMax.Visible = true;
                        lADPVHMax.Visible = true;
                        lADPHMin.Visible = true;
                        lADPVHMin.Visible = true;
                    }
                    else
                    {
                        lADPHMax.Visible = false;
                        lADPVHMax.Visible = false;
                        lADPHMin.Visible = false;
                        lADPVHMin.Visible = false;
                    }
                    lADPVHMax.Text = Analysis.P.HMax.ToString("##0.00");
                    lADPVHMin.Text = Analysis.P.HMin.ToString("##0.00");
                    // Activation energy uses the default ToString, so unlike the other values it
                    // has no fixed number of decimals.
                    lADPVAct.Text = Analysis.P.ActivationEnergy.ToString();

                    // The summary captions and values follow the fridge's Temperature and Humidity
                    // flags, so a fridge that only measures humidity hides all temperature
                    // summaries.
                    lADSStatus.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Temperature;
                    lStatus.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Temperature;
                    lADSMKT.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Temperature;
                    lMKT.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Temperature;
                    lADSMax.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Temperature;
                    lMax.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Temperature;
                    lADSMin.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Temperature;
                    lMin.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Temperature;

                    lADSHStatus.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Humidity;
                    lHStatus.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Humidity;
                    lADSHMax.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Humidity;
                    lHMax.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Humidity;
                    lADSHMin.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Humidity;
                    lHMin.Visible = DataSource.Branches[iBranch].Fridges[iFridge].Humidity;
 
                    // Table, print and graph are enabled only when the analysis has at least one
                    // point.
                    if (Analysis.Points.Count != 0)
                    {
                        bADTable.Enabled = true;
                        bADPrint.Enabled = true;
                        bGraph.Enabled = true;
                    }
                    else
                    {
                        bADTable.Enabled = false;
                        bADPrint.Enabled = false;
                        bGraph.Enabled = false;
                    }

                    #endregion
                    return;
                }
            }
            finally
            {
                // Runs after the early returns as well, so the wait cursor never outlives this
                // method.
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Refills the profile combo from the newly selected fridge. It returns early unless both
        /// combos hold items of the expected types.
        /// </summary>
        void cbADSFridge_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((cbADSBranch.SelectedItem == null) || !(cbADSBranch.SelectedItem is Data.Branch))
                return;
            Data.Branch branch = (Data.Branch)cbADSBranch.SelectedItem;
            if (branch == null)
                return;
            if ((cbADSFridge.SelectedItem == null) || !(cbADSFridge.SelectedItem is Data.Fridge))
                return;
            Data.Fridge fridge = (Data.Fridge)cbADSFridge.SelectedItem;
            if (fridge == null)
                return;



            #region Fill Profiles
            // Cleared first so profiles from a previously selected fridge cannot stay in the
            // combo.
            cbADProfiles.Items.Clear();
            foreach (Data.Profile prof in fridge.Profiles)
                cbADProfiles.Items.Add(prof);
            #endregion

            // When the fridge has profiles, this handler itself does not call FillDataView; it
            // only selects the last profile, for example index 2 of three. With no profiles, it
            // calls FillDataView directly.
            if (cbADProfiles.Items.Count != 0)
            {
                cbADProfiles.SelectedIndex = cbADProfiles.Items.Count - 1;
            }
            else
            {
                FillDataView(false);
            }
        }
        /// <summary>
        /// A date change only leads to a redraw when the new value differs from
        /// ADLastBegin/ADLastEnd, as checked inside FillDataView.
        /// </summary>
        void dtpADFFrom_ValueChanged(object sender, EventArgs e)
        {
            FillDataView(false);            
        }

        void dtpADFTo_ValueChanged(object sender, EventArgs e)
        {
            FillDataView(false);
        }
 
        #region Secure Device
        /// <summary>
        /// Writes four status labels from SD: version numbers formatted in hexadecimal ("X", so 10
        /// shows as "A"), the clock converted to local time, and logRec / logTot. The fourth label
        /// is blanked. Nothing happens while SD is null.
        /// </summary>
        void SDRefresh()
        {
            if (SD == null)
                return;
            lSDL1.Text = "Ver." + SD.MajorVersion.ToString("X") + "." + SD.MinorVersion.ToString("X");
            lSDL2.Text = SD.Clock.ToLocalTime().ToShortDateString() + " " + SD.Clock.ToLocalTime().ToLongTimeString();
            lSDL3.Text = SD.logRec.ToString() + " / " + SD.logTot.ToString();
            lSDL4.Text = "";
        }
        /// <summary>
        /// Rebuilds lvLogs from SD.Logs, with BeginUpdate/EndUpdate suppressing repaints while the
        /// items are added. Each item's Tag keeps its LOG object.
        /// </summary>
        void SDLogRefresh()
        {
            if (SD == null)
                return;
            lvLogs.BeginUpdate();
            lvLogs.Items.Clear();
            foreach (LOG l in SD.Logs)
            {
    
                // UpdateDatalogger runs before the lookups, so DataSource already holds this
                // TempStick when FindFridge and FindBranch look for it.
                DataSource.UpdateDatalogger(l.TempStick);
                ListViewItem li = new ListViewItem(l.TempStick.Name);
                li.Tag = l;
                Data.Fridge fri = DataSource.FindFridge(l.TempStick);
                Data.Branch bra = DataSource.FindBranch(l.TempStick);
                // The location column reads "branch / fridge" only when both the fridge and the
                // branch are found; otherwise it stays empty.
                if ((bra != null) && (fri != null))
                    li.SubItems.Add(bra.ToString() + " / " + fri.ToString());
                else
                    li.SubItems.Add("");
                li.SubItems.Add(l.Start.ToShortDateString() + " " + l.Start.ToShortTimeString());
                li.SubItems.Add(l.Status);
                lvLogs.Items.Add(li);
            }
            lvLogs.EndUpdate();
        }
        /// <summary>
        /// Timer handler that works through four steps in order: the protection check, rotating the
        /// visual views, the once-a-minute process check, and, only on tab index 1, detecting and
        /// driving SD.
        /// </summary>
        void tSD_Tick(object sender, EventArgs e)
        {
            
            // Check Protection Key
            if (!Protection.Check())
            {
                // The timer is stopped before the modal message, so further ticks do not run this
                // handler while the message is open.
                tSD.Enabled = false;
                MessageBox.Show(locRM.GetString("strSecurityDongleNotFound"), locRM.GetString("strError"), MessageBoxButtons.OK,  MessageBoxIcon.Hand);
                Application.Exit();
                tSD.Enabled = true;
            }
            // Rotation only happens when the option is on and the view form exists, is visible and
            // has no menu open. It advances once ToggleVisualizationSeconds have passed since
            // lastVisualView.
            if (optionsData.CycleVisualizations && (visualViewForm != null) && visualViewForm.Visible && !visualViewForm.IsMenuOpen())
            {
                if ((DateTime.Now - lastVisualView).TotalSeconds > optionsData.ToggleVisualizationSeconds)
                {
                    // The first rotation switches the form to borderless and maximized, and later
                    // ticks leave that alone.
                    if (visualViewForm.FormBorderStyle != FormBorderStyle.None)
                    {
                        visualViewForm.FormBorderStyle = FormBorderStyle.None;
                        visualViewForm.WindowState = FormWindowState.Maximized;
                    }

                    // On the very first pass lastVisualView is MinValue, so only the timestamp is
                    // set and no view is advanced. After that, the index wraps: with 3 views,
                    // index 2 becomes (2+1)%3 = 0. If the current view is not in the list (-1),
                    // nothing changes.
                    if (lastVisualView != DateTime.MinValue)
                    {
                        int s = visualData.Views.IndexOf(visualViewForm.ucVisualView.visualView);
                        if (s != -1)
                        {
                            s = (s + 1) % visualData.Views.Count;
                            visualViewForm.ucVisualView.set(optionsData.DataSource, visualData.Views[s], DataSource.Branches, visualData, optionsData.ToggleUnitSeconds, null);
                        }
                    }

                    if (optionsData.CycleVisualizations)
                    {                        
                        // Brings the view form to the front after each rotation interval.
                        visualViewForm.Focus();
                        visualViewForm.Activate();
                    }
                    lastVisualView = DateTime.Now;
                }
            }
            
            // LastCheck is set before the check is tried, so even a failed launch waits another 60
            // seconds.
            if ((DateTime.Now - LastCheck).TotalSeconds > 60) // ogni minuto verifica se il programma z2f è in esecuzione
            {
                // avvia z2f
                LastCheck = DateTime.Now;
                if (cbZ2F.Checked)
                {
                    try {
                        
                        // Both process names are checked, and a launch happens only when neither
                        // is running. The executable is resolved against
                        // Environment.CurrentDirectory. Any exception from the lookup or launch is
                        // swallowed, so the timer keeps running.
                        Process[] processColl =Process.GetProcessesByName("z2f");
                        Process[] vshostProcessColl =Process.GetProcessesByName("z2f.vshost");
                        if ((processColl.Length == 0)  && (vshostProcessColl.Length==0))
                        {
                            ProcessStartInfo p = new ProcessStartInfo(Path.Combine(Environment.CurrentDirectory, "z2f.exe"));
                            p.WindowStyle =  ProcessWindowStyle.Minimized;
                            Process.Start(p);
                        }
                    }
                    catch (Exception)
                    {}
                }
            }

            // Everything below runs only while the tab at index 1 is selected.
            if (tcMain.SelectedIndex != 1)
                return;
            // While SD is null, the timer ticks every second, the "looking" label is shown, and
            // detection is tried on every tick. A detected type other than the three listed leaves
            // SD null for the next attempt.
            if (SD == null)
            {
                if (tSD.Interval != 1000)
                    tSD.Interval = 1000;
                // The panel visibility is only reassigned when it differs from the searching
                // state, so repeated ticks do not set the same values again.
                if (gbSD.Visible || !lLook4FLI.Visible)
                {
                    gbSD.Visible = false;
                    lLook4FLI.Visible = true;
                    bP2FLI.Visible = false;
                }
                // PSRaw starts at 12 and is replaced by the first element of ProtectionData when
                // that array exists. It is passed only to the FLI constructors.
                int PSRaw = 12;
                if (ProtectionData != null)
                    PSRaw = ProtectionData[0];
                switch (STORAGE_DEVICE.Detect())
                {
                    case STORAGE_DEVICE.DEVICE_TYPE.SRI:SD = new FLI(pbSD, locRM, PSRaw,"SRI");break;
                    case STORAGE_DEVICE.DEVICE_TYPE.FLI :SD = new FLI(pbSD, locRM, PSRaw);break;
                    case STORAGE_DEVICE.DEVICE_TYPE.TMS :SD = new TMS(pbSD, locRM);break;
                }
            }
            // SD.Process runs on the UI thread under a wait cursor, and the resulting Status then
            // drives the UI and the timer interval.
            if (SD != null)
            {
                this.Cursor = Cursors.WaitCursor;
                SD.Process();
                this.Cursor = Cursors.Default;
                switch (SD.Status)
                {
                    case STORAGE_DEVICE.STATUS.SEEKING:
                        if (tSD.Interval != 1000)
                            tSD.Interval = 1000;
                        if (gbSD.Visible || !lLook4FLI.Visible)
                        {
                            gbSD.Visible = false;
                            lLook4FLI.Visible = true;
                            bP2FLI.Visible = false;
                        }
                        break;
                    // The 100 ms interval and the blanked labels are applied only on the change
                    // into this state, which is detected through the panel's visibility.
                    case STORAGE_DEVICE.STATUS.CONNECTING:
                        if (!gbSD.Visible || lLook4FLI.Visible)
                        {
                            gbSD.Visible = true;
                            lLook4FLI.Visible = false;
                            lvLogs.Visible = false;
                            bFLIDownload.Visible = false;
                            bFLIAddProfile.Visible = false;
                            bFLISetClock.Visible = false;
                            lSDL1.Text = "";
                            lSDL2.Text = "";
                            lSDL3.Text = "";
                            lSDL4.Text = "";
                            tSD.Interval = 100;
                        }
                        break;
                    case STORAGE_DEVICE.STATUS.LOGDOWNLOAD:
                        // SDRefresh runs on every tick in this state, so the counters and clock
                        // update as they advance.
                        SDRefresh();
                        break;
                    case STORAGE_DEVICE.STATUS.KEEPALIVE:
                        // The interval drops to every 10 seconds. CONNECTING hides lvLogs, and
                        // here its visibility marks whether the list is already filled, so the
                        // list is rebuilt once per connection and not on every keep-alive tick.
                        if (tSD.Interval != 10000)
                            tSD.Interval = 10000;
                        if (!lvLogs.Visible)
                        {
                            SDLogRefresh();
                            lvLogs.Visible = true;
                            bFLIDownload.Visible = true;
                            bFLIAddProfile.Visible = true;
                            bFLISetClock.Visible = true;
                            bP2FLI.Visible = true;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// The confirmation appears only when SD exists and SyncClock returns true. SDRefresh runs
        /// either way, so the clock label shows whatever value SD reports after the attempt.
        /// </summary>
        void bFLISetClock_Click(object sender, EventArgs e)
        {
            if ((SD != null) && SD.SyncClock())
                MessageBox.Show(locRM.GetString("strDateTimeSet"));
            SDRefresh();
        }        
        #endregion 
    }
}
