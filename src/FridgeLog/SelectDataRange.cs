/*
 * A modal dialog that checks the range only on OK. A start later than the end marks dtTo through
 * epError and keeps the dialog open, and any other pair closes it with OK.
 */
using System;
using System.Resources;

namespace FridgeLog
{
	/// <summary>
	/// Asks for a time range. The caller sets dtFrom and dtTo before ShowDialog and reads them
	/// after OK.
	/// </summary>
	public class SelectDataRange : System.Windows.Forms.Form
	{
		public System.Windows.Forms.DateTimePicker dtFrom;
		public System.Windows.Forms.DateTimePicker dtTo;
		// The caller passes no ResourceManager: the program's strings, in the current UI culture.
		private ResourceManager locRM = Strings.ResourceManager;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ErrorProvider epError;
		private System.Windows.Forms.Label lFrom;
		private System.Windows.Forms.Label lTo;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;

		public SelectDataRange()
		{
			InitializeComponent();
			// The labels are set after InitializeComponent, which creates them, and the title and
			// buttons keep their designer text.
			lFrom.Text = locRM.GetString("strFromDate");
			lTo.Text = locRM.GetString("strToDate");
		}

		private void bOk_Click(object sender, EventArgs e)
		{
			// Clearing first removes a mark left by an earlier failed try.
			epError.Clear();
			// Equal values pass, so a range holding a single instant is accepted.
			if (dtFrom.Value > dtTo.Value)
			{
				epError.SetError(dtTo, locRM.GetString("strTimeRangeNotValid"));
				return;
			}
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
			this.lFrom = new System.Windows.Forms.Label();
			this.dtFrom = new System.Windows.Forms.DateTimePicker();
			this.lTo = new System.Windows.Forms.Label();
			this.dtTo = new System.Windows.Forms.DateTimePicker();
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.epError)).BeginInit();
			this.SuspendLayout();
			// 
			// epError
			// 
			this.epError.ContainerControl = this;
			// 
			// lFrom
			// 
			this.lFrom.AutoSize = true;
			this.lFrom.Location = new System.Drawing.Point(12, 15);
			this.lFrom.Name = "lFrom";
			// 
			// dtFrom
			// 
			this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtFrom.Location = new System.Drawing.Point(110, 12);
			this.dtFrom.Name = "dtFrom";
			this.dtFrom.Size = new System.Drawing.Size(130, 20);
			this.dtFrom.TabIndex = 0;
			// 
			// lTo
			// 
			this.lTo.AutoSize = true;
			this.lTo.Location = new System.Drawing.Point(12, 41);
			this.lTo.Name = "lTo";
			// 
			// dtTo
			// 
			this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtTo.Location = new System.Drawing.Point(110, 38);
			this.dtTo.Name = "dtTo";
			this.dtTo.Size = new System.Drawing.Size(130, 20);
			this.dtTo.TabIndex = 1;
			// 
			// bOk
			// 
			this.bOk.Location = new System.Drawing.Point(84, 72);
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
			this.bCancel.Location = new System.Drawing.Point(165, 72);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 3;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// SelectDataRange
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Time range";
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(264, 107);
			this.ControlBox = false;
			this.Controls.Add(this.lFrom);
			this.Controls.Add(this.dtFrom);
			this.Controls.Add(this.lTo);
			this.Controls.Add(this.dtTo);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SelectDataRange";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.epError)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
