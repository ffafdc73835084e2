/*
 * Shows an analysis's readings in a list and can export the analysis as a SYLK spreadsheet. The
 * constructor fills the list once from the analysis points, colouring values that fall outside the
 * profile limits. The export handler writes a summary block, the profile limits, the errors inside
 * the date range and then one row per point. Temperature and humidity columns appear only when the
 * sensor reports that quantity, and this applies to both the list and the file.
 */
using System;

namespace FridgeLog
{
	public class Table : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Supplies the localized captions written into the export file; it is assigned before
		/// InitializeComponent runs.
		/// </summary>
		private System.Resources.ResourceManager locRM;
		/// <summary>
		/// Caption written beside the branch name in the export; semicolons are doubled on output.
		/// </summary>
		private string groupLabel;
		private string sensorLabel;
		private Data.Analysis A;
		private System.Windows.Forms.Button bExport;
		private System.Windows.Forms.Button bClose;
		private System.Windows.Forms.ListView lvData;
		private System.Windows.Forms.ColumnHeader ch1;
		private System.Windows.Forms.ColumnHeader ch2;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.ColumnHeader ch3;

		/// <summary>
		/// P is used only for the colour thresholds here; the export reads its profile from A.P
		/// instead.
		/// </summary>
		public Table(Data.Analysis A, Data.Profile P, System.Resources.ResourceManager locRM, string groupLabel, string sensorLabel)
		{
			this.locRM = locRM;
			this.groupLabel = groupLabel;
			this.sensorLabel = sensorLabel;

			InitializeComponent();

			this.A = A;
			lvData.Items.Clear();
			lvData.BeginUpdate();
			// Columns are removed before any items are added, so that the sub-items added below
			// line up with the remaining headers.
			if (!A.F.Temperature) lvData.Columns.Remove(ch2);
			if (!A.F.Humidity) lvData.Columns.Remove(ch3);
			foreach (Storage.Point point in A.Points)
			{
				System.Windows.Forms.ListViewItem I = new System.Windows.Forms.ListViewItem(point.When.ToString());
				// Without this setting the list view ignores the per-sub-item BackColor set below,
				// and the whole row takes the item's style.
				I.UseItemStyleForSubItems = false;
				if (A.F.Temperature)
				{
					// "##0.00" always gives two decimals, for example 4.567 becomes "4.57" and
					// -3.2 becomes "-3.20".
					I.SubItems.Add(point.Value.ToString("##0.00"));
					if (point.Value > P.AbsoluteMax)
						I.SubItems[I.SubItems.Count - 1].BackColor = System.Drawing.Color.FromArgb(247, 174, 136);
					// The two checks are independent, so if both were true the blue colour set
					// second would be the one shown.
					if (point.Value < P.AbsoluteMin)
						I.SubItems[I.SubItems.Count - 1].BackColor = System.Drawing.Color.FromArgb(129, 175, 254);
				}
				if (A.F.Humidity)
				{
					I.SubItems.Add(point.Value2.ToString("##0.00"));
					if (point.Value2 > P.HMax)
						I.SubItems[I.SubItems.Count - 1].BackColor = System.Drawing.Color.FromArgb(247, 174, 136);
					if (point.Value2 < P.HMin)
						I.SubItems[I.SubItems.Count - 1].BackColor = System.Drawing.Color.FromArgb(129, 175, 254);
				}
				lvData.Items.Add(I);
			}
			lvData.EndUpdate();
		}

