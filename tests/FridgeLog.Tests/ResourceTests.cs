/*
 * Opens every form and user control of the application in turn, checking that each shows without
 * throwing and that its named controls sit inside their parents without overlapping. It then
 * checks that every text key of the string table has a non-empty translation in each supported
 * language. The layout check walks the control tree recursively. The string check finds the keys
 * by reflecting on the generated strings class and looks each one up through the same resource
 * manager the forms receive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using FridgeLog.Visualizer;
using Xunit;

namespace FridgeLog.Tests
{
    // Every form and control reads its layout and texts from its own .resources (a missing one
    // throws at the first ApplyResources); the strings come from FridgeLog.Strings.
    public class ResourceTests
    {
        /// <summary>
        /// Passed to the forms that take one, and used by the string test for lookups by culture.
        /// </summary>
        private readonly ResourceManager locRM = new ResourceManager("FridgeLog.Strings", typeof(Data).Assembly);

        // Named controls sit inside their parent and do not overlap their named siblings.
        private static void AssertLaidOut(Control parent, string form)
        {
            foreach (Control c in parent.Controls)
            {
                // Unnamed and hidden controls are skipped both as subjects and as siblings, so
                // only named, visible controls must fit and not overlap.
                if (c.Name.Length == 0 || !c.Visible) continue;
                Assert.True(parent.ClientRectangle.Contains(c.Bounds), form + ": " + c.Name + " " + c.Bounds + " outside " + parent.Name);
                // Each pair is compared from both sides; controls that only share an edge pass,
                // since IntersectsWith needs a common area.
                foreach (Control o in parent.Controls)
                    if (o != c && o.Name.Length > 0 && o.Visible)
                        Assert.False(c.Bounds.IntersectsWith(o.Bounds), form + ": " + c.Name + " overlaps " + o.Name);
                // The recursion reaches only named, visible controls, because the skip above also
                // bypasses this call.
                AssertLaidOut(c, form);
            }
        }

        [Fact]
        public void EveryFormAndControlOpensWithItsResources()
        {
            Data.Branch b = new Data.Branch { Name = "B1" };
            Data.Fridge f = new Data.Fridge { Name = "F1" };
            Data.Profile p = new Data.Profile { Name = "P1" };
            b.Fridges.Add(f);
            f.Profiles.Add(p);
            BindingList<Data.Branch> branches = new BindingList<Data.Branch> { b };
            // The analysis covers the last day for the single branch, fridge and profile built
            // above, so Graph and Table have calculated data to show.
            Data.Analysis a = new Data.Analysis(Path.Combine(Path.GetTempPath(), "res-" + Guid.NewGuid().ToString("N")), b, f, DateTime.Now.AddDays(-1), DateTime.Now, locRM);
            a.Calculate(p);

            // Factories build each control inside the loop, one at a time, so each is disposed
            // before the next is made.
            List<Func<Control>> all = new List<Func<Control>>
            {
                () => new User(Data.User.LEVEL.ADMINISTRATOR, null, branches, locRM),
                () => new Fridge(new List<Data.Datalogger>(), f, locRM, new BindingList<Data.Profile> { p }, "Fridge"),
                () => new Graph(a, locRM),
                () => new Table(a, p, locRM, "Branch", "Fridge"),
                () => new ListAlarmFridge(null, null, null, "Fridge"),
                () => new VisualViewForm(10) { EnableClose = true },
                () => new SelectVisualFridge(branches, new VisualData()),
                () => new RenameView(),
                () => new PropertyEditor(new ucVisualView.ButtonProperties(new Button(), VisualSensor.MODE.PLACEHOLDER)),
                () => new ucUser(), () => new ucBranch(), () => new ucProfile(), () => new ucFridge(),
                () => new ucPeriodCalendar(), () => new ucVisualView(), () => new ucVisualDataViewer(),
            };
            foreach (Func<Control> make in all)
            {
                Control c = make();
                Form host = c as Form;
                if (host == null)
                {
                    // A plain control is hosted in a form whose client area matches its own size,
                    // so the bounds check measures it against exactly that area.
                    host = new Form { ClientSize = c.Size };
                    host.Controls.Add(c);
                }
                try
                {
                    host.Show();
                    AssertLaidOut(host, c.GetType().Name);
                }
                finally
                {
                    // The host is disposed even when an assertion fails, and disposing it also
                    // disposes the hosted control.
                    host.Dispose();
                }
            }

            // The status pins of a visual view: unknown, good, warning, alarm.
            ImageList il = (ImageList)typeof(ucVisualView).GetField("ilStatus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new ucVisualView());
            // Four status images are expected, one for each status named above.
            Assert.Equal(4, il.Images.Count);
        }

        [Fact]
        public void EveryStringKeyHasATextInEveryLanguage()
        {
            // The generated strings class exposes each key as a non-public static property;
            // properties of other types are skipped below, so only string keys are counted.
            PropertyInfo[] keys = typeof(Data).Assembly.GetType("FridgeLog.Strings").GetProperties(BindingFlags.Static | BindingFlags.NonPublic);
            int n = 0;
            foreach (PropertyInfo k in keys)
            {
                if (k.PropertyType != typeof(string)) continue;
                n++;
                foreach (string lang in new[] { "it", "en", "de-DE" })
                    Assert.False(string.IsNullOrEmpty(locRM.GetString(k.Name, new CultureInfo(lang))), k.Name + " " + lang);
            }
            // The key count is fixed, so adding or removing a string key means changing this
            // number too.
            Assert.Equal(145, n);
        }
    }
}
