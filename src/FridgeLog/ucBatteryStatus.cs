using System;
using System.Drawing;

namespace FridgeLog
{
	/// <summary>
	/// Draws a logger's battery: the charge is the share of Value (volts) between EmptyValue and
	/// FullValue, clamped to 0..1. A NaN Value (unknown) draws only the empty outline.
	/// </summary>
	public class ucBatteryStatus : System.Windows.Forms.UserControl
	{
		private double emptyValue = 2.5;
		private double fullValue = 3;
		private double value = double.NaN;

		public ucBatteryStatus()
		{
			SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.UserPaint, true);
			Size = new Size(60, 24);
		}

		public double EmptyValue
		{
			get { return emptyValue; }
			set { emptyValue = value; Invalidate(); }
		}

		public double FullValue
		{
			get { return fullValue; }
			set { fullValue = value; Invalidate(); }
		}

		public double Value
		{
			get { return value; }
			set { this.value = value; Invalidate(); }
		}

		/// <summary>
		/// The share of charge, 0..1; NaN when Value is unknown or the range is empty.
		/// </summary>
		private double Charge
		{
			get
			{
				if (double.IsNaN(value) || !(fullValue > emptyValue)) return double.NaN;
				return Math.Max(0, Math.Min(1, (value - emptyValue) / (fullValue - emptyValue)));
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			// Body with a small terminal on the right.
			int tip = Math.Max(3, Width / 12);
			Rectangle body = new Rectangle(0, 0, Width - tip - 1, Height - 1);
			Rectangle terminal = new Rectangle(body.Right, Height / 4, tip, Height / 2);
			double c = Charge;
			if (!double.IsNaN(c))
			{
				e.Graphics.FillRectangle(Brushes.LimeGreen, 2, 2, (int)Math.Round((body.Width - 3) * c), body.Height - 3);
			}
			e.Graphics.DrawRectangle(Pens.Black, body);
			e.Graphics.FillRectangle(Brushes.Black, terminal);
		}
	}
}
