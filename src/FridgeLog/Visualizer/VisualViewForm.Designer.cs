namespace FridgeLog.Visualizer
{
    partial class VisualViewForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisualViewForm));
            this.ucVisualView = new ucVisualView();
            this.SuspendLayout();
            // 
            // ucVisualView
            // 
            this.ucVisualView.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ucVisualView, "ucVisualView");
            this.ucVisualView.Name = "ucVisualView";
            this.ucVisualView.CloseRequest += new ucVisualView.CloseRequestHandler(this.ucVisualView_CloseRequest);
            // 
            // VisualViewForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucVisualView);
            this.Name = "VisualViewForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VisualViewForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.VisualViewForm_VisibleChanged);
            this.ResumeLayout(false);

        }

        #endregion

        public ucVisualView ucVisualView;
    }
}
