namespace FridgeLog {
	partial class Fridge {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fridge));
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.ucFridgeData = new FridgeLog.ucFridge();
			this.SuspendLayout();
			// 
			// bOk
			// 
			this.bOk.AccessibleDescription = null;
			this.bOk.AccessibleName = null;
			resources.ApplyResources(this.bOk, "bOk");
			this.bOk.BackgroundImage = null;
			this.bOk.Font = null;
			this.bOk.Name = "bOk";
			this.bOk.UseVisualStyleBackColor = true;
			this.bOk.Click += new System.EventHandler(this.bOk_Click);
			// 
			// bCancel
			// 
			this.bCancel.AccessibleDescription = null;
			this.bCancel.AccessibleName = null;
			resources.ApplyResources(this.bCancel, "bCancel");
			this.bCancel.BackgroundImage = null;
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Font = null;
			this.bCancel.Name = "bCancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// ucFridgeData
			// 
			this.ucFridgeData.AccessibleDescription = null;
			this.ucFridgeData.AccessibleName = null;
			resources.ApplyResources(this.ucFridgeData, "ucFridgeData");
			this.ucFridgeData.BackColor = System.Drawing.Color.Transparent;
			this.ucFridgeData.BackgroundImage = null;
			this.ucFridgeData.Name = "ucFridgeData";
			// 
			// Fridge
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.ControlBox = false;
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.ucFridgeData);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.Name = "Fridge";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}

		#endregion

		private ucFridge ucFridgeData;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;
	}
}
