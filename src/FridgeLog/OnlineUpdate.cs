/*
 * A fixed yes/no dialog whose buttons carry their own DialogResult, so no click handler runs and
 * the caller reads ShowDialog's result.
 */
using System;

namespace FridgeLog
{
	/// <summary>
	/// Says that the update server offers a newer version. OK means update now (the caller runs
	/// the update and exits), Cancel goes on with this version. The caller keeps the updater.
	/// </summary>
	public class OnlineUpdate : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lMessage;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;

		public OnlineUpdate(ZalnoTecCloud.ZalnoTecCloudUpdate Updater)
		{
			InitializeComponent();
			// Only the title is localized, and the message and button texts keep the designer's
			// wording.
			Text = Strings.ResourceManager.GetString("strInfo");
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
			this.lMessage = new System.Windows.Forms.Label();
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lMessage
			// 
			this.lMessage.Location = new System.Drawing.Point(12, 12);
			this.lMessage.Name = "lMessage";
			this.lMessage.Size = new System.Drawing.Size(290, 40);
			this.lMessage.Text = "A new version of the program is available. Update now?";
			// 
			// bOk
			// 
			this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOk.Location = new System.Drawing.Point(146, 60);
			this.bOk.Name = "bOk";
			this.bOk.Size = new System.Drawing.Size(75, 23);
			this.bOk.TabIndex = 0;
			this.bOk.Text = "OK";
			this.bOk.UseVisualStyleBackColor = true;
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(227, 60);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 1;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// OnlineUpdate
			// 
			this.AcceptButton = this.bOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Update";
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(314, 95);
			this.ControlBox = false;
			this.Controls.Add(this.lMessage);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "OnlineUpdate";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
	}
}
