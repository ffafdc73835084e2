/*
 * Builds a machine-wide application-data path from a company and a product, creates the folder at
 * construction if needed, and returns the path through ToString.
 */
using System;
using System.IO;

namespace FridgeLog {
	/// <summary>
	/// The folder &lt;CommonApplicationData&gt;/company/product, created when missing.
	/// </summary>
	public class CommonApplicationData {
		private string folder;

		public CommonApplicationData(string company, string product) {
			folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), company), product);
			if (!Directory.Exists(folder))
				Directory.CreateDirectory(folder);
		}

		public override string ToString() {
			return folder;
		}
	}
}
