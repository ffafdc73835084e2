/*
 * Edits a user's name, login code, level and permissions inside a user control. Set must run
 * first: it stores the user (or a new one), the branch list and the resource manager that Check,
 * Get and the buttons rely on. Permissions appear as "branch | fridge" lines, which Get and
 * bAdd_Click split at '|' back into entries on the user. Get copies the form into that same user
 * object and returns it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;

namespace FridgeLog
{
    public partial class ucUser : UserControl
    {
        private Data.User user;
        private BindingList<Data.Branch> branches;
        private ResourceManager locRM;
        private object[] levels;

        public ucUser()
        {
            InitializeComponent();
            user = null;
            // The level items as designed; Init puts them back after a Set removed some.
            levels = new object[cbLevel.Items.Count];
            cbLevel.Items.CopyTo(levels, 0);
        }

        /// <summary>
        /// Resets the controls before each Set. Exceptions are swallowed, so a failure here leaves
        /// the controls partly reset without notice.
        /// </summary>
        private void Init()
        {
            try
            {
                tbName.Text = string.Empty;
                tbPassword.Text = string.Empty;
                lbPermissions.Items.Clear();
                cbLevel.Items.Clear();
                cbLevel.Items.AddRange(levels);
                cbLevel.SelectedIndex = -1;
            }

            catch (Exception) { }
        }

        /// <summary>
        /// Rebuilds the list with one "branch | fridge" line for each fridge of each branch for
        /// which user.Enabled returns true; user and branches both come from Set.
        /// </summary>
        private void UpdatePermissions()
        {
            lbPermissions.Items.Clear();

            foreach (Data.Branch b in branches)
            {
                foreach (Data.Fridge f in b.Fridges)
                {
                    if (user.Enabled(b.Name, f.Name))
                    {
                        lbPermissions.Items.Add(b.Name + " | " + f.Name);
                    }
                }
            }
        }

        /// <summary>
        /// A null u starts a new user. The level is selected before the items are trimmed; for
        /// STANDARD and ADVANCED callers the ADMINISTRATOR and ADVANCED items are removed, and a
        /// STANDARD caller cannot change the level. Permission editing is enabled only for ADVANCED
        /// callers, and the limited box starts checked unless the user is enabled for every branch
        /// and fridge.
        /// </summary>
        public void Set(Data.User u, Data.User.LEVEL MaxLevel, BindingList< Data.Branch> branches, ResourceManager locRM)
        {
            this.locRM = locRM;
            Init();
            user = u;
            this.branches = branches;

            if (u == null)
                user = new Data.User();

            tbName.Text = user.Name;
            cbLevel.SelectedIndex = (int)user.Level;

            if (tbName.Text.Length != 0)
                tbName.Enabled = false;

            gbLimited.Enabled = MaxLevel == Data.User.LEVEL.ADVANCED;
            cLimited.Enabled = gbLimited.Enabled;

            switch (MaxLevel)
            {
                case Data.User.LEVEL.STANDARD:
                {
                    cbLevel.Enabled = false;
                    cbLevel.Items.RemoveAt((int)Data.User.LEVEL.ADMINISTRATOR);
                    cbLevel.Items.RemoveAt((int)Data.User.LEVEL.ADVANCED);
                    break;
                }

                case Data.User.LEVEL.ADVANCED:
                {
                    cbLevel.Items.RemoveAt((int)Data.User.LEVEL.ADMINISTRATOR);
                    cbLevel.Items.RemoveAt((int)Data.User.LEVEL.ADVANCED);
                    break;
                }
            }

            cLimited.Checked = !user.Enabled("*", "*");

            UpdatePermissions();
        }

        /// <summary>
        /// A user with no stored password needs a code of at least 3 characters; one that has a
        /// password may leave the box empty to keep it, or enter 3 or more. Any level index not
        /// above NOT_VALID is rejected.
        /// </summary>
        public Boolean Check()
        {
            epError.Clear();

            if (!Data.NameCheck(tbName.Text))
            {
                epError.SetError(tbName, locRM.GetString("strUserNameNotValid"));
                return false;
            }

            if (user.Password == "")
            {
                if (tbPassword.Text.Length < 3)
                {
                    epError.SetError(tbPassword, locRM.GetString("strLoginCodeNotValid"));
                    return false;
                }
            }
            else
            {
                if (tbPassword.Text.Length > 0)
                {
                    if (tbPassword.Text.Length < 3)
                    {
                        epError.SetError(tbPassword, locRM.GetString("strLoginCodeNotValid"));
                        return false;
                    }
                }
            }


            if (cbLevel.SelectedIndex <= (int)Data.User.LEVEL.NOT_VALID)
            {
                epError.SetError(cbLevel, locRM.GetString("strUserLevelNotValid"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the stored permissions with what the form shows: ("*", "*") when access is not
        /// limited, plus each list line split at '|' and trimmed, e.g. "North | F1" becomes
        /// ("North", "F1"). The password changes only if a new one was typed.
        /// </summary>
        public Data.User Get()
        {
            user.Name = tbName.Text;
            if (tbPassword.Text.Length > 0)
                user.SetPassword(tbPassword.Text);
            user.Level = (Data.User.LEVEL)cbLevel.SelectedIndex;
            user.Permissions.Clear();

            if (!cLimited.Checked)
            {
                user.AddPermission("*", "*");
            }

            foreach (string s in lbPermissions.Items)
            {
                string[] v = s.Split('|');
                if (v.Length == 2)
                {
                    user.AddPermission(v[0].Trim(), v[1].Trim());
                }
            }
            return user;
        }

        /// <summary>
        /// Removes selected lines from the last index down, so each removal leaves the lower
        /// indices still to be removed unchanged.
        /// </summary>
        private void bRemove_Click(object sender, EventArgs e)
        {
            if (lbPermissions.SelectedIndices.Count == 0) return;

            for (int i = lbPermissions.SelectedIndices.Count - 1; i >= 0; i--)
            {
                lbPermissions.Items.RemoveAt(lbPermissions.SelectedIndices[i]);
            }
        }

        /// <summary>
        /// Offers a "branch | *" entry for every branch plus each fridge not yet listed. On OK, the
        /// listed lines are stored with " | " collapsed to "|", the chosen entries are added, and
        /// the list is redrawn from the user.
        /// </summary>
        private void bAdd_Click(object sender, EventArgs e)
        {
            List<string> availables = new List<string>();

            foreach (Data.Branch b in branches)
            {
                availables.Add(b.Name + " | " + "*");

                foreach (Data.Fridge f in b.Fridges)
                {
                    if (!lbPermissions.Items.Contains(b.Name + " | " + f.Name))
                    {
                        availables.Add(b.Name + " | " + f.Name);
                    }
                }
            }
            AddPermission dialog = new AddPermission(availables);

            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            // The user's permissions become the listed ones first, so entries removed from the
            // list stay removed when it is redrawn below.
            user.Permissions.Clear();
            foreach (string s in lbPermissions.Items)
                user.Permissions.Add(s.Replace(" | ", "|"));
            foreach (string s in dialog.Permissions)
            {
                string[] v = s.Split('|');
                if (v.Length == 2)
                {
                    user.AddPermission(v[0].Trim(), v[1].Trim());
                }
            }
            UpdatePermissions();
        }
    }
}
