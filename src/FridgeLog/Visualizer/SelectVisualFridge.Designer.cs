namespace FridgeLog.Visualizer
    {
    partial class SelectVisualFridge
        {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pMain;
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.ListBox lbBranches;
        public System.Windows.Forms.ListBox lbFridges;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectVisualFridge));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lbBranches = new System.Windows.Forms.ListBox();
            this.lbFridges = new System.Windows.Forms.ListBox();
            this.pMain = new System.Windows.Forms.Panel();
            this.bCancel = new System.Windows.Forms.Button();
            this.bOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.lbBranches);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.lbFridges);
            // 
            // lbBranches
            // 
            resources.ApplyResources(this.lbBranches, "lbBranches");
            this.lbBranches.FormattingEnabled = true;
            this.lbBranches.Name = "lbBranches";
            this.lbBranches.SelectedValueChanged += new System.EventHandler(this.lbBranches_SelectedValueChanged);
            // 
            // lbFridges
            // 
            resources.ApplyResources(this.lbFridges, "lbFridges");
            this.lbFridges.FormattingEnabled = true;
            this.lbFridges.Name = "lbFridges";
            // 
            // pMain
            // 
            resources.ApplyResources(this.pMain, "pMain");
            this.pMain.Controls.Add(this.splitContainer1);
            this.pMain.Name = "pMain";
            // 
            // bCancel
            // 
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Name = "bCancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // bOk
            // 
            resources.ApplyResources(this.bOk, "bOk");
            this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bOk.Name = "bOk";
            this.bOk.UseVisualStyleBackColor = true;
            // 
            // SelectVisualFridge
            // 
            this.AcceptButton = this.bOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.pMain);
            this.Name = "SelectVisualFridge";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pMain.ResumeLayout(false);
            this.ResumeLayout(false);
            }
        }
    }
