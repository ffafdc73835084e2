/*
 * A modal dialog for one error record. Error_Load turns the caller's dtClosed into the tick and
 * the picker, and cClosed_CheckedChanged keeps the picker usable only while ticked. bOk_Click
 * checks the boxes and then turns the tick back into dtClosed. A failed check marks its box
 * through epError and leaves the dialog open, while Cancel closes it without changing dtClosed.
 */
using System;
using System.Resources;

namespace FridgeLog
{
	/// <summary>
	/// Edits a fridge's error (non-conformity). The caller fills the public boxes, lWhen and
	/// dtClosed before ShowDialog and reads them back after OK. dtClosed is DateTime.MinValue while
	/// the error is open; ticking cClosed closes it at the date of dtpClosed.
	/// </summary>
	public class Error : System.Windows.Forms.Form
	{
		public ResourceManager locRM;
		public System.Windows.Forms.TextBox tbWhat;
		public System.Windows.Forms.TextBox tbCorrection;
		public System.Windows.Forms.TextBox tbNote;
		public System.Windows.Forms.Label lWhen;
		public DateTime dtClosed = DateTime.MinValue;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ErrorProvider epError;
		private System.Windows.Forms.Label lWhenTitle;
		private System.Windows.Forms.Label lWhat;
		private System.Windows.Forms.Label lCorrection;
		private System.Windows.Forms.Label lNote;
		private System.Windows.Forms.CheckBox cClosed;
		private System.Windows.Forms.DateTimePicker dtpClosed;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;

		public Error()
		{
			InitializeComponent();
		}

		/// <summary>
		/// locRM and dtClosed are set by the caller after the constructor, so they are read here.
		/// </summary>
		private void Error_Load(object sender, EventArgs e)
		{
			// Without a ResourceManager the designer's default texts stay on the title and labels.
			if (locRM != null)
			{
				Text = locRM.GetString("strError");
				lWhenTitle.Text = locRM.GetString("strDateTime");
				lWhat.Text = locRM.GetString("strDescription");
				lCorrection.Text = locRM.GetString("strFix");
				cClosed.Text = locRM.GetString("strClosed");
			}
			// With dtClosed left at MinValue the box starts unticked and the picker, though
			// disabled, shows the current time as a starting value.
			cClosed.Checked = dtClosed != DateTime.MinValue;
			dtpClosed.Value = cClosed.Checked ? dtClosed : DateTime.Now;
			dtpClosed.Enabled = cClosed.Checked;
		}

		private void cClosed_CheckedChanged(object sender, EventArgs e)
		{
			dtpClosed.Enabled = cClosed.Checked;
		}

