namespace FridgeLog
{
    partial class ucUser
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucUser));
            this.tbName = new System.Windows.Forms.TextBox();
            this.lName = new System.Windows.Forms.Label();
            this.lPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lLevel = new System.Windows.Forms.Label();
            this.cbLevel = new System.Windows.Forms.ComboBox();
            this.gbLimited = new System.Windows.Forms.GroupBox();
            this.bRemove = new System.Windows.Forms.Button();
            this.bAdd = new System.Windows.Forms.Button();
            this.lbPermissions = new System.Windows.Forms.ListBox();
            this.cLimited = new System.Windows.Forms.CheckBox();
            this.epError = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbLimited.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epError)).BeginInit();
            this.SuspendLayout();
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            // 
            // lName
            // 
            resources.ApplyResources(this.lName, "lName");
            this.lName.Name = "lName";
            // 
            // lPassword
            // 
            resources.ApplyResources(this.lPassword, "lPassword");
            this.lPassword.Name = "lPassword";
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            // 
            // lLevel
            // 
            resources.ApplyResources(this.lLevel, "lLevel");
            this.lLevel.Name = "lLevel";
            // 
            // cbLevel
            // 
            this.cbLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLevel.FormattingEnabled = true;
            this.cbLevel.Items.AddRange(new object[] {
            resources.GetString("cbLevel.Items"),
            resources.GetString("cbLevel.Items1"),
            resources.GetString("cbLevel.Items2"),
            resources.GetString("cbLevel.Items3")});
            resources.ApplyResources(this.cbLevel, "cbLevel");
            this.cbLevel.Name = "cbLevel";
            // 
            // gbLimited
            // 
            resources.ApplyResources(this.gbLimited, "gbLimited");
            this.gbLimited.Controls.Add(this.bRemove);
            this.gbLimited.Controls.Add(this.bAdd);
            this.gbLimited.Controls.Add(this.lbPermissions);
            this.gbLimited.Name = "gbLimited";
            this.gbLimited.TabStop = false;
            // 
            // bRemove
            // 
            resources.ApplyResources(this.bRemove, "bRemove");
            this.bRemove.Name = "bRemove";
            this.bRemove.UseVisualStyleBackColor = true;
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // bAdd
            // 
            resources.ApplyResources(this.bAdd, "bAdd");
            this.bAdd.Name = "bAdd";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // lbPermissions
            // 
            resources.ApplyResources(this.lbPermissions, "lbPermissions");
            this.lbPermissions.FormattingEnabled = true;
            this.lbPermissions.Name = "lbPermissions";
            this.lbPermissions.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // cLimited
            // 
            resources.ApplyResources(this.cLimited, "cLimited");
            this.cLimited.Name = "cLimited";
            this.cLimited.UseVisualStyleBackColor = true;
            // 
            // epError
            // 
            this.epError.ContainerControl = this;
            // 
            // ucUser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.cLimited);
            this.Controls.Add(this.gbLimited);
            this.Controls.Add(this.cbLevel);
            this.Controls.Add(this.lLevel);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lPassword);
            this.Controls.Add(this.lName);
            this.Controls.Add(this.tbName);
            this.Name = "ucUser";
            this.gbLimited.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.epError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lName;
        private System.Windows.Forms.Label lPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lLevel;
        private System.Windows.Forms.ComboBox cbLevel;
        private System.Windows.Forms.GroupBox gbLimited;
        private System.Windows.Forms.Button bRemove;
        private System.Windows.Forms.Button bAdd;
        private System.Windows.Forms.ListBox lbPermissions;
        private System.Windows.Forms.CheckBox cLimited;
        private System.Windows.Forms.ErrorProvider epError;
    }
}
