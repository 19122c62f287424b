using System;
using System.Data;
using System.Linq;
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
            get { return (GridDataBoundGrid)List.Grid; }
        }

        public string[] Codes()
        {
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
}
