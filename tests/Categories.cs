using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.CompositeControls.Tests
{
    /// <summary>
    /// A data manager over a categories table that stands for the database: each committed change
    /// is written to it and the list reloads from a fresh copy, as the setup control expects.
    /// </summary>
    class CategoryManager : IDataManager, ISave, INewRow, IDeleteRow, ICopyRow
    {
        public readonly DataTable Db = new DataTable("Category");
        public string CopyRefusal, DeleteRefusal;
        public bool SaveFails;
        DataView _view;

        public CategoryManager(params string[] codes)
        {
            Db.Columns.Add("Code");
            Db.Columns.Add("Description");
            Db.PrimaryKey = new[] { Db.Columns["Code"] };
            foreach (string code in codes)
                Db.Rows.Add(code, code + " description");
            Db.AcceptChanges();
            Reload();
            LastDataChange = new DataChange(DataChange.ChangeType.NoChange, null);
        }

        public DataView ListDataView { get { return _view; } }

        public DataChange LastDataChange { get; private set; }

        public NameValueCollection Columns
        {
            get { return new NameValueCollection { { "Code", "Code" }, { "Description", "Description" } }; }
        }

        public DataRow Row(string code)
        {
            return _view.Cast<DataRowView>().Select(v => v.Row).First(r => (string)r["Code"] == code);
        }

        void Reload()
        {
            _view = new DataView(Db.Copy());
        }

        public void SaveChanges(object data)
        {
            if (SaveFails)
                throw new DataException("The database refused the change.");
            DataRow row = (DataRow)data;
            if (row.RowState == DataRowState.Added)
                Db.Rows.Add(row.ItemArray);
            else
                Db.Rows.Find(row["Code", DataRowVersion.Original]).ItemArray = row.ItemArray;
            Db.AcceptChanges();
            Reload();
            LastDataChange = new DataChange(DataChange.ChangeType.SavedRow, Row((string)row["Code"]));
        }

        public bool CanAddNewRow(out string reason)
        {
            reason = "";
            return true;
        }

        public void AddNewRow()
        {
            DataRow row = _view.Table.Rows.Add("(new)", "");
            LastDataChange = new DataChange(DataChange.ChangeType.AddedRow, row);
        }

        public bool CanDeleteRow(DataRow row, out string reason)
        {
            reason = DeleteRefusal;
            return reason == null;
        }

        public void DeleteRow(DataRow row)
        {
            if (row.RowState != DataRowState.Added)
            {
                Db.Rows.Find(row["Code"]).Delete();
                Db.AcceptChanges();
            }
            Reload();
            LastDataChange = new DataChange(DataChange.ChangeType.DeletedRow, row);
        }

        public bool CanCopyRow(DataRow row, out string reason)
        {
            reason = CopyRefusal;
            return reason == null;
        }

        public void CopyRow(DataRow row)
        {
            DataRow copy = _view.Table.Rows.Add(row["Code"] + " copy", row["Description"]);
            LastDataChange = new DataChange(DataChange.ChangeType.AddedRow, copy);
        }
    }

    /// <summary>The details of a category: its code and description.</summary>
    class CategoryDetails : UserControl, IDetails, IEditableDetails
    {
        public readonly TextBox Code = new TextBox { Dock = DockStyle.Top };
        public readonly TextBox Description = new TextBox { Dock = DockStyle.Top };
        public DataRow Row;
        bool _loading;

        public CategoryDetails()
        {
            Controls.Add(Description);
            Controls.Add(Code);
            Code.TextChanged += OnTextChanged;
            Description.TextChanged += OnTextChanged;
        }

        public event EventHandler DataChanged;

        void OnTextChanged(object sender, EventArgs e)
        {
            if (!_loading && DataChanged != null)
                DataChanged(this, e);
        }

        public void DisplayRow(DataRow row)
        {
            Row = row;
            _loading = true;
            Code.Text = (string)row["Code"];
            Description.Text = (string)row["Description"];
            _loading = false;
        }

        public void DisplayBlank()
        {
            Row = null;
            _loading = true;
            Code.Text = Description.Text = "";
            _loading = false;
        }

        public void CancelChanges()
        {
            DisplayRow(Row);
        }

        public bool ValidateAndGetChanges(out object data)
        {
            data = Row;
            if (Code.Text.Length == 0)
                return false;
            Row["Code"] = Code.Text;
            Row["Description"] = Description.Text;
            return true;
        }
    }

    /// <summary>A setup form over a category manager, shown.</summary>
    class SetupFixture : IDisposable
    {
        public readonly CategoryManager Manager;
        public readonly DataSetupListControl List = new DataSetupListControl();
        public readonly CategoryDetails Details = new CategoryDetails();
        public readonly DataSetupForm Form = new DataSetupForm();

        public SetupFixture(Action<DataSetupForm> configure, params string[] codes)
        {
            Manager = new CategoryManager(codes);
            List.Initialize(Manager.Columns, Manager.ListDataView);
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

        public string[] Codes()
        {
            return Enumerable.Range(1, (int)List.RowCount())
                .Select(i => (string)Grid[i, 1].CellValue).ToArray();
        }

        public void Click(string button)
        {
            Ui.Button(Form, button).PerformClick();
            Ui.Pump();
        }

        public GridDataBoundGrid Grid
        {
            get { return (GridDataBoundGrid)List.Grid; }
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