		private void bExport_Click(object sender, EventArgs e)
		{
			// Suggests a file name built from the branch and sensor text plus the .SLK extension;
			// cancelling the dialog writes nothing.
			saveFileDialog.FileName = A.B.ToString() + "_" + A.F.ToString() + ".SLK";
			if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

			System.IO.StreamWriter SW = null;
			try
			{
				// Numbers are formatted with a fixed "." decimal separator so the file does not
				// depend on the user's regional settings, while dates keep the current culture's
				// ToString.
				System.Globalization.NumberFormatInfo NF = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
				NF.NumberDecimalSeparator = ".";

				// CreateText replaces any existing file; exceptions are not caught here and
				// propagate after the finally block closes the writer.
				SW = System.IO.File.CreateText(saveFileDialog.FileName);
				// This is the SYLK ID record. The F;W record that follows sets columns 1 to 5 to a
				// width of 30.
				SW.WriteLine("ID;PSCALC3");
				SW.WriteLine("F;W1 5 30");
				int row = 1;
				// Every cell record is written as C;Y<row>;X<col>;K<value>. Quoted values are
				// text, and semicolons inside text are doubled.
				SW.WriteLine("C;Y" + row.ToString() + ";X1;K\""+locRM.GetString("strTempStick")+"\"");
				if (A.F.TempStick!=null)
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.F.TempStick.ToString() + "\"");
				row++;
				SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + groupLabel.Replace(";", ";;") + "\"");
				SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.B.ToString().Replace(";", ";;") + "\"");
				row++;
				SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + sensorLabel.Replace(";", ";;") + "\"");
				SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.F.ToString().Replace(";", ";;") + "\"");
				row++;
				SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strFromDate") + "\"");
				SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.Begin.ToString() + "\"");
				row++;
				SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strToDate") + "\"");
				SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.End.ToString() + "\"");
				row++;
				if (A.F.Temperature)
				{
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strTMax") + "\"");
					// Maximum and minimum rows give the time of the point in column 2 and its
					// value in column 3; these values are quoted, so they are stored as text.
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.Max.When.ToString() + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X3;K\"" + A.Max.Value.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strTMin") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.Min.When.ToString() + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X3;K\"" + A.Min.Value.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strTAverage") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X3;K\"" + A.Avg.ToString("##0.00",NF) + "\"");
					row++;
				}
				if (A.F.Humidity)
				{
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strHMax") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.HMax.When.ToString() + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X3;K\"" + A.HMax.Value2.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strHMin") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.HMin.When.ToString() + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X3;K\"" + A.HMin.Value2.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strHAverage") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X3;K\"" + A.HAvg.ToString("##0.00",NF) + "\"");
					row++;
				}
				SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strProfile") + "\"");
				SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.P.ToString().Replace(";", ";;") + "\"");
				row++;
				if (A.F.Temperature)
				{
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strAbsMax") + " T\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.P.AbsoluteMax.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strTMax") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.P.Max.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strAbsMin") + " T\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.P.AbsoluteMin.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strTMin") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.P.Min.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strActivationEnergy") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.P.ActivationEnergy.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"MKT\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.MKT.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strStatus") + " T.\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.Status + "\"");
					row++;
				}
				if (A.F.Humidity)
				{
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strHMax") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.P.HMax.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strHMin") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.P.HMin.ToString("##0.00",NF) + "\"");
					row++;
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strStatus") + "RH\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + A.HStatus + "\"");
					row++;
				}
				SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("") + "\"");
				row++;
				// The header row is written whenever the sensor has any error, even if none of
				// them falls within the date range.
				if (A.F.Errors.Count > 0)
				{
					SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strDateTime") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + locRM.GetString("strDescription") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X3;K\"" + locRM.GetString("strFix") + "\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X4;K\"Note\"");
					SW.WriteLine("C;Y" + row.ToString() + ";X5;K\"" + locRM.GetString("strClosed") + "\"");
					row++;
					foreach (Data.Error E in A.F.Errors)
					{
						// Only errors between Begin and End inclusive are listed, each on its own
						// row.
						if ((E.When >= A.Begin) && (E.When <= A.End))
						{
							SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + E.When.ToString() + "\"");
							SW.WriteLine("C;Y" + row.ToString() + ";X2;K\"" + E.Description.Replace(";", ";;") + "\"");
							SW.WriteLine("C;Y" + row.ToString() + ";X3;K\"" + E.Correction.Replace(";", ";;") + "\"");
							SW.WriteLine("C;Y" + row.ToString() + ";X4;K\"" + E.Note.Replace(";", ";;") + "\"");
							SW.WriteLine("C;Y" + row.ToString() + ";X5;K\"" + E.Closed.ToString() + "\"");
							row++;
						}
					}
				}
				// Skips one row, leaving a blank line between the error block and the data header.
				row++;
				SW.WriteLine("C;Y" + row.ToString() + ";X1;K\"" + locRM.GetString("strDateTime") + "\"");
				// col counts the value columns already placed, and the header goes to col+1
				// because column 1 holds the date. With both quantities, temperature goes in X2
				// and RH% in X3.
				int col = 0;
				if (A.F.Temperature)
				{
					col++;
					SW.WriteLine("C;Y" + row.ToString() + ";X" + (col + 1).ToString() + ";K\"" + locRM.GetString("strTemperature") + "\"");
				}
				if (A.F.Humidity)
				{
					col++;
					SW.WriteLine("C;Y" + row.ToString() + ";X" + (col + 1).ToString() + ";K\"RH%\"");
				}
				row++;
				int index = 0;
				// Data rows start right after the header at Y = row + index, in the order of
				// A.Points.
				foreach (Storage.Point point in A.Points)
				{
					SW.WriteLine("C;Y" + (index + row).ToString() + ";X1;K\"" + point.When.ToString() + "\"");
					col = 1;
					if (A.F.Temperature)
					{
						col++;
						if (!double.IsNaN(point.Value))
							SW.WriteLine("C;Y" + (index + row).ToString() + ";X" + col.ToString() + ";K" + point.Value.ToString("##0.00",NF));
						else
							SW.WriteLine("C;Y" + (index + row).ToString() + ";X" + col.ToString() + ";K\"NaN\"");
					}
					if (A.F.Humidity)
					{
						col++;
						if (!double.IsNaN(point.Value2))
							SW.WriteLine("C;Y" + (index + row).ToString() + ";X" + col.ToString() + ";K" + point.Value2.ToString("##0.00",NF));
						else
							SW.WriteLine("C;Y" + (index + row).ToString() + ";X" + col.ToString() + ";K\"NaN\"");
					}
					index++;
				}
				// The E record ends the SYLK file.
				SW.WriteLine("E");
			}
			finally
			{
				// Closes the file even when writing throws, so the handle is not left open.
				if (SW != null) SW.Close();
			}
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
		/// Designer-built layout. Captions and positions come from the form's resources, and bClose
		/// returns DialogResult.OK, which closes the form when it is shown as a dialog.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table));
			this.bExport = new System.Windows.Forms.Button();
			this.bClose = new System.Windows.Forms.Button();
			this.lvData = new System.Windows.Forms.ListView();
			this.ch1 = new System.Windows.Forms.ColumnHeader();
			this.ch2 = new System.Windows.Forms.ColumnHeader();
			this.ch3 = new System.Windows.Forms.ColumnHeader();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// bExport
			// 
			resources.ApplyResources(this.bExport, "bExport");
			this.bExport.Name = "bExport";
			this.bExport.UseVisualStyleBackColor = true;
			this.bExport.Click += new System.EventHandler(this.bExport_Click);
			// 
			// bClose
			// 
			resources.ApplyResources(this.bClose, "bClose");
			this.bClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bClose.Name = "bClose";
			this.bClose.UseVisualStyleBackColor = true;
			// 
			// lvData
			// 
			resources.ApplyResources(this.lvData, "lvData");
			this.lvData.BackColor = System.Drawing.Color.White;
			this.lvData.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch1,
            this.ch2,
            this.ch3});
			this.lvData.FullRowSelect = true;
			this.lvData.GridLines = true;
			this.lvData.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvData.Name = "lvData";
			this.lvData.ShowGroups = false;
			this.lvData.UseCompatibleStateImageBehavior = false;
			this.lvData.View = System.Windows.Forms.View.Details;
			// 
			// ch1
			// 
			resources.ApplyResources(this.ch1, "ch1");
			// 
			// ch2
			// 
			resources.ApplyResources(this.ch2, "ch2");
			// 
			// ch3
			// 
			resources.ApplyResources(this.ch3, "ch3");
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "SLK";
			resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
			// 
			// Table
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
			this.Controls.Add(this.lvData);
			this.Controls.Add(this.bClose);
			this.Controls.Add(this.bExport);
			this.Name = "Table";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
	}
}
