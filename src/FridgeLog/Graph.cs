/*
 * Charts an analysis as temperature and humidity lines over time and marks its fridge's errors as
 * star points, with closed and open errors in separate series. Each marker sits at the error's
 * time, at the value of the analysis point nearest to it. Double-clicking in the plot opens an
 * error dialog at the cursor time and, on OK, adds the error and redraws the markers. The title
 * shows the visible time span and follows zooming. SetupLegends adds a checkbox for each strip
 * line, which hides or restores it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Storage;
using System.Resources;

namespace FridgeLog {
	public partial class Graph : Form {

		/// <summary>
		/// Set by MouseDown and read by DoubleClick, so double-clicks on the legend, title or axes
		/// are ignored.
		/// </summary>
		private bool ValidArea;
		private Data.Analysis A;
		private ResourceManager locRM;
		/// <summary>
		/// Keeps a strip line together with the collection it came from, so a checkbox can remove
		/// it and later put it back on the same axis.
		/// </summary>
		private class OwnedStripLine {

			public StripLinesCollection SLC;
			public StripLine SL;

			public OwnedStripLine(StripLinesCollection SLC, StripLine SL) {
				this.SLC = SLC;
				this.SL = SL;
			}

		}

		private List<CheckBox> stripLineBoxes;

		public Graph() {
			InitializeComponent();
			A = null;
			ValidArea = false;
		}

		/// <summary>
		/// When not zoomed, the span runs from the first to the last analysis point in list order.
		/// When zoomed, it is the X view position and position plus size, converted from OLE
		/// Automation dates. With no points the chart has no title.
		/// </summary>
		void SetTitle() {
			cADGraph.Titles.Clear();
			if (A.Points.Count == 0)
				return;
			DateTime begin, end;
			if (!cADGraph.ChartAreas["Default"].AxisX.ScaleView.IsZoomed) {
				begin = A.Points[0].When;
				end = A.Points[A.Points.Count - 1].When;
			} else {
				begin = DateTime.FromOADate(cADGraph.ChartAreas["Default"].AxisX.ScaleView.Position);
				end = DateTime.FromOADate(cADGraph.ChartAreas["Default"].AxisX.ScaleView.Position + cADGraph.ChartAreas["Default"].AxisX.ScaleView.Size);
			}
			cADGraph.Titles.Add(new Title(begin.ToShortDateString() + " " + begin.ToShortTimeString() + " - " + end.ToShortDateString() + " " + end.ToShortTimeString()));
		}

		/// <summary>
		/// Series indexes 0 to 3 follow the designer's order: T, H, Closed, Open.
		/// </summary>
		public Graph(Data.Analysis A, ResourceManager locRM) {
			InitializeComponent();
			this.A = A;
			this.locRM = locRM;
			cADGraph.Series[0].LegendText = locRM.GetString("strTemperature");
			cADGraph.Series[1].LegendText = locRM.GetString("strHumidity");
			cADGraph.Series[2].LegendText = locRM.GetString("strClosedNC");
			cADGraph.Series[3].LegendText = locRM.GetString("strOpenNC");
			cADGraph.Series["Open"].MarkerStyle = MarkerStyle.Star5;
			cADGraph.Series["Open"].MarkerSize = 10;
			cADGraph.Series["Open"].MarkerColor = Color.Magenta;
			cADGraph.Series["Open"].MarkerBorderColor = Color.Red;
			cADGraph.Series["Closed"].MarkerStyle = MarkerStyle.Star5;
			cADGraph.Series["Closed"].MarkerSize = 10;
			cADGraph.Series["Closed"].MarkerColor = Color.Black;
			cADGraph.Series["Closed"].MarkerBorderColor = Color.Black;
			FillErrors();
			SetTitle();
		}

		/// <summary>
		/// Click fires after Checked has flipped, so a checked box re-adds its strip line and an
		/// unchecked one removes it.
		/// </summary>
		private void SL_Click(object sender, EventArgs e) {
			if (((CheckBox)sender).Tag is OwnedStripLine) {
				if (((CheckBox)sender).Checked)
					((OwnedStripLine)((CheckBox)sender).Tag).SLC.Add(((OwnedStripLine)((CheckBox)sender).Tag).SL);
				else
					((OwnedStripLine)((CheckBox)sender).Tag).SLC.Remove(((OwnedStripLine)((CheckBox)sender).Tag).SL);
				cADGraph.Invalidate();
			}
		}

		/// <summary>
		/// Only strip lines already on the Y and Y2 axes at call time get a box. Each box is
		/// labelled with the line's tooltip and starts checked because the line is showing.
		/// </summary>
		public void SetupLegends() {

			stripLineBoxes = new List<CheckBox>();
			CheckBox cb;
			foreach (StripLine SL in cADGraph.ChartAreas["Default"].AxisY.StripLines) {
				cb = new CheckBox();
				cb.Text = SL.ToolTip;
				cb.Checked = true;
				cb.Tag = new OwnedStripLine(cADGraph.ChartAreas["Default"].AxisY.StripLines, SL);
				cb.Click += SL_Click;
				flpStripLines.Controls.Add(cb);
				stripLineBoxes.Add(cb);
			}
			foreach (StripLine SL in cADGraph.ChartAreas["Default"].AxisY2.StripLines) {
				cb = new CheckBox();
				cb.Text = SL.ToolTip;
				cb.Checked = true;
				cb.Tag = new OwnedStripLine(cADGraph.ChartAreas["Default"].AxisY2.StripLines, SL);
				cb.Click += SL_Click;
				flpStripLines.Controls.Add(cb);
				stripLineBoxes.Add(cb);
			}
		}

		/// <summary>
		/// Both marker series are rebuilt from scratch, using only errors whose time falls in the
		/// half-open range from Begin up to End.
		/// </summary>
		private void FillErrors() {
			cADGraph.Series["Open"].Points.Clear();
			cADGraph.Series["Closed"].Points.Clear();
			if (A != null && A.F != null) {
				foreach (Data.Error FE in A.F.Errors) {
					if (FE.When >= A.Begin && FE.When < A.End) {
						Storage.Point nearest = null;
						double min = double.MaxValue;
						// Closest point in time, skipping NaN values. For an error at 10:07, with
						// points at 10:00 (4.1) and 10:10 (4.5), the gaps are 420 s and 180 s, so
						// the marker is drawn at y 4.5.
						foreach (Storage.Point point in A.Points)
							if (Math.Abs((FE.When - point.When).TotalSeconds) < min && !(double.IsNaN(point.Value))) {
								nearest = point;
								min = Math.Abs((FE.When - point.When).TotalSeconds);
							}
						// An error with no usable point is not drawn. A Closed value other than
						// DateTime.MinValue counts as closed.
						if (nearest != null) {
							if (FE.Closed != DateTime.MinValue)
								cADGraph.Series["Closed"].Points.AddXY(FE.When.ToOADate(), nearest.Value);
							else
								cADGraph.Series["Open"].Points.AddXY(FE.When.ToOADate(), nearest.Value);
						}
					}
				}
			}
			cADGraph.Invalidate();
		}

		private void cADGraph_MouseDown(object sender, MouseEventArgs e) {
			HitTestResult H = cADGraph.HitTest(e.X, e.Y);
			// Hitting a data point counts as plot area too, so double-clicking on a line still
			// adds an error.
			if (H.ChartElementType == ChartElementType.PlottingArea || H.ChartElementType == ChartElementType.DataPoint)
				ValidArea = true;
			else
				ValidArea = false;
		}

		private void cADGraph_DoubleClick(object sender, EventArgs e) {
			if (!ValidArea)
				return;
			DateTime When = DateTime.Now;
			FridgeLog.Error E = new FridgeLog.Error();
			E.locRM = locRM;
			try {
				// The X cursor follows the user's click, so its position, an OLE Automation date,
				// is the time of the new error.
				When = DateTime.FromOADate(cADGraph.ChartAreas["Default"].CursorX.Position);
				E.lWhen.Text = When.ToString();
				// The new error starts open unless the dialog changes dtClosed.
				E.dtClosed = DateTime.MinValue;
				if (E.ShowDialog() == DialogResult.OK) {
					A.F.Errors.Add(new Data.Error(When, E.tbWhat.Text, E.tbCorrection.Text, E.tbNote.Text, E.dtClosed));
					FillErrors();
				}
			} catch (Exception e1) {
				// Any exception from the conversion or the dialog is reported, and E is disposed
				// on both paths.
				Console.WriteLine(e1.Message);
				MessageBox.Show(e1.Message, locRM.GetString("strError"));
			}
			E.Dispose();
		}

		private void bUnZoom_Click(object sender, EventArgs e) {
			// ZoomReset(0) undoes every zoom level on X and Y. The title is refreshed here because
			// this view change comes from code, not from the user.
			cADGraph.ChartAreas["Default"].AxisX.ScaleView.ZoomReset(0);
			cADGraph.ChartAreas["Default"].AxisY.ScaleView.ZoomReset(0);
			SetTitle();
		}

		private void cADGraph_AxisViewChanged(object sender, ViewEventArgs e) {
			// Only X view changes alter the time span shown in the title.
			if (e.Axis.AxisName == AxisName.X)
				SetTitle();
		}

		/// <summary>
		/// Other series keep the designer's value-and-time tooltip.
		/// </summary>
		private void cADGraph_GetToolTipText(object sender, ToolTipEventArgs e) {
			switch (e.HitTestResult.ChartElementType) {
				case ChartElementType.DataPoint:
					if (e.HitTestResult.Series == cADGraph.Series["Open"]) {
						string text = "";
						int Index = 0;
						// Counts the errors FillErrors plotted as open, in the same order.
						foreach (Data.Error FE in A.F.Errors) {
							if (FE.When >= A.Begin && FE.When < A.End && FE.Closed == DateTime.MinValue) {
								// For PointIndex 1, the text is the description of the second
								// qualifying open error.
								if (Index == e.HitTestResult.PointIndex)
									text = FE.Description;
								Index++;
							}
						}
						e.Text = text;
					}
					break;
			}
		}
	}
}
