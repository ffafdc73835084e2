/*
 * Exercises the FLI unit on Main's download tab against a memory image kept in a file. Each test
 * writes FLI.bin into a temporary usb folder named by FTD2XX_STANDIN, builds an FLI device itself,
 * plants it in Main's private SD field, and calls Process until the unit reaches KEEPALIVE. The
 * test then clicks an FLI handler, answers its dialogs and checks the data folder reloaded from
 * disk, Main's lists and the size of FLI.bin. An empty FLI.bin means the unit was erased; an
 * unchanged size means its logs were kept. Dispose detaches SD, disposes the device and removes
 * the folder and the variable.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolnoRel;
using Storage;
using Xunit;
using static FridgeLog.Tests.MainTests;

namespace FridgeLog.Tests
{
    // The download page with an FLI unit of the USB stand-in. tSD_Tick starts with the licence
    // check, which the stand-in refuses: the test does what the tick does after it.
    [Collection("Main")]
    public class MainDownloadTests : IClassFixture<MainDataFixture>, IDisposable
    {
        /// <summary>
        /// Looked up once for the class; Connect stores the test's device in it and Dispose sets it
        /// back to null.
        /// </summary>
        private static readonly FieldInfo sdField = typeof(Main).GetField("SD", BindingFlags.NonPublic | BindingFlags.Instance);
        private readonly MainDataFixture fx;
        private readonly Main main;
        private readonly string folder;
        private readonly ResourceManager rm;
        /// <summary>
        /// The current test's device; it stays null when Connect is not called, which Dispose
        /// allows for.
        /// </summary>
        private FLI sd;

        public MainDownloadTests(MainDataFixture fx)
        {
            this.fx = fx;
            main = fx.Main;
            // locRM gives the FLI constructor and the LOG reader their strings and lets the alarm
            // test compare against strStatusBelowAbsMin.
            rm = Get<ResourceManager>(main, "locRM");
            folder = Path.Combine(fx.Dir, "usb");
            Directory.CreateDirectory(folder);
            // Set per test instance, because xunit builds a new instance of this class for each
            // test, and cleared again in Dispose.
            Environment.SetEnvironmentVariable("FTD2XX_STANDIN", folder);
        }

        public void Dispose()
        {
            // SD is cleared before the device is disposed, so Main never keeps a disposed device
            // after the test.
            sdField.SetValue(main, null);
            if (sd != null) sd.Dispose();
            Environment.SetEnvironmentVariable("FTD2XX_STANDIN", null);
            Directory.Delete(folder, true);
        }

        // A log slot (LOG.GetData): start 2026-03-01 GMT, profile "Vaccines" (rate 15, 2..8,
        // -5..15, 83.144), logger "<serial>FF..FF", six samples of -40.6 °C (below -5).
        private static byte[] Slot(byte serial)
        {
            // A 4608-byte image filled with 0xFF; only the bytes written below differ.
            byte[] s = Enumerable.Repeat((byte)0xff, 4608).ToArray();
            // Seconds from 2000-01-01 to the start date, written as a uint at offset 128; for
            // 2026-03-01 that is 9556 days × 86400 = 825638400.
            BitConverter.GetBytes((uint)(new DateTime(2026, 3, 1) - new DateTime(2000, 1, 1)).TotalSeconds).CopyTo(s, 128);
            BitConverter.GetBytes(0u).CopyTo(s, 136);
            s[140] = 15;
            BitConverter.GetBytes((short)80).CopyTo(s, 150);
            BitConverter.GetBytes((short)20).CopyTo(s, 152);
            // The serial byte leads the logger name; Slot(0x23) gives "23FFFFFFFFFFFF", which is
            // the name the second test gives Cold so that its download assigns the log to that
            // fridge.
            s[259] = serial;
            new byte[] { 45, 65, 126, 221, 128 }.CopyTo(s, 384);
            // The profile name is NUL-terminated; the bytes after it keep their 0xFF fill.
            Encoding.ASCII.GetBytes("Vaccines\0").CopyTo(s, 391);
            Array.Clear(s, 512, 15);
            return s;
        }

        // The unit attached, then tSD_Tick on the download tab until the unit is kept alive.
        private void Connect(byte[] memory)
        {
            // The unit's whole memory; an empty array gives a unit with no logs, as the clock test
            // uses.
            File.WriteAllBytes(Path.Combine(folder, "FLI.bin"), memory);
            main.tcMain.SelectedIndex = 1;
            // The first byte of Main's ProtectionData is passed to the FLI constructor when Main
            // has it, and 12 otherwise.
            byte[] pd = Get<byte[]>(main, "ProtectionData");
            Assert.Equal(STORAGE_DEVICE.DEVICE_TYPE.FLI, STORAGE_DEVICE.Detect());
            sd = new FLI(Get<ProgressBar>(main, "pbSD"), rm, pd != null ? pd[0] : 12);
            sdField.SetValue(main, sd);
            // At most five Process steps, ending early at KEEPALIVE; a LOGDOWNLOAD step calls
            // SDRefresh as the tick would, and the assertion after the loop fails the test if five
            // steps were not enough.
            for (int i = 0; i < 5 && sd.Status != STORAGE_DEVICE.STATUS.KEEPALIVE; i++)
            {
                sd.Process();
                if (sd.Status == STORAGE_DEVICE.STATUS.LOGDOWNLOAD)
                    Call(main, "SDRefresh");
            }
            Assert.Equal(STORAGE_DEVICE.STATUS.KEEPALIVE, sd.Status);
            // Fills lvLogs from sd.Logs, so the tests can read the fridge each log is assigned to.
            Call(main, "SDLogRefresh");
        }

        [Fact]
        public void DownloadAssignsTheLoggerStoresRegistersErasesAndListsTheAlarm()
        {
            Connect(Slot(0x21));
            LOG log = sd.Logs.Single();
            Assert.Equal(new[] { "Ver.1.5", "1 / 32" }, new[] { Get<Label>(main, "lSDL1").Text, Get<Label>(main, "lSDL3").Text });
            Assert.Equal("", Get<ListView>(main, "lvLogs").Items[0].SubItems[1].Text); // no fridge yet

            // Automatic profile registration and the alarm list are both on, so the download is
            // expected to add the log's profile and open LAF.
            Get<CheckBox>(main, "cbProfileAddEnabled").Checked = true;
            Get<CheckBox>(main, "cbShowListAlarmFridge").Checked = true;
            // Two modal forms: the fridge choice, where Idle is picked and confirmed, then the
            // new-profile question, which is answered Yes.
            Answer(() => Click(main, "bFLIDownload_Click"),
                d2f =>
                {
                    ComboBox cb = (ComboBox)d2f.Controls.Find("cbFridge", true)[0];
                    cb.SelectedItem = cb.Items.Cast<Data.Fridge>().Single(f => f.Name == "Idle");
                    ((Button)d2f.Controls.Find("bOk", true)[0]).PerformClick();
                },
                box => box.DialogResult = DialogResult.Yes); // strProfileNew
            Get<Timer>(main, "tSD").Enabled = false; // the handler turns the licence check back on

            Data d = new Data(fx.Root, null);
            d.Load();
            Data.Branch b = d.FindBranch("Store");
            Data.Fridge idle = b.FindFridge("Idle");
            // Idle now carries the log's logger.
            Assert.Equal(log.TempStick.Name, idle.TempStick.Name);
            Assert.Contains(idle.Profiles, p => p.Name == "Vaccines" && p.Max == 8);
            // Each stored reading of Idle, read over the whole time range, matches the log's
            // acquisitions in time, value and second value, in order.
            Assert.Equal(log.ACQ.Select(p => new { p.When, p.Value, p.Value2 }),
                new STORE(d.GetFridgePath(b, idle)).Read(DateTime.MinValue, DateTime.MaxValue).Select(p => new { p.When, p.Value, p.Value2 }));
            // After storing, the unit was erased to an empty FLI.bin, and lvLogs shows no log any
            // more.
            Assert.Equal(0, new FileInfo(Path.Combine(folder, "FLI.bin")).Length);
            Assert.Empty(Get<ListView>(main, "lvLogs").Items);

            ListAlarmFridge laf = Get<ListAlarmFridge>(main, "LAF");
            Assert.True(laf.Visible);
            // The log's samples are below the absolute minimum, so LAF lists Idle with exactly
            // that status.
            Assert.Equal(new[] { "Idle", rm.GetString("strStatusBelowAbsMin") },
                Get<ListView>(laf, "lvAF").Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            laf.Close();
        }

        // A log skipped (no fridge assigned) or not stored (its month file cannot be written)
        // leaves the unit's logs in place.
        [Fact]
        public void RegistrationAndDownloadKeepTheUnitsLogsWhenALogIsSkippedOrNotStored()
        {
            Connect(Slot(0x23));
            FileInfo bin = new FileInfo(Path.Combine(folder, "FLI.bin"));
            // Baseline size; each check below expects it unchanged, which means nothing was
            // erased.
            long size = bin.Length;
            Get<CheckBox>(main, "cbProfileAddEnabled").Checked = false;
            Get<CheckBox>(main, "cbShowListAlarmFridge").Checked = false;
            // Registration is cancelled at the fridge choice, so the log is skipped.
            Answer(() => Click(main, "bFLIAddProfile_Click"), d2f => d2f.DialogResult = DialogResult.Cancel);
            bin.Refresh();
            Assert.Equal(size, bin.Length);
            // The download is cancelled at the same choice and the log is skipped again.
            Answer(() => Click(main, "bFLIDownload_Click"), d2f => d2f.DialogResult = DialogResult.Cancel);
            Get<Timer>(main, "tSD").Enabled = false;
            bin.Refresh();
            Assert.Equal(size, bin.Length);

            Data ds = Get<Data>(main, "DataSource");
            Data.Branch store = ds.FindBranch("Store");
            Data.Fridge cold = store.FindFridge("Cold");
            // Cold gets the logger of Slot(0x23), so the next download assigns the log to Cold
            // without asking.
            cold.TempStick = new Data.Datalogger { Name = "23FFFFFFFFFFFF" };
            string dat = Path.Combine(ds.GetFridgePath(store, cold), "2026_03.DAT");
            // A directory where the month file should go makes the store fail; Answer then sees
            // only an error box.
            Directory.CreateDirectory(dat);
            Answer(() => Click(main, "bFLIDownload_Click"), error => error.DialogResult = DialogResult.OK);
            Get<Timer>(main, "tSD").Enabled = false;
            // Removed again so the data folder that the class shares stays usable for the other
            // tests.
            Directory.Delete(dat);
            bin.Refresh();
            Assert.Equal(size, bin.Length);
        }

        [Fact]
        public void AddProfileWithoutAutoRegistrationKeepsAChangedProfileBesideTheOld()
        {
            Data ds = Get<Data>(main, "DataSource");
            Data.Branch store = ds.FindBranch("Store");
            Data.Fridge cold = store.FindFridge("Cold");
            // Cold owns the logger of Slot(0x22) and already has a Vaccines profile with Max 7,
            // while the log's Vaccines goes up to 8.
            cold.TempStick = new Data.Datalogger { Name = "22FFFFFFFFFFFF" };
            cold.Profiles.Add(new Data.Profile { Name = "Vaccines", Rate = 15, Max = 7, Min = 2, AbsoluteMin = -5, AbsoluteMax = 15, ActivationEnergy = 83.144 });
            // Saved before Connect, so SDLogRefresh shows the assignment to Cold.
            ds.SaveBranch(store);
            Connect(Slot(0x22));
            // The fridge column reads "Branch / Fridge".
            Assert.Equal("Store / Cold", Get<ListView>(main, "lvLogs").Items[0].SubItems[1].Text);

            CheckBox auto = Get<CheckBox>(main, "cbProfileAddEnabled");
            Get<CheckBox>(main, "cbShowListAlarmFridge").Checked = false;
            auto.Checked = true;
            Answer(() => Click(main, "bFLIAddProfile_Click")); // left to the download: no question, nothing erased
            // Still one log: with auto registration on, the handler erased nothing.
            Assert.Single(sd.Logs);
            auto.Checked = false;
            Answer(() => Click(main, "bFLIAddProfile_Click"), box => box.DialogResult = DialogResult.Yes); // strProfileMod

            Data d = new Data(fx.Root, null);
            d.Load();
            Data.Fridge f = d.FindBranch("Store").FindFridge("Cold");
            // The old profile keeps its name and Max 7; the log's one is added as "Vaccines~" plus
            // ten digits with Max 8, and the regex cuts the digits so the name can be compared.
            Assert.Equal(new[] { "Vaccines 7", "Vaccines~ 8" },
                f.Profiles.Where(p => p.Name.StartsWith("Vaccines")).Select(p => Regex.Replace(p.Name, @"~\d{10}$", "~") + " " + p.Max));
            Assert.Equal(0, new FileInfo(Path.Combine(folder, "FLI.bin")).Length);
        }

        [Fact]
        public void SetClockAndSelectedProfileAreWrittenIntoTheUnit()
        {
            // An empty memory image, so the unit connects with no logs.
            Connect(new byte[0]);
            // The device's private communication object, used here to set the unit clock directly.
            communication comm = Get<communication>(sd, "Comm");
            comm.exchangePacket(new packetEPOCH { epoch = 0 }, new packetEPOCH(), 2000); // a clock at 2000
            // One Process step reads the clock back into sd.Clock.
            sd.Process();
            Assert.Equal(2000, sd.Clock.Year);
            Answer(() => Click(main, "bFLISetClock_Click"), box => box.DialogResult = DialogResult.OK); // strDateTimeSet
            Assert.InRange((DateTime.UtcNow - sd.Clock).TotalSeconds, -2, 30);
            // lSDL2 shows the new clock in local time, beginning with its short date.
            Assert.StartsWith(sd.Clock.ToLocalTime().ToShortDateString(), Get<Label>(main, "lSDL2").Text);

            ListView lv = Get<ListView>(main, "lvProfiles");
            Assert.NotEqual(IntPtr.Zero, lv.Handle); // a selection needs the list's window, as on screen
            foreach (ListViewItem it in lv.Items)
                it.Selected = it.Text == "Chill";
            Answer(() => Click(main, "bP2FLI_Click"), box => box.DialogResult = DialogResult.OK); // strProfileSet
            // The stored image read back by LOG as a log slot.
            File.Copy(Path.Combine(folder, "FLI.profile"), Path.Combine(folder, "FLI.bin"), true);
            // Slot 0 is read through the same communication, and GetData must succeed on the
            // copied profile image.
            LOG read = new LOG(0, rm);
            Assert.True(read.GetData(comm, 12));
            Data.Profile u = read.UsedProfile;
            // Every field matches Chill as MainDataFixture saved it, so the profile written into
            // the unit is the one selected in lvProfiles.
            Assert.Equal(new object[] { "Chill", (short)15, 8.0, 2.0, -5.0, 15.0, 83.144 },
                new object[] { u.Name, u.Rate, u.Max, u.Min, u.AbsoluteMin, u.AbsoluteMax, u.ActivationEnergy });
        }
    }
}
