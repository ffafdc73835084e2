using System;
using System.Collections.Generic;

namespace FridgeLog
{
	/// <summary>
	/// Offers profiles to add to a fridge (null offers none); after OK, Added holds the ones
	/// ticked, in list order.
	/// </summary>
	public class ProfileAdd : System.Windows.Forms.Form
	{
		public List<Data.Profile> Added = new List<Data.Profile>();
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckedListBox clbProfiles;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;

		public ProfileAdd(List<Data.Profile> Profiles)
		{
			InitializeComponent();
			Text = Strings.ResourceManager.GetString("strProfile");
			if (Profiles != null)
				foreach (Data.Profile P in Profiles)
					clbProfiles.Items.Add(P);
		}

		private void bOk_Click(object sender, EventArgs e)
		{
			Added.Clear();
			foreach (Data.Profile P in clbProfiles.CheckedItems)
				Added.Add(P);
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

		private void InitializeComponent()
		{
			this.clbProfiles = new System.Windows.Forms.CheckedListBox();
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// clbProfiles
			// 
			this.clbProfiles.CheckOnClick = true;
			this.clbProfiles.Location = new System.Drawing.Point(12, 12);
			this.clbProfiles.Name = "clbProfiles";
			this.clbProfiles.Size = new System.Drawing.Size(240, 154);
			this.clbProfiles.TabIndex = 0;
			// 
			// bOk
			// 
			this.bOk.Location = new System.Drawing.Point(96, 176);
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
			this.bCancel.Location = new System.Drawing.Point(177, 176);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// ProfileAdd
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Profile";
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(264, 211);
			this.ControlBox = false;
			this.Controls.Add(this.clbProfiles);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProfileAdd";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
