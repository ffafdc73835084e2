/*
 * Drives the Archive page handlers of the shared Main through reflection and checks the results on
 * disk or on the form. Each test first selects branch Store in lvBranches, then triggers a handler
 * with Click and answers the modal forms it opens through Answer. The CSV import is checked by
 * loading the data folder into a new Data, so only what Main saved counts. The delete check reads
 * the error that epError shows on the handler's own button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static FridgeLog.Tests.MainTests;

namespace FridgeLog.Tests
{
    // The Archive page's fridge jobs on Main as MainTests starts it.
    [Collection("Main")]
    public class MainArchiveTests : IClassFixture<MainDataFixture>
    {
        private readonly MainDataFixture fx;
        private readonly Main main;

        public MainArchiveTests(MainDataFixture fx)
        {
            this.fx = fx;
            main = fx.Main;
        }

        private void SelectStore()
        {
            ListView lv = Get<ListView>(main, "lvBranches");
            Assert.NotEqual(IntPtr.Zero, lv.Handle); // a selection needs the list's window
            // Only the item whose Tag is "Store" ends up selected and every other item is
            // deselected, so a selection left by an earlier test of the shared Main does not carry
            // over.
            foreach (ListViewItem it in lv.Items)
                it.Selected = (string)it.Tag == "Store";
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Depth-first walk that yields each child and then all of that child's descendants, so
            // a control nested in the open dialog's panels is found too.
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
        }

        [Fact]
        public void CsvImportAddsTheRowsWithAKnownProfileAndANewName()
        {
            string csv = Path.Combine(fx.Dir, "fridges.csv");
            // Of the five rows, only Milk and Cream are expected to be added; Eggs, Short and Cold
            // are refused for the reasons noted on their rows.
            File.WriteAllLines(csv, new[] { "Id,Serial,Expiry,Profile,Unit,Name",
                "1,\"0A1B2C3D4E5F61\",31/12/2027,\"Chill\",\"Dairy\",\"Milk\"",
                "2,\"0A1B2C3D4E5F62\",31/12/2027,\"Other\",\"Dairy\",\"Eggs\"", // unknown profile
                "3,\"0A1B2\",31/12/2027,\"Chill\",\"Dairy\",\"Short\"", // serial too short
                "4,\"0A1B2C3D4E5F64\",31/12/2027,\"Chill\",\"Dairy\",\"Cold\"", // already there
                "5,\"0A1B2C3D4E5F65\",\"31/12/2027\",\"Chill\",\"Dairy\",\"Cream\"" }); // quoted date
            SelectStore();
            // Answer handles three modal forms in order: the file dialog gets the CSV path and is
            // accepted, then the two message boxes are closed with OK.
            Answer(() => Click(main, "bAutoAdd_Click"), open =>
            {
                All(open).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = csv; // the file name box
                open.AcceptButton.PerformClick();
            }, notAdded => notAdded.DialogResult = DialogResult.OK, added => added.DialogResult = DialogResult.OK);

            Data d = new Data(fx.Root, null);
            d.Load();
            Data.Branch b = d.FindBranch("Store");
            // Cold and Idle come from MainDataFixture, so the sorted list proves the import added
            // exactly Milk and Cream.
            Assert.Equal(new[] { "Cold", "Cream", "Idle", "Milk" }, b.Fridges.Select(f => f.Name).OrderBy(n => n));
            Data.Fridge milk = b.FindFridge("Milk");
            Assert.Equal("Dairy", milk.Unit);
            Assert.Equal("Chill", milk.Profiles.Single().Name);
            Assert.True(milk.Uses(new Data.Datalogger { Name = "0A1B2C3D4E5F61" }));
            Assert.Equal(new DateTime(2027, 12, 31), milk.TempStick.Expiry);
            // The refused duplicate row for Cold does not give that fridge the row's logger.
            Assert.Null(b.FindFridge("Cold").TempStick);
        }

        [Fact]
        public void FridgeDeleteWithoutASelectedFridgeMarksItsOwnButton()
        {
            SelectStore();
            foreach (ListViewItem it in Get<ListView>(main, "lvFridges").Items)
                it.Selected = false;
            Click(main, "bFDelete_Click");
            // With no fridge selected, the handler is expected to mark bFDelete itself with a
            // non-empty error text.
            Assert.NotEmpty(Get<ErrorProvider>(main, "epError").GetError(Get<Button>(main, "bFDelete")));
        }
    }
}
