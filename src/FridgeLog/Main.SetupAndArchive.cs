using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

using FridgeLog.Visualizer;


namespace FridgeLog
{
    /// <summary>
    /// Main form.
    /// </summary>
    public partial class Main : Form
    {
		/// <summary>
		/// Rebuilds the start-view combo from the titles of visualData.Views in list order, then
		/// selects the first title equal to the stored start view. If no title matches, the freshly
		/// cleared combo keeps no selection. An exception stops the work and leaves the combo
		/// holding the items added so far.
		/// </summary>
		private void StartViewSetup() {
			if (null != visualData && null != visualData.Views) {
				try {
					this.cbVisualDataView.Items.Clear();

					foreach(VisualView vv in visualData.Views)
						cbVisualDataView.Items.Add(vv.Title);

					// Entries are compared as strings against optionsData.VisualDataViewStart, so
					// a renamed view no longer matches and nothing is selected.
					for (int i = 0; i < cbVisualDataView.Items.Count; i++) {
						string s = (string)this.cbVisualDataView.Items[i];
						if (s == this.optionsData.VisualDataViewStart) {
							cbVisualDataView.SelectedIndex = i;
							break;
						}
					}
				}
				catch (Exception) { }
			}
		}

        /// <summary>
        /// Load setup page's data.
        /// </summary>
        private void LoadSetup()
        {
            // Copies the stored options into the setup page's controls. SaveSetup is the reverse
            // step that validates these controls and writes them back.
            tbSDPath.Text = optionsData.DataSource;

            // A local data folder that does not exist is created at once. Network paths are
            // skipped here. A failure is only written to the console, and loading goes on.
            if (false == OptionsData.IsNetworkPath(tbSDPath.Text) && false == Directory.Exists(tbSDPath.Text))
            {
                try
                {
                    Directory.CreateDirectory(tbSDPath.Text);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }

            tbSAlarmDays.Text = optionsData.AlarmDays.ToString();
            tbSNoDataHours.Text = optionsData.NoDataAlarmHours.ToString();
            tbBPD.Text = optionsData.BranchPrintDays.ToString();
            tbAView.Text = optionsData.DataViewDays.ToString();
            tbZIPName.Text = optionsData.ZIPName;
            LastUserName = optionsData.LastUserName;
            cbZ2F.Checked = optionsData.Z2FEnabled;
            cbSyrinx.Checked = optionsData.SyrinxEnabled;
            cbPrintTable.Checked = optionsData.PrintTable;
            cbEnableAverage.Checked = optionsData.EnableAverage;
            cDownloadEnabled.Checked = optionsData.DownloadEnabled;
            cbProfileAddEnabled.Checked = optionsData.ProfileAddEnabled;
            cbShowListAlarmFridge.Checked = optionsData.ShowListAlarmFridge;
            cVisualDataViewerShow.Checked = optionsData.ShowVisualDataOnStart;
            nudReportOverscanTop.Value = optionsData.ReportOverscanTop;
            nudReportOverscanLeft.Value = optionsData.ReportOverscanLeft;
            nudReportOverscanBottom.Value = optionsData.ReportOverscanBottom;
            nudReportOverscanRight.Value = optionsData.ReportOverscanRight;
            tbGroupLabel.Text = optionsData.GroupLabel;
            tbSensorLabel.Text = optionsData.SensorLabel;
            cBatteryCheckEnabled.Checked = optionsData.batteryCheck;
            // Battery thresholds are shown with one decimal, so 3.25 appears as "3.3". Later,
            // SaveSetup parses the shown text back, so the rounded value is what gets stored.
            tbBatteryEmpty.Text = optionsData.batteryCheckEmpty.ToString("#0.0");
            tbBatteryFull.Text = optionsData.batteryCheckFull.ToString("#0.0");
            // NumericUpDown.Value throws when a stored value is outside the control's Minimum and
            // Maximum. The try keeps the control at its current value instead of stopping the
            // whole load.
            try
            {
                nudMaxDelayMinutes.Value = optionsData.DelayMinutes;
            }
            catch (Exception) { }
            try
            {
                nudToggleUnitIntervalSeconds.Value = optionsData.ToggleUnitSeconds;
            }
            catch (Exception) { }
            try
            {
                nudToggleVisualizationIntervalSeconds.Value = optionsData.ToggleVisualizationSeconds;
            }
            catch (Exception) { }
            cCycleVisualizations.Checked = optionsData.CycleVisualizations;
            // This runs after the checkbox values are set, so the start-view combo is filled from
            // the current visualData before the quit mode and paths are applied.
            StartViewSetup();
            // Values map to radio buttons as 1 = rAsk and 2 = rExecute. Any other number,
            // including 0, selects rNone. SaveSetup writes the same numbers back.
            switch (optionsData.QuitMode)
            {
                case 1:
                    rAsk.Checked = true;
                    break;

                case 2:
                    rExecute.Checked = true;
                    break;

                default:
                    rNone.Checked = true;
                    break;
            }
            tbQuitBatch.Text = optionsData.QuitBatch;
            tbBackup.Text = optionsData.BackupPath;
            // Unlike the data source, the backup folder has no network-path exclusion. Creation is
            // tried whenever Directory.Exists reports it missing, and errors only go to the
            // console.
            if ( false == Directory.Exists(tbBackup.Text))
            {
                try
                {
                    Directory.CreateDirectory(tbBackup.Text);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            tbRestore.Text = optionsData.RestorePath;
            // The stored language number is used directly as the combo index. SaveSetup stores 0
            // when no entry is selected.
            cbLanguage.SelectedIndex = optionsData.Language;
            if (optionsData.ZalnotecMode)
                bBAutoAdd.Visible = true;
			// Status button images are loaded only when ZalnoTec.PathExists.Check reports the data
			// source reachable with the given arguments. Otherwise the buttons keep their current
			// backgrounds.
			if (ZalnoTec.PathExists.Check(this.optionsData.DataSource, 20000, 60000)) {
				// visual data 'status' button images
				Button[] buttons = new[] { bVVStatusNone, bVVStatusGood, bVVStatusWarning, bVVStatusAlarm };
				foreach (var btn in buttons) {
					try {
						String prefix = String.Empty;
						if (btn == bVVStatusNone) prefix = "None";
						if (btn == bVVStatusGood) prefix = "Good";
						if (btn == bVVStatusWarning) prefix = "Warning";
						if (btn == bVVStatusAlarm) prefix = "Alarm";
						if( String.Empty.Equals(prefix) ) break;
						string path = Path.Combine( optionsData.DataSource, "VisualData");
						string[] files = Directory.GetFiles(path, "Status" + prefix + ".*");
						if (0 < files.Length) {
							// Image.FromStream needs its stream to stay open for the image's
							// lifetime. Copying the image into a new Bitmap lets both the file
							// stream and the temporary image be disposed, so the file is not held
							// open.
							using (FileStream fs = new FileStream(files[0], FileMode.Open, FileAccess.Read))
							using (Image img = Image.FromStream(fs)) {
								btn.BackgroundImage = new Bitmap(img);
							}
						}
					}
					catch (Exception) { }
				}
			}
        }

        /// <summary>
        /// Save last user name.
        /// </summary>
        private void SaveLastUser()
        {
            // The options file is written only when a user is logged in and the name differs from
            // the stored one. Repeated calls for the same user cause no extra writes.
            if (null != CurrentUser)
            {
                if (optionsData.LastUserName != CurrentUser.Name)
                {
                    optionsData.LastUserName = CurrentUser.Name;
                    optionsData.Save(commonApplicationData.ToString());
                }
            }
        }

        /// <summary>
        /// Save setup page's data.
        /// </summary>
        /// <returns>True - Saved, False - Not saved.</returns>
        private bool SaveSetup()
        {
            // Validates every setup field before changing anything. On the first bad field it
            // marks that control with epError and returns false, leaving optionsData untouched.
            // Only after all checks pass are the values copied, saved and the labels refreshed.
            epError.Clear();

            try
            {
                // The FileInfo object is discarded. Building it is only a path syntax check,
                // because its constructor throws for malformed paths and the message is shown next
                // to the text box.
                FileInfo f = new FileInfo(tbSDPath.Text);
            }
            catch (Exception e)
            {
                epError.SetError(tbSDPath, e.Message);
                return false;
            }

            try
            {
                FileInfo fb = new FileInfo( tbBackup.Text );
            }
            catch (Exception e)
            {
                epError.SetError(tbBackup, e.Message);
                return false;
            }

            // The day and hour fields must parse as UInt16, so they must be whole numbers from 0
            // to 65535. For example, "70000" or "-1" is rejected with the strNotValid message.
            UInt16 validator;
            if (!UInt16.TryParse(tbSAlarmDays.Text, out validator))
            {
                this.epError.SetError(tbSAlarmDays, locRM.GetString("strNotValid"));
                return false;
            }

            if (!UInt16.TryParse(tbSNoDataHours.Text, out validator))
            {
                this.epError.SetError(tbSNoDataHours, locRM.GetString("strNotValid"));
                return false;
            }

            if (!UInt16.TryParse(tbBPD.Text, out validator))
            {
                this.epError.SetError(tbBPD, locRM.GetString("strNotValid"));
                return false;
            }

            if (!UInt16.TryParse(tbAView.Text, out validator))
            {
                this.epError.SetError(tbAView, locRM.GetString("strNotValid"));
                return false;
            }

            // Battery thresholds are parsed with Double.TryParse using the current culture, so the
            // decimal separator must match the system settings. No check compares empty with full.
            Double doubleValidator;
            if (!Double.TryParse(tbBatteryEmpty.Text, out doubleValidator))
            {
                this.epError.SetError(tbBatteryEmpty, locRM.GetString("strNotValid"));
                return false;
            }

            if (!Double.TryParse(tbBatteryFull.Text, out doubleValidator))
            {
                this.epError.SetError(tbBatteryFull, locRM.GetString("strNotValid"));
                return false;
            }

            // From here on every value is already validated, so the Parse calls below cannot fail
            // on the text checked above.
            optionsData.DataSource = tbSDPath.Text;
            // The branch is stored by its ToString text, and only when a Data.Branch is selected.
            // Otherwise the previous optionsData.Branch is kept. bEnter_Click later matches this
            // text against the combo entries.
            if (null != cbSDBranch.SelectedItem && cbSDBranch.SelectedItem is Data.Branch)
                optionsData.Branch = ((Data.Branch)cbSDBranch.SelectedItem).ToString();
            optionsData.AlarmDays = UInt16.Parse(tbSAlarmDays.Text);
            optionsData.NoDataAlarmHours = UInt16.Parse(tbSNoDataHours.Text);
            optionsData.BranchPrintDays = UInt16.Parse(tbBPD.Text);
            optionsData.DataViewDays = UInt16.Parse(tbAView.Text);
            optionsData.ZIPName = tbZIPName.Text;
            optionsData.QuitBatch = tbQuitBatch.Text;
            optionsData.Z2FEnabled = cbZ2F.Checked;
            optionsData.SyrinxEnabled = cbSyrinx.Checked;
            optionsData.PrintTable = cbPrintTable.Checked;
            optionsData.EnableAverage = cbEnableAverage.Checked;
            optionsData.DownloadEnabled = cDownloadEnabled.Checked;
            optionsData.ProfileAddEnabled = cbProfileAddEnabled.Checked;
            optionsData.ShowListAlarmFridge = cbShowListAlarmFridge.Checked;
            optionsData.ShowVisualDataOnStart = cVisualDataViewerShow.Checked;
			// The combo's Text is stored, which is the displayed view title. StartViewSetup and
			// the login code look views up by this title.
			optionsData.VisualDataViewStart = cbVisualDataView.Text;

            // The reverse of the mapping in LoadSetup. It starts at 0 and is overwritten by
            // whichever of rAsk or rExecute is checked.
            optionsData.QuitMode = 0;
            if (rAsk.Checked) optionsData.QuitMode = 1;
            if (rExecute.Checked) optionsData.QuitMode = 2;
            optionsData.BackupPath = tbBackup.Text;
            optionsData.RestorePath = tbRestore.Text;
            // A SelectedIndex of -1 (nothing chosen) or 0 both store language 0.
            optionsData.Language = 0;
            if (cbLanguage.SelectedIndex > 0)
                optionsData.Language = cbLanguage.SelectedIndex;

            optionsData.batteryCheck = cBatteryCheckEnabled.Checked;
            optionsData.batteryCheckEmpty = Double.Parse(tbBatteryEmpty.Text);
            optionsData.batteryCheckFull = Double.Parse(tbBatteryFull.Text);
            optionsData.ReportOverscanTop = (Int32)nudReportOverscanTop.Value;
            optionsData.ReportOverscanLeft = (Int32)nudReportOverscanLeft.Value;
            optionsData.ReportOverscanBottom = (Int32)nudReportOverscanBottom.Value;
            optionsData.ReportOverscanRight = (Int32)nudReportOverscanRight.Value;
            optionsData.GroupLabel = tbGroupLabel.Text;
            optionsData.SensorLabel = tbSensorLabel.Text;
            // Casting a decimal below zero to UInt32 throws OverflowException. The try then leaves
            // the previous option value in place.
            try
            {
                optionsData.DelayMinutes = (UInt32)nudMaxDelayMinutes.Value;
            }
            catch (Exception) { }
            try
            {
                optionsData.ToggleUnitSeconds = (UInt32)nudToggleUnitIntervalSeconds.Value;
            }
            catch (Exception) { }
            try
            {
                optionsData.ToggleVisualizationSeconds = (UInt32)nudToggleVisualizationIntervalSeconds.Value;
            }
            catch (Exception) { }
            optionsData.CycleVisualizations = cCycleVisualizations.Checked;

            // The accepted data source path is added once to the autocomplete list. Paths already
            // present are not added again.
            if (!autoCompleteDataSource.Contains(tbSDPath.Text))
                autoCompleteDataSource.Add(tbSDPath.Text);

            optionsData.Save(commonApplicationData.ToString());
            UpdateLabels();

            return true;
        }

        /// <summary>
        /// Fill out data to visual elements.
        /// </summary>
        private void FillData()
        {
            // Refreshes the users, profiles and branches pages from DataSource. FillBranches also
            // refills the fridge lists.
            FillUsers();
            FillProfiles();
            FillBranches();
        }

        /// <summary>
        /// Fill out users to users' page.
        /// </summary>
        private void FillUsers()
        {
            // Each user becomes a row with the name and a localized level text. A level outside
            // the four listed cases gets an empty level column.
            lvUsers.BeginUpdate();
            lvUsers.Items.Clear();
            foreach (Data.User u in DataSource.Users)
            {
                ListViewItem li = new ListViewItem(u.Name);
                string sLevel = "";
                switch (u.Level)
                {
                    case Data.User.LEVEL.STANDARD:
                        sLevel = locRM.GetString("strStandard");
                        break;

                    case Data.User.LEVEL.ADVANCED:
                        sLevel = locRM.GetString("strAdvanced");
                        break;

                    case Data.User.LEVEL.ADMINISTRATOR:
                        sLevel = locRM.GetString("strAdministrator");
                        break;

                    case Data.User.LEVEL.NOT_VALID:
                        sLevel = locRM.GetString("strNotValid");
                        break;
                }
                li.SubItems.Add(sLevel);
                lvUsers.Items.Add(li);
            }
            lvUsers.EndUpdate();
            // Selecting the first row gives the edit and delete buttons a default target after
            // each refill.
            if (lvUsers.Items.Count > 0) lvUsers.Items[0].Selected = true;
        }

        /// <summary>
        /// Fill out profiles' data to profiles' page.
        /// </summary>
        private void FillProfiles()
        {
            lvProfiles.BeginUpdate();
            lvProfiles.Items.Clear();
            foreach (Data.Profile p in DataSource.Profiles)
            {
                // The row keeps the Data.Profile object in Tag. bPEdit_Click and bPDelete_Click
                // read that object back instead of searching by name.
                ListViewItem li = new ListViewItem(p.ToString());
                li.Tag = p;
                li.SubItems.Add(p.Rate.ToString());
                li.SubItems.Add(p.AbsoluteMin.ToString());
                li.SubItems.Add(p.Min.ToString());
                li.SubItems.Add(p.Max.ToString());
                li.SubItems.Add(p.AbsoluteMax.ToString());
                li.SubItems.Add(p.HMin.ToString());
                li.SubItems.Add(p.HMax.ToString());
                lvProfiles.Items.Add(li);
            }
            lvProfiles.EndUpdate();
            if (lvProfiles.Items.Count > 0) lvProfiles.Items[0].Selected = true;
        }

        /// <summary>
        /// Fill out branches' data to branches' page.
        /// </summary>
        private void FillBranches()
        {
            // The branch list view shows every branch. The branch combo on the data view page only
            // shows branches the current user is enabled for, or all branches when nobody is
            // logged in.
            lvBranches.BeginUpdate();
            lvBranches.Items.Clear();
            cbADSBranch.BeginUpdate();
            cbADSBranch.Items.Clear();
            foreach (Data.Branch b in DataSource.Branches)
            {
                ListViewItem li = new ListViewItem(b.ToString());
                // Only the branch name is kept in Tag. The edit and delete handlers search
                // DataSource.Branches for a branch with that name.
                li.Tag = b.Name;
                li.SubItems.Add(b.Reference);
                lvBranches.Items.Add(li);
                if (null == CurrentUser || CurrentUser.Enabled(b))
                    cbADSBranch.Items.Add(b);
            }
            cbADSBranch.EndUpdate();
            lvBranches.EndUpdate();
            if (lvBranches.Items.Count > 0) lvBranches.Items[0].Selected = true;

            // The selected setup branch is remembered before the combo is cleared. Afterwards it
            // is reselected by reference, which works only if the same Branch object is still in
            // DataSource.Branches.
            object o = cbSDBranch.SelectedItem;

            cbSDBranch.BeginUpdate();
            cbSDBranch.Items.Clear();
            foreach (Data.Branch b in DataSource.Branches)
                cbSDBranch.Items.Add(b);
            cbSDBranch.EndUpdate();

            if (null != o)
                cbSDBranch.SelectedItem = o;

            // With exactly one branch, it is preselected and its fridges are shown right away.
            // With zero or several branches, FillFridges(null) clears both fridge lists until a
            // branch is chosen.
            if (1 == DataSource.Branches.Count)
            {
                cbADSBranch.SelectedIndex = 0;
                lvBranches.Items[0].Selected = true;
                FillFridges(DataSource.Branches[0]);
            }
            else
            {
                FillFridges(null);
            }
        }

        /// <summary>
        /// Fill out fridges of the selected branch to fridges' page.
        /// </summary>
        private void FillLVFridges(Data.Branch B)
        {
            // A null branch only clears the list view, which is how FillBranches empties the
            // fridges page.
            if (null == B)
            {
                lvFridges.Items.Clear();
            }
            else
            {
                lvFridges.BeginUpdate();
                lvFridges.Items.Clear();
                foreach (Data.Fridge f in B.Fridges)
                {
                    ListViewItem li = new ListViewItem(f.ToString());
                    li.Tag = f.Name;
                    li.SubItems.Add(f.Unit);
                    // The last entry of f.Profiles is shown as the fridge's profile. A fridge
                    // without profiles gets an empty column so the columns stay aligned.
                    if (f.Profiles.Count > 0)
                        li.SubItems.Add(f.Profiles[f.Profiles.Count-1].ToString());
                    else
                        li.SubItems.Add("");
                    lvFridges.Items.Add(li);
                }
                lvFridges.EndUpdate();
                if (lvFridges.Items.Count > 0) lvFridges.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Fill out fridges of the selected branch to view data page.
        /// </summary>
        private void FillCBFridges(Data.Branch B)
        {
            if (null == B)
            {
                cbADSFridge.Items.Clear();
            }
            else
            {
                cbADSFridge.BeginUpdate();
                cbADSFridge.Items.Clear();
                foreach (Data.Fridge f in B.Fridges)
                {
                    // The check is per fridge by branch and fridge name, so a user may see only
                    // some fridges of a branch. With no user logged in, all fridges are added.
                    if (null == CurrentUser || CurrentUser.Enabled(B.Name, f.Name))
                        cbADSFridge.Items.Add(f);
                }
                cbADSFridge.EndUpdate();
            }
        }

        /// <summary>
        /// Fill out fridges of the selected branch.
        /// </summary>
        private void FillFridges(Data.Branch B)
        {
            // Both fridge views are filled from the same branch, so they always show the same
            // branch. They can differ in content because of the per-user filter.
            FillLVFridges(B);
            FillCBFridges(B);
        }
                
        /// <summary>
        /// Browse button click event handler.
        /// </summary>
        private void bSDBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current path. After a folder is picked, a warning is shown
            // when the path is not UNC. For example, C:\Data warns and \\server\share does not. A
            // path that Uri cannot parse raises an exception that is caught, so no warning
            // appears.
            dlgFolderSelect.SelectedPath = tbSDPath.Text;
            if (DialogResult.OK == dlgFolderSelect.ShowDialog())
            {
                tbSDPath.Text = dlgFolderSelect.SelectedPath;
                try
                {
                    Uri u = new Uri(tbSDPath.Text);
                    if (false == u.IsUnc)
                    {
                        MessageBox.Show(locRM.GetString("strNoNetworkPath"), locRM.GetString("strWarning"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Exit button click event handler.
        /// </summary>
        private void bExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Selecting tab page event handler.
        /// </summary>
        private void tcMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
			// Leaving the main tabs is blocked while the Syrinx data tab is open and its
			// configurator reports it cannot leave. The archive tab is the one exception.
			if(e.TabPage != tpArchive && tcData.SelectedTab == tpSyrinx) {
				e.Cancel = !ucSyrinxConfigurator1.CanLeave;
			}
			else {
				// When moving to any tab other than visual data, unsaved changes from the viewer
				// or from the open view form are written to the VisualData folder. Both NeedSave
				// flags are then cleared, and the start-view combo is rebuilt so renamed or new
				// views show up.
				if (e.TabPage != tpVisualData) {
					if (VisualDataViewer.NeedSave || (null != visualViewForm && visualViewForm.ucVisualView.NeedSave)) {
						String path;
						visualData = VisualDataViewer.get();
						path = Path.Combine(this.optionsData.DataSource, "VisualData");
						visualData.Save(path);
						VisualDataViewer.NeedSave = false;
						if (null != visualViewForm) visualViewForm.ucVisualView.NeedSave = false;
						StartViewSetup();
					}
				}
				// Leaving the setup tab saves the setup. If validation fails, the setup tab is
				// selected again and the method returns before LastTabPageWasSetup is updated. The
				// flag stays true, so the next attempt to leave validates again.
				if (LastTabPageWasSetup && e.TabPage != tpSetup)
				{
					// The add-profile button is enabled only when the cbProfileAddEnabled box is
					// unchecked.
					bFLIAddProfile.Enabled = !cbProfileAddEnabled.Checked;
					if (!SaveSetup())
					{
						tcMain.SelectedTab = tpSetup;
						return;
					}
				}
				// The flag records whether the tab being entered is setup, so the next tab change
				// knows whether it must call SaveSetup.
				LastTabPageWasSetup = (e.TabPage == tpSetup);
			}
        }

        /// <summary>
        /// selecting syrinx tab event handler.
        /// </summary>
        private void tcData_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Inside the data tabs, switching away from the Syrinx tab is cancelled while the
            // configurator reports it cannot leave.
            if (e.TabPage != tpSyrinx)
            {
                e.Cancel = !ucSyrinxConfigurator1.CanLeave;
            }
        }

        /// <summary>
        /// Focus is pulled back to the tab control when it is left with an unfinished Syrinx
        /// configuration.
        /// </summary>
        private void tcData_Leave(object sender, EventArgs e)
        {
            if ((tcData.SelectedTab == tpSyrinx) && !ucSyrinxConfigurator1.CanLeave)
                tcData.Focus();
        }

        /// <summary>
        /// Cancelling validation keeps focus on the tab control under the same condition that
        /// tcData_Leave checks.
        /// </summary>
        private void tcData_Validating(object sender, CancelEventArgs e)
        {
            if ((tcData.SelectedTab == tpSyrinx) && !ucSyrinxConfigurator1.CanLeave)
                e.Cancel = true;
        }

        /// <summary>
        /// Enter button click event handler.
        /// </summary>
        private void bEnter_Click(object sender, EventArgs e)
        {
            // With nobody logged in, the button performs a login. Otherwise it logs out. Login
            // hashes Data.MAGIC plus text with SHA-1. Each hash byte is appended as hex without
            // zero padding, so byte 0x0A adds "a" and 0xAB adds "ab".
            if (null == CurrentUser)
            {
                SHA1 oSha1 = new SHA1CryptoServiceProvider();
                epError.Clear();
                oSha1.Initialize();
                byte[] dataToEncrypt;
                byte[] result;
                string pwdSaved;
                string passwordCoded;
                Data.User uSaved;
                // When the user combo has entries, the typed name is matched without regard to
                // case. That user's stored password string is then compared exactly with the hash
                // of the typed password.
                if (0 != cbUser.Items.Count)
                {
                    pwdSaved = "";
                    uSaved = new Data.User();
                    uSaved.Name = "";
                    uSaved.Level = Data.User.LEVEL.NOT_VALID;

                    foreach (Data.User u in DataSource.Users)
                        if (u.Name.ToUpper() == cbUser.Text.ToUpper())
                        {
                            pwdSaved = u.Password;
                            uSaved = u;
                            break;
                        }

                    // An unknown name leaves the placeholder user with an empty password and
                    // NOT_VALID level. A known user with either of those is also rejected before
                    // any hash is compared.
                    if (pwdSaved == "" || uSaved.Level == Data.User.LEVEL.NOT_VALID)
                    {
                        epError.SetError(this.cbUser, locRM.GetString("strUserNotValid"));
                        return;
                    }

                    dataToEncrypt = Encoding.UTF8.GetBytes(Data.MAGIC + tbPassword.Text);
                    result = oSha1.ComputeHash(dataToEncrypt);
                    passwordCoded = "";

                    for (int i = 0; i < result.Length; i++)
                    {
                        passwordCoded += Convert.ToString(result[i], 16);
                    }
                }
                else
                {
                    // With no users listed, an administrator with an empty name is created from
                    // the hash of MAGIC plus today's date. passwordCoded is set equal to pwdSaved,
                    // so the comparison below always succeeds on this path, whatever was typed.
                    dataToEncrypt = Encoding.UTF8.GetBytes(Data.MAGIC + DateTime.Now.ToString("yyyyMMdd"));
                    result = oSha1.ComputeHash(dataToEncrypt);
                    pwdSaved = "";
                    for (int i = 0; i < result.Length; i++)
                    {
                        pwdSaved += Convert.ToString(result[i], 16);
                    }
                    pwdSaved = pwdSaved.ToUpper();
                    passwordCoded = pwdSaved;
                    uSaved = new Data.User();
                    uSaved.Name = "";
                    uSaved.Level = Data.User.LEVEL.ADMINISTRATOR;
                    uSaved.Password = passwordCoded;
                    uSaved.Validate();
                }

                if (passwordCoded != pwdSaved)
                {
                    epError.SetError(this.tbPassword, locRM.GetString("strAccessCodeNotValid"));
                    tbPassword.Text = "";
                    tbPassword.Focus();
                }
                else
                {
                    cbUser.Enabled = false;
                    tbPassword.Enabled = false;
                    CurrentUser = uSaved;
                    bEnter.Text = locRM.GetString("strExit");
                    tbPassword.Text = "";
                    // RemoveAt(1) is repeated Count-1 times, which leaves only the first tab. The
                    // pages for the user's level are then added back from m_tabs.
                    int count = tcMain.TabPages.Count;
                    for (int i = 1; i < count; i++)
                        tcMain.TabPages.RemoveAt(1);
                    // Each level adds the pages of the level below plus one more. STANDARD gets
                    // m_tabs 2 and 3, ADVANCED also gets 4, and ADMINISTRATOR also gets 5.
                    // m_tabs[1] is added only when download is enabled. A level not listed here
                    // gets only the first tab.
                    switch (CurrentUser.Level)
                    {
                        case Data.User.LEVEL.STANDARD:
                            if (optionsData.DownloadEnabled)
                                tcMain.TabPages.Add(m_tabs[1]);
                            tcMain.TabPages.Add(m_tabs[2]);
                            tcMain.TabPages.Add(m_tabs[3]);
                            tcMain.SelectedTab = m_tabs[2];
                            bFLIAddProfile.Enabled = false;
                            break;

                        case Data.User.LEVEL.ADVANCED:
                            if (optionsData.DownloadEnabled)
                                tcMain.TabPages.Add(m_tabs[1]);
                            tcMain.TabPages.Add(m_tabs[2]);
                            tcMain.TabPages.Add(m_tabs[3]);
                            tcMain.TabPages.Add(m_tabs[4]);
                            tcMain.SelectedTab = m_tabs[2];
                            bFLIAddProfile.Enabled = !cbProfileAddEnabled.Checked;
                            break;

                        case Data.User.LEVEL.ADMINISTRATOR:
                            if (optionsData.DownloadEnabled)
                                tcMain.TabPages.Add(m_tabs[1]);
                            tcMain.TabPages.Add(m_tabs[2]);
                            tcMain.TabPages.Add(m_tabs[3]);
                            tcMain.TabPages.Add(m_tabs[4]);
                            tcMain.TabPages.Add(m_tabs[5]);
                            tcMain.SelectedTab = m_tabs[2];
                            bFLIAddProfile.Enabled = !cbProfileAddEnabled.Checked;
                            break;
                    }

                    //Bring out visualization on login if configured.
                    if (optionsData.ShowVisualDataOnStart && visualData.Views.Count > 0)
                    {
                        // The view is chosen by title, the same way as in StartViewSetup. If no
                        // title matches, the first view (index 0) is opened.
                        int view = 0;
                        for (int i = 0; i < visualData.Views.Count; i++)
                            if (visualData.Views[i].Title == optionsData.VisualDataViewStart)
                            {
                                view = i;
                                break;
                            }

                        VisualDataViewer_ViewRequest(null, new ViewRequestArgs(visualData.Views[view]));

                        //Optionally view visualization automatically.
                        if ((visualViewForm != null) && (visualViewForm.Visible) && (optionsData.CycleVisualizations))
                        {
                            visualViewForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                            visualViewForm.WindowState = FormWindowState.Maximized;
                        }
                    }

                    // Branches are refilled for the new user's permissions. If that did not select
                    // a branch on its own (it does so only with exactly one branch), the combo
                    // entry whose text equals the stored optionsData.Branch is selected.
                    FillBranches();
                    if (null == cbADSBranch.SelectedItem)
                    {
                        // The combo items are copied to an array so the loop does not iterate the
                        // live collection while SelectedItem is set.
                        object[] objects = new object[cbADSBranch.Items.Count];
                        cbADSBranch.Items.CopyTo(objects, 0);

                        foreach (object o in objects)
                            if (o.ToString().Equals(optionsData.Branch))
                            {
                                cbADSBranch.SelectedItem = o;
                                break;
                            }

                    }
                }
            }
            else
            {
                // Logout leaves only the first tab and reloads the user combo from
                // DataSource.Users. The next login then sees the current user list and takes the
                // matching-user path whenever it is not empty.
                cbUser.Enabled = true;
                tbPassword.Enabled = true;
                CurrentUser = null;
                bEnter.Text = locRM.GetString("strLogin");
                int count = tcMain.TabPages.Count;
                for (int i = 1; i < count; i++)
                    tcMain.TabPages.RemoveAt(1);
                cbUser.Items.Clear();
                foreach (Data.User u in DataSource.Users)
                    cbUser.Items.Add(u);
            }
        }

        /// <summary>
        /// Select username change event handler.
        /// </summary>
        private void cbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            tbPassword.Focus();
        }

        /// <summary>
        /// Add a user.
        /// </summary>
        private void bUAdd_Click(object sender, EventArgs e)
        {
            // The dialog edits u. If the chosen name already exists, the dialog reopens after a
            // message, until the name is unique or the user cancels. The loop checks u.Name, while
            // fUser.U is the object stored and saved.
            Data.User u = new Data.User();
            User fUser = new User(CurrentUser.Level, u, DataSource.Branches, locRM);
            while (true)
            {
                if (DialogResult.OK != fUser.ShowDialog()) return;
                if (null == DataSource.FindUser(u.Name)) break;
                MessageBox.Show(locRM.GetString("strUserDuplicated"), locRM.GetString("strInfo"), MessageBoxButtons.OK);
            }
            DataSource.Users.Add(fUser.U);
            DataSource.SaveUser(fUser.U);
            FillUsers();
        }

        /// <summary>
        /// Edit a user's data.
        /// </summary>
        private void bUEdit_Click(object sender, EventArgs e)
        {
            epError.Clear();
            // Exactly one row must be selected. The row's text is the user name, which is used to
            // find the Data.User.
            if (1 != lvUsers.SelectedItems.Count)
            {
                epError.SetError(bUEdit, locRM.GetString("strUserSelect"));
                return;
            }
            Data.User u = null;
            foreach (Data.User user in DataSource.Users)
                if (user.Name == lvUsers.SelectedItems[0].Text)
                {
                    u = user;
                    break;
                }

            if (null == u) return;
            // NOT_VALID and STANDARD users cannot edit. ADVANCED users can edit only users whose
            // level value is below their own. ADMINISTRATOR falls through with no restriction.
            switch (CurrentUser.Level)
            {
                case Data.User.LEVEL.NOT_VALID:
                    return;

                case Data.User.LEVEL.STANDARD:
                    return;

                case Data.User.LEVEL.ADVANCED:
                    if (u.Level >= CurrentUser.Level)
                    {
                        epError.SetError(bUEdit, locRM.GetString("strSecurityLevelLow"));
                        return;
                    }
                    break;
            }
            User fUser = new User(CurrentUser.Level, u, DataSource.Branches, locRM);
            if (DialogResult.OK != fUser.ShowDialog()) return;
            DataSource.SaveUser(fUser.U);
            FillUsers();
        }

        /// <summary>
        /// Delete a user.
        /// </summary>
        private void bUDelete_Click(object sender, EventArgs e)
        {
            epError.Clear();
            if (1 != lvUsers.SelectedItems.Count)
            {
                epError.SetError(bUDelete, locRM.GetString("strUserSelect"));
                return;
            }
            Data.User u = null;
            foreach (Data.User user in DataSource.Users)
                if (user.Name == lvUsers.SelectedItems[0].Text)
                {
                    u = user;
                    break;
                }

            if (null == u) return;
            // Deleting yourself is refused before any level check. The same level rules as editing
            // follow, and then a yes/no confirmation.
            if (u.Name == CurrentUser.Name)
            {
                epError.SetError(bUDelete, locRM.GetString("strCanNotDeleteCurrentUser"));
                return;
            }
            switch (CurrentUser.Level)
            {
                case Data.User.LEVEL.NOT_VALID:
                    return;

                case Data.User.LEVEL.STANDARD:
                    return;

                case Data.User.LEVEL.ADVANCED:
                    if (u.Level >= CurrentUser.Level)
                    {
                        epError.SetError(bUDelete, locRM.GetString("strSecurityLevelLow"));
                        return;
                    }
                    break;
            }
            if (DialogResult.Yes != MessageBox.Show(locRM.GetString("strDeleteUser"), locRM.GetString("strRequest"), MessageBoxButtons.YesNo)) return;
            DataSource.RemoveUser(u);
            FillUsers();
        }

        /// <summary>
        /// Add a profile.
        /// </summary>
        private void bPAdd_Click(object sender, EventArgs e)
        {
            // Same duplicate-name loop as adding users, using FindProfile on the name the dialog
            // wrote into p.
            Data.Profile p = new Data.Profile();
            Profile fProfile = new Profile(p, locRM);
            while (true)
            {
                if (DialogResult.OK != fProfile.ShowDialog()) return;
                if (null == DataSource.FindProfile(p.Name)) break;
                MessageBox.Show(locRM.GetString("strProfileDuplicated"), locRM.GetString("strInfo"), MessageBoxButtons.OK);
            }
            DataSource.Profiles.Add(fProfile.P);
            DataSource.SaveProfile(fProfile.P);
            FillProfiles();
        }

        /// <summary>
        /// Edit a profile.
        /// </summary>
        private void bPEdit_Click(object sender, EventArgs e)
        {
            epError.Clear();
            if (1 != lvProfiles.SelectedItems.Count)
            {
                epError.SetError(bPEdit, locRM.GetString("strProfileSelect"));
                return;
            }
            // The profile comes from the row's Tag. Rows without a Data.Profile there are ignored.
            if (null == lvProfiles.SelectedItems[0].Tag) return;
            if (false == lvProfiles.SelectedItems[0].Tag is Data.Profile) return;
            Data.Profile p = (Data.Profile)lvProfiles.SelectedItems[0].Tag;
            // The encoded text from before the dialog is used to detect a change. If the encoded
            // form is the same after OK, nothing is saved or refreshed.
            string backupEncoded = p.Encode();
            Profile fProfile = new Profile(p, locRM);
            if (DialogResult.OK != fProfile.ShowDialog()) return;
            if (backupEncoded != fProfile.P.Encode())
            {
                // Counts fridge profile entries with the edited profile's name in all branches. A
                // warning is shown only when at least one fridge uses the profile.
                int nc = 0;
                foreach (Data.Branch b in DataSource.Branches)
                {
                    foreach (Data.Fridge f in b.Fridges)
                    {
                        foreach (Data.Profile pr in f.Profiles)
                            if (pr.Name == fProfile.P.Name) nc++;
                    }
                }

                if (nc > 0)
                    if (DialogResult.Yes == MessageBox.Show(locRM.GetString("strProfileEditWarning"),
                                            locRM.GetString("strWarning"),
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {
                        // On Yes, every fridge entry with that name is replaced by the edited
                        // profile object and the whole data source is saved. On No, fridges keep
                        // their entries, but the profile itself is still saved below.
                        for (int i = 0; i < DataSource.Branches.Count; i++)
                        {
                            for (int j = 0; j < DataSource.Branches[i].Fridges.Count; j++)
                            {
                                for (int k = 0; k < DataSource.Branches[i].Fridges[j].Profiles.Count; k++)
                                    if (DataSource.Branches[i].Fridges[j].Profiles[k].Name == fProfile.P.Name)
                                        DataSource.Branches[i].Fridges[j].Profiles[k] = fProfile.P;
                            }
                        }
                        DataSource.Save();
                    }
                DataSource.SaveProfile(fProfile.P);
                FillProfiles();
            }
        }

        /// <summary>
        /// Delete a profile.
        /// </summary>
        private void bPDelete_Click(object sender, EventArgs e)
        {
            epError.Clear();
            if (1 != lvProfiles.SelectedItems.Count)
            {
                epError.SetError(bPDelete, locRM.GetString("strProfileSelect"));
                return;
            }
            // As in editing, the profile is read from the row's Tag. Only after confirmation is it
            // passed to RemoveProfile and the list refreshed.
            if (null == lvProfiles.SelectedItems[0].Tag) return;
            if (false == lvProfiles.SelectedItems[0].Tag is Data.Profile) return;
            Data.Profile p = (Data.Profile)lvProfiles.SelectedItems[0].Tag;
            if (DialogResult.Yes != MessageBox.Show(locRM.GetString("strDeleteProfile"), locRM.GetString("strRequest"), MessageBoxButtons.YesNo)) return;
            DataSource.RemoveProfile(p);
            FillProfiles();
        }

        /// <summary>
        /// Add a branch.
        /// </summary>
        private void bBAdd_Click(object sender, EventArgs e)
        {
            // Same duplicate-name loop as for users and profiles. The dialog also receives the
            // configured group label.
            Data.Branch b = new Data.Branch();
            Branch fBranch = new Branch(b, locRM, optionsData.GroupLabel);
            while (true)
            {
                if (DialogResult.OK != fBranch.ShowDialog()) return;
                if (null == DataSource.FindBranch(b.Name)) break;
                MessageBox.Show(locRM.GetString("strBranchDuplicated"), locRM.GetString("strInfo"), MessageBoxButtons.OK);
            }
            DataSource.Branches.Add(fBranch.B);
            DataSource.SaveBranch(fBranch.B);
            FillBranches();
        }

        /// <summary>
        /// Edit a branch.
        /// </summary>
        private void bBEdit_Click(object sender, EventArgs e)
        {
            epError.Clear();
            if (1 != lvBranches.SelectedItems.Count)
            {
                // The error text adds the configurable group label, so the message uses the same
                // word as the rest of the interface.
                epError.SetError(bBEdit, locRM.GetString("strBranchSelect") + " " + optionsData.GroupLabel);
                return;
            }
            Data.Branch b = null;
            // The branch is found by the name stored in the row's Tag. If none matches, the method
            // returns without opening the dialog.
            foreach (Data.Branch branch in DataSource.Branches)
                if (branch.Name == (string)lvBranches.SelectedItems[0].Tag)
                {
                    b = branch;
                    break;
                }

            if (null == b) return;
            Branch fBranch = new Branch(b, locRM, optionsData.GroupLabel);
            if (DialogResult.OK != fBranch.ShowDialog()) return;
            DataSource.SaveBranch(fBranch.B);
            FillBranches();
        }

        /// <summary>
        /// Delete a branch.
        /// </summary>
        private void bBDelete_Click(object sender, EventArgs e)
        {
            epError.Clear();
            if (1 != lvBranches.SelectedItems.Count)
            {
                epError.SetError(bBDelete, locRM.GetString("strBranchSelect") + " " + optionsData.GroupLabel);
                return;
            }
            Data.Branch b = null;
            foreach (Data.Branch branch in DataSource.Branches)
                if (branch.Name == (string)lvBranches.SelectedItems[0].Tag)
                {
                    b = branch;
                    break;
                }

            if (null == b) return;
            // Deletion needs a yes/no confirmation. FillBranches then rebuilds the branch lists,
            // the setup combo and the fridge views.
            if (DialogResult.Yes != MessageBox.Show(locRM.GetString("strDeleteBranch"), locRM.GetString("strRequest"), MessageBoxButtons.YesNo)) return;
            DataSource.RemoveBranch(b);
            FillBranches();
        }
    }
}
