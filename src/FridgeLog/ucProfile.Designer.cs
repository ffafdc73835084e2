namespace FridgeLog
{
    partial class ucProfile
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucProfile));
            this.lName = new System.Windows.Forms.Label();
            this.lRate = new System.Windows.Forms.Label();
            this.lAMax = new System.Windows.Forms.Label();
            this.lMax = new System.Windows.Forms.Label();
            this.lMin = new System.Windows.Forms.Label();
            this.lAMin = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbRate = new System.Windows.Forms.TextBox();
            this.tbMax = new System.Windows.Forms.TextBox();
            this.tbMin = new System.Windows.Forms.TextBox();
            this.tbEnergy = new System.Windows.Forms.TextBox();
            this.tbAMax = new System.Windows.Forms.TextBox();
            this.lEnergy = new System.Windows.Forms.Label();
            this.tbAMin = new System.Windows.Forms.TextBox();
            this.epError = new System.Windows.Forms.ErrorProvider(this.components);
            this.tbHMin = new System.Windows.Forms.TextBox();
            this.tbHMax = new System.Windows.Forms.TextBox();
            this.lHMin = new System.Windows.Forms.Label();
            this.lHMax = new System.Windows.Forms.Label();
            this.tbSample = new System.Windows.Forms.TextBox();
            this.lSample = new System.Windows.Forms.Label();
            this.gbMKT = new System.Windows.Forms.GroupBox();
            this.tbMaxHyst = new System.Windows.Forms.TextBox();
            this.lHysteresys = new System.Windows.Forms.Label();
            this.tbMinHyst = new System.Windows.Forms.TextBox();
            this.tbHMinHyst = new System.Windows.Forms.TextBox();
            this.tbHMaxHyst = new System.Windows.Forms.TextBox();
            this.tbLabel = new System.Windows.Forms.TextBox();
            this.lLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.epError)).BeginInit();
            this.gbMKT.SuspendLayout();
            this.SuspendLayout();
            // 
            // lName
            // 
            resources.ApplyResources(this.lName, "lName");
            this.lName.Name = "lName";
            // 
            // lRate
            // 
            resources.ApplyResources(this.lRate, "lRate");
            this.lRate.Name = "lRate";
            // 
            // lAMax
            // 
            resources.ApplyResources(this.lAMax, "lAMax");
            this.lAMax.Name = "lAMax";
            // 
            // lMax
            // 
            resources.ApplyResources(this.lMax, "lMax");
            this.lMax.Name = "lMax";
            // 
            // lMin
            // 
            resources.ApplyResources(this.lMin, "lMin");
            this.lMin.Name = "lMin";
            // 
            // lAMin
            // 
            resources.ApplyResources(this.lAMin, "lAMin");
            this.lAMin.Name = "lAMin";
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            // 
            // tbRate
            // 
            resources.ApplyResources(this.tbRate, "tbRate");
            this.tbRate.Name = "tbRate";
            // 
            // tbMax
            // 
            resources.ApplyResources(this.tbMax, "tbMax");
            this.tbMax.Name = "tbMax";
            // 
            // tbMin
            // 
            resources.ApplyResources(this.tbMin, "tbMin");
            this.tbMin.Name = "tbMin";
            // 
            // tbEnergy
            // 
            resources.ApplyResources(this.tbEnergy, "tbEnergy");
            this.tbEnergy.Name = "tbEnergy";
            // 
            // tbAMax
            // 
            resources.ApplyResources(this.tbAMax, "tbAMax");
            this.tbAMax.Name = "tbAMax";
            // 
            // lEnergy
            // 
            resources.ApplyResources(this.lEnergy, "lEnergy");
            this.lEnergy.Name = "lEnergy";
            // 
            // tbAMin
            // 
            resources.ApplyResources(this.tbAMin, "tbAMin");
            this.tbAMin.Name = "tbAMin";
            // 
            // epError
            // 
            this.epError.ContainerControl = this;
            // 
            // tbHMin
            // 
            resources.ApplyResources(this.tbHMin, "tbHMin");
            this.tbHMin.Name = "tbHMin";
            // 
            // tbHMax
            // 
            resources.ApplyResources(this.tbHMax, "tbHMax");
            this.tbHMax.Name = "tbHMax";
            // 
            // lHMin
            // 
            resources.ApplyResources(this.lHMin, "lHMin");
            this.lHMin.Name = "lHMin";
            // 
            // lHMax
            // 
            resources.ApplyResources(this.lHMax, "lHMax");
            this.lHMax.Name = "lHMax";
            // 
            // tbSample
            // 
            resources.ApplyResources(this.tbSample, "tbSample");
            this.tbSample.Name = "tbSample";
            // 
            // lSample
            // 
            resources.ApplyResources(this.lSample, "lSample");
            this.lSample.Name = "lSample";
            // 
            // gbMKT
            // 
            this.gbMKT.Controls.Add(this.tbMax);
            this.gbMKT.Controls.Add(this.tbMin);
            this.gbMKT.Controls.Add(this.tbEnergy);
            this.gbMKT.Controls.Add(this.lMax);
            this.gbMKT.Controls.Add(this.lMin);
            this.gbMKT.Controls.Add(this.lEnergy);
            resources.ApplyResources(this.gbMKT, "gbMKT");
            this.gbMKT.Name = "gbMKT";
            this.gbMKT.TabStop = false;
            // 
            // tbMaxHyst
            // 
            resources.ApplyResources(this.tbMaxHyst, "tbMaxHyst");
            this.tbMaxHyst.Name = "tbMaxHyst";
            // 
            // lHysteresys
            // 
            resources.ApplyResources(this.lHysteresys, "lHysteresys");
            this.lHysteresys.Name = "lHysteresys";
            // 
            // tbMinHyst
            // 
            resources.ApplyResources(this.tbMinHyst, "tbMinHyst");
            this.tbMinHyst.Name = "tbMinHyst";
            // 
            // tbHMinHyst
            // 
            resources.ApplyResources(this.tbHMinHyst, "tbHMinHyst");
            this.tbHMinHyst.Name = "tbHMinHyst";
            // 
            // tbHMaxHyst
            // 
            resources.ApplyResources(this.tbHMaxHyst, "tbHMaxHyst");
            this.tbHMaxHyst.Name = "tbHMaxHyst";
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
            // ucProfile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tbLabel);
            this.Controls.Add(this.lLabel);
            this.Controls.Add(this.tbHMinHyst);
            this.Controls.Add(this.tbHMaxHyst);
            this.Controls.Add(this.tbMinHyst);
            this.Controls.Add(this.lHysteresys);
            this.Controls.Add(this.tbMaxHyst);
            this.Controls.Add(this.gbMKT);
            this.Controls.Add(this.tbSample);
            this.Controls.Add(this.lSample);
            this.Controls.Add(this.tbHMin);
            this.Controls.Add(this.tbHMax);
            this.Controls.Add(this.lHMin);
            this.Controls.Add(this.lHMax);
            this.Controls.Add(this.tbAMin);
            this.Controls.Add(this.tbAMax);
            this.Controls.Add(this.tbRate);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lAMin);
            this.Controls.Add(this.lAMax);
            this.Controls.Add(this.lRate);
            this.Controls.Add(this.lName);
            this.Name = "ucProfile";
            ((System.ComponentModel.ISupportInitialize)(this.epError)).EndInit();
            this.gbMKT.ResumeLayout(false);
            this.gbMKT.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.Label lRate;
        private System.Windows.Forms.Label lAMax;
        private System.Windows.Forms.Label lMax;
        private System.Windows.Forms.Label lMin;
        private System.Windows.Forms.Label lAMin;
        private System.Windows.Forms.Label lEnergy;

        private System.Windows.Forms.ErrorProvider epError;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.TextBox tbRate;
        private System.Windows.Forms.TextBox tbMax;
        private System.Windows.Forms.TextBox tbMin;
        private System.Windows.Forms.TextBox tbEnergy;
        private System.Windows.Forms.TextBox tbAMax;
        private System.Windows.Forms.TextBox tbAMin;

        private System.Windows.Forms.TextBox tbHMin;
        private System.Windows.Forms.TextBox tbHMax;
        private System.Windows.Forms.Label lHMin;
        private System.Windows.Forms.Label lHMax;
        private System.Windows.Forms.TextBox tbSample;
        private System.Windows.Forms.Label lSample;
        private System.Windows.Forms.GroupBox gbMKT;
        private System.Windows.Forms.TextBox tbHMinHyst;
        private System.Windows.Forms.TextBox tbHMaxHyst;
        private System.Windows.Forms.TextBox tbMinHyst;
        private System.Windows.Forms.Label lHysteresys;
        private System.Windows.Forms.TextBox tbMaxHyst;
        private System.Windows.Forms.TextBox tbLabel;
        private System.Windows.Forms.Label lLabel;
    }
}
