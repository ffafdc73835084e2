namespace FridgeLog
{
    partial class ucPeriodCalendar
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPeriodCalendar));
            this.lbList = new System.Windows.Forms.ListBox();
            this.cmsLB = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bAddWD = new System.Windows.Forms.Button();
            this.gbWD = new System.Windows.Forms.GroupBox();
            this.dtWTSTo = new System.Windows.Forms.DateTimePicker();
            this.dtWTSFrom = new System.Windows.Forms.DateTimePicker();
            this.cWDD = new System.Windows.Forms.CheckBox();
            this.cWDS = new System.Windows.Forms.CheckBox();
            this.cWDF = new System.Windows.Forms.CheckBox();
            this.cWDG = new System.Windows.Forms.CheckBox();
            this.cWDW = new System.Windows.Forms.CheckBox();
            this.cWDT = new System.Windows.Forms.CheckBox();
            this.cWDM = new System.Windows.Forms.CheckBox();
            this.gbTS = new System.Windows.Forms.GroupBox();
            this.dtTSTo = new System.Windows.Forms.DateTimePicker();
            this.lTSTo = new System.Windows.Forms.Label();
            this.dtTSFrom = new System.Windows.Forms.DateTimePicker();
            this.lTSFrom = new System.Windows.Forms.Label();
            this.bAddTS = new System.Windows.Forms.Button();
            this.gbDTS = new System.Windows.Forms.GroupBox();
            this.dtDTSToT = new System.Windows.Forms.DateTimePicker();
            this.dtDTSFromT = new System.Windows.Forms.DateTimePicker();
            this.bAddDTS = new System.Windows.Forms.Button();
            this.dtDTSToD = new System.Windows.Forms.DateTimePicker();
            this.lDTSTo = new System.Windows.Forms.Label();
            this.dtDTSFromD = new System.Windows.Forms.DateTimePicker();
            this.lDTSFrom = new System.Windows.Forms.Label();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.epError = new System.Windows.Forms.ErrorProvider(this.components);
            this.cmsLB.SuspendLayout();
            this.gbWD.SuspendLayout();
            this.gbTS.SuspendLayout();
            this.gbDTS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epError)).BeginInit();
            this.SuspendLayout();
            // 
            // lbList
            // 
            this.lbList.ContextMenuStrip = this.cmsLB;
            resources.ApplyResources(this.lbList, "lbList");
            this.lbList.FormattingEnabled = true;
            this.lbList.Name = "lbList";
            // 
            // cmsLB
            // 
            this.cmsLB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem});
            this.cmsLB.Name = "cmsLB";
            this.cmsLB.ShowImageMargin = false;
            resources.ApplyResources(this.cmsLB, "cmsLB");
            this.cmsLB.Opening += new System.ComponentModel.CancelEventHandler(this.cmsLB_Opening);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // bAddWD
            // 
            resources.ApplyResources(this.bAddWD, "bAddWD");
            this.bAddWD.Name = "bAddWD";
            this.bAddWD.UseVisualStyleBackColor = true;
            this.bAddWD.Click += new System.EventHandler(this.bAddWD_Click);
            // 
            // gbWD
            // 
            this.gbWD.Controls.Add(this.dtWTSTo);
            this.gbWD.Controls.Add(this.dtWTSFrom);
            this.gbWD.Controls.Add(this.cWDD);
            this.gbWD.Controls.Add(this.cWDS);
            this.gbWD.Controls.Add(this.cWDF);
            this.gbWD.Controls.Add(this.cWDG);
            this.gbWD.Controls.Add(this.cWDW);
            this.gbWD.Controls.Add(this.cWDT);
            this.gbWD.Controls.Add(this.bAddWD);
            this.gbWD.Controls.Add(this.cWDM);
            resources.ApplyResources(this.gbWD, "gbWD");
            this.gbWD.Name = "gbWD";
            this.gbWD.TabStop = false;
            // 
            // dtWTSTo
            // 
            this.dtWTSTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtWTSTo, "dtWTSTo");
            this.dtWTSTo.Name = "dtWTSTo";
            this.dtWTSTo.ShowUpDown = true;
            // 
            // dtWTSFrom
            // 
            this.dtWTSFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtWTSFrom, "dtWTSFrom");
            this.dtWTSFrom.Name = "dtWTSFrom";
            this.dtWTSFrom.ShowUpDown = true;
            // 
            // cWDD
            // 
            resources.ApplyResources(this.cWDD, "cWDD");
            this.cWDD.Name = "cWDD";
            this.cWDD.UseVisualStyleBackColor = true;
            // 
            // cWDS
            // 
            resources.ApplyResources(this.cWDS, "cWDS");
            this.cWDS.Name = "cWDS";
            this.cWDS.UseVisualStyleBackColor = true;
            // 
            // cWDF
            // 
            resources.ApplyResources(this.cWDF, "cWDF");
            this.cWDF.Name = "cWDF";
            this.cWDF.UseVisualStyleBackColor = true;
            // 
            // cWDG
            // 
            resources.ApplyResources(this.cWDG, "cWDG");
            this.cWDG.Name = "cWDG";
            this.cWDG.UseVisualStyleBackColor = true;
            // 
            // cWDW
            // 
            resources.ApplyResources(this.cWDW, "cWDW");
            this.cWDW.Name = "cWDW";
            this.cWDW.UseVisualStyleBackColor = true;
            // 
            // cWDT
            // 
            resources.ApplyResources(this.cWDT, "cWDT");
            this.cWDT.Name = "cWDT";
            this.cWDT.UseVisualStyleBackColor = true;
            // 
            // cWDM
            // 
            resources.ApplyResources(this.cWDM, "cWDM");
            this.cWDM.Name = "cWDM";
            this.cWDM.UseVisualStyleBackColor = true;
            // 
            // gbTS
            // 
            this.gbTS.Controls.Add(this.dtTSTo);
            this.gbTS.Controls.Add(this.lTSTo);
            this.gbTS.Controls.Add(this.dtTSFrom);
            this.gbTS.Controls.Add(this.lTSFrom);
            this.gbTS.Controls.Add(this.bAddTS);
            resources.ApplyResources(this.gbTS, "gbTS");
            this.gbTS.Name = "gbTS";
            this.gbTS.TabStop = false;
            // 
            // dtTSTo
            // 
            this.dtTSTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtTSTo, "dtTSTo");
            this.dtTSTo.Name = "dtTSTo";
            this.dtTSTo.ShowUpDown = true;
            // 
            // lTSTo
            // 
            resources.ApplyResources(this.lTSTo, "lTSTo");
            this.lTSTo.Name = "lTSTo";
            // 
            // dtTSFrom
            // 
            this.dtTSFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtTSFrom, "dtTSFrom");
            this.dtTSFrom.Name = "dtTSFrom";
            this.dtTSFrom.ShowUpDown = true;
            // 
            // lTSFrom
            // 
            resources.ApplyResources(this.lTSFrom, "lTSFrom");
            this.lTSFrom.Name = "lTSFrom";
            // 
            // bAddTS
            // 
            resources.ApplyResources(this.bAddTS, "bAddTS");
            this.bAddTS.Name = "bAddTS";
            this.bAddTS.UseVisualStyleBackColor = true;
            this.bAddTS.Click += new System.EventHandler(this.bAddTS_Click);
            // 
            // gbDTS
            // 
            this.gbDTS.Controls.Add(this.dtDTSToT);
            this.gbDTS.Controls.Add(this.dtDTSFromT);
            this.gbDTS.Controls.Add(this.bAddDTS);
            this.gbDTS.Controls.Add(this.dtDTSToD);
            this.gbDTS.Controls.Add(this.lDTSTo);
            this.gbDTS.Controls.Add(this.dtDTSFromD);
            this.gbDTS.Controls.Add(this.lDTSFrom);
            resources.ApplyResources(this.gbDTS, "gbDTS");
            this.gbDTS.Name = "gbDTS";
            this.gbDTS.TabStop = false;
            // 
            // dtDTSToT
            // 
            this.dtDTSToT.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtDTSToT, "dtDTSToT");
            this.dtDTSToT.Name = "dtDTSToT";
            this.dtDTSToT.ShowUpDown = true;
            // 
            // dtDTSFromT
            // 
            this.dtDTSFromT.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dtDTSFromT, "dtDTSFromT");
            this.dtDTSFromT.Name = "dtDTSFromT";
            this.dtDTSFromT.ShowUpDown = true;
            // 
            // bAddDTS
            // 
            resources.ApplyResources(this.bAddDTS, "bAddDTS");
            this.bAddDTS.Name = "bAddDTS";
            this.bAddDTS.UseVisualStyleBackColor = true;
            this.bAddDTS.Click += new System.EventHandler(this.bAddDTS_Click);
            // 
            // dtDTSToD
            // 
            this.dtDTSToD.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtDTSToD, "dtDTSToD");
            this.dtDTSToD.Name = "dtDTSToD";
            // 
            // lDTSTo
            // 
            resources.ApplyResources(this.lDTSTo, "lDTSTo");
            this.lDTSTo.Name = "lDTSTo";
            // 
            // dtDTSFromD
            // 
            this.dtDTSFromD.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtDTSFromD, "dtDTSFromD");
            this.dtDTSFromD.Name = "dtDTSFromD";
            // 
            // lDTSFrom
            // 
            resources.ApplyResources(this.lDTSFrom, "lDTSFrom");
            this.lDTSFrom.Name = "lDTSFrom";
            // 
            // tbNote
            // 
            resources.ApplyResources(this.tbNote, "tbNote");
            this.tbNote.Name = "tbNote";
            // 
            // epError
            // 
            this.epError.ContainerControl = this;
            // 
            // ucPeriodCalendar
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.lbList);
            this.Controls.Add(this.gbWD);
            this.Controls.Add(this.gbDTS);
            this.Controls.Add(this.gbTS);
            this.Name = "ucPeriodCalendar";
            this.cmsLB.ResumeLayout(false);
            this.gbWD.ResumeLayout(false);
            this.gbWD.PerformLayout();
            this.gbTS.ResumeLayout(false);
            this.gbTS.PerformLayout();
            this.gbDTS.ResumeLayout(false);
            this.gbDTS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox lbList;
        private System.Windows.Forms.Button bAddWD;
        private System.Windows.Forms.GroupBox gbWD;
        private System.Windows.Forms.CheckBox cWDT;
        private System.Windows.Forms.CheckBox cWDM;
        private System.Windows.Forms.CheckBox cWDW;
        private System.Windows.Forms.CheckBox cWDD;
        private System.Windows.Forms.CheckBox cWDS;
        private System.Windows.Forms.CheckBox cWDF;
        private System.Windows.Forms.CheckBox cWDG;
        private System.Windows.Forms.GroupBox gbTS;
        private System.Windows.Forms.DateTimePicker dtTSTo;
        private System.Windows.Forms.Label lTSTo;
        private System.Windows.Forms.DateTimePicker dtTSFrom;
        private System.Windows.Forms.Label lTSFrom;
        private System.Windows.Forms.Button bAddTS;
        private System.Windows.Forms.GroupBox gbDTS;
        private System.Windows.Forms.DateTimePicker dtDTSToD;
        private System.Windows.Forms.Label lDTSTo;
        private System.Windows.Forms.DateTimePicker dtDTSFromD;
        private System.Windows.Forms.Label lDTSFrom;
        private System.Windows.Forms.Button bAddDTS;
        private System.Windows.Forms.ContextMenuStrip cmsLB;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.DateTimePicker dtDTSFromT;
        private System.Windows.Forms.DateTimePicker dtDTSToT;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.ErrorProvider epError;
        private System.Windows.Forms.DateTimePicker dtWTSTo;
        private System.Windows.Forms.DateTimePicker dtWTSFrom;
    }
}
