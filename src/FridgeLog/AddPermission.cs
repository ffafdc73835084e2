using System;
using System.Collections.Generic;

namespace FridgeLog
{
	/// <summary>
	/// Offers "branch | fridge" entries to grant to a user; after OK, Permissions holds the ones
	/// ticked, in list order.
	/// </summary>
	public class AddPermission : System.Windows.Forms.Form
	{
		public List<string> Permissions = new List<string>();
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckedListBox clbPermissions;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;

		public AddPermission(List<string> availables)
		{
			InitializeComponent();
			if (availables != null)
				foreach (string P in availables)
					clbPermissions.Items.Add(P);
		}

		private void bOk_Click(object sender, EventArgs e)
		{
			Permissions.Clear();
			foreach (string P in clbPermissions.CheckedItems)
				Permissions.Add(P);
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
			this.clbPermissions = new System.Windows.Forms.CheckedListBox();
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// clbPermissions
			// 
			this.clbPermissions.CheckOnClick = true;
			this.clbPermissions.Location = new System.Drawing.Point(12, 12);
			this.clbPermissions.Name = "clbPermissions";
			this.clbPermissions.Size = new System.Drawing.Size(240, 154);
			this.clbPermissions.TabIndex = 0;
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
			// AddPermission
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Permissions";
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(264, 211);
			this.ControlBox = false;
			this.Controls.Add(this.clbPermissions);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AddPermission";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
