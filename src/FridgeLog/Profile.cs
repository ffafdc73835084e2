/*
 * A dialog around the ucProfile control. The constructor loads P into the control with P2C, and OK
 * runs Check before C2P, so a failed check leaves both P and the dialog as they were.
 */
using System;
using System.Resources;

namespace FridgeLog
{
	/// <summary>
	/// Edits a measurement profile. P is the profile given to the constructor: OK writes the boxes
	/// back into it, Cancel leaves it untouched.
	/// </summary>
	public class Profile : System.Windows.Forms.Form
	{
		public Data.Profile P;
		private ResourceManager locRM;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bOk;
		private ucProfile ucProfileData;

		public Profile(Data.Profile P, ResourceManager locRM)
		{
			this.locRM = locRM;
			this.P = P;
			// InitializeComponent creates ucProfileData, so it must run before the control is
			// given locRM and P.
			InitializeComponent();
			// Check reads its error texts from locRM.
			ucProfileData.locRM = locRM;
			ucProfileData.P2C(P);
			Text = locRM.GetString("strProfile");
		}

		private void bOk_Click(object sender, EventArgs e)
		{
			if (!ucProfileData.Check()) return;
			ucProfileData.C2P(P);
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The buttons and client size follow the control's width and bottom, with a floor of 180
		/// pixels: at width 180, bOk starts at 10 and bCancel at 95.
		/// </summary>
		private void InitializeComponent()
		{
			this.bCancel = new System.Windows.Forms.Button();
			this.bOk = new System.Windows.Forms.Button();
			this.ucProfileData = new FridgeLog.ucProfile();
			this.SuspendLayout();
			// 
			// ucProfileData
			// 
			// The control keeps the size its own layout gives it; the buttons go below it.
			this.ucProfileData.BackColor = System.Drawing.Color.Transparent;
			this.ucProfileData.Location = new System.Drawing.Point(0, 0);
			this.ucProfileData.Name = "ucProfileData";
			this.ucProfileData.TabIndex = 0;
			int w = Math.Max(this.ucProfileData.Width, 180);
			// 
			// bOk
			// 
			this.bOk.Location = new System.Drawing.Point(w - 170, this.ucProfileData.Bottom + 8);
			this.bOk.Name = "bOk";
			this.bOk.Size = new System.Drawing.Size(75, 23);
			this.bOk.TabIndex = 1;
			this.bOk.Text = "OK";
			this.bOk.UseVisualStyleBackColor = true;
			this.bOk.Click += new System.EventHandler(this.bOk_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(w - 85, this.ucProfileData.Bottom + 8);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// Profile
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Profile";
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(w, this.bOk.Bottom + 8);
			this.ControlBox = false;
			this.Controls.Add(this.ucProfileData);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Profile";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
