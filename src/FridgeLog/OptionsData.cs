/*
 * Holds the application settings, read and written as XML with XmlSerializer. Init sets the
 * defaults for both constructors. XmlSerializer uses the parameterless constructor, so values
 * missing from a file keep those defaults. Load and Save prefer optionsz.xml over options.xml when
 * it exists. Load replaces missing folders with subfolders of the settings folder, and Save also
 * records DataSource in the current user's registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace FridgeLog {
	public class OptionsData {
		/// <summary>
		/// Private backing field; XmlSerializer writes the value through the public DataSource
		/// property.
		/// </summary>
		string dataSource;
		public string DataSource {
			get {
				return dataSource;
			}
			set {
				dataSource = value;
			}
		}
		public string Branch;
		public UInt16 AlarmDays;
		public UInt16 NoDataAlarmHours;
		public UInt16 BranchPrintDays;
		public UInt16 DataViewDays;
		public string ZIPName;
		public string LastUserName;
		public bool Z2FEnabled;
		public bool SyrinxEnabled;
		public bool PrintTable;
		public bool EnableAverage;
		public bool ProfileAddEnabled;
		public bool ShowListAlarmFridge;
		public int QuitMode;
		public string QuitBatch;
		public string BackupPath;
		public string RestorePath;
		public int Language;
		public bool ZalnotecMode;
		public bool DownloadEnabled;
		public bool ShowVisualDataOnStart;
		public string VisualDataViewStart;
		public DateTime LastUpdateCheck;
		public int ReportOverscanTop, ReportOverscanLeft, ReportOverscanBottom, ReportOverscanRight;
		public string GroupLabel;
		public string SensorLabel;
		public string SyrinxPath;
		public string SyrinxFTPLogin;
		public string SyrinxFTPPassword;
		public List<string> SyrinxIP;
		public bool batteryCheck;
		public double batteryCheckEmpty;
		public double batteryCheckFull;
		public uint ToggleUnitSeconds;
		public uint ToggleVisualizationSeconds;
		public uint DelayMinutes;
		public bool CycleVisualizations;

		/// <summary>
		/// DelayMinutes 1440 is 24 × 60, one day. Language 1 and QuitMode 0 are used as given.
		/// </summary>
		void Init() {
			DataSource = string.Empty;
			Branch = string.Empty;
			AlarmDays = 30;
			NoDataAlarmHours = 24;
			BranchPrintDays = 30;
			DataViewDays = 30;
			ZIPName = string.Empty;
			LastUserName = string.Empty;
			Z2FEnabled = false;
			SyrinxEnabled = true;
			PrintTable = false;
			EnableAverage = false;
			ProfileAddEnabled = false;
			ShowListAlarmFridge = false;
			QuitMode = 0;
			QuitBatch = string.Empty;
			BackupPath = string.Empty;
			RestorePath = string.Empty;
			Language = 1;
			ZalnotecMode = false;
			DownloadEnabled = true;
			ShowVisualDataOnStart = false;
			VisualDataViewStart = string.Empty;
			LastUpdateCheck = DateTime.MinValue;
			ReportOverscanTop = 0;
			ReportOverscanLeft = 0;
			ReportOverscanBottom = 0;
			ReportOverscanRight = 0;
			GroupLabel = "Group";
			SensorLabel = "Sensor";
			SyrinxPath = string.Empty;
			SyrinxFTPLogin = "pi";
			SyrinxFTPPassword = "raspberry";
			SyrinxIP = new List<string>();
			batteryCheck = true;
			batteryCheckFull = 3;
			batteryCheckEmpty = 2.5;
			ToggleUnitSeconds = 3;
			ToggleVisualizationSeconds = 30;
			CycleVisualizations = false;
			DelayMinutes = 1440;
		}

		public OptionsData() {
			Init();
		}

		/// <summary>
		/// Folder creation failures are swallowed, so DataSource and BackupPath may name
		/// directories that do not exist.
		/// </summary>
		public OptionsData(CommonApplicationData CAD) {
			Init();
			DataSource = Path.Combine(CAD.ToString(), "DataSource");
			if (!Directory.Exists(DataSource)) {
				try { Directory.CreateDirectory(DataSource); } catch (Exception) { }
			}
			BackupPath = Path.Combine(CAD.ToString(), "Backup");
			if (!Directory.Exists(BackupPath)) {
				try { Directory.CreateDirectory(BackupPath); } catch (Exception) { }
			}
		}

		public static bool IsNetworkPath(string path) {
			// A leading slash or backslash counts as a UNC path. An empty or relative path is local;
			// anything else is judged by the drive type of its root.
			if (path.StartsWith("/") || path.StartsWith("\\")) {
				return true;
			} else {
				if (!Path.IsPathRooted(path))
					return false;
				// For a rooted path such as Z:\logs, the root Z:\ is checked, and a mapped network
				// drive returns true.
				string root = Path.GetPathRoot(path);
				DriveInfo di = new DriveInfo(root);
				return (di.DriveType == DriveType.Network);
			}
		}

		/// <summary>
		/// Returns null when neither options file exists in Folder.
		/// </summary>
		public static OptionsData Load(string Folder) {
			string fname = Path.Combine(Folder, "options.xml");
			if (File.Exists(Path.Combine(Folder, "optionsz.xml")))
				fname = Path.Combine(Folder, "optionsz.xml");
			if (File.Exists(fname)) {
				OptionsData options = null;
				using (TextReader tr = new StreamReader(fname)) {
					XmlSerializer xs = new XmlSerializer(typeof(OptionsData));
					options = (OptionsData)xs.Deserialize(tr);
				}
				// A network data source is kept even if it cannot be reached. A missing local one
				// becomes Folder\DataSource.
				if (!IsNetworkPath(options.DataSource) && !Directory.Exists(options.DataSource)) {
					options.DataSource = Path.Combine(Folder, "DataSource");
					try { Directory.CreateDirectory(options.DataSource); } catch (Exception) { }
				}
				// Unlike DataSource, the backup path is reset whenever it is missing, network or
				// not.
				if (!Directory.Exists(options.BackupPath)) {
					options.BackupPath = Path.Combine(Folder, "Backup");
					try { Directory.CreateDirectory(options.BackupPath); } catch (Exception) { }
				}
				return options;
			}
			return null;
		}

		/// <summary>
		/// Returns false only when Folder cannot be created. Errors while writing the file are not
		/// caught and reach the caller.
		/// </summary>
		public bool Save(string Folder) {
			try {
				if (!Directory.Exists(Folder))
					Directory.CreateDirectory(Folder);
			} catch (Exception) {
				return false;
			}
			string fname = Path.Combine(Folder, "options.xml");
			if (File.Exists(Path.Combine(Folder, "optionsz.xml")))
				fname = Path.Combine(Folder, "optionsz.xml");
			using (TextWriter tw = new StreamWriter(fname)) {
				XmlSerializer xs = new XmlSerializer(typeof(OptionsData));
				xs.Serialize(tw, this);
			}
			try {
				// OpenSubKey returns null for a missing key, so a missing intermediate key makes
				// the next call throw, which lands in the catch.
				RegistryKey existingZKey = Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("Zalnotec").OpenSubKey("FridgeLogZ");
				if (existingZKey != null) {
					existingZKey.Close();
					// CreateSubKey opens the existing key, so DataSource is stored under the
					// FridgeLogZ subkey once that subkey exists.
					RegistryKey fridgeLogZKey = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("Zalnotec").CreateSubKey("FridgeLogZ");
					fridgeLogZKey.SetValue("DataSource", DataSource, RegistryValueKind.String);
					fridgeLogZKey.Close();
				} else {
					RegistryKey fridgeLogKey = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("Zalnotec").CreateSubKey("FridgeLog");
					fridgeLogKey.SetValue("DataSource", DataSource, RegistryValueKind.String);
					fridgeLogKey.Close();
				}
			} catch (Exception) {
				// Any failure above, including a missing key in the chain, falls back to writing
				// DataSource under the FridgeLog subkey.
				RegistryKey fridgeLogKey = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("Zalnotec").CreateSubKey("FridgeLog");
				fridgeLogKey.SetValue("DataSource", DataSource, RegistryValueKind.String);
				fridgeLogKey.Close();
			}
			return true;
		}
	}
}
