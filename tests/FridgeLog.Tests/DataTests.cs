/*
 * Checks Data's persistence and lookups on a fresh temporary folder. It covers saving and loading
 * users, profiles, branches and fridges; the user check code that flags an edited user file;
 * permission wildcards; datalogger matching; and fridge removal. Objects are built as the
 * program's dialogs build them. They are then saved and read back through a second Data on the
 * same folder, which Loaded supplies. Each test instance removes its folder in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using DateTimePeriod;
using Xunit;

namespace FridgeLog.Tests
{
    // Gives the key itself, so the tests do not depend on a language.
    public class KeyStrings : ResourceManager
    {
        /// <summary>
        /// Because the name itself is returned, every localized string in a result equals its key,
        /// so expected values are written as keys.
        /// </summary>
        public override string GetString(string name) { return name; }
    }

    public class DataTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private Data Loaded()
        {
            Data d = new Data(folder, new KeyStrings());
            d.Load();
            return d;
        }

        // As bEnter_Click codes the typed password.
        private static string LoginCode(string text)
        {
            // MAGIC is put in front of the text before hashing. Each byte becomes hex without
            // padding, so 0x0A gives "a" and 0xFF gives "ff", and the code can be shorter than 40
            // characters.
            byte[] result = new SHA1CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(Data.MAGIC + text));
            string coded = "";
            for (int i = 0; i < result.Length; i++)
                coded += Convert.ToString(result[i], 16);
            return coded;
        }

        private static Data.User NewUser(string name, string password, Data.User.LEVEL level)
        {
            // As ucUser.Get and User.bOk_Click build it.
            Data.User u = new Data.User();
            u.Name = name;
            u.SetPassword(password);
            u.Level = level;
            // Validate comes last, after name, password and level are set.
            u.Validate();
            return u;
        }

        [Fact]
        public void SavedDataLoadsBack()
        {
            Data d = new Data(folder, new KeyStrings());
            // On a folder that does not exist yet, Load leaves both lists empty and the test goes
            // on.
            d.Load(); // first start: nothing there
            Assert.Empty(d.Users);
            Assert.Empty(d.Branches);

            d.Users.Add(NewUser("Anna", "secret", Data.User.LEVEL.ADVANCED));
            Data.Profile p = new Data.Profile { Name = "Cold", Label = "2-8", Rate = 15, Sample = 1, AbsoluteMin = 2, AbsoluteMax = 8, Min = 3, Max = 7, ActivationEnergy = 83.144, HMin = 20, HMax = 80 };
            d.Profiles.Add(p);
            Data.Branch b = new Data.Branch { Name = "North", Label = "North site", Reference = "R1" };
            Data.Fridge f = new Data.Fridge { Name = "F1", Label = "Fridge one", Unit = "u", Note = "n", Humidity = true };
            // The fridge gets its own copy of the profile. After loading, both are compared by
            // Encode.
            f.Profiles.Add(new Data.Profile(p));
            f.TempStick = new Data.Datalogger { Name = "0A-1B-2C-3D-4E-5F-60", Expiry = new DateTime(2027, 1, 1) };
            f.Errors.Add(new Data.Error(new DateTime(2024, 3, 1, 10, 0, 0), "warm", "door closed", "note", DateTime.MinValue));
            f.Exclusions.Add(new DateTimePeriodWeekDay(DayOfWeek.Monday, new DateTime(2000, 1, 1, 8, 0, 0), new DateTime(2000, 1, 1, 9, 0, 0), "cleaning", null));
            f.Exclusions.Add(new DateTimePeriodTimeSpan(new DateTime(2000, 1, 1, 12, 0, 0), new DateTime(2000, 1, 1, 12, 30, 0), "", null));
            f.Exclusions.Add(new DateTimePeriodDateTimeSpan(new DateTime(2024, 3, 2), new DateTime(2024, 3, 3), "defrost", null));
            b.Fridges.Add(f);
            d.Branches.Add(b);
            d.Save();

            Data l = Loaded();
            // A lookup by "ANNA" finds "Anna": user names match without regard to case.
            Assert.Equal("Anna", l.FindUser("ANNA").Name);
            Assert.Equal(Data.User.LEVEL.ADVANCED, l.Users[0].Level);
            Assert.Equal(p.Encode(), l.FindProfile("Cold").Encode());
            Data.Branch lb = l.FindBranch("North");
            Assert.Equal("North site|R1", lb.Label + "|" + lb.Reference);
            Data.Fridge lf = lb.FindFridge("F1");
            // Temperature was never set, yet it loads as True, its default.
            Assert.Equal("Fridge one|u|n|True|True", lf.Label + "|" + lf.Unit + "|" + lf.Note + "|" + lf.Temperature + "|" + lf.Humidity);
            Assert.Equal(p.Encode(), lf.Profiles.Single().Encode());
            Assert.Equal(f.TempStick.Name + f.TempStick.Expiry, lf.TempStick.Name + lf.TempStick.Expiry);
            Data.Error e = lf.Errors.Single();
            // An open error's Closed value of DateTime.MinValue survives the round trip.
            Assert.Equal(new object[] { f.Errors[0].When, "warm", "door closed", "note", DateTime.MinValue }, new object[] { e.When, e.Description, e.Correction, e.Note, e.Closed });
            // All three kinds of exclusion (weekly, daily and fixed span) load back equal to those
            // saved.
            Assert.Equal(f.Exclusions.Periods, lf.Exclusions.Periods);
        }

        [Fact]
        public void UserCodeLogsInAndTamperedFileIsNotValid()
        {
            Data d = new Data(folder, new KeyStrings());
            Data.User u = NewUser("Bob", "pass1", Data.User.LEVEL.STANDARD);
            // The stored password is the same code the login screen computes, so a typed password
            // is checked by comparing codes.
            Assert.Equal(LoginCode("pass1"), u.Password);
            d.Users.Add(u);
            Data.User carl = NewUser("Carl", "pass3", Data.User.LEVEL.STANDARD);
            // Permissions change after the first Validate, so Validate runs again before the save.
            carl.Permissions.Clear();
            carl.Validate();
            d.Users.Add(carl);
            d.Save();

            string file = Path.Combine(Path.Combine(folder, "users"), "Bob.xml");
            // Only Bob's file is edited, and his level loads as NOT_VALID. Carl's file is
            // untouched, so he keeps STANDARD and his empty permissions.
            File.WriteAllText(file, File.ReadAllText(file).Replace(">STANDARD<", ">ADMINISTRATOR<"));
            Data l = Loaded();
            Assert.Equal(Data.User.LEVEL.NOT_VALID, l.FindUser("Bob").Level);
            Assert.Equal(Data.User.LEVEL.STANDARD, l.FindUser("Carl").Level);
            Assert.Empty(l.FindUser("Carl").Permissions);
        }

        [Fact]
        public void PermissionsWithAndWithoutWildcards()
        {
            Data.Branch a = new Data.Branch { Name = "A" };
            a.Fridges.Add(new Data.Fridge { Name = "F1" });
            Data.Branch b = new Data.Branch { Name = "B" };
            b.Fridges.Add(new Data.Fridge { Name = "F2" });

            Data.User u = new Data.User();
            // A new user starts with full wildcard access.
            Assert.True(u.Enabled("*", "*"));
            // A branch with no fridges is enabled for such a user.
            Assert.True(u.Enabled(new Data.Branch { Name = "Empty" })); // no fridges

            u.Permissions.Clear();
            u.AddPermission("A", "*");
            u.AddPermission("B", "F9");
            // Once the permissions are narrowed, "*","*" is no longer granted.
            Assert.False(u.Enabled("*", "*"));
            Assert.True(u.Enabled("A", "anything"));
            Assert.True(u.Enabled("B", "F9"));
            Assert.False(u.Enabled("B", "F2"));
            Assert.True(u.Enabled(a));
            // The user holds only "B","F9", and branch B holds only F2. A permission naming the
            // branch is enough for Enabled(b), while Enabled("B","F2") stays false.
            Assert.True(u.Enabled(b)); // a permission on one of its fridges
            // No permission names branch C.
            Assert.False(u.Enabled(new Data.Branch { Name = "C" }));
        }

        [Fact]
        public void LoggersMatchWithoutDashesAndUnusedOnesAreOffered()
        {
            Data d = new Data(folder, new KeyStrings());
            Data.Branch b = new Data.Branch { Name = "B" };
            Data.Fridge f = new Data.Fridge { Name = "F" };
            f.TempStick = new Data.Datalogger { Name = "0A-1B-2C-3D-4E-5F-60" };
            b.Fridges.Add(f);
            d.Branches.Add(b);

            // As an FLI download names them: 14 hex digits.
            Data.Datalogger used = new Data.Datalogger { Name = "0A1B2C3D4E5F60", Expiry = new DateTime(2028, 1, 1) };
            Data.Datalogger free = new Data.Datalogger { Name = "11223344556677" };
            // UpdateDatalogger is called twice with the same logger but keeps one entry, so two
            // loggers are on disk afterwards.
            d.UpdateDatalogger(used);
            d.UpdateDatalogger(free);
            d.UpdateDatalogger(used);
            // The 14-digit name finds the fridge whose logger name is written with dashes.
            Assert.Same(f, d.FindFridge(used));
            Assert.Same(b, d.FindBranch(used));
            Assert.Null(d.FindFridge(free));
            Assert.Equal(new[] { free.Name }, d.UnassignedDatalogger().Select(x => x.Name));
            Assert.Equal(2, Loaded().Dataloggers.Count);

            // The Fridge dialog gives it the free logger: the old one goes into the history.
            f.TempStick = d.UnassignedDatalogger()[0];
            Assert.Equal("0A-1B-2C-3D-4E-5F-60", f.DataloggerHistory.Single().Logger.Name);
            Assert.Equal(new[] { "0A1B2C3D4E5F60" }, d.UnassignedDatalogger().Select(x => x.Name));
        }

        [Fact]
        public void RemoveFridgeDeletesItsFolder()
        {
            Data d = new Data(folder, new KeyStrings());
            Data.Branch b = new Data.Branch { Name = "B" };
            Data.Fridge f1 = new Data.Fridge { Name = "F1" };
            b.Fridges.Add(f1);
            b.Fridges.Add(new Data.Fridge { Name = "F2" });
            d.Branches.Add(b);
            d.SaveBranch(b);
            string dir = d.GetFridgePath(b, f1);
            // One reading is written so that the fridge folder exists on disk before removal.
            Storage.STORE s = new Storage.STORE(dir);
            s.OpenWrite(2024, 1);
            s.Write(new Storage.Point(new DateTime(2024, 1, 5), 4));
            s.CloseWrite();

            // RemoveFridge deletes the fridge's data folder and saves the branch, so a reload
            // shows only F2.
            d.RemoveFridge(b, f1);
            Assert.False(Directory.Exists(dir));
            Assert.Equal(new[] { "F2" }, Loaded().FindBranch("B").Fridges.Select(x => x.Name));
        }
    }
}
