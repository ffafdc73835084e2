namespace FridgeLog
{
    partial class ucFridge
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFridge));
            this.lName = new System.Windows.Forms.Label();
            this.lUnit = new System.Windows.Forms.Label();
            this.lNote = new System.Windows.Forms.Label();
            this.lDataLogger = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbUnit = new System.Windows.Forms.TextBox();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.cbDataLogger = new System.Windows.Forms.ComboBox();
            this.epError = new System.Windows.Forms.ErrorProvider(this.components);
            this.cbProfiles = new System.Windows.Forms.ComboBox();
            this.lProfiles = new System.Windows.Forms.Label();
            this.bAddProfile = new System.Windows.Forms.Button();
            this.bRemoveProfile = new System.Windows.Forms.Button();
            this.cTemperature = new System.Windows.Forms.CheckBox();
            this.cHumidity = new System.Windows.Forms.CheckBox();
            this.lbDataloggerHistory = new System.Windows.Forms.ListBox();
            this.lDataloggerHistory = new System.Windows.Forms.Label();
            this.tbLabel = new System.Windows.Forms.TextBox();
            this.lLabel = new System.Windows.Forms.Label();
            this.BatteryStatus = new FridgeLog.ucBatteryStatus();
            this.ucPC = new FridgeLog.ucPeriodCalendar();
            ((System.ComponentModel.ISupportInitialize)(this.epError)).BeginInit();
            this.SuspendLayout();
            // 
            // lName
            // 
            resources.ApplyResources(this.lName, "lName");
            this.lName.Name = "lName";
            // 
            // lUnit
            // 
            resources.ApplyResources(this.lUnit, "lUnit");
            this.lUnit.Name = "lUnit";
            // 
            // lNote
            // 
            resources.ApplyResources(this.lNote, "lNote");
            this.lNote.Name = "lNote";
            // 
            // lDataLogger
            // 
            resources.ApplyResources(this.lDataLogger, "lDataLogger");
            this.lDataLogger.Name = "lDataLogger";
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            // 
            // tbUnit
            // 
            resources.ApplyResources(this.tbUnit, "tbUnit");
            this.tbUnit.Name = "tbUnit";
            // 
            // tbNote
            // 
            resources.ApplyResources(this.tbNote, "tbNote");
            this.tbNote.Name = "tbNote";
            // 
            // cbDataLogger
            // 
            this.cbDataLogger.FormattingEnabled = true;
            resources.ApplyResources(this.cbDataLogger, "cbDataLogger");
            this.cbDataLogger.Name = "cbDataLogger";
            // 
            // epError
            // 
            this.epError.ContainerControl = this;
            // 
            // cbProfiles
            // 
            this.cbProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProfiles.FormattingEnabled = true;
            resources.ApplyResources(this.cbProfiles, "cbProfiles");
            this.cbProfiles.Name = "cbProfiles";
            // 
            // lProfiles
            // 
            resources.ApplyResources(this.lProfiles, "lProfiles");
            this.lProfiles.Name = "lProfiles";
            // 
            // bAddProfile
            // 
            resources.ApplyResources(this.bAddProfile, "bAddProfile");
            this.bAddProfile.Name = "bAddProfile";
            this.bAddProfile.UseVisualStyleBackColor = true;
            this.bAddProfile.Click += new System.EventHandler(this.bAddProfile_Click);
            // 
            // bRemoveProfile
            // 
            resources.ApplyResources(this.bRemoveProfile, "bRemoveProfile");
            this.bRemoveProfile.Name = "bRemoveProfile";
            this.bRemoveProfile.UseVisualStyleBackColor = true;
            this.bRemoveProfile.Click += new System.EventHandler(this.bRemoveProfile_Click);
            // 
            // cTemperature
            // 
            resources.ApplyResources(this.cTemperature, "cTemperature");
            this.cTemperature.Name = "cTemperature";
            this.cTemperature.UseVisualStyleBackColor = true;
            // 
            // cHumidity
            // 
            resources.ApplyResources(this.cHumidity, "cHumidity");
            this.cHumidity.Name = "cHumidity";
            this.cHumidity.UseVisualStyleBackColor = true;
            // 
            // lbDataloggerHistory
            // 
            resources.ApplyResources(this.lbDataloggerHistory, "lbDataloggerHistory");
            this.lbDataloggerHistory.FormattingEnabled = true;
            this.lbDataloggerHistory.Name = "lbDataloggerHistory";
            // 
            // lDataloggerHistory
            // 
            resources.ApplyResources(this.lDataloggerHistory, "lDataloggerHistory");
            this.lDataloggerHistory.Name = "lDataloggerHistory";
            // 
            // tbLabel
            // 
            resources.ApplyResources(this.tbLabel, "tbLabel");
            this.tbLabel.Name = "tbLabel";
            // 
            // lLabel
            // 
            resources.ApplyResources(this.lLabel, "lLabel");
            this.lLabel.Name = "lLabel";
            // 
            // BatteryStatus
            // 
            resources.ApplyResources(this.BatteryStatus, "BatteryStatus");
            this.BatteryStatus.EmptyValue = 2.5D;
            this.BatteryStatus.FullValue = 3D;
            this.BatteryStatus.Name = "BatteryStatus";
            this.BatteryStatus.Value = double.NaN;
            // 
            // ucPC
            // 
            this.ucPC.BackColor = System.Drawing.Color.Transparent;
            this.ucPC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.ucPC, "ucPC");
            this.ucPC.Name = "ucPC";
            this.ucPC.PeriodCalendar = null;
            // 
            // ucFridge
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tbLabel);
            this.Controls.Add(this.lLabel);
            this.Controls.Add(this.BatteryStatus);
            this.Controls.Add(this.lDataloggerHistory);
            this.Controls.Add(this.lbDataloggerHistory);
            this.Controls.Add(this.cHumidity);
            this.Controls.Add(this.cTemperature);
            this.Controls.Add(this.ucPC);
            this.Controls.Add(this.bRemoveProfile);
            this.Controls.Add(this.bAddProfile);
            this.Controls.Add(this.cbProfiles);
            this.Controls.Add(this.lProfiles);
            this.Controls.Add(this.cbDataLogger);
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.tbUnit);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lDataLogger);
            this.Controls.Add(this.lNote);
            this.Controls.Add(this.lUnit);
            this.Controls.Add(this.lName);
            this.Name = "ucFridge";
            this.Load += new System.EventHandler(this.ucFridge_Load);
            ((System.ComponentModel.ISupportInitialize)(this.epError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.Label lUnit;
        private System.Windows.Forms.Label lNote;
        private System.Windows.Forms.Label lDataLogger;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.TextBox tbUnit;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.ComboBox cbDataLogger;
        private System.Windows.Forms.ErrorProvider epError;
        private System.Windows.Forms.ComboBox cbProfiles;
        private System.Windows.Forms.Label lProfiles;
        private System.Windows.Forms.Button bAddProfile;
        private System.Windows.Forms.Button bRemoveProfile;
        private ucPeriodCalendar ucPC;
        private System.Windows.Forms.CheckBox cHumidity;
        private System.Windows.Forms.CheckBox cTemperature;
        private System.Windows.Forms.Label lDataloggerHistory;
        private System.Windows.Forms.ListBox lbDataloggerHistory;
        private ucBatteryStatus BatteryStatus;
        private System.Windows.Forms.TextBox tbLabel;
        private System.Windows.Forms.Label lLabel;
    }
}
