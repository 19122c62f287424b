/*
 * Tests the two-list builder control. The constructor shows a form holding the builder and hands
 * it a selected list (Banana, Kiwi) and an available list (Apple, Banana, Cherry, Date). Both are
 * ArrayLists that the builder edits in place. The Assert helper checks each list against both its
 * ArrayList and the grid that shows it. _updates counts UpdateObjectsEvent raises, so a test can
 * check how many moves completed.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Sage.Windows.Forms.CompositeControls.Tests
{
    public class ListBuilderControlTests : IDisposable
    {
        readonly Form _form = new Form();
        readonly ListBuilderControl _builder = new ListBuilderControl { Dock = DockStyle.Fill };
        readonly ArrayList _available = new ArrayList { "Apple", "Banana", "Cherry", "Date" };
        readonly ArrayList _selected = new ArrayList { "Banana", "Kiwi" };
        /// <summary>
        /// This counter is raised once for each completed move, as the four-move test below shows.
        /// </summary>
        int _updates;

        public ListBuilderControlTests()
        {
            _form.Controls.Add(_builder);
            _builder.UpdateObjectsEvent += delegate { _updates++; };
            _form.Show();
            _builder.SetListItems(_selected, _available);
            Ui.Pump();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        Button Button(string text)
        {
            return Ui.All(_builder).OfType<Button>().Single(b => b.Text == text);
        }

        static string[] Shown(GridDataBoundGrid grid)
        {
            // Data rows are read from 1 to Count in column 1, which yields the items in the order
            // the grid shows them.
            return Enumerable.Range(1, grid.Rows.Count).Select(row => (string)grid[row, 1].CellValue).ToArray();
        }

        /// <summary>
        /// Naming this helper Assert hides Xunit's Assert inside the class, which is why the other
        /// checks spell out Xunit.Assert.
        /// </summary>
        void Assert(string[] available, string[] selected)
        {
            Xunit.Assert.Equal(available, _available.Cast<string>());
            Xunit.Assert.Equal(selected, _selected.Cast<string>());
            Xunit.Assert.Equal(available, Shown(_builder.AvailableList));
            Xunit.Assert.Equal(selected, Shown(_builder.SelectedList));
        }

        [Fact]
        public void SetListItemsKeepsTheSelectedItemsThatAreAvailableOutOfTheAvailableList()
        {
            // Banana is in both lists, so it stays selected and is left out of available. Kiwi is
            // not available and is dropped, leaving Banana alone in selected.
            Assert(new[] { "Apple", "Cherry", "Date" }, new[] { "Banana" });
            ArrayList chosen = new ArrayList { "stale" };
            // GetUserSelectedList replaces the passed list's contents, so "stale" is gone. Passing
            // the builder's own selected list still leaves Banana.
            _builder.GetUserSelectedList(chosen);
            Xunit.Assert.Equal(new[] { "Banana" }, chosen.Cast<string>());
            _builder.GetUserSelectedList(_selected);
            Xunit.Assert.Equal(new[] { "Banana" }, _selected.Cast<string>());
            Xunit.Assert.False(_builder.AvailableList.ColumnHeadersVisible);
        }

        [Fact]
        public void TheButtonsMoveItemsBetweenTheLists()
        {
            // After setup, row 1 of the available grid is Cherry.
            Ui.ClickRow(_builder.AvailableList, 1);
            Xunit.Assert.True(Button("Add >").Enabled);
            Button("Add >").PerformClick();
            Assert(new[] { "Apple", "Date" }, new[] { "Banana", "Cherry" });

            Ui.ClickRow(_builder.SelectedList, 0);
            Button("< Remove").PerformClick();
            // A removed item is appended to the end of available, not put back in its old place.
            Assert(new[] { "Apple", "Date", "Banana" }, new[] { "Cherry" });

            Button("Add All >>").PerformClick();
            // Add All appends the available items in their order and then disables itself, because
            // none are left.
            Assert(new string[0], new[] { "Cherry", "Apple", "Date", "Banana" });
            Xunit.Assert.False(Button("Add All >>").Enabled);

            Button("<< Remove All").PerformClick();
            Assert(new[] { "Cherry", "Apple", "Date", "Banana" }, new string[0]);
            // Each of the four completed moves raised UpdateObjectsEvent once.
            Xunit.Assert.Equal(4, _updates);
        }

        [Fact]
        public void DoubleClickAndEnterMoveTheRow()
        {
            // Double-clicking row 2 (Date) moves it. Enter on a selected row does the same from
            // the other list.
            Ui.ClickRow(_builder.AvailableList, 2, twice: true);
            Assert(new[] { "Apple", "Cherry" }, new[] { "Banana", "Date" });

            Ui.ClickRow(_builder.SelectedList, 0);
            Ui.Press(_builder.SelectedList, Keys.Enter);
            Assert(new[] { "Apple", "Cherry", "Banana" }, new[] { "Date" });
        }

        [Fact]
        public void AHandlersVetoStopsTheMove()
        {
            // Setting Cancel in the Add and Remove All handlers stops both moves, so nothing
            // changes and no update is raised.
            _builder.AddEvent += (sender, e) => e.Cancel = true;
            _builder.RemoveAllEvent += (sender, e) => e.Cancel = true;
            Ui.ClickRow(_builder.AvailableList, 0);
            Button("Add >").PerformClick();
            Button("<< Remove All").PerformClick();
            Assert(new[] { "Apple", "Cherry", "Date" }, new[] { "Banana" });
            Xunit.Assert.Equal(0, _updates);
        }

        [Fact]
        public void F1OnAButtonOpensItsPageInTheHelpFile()
        {
            Func<int, string[]> help = Ui.RecordHelp();
            _builder.HelpFileName = "/help/lists.chm";
            Ui.Post(Button("Add >"), Ui.WM_HELP);
            // The logged request is the help file followed by ::/ and the page for that button.
            Xunit.Assert.Equal(new[] { "/help/lists.chm::/Common_AddButton.htm" }, help(1));
        }

        [Fact]
        public void MaxSelectedItemsCapsAdding()
        {
            // The negative value does not lift the cap of 2. With Apple and Cherry both selected,
            // only Apple is added, and afterwards Add All and Add are disabled.
            _builder.MaxSelectedItems = 2;
            _builder.MaxSelectedItems = -1;
            Ui.ClickRow(_builder.AvailableList, 0);
            Ui.Press(_builder.AvailableList, Keys.Down | Keys.Shift);
            Xunit.Assert.False(Button("Add All >>").Enabled);
            Button("Add >").PerformClick();
            Assert(new[] { "Cherry", "Date" }, new[] { "Banana", "Apple" });
            Ui.ClickRow(_builder.AvailableList, 0);
            Xunit.Assert.False(Button("Add >").Enabled);
        }
    }
}
