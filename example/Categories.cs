/*
 * Keeps a list of categories in step with a table that a caller owns. CategoryManager lists a
 * snapshot copy of that table. Rows added or copied into the list stay in the copy until
 * SaveChanges writes them to the table and reloads a new copy. CategoryDetails shows one row in
 * two text boxes and raises DataChanged only for edits the user types. Its ValidateAndGetChanges
 * writes the texts into the row and hands that row back as the object SaveChanges casts.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Sage.Windows.Forms.CompositeControls.Example
{
    /// <summary>
    /// Manages the categories of a table that stands for the database: each committed change is
    /// written to it, and the list is reloaded from a fresh copy.
    /// </summary>
    public class CategoryManager : IDataManager, ISave, INewRow, IDeleteRow, ICopyRow
    {
        public const string General = "GEN";

        /// <summary>
        /// The committed table, shared with the caller: MainForm passes the same table it binds to
        /// its grid, so accepted changes show there.
        /// </summary>
        readonly DataTable _database;
        /// <summary>
        /// Always over a copy from Reload, so rows added here never reach _database unless
        /// SaveChanges writes them.
        /// </summary>
        DataView _view;

        public CategoryManager(DataTable database)
        {
            _database = database;
            Reload();
            LastDataChange = new DataChange(DataChange.ChangeType.NoChange, null);
        }

        /// <summary>
        /// Builds a categories table: Code, the primary key, and Description.
        /// </summary>
        public static DataTable CreateTable(params string[] codes)
        {
            DataTable table = new DataTable("Category");
            table.Columns.Add("Code");
            table.Columns.Add("Description");
            // The key lets Rows.Find work, and it makes a second row with the same code throw
            // ConstraintException, a DataException, which SaveChanges catches.
            table.PrimaryKey = new[] { table.Columns["Code"] };
            foreach (string code in codes)
            {
                // For example, "FRU" gets "FRU items" and "GEN" gets "General".
                table.Rows.Add(code, code == General ? "General" : code + " items");
            }
            // Leaves every row Unchanged, so copies start Unchanged and only rows added later are
            // Added.
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// The list's columns: each DataView column with its header.
        /// </summary>
        public static NameValueCollection Columns
        {
            // A new collection on each get, so a caller that changes it doesn't change the next
            // one.
            get { return new NameValueCollection { { "Code", "Code" }, { "Description", "Description" } }; }
        }

        public DataView ListDataView
        {
            get { return _view; }
        }

        public DataChange LastDataChange { get; private set; }

        /// <summary>
        /// The listed row with the code.
        /// </summary>
        public DataRow Row(string code)
        {
            // A linear scan of the current copy; First throws InvalidOperationException when no
            // listed row has the code.
            return _view.Cast<DataRowView>().Select(view => view.Row).First(row => (string)row["Code"] == code);
        }

        public void SaveChanges(object data)
        {
            DataRow row = (DataRow)data;
            try
            {
                // Added rows come from AddNewRow or CopyRow. Any other row is matched by its
                // original code, so a rename still finds it: editing "FRU" to "FRT" finds "FRU"
                // and overwrites it with the new values.
                if (row.RowState == DataRowState.Added)
                {
                    _database.Rows.Add(row.ItemArray);
                }
                else
                {
                    _database.Rows.Find(row["Code", DataRowVersion.Original]).ItemArray = row.ItemArray;
                }
                _database.AcceptChanges();
            }
            catch (DataException)
            {
                // A code that is taken: the database keeps what it had.
                _database.RejectChanges();
                // The list is not reloaded, so the edited row stays in the current copy as it was.
                throw;
            }
            // The saved row belongs to the old copy, so Row looks up its counterpart in the new
            // copy by code.
            Reload();
            LastDataChange = new DataChange(DataChange.ChangeType.SavedRow, Row((string)row["Code"]));
        }

        public bool CanAddNewRow(out string reason)
        {
            reason = string.Empty;
            return true;
        }

        public void AddNewRow()
        {
            // The copy keeps the primary key, so adding a second "(new)" row before the first is
            // saved throws ConstraintException.
            DataRow row = _view.Table.Rows.Add("(new)", string.Empty);
            LastDataChange = new DataChange(DataChange.ChangeType.AddedRow, row);
        }

        public bool CanDeleteRow(DataRow row, out string reason)
        {
            // An empty reason means the action is allowed; CanCopyRow follows the same rule.
            reason = IsGeneral(row) ? "The General category is kept: it can't be deleted." : string.Empty;
            return reason.Length == 0;
        }

        public void DeleteRow(DataRow row)
        {
            // An Added row was never written, so the reload alone drops it.
            if (row.RowState != DataRowState.Added)
            {
                _database.Rows.Find(row["Code"]).Delete();
                _database.AcceptChanges();
            }
            Reload();
            LastDataChange = new DataChange(DataChange.ChangeType.DeletedRow, row);
        }

        public bool CanCopyRow(DataRow row, out string reason)
        {
            reason = IsGeneral(row) ? "The General category is kept: it can't be copied." : string.Empty;
            return reason.Length == 0;
        }

        public void CopyRow(DataRow row)
        {
            // A copy of "FRU" gets the code "FRU copy"; as in AddNewRow, a second unsaved copy
            // with that code is refused by the key.
            DataRow copy = _view.Table.Rows.Add(row["Code"] + " copy", row["Description"]);
            LastDataChange = new DataChange(DataChange.ChangeType.AddedRow, copy);
        }

        static bool IsGeneral(DataRow row)
        {
            return (string)row["Code"] == General;
        }

        void Reload()
        {
            _view = new DataView(_database.Copy());
        }
    }

    /// <summary>
    /// The details of a category: its code and description.
    /// </summary>
    public class CategoryDetails : UserControl, IDetails, IEditableDetails
    {
        public readonly TextBox Code = new TextBox { Dock = DockStyle.Top };
        public readonly TextBox Description = new TextBox { Dock = DockStyle.Top };
        DataRow _row;
        /// <summary>
        /// True while Display sets the texts, so those TextChanged events don't raise DataChanged.
        /// </summary>
        bool _displaying;

        public CategoryDetails()
        {
            // Controls docked Top stack in reverse order of adding, so from the top down they
            // read: Code label, Code, Description label, Description.
            Controls.Add(Description);
            Controls.Add(new Label { Text = "Description", Dock = DockStyle.Top });
            Controls.Add(Code);
            Controls.Add(new Label { Text = "Code", Dock = DockStyle.Top });
            Code.TextChanged += OnTextChanged;
            Description.TextChanged += OnTextChanged;
        }

        public event EventHandler DataChanged;

        public void DisplayRow(DataRow row)
        {
            _row = row;
            Display((string)row["Code"], (string)row["Description"]);
        }

        public void DisplayBlank()
        {
            _row = null;
            Display(string.Empty, string.Empty);
        }

        public void CancelChanges()
        {
            // Needs a row from DisplayRow. Typed texts reach the row only in
            // ValidateAndGetChanges, so showing the row again drops them.
            DisplayRow(_row);
        }

        /// <summary>
        /// Refuses an empty code; else writes the texts to the row, which is the change.
        /// </summary>
        public bool ValidateAndGetChanges(out object data)
        {
            // The out value is set even on refusal, because the method must assign it before
            // returning false.
            data = _row;
            if (Code.Text.Length == 0)
            {
                return false;
            }
            // On an Unchanged row this makes it Modified and keeps the Original version, which
            // SaveChanges uses to find the stored row.
            _row["Code"] = Code.Text;
            _row["Description"] = Description.Text;
            return true;
        }

        void Display(string code, string description)
        {
            _displaying = true;
            Code.Text = code;
            Description.Text = description;
            _displaying = false;
        }

        void OnTextChanged(object sender, EventArgs e)
        {
            if (!_displaying && DataChanged != null)
            {
                DataChanged(this, e);
            }
        }
    }
}
