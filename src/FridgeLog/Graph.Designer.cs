namespace FridgeLog {
	partial class Graph {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Graph));
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
			this.bCancel = new System.Windows.Forms.Button();
			this.bUnZoom = new System.Windows.Forms.Button();
			this.gbStripLines = new System.Windows.Forms.GroupBox();
			this.flpStripLines = new System.Windows.Forms.FlowLayoutPanel();
			this.cADGraph = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.gbStripLines.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cADGraph)).BeginInit();
			this.SuspendLayout();
			// 
			// bCancel
			// 
			resources.ApplyResources(this.bCancel, "bCancel");
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Name = "bCancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// bUnZoom
			// 
			resources.ApplyResources(this.bUnZoom, "bUnZoom");
			this.bUnZoom.Name = "bUnZoom";
			this.bUnZoom.UseVisualStyleBackColor = true;
			this.bUnZoom.Click += new System.EventHandler(this.bUnZoom_Click);
			// 
			// gbStripLines
			// 
			resources.ApplyResources(this.gbStripLines, "gbStripLines");
			this.gbStripLines.Controls.Add(this.flpStripLines);
			this.gbStripLines.Name = "gbStripLines";
			this.gbStripLines.TabStop = false;
			// 
			// flpStripLines
			// 
			resources.ApplyResources(this.flpStripLines, "flpStripLines");
			this.flpStripLines.Name = "flpStripLines";
			// 
			// cADGraph
			// 
			this.cADGraph.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
			chartArea1.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.None;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			chartArea1.AxisX.LabelStyle.Format = "g";
			chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightSteelBlue;
			chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
			chartArea1.AxisX.ScrollBar.BackColor = System.Drawing.Color.AliceBlue;
			chartArea1.AxisX.ScrollBar.ButtonColor = System.Drawing.SystemColors.Control;
			chartArea1.AxisX.ScrollBar.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			chartArea1.AxisY.IsStartedFromZero = false;
			chartArea1.AxisY.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.None;
			chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			chartArea1.AxisY.LabelStyle.Format = "N2";
			chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightSteelBlue;
			chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
			chartArea1.AxisY.ScrollBar.BackColor = System.Drawing.Color.AliceBlue;
			chartArea1.AxisY.ScrollBar.ButtonColor = System.Drawing.SystemColors.Control;
			chartArea1.AxisY.ScrollBar.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			chartArea1.AxisY2.IsStartedFromZero = false;
			chartArea1.AxisY2.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.None;
			chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			chartArea1.AxisY2.LabelStyle.Format = "N2";
			chartArea1.AxisY2.MajorGrid.Enabled = false;
			chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
			chartArea1.BackColor = System.Drawing.Color.White;
			chartArea1.BorderColor = System.Drawing.Color.Empty;
			chartArea1.CursorX.Interval = 0D;
			chartArea1.CursorX.IsUserEnabled = true;
			chartArea1.CursorX.IsUserSelectionEnabled = true;
			chartArea1.CursorX.LineColor = System.Drawing.Color.Black;
			chartArea1.CursorX.SelectionColor = System.Drawing.SystemColors.Highlight;
			chartArea1.CursorY.Interval = 0D;
			chartArea1.CursorY.IsUserEnabled = true;
			chartArea1.CursorY.IsUserSelectionEnabled = true;
			chartArea1.CursorY.LineColor = System.Drawing.Color.Black;
			chartArea1.CursorY.SelectionColor = System.Drawing.SystemColors.Highlight;
			chartArea1.Name = "Default";
			chartArea1.ShadowOffset = 2;
			this.cADGraph.ChartAreas.Add(chartArea1);
			resources.ApplyResources(this.cADGraph, "cADGraph");
			this.cADGraph.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
			this.cADGraph.BorderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
			this.cADGraph.BorderSkin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
			this.cADGraph.BorderSkin.BackSecondaryColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
			this.cADGraph.BorderSkin.PageColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
			this.cADGraph.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
			legend1.Alignment = System.Drawing.StringAlignment.Center;
			legend1.AutoFitMinFontSize = 5;
			legend1.BackColor = System.Drawing.Color.Lavender;
			legend1.BorderColor = System.Drawing.Color.Gray;
			legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			legend1.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Row;
			legend1.Name = "Default";
			legend1.ShadowOffset = 2;
			this.cADGraph.Legends.Add(legend1);
			this.cADGraph.Name = "cADGraph";
			this.cADGraph.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Pastel;
			series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
			series1.BorderWidth = 2;
			series1.ChartArea = "Default";
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series1.Legend = "Default";
			series1.LegendText = "Temperatura";
			series1.MarkerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
			series1.Name = "T";
			series1.ShadowOffset = 1;
			series1.ToolTip = "#VALY{F2} #VALX{dd/MM/yy HH:mm}";
			series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
			series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			series2.BorderWidth = 2;
			series2.ChartArea = "Default";
			series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series2.Legend = "Default";
			series2.LegendText = "Umidita'";
			series2.MarkerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			series2.Name = "H";
			series2.ShadowOffset = 1;
			series2.ToolTip = "#VALY{F2} #VALX{dd/MM/yy HH:mm}";
			series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
			series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
			series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series3.ChartArea = "Default";
			series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series3.Legend = "Default";
			series3.LegendText = "NC Chiuse";
			series3.Name = "Closed";
			series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series3.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series4.ChartArea = "Default";
			series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series4.Legend = "Default";
			series4.LegendText = "NC Aperte";
			series4.Name = "Open";
			series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			series4.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
			this.cADGraph.Series.Add(series1);
			this.cADGraph.Series.Add(series2);
			this.cADGraph.Series.Add(series3);
			this.cADGraph.Series.Add(series4);
			title1.Name = "Title1";
			this.cADGraph.Titles.Add(title1);
			this.cADGraph.GetToolTipText += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs>(this.cADGraph_GetToolTipText);
			this.cADGraph.AxisViewChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(this.cADGraph_AxisViewChanged);
			this.cADGraph.DoubleClick += new System.EventHandler(this.cADGraph_DoubleClick);
			this.cADGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cADGraph_MouseDown);
			// 
			// Graph
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(222)))), ((int)(((byte)(240)))));
			this.Controls.Add(this.cADGraph);
			this.Controls.Add(this.gbStripLines);
			this.Controls.Add(this.bUnZoom);
			this.Controls.Add(this.bCancel);
			this.Name = "Graph";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.gbStripLines.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cADGraph)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bUnZoom;
		private System.Windows.Forms.GroupBox gbStripLines;
		private System.Windows.Forms.FlowLayoutPanel flpStripLines;
		public System.Windows.Forms.DataVisualization.Charting.Chart cADGraph;

	}
}
