/*
 * Dialog that edits one fridge through the ucFridge control. The constructors store a logger list,
 * the fridge and a profile list, Init loads them into the control with F2C, and OK writes the
 * control's values back into F with C2F.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace FridgeLog {
	public partial class Fridge : Form {

		public BindingList<Data.Profile> AP;
		public Data.Fridge F;
		private List<Data.Datalogger> D;

		private void Init() {
			InitializeComponent();
			// The constructor without data supplies a new fridge with no loggers or profiles to
			// choose, returned in F after OK.
			if (F != null)
				ucFridgeData.F2C(D, F, AP);
		}

		public Fridge(ResourceManager locRM, string sensorLabel) {
			D = new List<Data.Datalogger>();
			F = new Data.Fridge();
			AP = new BindingList<Data.Profile>();
			Init();
			ucFridgeData.locRM = locRM;
			Text = sensorLabel;
		}

		public Fridge(List<Data.Datalogger> D, Data.Fridge F, ResourceManager locRM, BindingList<Data.Profile> AP, string sensorLabel) {
			this.D = D;
			this.F = F;
			this.AP = AP;
			Init();
			ucFridgeData.locRM = locRM;
			Text = sensorLabel;
		}

		/// <summary>
		/// A failed Check keeps the dialog open, and DialogResult.OK is set only after C2F has
		/// copied the values.
		/// </summary>
		private void bOk_Click(object sender, EventArgs e) {
			if (!ucFridgeData.Check())
				return;
			ucFridgeData.C2F(D, F);
			DialogResult = DialogResult.OK;
		}

	}

}
