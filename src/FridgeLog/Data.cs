using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace FridgeLog {
	/// <summary>
	/// The data source: users, profiles, branches with their fridges and the known loggers, each
	/// kept as an XmlSerializer file under Root. A fridge's folder also holds its readings.
	/// </summary>
	public partial class Data {
		public const string MAGIC = "FridgeLogData";

		public delegate void Splash(string text);
		public Splash splash;

		public string Root;
		public BindingList<Branch> Branches = new BindingList<Branch>();
		public BindingList<Profile> Profiles = new BindingList<Profile>();
		public List<User> Users = new List<User>();
		public List<Alarm> Alarms = new List<Alarm>();
		public List<Datalogger> Dataloggers = new List<Datalogger>();
		private ResourceManager locRM;

		public Data(string path, ResourceManager locRM) {
			Root = path;
			if (!Root.EndsWith(Path.DirectorySeparatorChar.ToString()))
				Root += Path.DirectorySeparatorChar;
			this.locRM = locRM;
		}

		/// <summary>
		/// Names become file and folder names: not empty, no character a file name refuses.
		/// </summary>
		public static bool NameCheck(string name) {
			if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
				return false;
			return name.IndexOfAny(Path.GetInvalidFileNameChars()) == -1 && name.IndexOfAny(new char[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|' }) == -1;
		}

		/// <summary>
		/// Logger names come with or without dashes between the hex pairs.
		/// </summary>
		public static string LoggerKey(string name) {
			return (name == null) ? "" : name.Replace("-", "").ToUpperInvariant();
		}

		#region Files

		private static T Read<T>(string file) {
			using (TextReader tr = new StreamReader(file)) {
				XmlSerializer xs = new XmlSerializer(typeof(T));
				return (T)xs.Deserialize(tr);
			}
		}

		private static void Write<T>(string file, T item) {
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using (TextWriter tw = new StreamWriter(file)) {
				XmlSerializer xs = new XmlSerializer(typeof(T));
				xs.Serialize(tw, item);
			}
		}

		private void Report(string key) {
			if (splash != null && locRM != null)
				splash(locRM.GetString(key));
		}

		private string UsersPath { get { return Root + "users"; } }
		private string ProfilesPath { get { return Root + "profiles"; } }
		private string BranchesPath { get { return Root + "branches"; } }
		private string DataloggersFile { get { return Root + "dataloggers.xml"; } }

		private string BranchPath(Branch B) {
			return Path.Combine(BranchesPath, B.Name);
		}

		public string GetFridgePath(Branch B, Fridge F) {
			return FridgeFolder(Root, B, F);
		}

		/// <summary>
		/// The folder of a fridge's file and readings: root/branches/B/fridges/F.
		/// </summary>
		public static string FridgeFolder(string root, Branch B, Fridge F) {
			return Path.Combine(Path.Combine(Path.Combine(Path.Combine(root, "branches"), B.Name), "fridges"), F.Name);
		}

		/// <summary>
		/// Reads everything under Root. A missing folder or file is an empty list.
		/// </summary>
		public void Load() {
			Report("strFLUserLoad");
			Users.Clear();
			if (Directory.Exists(UsersPath)) {
				foreach (string f in Directory.GetFiles(UsersPath, "*.xml")) {
					User U = Read<User>(f);
					// A record whose stamp does not match its fields was changed outside the
					// program: it stays listed but cannot log in.
					if (U.Stamp != U.Check())
						U.Level = User.LEVEL.NOT_VALID;
					Users.Add(U);
				}
			}
			Report("strFLProfileLoad");
			Profiles.Clear();
			if (Directory.Exists(ProfilesPath)) {
				foreach (string f in Directory.GetFiles(ProfilesPath, "*.xml"))
					Profiles.Add(Read<Profile>(f));
			}
			Report("strFLBranchLoad");
			Branches.Clear();
			if (Directory.Exists(BranchesPath)) {
				foreach (string d in Directory.GetDirectories(BranchesPath)) {
					string f = Path.Combine(d, Path.GetFileName(d) + ".xml");
					if (!File.Exists(f))
						continue;
					Branch B = Read<Branch>(f);
					string fridges = Path.Combine(d, "fridges");
					if (Directory.Exists(fridges)) {
						foreach (string fd in Directory.GetDirectories(fridges)) {
							string ff = Path.Combine(fd, Path.GetFileName(fd) + ".xml");
							if (File.Exists(ff))
								B.Fridges.Add(Fridge.Load(ff));
						}
					}
					Branches.Add(B);
				}
			}
			Report("strFLDLLoad");
			Dataloggers.Clear();
			if (File.Exists(DataloggersFile))
				Dataloggers = Read<List<Datalogger>>(DataloggersFile);
		}

		public void Save() {
			foreach (User U in Users)
				SaveUser(U);
			foreach (Profile P in Profiles)
				SaveProfile(P);
			foreach (Branch B in Branches)
				SaveBranch(B);
			Write(DataloggersFile, Dataloggers);
		}

		#endregion

		#region Users

		public User FindUser(string name) {
			foreach (User U in Users)
				if (U.Name.ToUpper() == name.ToUpper())
					return U;
			return null;
		}

		public void SaveUser(User U) {
			Write(Path.Combine(UsersPath, U.Name + ".xml"), U);
		}

		public void RemoveUser(User U) {
			Users.Remove(U);
			string f = Path.Combine(UsersPath, U.Name + ".xml");
			if (File.Exists(f))
				File.Delete(f);
		}

		#endregion

		#region Profiles

		public Profile FindProfile(string name) {
			foreach (Profile P in Profiles)
				if (P.Name == name)
					return P;
			return null;
		}

		public void SaveProfile(Profile P) {
			Write(Path.Combine(ProfilesPath, P.Name + ".xml"), P);
		}

		public void RemoveProfile(Profile P) {
			Profiles.Remove(P);
			string f = Path.Combine(ProfilesPath, P.Name + ".xml");
			if (File.Exists(f))
				File.Delete(f);
		}

		#endregion

		#region Branches and fridges

		public Branch FindBranch(string name) {
			foreach (Branch B in Branches)
				if (B.Name == name)
					return B;
			return null;
		}

		public Branch FindBranch(Datalogger D) {
			foreach (Branch B in Branches)
				foreach (Fridge F in B.Fridges)
					if (F.Uses(D))
						return B;
			return null;
		}

		public Fridge FindFridge(Datalogger D) {
			foreach (Branch B in Branches)
				foreach (Fridge F in B.Fridges)
					if (F.Uses(D))
						return F;
			return null;
		}

		/// <summary>
		/// Writes the branch and every one of its fridges.
		/// </summary>
		public void SaveBranch(Branch B) {
			Write(Path.Combine(BranchPath(B), B.Name + ".xml"), B);
			foreach (Fridge F in B.Fridges)
				F.Save(GetFridgePath(B, F));
		}

		public void RemoveBranch(Branch B) {
			Branches.Remove(B);
			if (Directory.Exists(BranchPath(B)))
				Directory.Delete(BranchPath(B), true);
		}

		/// <summary>
		/// Removes the fridge with its folder (file and readings) and saves the branch.
		/// </summary>
		public void RemoveFridge(Branch B, Fridge F) {
			B.Fridges.Remove(F);
			string d = GetFridgePath(B, F);
			if (Directory.Exists(d))
				Directory.Delete(d, true);
			SaveBranch(B);
		}

		#endregion

		#region Dataloggers

		/// <summary>
		/// Records a downloaded logger, or refreshes the expiry and battery of a known one.
		/// </summary>
		public void UpdateDatalogger(Datalogger D) {
			if (D == null || D.Name == null || D.Name.Length == 0)
				return;
			Datalogger Known = null;
			foreach (Datalogger K in Dataloggers)
				if (LoggerKey(K.Name) == LoggerKey(D.Name)) {
					Known = K;
					break;
				}
			if (Known == null) {
				Known = new Datalogger();
				Known.Name = D.Name;
				Dataloggers.Add(Known);
			}
			Known.Expiry = D.Expiry;
			Known.batteryValue = D.batteryValue;
			Write(DataloggersFile, Dataloggers);
		}

		/// <summary>
		/// The known loggers no fridge uses.
		/// </summary>
		public List<Datalogger> UnassignedDatalogger() {
			List<Datalogger> L = new List<Datalogger>();
			foreach (Datalogger D in Dataloggers)
				if (FindFridge(D) == null)
					L.Add(D);
			return L;
		}

		#endregion

		#region Nested types

		public class User {
			public enum LEVEL { NOT_VALID, STANDARD, ADVANCED, ADMINISTRATOR }

			public string Name = "";
			public string Password = "";
			public LEVEL Level = LEVEL.STANDARD;
			[XmlIgnore]
			public List<string> Permissions = new List<string>();
			public string Stamp = "";

			// Written as an array: XmlSerializer would add a list's items to the "*|*" of the
			// constructor.
			[XmlArray("Permissions")]
			public string[] PermissionList {
				get {
					return Permissions.ToArray();
				}
				set {
					Permissions = new List<string>(value);
				}
			}

			public User() {
				Permissions.Add("*|*");
			}

			/// <summary>
			/// The same coding bEnter_Click applies to the typed text.
			/// </summary>
			public void SetPassword(string text) {
				Password = Code(MAGIC + text);
			}

			private static string Code(string text) {
				byte[] result;
				using (SHA1 oSha1 = new SHA1CryptoServiceProvider())
					result = oSha1.ComputeHash(Encoding.UTF8.GetBytes(text));
				string coded = "";
				for (int i = 0; i < result.Length; i++)
					coded += Convert.ToString(result[i], 16);
				return coded;
			}

			/// <summary>
			/// The check value over the record's fields.
			/// </summary>
			public string Check() {
				return Code(MAGIC + Name + "\n" + Password + "\n" + (int)Level + "\n" + string.Join("\n", Permissions.ToArray()));
			}

			public void Validate() {
				Stamp = Check();
			}

			public void AddPermission(string branch, string fridge) {
				string p = branch + "|" + fridge;
				if (!Permissions.Contains(p))
					Permissions.Add(p);
			}

			/// <summary>
			/// A stored "*" matches any branch or fridge; a null fridge stands for any of the branch's.
			/// </summary>
			public bool Enabled(string branch, string fridge) {
				foreach (string p in Permissions) {
					string[] v = p.Split('|');
					if (v.Length != 2)
						continue;
					if ((v[0] == "*" || v[0] == branch) && (fridge == null || v[1] == "*" || v[1] == fridge))
						return true;
				}
				return false;
			}

			/// <summary>
			/// A branch is enabled by any permission on it ("*" or its name), whatever fridges it has.
			/// </summary>
			public bool Enabled(Branch B) {
				return Enabled(B.Name, null);
			}

			public override string ToString() {
				return Name;
			}
		}

		public class Profile {
			public string Name = "";
			public string Label = "";
			public Int16 Rate;
			public Int16 Sample;
			public double AbsoluteMin, AbsoluteMax, Min, Max, ActivationEnergy;
			public double HMin, HMax, MinHyst, MaxHyst, HMinHyst, HMaxHyst;

			public Profile() {
			}

			public Profile(Profile P) {
				Name = P.Name;
				Label = P.Label;
				Rate = P.Rate;
				Sample = P.Sample;
				AbsoluteMin = P.AbsoluteMin;
				AbsoluteMax = P.AbsoluteMax;
				Min = P.Min;
				Max = P.Max;
				ActivationEnergy = P.ActivationEnergy;
				HMin = P.HMin;
				HMax = P.HMax;
				MinHyst = P.MinHyst;
				MaxHyst = P.MaxHyst;
				HMinHyst = P.HMinHyst;
				HMaxHyst = P.HMaxHyst;
			}

			/// <summary>
			/// Every field in one string, to tell whether an edit changed anything.
			/// </summary>
			public string Encode() {
				return string.Join("|", new string[] { Name, Label, Rate.ToString(), Sample.ToString(),
					AbsoluteMin.ToString("R"), AbsoluteMax.ToString("R"), Min.ToString("R"), Max.ToString("R"),
					ActivationEnergy.ToString("R"), HMin.ToString("R"), HMax.ToString("R"), MinHyst.ToString("R"),
					MaxHyst.ToString("R"), HMinHyst.ToString("R"), HMaxHyst.ToString("R") });
			}

			public override string ToString() {
				return (Label != null && Label.Length != 0) ? Label : Name;
			}
		}

		public partial class Branch {
			public string Name = "";
			public string Label = "";
			public string Reference = "";
			// Each fridge has its own file in its own folder.
			[XmlIgnore]
			public List<Fridge> Fridges = new List<Fridge>();

			public Fridge FindFridge(string name) {
				foreach (Fridge F in Fridges)
					if (F.Name == name)
						return F;
				return null;
			}

			public override string ToString() {
				return (Label != null && Label.Length != 0) ? Label : Name;
			}
		}

		public class Datalogger {
			public string Name = "";
			public DateTime Expiry;
			public double batteryValue = double.NaN;

			public override string ToString() {
				return Name;
			}
		}

		public class DataloggerUse {
			public Datalogger Logger;
			public DateTime Replaced;

			public DataloggerUse() {
			}

			public DataloggerUse(Datalogger logger, DateTime replaced) {
				Logger = logger;
				Replaced = replaced;
			}

			public override string ToString() {
				return Replaced.ToShortDateString() + " " + ((Logger == null) ? "" : Logger.ToString());
			}
		}

		public class Error {
			public DateTime When;
			public string Description = "";
			public string Correction = "";
			public string Note = "";
			// MinValue while the non-conformity is still open.
			public DateTime Closed = DateTime.MinValue;

			public Error() {
			}

			public Error(DateTime when, string description, string correction, string note, DateTime closed) {
				When = when;
				Description = description;
				Correction = correction;
				Note = note;
				Closed = closed;
			}
		}

		public class Fridge {
			public string Name = "";
			public string Label = "";
			public string Unit = "";
			public string Note = "";
			public bool Temperature = true;
			public bool Humidity = false;
			private Datalogger tempStick;
			public List<Profile> Profiles = new List<Profile>();
			public List<Error> Errors = new List<Error>();
			public List<DataloggerUse> DataloggerHistory = new List<DataloggerUse>();
			public DateTimePeriod.PeriodCalendar Exclusions = new DateTimePeriod.PeriodCalendar();

			/// <summary>
			/// A logger replaced by another one (or removed) goes into DataloggerHistory.
			/// </summary>
			public Datalogger TempStick {
				get {
					return tempStick;
				}
				set {
					if (tempStick != null && (value == null || LoggerKey(value.Name) != LoggerKey(tempStick.Name)))
						DataloggerHistory.Add(new DataloggerUse(tempStick, DateTime.Now));
					tempStick = value;
				}
			}

			public bool Uses(Datalogger D) {
				return D != null && tempStick != null && LoggerKey(D.Name).Length != 0 && LoggerKey(D.Name) == LoggerKey(tempStick.Name);
			}

			public static Fridge Load(string file) {
				return Read<Fridge>(file);
			}

			/// <summary>
			/// Writes <folder>/<Name>.xml.
			/// </summary>
			public void Save(string folder) {
				Write(Path.Combine(folder, Name + ".xml"), this);
			}

			public override string ToString() {
				return (Label != null && Label.Length != 0) ? Label : Name;
			}
		}

		#endregion
	}
}
