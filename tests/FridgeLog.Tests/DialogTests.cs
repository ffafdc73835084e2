/*
 * Drives the dialogs without showing them. Private fields are reached by reflection, controls are
 * filled in, and handlers are invoked with a null sender. The real string resources are loaded
 * from the program's assembly. Each test checks the DialogResult the handler set, then the object
 * the dialog returned.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Xunit;

namespace FridgeLog.Tests
{
    // The dialogs are driven as their callers use them, without ShowDialog: fields set, then the
    // OK button's handler called as a click would.
    public class DialogTests : IDisposable
    {
        private readonly ResourceManager locRM = new ResourceManager("FridgeLog.Strings", typeof(Data).Assembly);
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dlg-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private static T Field<T>(object o, string name)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null, and
            // the GetValue call then throws.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(Form f, string handler)
        {
            // Invokes a private handler with (null, EventArgs.Empty), the argument list of a click
            // or load handler.
            f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void ProfileDialogRefusesBadRateThenWritesFieldsBack()
        {
            Data.Profile p = new Data.Profile { Name = "Chill", Rate = 0, Sample = 1, AbsoluteMin = -5, Min = 2, Max = 8, AbsoluteMax = 15, HMax = 90 };
            Profile dlg = new Profile(p, locRM);
            // Rate 0 is refused: DialogResult is not OK and p keeps Max 8, so nothing is written
            // back before the check passes.
            Call(dlg, "bOk_Click");
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            Assert.Equal(8, p.Max);

            ucProfile uc = Field<ucProfile>(dlg, "ucProfileData");
            Field<TextBox>(uc, "tbRate").Text = "15";
            Field<TextBox>(uc, "tbMax").Text = "7";
            Call(dlg, "bOk_Click");
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            // The dialog edits the given profile in place rather than making a new one.
            Assert.Same(p, dlg.P);
            Assert.Equal(15, p.Rate);
            Assert.Equal(7, p.Max);
        }

        [Fact]
        public void FridgeDialogWithoutDataReturnsTheNewFridge()
        {
            Fridge dlg = new Fridge(locRM, "Fridge");
            Field<TextBox>(Field<ucFridge>(dlg, "ucFridgeData"), "tbName").Text = "Freezer";
            // Built without a fridge, the dialog creates one from the entered name.
            Call(dlg, "bOk_Click");
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("Freezer", dlg.F.Name);
        }

        [Fact]
        public void SelectDataRangeRefusesReversedRange()
        {
            SelectDataRange sdr = new SelectDataRange();
            sdr.dtFrom.Value = DateTime.Now;
            sdr.dtTo.Value = DateTime.Now.AddDays(-1);
            // A From after To is refused; a later To is then accepted.
            Call(sdr, "bOk_Click");
            Assert.NotEqual(DialogResult.OK, sdr.DialogResult);

            sdr.dtTo.Value = DateTime.Now.AddDays(1);
            Call(sdr, "bOk_Click");
            Assert.Equal(DialogResult.OK, sdr.DialogResult);
        }

        [Fact]
        public void ErrorNeedsDescriptionAndCorrectionToClose()
        {
            DateTime closedAt = new DateTime(2024, 3, 5, 10, 0, 0);
            Error dlg = new Error();
            dlg.locRM = locRM;
            dlg.dtClosed = closedAt;
            // Error_Load runs first, as the form's Load event would, before any click.
            Call(dlg, "Error_Load");
            Call(dlg, "bOk_Click");
            // With dtClosed set, both tbWhat and tbCorrection must be filled, so the first two
            // clicks are refused.
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            dlg.tbWhat.Text = "Door left open";
            Call(dlg, "bOk_Click");
            Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
            dlg.tbCorrection.Text = "Door closed";
            Call(dlg, "bOk_Click");
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            // The closing time given before Load comes back unchanged.
            Assert.Equal(closedAt, dlg.dtClosed);

            // An open error needs no correction and stays open.
            Error open = new Error();
            open.locRM = locRM;
            Call(open, "Error_Load");
            open.tbWhat.Text = "Door left open";
            Call(open, "bOk_Click");
            Assert.Equal(DialogResult.OK, open.DialogResult);
            // Without dtClosed, the description alone is enough and dtClosed stays
            // DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, open.dtClosed);
        }

        [Fact]
        public void Datalogger2FridgeAssignsLoggerSoFindFridgeFindsIt()
        {
            Data data = new Data(folder, locRM);
            Data.Branch b = new Data.Branch { Name = "Shop" };
            b.Fridges.Add(new Data.Fridge { Name = "F1" });
            b.Fridges.Add(new Data.Fridge { Name = "F2" });
            data.Branches.Add(b);
            data.SaveBranch(b);

            // As a download gives it (TMS): dash-separated pairs.
            Data.Datalogger logger = new Data.Datalogger { Name = "01-23-45-67-89-AB-CD" };
            Assert.Null(data.FindFridge(logger));
            Datalogger2Fridge d2f = new Datalogger2Fridge(data, logger, locRM, "Branch", "Fridge");
            // Index 1 selects F2 in the only branch.
            Field<ComboBox>(d2f, "cbFridge").SelectedIndex = 1;
            Call(d2f, "bOk_Click");
            Assert.Equal(DialogResult.OK, d2f.DialogResult);
            Assert.Same(b.Fridges[1], data.FindFridge(logger));
            Assert.Same(b, data.FindBranch(logger));

            // The branch was saved: the assignment survives a reload.
            Data reloaded = new Data(folder, locRM);
            reloaded.Load();
            // A lookup by the dashless form finds F2. This shows that the handler saved the
            // branch, and that logger names match with or without dashes.
            Assert.Equal("F2", reloaded.FindFridge(new Data.Datalogger { Name = "0123456789ABCD" }).Name);
        }

        [Fact]
        public void ComparerOrdersAlarmListByClickedColumn()
        {
            ListView lv = new ListView();
            lv.CreateControl(); // a list on screen sorts; one without a window does not
            foreach (string[] row in new[] { new[] { "1", "Shop B" }, new[] { "2", "Shop C" }, new[] { "3", "Shop A" } })
                lv.Items.Add(new ListViewItem(row));
            // Setting a sorter re-sorts the list at once. Column 1 orders Shop A, B, C, giving
            // item texts 3, 1, 2.
            lv.ListViewItemSorter = new ListViewItemComparer(1);
            Assert.Equal(new[] { "3", "1", "2" }, new[] { lv.Items[0].Text, lv.Items[1].Text, lv.Items[2].Text });
            lv.ListViewItemSorter = new ListViewItemComparer(0);
            Assert.Equal(new[] { "1", "2", "3" }, new[] { lv.Items[0].Text, lv.Items[1].Text, lv.Items[2].Text });
        }
    }
}
