/*
 * Loads a branch into the embedded ucBranch control and writes it back on OK only after the
 * control's checks pass. The form sizes itself around that control.
 */
using System;
using System.Resources;

namespace FridgeLog
{
	/// <summary>
	/// Edits a branch, titled with the group label. B is the branch given to the constructor: OK
	/// writes the boxes back into it, Cancel leaves it untouched.
	/// </summary>
	public class Branch : System.Windows.Forms.Form
	{
		public Data.Branch B;
		private ResourceManager locRM;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bOk;
		private ucBranch ucBranchData;

		public Branch(Data.Branch B, ResourceManager locRM, string groupLabel)
		{
			this.locRM = locRM;
			this.B = B;
			InitializeComponent();
			// Check reads its error texts from locRM.
			ucBranchData.locRM = locRM;
			ucBranchData.B2C(B);
			Text = groupLabel;
		}

		private void bOk_Click(object sender, EventArgs e)
		{
			// Returning here keeps the dialog open so the user can correct the boxes.
			if (!ucBranchData.Check()) return;
			ucBranchData.C2B(B);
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
		/// Button positions follow w. For example, when w is 180, OK sits at x 10 and Cancel at x
		/// 95.
		/// </summary>
		private void InitializeComponent()
		{
			this.bCancel = new System.Windows.Forms.Button();
			this.bOk = new System.Windows.Forms.Button();
			this.ucBranchData = new FridgeLog.ucBranch();
			this.SuspendLayout();
			// 
			// ucBranchData
			// 
			// The control keeps the size its own layout gives it; the buttons go below it.
			this.ucBranchData.BackColor = System.Drawing.Color.Transparent;
			this.ucBranchData.Location = new System.Drawing.Point(0, 0);
			this.ucBranchData.Name = "ucBranchData";
			this.ucBranchData.TabIndex = 0;
			int w = Math.Max(this.ucBranchData.Width, 180);
			// 
			// bOk
			// 
			this.bOk.Location = new System.Drawing.Point(w - 170, this.ucBranchData.Bottom + 8);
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
			this.bCancel.Location = new System.Drawing.Point(w - 85, this.ucBranchData.Bottom + 8);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// Branch
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Branch";
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(w, this.bOk.Bottom + 8);
			this.ControlBox = false;
			this.Controls.Add(this.ucBranchData);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Branch";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
