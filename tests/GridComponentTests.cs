/*
 * Checks how the selection and edit grid components set up a bound grid when they are activated.
 * Each test gets a new form with a grid bound to a three-row table (A 1, B 2, C 3), and Dispose
 * closes that form. Activate raises RequestedInformationForAgents, whose handler can change the
 * options and the agent collection before they are applied. The asserts then read the applied
 * settings and user behaviour back from the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Windows.Forms.AOF;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Sage.Windows.Forms.CompositeControls.Tests
{
    public class GridComponentTests : IDisposable
    {
        readonly Form _form = new Form();
        readonly GridDataBoundGrid _grid = new GridDataBoundGrid { Dock = DockStyle.Fill };
        readonly DataTable _table = new DataTable();

        public GridComponentTests()
        {
            _table.Columns.Add("Code");
            _table.Columns.Add("Count", typeof(int));
            _table.Rows.Add("A", 1);
            _table.Rows.Add("B", 2);
            _table.Rows.Add("C", 3);
            // AcceptChanges leaves the three rows Unchanged, so any later edit or delete shows up
            // as a change of state.
            _table.AcceptChanges();
            _form.Controls.Add(_grid);
            _grid.DataSource = _table;
            _form.Show();
            Ui.Pump();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        [Fact]
        public void SelectionGridActivationAppliesTheHandlersValues()
        {
            SelectionGridComponent component = new SelectionGridComponent(new Container()) { GridControl = _grid };
            object tabSender = null;
            component.NextControlInTabOrder += (sender, e) => tabSender = sender;
            // The handler checks that it is given this grid and asks for multi-row selection and
            // sizing to content. The asserts below also pin the read-only look that the selection
            // component applies.
            component.RequestedInformationForAgents += (sender, e) =>
            {
                Assert.Same(_grid, e.CurrentGrid);
                e.RowSelectionMode = RowSelectionModes.Multiple;
                e.ResizeToFitContent = true;
            };
            component.Activate(new TaskSession());

            Assert.True(_grid.ReadOnly);
            Assert.True(_grid.MultiSelect);
            Assert.Equal(DataGridViewAutoSizeColumnsMode.AllCells, _grid.AutoSizeColumnsMode);
            Assert.Equal(Color.WhiteSmoke, _grid.AlternatingRowsDefaultCellStyle.BackColor);
            Assert.Equal(DataGridViewCellBorderStyle.SingleHorizontal, _grid.CellBorderStyle);
            Assert.Equal(SystemColors.InactiveBorder, _grid.GridColor);

            // Tab inside the grid raises NextControlInTabOrder with the component as the sender.
            Ui.Press(_grid, Keys.Tab);
            Assert.Same(component, tabSender);
        }

        [Fact]
        public void AnAgentTwiceInTheCollectionIsRefused()
        {
            SelectionGridComponent component = new SelectionGridComponent(new Container()) { GridControl = _grid };
            // The first agent is added a second time, so Activate throws a plain Exception whose
            // message starts with the duplicate-agent text.
            component.RequestedInformationForAgents += (sender, e) => e.GridAgentCollection.Add(e.GridAgentCollection[0]);
            Exception error = Assert.Throws<Exception>(() => component.Activate(new TaskSession()));
            Assert.StartsWith("Agent already in the activation pipeline.", error.Message);
        }

        [Fact]
        public void EditGridActivationLetsTheUserEditAndAddRowsAndAsksBeforeADelete()
        {
            EditGridComponentSyncfusion component = new EditGridComponentSyncfusion(new Container()) { GridControl = _grid };
            // Turning FillLastColumn off keeps the last column from being set to Fill, as checked
            // on Columns[1].
            component.RequestedInformationForAgents += (sender, e) => e.FillLastColumn = false;
            component.Activate(new TaskSession());

            Assert.False(_grid.ReadOnly);
            Assert.True(_grid.AllowUserToAddRows);
            Assert.NotEqual(DataGridViewAutoSizeColumnMode.Fill, _grid.Columns[1].AutoSizeMode);

            // Column -1 clicks the row header, which selects row 1 (B) as a whole. Delete then
            // asks for confirmation, and No keeps all three rows.
            Ui.ClickRow(_grid, 1, column: -1);
            Assert.Equal(new[] { "This operation cannot be undone.\r\n\r\nAre you sure that you want to continue?" },
                Ui.Answering(() => Ui.Press(_grid, Keys.Delete), "No"));
            Assert.Equal(3, _table.Select().Length);
        }

        [Fact]
        public void ARejectedCellValueRaisesTheValidationBubble()
        {
            EditGridComponentSyncfusion component = new EditGridComponentSyncfusion(new Container()) { GridControl = _grid };
            List<object> bubbles = new List<object>();
            component.GridValidationBubble += (sender, e) => bubbles.Add(sender);
            component.Activate(new TaskSession());

            DataGridView grid = _grid;
            // "many" cannot be stored in the int Count column of row A, so the edit is rejected.
            // The bubble fires once with the component as sender, the cell gets an error text and
            // the stored value stays 1.
            grid.CurrentCell = grid.Rows[0].Cells[1];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "many";
            grid.EndEdit();

            Assert.Equal(new object[] { component }, bubbles);
            Assert.NotEmpty(grid.Rows[0].Cells[1].ErrorText);
            Assert.Equal(1, _table.Rows[0]["Count"]);
        }
    }
}
