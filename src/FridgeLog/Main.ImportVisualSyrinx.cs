/*
 * Handles several actions of the Main form: bulk-adding fridges to the selected branch from a CSV
 * file, opening and placing the visual view window and sending its sensor view requests to the
 * data tab, packing each fridge's stored data, and keeping the Syrinx and status-image settings in
 * step with the options. The handlers share the DataSource, optionsData and visualData objects,
 * and most setting changes are saved at once through optionsData.Save or visualData.Save. The
 * visual view form is created on the first view request and reused afterwards, so the hide, sensor
 * and show handlers rely on that first request having happened. On entry, the Syrinx tab records
 * the device count so that the configurator's result can tell whether the options file must be
 * rewritten.
 */
#define NOSPLASH
#define TAKEREAD
#define DETAILED

using System;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;
using Storage;
using System.Drawing;
using System.Text;
using FridgeLog.Visualizer;

namespace FridgeLog
{
    public partial class Main : Form
    {
        // bAutoAdd : Nuovo Fridge usando il file CSV

        #region Auto Add Nuovo Fridge using CSV File
        private void bAutoAdd_Click(object sender, EventArgs e)
        {
            // Clear any earlier error icon first, so a stale message does not stay after a valid
            // retry.
            epError.Clear();
            // Exactly one branch row must be selected, because the import targets a single branch.
            if (lvBranches.SelectedItems.Count != 1)
            {
                epError.SetError(bBAutoAdd, locRM.GetString("strBranchSelect") + " " + optionsData.GroupLabel);
                return;
            }
            Data.Branch my_branch = null;
            // The row's Tag holds the branch name, and the first branch with that name is used.
            foreach (Data.Branch branch in DataSource.Branches)
                if (branch.Name == (string)lvBranches.SelectedItems[0].Tag)
                {
                    my_branch = branch;
                    break;
                }
            // The Tag can name a branch that DataSource no longer holds; that case gets the same
            // error as having no selection.
            if (my_branch == null)
            {
                epError.SetError(bBAutoAdd, locRM.GetString("strBranchSelect") + " " + optionsData.GroupLabel);
                return;
            }
            try
            {
                OpenFileDialog dlgFileOpen = new OpenFileDialog();
                dlgFileOpen.CheckFileExists = true;
                dlgFileOpen.CheckPathExists = true;
                dlgFileOpen.InitialDirectory = Directory.GetCurrentDirectory();
                if (dlgFileOpen.ShowDialog() == DialogResult.OK)
                {
                    using (StreamReader sr = new StreamReader(dlgFileOpen.FileName, Encoding.Default))
                    {
                        string line;
                        StringBuilder log = new StringBuilder();
                        int index = 0;
                        int done = 0;
                        // Each pass reads one line, and index counts every line read, blank ones
                        // included.
                        while ((line = sr.ReadLine()) != null)
                        {
                            // Index 0 is the header line and is skipped, as are empty lines.
                            if ((index != 0) && (0 != line.Length))
                            {
                                try
                                {
                                    // Extract the [ "profilo","SerialNumber, "Scadenza","Nome Reparto","unità" ] from CSV line
                                    string[] fridge_elements = line.Split(',');

                                    // Columns are taken by position after splitting on every
                                    // comma: 1 serial, 2 expiry, 3 profile, 4 unit, 5 name, with
                                    // double quotes removed. A line with fewer than six fields
                                    // throws, and the catch below logs it as an error line.
                                    string prof = fridge_elements[3].Replace("\"", "");
                                    string label = fridge_elements[5].Replace("\"", "");
                                    string unit = fridge_elements[4].Replace("\"", "");
                                    string ser = fridge_elements[1].Replace("\"", "");
                                    string data = fridge_elements[2].Replace("\"", "");

                                    // The expiry date is read by fixed position: characters 0-1
                                    // are the day, 3-4 the month and 6-9 the year, so a
                                    // ten-character dd/MM/yyyy text fits. A non-numeric part or an
                                    // impossible date throws and is logged.
                                    int dd = Convert.ToInt32(data.Substring(0, 2));
                                    int MM = Convert.ToInt32(data.Substring(3, 2));
                                    int YY = Convert.ToInt32(data.Substring(6, 4));

                                    DateTime scad = new DateTime(YY, MM, dd);

                                    // Each failed check below adds one log line and skips the row,
                                    // so the import goes on with the next line.
                                    if (label.Length != 0)
                                    {
                                        if (0 != unit.Length)
                                        {
                                            // The name must be usable as a folder name, because
                                            // packing later builds each fridge's directory path
                                            // from it.
                                            if (-1 == label.IndexOfAny(Path.GetInvalidFileNameChars()) &&
                                                -1 == label.IndexOfAny(Path.GetInvalidPathChars()))
                                            {
                                                // Fridge Not Exist
                                                if (null == my_branch.FindFridge(label))
                                                {
                                                    // A fridge is created only when the branch has no
                                                    // fridge with the same name, so running the same
                                                    // file twice adds nothing the second time.
                                                    Data.Profile profilo;
                                                    Data.Fridge my_fridge = new Data.Fridge
                                                    {
                                                        Name = label, Unit = unit
                                                    };

                                                    // The serial is split into seven two-character
                                                    // groups joined by dashes. For example,
                                                    // 0A1B2C3D4E5F60 becomes 0A-1B-2C-3D-4E-5F-60. A
                                                    // serial shorter than 14 characters throws and is
                                                    // logged.
                                                    my_fridge.TempStick = new Data.Datalogger
                                                    {
                                                        Name = ser.Substring(0, 2) + "-" + ser.Substring(2, 2) + "-" + ser.Substring(4, 2) + "-" + ser.Substring(6, 2) + "-" + ser.Substring(8, 2) + "-" + ser.Substring(10, 2) + "-" + ser.Substring(12, 2),
                                                        Expiry = scad
                                                    };
                                                    // The profile is looked up by name in the global
                                                    // list. The fridge is added to the branch only when
                                                    // the profile is found, and it gets a new Profile
                                                    // built from the one found.
                                                    profilo = DataSource.FindProfile(prof);
                                                    if (null != profilo)
                                                    {
                                                        my_fridge.Profiles.Add(new Data.Profile(profilo));
                                                        my_branch.Fridges.Add(my_fridge);
                                                        done++;
                                                    }
                                                    else
                                                        log.AppendLine("Manca Profilo :" + label);
                                                }
                                                else
                                                    log.AppendLine("Duplicato :" + label);
                                            }
                                            else
                                                log.AppendLine("Reparto :" + label);
                                        }
                                        else
                                            log.AppendLine("Nome Non Valido :" + label);
                                    }
                                    else
                                        log.AppendLine("Riga :" + index.ToString());
                                }
                                catch (Exception)
                                {
                                    log.AppendLine("Errore :" + line);
                                }
                            }
                            // The counter moves forward after the header and after skipped lines
                            // too, so the row number in the log counts from the file's first line
                            // as zero.
                            index++;
                            Console.WriteLine(line);
                        }
                        // The branch is saved and the list refreshed once after the whole file,
                        // even when no fridge was added.
                        DataSource.SaveBranch(my_branch);
                        FillLVFridges(my_branch);


                        // Rejected rows are shown first, then the count of added fridges.
                        if (log.Length != 0)
                            MessageBox.Show(log.ToString(), "!!! NON AGGIUNTI !!!");
                        MessageBox.Show("AGGIUNTI " + done.ToString() + " FRIGO", "FRIGO AGGIUNTI");
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers the dialog, opening the file, saving and refreshing,
                // while per-row errors are caught inside the loop.
                Console.WriteLine("The file could not be read:");
                Console.WriteLine(ex.Message);
                MessageBox.Show(ex.Message, locRM.GetString("strError"));
            }
        }
        #endregion

        #region Visual View
        /// <summary>
        /// Shows the requested view in one shared window, creating it and wiring its events only
        /// the first time.
        /// </summary>
        private void VisualDataViewer_ViewRequest(object sender, Visualizer.ViewRequestArgs e)
        {
            if (this.visualViewForm == null)
            {
                // The window is built with the delay minutes from the options, and the View button
                // becomes visible so the window can be shown again later.
                visualViewForm = new Visualizer.VisualViewForm(this.optionsData.DelayMinutes);
                visualViewForm.ucVisualView.SensorViewRequest += new FridgeLog.Visualizer.ucVisualView.SensorViewRequestHandler(VisualView_SensorViewRequest);
                visualViewForm.HideCloseRequest += new FridgeLog.Visualizer.VisualViewForm.HideCloseRequestHandler(visualViewForm_HideCloseRequest);
                bADView.Visible = true;
            }
            // The status images are passed in the order None, Good, Warning, Alarm, taken from the
            // buttons that the status-image handler updates.
            System.Drawing.Image[] statusImage = new System.Drawing.Image[] { bVVStatusNone.BackgroundImage,
                                                                              bVVStatusGood.BackgroundImage,
                                                                              bVVStatusWarning.BackgroundImage,
                                                                              bVVStatusAlarm.BackgroundImage };

            // The view, branches and visual data are reloaded on every request, so one window
            // shows whichever view was asked for last.
            visualViewForm.ucVisualView.set(this.optionsData.DataSource, e.visualView, this.DataSource.Branches, this.visualData,this.optionsData.ToggleUnitSeconds,statusImage);
            // Holding Shift ignores the stored placement and opens the window maximized.
            if (Control.ModifierKeys == Keys.Shift)
            {
                visualViewForm.Size = new System.Drawing.Size(400, 400);
                visualViewForm.Location = new System.Drawing.Point(0, 0);
                visualViewForm.StartPosition = FormStartPosition.CenterParent;
                visualViewForm.WindowState = FormWindowState.Maximized;
            }
            else
            {
                // A stored placement is used when either its location or its size is set;
                // otherwise the window opens maximized.
                if (!e.visualView.Location.IsEmpty || !e.visualView.Size.IsEmpty)
                {
                    visualViewForm.Size = e.visualView.Size;
                    visualViewForm.Location = e.visualView.Location;
                    visualViewForm.StartPosition = FormStartPosition.Manual;
                    visualViewForm.WindowState = FormWindowState.Normal;
                }
                else
                {
                    visualViewForm.StartPosition = FormStartPosition.CenterParent;
                    visualViewForm.WindowState = FormWindowState.Maximized;
                }
            }
            visualViewForm.Show();

        }

        /// <summary>
        /// When the view window is hidden or closed, its current size and position are written back
        /// to the matching view.
        /// </summary>
        private void visualViewForm_HideCloseRequest(object sender)
        {
            // The view is matched by reference, so a view replaced in visualData.Views is not
            // found and nothing is saved.
            int index = -1;
            for (int i = 0; i < visualData.Views.Count; i++)
                if (((FridgeLog.Visualizer.VisualViewForm)sender).ucVisualView.visualView ==visualData.Views[i])
                {
                    index = i;
                    break;
                }
            if (index == -1)
                return;
            // The file is written only when the size or position changed.
            if ((visualData.Views[index].Size != visualViewForm.Size) || (visualData.Views[index].Location != visualViewForm.Location))
            {

                visualData.Views[index].Size = visualViewForm.Size;
                visualData.Views[index].Location = visualViewForm.Location;
                // The views are saved under the VisualData folder of the data source.
                string path = Path.Combine(optionsData.DataSource, "VisualData");
                visualData.Save(path);
            }
        }

        /// <summary>
        /// Hides the view window and opens the data tab on the sensor's branch and fridge, both
        /// matched by name.
        /// </summary>
        private void VisualView_SensorViewRequest(object sender, Visualizer.SensorViewRequestArgs e)
        {
            visualViewForm.Hide();
            // The tab switches before the lookups, so a branch or fridge that is not found leaves
            // the data tab open with its earlier selection.
            tcMain.SelectedTab = m_tabs[2];
            Data.Branch Branch = null;
            foreach (Data.Branch branch in DataSource.Branches)
                if (branch.Name == e.visualSensor.Branch)
                {
                    Branch = branch;
                    break;
                }
            if (Branch == null) return;
            cbADSBranch.SelectedItem = Branch;
            // The fridge combo is refilled for the chosen branch before the fridge is selected
            // from it.
            FillCBFridges(Branch);
            Data.Fridge Fridge = null;
            foreach (Data.Fridge fridge in Branch.Fridges)
                if (fridge.Name == e.visualSensor.Fridge)
                {
                    Fridge = fridge;
                    break;
                }
            if (Fridge == null) return;
            cbADSFridge.SelectedItem = Fridge;
            // The data view is filled only after both combos hold the sensor's branch and fridge.
            FillDataView(false);
        }

        /// <summary>
        /// Shows the existing view window again; before the first view request there is none, so
        /// nothing happens.
        /// </summary>
        private void bADView_Click(object sender, EventArgs e)
        {
            if (visualViewForm == null) return;
            visualViewForm.Show();
        }

        #endregion

        #region CBZ2F_EventHandler
        /// <summary>
        /// Packs the store of every fridge in every branch and copies the collected log to the
        /// clipboard.
        /// </summary>
        private void bPackData_Click(object sender, EventArgs e)
        {
            StringBuilder dbg = new StringBuilder();
            string s = "Packing data";
            dbg.AppendLine(s);
            Console.WriteLine(s);
            foreach (Data.Branch branch in DataSource.Branches)
            {
                s = "\tBranch " + branch.Name;
                dbg.AppendLine(s);
                Console.WriteLine(s);
                foreach (Data.Fridge fridge in branch.Fridges)
                {
                    s = "\t\tFridge " + fridge.Name;
                    dbg.AppendLine(s);
                    Console.WriteLine(s);
                    // Each fridge's store lives in Root/branches/<branch name>/fridges/<fridge
                    // name>.
                    string dir = Path.Combine(Path.Combine(Path.Combine(Path.Combine(DataSource.Root,"branches"), branch.Name),"fridges"), fridge.Name);
                    STORE store = new STORE(dir);
                    // Pack appends its own lines to the same log, after the branch and fridge
                    // headings.
                    store.Pack(dbg);
                }
            }
            // No exception is caught here, so a failing store stops the loop before the clipboard
            // is set.
            Clipboard.SetText(dbg.ToString());
            MessageBox.Show("Data Packed");
        }
        /// <summary>
        /// The Z2F and Syrinx boxes are mutually exclusive, though both may be unchecked.
        /// Unchecking the other box fires its handler, which does nothing because that box is then
        /// unchecked.
        /// </summary>
        private void cbZ2F_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbZ2F.Checked)
                cbSyrinx.Checked =false;
        }
        private void cbSyrinx_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbSyrinx.Checked)
                cbZ2F.Checked = false;
        }
        #endregion

        #region UcSyrinxConfigurator_EventHandler
        /// <summary>
        /// The exchange folder is saved when the user leaves the tab, and only if it changed.
        /// </summary>
        private void tpSyrinx_Leave(object sender, EventArgs e)
        {
            string path = ucSyrinxConfigurator1.getExchangeFolder();
            if (!path.Equals(optionsData.SyrinxPath))
            {
                optionsData.SyrinxPath = path;
                optionsData.Save(commonApplicationData.ToString());
            }
        }

        private void tpSyrinx_Enter(object sender, EventArgs e)
        {
            // The device count is kept so the result handler can tell whether devices were added
            // or removed.
            SyrinxCount = optionsData.SyrinxIP.Count;
            // Empty group or sensor labels are replaced with Group and Sensor before they are
            // passed to the configurator.
            ucSyrinxConfigurator1.set(optionsData.DataSource,
                                      Syrinx.ucSyrinxConfigurator.EXCHANGE_MODE.FTP,
                                      null,
                                      optionsData.SyrinxFTPLogin,
                                      optionsData.SyrinxFTPPassword,
                                      optionsData.SyrinxPath,
                                      optionsData.GroupLabel.Equals(String.Empty) ? "Group" : optionsData.GroupLabel,
                                      optionsData.SensorLabel.Equals(String.Empty) ? "Sensor" : optionsData.SensorLabel,
                                      DataSource.Branches,
                                      DataSource.Profiles,
                                      optionsData.SyrinxIP);
        }


        private void ucSyrinxConfigurator1_ResultEvent(object sender, Syrinx.ucSyrinxConfigurator.ResultArgs e)
        {
            // The configurator is loaded again from the current options and data, with the same
            // arguments as on tab entry, whatever the result.
            ucSyrinxConfigurator1.set(optionsData.DataSource,
                                      Syrinx.ucSyrinxConfigurator.EXCHANGE_MODE.FTP,
                                      null,
                                      optionsData.SyrinxFTPLogin,
                                      optionsData.SyrinxFTPPassword,
                                      optionsData.SyrinxPath,
                                      optionsData.GroupLabel.Equals(String.Empty) ? "Group" : optionsData.GroupLabel,
                                      optionsData.SensorLabel.Equals(String.Empty) ? "Sensor" : optionsData.SensorLabel,
                                      DataSource.Branches,
                                      DataSource.Profiles,
                                      optionsData.SyrinxIP);

            if (e.Result == DialogResult.OK)
            {
                // Options are written only when the number of devices changed; data is saved on
                // OK, and a failed save is shown.
                if (optionsData.SyrinxIP.Count != SyrinxCount)
                    optionsData.Save(commonApplicationData.ToString());
                // A failed data save is shown in a message box instead of being thrown.
                try
                {
                    DataSource.Save();
                } catch (Exception ex) { MessageBox.Show(ex.Message, locRM.GetString("strError")); }
            }
        }

        /// <summary>
        /// A new data source chosen in the configurator updates the path text box and the options,
        /// which are saved only if the path differs.
        /// </summary>
        private void ucSyrinxConfigurator1_DatasourceEvent(object sender, Syrinx.ucSyrinxConfigurator.DatasourceArgs e)
        {
            if (!e.Datasource.Equals(tbSDPath.Text))
            {
                tbSDPath.Text = e.Datasource;
                optionsData.DataSource = tbSDPath.Text;
                optionsData.Save(commonApplicationData.ToString());
            }
        }

        /// <summary>
        /// The FTP login and password are written to the options file only when either one differs
        /// from the stored value.
        /// </summary>
        private void ucSyrinxConfigurator1_FTPCredentialEvent(object sender, Syrinx.ucSyrinxConfigurator.FTPCredentialArgs e)
        {
            if (!e.Login.Equals(optionsData.SyrinxFTPLogin) || !e.Password.Equals(optionsData.SyrinxFTPPassword))
            {
                optionsData.SyrinxFTPLogin = e.Login;
                optionsData.SyrinxFTPPassword = e.Password;
                optionsData.Save(commonApplicationData.ToString());
            }
        }

        #endregion

        #region Status Image
        /// <summary>
        /// Replaces one status icon, chosen by which of the four buttons was clicked, with a
        /// user-picked image file.
        /// </summary>
        private void bVVStatus_Click(object sender, EventArgs e)
        {
            string key = string.Empty;
            if (sender == bVVStatusNone)
                key = "None";
            if (sender == bVVStatusGood)
                key = "Good";
            if (sender == bVVStatusWarning)
                key = "Warning";
            if (sender == bVVStatusAlarm)
                key = "Alarm";
            // A sender that is none of the four status buttons is ignored.
            if (key.Equals(string.Empty))
                return;

            OpenFileDialog dlgFileOpen = new OpenFileDialog();
            dlgFileOpen.CheckFileExists = true;
            dlgFileOpen.CheckPathExists = true;
            dlgFileOpen.DefaultExt = "png";
            dlgFileOpen.Filter = "PNG Files (*.png)|*.png|JPEG Files (*.jpeg)|*.jpeg|JPG Files (*.jpg)|*.jpg";
            dlgFileOpen.FilterIndex = 0;
            dlgFileOpen.Multiselect = false;
            dlgFileOpen.RestoreDirectory = true;

            if (dlgFileOpen.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Image newImage = null;
                try
                {
                    // The image is loaded before anything is deleted, so an unreadable file leaves
                    // the old icon in place. Any error after that is shown, the loaded image is
                    // released and the button keeps its old image.
                    newImage = System.Drawing.Image.FromFile(dlgFileOpen.FileName);
                    
                    string dirPath = Path.Combine(optionsData.DataSource, "VisualData");
                    // Every StatusKey file is deleted whatever its extension, so a PNG that
                    // replaces a JPG does not leave both files behind.
                    string[] deleteFile = Directory.GetFiles(dirPath, "Status" + key + ".*");
                    foreach (string s in deleteFile)
                        File.Delete(s);


                    // The copy keeps the source file's extension under the name Status plus the
                    // key.
                    string filename = Path.Combine(Path.Combine(optionsData.DataSource, "VisualData"), "Status" + key) + Path.GetExtension(dlgFileOpen.FileName);
                    File.Copy(dlgFileOpen.FileName, filename);

                    ((Button)sender).BackgroundImage = newImage;
                }
                catch (Exception ex)
                {
                    if (newImage != null) newImage.Dispose();
                    MessageBox.Show(ex.Message, locRM.GetString("strError"));
                }
            }

        }
        #endregion

        /// <summary>
        /// Disposes the designer components container before the base form cleanup, and only when
        /// called from Dispose rather than from a finalizer.
        /// </summary>
        protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
