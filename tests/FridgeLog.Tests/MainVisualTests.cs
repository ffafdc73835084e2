/*
 * Drives the visual views of the main form through its event handlers, reached by the helpers
 * imported from MainTests, against the main form and data folder of the shared fixture. Each test
 * builds a view and opens it through Open, which raises Main's view request and then reads back
 * the form that Main keeps. It then checks the sensor buttons, the plan menu, the saved visual
 * data or the live updater. The fixture's main form is shared by the whole class, so each test
 * hides or closes its form at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FridgeLog.Visualizer;
using Xunit;
using static FridgeLog.Tests.MainTests;

namespace FridgeLog.Tests
{
    // Visual views opened as a thumbnail's double-click, the login start and the cycling open them.
    [Collection("Main")]
    public class MainVisualTests : IClassFixture<MainDataFixture>
    {
        /// <summary>
        /// Created once for the class by xUnit and shared by every test here; the Collection
        /// attribute keeps these tests from running in parallel with the other tests of the Main
        /// collection.
        /// </summary>
        private readonly MainDataFixture fx;
        private readonly Main main;

        public MainVisualTests(MainDataFixture fx)
        {
            this.fx = fx;
            main = fx.Main;
        }

        private VisualViewForm Open(VisualView view)
        {
            // The form is not returned by the handler but read afterwards from Main's field, so a
            // second call gives whichever form Main holds after handling the request.
            Call(main, "VisualDataViewer_ViewRequest", null, new ViewRequestArgs(view));
            return Get<VisualViewForm>(main, "visualViewForm");
        }

        [Fact]
        public void ViewOpenedAgainShowsTheLastReadingAgain()
        {
            VisualView view = new VisualView { Title = "Again" };
            view.Sensors.Add(new VisualSensor { Mode = VisualSensor.MODE.TEMPERATURE, Branch = "Store", Fridge = "Cold" });
            Open(view);
            VisualViewForm form = Open(view); // new buttons; the reading file has not changed
            // The text is the last fixture value with one decimal and a degree sign, e.g. 18.26
            // gives "18.3°C", so the second set of buttons must be filled without a new reading.
            Assert.Equal(fx.Values.Last().ToString("#0.0") + "°C", Get<List<Button>>(form.ucVisualView, "buttonSensors")[0].Text);
            form.Hide();
        }

        [Fact]
        public void SensorAddedInTheOpenViewIsSavedOnExit()
        {
            // A blank 80×60 picture is written to the fixture folder so the view has a plan to
            // place a sensor on.
            string plan = Path.Combine(fx.Dir, "plan.png");
            using (Bitmap b = new Bitmap(80, 60))
                b.Save(plan);
            VisualView view = new VisualView { Title = "Exit", Image = plan };
            // The view is added to Main's visual data so that the save on closing includes it.
            Get<VisualData>(main, "visualData").Views.Add(view);
            VisualViewForm form = Open(view);
            ucVisualView uv = form.ucVisualView;
            // The right click at (10, 10) sets the place where the added sensor goes.
            Call(uv, "pbMain_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
            // The dialog is answered by picking the first fridge and pressing OK; the assertion
            // below expects that fridge to be in branch Store.
            Answer(() => Click(uv, "addSensorToolStripMenuItem_Click"), dlg =>
            {
                ((ListBox)dlg.Controls.Find("lbFridges", true)[0]).SelectedIndex = 0;
                ((Button)dlg.Controls.Find("bOk", true)[0]).PerformClick();
            });
            Call(main, "Main_FormClosing", null, new FormClosingEventArgs(CloseReason.UserClosing, false));
            // The visual data is reloaded from the fixture root; SingleOrDefault gives null if no
            // view titled Exit was saved, and that null then fails the assertion.
            VisualView saved = VisualData.Load(Path.Combine(fx.Root, "VisualData")).Views.SingleOrDefault(v => v.Title == "Exit");
            form.EnableClose = false;
            form.Hide(); // saves the view's window size: read before
            Assert.Equal("Store", saved?.Sensors.Single().Branch);
        }

        // The plan's menu: no Add without a picture; a right click beside a marker of a zoomed
        // picture, where the image pixel lies on the marker, offers no Remove.
        [Fact]
        public void PlanMenuFollowsThePictureAndTheMarkers()
        {
            // The picture path names a file that is never created, so the menu opened next must
            // leave Add disabled.
            VisualView view = new VisualView { Title = "Menu", Image = Path.Combine(fx.Dir, "none.png") };
            view.Sensors.Add(new VisualSensor { X = 0.1, Y = 0.1 });
            ucVisualView uv = Open(view).ucVisualView;
            Call(uv, "cmsMain_Opening", null, new CancelEventArgs());
            Assert.False(Get<ToolStripMenuItem>(uv, "addSensorToolStripMenuItem").Enabled);
            // A picture a quarter of the control's size is saved and the view reopened with it, so
            // it is shown zoomed.
            using (Bitmap b = new Bitmap(uv.Width / 4, uv.Height / 4))
                b.Save(view.Image = Path.Combine(fx.Dir, "quarter.png"));
            Open(view);
            Rectangle r = Get<List<Button>>(uv, "buttonSensors")[0].Bounds;
            // The point is four times the marker's top-left corner plus 48 in each axis, e.g. a
            // marker at (20, 15) gives (128, 108).
            Call(uv, "pbMain_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, r.X * 4 + 48, r.Y * 4 + 48, 0));
            Call(uv, "cmsMain_Opening", null, new CancelEventArgs());
            Assert.False(Get<ToolStripMenuItem>(uv, "removeSensorToolStripMenuItem").Enabled);
            Answer(() => Click(uv, "addSensorToolStripMenuItem_Click"), dlg => ((Button)dlg.Controls.Find("bOk", true)[0]).PerformClick());
            Assert.Single(view.Sensors); // OK with no fridge chosen adds nothing
            uv.ParentForm.Hide();
        }

        // A view closed as on exit stops its live updates; a view opened later has its own.
        [Fact]
        public void ClosedViewStopsItsUpdatesAndALaterViewGetsValues()
        {
            VisualView view = new VisualView { Title = "Closed" };
            view.Sensors.Add(new VisualSensor { Mode = VisualSensor.MODE.TEMPERATURE, Branch = "Store", Fridge = "Cold" });
            VisualViewForm form = Open(view);
            // The updater is a static field of ucVisualView, so one instance serves every view; it
            // is read here before the form goes away.
            LiveUpdater live = (LiveUpdater)typeof(ucVisualView).GetField("liveUpdater", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // With EnableClose set, Close disposes the form as it would on exit, which the next
            // assertion checks.
            form.EnableClose = true;
            form.Close();
            Assert.True(form.IsDisposed);
            Assert.False(live.Enabled);
            // Main's reference to the disposed form is cleared so the next request does not find
            // it.
            typeof(Main).GetField("visualViewForm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, null);
            form = Open(view);
            // The new form's button shows the last value again, so live values reach a view opened
            // after the close.
            Assert.Equal(fx.Values.Last().ToString("#0.0") + "°C", Get<List<Button>>(form.ucVisualView, "buttonSensors")[0].Text);
            form.Hide();
        }
    }
}
