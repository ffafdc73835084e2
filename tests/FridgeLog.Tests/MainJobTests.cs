/*
 * Runs the Archive, Setup and Graph jobs and the exit through Main's private handlers, and checks
 * each result in what was saved. The data folder is reloaded by Saved and the options file is read
 * back by SavedOptions. Tests log in with the fixture's users through bEnter_Click, fill dialogs
 * with Set and Ok inside Answer steps, and raise chart mouse events through Call. A second fixture
 * starts Main with SyrinxEnabled, so that the Syrinx page and its configurator events can be
 * tested.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Storage;
using Xunit;
using static FridgeLog.Tests.MainTests;

namespace FridgeLog.Tests
{
    // The Archive, Setup and Graph jobs and the exit, on Main as MainTests starts it.
    [Collection("Main")]
    public class MainJobTests : IClassFixture<MainDataFixture>
    {
        private readonly MainDataFixture fx;
        private readonly Main main;

        public MainJobTests(MainDataFixture fx)
        {
            this.fx = fx;
            main = fx.Main;
        }

        /// <summary>
        /// Reads options.xml from the folder Main's commonApplicationData names, so a test sees
        /// what Main last saved; MainSyrinxTests uses it as well.
        /// </summary>
        internal static OptionsData SavedOptions(Main m)
        {
            return OptionsData.Load(Get<CommonApplicationData>(m, "commonApplicationData").ToString());
        }

        /// <summary>
        /// A new Data loaded from the fixture's folder, so assertions see only what is on disk and
        /// not Main's own copy.
        /// </summary>
        private Data Saved()
        {
            Data d = new Data(fx.Root, null);
            d.Load();
            return d;
        }

        /// <summary>
        /// When someone is logged in, the first bEnter_Click logs them out and the second logs in
        /// the chosen user; FindStringExact gives -1 for an unknown name, which selects no user.
        /// </summary>
        private void Login(string user, string password)
        {
            if (Get<Data.User>(main, "CurrentUser") != null)
                Click(main, "bEnter_Click");
            ComboBox cb = Get<ComboBox>(main, "cbUser");
            cb.SelectedIndex = cb.FindStringExact(user);
            Get<TextBox>(main, "tbPassword").Text = password;
            Click(main, "bEnter_Click");
        }

        private static void Set(Form dlg, string box, string text)
        {
            // Controls.Find searches nested containers as well; a missing name leaves an empty
            // array, and indexing it throws.
            dlg.Controls.Find(box, true)[0].Text = text;
        }

        private static void Ok(Form dlg)
        {
            ((Button)dlg.Controls.Find("bOk", true)[0]).PerformClick();
        }

        private static void Mouse(Control c, string what, int x, int y)
        {
            // Calls the protected mouse handler directly, with one left-button click at (x, y) and
            // no wheel movement.
            Call(c, what, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void AdvancedUserAddsAStandardUserWhoCanLogIn()
        {
            Login("advanced", "pwADVANCED");
            // Set inside the dialog step and checked after Answer returns.
            int levels = 0;
            Answer(() => Click(main, "bUAdd_Click"), dlg =>
            {
                ComboBox cb = (ComboBox)dlg.Controls.Find("cbLevel", true)[0];
                levels = cb.Items.Count;
                // Picks the last level the list offers.
                cb.SelectedIndex = levels - 1;
                // Limited: every fridge removed from the list, then Cold added again.
                ((CheckBox)dlg.Controls.Find("cLimited", true)[0]).Checked = true;
                ListBox lb = (ListBox)dlg.Controls.Find("lbPermissions", true)[0];
                // Every item is selected, so bRemove empties the list; bAdd then opens the second
                // form.
                for (int i = 0; i < lb.Items.Count; i++) lb.SetSelected(i, true);
                ((Button)dlg.Controls.Find("bRemove", true)[0]).PerformClick();
                ((Button)dlg.Controls.Find("bAdd", true)[0]).PerformClick();
                Set(dlg, "tbName", "clerk");
                Set(dlg, "tbPassword", "pwClerk");
                Ok(dlg);
            }, add =>
            {
                CheckedListBox clb = (CheckedListBox)add.Controls.Find("clbItems", true)[0];
                // Items read "Branch | Fridge", while the saved permission is "Store|Cold" without
                // spaces.
                clb.SetItemChecked(clb.Items.IndexOf("Store | Cold"), true);
                Ok(add);
            });
            Assert.Equal(2, levels); // not valid, standard: nothing above the level below the caller's
            Assert.Equal(new[] { "Store|Cold" }, Saved().FindUser("clerk").Permissions);
            Login("clerk", "pwClerk");
            // The new user can log in at once, with the level picked in the dialog.
            Assert.Equal(Data.User.LEVEL.STANDARD, Get<Data.User>(main, "CurrentUser").Level);
        }

        [Fact]
        public void ProfileAddedThenAnEditPushedIntoItsFridges()
        {
            // Only name, rate and sample are typed before OK.
            Answer(() => Click(main, "bPAdd_Click"), dlg => { Set(dlg, "tbName", "Deep"); Set(dlg, "tbRate", "5"); Set(dlg, "tbSample", "1"); Ok(dlg); });
            Assert.NotNull(Saved().FindProfile("Deep"));
            ListView lv = Get<ListView>(main, "lvProfiles");
            Assert.NotEqual(IntPtr.Zero, lv.Handle); // a selection needs the list's window
            foreach (ListViewItem it in lv.Items)
                it.Selected = it.Text == "Chill";
            // Chill's Max is set to 7, then the warning is answered Yes, which pushes the change
            // into the fridges that use Chill.
            Answer(() => Click(main, "bPEdit_Click"), dlg => { Set(dlg, "tbMax", "7"); Ok(dlg); }, warning => warning.DialogResult = DialogResult.Yes);

            Data d = Saved();
            Assert.Equal(7, d.FindProfile("Chill").Max);
            // Cold and Idle both have Chill as their first profile, so both now show Max 7.
            Assert.Equal(new[] { 7.0, 7.0 }, d.FindBranch("Store").Fridges.Select(f => f.Profiles[0].Max));
        }

        [Fact]
        public void GraphZoomsUnzoomsAndAddsAnErrorByDoubleClick()
        {
            Data.Branch b = Get<Data>(main, "DataSource").FindBranch("Store");
            main.cbADSBranch.SelectedItem = b;
            main.cbADSFridge.SelectedItem = b.FindFridge("Cold");
            // Loads Cold's readings into Analysis, the data the graph shows.
            main.FillDataView(true);
            Data.Analysis a = Get<Data.Analysis>(main, "Analysis");
            // This error sits at the first reading and is only in memory; it reaches disk together
            // with the error the double-click adds.
            a.F.Errors.Add(new Data.Error(a.Points[0].When, "Fixed", "Door closed", "", DateTime.Now));
            bool zoomed = false, unzoomed = false;
            string tip = null;
            Answer(() => Click(main, "bGraph_Click"), graph =>
            {
                Chart c = ((Graph)graph).cADGraph;
                AxisScaleView view = c.ChartAreas["Default"].AxisX.ScaleView;
                // The chart's centre; the drag below runs 80 pixels across it.
                int x = c.Width / 2, y = c.Height / 2;
                Mouse(c, "OnMouseDown", x - 40, y); // a drag over the plot zooms
                Mouse(c, "OnMouseUp", x + 40, y);
                zoomed = view.IsZoomed;
                Click(graph, "bUnZoom_Click");
                unzoomed = !view.IsZoomed;
                // A press and release on one spot makes no zoom, so the double-click that follows
                // goes to the plot.
                Mouse(c, "OnMouseDown", x, y);
                Mouse(c, "OnMouseUp", x, y);
                // The double-click opens the error form modally; Answer's second step fills it and
                // closes it before this step goes on.
                Call(c, "OnDoubleClick", EventArgs.Empty);
                // The open marker's tooltip: the closed error before it in the list is not counted.
                ToolTipEventArgs t = new ToolTipEventArgs(x, y, "", new HitTestResult { ChartElementType = ChartElementType.DataPoint, Series = c.Series["Open"], PointIndex = 0 });
                Call(graph, "cADGraph_GetToolTipText", c, t);
                tip = t.Text;
                // Closing the graph with OK lets Answer's call return.
                graph.DialogResult = DialogResult.OK;
            }, error => { Set(error, "tbWhat", "Door open"); Ok(error); });
            Assert.True(zoomed);
            Assert.True(unzoomed);
            Assert.Equal("Door open", tip);
            Assert.Equal(new[] { "Fixed", "Door open" }, Saved().FindBranch("Store").FindFridge("Cold").Errors.Select(e => e.Description));
        }

        [Fact]
        public void CleanRemovesTheReadingsBeforeTheDate()
        {
            Data d = Get<Data>(main, "DataSource");
            Data.Branch b = d.FindBranch("Store");
            STORE s = new STORE(d.GetFridgePath(b, b.FindFridge("Cold")));
            // The time of the third stored reading; cleaning before it is expected to drop the
            // first two values and keep the rest.
            DateTime cut = s.Read(DateTime.MinValue, DateTime.MaxValue)[2].When;
            Get<DateTimePicker>(main, "dtCBeforeDate").Value = cut;
            // The cut is taken from two pickers, one for the date and one for the time, so both
            // are set.
            Get<DateTimePicker>(main, "dtCBeforeTime").Value = cut;
            // The question is answered Yes, then the closing message OK.
            Answer(() => Click(main, "bClean_Click"), ask => ask.DialogResult = DialogResult.Yes, done => done.DialogResult = DialogResult.OK);
            Assert.Equal(fx.Values.Skip(2), s.Read(DateTime.MinValue, DateTime.MaxValue).Select(p => p.Value));
        }

        [Fact]
        public void LeavingSetupSavesTheOptionsUnlessACheckRefuses()
        {
            // Only an administrator gets tpSetup.
            Login("administrator", "pwADMINISTRATOR");
            TabControl tc = main.tcMain;
            Assert.NotEqual(IntPtr.Zero, tc.Handle); // tabs raise Selecting once on screen
            tc.SelectedTab = Get<TabPage>(main, "tpSetup");
            Get<TextBox>(main, "tbSAlarmDays").Text = "9";
            // A value that is not a number: leaving Setup must save nothing, so AlarmDays 9 must
            // not reach disk either.
            Get<TextBox>(main, "tbBPD").Text = "many";
            tc.SelectedTab = Get<TabPage>(main, "tpArchive");
            Assert.NotEqual(9, SavedOptions(main).AlarmDays);

            // With a valid number, the next tab change saves both fields.
            Get<TextBox>(main, "tbBPD").Text = "12";
            tc.SelectedTab = Get<TabPage>(main, "tpView");
            OptionsData o = SavedOptions(main);
            Assert.Equal(9, o.AlarmDays);
            Assert.Equal(12, o.BranchPrintDays);
        }

        [Fact]
        public void OptionsSavedWithoutADataSourceLoadWithTheDefaultFolder()
        {
            string dir = Path.Combine(fx.Dir, "options");
            new OptionsData().Save(dir);
            // Options saved with their defaults load with DataSource as the DataSource folder
            // inside the options folder.
            Assert.Equal(Path.Combine(dir, "DataSource"), OptionsData.Load(dir).DataSource);
        }

        [Fact]
        public void ExitAsksThenBacksUpRunsTheQuitBatchAndRemembersTheUser()
        {
            Login("administrator", "pwADMINISTRATOR");
            string batch = Path.Combine(fx.Dir, "quit.sh"), mark = Path.Combine(fx.Dir, "quit.done");
            File.WriteAllText(batch, "#!/bin/sh\ntouch '" + mark + "'\n");
            // The script creates the mark file when it runs; chmod and sh are needed, so this test
            // runs only where they exist.
            Process.Start("chmod", "+x " + batch).WaitForExit();
            Get<TextBox>(main, "tbQuitBatch").Text = batch;
            // rAsk makes closing ask first; the question is answered Yes and the closing message
            // OK.
            Get<RadioButton>(main, "rAsk").Checked = true;
            Answer(() => Call(main, "Main_FormClosing", main, new FormClosingEventArgs(CloseReason.UserClosing, false)),
                ask => ask.DialogResult = DialogResult.Yes, done => done.DialogResult = DialogResult.OK);
            // FormClosed is raised by hand, because calling FormClosing directly raises no other
            // event.
            Call(main, "Main_FormClosed", main, new FormClosedEventArgs(CloseReason.UserClosing));

            // The batch runs in its own process, so the test polls up to 100 × 100 ms = 10 s for
            // the mark.
            for (int i = 0; i < 100 && !File.Exists(mark); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(mark));
            // Exactly one zip in the fixture's backup folder: the exit made one backup.
            Assert.Single(Directory.GetFiles(Path.Combine(fx.Dir, "backup"), "*.zip"));
            // The logged-in user's name is remembered in options.xml.
            Assert.Equal(Get<Data.User>(main, "CurrentUser").Name, SavedOptions(main).LastUserName);
        }
    }

    public class MainSyrinxFixture : MainFixture
    {
        public MainSyrinxFixture()
        {
            // Set before Open, so the options Open writes enable Syrinx; no arguments are passed,
            // so nobody is logged in.
            Syrinx = true;
            Open();
        }
    }

    [Collection("Main")]
    public class MainSyrinxTests : IClassFixture<MainSyrinxFixture>
    {
        private readonly Main main;

        public MainSyrinxTests(MainSyrinxFixture fx)
        {
            main = fx.Main;
        }

        [Fact]
        public void SyrinxPageReplacesProfilesAndBranchesAndHandlesItsEvents()
        {
            // With Syrinx on, tcData holds these three pages only, with no profile or branch page.
            Assert.Equal(new[] { "tpUser", "tpSyrinx", "tpBackupRestore" }, Get<TabControl>(main, "tcData").TabPages.Cast<TabPage>().Select(t => t.Name));
            Get<OptionsData>(main, "optionsData").SyrinxPath = "exchange";
            // Entering the page passes SyrinxPath to the configurator.
            Call(main, "tpSyrinx_Enter", null, EventArgs.Empty);
            Assert.Equal("exchange", Get<Syrinx.ucSyrinxConfigurator>(main, "ucSyrinxConfigurator1").getExchangeFolder());

            Call(main, "ucSyrinxConfigurator1_FTPCredentialEvent", null, new Syrinx.ucSyrinxConfigurator.FTPCredentialArgs { Login = "op", Password = "secret" });
            // The credential event saves the login to options.xml at once.
            Assert.Equal("op", MainJobTests.SavedOptions(main).SyrinxFTPLogin);

            string file = Get<Data>(main, "DataSource").Root + "dataloggers.xml";
            Directory.CreateDirectory(file); // the data cannot be saved: the OK result says so
            // With the data file blocked, the OK result must end in an error box for Answer's
            // single step.
            Answer(() => Call(main, "ucSyrinxConfigurator1_ResultEvent", null, new Syrinx.ucSyrinxConfigurator.ResultArgs { Result = DialogResult.OK }),
                error => error.DialogResult = DialogResult.OK);
            // Removed so that Dispose and later saves are not blocked.
            Directory.Delete(file);
        }
    }
}
