using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;

namespace FridgeLog {
	public partial class Data {
		/// <summary>
		/// The readings of one fridge over a range and their statistics against a profile.
		/// Readings inside an exclusion span stay in Points but are left out of the statistics.
		/// </summary>
		public class Analysis {
			public Branch B;
			public Fridge F;
			public Profile P;
			public DateTime Begin, End;
			public List<Storage.Point> Points = new List<Storage.Point>();
			public List<DateTimePeriod.DateTimePeriodDateTimeSpan> ExclusionsStrips;
			public double MKT = double.NaN, Avg = double.NaN, HAvg = double.NaN;
			public Storage.Point Max = new Storage.Point(), Min = new Storage.Point(), HMax = new Storage.Point(), HMin = new Storage.Point();
			public string Status, HStatus;

			// The breaches found by Calculate, with the first reading of each; UpdateAlarm turns
			// them into alarms.
			internal Storage.Point Over, Below, HOver, HBelow;
			internal bool MKTOut;

			private string folder;
			private ResourceManager locRM;

			public Analysis(string root, Branch B, Fridge F, DateTime begin, DateTime end, ResourceManager locRM) {
				this.B = B;
				this.F = F;
				Begin = begin;
				End = end;
				this.locRM = locRM;
				folder = FridgeFolder(root, B, F);
				ExclusionsStrips = F.Exclusions.GetSpans(begin, end);
			}

			private bool Excluded(Storage.Point p) {
				foreach (DateTimePeriod.DateTimePeriodDateTimeSpan s in ExclusionsStrips)
					if (p.When >= s.From && p.When <= s.To)
						return true;
				return false;
			}

			public void Calculate(Profile P) {
				this.P = P;
				Points = new Storage.STORE(folder).Read(Begin, End);
				List<Storage.Point> Kept = new List<Storage.Point>();
				double sum = 0, hsum = 0;
				int hn = 0;
				Max = Min = HMax = HMin = new Storage.Point();
				Over = Below = HOver = HBelow = null;
				foreach (Storage.Point p in Points) {
					if (Excluded(p))
						continue;
					if (!double.IsNaN(p.Value)) {
						Kept.Add(p);
						sum += p.Value;
						if (double.IsNaN(Max.Value) || p.Value > Max.Value) Max = p;
						if (double.IsNaN(Min.Value) || p.Value < Min.Value) Min = p;
						if (Over == null && p.Value > P.AbsoluteMax) Over = p;
						if (Below == null && p.Value < P.AbsoluteMin) Below = p;
					}
					if (!double.IsNaN(p.Value2)) {
						hn++;
						hsum += p.Value2;
						if (double.IsNaN(HMax.Value2) || p.Value2 > HMax.Value2) HMax = p;
						if (double.IsNaN(HMin.Value2) || p.Value2 < HMin.Value2) HMin = p;
						if (HOver == null && p.Value2 > P.HMax) HOver = p;
						if (HBelow == null && p.Value2 < P.HMin) HBelow = p;
					}
				}
				Avg = (Kept.Count == 0) ? double.NaN : sum / Kept.Count;
				HAvg = (hn == 0) ? double.NaN : hsum / hn;
				// The stored energy is in kJ/mol, as LOG.GetData passes it.
				MKT = new Storage.MKTC(P.ActivationEnergy * 1000).Calculate(Kept);
				MKTOut = !double.IsNaN(MKT) && ((MKT > P.Max) || (MKT < P.Min));

				if (!F.Temperature)
					Status = locRM.GetString("strStatusNoCheck");
				else if (Kept.Count == 0)
					Status = locRM.GetString("strStatusNoData");
				else
					Status = StatusOf(MKTOut, Over != null, Below != null);
				if (!F.Humidity)
					HStatus = locRM.GetString("strStatusNoCheck");
				else if (hn == 0)
					HStatus = locRM.GetString("strStatusNoData");
				else
					HStatus = StatusOf(false, HOver != null, HBelow != null);
			}

			/// <summary>
			/// The rule of LOG.GetData: an absolute breach replaces an MKT warning, both breaches
			/// give out of range.
			/// </summary>
			private string StatusOf(bool mkt, bool hi, bool lo) {
				if (hi && lo) return locRM.GetString("strStatusOutRange");
				if (hi) return locRM.GetString("strStatusOverAbsMax");
				if (lo) return locRM.GetString("strStatusBelowAbsMin");
				if (mkt) return locRM.GetString("strStatusMKT");
				return locRM.GetString("strStatusOK");
			}
		}

		public class Alarm {
			public DateTime When;
			public Branch B;
			public Fridge F;
			public string Text;

			public Alarm(DateTime when, Branch B, Fridge F, string text) {
				When = when;
				this.B = B;
				this.F = F;
				Text = text;
			}

			public override string ToString() {
				return Text;
			}
		}

		private void AddAlarm(DateTime when, Branch B, Fridge F, string key) {
			Alarms.Add(new Alarm(when, B, F, locRM.GetString(key)));
		}

