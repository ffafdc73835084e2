/*
 * Lists the given items in a CheckedListBox; OK copies the ticked ones into the protected Checked
 * list, which derived dialogs expose. Cancel leaves Checked as it was, which is empty for a new
 * dialog.
 */
using System;
using System.Collections.Generic;

namespace FridgeLog
{
	/// <summary>
	/// Offers items to tick (null offers none); after OK, Checked holds the ones ticked, in list
	/// order. ProfileAdd and AddPermission are this dialog.
	/// </summary>
	public class CheckedListDialog<T> : System.Windows.Forms.Form
	{
		protected List<T> Checked = new List<T>();
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckedListBox clbItems;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;

		public CheckedListDialog(List<T> items, string title)
		{
			// The title goes before the size: under Mono a caption set later cuts the bottom off.
			Text = title;
			InitializeComponent();
			if (items != null)
				foreach (T item in items)
					clbItems.Items.Add(item);
		}

		private void bOk_Click(object sender, EventArgs e)
		{
			// Clearing first stops a second OK from appending the earlier ticks again.
			Checked.Clear();
			foreach (T item in clbItems.CheckedItems)
				Checked.Add(item);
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
			this.clbItems = new System.Windows.Forms.CheckedListBox();
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// clbItems
			// 
			this.clbItems.CheckOnClick = true;
			this.clbItems.Location = new System.Drawing.Point(12, 12);
			this.clbItems.Name = "clbItems";
			this.clbItems.Size = new System.Drawing.Size(240, 154);
			this.clbItems.TabIndex = 0;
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
			// CheckedListDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(264, 211);
			this.ControlBox = false;
			this.Controls.Add(this.clbItems);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CheckedListDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
