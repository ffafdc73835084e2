/*
 * Lists alarm log entries, one row per entry whose sensor maps to a known fridge, showing the
 * fridge and the entry's status. Double-clicking a row copies that entry's branch, fridge and time
 * span into the main form's filters, switches its tab and refreshes its data view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FridgeLog
{
	public class ListAlarmFridge : Form
	{
		private List<LOG> Logs;

		private Main M;

		private Data D;

		private ListView lvAF;

		private Button bOk;

		private ColumnHeader chFridge;

		private ColumnHeader chAlarm;

		private IContainer components = null;

		public ListAlarmFridge(Main MF, Data DS, List<LOG> AL, string SensorLabel)
		{
			InitializeComponent();
			// Replaces the first column heading that the designer resources set.
			lvAF.Columns[0].Text = SensorLabel;
			Logs = AL;
			M = MF;
			D = DS;
			// If any argument is null the list stays empty, and double-click does nothing because
			// it checks the same fields.
			if (MF == null || DS == null || AL == null)
			{
				return;
			}
			foreach (LOG logItem in AL)
			{
				Data.Fridge fridge = DS.FindFridge(logItem.TempStick);
				// Entries whose sensor matches no fridge are left out.
				if (fridge == null)
				{
					continue;
				}
				ListViewItem lviItem = new ListViewItem(fridge.ToString());
				// Keeps the entry on the row so the double-click handler can get it back.
				lviItem.Tag = logItem;
				lviItem.SubItems.Add(logItem.Status);
				lvAF.Items.Add(lviItem);
			}
		}

		private void lvAF_DoubleClick(object sender, EventArgs e)
		{
			if (lvAF.SelectedItems.Count != 1)
			{
				return;
			}
			LOG logitem = (LOG)lvAF.SelectedItems[0].Tag;
			if (M == null || D == null || Logs == null || logitem == null)
			{
				return;
			}
			Data.Branch branch = D.FindBranch(logitem.TempStick);
			if (branch == null)
			{
				return;
			}
			Data.Fridge fridge = D.FindFridge(logitem.TempStick);
			if (fridge != null)
			{
				M.cbADSBranch.Text = branch.ToString();
				M.cbADSFridge.Text = fridge.ToString();
				// The date range runs from the first to the last element of ACQ, so the entry is
				// expected to hold at least one reading.
				M.dtpADFFrom.Value = logitem.ACQ[0].When;
				M.dtpADFTo.Value = logitem.ACQ[logitem.ACQ.Count - 1].When;
				M.tcMain.SelectedIndex = 2;
				M.FillDataView(true);
			}
		}

		private void bOk_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ListAlarmFridge));
			this.lvAF = new System.Windows.Forms.ListView();
			this.chFridge = new System.Windows.Forms.ColumnHeader();
			this.chAlarm = new System.Windows.Forms.ColumnHeader();
			this.bOk = new System.Windows.Forms.Button();
			base.SuspendLayout();
			this.lvAF.AccessibleDescription = null;
			this.lvAF.AccessibleName = null;
			resources.ApplyResources(this.lvAF, "lvAF");
			this.lvAF.BackgroundImage = null;
			this.lvAF.Columns.AddRange(new System.Windows.Forms.ColumnHeader[2] { this.chFridge, this.chAlarm });
			this.lvAF.Font = null;
			this.lvAF.FullRowSelect = true;
			this.lvAF.GridLines = true;
			this.lvAF.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvAF.Name = "lvAF";
			this.lvAF.ShowGroups = false;
			this.lvAF.UseCompatibleStateImageBehavior = false;
			this.lvAF.View = System.Windows.Forms.View.Details;
			this.lvAF.DoubleClick += new System.EventHandler(lvAF_DoubleClick);
			resources.ApplyResources(this.chFridge, "chFridge");
			resources.ApplyResources(this.chAlarm, "chAlarm");
			this.bOk.AccessibleDescription = null;
			this.bOk.AccessibleName = null;
			resources.ApplyResources(this.bOk, "bOk");
			this.bOk.BackgroundImage = null;
			this.bOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOk.Font = null;
			this.bOk.Name = "bOk";
			this.bOk.UseVisualStyleBackColor = true;
			this.bOk.Click += new System.EventHandler(bOk_Click);
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			base.Controls.Add(this.bOk);
			base.Controls.Add(this.lvAF);
			base.Icon = null;
			base.Name = "ListAlarmFridge";
			base.ShowIcon = false;
			base.TopMost = true;
			base.ResumeLayout(false);
		}
	}
}