		/// <summary>
		/// Rebuilds Alarms from the readings of [from, now] of every fridge against its last
		/// profile, and from its open non-conformities. noDataTo MinValue skips the no-data check.
		/// </summary>
		public void UpdateAlarm(DateTime from, DateTime noDataTo) {
			Alarms.Clear();
			DateTime now = DateTime.Now;
			foreach (Branch B in Branches) {
				foreach (Fridge F in B.Fridges) {
					foreach (Error E in F.Errors)
						if (E.Closed == DateTime.MinValue)
							AddAlarm(E.When, B, F, "strAlarmNC");
					if (F.Profiles.Count == 0) {
						AddAlarm(now, B, F, "strAlarmNoProfile");
						continue;
					}
					Analysis A = new Analysis(Root, B, F, from, now, locRM);
					A.Calculate(F.Profiles[F.Profiles.Count - 1]);
					if (A.Points.Count == 0) {
						AddAlarm(from, B, F, "strAlarmNoData");
						continue;
					}
					Storage.Point Last = A.Points[A.Points.Count - 1];
					if (noDataTo != DateTime.MinValue && Last.When < noDataTo)
						AddAlarm(Last.When, B, F, "strAlarmNoDataInTime");
					if (F.Temperature) {
						if (A.Over != null && A.Below != null)
							AddAlarm((A.Over.When < A.Below.When) ? A.Over.When : A.Below.When, B, F, "strAlarmOutRange");
						else if (A.Over != null)
							AddAlarm(A.Over.When, B, F, "strAlarmOverAbsMax");
						else if (A.Below != null)
							AddAlarm(A.Below.When, B, F, "strAlarmAboveAbsMin");
						else if (A.MKTOut)
							AddAlarm(Last.When, B, F, "strAlarmMKT");
					}
					if (F.Humidity) {
						if (A.HOver != null && A.HBelow != null)
							AddAlarm((A.HOver.When < A.HBelow.When) ? A.HOver.When : A.HBelow.When, B, F, "strHAlarmOutRange");
						else if (A.HOver != null)
							AddAlarm(A.HOver.When, B, F, "strHAlarmOverAbsMax");
						else if (A.HBelow != null)
							AddAlarm(A.HBelow.When, B, F, "strHAlarmAboveAbsMin");
					}
				}
			}
		}

		/// <summary>
		/// Deletes F's readings before the date and returns how many; with dropErrors also F's
		/// errors closed before it. The caller saves the branch.
		/// </summary>
		public long Clean(Branch B, Fridge F, DateTime before, bool dropErrors) {
			long n = new Storage.STORE(GetFridgePath(B, F)).Clean(before);
			if (dropErrors)
				F.Errors.RemoveAll(E => E.Closed != DateTime.MinValue && E.Closed < before);
			return n;
		}

		public partial class Branch {
			/// <summary>
			/// The unit named like the branch gets, over [begin, end], the per-minute mean of the
			/// other fridges' readings. False when there is no such unit or nothing to average.
			/// </summary>
			public bool BuildAverage(string root, DateTime begin, DateTime end) {
				Fridge Average = null;
				foreach (Fridge F in Fridges)
					if (F.Name.ToUpper() == Name.ToUpper())
						Average = F;
				if (Average == null)
					return false;
				SortedDictionary<DateTime, double[]> Sums = new SortedDictionary<DateTime, double[]>();
				foreach (Fridge F in Fridges) {
					if (F == Average)
						continue;
					foreach (Storage.Point p in new Storage.STORE(FridgeFolder(root, this, F)).Read(begin, end)) {
						DateTime m = new DateTime(p.When.Year, p.When.Month, p.When.Day, p.When.Hour, p.When.Minute, 0);
						double[] s;
						if (!Sums.TryGetValue(m, out s))
							Sums[m] = s = new double[4];
						if (!double.IsNaN(p.Value)) { s[0] += p.Value; s[1]++; }
						if (!double.IsNaN(p.Value2)) { s[2] += p.Value2; s[3]++; }
					}
				}
				if (Sums.Count == 0)
					return false;
				// The unit's readings are only ever built here: the old ones go first.
				string folder = FridgeFolder(root, this, Average);
				if (Directory.Exists(folder))
					foreach (string f in Directory.GetFiles(folder, "*.DAT"))
						File.Delete(f);
				Storage.STORE Store = new Storage.STORE(folder);
				int month = -1;
				foreach (KeyValuePair<DateTime, double[]> s in Sums) {
					if (s.Key.Year * 12 + s.Key.Month != month) {
						Store.OpenWrite(s.Key.Year, s.Key.Month);
						month = s.Key.Year * 12 + s.Key.Month;
					}
					Store.Write(new Storage.Point(s.Key, (s.Value[1] == 0) ? double.NaN : s.Value[0] / s.Value[1], (s.Value[3] == 0) ? double.NaN : s.Value[2] / s.Value[3]));
				}
				Store.CloseWrite();
				return true;
			}
		}
	}
}
