namespace FridgeLog.Visualizer
    {
    partial class ucVisualDataViewer
        {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flpMain;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem addViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameViewToolStripMenuItem;

        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucVisualDataViewer));
            this.flpMain = new System.Windows.Forms.FlowLayoutPanel();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpMain
            // 
            resources.ApplyResources(this.flpMain, "flpMain");
            this.flpMain.BackColor = System.Drawing.Color.Transparent;
            this.flpMain.ContextMenuStrip = this.cmsMain;
            this.flpMain.Name = "flpMain";
            // 
            // cmsMain
            // 
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.addViewToolStripMenuItem,
                this.removeViewToolStripMenuItem,
                this.renameViewToolStripMenuItem});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.ShowImageMargin = false;
            resources.ApplyResources(this.cmsMain, "cmsMain");
            // 
            // addViewToolStripMenuItem
            // 
            this.addViewToolStripMenuItem.Name = "addViewToolStripMenuItem";
            resources.ApplyResources(this.addViewToolStripMenuItem, "addViewToolStripMenuItem");
            this.addViewToolStripMenuItem.Click += new System.EventHandler(this.addViewToolStripMenuItem_Click);
            // 
            // removeViewToolStripMenuItem
            // 
            this.removeViewToolStripMenuItem.Name = "removeViewToolStripMenuItem";
            resources.ApplyResources(this.removeViewToolStripMenuItem, "removeViewToolStripMenuItem");
            this.removeViewToolStripMenuItem.Click += new System.EventHandler(this.removeViewToolStripMenuItem_Click);
            // 
            // renameViewToolStripMenuItem
            // 
            this.renameViewToolStripMenuItem.Name = "renameViewToolStripMenuItem";
            resources.ApplyResources(this.renameViewToolStripMenuItem, "renameViewToolStripMenuItem");
            this.renameViewToolStripMenuItem.Click += new System.EventHandler(this.renameViewToolStripMenuItem_Click);
            // 
            // ucVisualDataViewer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flpMain);
            this.Name = "ucVisualDataViewer";
            resources.ApplyResources(this, "$this");
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);
            }
        }
    }
