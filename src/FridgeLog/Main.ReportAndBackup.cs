/*
 * Prints one analysis report per fridge and handles several other form actions: backing up and
 * restoring the data folder as a ZIP archive, deleting old readings, editing alarm records and
 * opening help. The first printed page is a summary page, drawn from the shared Analysis object,
 * with its header fields, a chart and the error list. Any further pages come from Table, which is
 * called with the index of the next point to print and returns the index of the point after the
 * last one it placed. PrintingPage, PrintingTotalPage and PrintTablePoint carry this state between
 * PrintPage calls, and the ZIP actions report each file through FZProcessFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using CultureInfo = System.Globalization.CultureInfo;
using TablePrinter;

namespace FridgeLog
{
    public partial class Main : Form
    {
        #region Printing

        /// <summary>
        /// Handles one page of the print job. Page 0 draws the summary and works out the total page
        /// count, and later pages continue the point table from PrintTablePoint. Every page ends
        /// with the footer.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // All layout is scaled from the printable bounds, so the report fills pages of any
            // size.
            Rectangle r = this.GetBounds(e);

            // PrintingPage is 0 only on the first call of a job, which is when the summary page is
            // drawn.
            if (this.PrintingPage == 0)
            {
                // prima pagina
                Font f = new Font("Arial", r.Height / 30, GraphicsUnit.Pixel);

                // Centred by taking the title's measured width from the page width and splitting
                // the rest evenly on both sides.
                g.DrawString(locRM.GetString("strReportTitle"), f, Brushes.Black, r.Left + (r.Width - g.MeasureString(locRM.GetString("strReportTitle"), f).Width) / 2f, r.Top);
                f.Dispose();

                f = new Font("Arial", r.Height / 80, GraphicsUnit.Pixel);

                // r.Height / 160 is integer division before it is stored as a float, so h is a
                // whole number of pixels. For 1000 px, h = 6 and the block starts at r.Height / 15
                // = 66, so row "h * 4f" falls at r.Top + 90.
                float h = r.Height / 160;

                // Labels for the left half of the header box, one every three h, at rows 1, 4, 7
                // and 10.
                g.DrawString(" " + optionsData.GroupLabel + " :", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 1f);
                g.DrawString(" " + optionsData.SensorLabel + " :", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 4f);
                g.DrawString(" " + locRM.GetString("strFromDate") + " :", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 7f);
                g.DrawString(" " + locRM.GetString("strTempStick") + " :", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 10f);

                // Labels for the right half of the header box start at the horizontal middle of
                // the page.
                g.DrawString(" " + locRM.GetString("strReference") + " :", f, Brushes.Black, (r.Left + r.Right) / 2, r.Top + r.Height / 15 + h * 1f);
                g.DrawString(" " + locRM.GetString("strDepart") + " :", f, Brushes.Black, (r.Left + r.Right) / 2, r.Top + r.Height / 15 + h * 4f);
                g.DrawString(" " + locRM.GetString("strToDate") + " :", f, Brushes.Black, (r.Left + r.Right) / 2, r.Top + r.Height / 15 + h * 7f);
                g.DrawString(" " + locRM.GetString("strExpiry") + " :", f, Brushes.Black, (r.Left + r.Right) / 2, r.Top + r.Height / 15 + h * 10f);

                // The lower block starts at row 16, after the header box, which ends at row 15.
                g.DrawString(" " + locRM.GetString("strProfile") + " :", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 16f);
                g.DrawString(" " + locRM.GetString("strStep") + " :", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 19f);
                // Temperature labels are drawn only when the fridge records temperature, and
                // humidity labels only when it records humidity. A fridge with neither gets only
                // profile and step.
                if (Analysis.F.Temperature)
                {
                    g.DrawString(" " + locRM.GetString("strTPAbsMax") + ":", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 22f);
                    g.DrawString(" " + locRM.GetString("strTMax") + ":", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 25f);
                    g.DrawString(" " + locRM.GetString("strTMin") + ":", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 28f);
                    g.DrawString(" " + locRM.GetString("strTPAbsMin") + ":", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 31f);
                    g.DrawString(" " + locRM.GetString("strPActivationEnergy") + " :", f, Brushes.Black, r.Left, r.Top + r.Height / 15 + h * 34f);
                }

                if (Analysis.F.Humidity)
                {
                    // Humidity limits sit one quarter of the way across, on the same rows (25 and
                    // 28) as the temperature max and min on the left.
                    g.DrawString(" " + locRM.GetString("strHPMax") + ":", f, Brushes.Black, r.Left + (r.Right - r.Left) / 4, r.Top + r.Height / 15 + h * 25f);
                    g.DrawString(" " + locRM.GetString("strHPMin") + ":", f, Brushes.Black, r.Left + (r.Right - r.Left) / 4, r.Top + r.Height / 15 + h * 28f);
                }

                if (Analysis.F.Temperature)
                {
                    g.DrawString(" " + locRM.GetString("strStatus") + ":", f, Brushes.Black, (r.Left + r.Right) / 2, r.Top + r.Height / 15 + h * 16f);
                    g.DrawString(" MKT :", f, Brushes.Black, (r.Left + r.Right) / 2, r.Top + r.Height / 15 + h * 22f);
                    g.DrawString(" " + locRM.GetString("strTMax") + ":", f, Brushes.Black, (r.Left + r.Right) / 2, r.Top + r.Height / 15 + h * 25f);
                    g.DrawString(" " + locRM.GetString("strTAverage") + ":", f, Brushes.Black, (r.Left + r.Right) / 2, r.Top + r.Height / 15 + h * 28f);
                    g.DrawString(" " + locRM.GetString("strTMin") + ":", f, Brushes.Black, (r.Left + r.Right) / 2, r.Top + r.Height / 15 + h * 31f);
                }

                if (Analysis.F.Humidity)
                {
                    g.DrawString(" " + locRM.GetString("strStatus") + ":", f, Brushes.Black, (r.Left + r.Right) / 2, r.Top + r.Height / 15 + h * 19f);
                    // Measured humidity figures go in the last quarter, starting at three quarters
                    // of the width.
                    g.DrawString(" " + locRM.GetString("strHMax") + ":", f, Brushes.Black, r.Left + 3 * ((r.Right - r.Left) / 4), r.Top + r.Height / 15 + h * 25f);
                    g.DrawString(" " + locRM.GetString("strHAverage") + ":", f, Brushes.Black, r.Left + 3 * ((r.Right - r.Left) / 4), r.Top + r.Height / 15 + h * 28f);
                    g.DrawString(" " + locRM.GetString("strHMin") + ":", f, Brushes.Black, r.Left + 3 * ((r.Right - r.Left) / 4), r.Top + r.Height / 15 + h * 31f);
                }

                f.Dispose();

                // Values use the same size in bold. Each one is right-aligned against the end of
                // its column by taking its measured width off that edge, plus a margin of r.Width
                // / 60.
                f = new Font("Arial", r.Height / 80, FontStyle.Bold, GraphicsUnit.Pixel);

                g.DrawString("" + Analysis.B, f, Brushes.Black, (r.Left + r.Right) / 2 - g.MeasureString("" + Analysis.B, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 1f);
                g.DrawString("" + Analysis.F, f, Brushes.Black, (r.Left + r.Right) / 2 - g.MeasureString("" + Analysis.F, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 4f);
                g.DrawString(Analysis.Begin.ToString(), f, Brushes.Black, (r.Left + r.Right) / 2 - g.MeasureString(Analysis.Begin.ToString(), f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 7f);
                // Both the temperature stick line and its expiry date are skipped when no stick is
                // set, which leaves only the labels on row 10.
                if (Analysis.F.TempStick != null) g.DrawString("" + Analysis.F.TempStick, f, Brushes.Black, (r.Left + r.Right) / 2 - g.MeasureString("" + Analysis.F.TempStick, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 10f);

                g.DrawString(Analysis.B.Reference, f, Brushes.Black, r.Right - g.MeasureString(Analysis.B.Reference, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 1f);
                g.DrawString(Analysis.F.Unit, f, Brushes.Black, r.Right - g.MeasureString(Analysis.F.Unit, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 4f);
                g.DrawString(Analysis.End.ToString(), f, Brushes.Black, r.Right - g.MeasureString(Analysis.End.ToString(), f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 7f);
                if (Analysis.F.TempStick != null) g.DrawString(Analysis.F.TempStick.Expiry.ToShortDateString(), f, Brushes.Black, r.Right - g.MeasureString(Analysis.F.TempStick.Expiry.ToShortDateString(), f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 10f);

                // Values in the lower block use twice the margin (2 * r.Width / 60). This keeps
                // them clear of the box border at r.Width / 2 - r.Width / 60.
                g.DrawString("" + Analysis.P, f, Brushes.Black, (r.Left + r.Right) / 2 - g.MeasureString("" + Analysis.P, f).Width - 2 * r.Width / 60, r.Top + r.Height / 15 + h * 16f);
                g.DrawString(Analysis.P.Rate.ToString(), f, Brushes.Black, r.Left + (r.Right - r.Left) / 4 - g.MeasureString(Analysis.P.Rate.ToString(), f).Width - 2 * r.Width / 60, r.Top + r.Height / 15 + h * 19f);


                if (Analysis.F.Temperature)
                {
                    // "##0.00" always gives two decimals and at least one integer digit; for
                    // example 4.5 prints as "4.50 °C".
                    string sT = Analysis.P.AbsoluteMax.ToString("##0.00") + " °C";
                    g.DrawString(sT, f, Brushes.Black, r.Left + (r.Right - r.Left) / 4 - g.MeasureString(sT, f).Width - 2 * r.Width / 60, r.Top + r.Height / 15 + h * 22f);

                    sT = Analysis.P.Max.ToString("##0.00") + " °C";
                    g.DrawString(sT, f, Brushes.Black, r.Left + (r.Right - r.Left) / 4 - g.MeasureString(sT, f).Width - 2 * r.Width / 60, r.Top + r.Height / 15 + h * 25f);

                    sT = Analysis.P.Min.ToString("##0.00") + " °C";
                    g.DrawString(sT, f, Brushes.Black, r.Left + (r.Right - r.Left) / 4 - g.MeasureString(sT, f).Width - 2 * r.Width / 60, r.Top + r.Height / 15 + h * 28f);

                    sT = Analysis.P.AbsoluteMin.ToString("##0.00") + " °C";
                    g.DrawString(sT, f, Brushes.Black, r.Left + (r.Right - r.Left) / 4 - g.MeasureString(sT, f).Width - 2 * r.Width / 60, r.Top + r.Height / 15 + h * 31f);
                    g.DrawString(Analysis.P.ActivationEnergy.ToString(), f, Brushes.Black, r.Left + (r.Right - r.Left) / 4 - g.MeasureString(Analysis.P.ActivationEnergy.ToString(), f).Width - 2 * r.Width / 60, r.Top + r.Height / 15 + h * 34f);
                }

                if (Analysis.F.Humidity)
                {
                    string sH = Analysis.P.HMax.ToString("##0.00") + " RH%";
                    g.DrawString(sH, f, Brushes.Black, (r.Left + r.Right) / 2 - g.MeasureString(sH, f).Width - 2 * r.Width / 60, r.Top + r.Height / 15 + h * 25f);

                    sH = Analysis.P.HMin.ToString("##0.00") + " RH%";
                    g.DrawString(sH, f, Brushes.Black, (r.Left + r.Right) / 2 - g.MeasureString(sH, f).Width - 2 * r.Width / 60, r.Top + r.Height / 15 + h * 28f);
                }

                if (Analysis.F.Temperature)
                {
                    // The status text is right-aligned to the right page edge, on row 16 next to
                    // the profile.
                    g.DrawString(Analysis.Status, f, Brushes.Black, r.Right - g.MeasureString(Analysis.Status, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 16f);

                    string sT = Analysis.MKT.ToString("##0.00") + " °C";
                    g.DrawString(sT, f, Brushes.Black, r.Left + 3 * ((r.Right - r.Left) / 4) - g.MeasureString(sT, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 22f);

                    // Max and Min are read through .Value, while HMax and HMin are read through
                    // .Value2 below.
                    sT = Analysis.Max.Value.ToString("##0.00") + " °C";
                    g.DrawString(sT, f, Brushes.Black, r.Left + 3 * ((r.Right - r.Left) / 4) - g.MeasureString(sT, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 25f);

                    sT = Analysis.Avg.ToString("##0.00") + " °C";
                    g.DrawString(sT, f, Brushes.Black, r.Left + 3 * ((r.Right - r.Left) / 4) - g.MeasureString(sT, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 28f);

                    sT = Analysis.Min.Value.ToString("##0.00") + " °C";
                    g.DrawString(sT, f, Brushes.Black, r.Left + 3 * ((r.Right - r.Left) / 4) - g.MeasureString(sT, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 31f);
                }

                if (Analysis.F.Humidity)
                {
                    g.DrawString(Analysis.HStatus, f, Brushes.Black, r.Right - g.MeasureString(Analysis.HStatus, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 19f);

                    string sH = Analysis.HMax.Value2.ToString("##0.00") + " RH%";
                    g.DrawString(sH, f, Brushes.Black, r.Right - g.MeasureString(sH, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 25f);

                    sH = Analysis.HAvg.ToString("##0.00") + " RH%";
                    g.DrawString(sH, f, Brushes.Black, r.Right - g.MeasureString(sH, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 28f);

                    sH = Analysis.HMin.Value2.ToString("##0.00") + " RH%";
                    g.DrawString(sH, f, Brushes.Black, r.Right - g.MeasureString(sH, f).Width - r.Width / 60, r.Top + r.Height / 15 + h * 31f);
                }

                f.Dispose();

                // Header box: from row 0 to row 14, full width, framing the four label rows.
                g.DrawRectangle(Pens.Black, new Rectangle(r.Left, r.Top + r.Height / 15, r.Width, (int)(h * 14)));
                // Left and right boxes of the lower block: rows 15 to 38 (h * 23 high). The left
                // one stops one margin short of the middle so the two boxes don't touch.
                g.DrawRectangle(Pens.Black, new Rectangle(r.Left, (int)(r.Top + r.Height / 15 + h * 15), r.Width / 2 - r.Width / 60, (int)(h * 23)));
                g.DrawRectangle(Pens.Black, new Rectangle((r.Left + r.Right) / 2, (int)(r.Top + r.Height / 15 + h * 15), r.Width / 2, (int)(h * 23)));


                // A new Graph form is created only to host a chart set up for the current profile.
                // A printer-friendly copy of that chart is then painted straight onto the page.
                Graph graph = new Graph(Analysis, locRM);
                SetupGraph(graph.cADGraph, Analysis.P);
                // The chart starts at row 40 and is r.Height / 2.5 tall. For a 1000 px page that
                // is 400 px, starting at r.Top + 66 + 240.
                CreatePrinterFriendlyChart(graph.cADGraph).Printing.PrintPaint(g, new Rectangle(r.Left, (int)(r.Top + r.Height / 15 + h * 40), r.Width, (int)(r.Height / 2.5)));

                // The error list is printed through delegates that supply each cell's text and
                // size. The number of rows is the list item count plus one, capped at 24, so the
                // table can't run past one page.
                TablePrinter.TablePrinter tp = new TablePrinter.TablePrinter(e,
                           new TablePrinter.GetItemDelegate(GetItemDelegate),
                           new TablePrinter.GetItemWidthDelegate(GetItemWidthDelegate),
                           new TablePrinter.GetItemHeightDelegate(GetItemHeightDelegate),
                           Math.Min(lvADErrors.Items.Count + 1, 24), lvADErrors.Columns.Count);

                // The table's top is placed two h below the chart's bottom. The casts repeat the
                // int truncation used when the chart rectangle was built, so the two line up.
                tp.Print(r.Left, (int)((int)(r.Top + r.Height / 15 + h * 40) + (int)(r.Height / 2.5) + h * 2));

                // Point table pages are printed only when the box is checked and there is data.
                // Otherwise the job ends after this page.
                if (cbPrintTable.Checked && Analysis.Points.Count > 0)
                {
                    // This loop walks through all points ahead of time, with Table's third
                    // argument true, only to count pages. It starts at 1 for the summary page and
                    // adds one per Table call until every point is consumed. The total is needed
                    // because each footer shows it.
                    int nextPoint = 0;
                    PrintingTotalPage = 1;

                    while (true)
                    {
                        nextPoint = Table(e, nextPoint, true);
                        PrintingTotalPage++;

                        if (nextPoint >= Analysis.Points.Count)
                            break;
                    }

                    // At least one table page follows, because the loop ran Table at least once.
                    e.HasMorePages = true;
                }
                else
                {
                    PrintingTotalPage = 1;
                    e.HasMorePages = false;
                }

                // Leaving PrintingPage at 1 sends the next call to the else branch.
                // PrintTablePoint restarts at 0 because the counting loop did not keep its
                // position.
                PrintingPage++;
                PrintTablePoint = 0;
            }
            else
            {
                // Prints as many points as fit, starting where the previous page stopped, and
                // saves where the next page should start.
                PrintTablePoint = Table(e, PrintTablePoint, false);

                if (PrintTablePoint < Analysis.Points.Count)
                    e.HasMorePages = true;
                else
                    e.HasMorePages = false;

                PrintingPage++;
            }

            // PrintingPage was already incremented, so the footer receives a page number counted
            // from 1.
            Footer(e, PrintingPage, PrintingTotalPage);
        }

        /// <summary>
        /// Opens the point table window for the current analysis, using the profile chosen in
        /// cbADProfiles. Does nothing when no analysis or fridge is loaded.
        /// </summary>
        private void bADTable_Click(object sender, EventArgs e)
        {
            if (Analysis == null || Analysis.F == null) return;

            Data.Profile p;

            // Default profile: the fridge's first profile, or the first global profile if the
            // fridge has none. In that case the loop below has nothing to match, and the global
            // default stays.
            if (Analysis.F.Profiles.Count == 0)
                p = DataSource.Profiles[0];
            else
                p = Analysis.F.Profiles[0];

            foreach (Data.Profile prof in Analysis.F.Profiles)
                if ("" + prof == cbADProfiles.Text)
                {
                    p = prof;
                    break;
                }

            Table t = new Table(Analysis, p, locRM, optionsData.GroupLabel, optionsData.SensorLabel);
            t.ShowDialog();
        }

        private void lvAlarm_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Assigning a new comparer for the clicked column makes the ListView sort again on
            // that column.
            this.lvAlarm.ListViewItemSorter = new ListViewItemComparer(e.Column);
        }

        private void cbADProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes the view for the newly chosen profile, passing false where the Refresh
            // button passes true.
            FillDataView(false);
        }

        #endregion Printing

        #region SD
        /// <summary>
        /// Lets the user pick the backup folder, starting from the folder already typed in.
        /// </summary>
        private void bBBrowse_Click(object sender, EventArgs e)
        {
            dlgFolderSelect.SelectedPath = tbBackup.Text;
            if (dlgFolderSelect.ShowDialog() == DialogResult.OK)
            {
                // Makes sure the stored path ends with a separator. bBackup_Click's check relies
                // on this: Path.GetDirectoryName of "X\Backup\" is "X\Backup" itself, not its
                // parent.
                if (!dlgFolderSelect.SelectedPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    tbBackup.Text = dlgFolderSelect.SelectedPath + Path.DirectorySeparatorChar;
                else
                    tbBackup.Text = dlgFolderSelect.SelectedPath;
            }
        }

        /// <summary>
        /// Lets the user pick the archive to restore, opening the dialog at the current file's
        /// folder.
        /// </summary>
        private void bRBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // Path.GetDirectoryName and GetFileName throw on text that isn't a valid path. In
                // that case the dialog simply opens with its previous settings.
                dlgFileSelect.InitialDirectory = Path.GetDirectoryName(tbRestore.Text);
                dlgFileSelect.FileName = Path.GetFileName(tbRestore.Text);
            }
            catch (Exception) { /* Ignored */ }
            if (dlgFileSelect.ShowDialog() == DialogResult.OK)
                tbRestore.Text = dlgFileSelect.FileName;
        }

        /// <summary>
        /// FastZip calls this for each file it adds or extracts. It shows the file's name in the
        /// label.
        /// </summary>
        private void FZProcessFile(object sender, ScanEventArgs e)
        {
            lBRProcess.Text = e.Name;
            // Update repaints the status group straight away, because the UI thread is busy inside
            // the ZIP call and the message loop isn't running.
            gbBRStatus.Update();

        }

        /// <summary>
        /// Zips the whole data folder (tbSDPath) into an archive in the backup folder. Invalid
        /// paths are flagged on the form instead of being raised.
        /// </summary>
        private void bBackup_Click(object sender, EventArgs e)
        {
            epError.Clear();
            lBRProcess.Text = "";
            pbBRProgress.Value = 0;

            // The source must be an existing folder. For the destination, only the parent folder
            // of the typed path is checked, which is the folder itself when the text ends with a
            // separator.
            if (tbSDPath.Text.Length == 0 || !Directory.Exists(tbSDPath.Text))
                epError.SetError(bBackup, locRM.GetString("strInvalidSource"));
            else if (tbBackup.Text.Length == 0 || !Directory.Exists(Path.GetDirectoryName(tbBackup.Text)))
                epError.SetError(tbBackup, locRM.GetString("strInvalidDestination"));
            else
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    FastZipEvents events = new FastZipEvents();
                    events.ProcessFile = new ProcessFileHandler(FZProcessFile);

                    FastZip fz = new FastZip(events);
                    // Setting to true, will create an explicit directory entry for every directory added
                    fz.CreateEmptyDirectories = true;

                    // Default name is "FridgeLog_" plus the current date as eight digits, year,
                    // month and day. A name in tbZIPName replaces it, and ".zip" is always
                    // appended.
                    string zipName = tbBackup.Text + Path.DirectorySeparatorChar + "FridgeLog_" + DateTime.Now.ToString("yyyyMMdd") + ".zip";

                    if (tbZIPName.Text.Length != 0)
                        zipName = tbBackup.Text + Path.DirectorySeparatorChar + tbZIPName.Text + ".zip";

                    // An existing archive with the same name, for example from an earlier backup
                    // the same day, is deleted so it is replaced rather than added to.
                    if (File.Exists(zipName))
                        File.Delete(zipName);

                    // Recurses into subfolders, with no file filter, so all files under the source
                    // go into the archive.
                    fz.CreateZip(zipName, tbSDPath.Text, true, null);
                }
                catch (Exception ex)
                {
                    // On failure the error is shown next to the button and the method returns
                    // early, so the success message is never shown.
                    Console.WriteLine("Exception during processing {0}", ex);
                    epError.SetError(bBackup, ex.Message);
                    this.Cursor = Cursors.Default;
                    return;
                }

                lBRProcess.Text = "";
                pbBRProgress.Value = 0;
                this.Cursor = Cursors.Default;

                MessageBox.Show(this, locRM.GetString("strBackupExecuted"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Replaces the whole contents of the data folder with the chosen archive and then closes
        /// the application. It asks for confirmation first.
        /// </summary>
        private void bRestore_Click(object sender, EventArgs e)
        {
            epError.Clear();
            lBRProcess.Text = "";
            pbBRProgress.Value = 0;

            // Both failed checks show the same "invalid source" message on the Restore button.
            if (tbSDPath.Text.Length == 0 || !Directory.Exists(tbSDPath.Text))
                epError.SetError(bRestore, locRM.GetString("strInvalidSource"));
            else if (tbRestore.Text.Length == 0 || !Directory.Exists(Path.GetDirectoryName(tbRestore.Text)))
                epError.SetError(bRestore, locRM.GetString("strInvalidSource"));
            else
            {
                if (MessageBox.Show(this, locRM.GetString("strRestoreMessage"), locRM.GetString("strWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;


                string zipFile = tbRestore.Text;
                // Keeps asking for a file until one that exists is chosen. Cancelling the dialog
                // at any point aborts the restore before anything is deleted.
                while (!File.Exists(zipFile))
                {
                    try
                    {
                        dlgFileSelect.InitialDirectory = Path.GetDirectoryName(zipFile);
                        dlgFileSelect.FileName = Path.GetFileName(zipFile);
                    }
                    catch (Exception) { /* Ignored */ }
                    if (dlgFileSelect.ShowDialog() != DialogResult.OK) return;
                    zipFile = dlgFileSelect.FileName;
                }

                this.Cursor = Cursors.WaitCursor;

                // Every subfolder and file under the data folder is removed before extraction. A
                // failure here is only written to the console, and the restore goes on over
                // whatever is left.
                try
                {
                    // cancello tutti i file
                    foreach (string d in Directory.GetDirectories(tbSDPath.Text))
                        Directory.Delete(d, true);
                    foreach (string f in Directory.GetFiles(tbSDPath.Text))
                        File.Delete(f);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                try
                {
                    FastZipEvents events = new FastZipEvents();
                    events.ProcessFile = new ProcessFileHandler(FZProcessFile);

                    FastZip fz = new FastZip(events);
                    fz.CreateEmptyDirectories = true;

                    // Extracts with no filters, overwriting without asking, and with the last
                    // argument true so entries keep the timestamps stored in the archive.
                    fz.ExtractZip(zipFile, tbSDPath.Text, FastZip.Overwrite.Always, null, null, null, true);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception during processing {0}", ex);
                    epError.SetError(bRestore, ex.Message);
                    this.Cursor = Cursors.Default;
                    return;
                }

                lBRProcess.Text = "";
                pbBRProgress.Value = 0;
                this.Cursor = Cursors.Default;

                // ProcessOnExit is cleared before the application exits, which happens only after
                // a successful restore.
                ProcessOnExit = false;

                MessageBox.Show(this, locRM.GetString("strRestoreExecuted"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The app exits after a restore instead of continuing with the state it had loaded
                // before.
                Application.Exit();
            }
        }

        /// <summary>
        /// Opens the help document named in the resources, resolved against the current working
        /// directory.
        /// </summary>
        private void bHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start it (missing file or no program to open it) shows the
                // strNoAcrobat message.
                ProcessStartInfo si = new ProcessStartInfo(System.IO.Path.Combine(Environment.CurrentDirectory, locRM.GetString("strHelp")));
                Process.Start(si);
            }
            catch (Exception)
            {
                MessageBox.Show(this, locRM.GetString("strNoAcrobat"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion SD

        #region Clean
        /// <summary>
        /// Deletes every fridge's readings older than a cut-off time and reports how many were
        /// removed.
        /// </summary>
        private void bClean_Click(object sender, EventArgs e)
        {
            // elimino le letture prima di...

            DateTime db = new DateTime(dtCBeforeDate.Value.Year, dtCBeforeDate.Value.Month, dtCBeforeDate.Value.Day,
                                       dtCBeforeTime.Value.Hour, dtCBeforeTime.Value.Minute, dtCBeforeTime.Value.Second);

            if (MessageBox.Show(locRM.GetString("strDeleteDataBefore") + " " + db, locRM.GetString("strRequest"), MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            long tot = 0;

            // The progress bar's maximum is the total number of fridges across all branches, and
            // it moves one step per fridge.
            int nfr = 0;
            foreach (Data.Branch br in DataSource.Branches)
                nfr += br.Fridges.Count;

            lBRProcess.Text = "";
            pbBRProgress.Maximum = nfr;
            pbBRProgress.Value = 0;

            foreach (Data.Branch br in DataSource.Branches)
            {
                foreach (Data.Fridge fr in br.Fridges)
                {
                    lBRProcess.Text = "" + fr;
                    pbBRProgress.Value = pbBRProgress.Value + 1;
                    // DoEvents lets the label and progress bar repaint between fridges while the
                    // loop keeps the UI thread busy.
                    Application.DoEvents();
                    // Clean returns the number of readings it removed. These add up into tot for
                    // the final message.
                    tot += DataSource.Clean(br, fr, db, true);
                }
                // Each branch is saved once, after all of its fridges have been cleaned.
                DataSource.SaveBranch(br);
            }

            lBRProcess.Text = "";
            pbBRProgress.Value = 0;

            MessageBox.Show(locRM.GetString("strDeleted") + " " + tot + " " + locRM.GetString("strReadings"), locRM.GetString("strInfo"), MessageBoxButtons.OK);
        }
        #endregion Clean

        #region Alarms

        /// <summary>
        /// Opens the selected alarm for editing and saves its branch if any editable field changed.
        /// </summary>
        private void lvADErrors_DoubleClick(object sender, EventArgs e)
        {
            // Only acts when exactly one row is selected. The row's Tag holds its Data.Error, and
            // a null Tag is ignored.
            if (lvADErrors.SelectedItems.Count != 1) return;

            Data.Error err = (Data.Error)lvADErrors.SelectedItems[0].Tag;

            if (err == null) return;

            // The description is shown in the dialog but never copied back. Only correction, note
            // and closed date are compared below and written.
            Error dlg = new Error();
            dlg.locRM = locRM;
            dlg.tbWhat.Text = err.Description;
            dlg.tbCorrection.Text = err.Correction;
            dlg.tbNote.Text = err.Note;
            dlg.lWhen.Text = err.When.ToString();
            dlg.dtClosed = err.Closed;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                bool changed = false;

                if (err.Correction != dlg.tbCorrection.Text)
                {
                    err.Correction = dlg.tbCorrection.Text;
                    changed = true;
                }

                if (err.Note != dlg.tbNote.Text)
                {
                    err.Note = dlg.tbNote.Text;
                    changed = true;
                }

                if (err.Closed != dlg.dtClosed)
                {
                    err.Closed = dlg.dtClosed;
                    changed = true;
                }

                // Saving needs a branch selected in cbADSBranch. Without one, the changes stay in
                // memory on the error object and are not written.
                if (changed && cbADSBranch.SelectedItem != null
                    && cbADSBranch.SelectedItem is Data.Branch)
                {
                    Data.Branch br = (Data.Branch)cbADSBranch.SelectedItem;
                    if (br == null) return;

                    DataSource.SaveBranch(br);

                    // Reloads the view so the list shows the edited values.
                    FillDataView(true);
                }
            }
        }
        #endregion Alarms

        #region AnalysisData

        /// <summary>
        /// Moves the end date forward to now if it is earlier, so the refresh includes the newest
        /// readings, and then reloads the view.
        /// </summary>
        private void bADRefresh_Click(object sender, EventArgs e)
        {
            if (dtpADFTo.Value < DateTime.Now)
                dtpADFTo.Value = DateTime.Now;

            this.FillDataView(true);
        }

        #endregion AnalysisData

        #region Branch
        /// <summary>
        /// Prints one report per fridge of the selected group, over a date range the user confirms,
        /// skipping fridges with no points in that range.
        /// </summary>
        private void bBranchPrint_Click(object sender, EventArgs e)
        {
            // utility per stampa di tutti i rapporti di un depart

            if (!printDocument.PrinterSettings.IsValid)
            {
                epError.SetError(bBranchPrint, locRM.GetString("strNoPrinter"));
                return;
            }

            epError.Clear();

            if (lvBranches.SelectedItems.Count != 1)
            {
                epError.SetError(bBranchPrint, locRM.GetString("strBranchSelect") + " " + optionsData.GroupLabel);
                return;
            }

            Data.Branch b = null;

            // The ListView row's Tag holds the branch name, and the branch is found by comparing
            // names.
            foreach (Data.Branch br in DataSource.Branches)
                if (br.Name == (string)lvBranches.SelectedItems[0].Tag)
                {
                    b = br;
                    break;
                }

            if (b == null)
            {
                epError.SetError(bBranchPrint, locRM.GetString("strBranchSelect") + " " + optionsData.GroupLabel);
                return;
            }

            // Selecting the branch and loading its fridges lets each fridge below be selected in
            // cbADSFridge by reference.
            cbADSBranch.SelectedItem = b;
            // The fridge box must hold the same objects as b.Fridges (FillDataView reloads them).
            FillCBFridges(b);

            string Dep = b.ToString();

            // The default range is the last 30 days. It uses tbBPD instead when that holds a valid
            // integer, and anything else keeps 30.
            int nd = 30;

            try
            {
                nd = Convert.ToInt32(tbBPD.Text);
            }
            catch (Exception) { /* Ignored */ }

            // chiedo il range da stampare
            SelectDataRange sdr = new SelectDataRange();
            sdr.dtFrom.Value = DateTime.Now.AddDays(-nd);
            sdr.dtTo.Value = DateTime.Now;

            if (sdr.ShowDialog() != DialogResult.OK) return;

            // The chosen range is copied into the analysis filters that FillDataView reads.
            dtpADFFrom.Value = sdr.dtFrom.Value;
            dtpADFTo.Value = sdr.dtTo.Value;

            // A copy of the fridge list is looped over, so the loop does not depend on b.Fridges
            // while FillDataView runs for each fridge.
            List<Data.Fridge> frlist = new List<Data.Fridge>();
            foreach (Data.Fridge fr in b.Fridges)
                frlist.Add(fr);

            foreach (Data.Fridge fr in frlist)
            {
                cbADSFridge.SelectedItem = fr;
                string Frg = fr.ToString();

                // Rebuilds Analysis for this fridge and range, and the print check below reads its
                // point count.
                FillDataView(true);

                if (Analysis.Points.Count > 0)
                {
                    printDocument.OriginAtMargins = false;
                    printDocument.DocumentName = Dep + " - " + Frg;
                    // Each fridge is a separate print job named after group and fridge. Each job
                    // starts again from printDocument_BeginPrint, so every report begins with its
                    // summary page.
                    printDocument.Print();
                }
            }

        }
        #endregion Branch
        /// <summary>
        /// Runs once at the start of every print job, before its first PrintPage call.
        /// </summary>
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            ResetPrint();
        }
    }
}
