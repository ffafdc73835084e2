/*
 * Edits one fridge record. F2C loads a Data.Fridge, the free dataloggers and the full profile list
 * into the fields, and C2F writes the fields back into a fridge. Check tests the name and that at
 * least one measurement is ticked, showing any error beside the field. The add and remove buttons
 * edit the profile list in cbProfiles, using AllProfiles (set by F2C) to decide what can still be
 * added. locRM must be assigned before the control loads and before Check runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;

namespace FridgeLog
{
    public partial class ucFridge : UserControl
    {
        #region Variable declaration

        public ResourceManager locRM;
        private BindingList<Data.Profile> AllProfiles;

        #endregion

        #region Constructor

        public ucFridge()
        {
            InitializeComponent();
            AllProfiles = null;
        }

        #endregion

        #region Support functions

        /// <summary>
        /// Returns the AllProfiles entries whose Name matches no item in cbProfiles, or null when
        /// AllProfiles is empty or nothing is left; callers disable the add button on null.
        /// Example: AllProfiles A, B, C with B in the combo gives [A, C].
        /// </summary>
        private List<Data.Profile> GetNotAddedProfiles()
        {
            if (AllProfiles.Count == 0)
                return null;

            List<Data.Profile> Profiles = new List<Data.Profile>();
            for (int i = 0; i < AllProfiles.Count; i++)
            {
                bool Skip = false;
                for (int j = 0; j < cbProfiles.Items.Count; j++)
                    if (AllProfiles[i].Name == ((Data.Profile)cbProfiles.Items[j]).Name)
                    {
                        Skip = true;
                        break;
                    }
                if (!Skip)
                    Profiles.Add(AllProfiles[i]);
            }

            if (Profiles.Count == 0)
                return null;
            else
                return Profiles;
        }

        #endregion

        #region Convert features

        public void F2C(List<Data.Datalogger> Dataloggers, Data.Fridge F, BindingList<Data.Profile> AP)
        {
            tbName.Text = F.Name;
            // A fridge that already has a name keeps it read-only; an empty name stays editable.
            if (F.Name.Length != 0)
                tbName.Enabled = false;
            tbLabel.Text = F.Label;
            tbUnit.Text = F.Unit;
            tbNote.Text = F.Note;

            ucPC.PeriodCalendar = F.Exclusions;

            cbDataLogger.BeginUpdate();
            cbDataLogger.Items.Clear();
            foreach (Data.Datalogger D in Dataloggers)
                cbDataLogger.Items.Add(D);
            // The fridge's own datalogger is appended after the list and chosen by its text, so it
            // appears even though it is not in Dataloggers.
            if (F.TempStick != null)
            {
                cbDataLogger.Items.Add(F.TempStick);
                cbDataLogger.Text = F.TempStick.ToString();
            }
            cbDataLogger.EndUpdate();

            cbProfiles.BeginUpdate();
            cbProfiles.Items.Clear();
            foreach (Data.Profile P in F.Profiles)
                cbProfiles.Items.Add(P);
            // Selects the last profile; with no profiles the combo stays unselected.
            if (cbProfiles.Items.Count > 0)
                cbProfiles.SelectedIndex = cbProfiles.Items.Count - 1;
            cbProfiles.EndUpdate();
            AllProfiles = AP;
            if (GetNotAddedProfiles() == null)
                bAddProfile.Enabled = false;
            // Removal is disabled at one or no profiles, so a fridge cannot be emptied of its last
            // profile here.
            if (cbProfiles.Items.Count <= 1)
                bRemoveProfile.Enabled = false;

            cTemperature.Checked = F.Temperature;
            cHumidity.Checked = F.Humidity;

            lbDataloggerHistory.Items.Clear();
            // Inserting each entry at index 0 reverses the order, so the last history entry is
            // shown first.
            foreach (Data.DataloggerUse DL in F.DataloggerHistory)
                lbDataloggerHistory.Items.Insert(0, DL);

            // NaN tells the battery display that no datalogger is attached.
            if (F.TempStick != null)
                BatteryStatus.Value = F.TempStick.batteryValue;
            else
                BatteryStatus.Value = Double.NaN;
        }

        public void C2F(List<Data.Datalogger> Dataloggers, Data.Fridge F)
        {
            F.Name = tbName.Text;
            F.Label = tbLabel.Text;
            F.Unit = tbUnit.Text;
            F.Note = tbNote.Text;

            // The fridge's profiles are replaced by the combo's items, in combo order.
            F.Profiles.Clear();
            for (int i = 0; i < cbProfiles.Items.Count; i++)
                F.Profiles.Add((Data.Profile)cbProfiles.Items[i]);

            F.Temperature = cTemperature.Checked;
            F.Humidity = cHumidity.Checked;

            if (cbDataLogger.SelectedIndex == -1)
                F.TempStick = null;
            else
            {
                Data.Datalogger DL = null;
                // Matches the chosen text against Dataloggers by ToString; when nothing matches,
                // F.TempStick keeps its earlier value.
                foreach (Data.Datalogger D in Dataloggers)
                    if (D.ToString() == cbDataLogger.Text)
                    {
                        DL = D;
                        break;
                    }

                if (DL != null)
                    F.TempStick = DL;
            }
        }

        public bool Check()
        {
            epError.Clear();

            // The name fails when Data.NameCheck rejects it or it holds a character invalid in a
            // path; only the first failing rule is reported.
            if (!Data.NameCheck(tbName.Text) || ((tbName.Text.IndexOfAny(Path.GetInvalidPathChars())) != -1))
            {
                epError.SetError(tbName, locRM.GetString("strFridgeNameNotValid"));
                return false;
            }

            if (!cTemperature.Checked && !cHumidity.Checked)
            {
                epError.SetError(cTemperature, locRM.GetString("strNotValid"));
                return false;
            }

            return true;
        }

        #endregion

        #region Add/Remove support

        private void bAddProfile_Click(object sender, System.EventArgs e)
        {
            ProfileAdd PA = new ProfileAdd(GetNotAddedProfiles());
            if (PA.ShowDialog() == DialogResult.OK)
            {
                // Each chosen profile is copied through the Profile copy constructor, so the
                // fridge gets its own instance rather than the one held in AllProfiles.
                foreach (Data.Profile P in PA.Added)
                    cbProfiles.Items.Add(new Data.Profile(P));
                if (cbProfiles.Items.Count > 0)
                    cbProfiles.SelectedIndex = cbProfiles.Items.Count - 1;
                if (GetNotAddedProfiles() == null)
                    bAddProfile.Enabled = false;
                if (cbProfiles.Items.Count <= 1)
                    bRemoveProfile.Enabled = false;
                else
                    bRemoveProfile.Enabled = true;
            }
            PA.Dispose();
        }

        private void bRemoveProfile_Click(object sender, System.EventArgs e)
        {
            if (cbProfiles.SelectedItem != null)
            {
                cbProfiles.Items.Remove(cbProfiles.SelectedItem);
                if (GetNotAddedProfiles() == null)
                    bAddProfile.Enabled = false;
                else
                    bAddProfile.Enabled = true;
                if (cbProfiles.Items.Count <= 1)
                    bRemoveProfile.Enabled = false;
                else
                    bRemoveProfile.Enabled = true;
                // The first remaining profile becomes the selection.
                cbProfiles.SelectedIndex = 0;
            }
        }

        private void ucFridge_Load(object sender, System.EventArgs e)
        {
            // Hands the resource manager to the period calendar when the control loads.
            ucPC.locRM = locRM;
        }

        #endregion
    }
}
