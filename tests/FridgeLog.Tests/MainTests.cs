/*
 * Holds the setup shared by every Main test and the first set of tests. MainFixture points Main at
 * a temporary data folder through options.xml, keeps any earlier options.xml and puts it back on
 * Dispose, constructs Main, stops tSD and runs Main_Load. The subclasses seed users, a branch and
 * readings, start with no data, or move the last update check back. MainTests provides the
 * reflection helpers Get, Call and Click, and Answer, which answers the modal forms a handler
 * opens; the other test classes import all of them statically.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FridgeLog.Visualizer;
using Storage;
using Xunit;
using static FridgeLog.Tests.MainTests;

namespace FridgeLog.Tests
{
    // Main shares the options folder and the WinForms thread state: its tests never run in parallel.
    [CollectionDefinition("Main", DisableParallelization = true)]
    public class MainCollection { }

    // Main as Program starts it, on a data folder the fixture prepares and names in options.xml.
    // The licence stand-in always refuses and the first message loop would let tSD (the check)
    // end the program, so the test stops that timer: the handlers run as their controls call them.
    public class MainFixture : IDisposable
    {
        /// <summary>
        /// A folder unique to each fixture, so fixtures never share data; Dispose deletes it with
        /// its whole content.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "main-" + Guid.NewGuid().ToString("N"));
        public string Root { get { return Path.Combine(Dir, "data"); } }
        public Main Main;
        protected bool Syrinx; // SyrinxEnabled of the options Open writes
        /// <summary>
        /// Now by default, so a start does not run the update check; MainUpdateTests moves it 8
        /// days back.
        /// </summary>
        protected DateTime LastUpdateCheck = DateTime.Now; // of the options Open writes
        // Application.CompanyName/ProductName as Main gets them (under Mono: its own assembly's).
        private readonly string options = Path.Combine(new CommonApplicationData(typeof(Main).Assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company,
            typeof(Main).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product).ToString(), "options.xml");
        /// <summary>
        /// options.xml as it was before the fixture, or null when there was none.
        /// </summary>
        private readonly byte[] saved;

        public MainFixture()
        {
            saved = File.Exists(options) ? File.ReadAllBytes(options) : null;
            Directory.CreateDirectory(Root);
            Directory.CreateDirectory(Path.Combine(Dir, "backup"));
        }

        protected void Open(params string[] args)
        {
            // Written before Main is constructed, so Main starts with this data folder and backup
            // folder.
            new OptionsData { DataSource = Root, BackupPath = Path.Combine(Dir, "backup"), SyrinxEnabled = Syrinx, LastUpdateCheck = LastUpdateCheck }.Save(Path.GetDirectoryName(options));
            Main = new Main(args);
            Get<Timer>(Main, "tSD").Enabled = false;
            // Called by hand, since the form is never shown and Load is never raised.
            Call(Main, "Main_Load", null, EventArgs.Empty);
        }

        public void Dispose()
        {
            Main.Dispose();
            // Puts the earlier options.xml back, or deletes the one Open wrote.
            if (saved != null) File.WriteAllBytes(options, saved); else File.Delete(options);
            Directory.Delete(Dir, true);
        }
    }

    // Users of each level; branch Store with fridge Cold (readings of the last minutes) and Idle
    // (none); Main started with a command-line login.
    public class MainDataFixture : MainFixture
    {
        public readonly double[] Values = { 4.0, 5.5, 6.0, 4.5 };
        public readonly Data.User StartUser;

        public MainDataFixture()
        {
            Data d = new Data(Root, null);
            // Users are named after their levels (STANDARD, ADVANCED, ADMINISTRATOR) with
            // passwords "pw" plus that name, e.g. pwADVANCED; FindStringExact ignores case, so the
            // tests find them as "advanced".
            foreach (Data.User.LEVEL l in new[] { Data.User.LEVEL.STANDARD, Data.User.LEVEL.ADVANCED, Data.User.LEVEL.ADMINISTRATOR })
            {
                Data.User u = new Data.User { Name = l.ToString(), Level = l };
                u.SetPassword("pw" + l);
                u.Validate();
                d.SaveUser(u);
            }
            Data.Profile p = new Data.Profile { Name = "Chill", Rate = 15, Sample = 1, AbsoluteMin = -5, Min = 2, Max = 8, AbsoluteMax = 15, ActivationEnergy = 83.144 };
            d.SaveProfile(p);
            Data.Branch b = new Data.Branch { Name = "Store" };
            foreach (string name in new[] { "Cold", "Idle" })
                b.Fridges.Add(new Data.Fridge { Name = name, Profiles = { p } });
            d.SaveBranch(b);
            STORE s = new STORE(d.GetFridgePath(b, b.Fridges[0]));
            DateTime now = DateTime.Now;
            s.OpenWrite(now.Year, now.Month);
            // Readings are one minute apart: i = 0 gives now − 4 min and i = 3 gives now − 1 min.
            for (int i = 0; i < Values.Length; i++)
                s.Write(new Storage.Point(now.AddMinutes(i - Values.Length), Values[i]));
            s.CloseWrite();
            // A command-line login; StartUser records whom Main logged in.
            Open("advanced", "pwADVANCED");
            StartUser = Get<Data.User>(Main, "CurrentUser");
        }
    }

    [Collection("Main")]
    public class MainTests : IClassFixture<MainDataFixture>
    {
        private readonly MainDataFixture fx;
        private readonly Main main;

        public MainTests(MainDataFixture fx)
        {
            this.fx = fx;
            main = fx.Main;
        }

        internal static T Get<T>(object o, string field)
        {
            // Only fields of the object's runtime type are searched, public or private; a private
            // field of a base class is not found, and the call then throws.
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        internal static void Call(object o, string method, params object[] args)
        {
            // Any exception the method throws reaches the test wrapped in a
            // TargetInvocationException.
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        internal static void Click(object o, string handler)
        {
            // The usual event-handler arguments, with a null sender.
            Call(o, handler, null, EventArgs.Empty);
        }

        // Runs call while a timer answers the modal forms it opens: each step gets the top modal
        // form, a different one from the previous step's. A form left open or not expected is
        // cancelled, so a broken job fails instead of hanging.
        internal static void Answer(Action call, params Action<Form>[] steps)
        {
            // Index of the next step; it is compared with the step count after the call returns.
            int next = 0;
            // The form the previous step handled; a step never runs on the form the last step had.
            Form last = null;
            // Reset at each step; a form still open 20 s later is cancelled.
            DateTime limit = DateTime.Now.AddSeconds(20);
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += delegate
                {
                    // The last visible modal form in OpenForms is taken as the one on top.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (top == null) return;
                    if (top != last && next < steps.Length)
                    {
                        Action<Form> step = steps[next++];
                        last = top;
                        limit = DateTime.Now.AddSeconds(20);
                        // BeginInvoke queues the step so the tick returns at once; the step then
                        // runs on the open form's modal loop.
                        top.BeginInvoke((MethodInvoker)delegate { step(top); });
                    }
                    else if (top != last || DateTime.Now > limit)
                        top.DialogResult = DialogResult.Cancel;
                };
                t.Start();
                // call runs synchronously, and each modal form it opens pumps messages, so the
                // timer keeps ticking.
                call();
            }
            // Fails when fewer forms appeared than steps were given, e.g. two steps and one form
            // leave next at 1.
            Assert.Equal(steps.Length, next);
        }

        // Fills a dialog's box and clicks its OK button.
        internal static void Fill(Form dlg, string box, string text)
        {
            dlg.Controls.Find(box, true)[0].Text = text;
            ((Button)dlg.Controls.Find("bOk", true)[0]).PerformClick();
        }

        private void Enter(string user, string password)
        {
            ComboBox cb = Get<ComboBox>(main, "cbUser");
            cb.SelectedIndex = cb.FindStringExact(user);
            Get<TextBox>(main, "tbPassword").Text = password;
            Click(main, "bEnter_Click");
        }

        [Fact]
        public void LoginShowsTheTabsOfEachLevelAndRefusesAWrongPassword()
        {
            // m_tabs lists every tab page in order, and each level sees a prefix of it.
            List<TabPage> pages = Get<List<TabPage>>(main, "m_tabs");
            Func<IEnumerable<TabPage>> tabs = () => main.tcMain.TabPages.Cast<TabPage>();
            Assert.Equal(Data.User.LEVEL.ADVANCED, fx.StartUser.Level); // from the command line
            // Logs out any user an earlier test left logged in.
            if (Get<Data.User>(main, "CurrentUser") != null)
                Click(main, "bEnter_Click");
            Assert.Equal(pages.Take(1), tabs());

            Enter("standard", "wrong");
            Assert.Equal(Get<ResourceManager>(main, "locRM").GetString("strAccessCodeNotValid"), Get<ErrorProvider>(main, "epError").GetError(Get<TextBox>(main, "tbPassword")));
            Assert.Equal(pages.Take(1), tabs());

            Enter("standard", "pwSTANDARD");
            // Standard sees four tabs, advanced five and administrator all of them.
            Assert.Equal(pages.Take(4), tabs());
            Click(main, "bEnter_Click");
            Enter("advanced", "pwADVANCED");
            Assert.Equal(pages.Take(5), tabs());
            Click(main, "bEnter_Click");
            Enter("administrator", "pwADMINISTRATOR");
            Assert.Equal(pages, tabs());
        }

        [Fact]
        public void AlarmListRefreshShowsTheFridgeWithoutData()
        {
            Get<OptionsData>(main, "optionsData").ShowListAlarmFridge = true;
            // A double-click refreshes lvAlarm; the option was set directly on Main's optionsData.
            Click(main, "lvAlarm_DoubleClick");
            IEnumerable<string> fridges = Get<ListView>(main, "lvAlarm").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text);
            Assert.Contains("Idle", fridges);
            // Column 2 holds the fridge name: Idle has no readings and is listed, while Cold,
            // which has readings, is not.
            Assert.DoesNotContain("Cold", fridges);
        }

        [Fact]
        public void BranchAndFridgeAddedOnTheArchivePageAreSaved()
        {
            Answer(() => Click(main, "bBAdd_Click"), dlg => Fill(dlg, "tbName", "North"));
            ListView lv = Get<ListView>(main, "lvBranches");
            Assert.NotEqual(IntPtr.Zero, lv.Handle); // a selection needs the list's window, as on screen
            foreach (ListViewItem it in lv.Items)
                it.Selected = (string)it.Tag == "North";
            Answer(() => Click(main, "bFAdd_Click"), dlg => Fill(dlg, "tbName", "Freezer"));

            Data d = new Data(fx.Root, null);
            d.Load();
            Assert.Equal(new[] { "Freezer" }, d.FindBranch("North").Fridges.Select(f => f.Name));
        }

        // The analysis page on fridge Cold, selected as in the two boxes.
        private Data.Analysis ShowCold()
        {
            Data.Branch b = Get<Data>(main, "DataSource").FindBranch("Store");
            main.cbADSBranch.SelectedItem = b;
            main.cbADSFridge.SelectedItem = b.FindFridge("Cold");
            main.FillDataView(true);
            return Get<Data.Analysis>(main, "Analysis");
        }

        [Fact]
        public void FillDataViewShowsTheStoredReadings()
        {
            Data.Analysis a = ShowCold();
            Assert.Equal(fx.Values, a.Points.Select(p => p.Value));
            // Values 4.0, 5.5, 6.0 and 4.5 give max 6.0 and min 4.0, formatted with the labels'
            // "##0.00".
            Assert.Equal(6.0.ToString("##0.00"), Get<Label>(main, "lMax").Text);
            Assert.Equal(4.0.ToString("##0.00"), Get<Label>(main, "lMin").Text);
            Assert.Equal(a.MKT.ToString("##0.00"), Get<Label>(main, "lMKT").Text);
            Assert.Equal(Get<ResourceManager>(main, "locRM").GetString("strStatusOK"), Get<Label>(main, "lStatus").Text);
        }

        [Fact]
        public void ReportDrawsItsFirstPageAndTablePagesWhenAsked()
        {
            ShowCold();
            foreach (bool table in new[] { false, true })
            {
                Get<CheckBox>(main, "cbPrintTable").Checked = table;
                Call(main, "ResetPrint");
                using (Bitmap bmp = new Bitmap(850, 1100))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    PrintPageEventArgs e = new PrintPageEventArgs(g, Rectangle.Empty, new Rectangle(0, 0, 850, 1100), new PageSettings());
                    Call(main, "printDocument_PrintPage", null, e);
                    // Only with the table does the first page ask for more pages; the second page
                    // then ends the report.
                    Assert.Equal(table, e.HasMorePages);
                    Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(21, 100).ToArgb()); // left side of the header box
                    if (!table) continue;
                    e = new PrintPageEventArgs(g, Rectangle.Empty, new Rectangle(0, 0, 850, 1100), new PageSettings());
                    Call(main, "printDocument_PrintPage", null, e);
                    Assert.False(e.HasMorePages);
                }
            }
        }

        [Fact]
        public void TableExportsTheReadingsAsSlk()
        {
            Data.Analysis a = ShowCold();
            // A description with ';' at the second reading; it is removed after the export so that
            // the shared Analysis is left as it was.
            a.F.Errors.Add(new Data.Error(a.Points[1].When, "Door; open", "", "", DateTime.MinValue));
            Answer(() => Click(main, "bADTable_Click"),
                table => { Get<SaveFileDialog>(table, "saveFileDialog").InitialDirectory = fx.Dir; Click(table, "bExport_Click"); },
                save => save.AcceptButton.PerformClick(), // the proposed name
                table => table.DialogResult = DialogResult.OK);
            a.F.Errors.RemoveAt(a.F.Errors.Count - 1);
            string[] lines = File.ReadAllLines(Path.Combine(fx.Dir, "Store_Cold.SLK"));
            Assert.Contains(lines, l => l.EndsWith(";X2;K\"Door;; open\"")); // SYLK's own ';' in a text
            IEnumerable<string> values = lines
                .Select(l => Regex.Match(l, @"^C;Y\d+;X2;K([-\d.]+)$")).Where(m => m.Success).Select(m => m.Groups[1].Value);
            // Invariant culture with two decimals, e.g. 5.5 becomes "5.50".
            Assert.Equal(fx.Values.Select(v => v.ToString("0.00", CultureInfo.InvariantCulture)), values);
        }

        [Fact]
        public void VisualViewShowsTheSensorsLastReading()
        {
            VisualView view = new VisualView { Title = "Plan" };
            view.Sensors.Add(new VisualSensor { Mode = VisualSensor.MODE.TEMPERATURE, Branch = "Store", Fridge = "Cold" });
            Call(main, "VisualDataViewer_ViewRequest", null, new ViewRequestArgs(view));
            VisualViewForm form = Get<VisualViewForm>(main, "visualViewForm");
            Assert.True(form.Visible);
            // The last value 4.5 formatted "#0.0" gives "4.5°C".
            Assert.Equal(fx.Values.Last().ToString("#0.0") + "°C", Get<List<Button>>(form.ucVisualView, "buttonSensors")[0].Text);
            form.Hide();
        }
    }

    // A first start: no users in the data folder.
    public class MainFirstStartFixture : MainFixture
    {
        public MainFirstStartFixture()
        {
            Open();
        }
    }

    [Collection("Main")]
    public class MainFirstStartTests : IClassFixture<MainFirstStartFixture>
    {
        private readonly MainFirstStartFixture fx;

        public MainFirstStartTests(MainFirstStartFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void FirstStartWithoutUsersLogsInAsAdministrator()
        {
            // With no users, bEnter logs in as ADMINISTRATOR and all six tabs show; the second
            // click logs out again for the next test.
            Click(fx.Main, "bEnter_Click");
            Assert.Equal(Data.User.LEVEL.ADMINISTRATOR, Get<Data.User>(fx.Main, "CurrentUser").Level);
            Assert.Equal(6, fx.Main.tcMain.TabPages.Count);
            Click(fx.Main, "bEnter_Click");
        }

        [Fact]
        public void FirstBranchWithoutFridgesIsOfferedForAnalysisAndLoginsGoOn()
        {
            Click(fx.Main, "bEnter_Click");
            Answer(() => Click(fx.Main, "bBAdd_Click"), dlg => Fill(dlg, "tbName", "Store"));
            Assert.Equal(new[] { "Store" }, fx.Main.cbADSBranch.Items.Cast<Data.Branch>().Select(b => b.Name));
            Click(fx.Main, "bEnter_Click");
            // A logout and a new login; the branch must stay offered and selected.
            Click(fx.Main, "bEnter_Click");
            Assert.Equal("Store", fx.Main.cbADSBranch.SelectedItem.ToString());
            Click(fx.Main, "bEnter_Click");
        }

        [Fact]
        public void BackupThenRestoreRecreatesTheDataFolder()
        {
            File.WriteAllText(Path.Combine(fx.Root, "kept.txt"), "kept");
            // The backup's closing message is answered OK.
            Answer(() => Click(fx.Main, "bBackup_Click"), box => box.DialogResult = DialogResult.OK);
            File.Delete(Path.Combine(fx.Root, "kept.txt"));
            File.WriteAllText(Path.Combine(fx.Root, "later.txt"), "later");

            Get<TextBox>(fx.Main, "tbRestore").Text = Directory.GetFiles(Path.Combine(fx.Dir, "backup"), "*.zip").Single();
            // Restore asks first (Yes) and reports after (OK); the folder is replaced by the zip's
            // content, so later.txt disappears.
            Answer(() => Click(fx.Main, "bRestore_Click"), box => box.DialogResult = DialogResult.Yes, box => box.DialogResult = DialogResult.OK);
            Assert.Equal("kept", File.ReadAllText(Path.Combine(fx.Root, "kept.txt")));
            Assert.False(File.Exists(Path.Combine(fx.Root, "later.txt")));
        }
    }

    // The start's update check (last check over 7 days ago) asks the update stand-in's folder.
    [Collection("Main")]
    public class MainUpdateTests : MainFixture
    {
        [Fact]
        public void ANewerVersionOnTheServerIsOfferedAtStart()
        {
            // Set before Open, so the options it writes date the last check 8 days back.
            LastUpdateCheck = DateTime.Now.AddDays(-8);
            Environment.SetEnvironmentVariable("ZALNOTECCLOUD_STANDIN", Dir);
            try
            {
                File.WriteAllText(Path.Combine(Dir, "FridgeLog.version"), "1.0.0.1");
                Answer(() => Open(), dlg => dlg.DialogResult = DialogResult.Cancel); // OnlineUpdate
                Assert.NotNull(Get<object>(Main, "OnlineUpdater"));
                // This Main is disposed here, because the fixture's Dispose handles only the last
                // one.
                Main.Dispose();

                File.WriteAllText(Path.Combine(Dir, "FridgeLog.version"), "1.0.0.0");
                // No steps: any form that opens is cancelled, and the updater must still be null.
                Answer(() => Open());
                Assert.Null(Get<object>(Main, "OnlineUpdater"));
            }
            finally
            {
                // Cleared in finally, so later starts do not read this folder.
                Environment.SetEnvironmentVariable("ZALNOTECCLOUD_STANDIN", null);
            }
        }
    }
}
