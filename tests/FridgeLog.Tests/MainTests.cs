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

namespace FridgeLog.Tests
{
    // Main shares the options folder and the WinForms thread state: its tests never run in parallel.
    [CollectionDefinition("Main", DisableParallelization = true)]
    public class MainCollection { }

    // Main as Program starts it, on a data folder the fixture prepares and named in options.xml.
    // The licence stand-in always refuses, so the tSD timer (the check) is stopped: only the
    // handlers run, each called as its control would.
    public class MainFixture : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "main-" + Guid.NewGuid().ToString("N"));
        public string Root { get { return Path.Combine(Dir, "data"); } }
        public Main Main;
        private readonly string options = Path.Combine(new CommonApplicationData(Application.CompanyName, Application.ProductName).ToString(), "options.xml");
        private readonly byte[] saved;

        public MainFixture()
        {
            saved = File.Exists(options) ? File.ReadAllBytes(options) : null;
            Directory.CreateDirectory(Root);
            Directory.CreateDirectory(Path.Combine(Dir, "backup"));
        }

        public Main Open(params string[] args)
        {
            OptionsData o = new OptionsData { DataSource = Root, BackupPath = Path.Combine(Dir, "backup"), SyrinxEnabled = false, LastUpdateCheck = DateTime.Now };
            o.Save(Path.GetDirectoryName(options));
            Main = new Main(args);
            MainTests.Get<Timer>(Main, "tSD").Enabled = false;
            MainTests.Call(Main, "Main_Load", null, EventArgs.Empty);
            return Main;
        }

        public void Dispose()
        {
            if (Main != null) Main.Dispose();
            if (saved != null) File.WriteAllBytes(options, saved); else File.Delete(options);
            Directory.Delete(Dir, true);
        }
    }

    // Users, a branch with a fridge, a profile and readings up to now; Main started with a
    // command-line login.
    public class MainDataFixture : MainFixture
    {
        public readonly double[] Values = { 4.0, 5.5, 6.0, 4.5 };

        public MainDataFixture()
        {
            Data d = new Data(Root, null);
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
            Data.Fridge f = new Data.Fridge { Name = "Cold" };
            f.Profiles.Add(p);
            b.Fridges.Add(f);
            d.SaveBranch(b);
            STORE s = new STORE(d.GetFridgePath(b, f));
            DateTime now = DateTime.Now;
            s.OpenWrite(now.Year, now.Month);
            for (int i = 0; i < Values.Length; i++)
                s.Write(new Storage.Point(now.AddMinutes(i - Values.Length), Values[i]));
            s.CloseWrite();
            Open("advanced", "pwADVANCED");
            Data.User cu = MainTests.Get<Data.User>(Main, "CurrentUser");
            StartUser = (cu == null) ? null : cu.Name;
            StartTabs = MainTests.Get<TabControl>(Main, "tcMain").TabPages.Count;
        }

        public string StartUser;
        public int StartTabs;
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

        internal static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        internal static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        internal static void Click(Form f, string button)
        {
            ((Button)f.Controls.Find(button, true)[0]).PerformClick();
        }

        // Runs call while a timer answers the modal forms it opens: each step gets the top modal
        // form, which must differ from the previous step's; a form left open (or not expected)
        // is cancelled after a while, so a broken job fails instead of hanging.
        internal static void Answer(Action call, params Action<Form>[] steps)
        {
            int next = 0;
            Form last = null;
            DateTime limit = DateTime.Now.AddSeconds(20);
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += delegate
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (top == null) return;
                    if (top != last && next < steps.Length)
                    {
                        Action<Form> step = steps[next++];
                        last = top;
                        limit = DateTime.Now.AddSeconds(20);
                        top.BeginInvoke((MethodInvoker)delegate { step(top); });
                    }
                    else if (DateTime.Now > limit || (top != last && next == steps.Length))
                        top.DialogResult = DialogResult.Cancel;
                };
                t.Start();
                call();
            }
            Assert.Equal(steps.Length, next);
        }

        private IEnumerable<TabPage> Tabs()
        {
            return Get<TabControl>(main, "tcMain").TabPages.Cast<TabPage>();
        }

        private void Enter(string user, string password)
        {
            ComboBox cb = Get<ComboBox>(main, "cbUser");
            cb.SelectedIndex = cb.FindStringExact(user);
            Get<TextBox>(main, "tbPassword").Text = password;
            Call(main, "bEnter_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void LoginShowsTheTabsOfEachLevelAndRefusesAWrongPassword()
        {
            List<TabPage> pages = Get<List<TabPage>>(main, "m_tabs");
            Data ds = Get<Data>(main, "DataSource");
            Console.WriteLine("DBG root=" + ds.Root + " users=" + ds.Users.Count + " cb=" + Get<ComboBox>(main, "cbUser").Items.Count + " err=" + Get<ErrorProvider>(main, "epError").GetError(Get<ComboBox>(main, "cbUser")) + "|" + Get<ErrorProvider>(main, "epError").GetError(Get<TextBox>(main, "tbPassword")) + " company=" + Application.CompanyName + "/" + Application.ProductName);
            // The fixture's command line logged in the advanced user.
            Assert.Equal("ADVANCED", fx.StartUser);
            Assert.Equal(5, fx.StartTabs);
            if (Get<Data.User>(main, "CurrentUser") != null)
                Call(main, "bEnter_Click", null, EventArgs.Empty);
            Assert.Equal(pages.Take(1), Tabs());

            Enter("standard", "wrong");
            Assert.Equal(Get<ResourceManager>(main, "locRM").GetString("strAccessCodeNotValid"), Get<ErrorProvider>(main, "epError").GetError(Get<TextBox>(main, "tbPassword")));
            Assert.Null(Get<Data.User>(main, "CurrentUser"));
            Assert.Equal(pages.Take(1), Tabs());

            Enter("standard", "pwSTANDARD");
            Assert.Equal(pages.Take(4), Tabs());
            Call(main, "bEnter_Click", null, EventArgs.Empty);
            Enter("administrator", "pwADMINISTRATOR");
            Assert.Equal(pages, Tabs());
        }
    }
}
