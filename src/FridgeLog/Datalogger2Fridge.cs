/*
 * Links a logger to a fridge chosen by the user. The constructor labels the form and lists every
 * branch, and selecting a branch fills the fridge list through its change handler. OK checks both
 * choices, sets the fridge's TempStick and saves that branch.
 */
using System;
using System.Resources;

namespace FridgeLog
{
	/// <summary>
	/// Assigns a logger that matches no fridge: the user picks a branch and one of its fridges,
	/// and OK makes the logger that fridge's TempStick and saves the branch, so the caller's
	/// FindFridge then finds it.
	/// </summary>
	public class Datalogger2Fridge : System.Windows.Forms.Form
	{
		private Data DataSource;
		private Data.Datalogger D;
		private ResourceManager locRM;
		private string groupLabel;
		private string sensorLabel;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ErrorProvider epError;
		private System.Windows.Forms.Label lTempStick;
		private System.Windows.Forms.Label lDatalogger;
		private System.Windows.Forms.Label lBranch;
		private System.Windows.Forms.ComboBox cbBranch;
		private System.Windows.Forms.Label lFridge;
		private System.Windows.Forms.ComboBox cbFridge;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;

		public Datalogger2Fridge(Data DataSource, Data.Datalogger D, ResourceManager locRM, string groupLabel, string sensorLabel)
		{
			this.DataSource = DataSource;
			this.D = D;
			this.locRM = locRM;
			this.groupLabel = groupLabel;
			this.sensorLabel = sensorLabel;
			InitializeComponent();
			Text = locRM.GetString("strTempStick");
			lTempStick.Text = locRM.GetString("strTempStick");
			lDatalogger.Text = D.ToString();
			lBranch.Text = groupLabel;
			lFridge.Text = sensorLabel;
			foreach (Data.Branch B in DataSource.Branches)
				cbBranch.Items.Add(B);
			// Setting SelectedIndex raises SelectedIndexChanged, so the fridge list is filled
			// before the form shows. With no branches, both lists stay empty and OK flags the
			// branch box.
			if (cbBranch.Items.Count > 0)
				cbBranch.SelectedIndex = 0;
		}

		private void cbBranch_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The list is rebuilt on each change so it only holds fridges of the branch shown; a
			// branch without fridges leaves it empty.
			cbFridge.Items.Clear();
			Data.Branch B = cbBranch.SelectedItem as Data.Branch;
			if (B == null) return;
			foreach (Data.Fridge F in B.Fridges)
				cbFridge.Items.Add(F);
			if (cbFridge.Items.Count > 0)
				cbFridge.SelectedIndex = 0;
		}

		private void bOk_Click(object sender, EventArgs e)
		{
			// Old marks are cleared so only the current problem is flagged.
			epError.Clear();
			Data.Branch B = cbBranch.SelectedItem as Data.Branch;
			if (B == null)
			{
				epError.SetError(cbBranch, locRM.GetString("strBranchSelect") + " " + groupLabel);
				return;
			}
			Data.Fridge F = cbFridge.SelectedItem as Data.Fridge;
			if (F == null)
			{
				epError.SetError(cbFridge, locRM.GetString("strFridgeSelect") + " " + sensorLabel);
				return;
			}
			// The TempStick setter moves a different logger that the fridge already held into
			// DataloggerHistory before storing this one.
			F.TempStick = D;
			// SaveBranch writes the branch file and every fridge file, so the new assignment is on
			// disk before the dialog closes.
			DataSource.SaveBranch(B);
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
			this.components = new System.ComponentModel.Container();
			this.epError = new System.Windows.Forms.ErrorProvider(this.components);
			this.lTempStick = new System.Windows.Forms.Label();
			this.lDatalogger = new System.Windows.Forms.Label();
			this.lBranch = new System.Windows.Forms.Label();
			this.cbBranch = new System.Windows.Forms.ComboBox();
			this.lFridge = new System.Windows.Forms.Label();
			this.cbFridge = new System.Windows.Forms.ComboBox();
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.epError)).BeginInit();
			this.SuspendLayout();
			// 
			// epError
			// 
			this.epError.ContainerControl = this;
			// 
			// lTempStick
			// 
			this.lTempStick.AutoSize = true;
			this.lTempStick.Location = new System.Drawing.Point(12, 15);
			this.lTempStick.Name = "lTempStick";
			// 
			// lDatalogger
			// 
			this.lDatalogger.AutoSize = true;
			this.lDatalogger.Location = new System.Drawing.Point(120, 15);
			this.lDatalogger.Name = "lDatalogger";
			// 
			// lBranch
			// 
			this.lBranch.AutoSize = true;
			this.lBranch.Location = new System.Drawing.Point(12, 42);
			this.lBranch.Name = "lBranch";
			// 
			// cbBranch
			// 
			this.cbBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBranch.Location = new System.Drawing.Point(120, 39);
			this.cbBranch.Name = "cbBranch";
			this.cbBranch.Size = new System.Drawing.Size(200, 21);
			this.cbBranch.TabIndex = 0;
			this.cbBranch.SelectedIndexChanged += new System.EventHandler(this.cbBranch_SelectedIndexChanged);
			// 
			// lFridge
			// 
			this.lFridge.AutoSize = true;
			this.lFridge.Location = new System.Drawing.Point(12, 69);
			this.lFridge.Name = "lFridge";
			// 
			// cbFridge
			// 
			this.cbFridge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFridge.Location = new System.Drawing.Point(120, 66);
			this.cbFridge.Name = "cbFridge";
			this.cbFridge.Size = new System.Drawing.Size(200, 21);
			this.cbFridge.TabIndex = 1;
			// 
			// bOk
			// 
			this.bOk.Location = new System.Drawing.Point(164, 100);
			this.bOk.Name = "bOk";
			this.bOk.Size = new System.Drawing.Size(75, 23);
			this.bOk.TabIndex = 2;
			this.bOk.Text = "OK";
			this.bOk.UseVisualStyleBackColor = true;
			this.bOk.Click += new System.EventHandler(this.bOk_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(245, 100);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 3;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// Datalogger2Fridge
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Datalogger";
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(344, 135);
			this.ControlBox = false;
			this.Controls.Add(this.lTempStick);
			this.Controls.Add(this.lDatalogger);
			this.Controls.Add(this.lBranch);
			this.Controls.Add(this.cbBranch);
			this.Controls.Add(this.lFridge);
			this.Controls.Add(this.cbFridge);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Datalogger2Fridge";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.epError)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