		/// <summary>
		/// A description is required, and an error can only be closed with its correction written.
		/// </summary>
		private void bOk_Click(object sender, EventArgs e)
		{
			// Clearing first removes marks left by an earlier failed click, so only the current
			// failure shows.
			epError.Clear();
			if (tbWhat.Text.Trim().Length == 0)
			{
				epError.SetError(tbWhat, locRM.GetString("strWhatVoid"));
				return;
			}
			if (cClosed.Checked && tbCorrection.Text.Trim().Length == 0)
			{
				epError.SetError(tbCorrection, locRM.GetString("strCorrectionVoid"));
				return;
			}
			// Unticking before OK reopens a closed error by writing MinValue back, and the
			// picker's value is taken only when ticked.
			dtClosed = cClosed.Checked ? dtpClosed.Value : DateTime.MinValue;
			// Setting DialogResult ends ShowDialog, and the early returns above leave the dialog
			// open.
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
			this.lWhenTitle = new System.Windows.Forms.Label();
			this.lWhen = new System.Windows.Forms.Label();
			this.lWhat = new System.Windows.Forms.Label();
			this.tbWhat = new System.Windows.Forms.TextBox();
			this.lCorrection = new System.Windows.Forms.Label();
			this.tbCorrection = new System.Windows.Forms.TextBox();
			this.lNote = new System.Windows.Forms.Label();
			this.tbNote = new System.Windows.Forms.TextBox();
			this.cClosed = new System.Windows.Forms.CheckBox();
			this.dtpClosed = new System.Windows.Forms.DateTimePicker();
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.epError)).BeginInit();
			this.SuspendLayout();
			// 
			// epError
			// 
			this.epError.ContainerControl = this;
			// 
			// lWhenTitle
			// 
			this.lWhenTitle.AutoSize = true;
			this.lWhenTitle.Location = new System.Drawing.Point(12, 12);
			this.lWhenTitle.Name = "lWhenTitle";
			this.lWhenTitle.Text = "Date/time";
			// 
			// lWhen
			// 
			this.lWhen.AutoSize = true;
			this.lWhen.Location = new System.Drawing.Point(130, 12);
			this.lWhen.Name = "lWhen";
			// 
			// lWhat
			// 
			this.lWhat.AutoSize = true;
			this.lWhat.Location = new System.Drawing.Point(12, 38);
			this.lWhat.Name = "lWhat";
			this.lWhat.Text = "Description";
			// 
			// tbWhat
			// 
			this.tbWhat.Location = new System.Drawing.Point(130, 35);
			this.tbWhat.Multiline = true;
			this.tbWhat.Name = "tbWhat";
			this.tbWhat.Size = new System.Drawing.Size(230, 40);
			this.tbWhat.TabIndex = 0;
			// 
			// lCorrection
			// 
			this.lCorrection.AutoSize = true;
			this.lCorrection.Location = new System.Drawing.Point(12, 84);
			this.lCorrection.Name = "lCorrection";
			this.lCorrection.Text = "Correction";
			// 
			// tbCorrection
			// 
			this.tbCorrection.Location = new System.Drawing.Point(130, 81);
			this.tbCorrection.Multiline = true;
			this.tbCorrection.Name = "tbCorrection";
			this.tbCorrection.Size = new System.Drawing.Size(230, 40);
			this.tbCorrection.TabIndex = 1;
			// 
			// lNote
			// 
			this.lNote.AutoSize = true;
			this.lNote.Location = new System.Drawing.Point(12, 130);
			this.lNote.Name = "lNote";
			this.lNote.Text = "Note";
			// 
			// tbNote
			// 
			this.tbNote.Location = new System.Drawing.Point(130, 127);
			this.tbNote.Multiline = true;
			this.tbNote.Name = "tbNote";
			this.tbNote.Size = new System.Drawing.Size(230, 40);
			this.tbNote.TabIndex = 2;
			// 
			// cClosed
			// 
			this.cClosed.Location = new System.Drawing.Point(12, 175);
			this.cClosed.Name = "cClosed";
			this.cClosed.Size = new System.Drawing.Size(110, 17);
			this.cClosed.TabIndex = 3;
			this.cClosed.Text = "Closed";
			this.cClosed.UseVisualStyleBackColor = true;
			this.cClosed.CheckedChanged += new System.EventHandler(this.cClosed_CheckedChanged);
			// 
			// dtpClosed
			// 
			this.dtpClosed.Enabled = false;
			this.dtpClosed.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpClosed.Location = new System.Drawing.Point(130, 173);
			this.dtpClosed.Name = "dtpClosed";
			this.dtpClosed.Size = new System.Drawing.Size(230, 20);
			this.dtpClosed.TabIndex = 4;
			// 
			// bOk
			// 
			this.bOk.Location = new System.Drawing.Point(204, 208);
			this.bOk.Name = "bOk";
			this.bOk.Size = new System.Drawing.Size(75, 23);
			this.bOk.TabIndex = 5;
			this.bOk.Text = "OK";
			this.bOk.UseVisualStyleBackColor = true;
			this.bOk.Click += new System.EventHandler(this.bOk_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(285, 208);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 6;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// Error
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Error";
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(384, 243);
			this.ControlBox = false;
			this.Controls.Add(this.lWhenTitle);
			this.Controls.Add(this.lWhen);
			this.Controls.Add(this.lWhat);
			this.Controls.Add(this.tbWhat);
			this.Controls.Add(this.lCorrection);
			this.Controls.Add(this.tbCorrection);
			this.Controls.Add(this.lNote);
			this.Controls.Add(this.tbNote);
			this.Controls.Add(this.cClosed);
			this.Controls.Add(this.dtpClosed);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Error";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.Error_Load);
			((System.ComponentModel.ISupportInitialize)(this.epError)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
