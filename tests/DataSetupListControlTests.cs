/*
 * Tests for DataSetupListControl, each run on a fresh form. The list is docked left and a TextBox
 * is docked right, and the list is bound to a view of the codes A, B and C with a single Code
 * column. Every SelectionChanged is recorded in _selected, so a test can check both the current
 * selection and the exact series of events that led to it. The tests cover selecting by row and by
 * index, refreshing with each kind of DataChange, a cancelled selection change, and leaving the
 * list with Tab.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Sage.Windows.Forms.CompositeControls.Tests
{
    public class DataSetupListControlTests : IDisposable
    {
        readonly Form _form = new Form();
        readonly DataSetupListControl _list = new DataSetupListControl { Dock = DockStyle.Left };
        readonly TextBox _next = new TextBox { Dock = DockStyle.Right };
        readonly List<DataRow> _selected = new List<DataRow>();
        readonly DataView _view = View("A", "B", "C");

        public DataSetupListControlTests()
        {
            // One column, Code, with the same text on both sides of the pair.
            _list.Initialize(new NameValueCollection { { "Code", "Code" } }, _view);
            // The handler is attached after Initialize, so any selection made during Initialize is
            // not recorded in _selected.
            _list.SelectionChanged += (sender, e) => _selected.Add(e.Row);
            _form.Controls.Add(_next);
            _form.Controls.Add(_list);
            _form.Show();
            Ui.Pump();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        static DataView View(params string[] codes)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Code");
            foreach (string code in codes)
                table.Rows.Add(code);
            return table.DefaultView;
        }

        static DataRow Row(DataView view, string code)
        {
            return view.Cast<DataRowView>().Single(v => (string)v["Code"] == code).Row;
        }

        string Selected
        {
            get { return (string)_list.SelectedRow["Code"]; }
        }

        [Fact]
        public void SelectsARowByRowAndByIndex()
        {
            Assert.Equal(3, _list.RowCount());
            // The first row is already selected here without any SelectRow call.
            Assert.Equal("A", Selected);

            // The row passed in belongs to a separate table built by View, with the same codes in
            // the same order, and B is still expected to be selected.
            _list.SelectRow(Row(View("A", "B", "C"), "B"));
            Assert.Equal("B", Selected);
            // The index counts from 0, so index 2 is the third row, C.
            _list.SelectRow(2);
            Assert.Equal("C", Selected);
            _list.SelectRow(2);
            // Selecting C a second time still raises SelectionChanged, which is why C appears
            // twice in the recorded series.
            Assert.Equal(new[] { "B", "C", "C" }, _selected.Select(r => (string)r["Code"]));
            Assert.Throws<ArgumentOutOfRangeException>(() => _list.SelectRow(-1));
        }

        [Fact]
        public void RefreshListKeepsTheSortAndSelectsTheChangedRow()
        {
            DataView saved = View("A", "B", "C");
            // Index 2 is C, which the NoChange refresh below is expected to keep selected.
            _list.SelectRow(2);
            Assert.Equal("C", Selected);
            _list.RefreshList(View("A", "B", "C"), new DataChange(DataChange.ChangeType.NoChange, null));
            Assert.Equal("C", Selected);

            // A SavedRow change selects the row it carries, here B, over the previously selected
            // C.
            _list.RefreshList(saved, new DataChange(DataChange.ChangeType.SavedRow, Row(saved, "B")));
            Assert.Equal("B", Selected);

            // saved is the view the list shows at this point. Its sort is expected to carry over
            // to the new view on refresh, so D sorts first and is also selected as the added row.
            saved.Sort = "Code DESC";
            DataView sorted = View("A", "B", "C", "D");
            _list.RefreshList(sorted, new DataChange(DataChange.ChangeType.AddedRow, Row(sorted, "D")));
            Assert.Equal("Code DESC", sorted.Sort);
            // Grid cell [1,1] is the first data row's first column, so D leading the grid shows
            // that the descending sort was applied.
            Assert.Equal("D", (string)((GridDataBoundGrid)_list.Grid)[1, 1].CellValue);
            Assert.Equal("D", Selected);
        }

        [Fact]
        public void AfterADeleteANeighbourIsSelectedAndAnEmptyListSelectsNothing()
        {
            _list.SelectRow(1);
            // B, at index 1, was deleted, so C, which now holds index 1, becomes the selection.
            _list.RefreshList(View("A", "C"), new DataChange(DataChange.ChangeType.DeletedRow, null));
            Assert.Equal("C", Selected);

            _list.SelectRow(1);
            // Index 1 is past the end of the one-row view, so the row before it, A, is selected.
            _list.RefreshList(View("A"), new DataChange(DataChange.ChangeType.DeletedRow, null));
            Assert.Equal("A", Selected);

            _selected.Clear();
            // An empty view selects nothing, and SelectionChanged is still raised once, with a
            // null row.
            _list.RefreshList(View(), new DataChange(DataChange.ChangeType.DeletedRow, null));
            Assert.Null(_list.SelectedRow);
            Assert.Equal(new DataRow[] { null }, _selected);

            // After the empty list, a new non-empty view selects its first row and reports it.
            _list.RefreshList(View("D", "E"), new DataChange(DataChange.ChangeType.NoChange, null));
            Assert.Equal("D", Selected);
            Assert.Equal("D", _selected.Last()["Code"]);
        }

        [Fact]
        public void AVetoedSelectionChangeKeepsTheRow()
        {
            // Every SelectionChanging is cancelled, so neither SelectRow nor the Down key leaves
            // A. The empty _selected shows that no SelectionChanged was raised.
            _list.SelectionChanging += (sender, e) => e.Cancel = true;
            _list.SelectRow(2);
            Ui.Press(_list.Grid, Keys.Down);
            Assert.Equal("A", Selected);
            Assert.Empty(_selected);
        }

        [Fact]
        public void TabLeavesTheListForTheNextControl()
        {
            object sender = null;
            // The handler names the form as the parent and the list as the current control. The
            // test then expects focus to go to the TextBox, the next control in tab order.
            _list.NextControlInTabOrder += (s, e) =>
            {
                sender = s;
                e.ParentControl = _form;
                e.CurrentControl = _list;
            };
            // Down moves the selection from A to B before Tab is pressed.
            Ui.Press(_list.Grid, Keys.Down);
            Assert.Equal("B", Selected);
            Ui.Press(_list.Grid, Keys.Tab);
            Assert.NotNull(sender);
            Assert.True(_next.Focused);
        }
    }
}
