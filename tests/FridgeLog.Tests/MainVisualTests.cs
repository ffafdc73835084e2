using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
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
        private readonly MainDataFixture fx;
        private readonly Main main;

        public MainVisualTests(MainDataFixture fx)
        {
            this.fx = fx;
            main = fx.Main;
        }

        private VisualViewForm Open(VisualView view)
        {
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
            Assert.Equal(fx.Values.Last().ToString("#0.0") + "°C", Get<List<Button>>(form.ucVisualView, "buttonSensors")[0].Text);
            form.Hide();
        }

        [Fact]
        public void SensorAddedInTheOpenViewIsSavedOnExit()
        {
            string plan = Path.Combine(fx.Dir, "plan.png");
            using (Bitmap b = new Bitmap(80, 60))
                b.Save(plan);
            VisualView view = new VisualView { Title = "Exit", Image = plan };
            Get<VisualData>(main, "visualData").Views.Add(view);
            VisualViewForm form = Open(view);
            ucVisualView uv = form.ucVisualView;
            Call(uv, "pbMain_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
            Answer(() => Click(uv, "addSensorToolStripMenuItem_Click"), dlg =>
            {
                ((ListBox)dlg.Controls.Find("lbFridges", true)[0]).SelectedIndex = 0;
                ((Button)dlg.Controls.Find("bOk", true)[0]).PerformClick();
            });
            Call(main, "Main_FormClosing", null, new FormClosingEventArgs(CloseReason.UserClosing, false));
            VisualView saved = VisualData.Load(Path.Combine(fx.Root, "VisualData")).Views.SingleOrDefault(v => v.Title == "Exit");
            form.EnableClose = false;
            form.Hide(); // saves the view's window size: read before
            Assert.Equal("Store", saved?.Sensors.Single().Branch);
        }
    }
}
