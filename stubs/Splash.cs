// Stand-in for the maker's start-up window library (Splash.Splash): shows the program's title and
// its current start-up action, then fades out and closes. The texts come as the sender.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Splash
{
    public class Splash : Form
    {
        private Label lTitle;
        private Label lCurrentAction;
        private Timer tFade;

        public Splash()
        {
            lTitle = new Label();
            lTitle.Dock = DockStyle.Fill;
            lTitle.Font = new Font(Font.FontFamily, 14, FontStyle.Bold);
            lTitle.TextAlign = ContentAlignment.MiddleCenter;
            lCurrentAction = new Label();
            lCurrentAction.Dock = DockStyle.Bottom;
            lCurrentAction.Height = 30;
            lCurrentAction.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lTitle);
            Controls.Add(lCurrentAction);
            tFade = new Timer();
            tFade.Interval = 50;
            tFade.Tick += new EventHandler(tFade_Tick);
            BackColor = Color.FromArgb(201, 222, 240);
            ClientSize = new Size(400, 120);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            // Mono reports Visible before it creates the handle; the caller waits for Visible and
            // then Invokes, so the handle is made here, on the thread that runs the window.
            CreateHandle();
        }

        public void SetTitle(object sender, EventArgs e)
        {
            lTitle.Text = sender as string;
        }

        public void SetCurrentAction(object sender, EventArgs e)
        {
            lCurrentAction.Text = sender as string;
        }

        // Fades out in steps; closing ends the Application.Run of the splash thread.
        public void FadeAndClose(object sender, EventArgs e)
        {
            tFade.Start();
        }

        private void tFade_Tick(object sender, EventArgs e)
        {
            if (Opacity > 0.1)
            {
                Opacity -= 0.1;
                return;
            }
            tFade.Stop();
            tFade.Dispose();
            Close();
        }
    }
}
