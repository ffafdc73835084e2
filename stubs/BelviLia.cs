// Stand-in for the BelviLia library's dialog (BelviLia.mnic) that Main opens on Shift + double-click
// of the logo: a plain dialog with a close button.
using System.Windows.Forms;

namespace BelviLia
{
    public class mnic : Form
    {
        public mnic()
        {
            Button bClose = new Button();
            bClose.Text = "OK";
            bClose.DialogResult = DialogResult.OK;
            bClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bClose.Location = new System.Drawing.Point(ClientSize.Width - bClose.Width - 12, ClientSize.Height - bClose.Height - 12);
            Controls.Add(bClose);
            AcceptButton = bClose;
            CancelButton = bClose;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
