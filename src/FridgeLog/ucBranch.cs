/*
 * Edits the name, label and reference of a branch. B2C loads a branch into the text boxes and C2B
 * copies the text boxes back, and Check is meant to run before C2B so that only a valid name is
 * stored.
 */
using System;

namespace FridgeLog
{
	public class ucBranch : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Must be assigned by the owner before Check reports an invalid name, because the error
		/// text is read from it.
		/// </summary>
		public System.Resources.ResourceManager locRM;
		private System.Windows.Forms.ErrorProvider epError;
		private System.Windows.Forms.TextBox tbReference;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lReference;
		private System.Windows.Forms.Label lName;
		private System.Windows.Forms.TextBox tbLabel;
		private System.Windows.Forms.Label lTitle;

		public ucBranch()
		{
			InitializeComponent();
		}

		// Branch -> Controls
		public void B2C(Data.Branch B)
		{
			tbName.Text = B.Name;
			tbLabel.Text = B.Label;
			// A branch that already has a name keeps it, because the name box is locked and C2B
			// writes back the same text.
			if (B.Name.Length != 0) tbName.Enabled = false;
			tbReference.Text = B.Reference;
		}

		// Controls -> Branch
		public void C2B(Data.Branch B)
		{
			B.Name = tbName.Text;
			B.Label = tbLabel.Text;
			B.Reference = tbReference.Text;
		}

		public bool Check()
		{
			epError.Clear();
			// The name must pass Data.NameCheck and contain no character that is invalid in a
			// path. On failure the error icon is placed on the name box and false is returned.
			if ((!Data.NameCheck(tbName.Text)) || (tbName.Text.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1))
			{
				epError.SetError(tbName, locRM.GetString("strBranchNameNotValid"));
				return false;
			}
			return true;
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucBranch));
			this.epError = new System.Windows.Forms.ErrorProvider(this.components);
			this.lName = new System.Windows.Forms.Label();
			this.lReference = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.tbReference = new System.Windows.Forms.TextBox();
			this.tbLabel = new System.Windows.Forms.TextBox();
			this.lTitle = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.epError)).BeginInit();
			this.SuspendLayout();
			// 
			// epError
			// 
			this.epError.ContainerControl = this;
			// 
			// lName
			// 
			resources.ApplyResources(this.lName, "lName");
			this.lName.Name = "lName";
			// 
			// lReference
			// 
			resources.ApplyResources(this.lReference, "lReference");
			this.lReference.Name = "lReference";
			// 
			// tbName
			// 
			resources.ApplyResources(this.tbName, "tbName");
			this.tbName.Name = "tbName";
			// 
			// tbReference
			// 
			resources.ApplyResources(this.tbReference, "tbReference");
			this.tbReference.Name = "tbReference";
			// 
			// tbLabel
			// 
			resources.ApplyResources(this.tbLabel, "tbLabel");
			this.tbLabel.Name = "tbLabel";
			// 
			// lTitle
			// 
			resources.ApplyResources(this.lTitle, "lTitle");
			this.lTitle.Name = "lTitle";
			// 
			// ucBranch
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tbLabel);
			this.Controls.Add(this.lTitle);
			this.Controls.Add(this.tbReference);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.lReference);
			this.Controls.Add(this.lName);
			this.Name = "ucBranch";
			((System.ComponentModel.ISupportInitialize)(this.epError)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
