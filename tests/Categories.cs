/*
 * Builds a shown data-setup form over a category table, which the tests can drive through its
 * buttons and read back through its grid. It also supplies a minimal IDataList whose selection is
 * fixed to the last row of the manager's list view. The constructor initializes the list with the
 * manager's columns and view before handing it to the form. The optional configure action then
 * runs after Form.Initialize and before Show, so anything it sets is already in place when the
 * form first appears.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Sage.Windows.Forms.CompositeControls.Example;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.CompositeControls.Tests
{
    /// <summary>The example's category setup, shown.</summary>
    class SetupFixture : IDisposable
    {
        public readonly DataTable Db;
        public readonly CategoryManager Manager;
        public readonly DataSetupListControl List = new DataSetupListControl();
        public readonly CategoryDetails Details = new CategoryDetails();
        public readonly DataSetupForm Form = new DataSetupForm();

        public SetupFixture(Action<DataSetupForm> configure, params string[] codes)
        {
            Db = CategoryManager.CreateTable(codes);
            Manager = new CategoryManager(Db);
            List.Initialize(CategoryManager.Columns, Manager.ListDataView);
            Form.Initialize("Category", List, Details, Manager);
            // configure is optional; the shorter constructor passes null, and the form is then
            // shown exactly as Initialize left it.
            if (configure != null)
                configure(Form);
            Form.Show();
            Form.Activate();
            Ui.Pump();
        }

        public SetupFixture(params string[] codes) : this(null, codes)
        {
        }

        public GridDataBoundGrid Grid
        {
            // The cast expects List.Grid to be a GridDataBoundGrid; any other grid type throws
            // InvalidCastException here.
            get { return (GridDataBoundGrid)List.Grid; }
        }

        public string[] Codes()
        {
            // Grid rows and columns count from 1, so rows 1 to RowCount are read in column 1, the
            // first data column. For example, with three rows this reads Grid[1,1], Grid[2,1] and
            // Grid[3,1]. Each value is cast to string, so a non-string value in that column
            // throws.
            return Enumerable.Range(1, (int)List.RowCount()).Select(i => (string)Grid[i, 1].CellValue).ToArray();
        }

        public void Click(string button)
        {
            Ui.Button(Form, button).PerformClick();
            Ui.Pump();
        }

        public bool Enabled(string button)
        {
            return Ui.Button(Form, button).Enabled;
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }

    /// <summary>A list of the manager's rows that selects the last and is never refreshed: an IDataList alone.</summary>
    class LastRowList : UserControl, IDataList
    {
        readonly CategoryManager _manager;

        public LastRowList(CategoryManager manager)
        {
            _manager = manager;
        }

        /// <summary>
        /// Adding and removing handlers does nothing, so neither selection event ever reaches a
        /// subscriber.
        /// </summary>
        public event CancelEventHandler SelectionChanging { add { } remove { } }

        public event SelectionEventHandler SelectionChanged { add { } remove { } }

        public DataRow SelectedRow
        {
            // The selection is always the last row of the manager's ListDataView, or null when the
            // view is empty. For example, a view of three rows gives view[2].Row.
            get { return RowCount() > 0 ? _manager.ListDataView[(int)RowCount() - 1].Row : null; }
        }

        /// <summary>
        /// The argument is ignored, so selecting a row never moves the selection away from the last
        /// row.
        /// </summary>
        public void SelectRow(DataRow row)
        {
        }

        public long RowCount()
        {
            return _manager.ListDataView.Count;
        }
    }
}
