/*
 * Dialog that edits one Data.User through the embedded ucUser control, offering levels up to
 * MaxLevel; OK closes it only after the control's Check passes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace FridgeLog
{
    public partial class User : Form
    {
        public Data.User U;
        private ResourceManager locRM;

        public User(Data.User.LEVEL MaxLevel, Data.User U, BindingList<Data.Branch> branches, ResourceManager locRM)
        {
            this.locRM = locRM;
            InitializeComponent();
            this.U = U;
            ucUserData.Set(U,MaxLevel, branches, locRM);
        }
        
        private void bOk_Click(object sender, EventArgs e)
        {
            if (!ucUserData.Check()) return;

            // U takes the user object returned by the control, then validates it.
            U = ucUserData.Get();
            U.Validate();
            DialogResult = DialogResult.OK;
        }
    }
}
