/*
 * Drives the data setup form through its visible controls and checks the list, the details panel,
 * the button states and the DataTable underneath. Most tests build a SetupFixture over a category
 * table. Others build a form and a CategoryManager directly and call Initialize themselves. They
 * press toolbar buttons, change the list selection and post window messages through the Ui
 * helpers. Every message box raised on the way is answered by Ui.Answering, which returns the box
 * texts, so a test pins both the question asked and the effect of each answer. Help requests are
 * captured by a recording viewer from Ui.RecordHelp.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sage.Windows.Forms.CompositeControls.Example;
using Xunit;

namespace Sage.Windows.Forms.CompositeControls.Tests
{
    public class DataSetupTests
    {
        [Fact]
        public void InitializeShowsTheListAndDetailsAndSelectingARowShowsIt()
        {
            // The fixture is built over rows A, B and C. The asserts pin the texts the form
            // derives from the entity name and show that the details start on the first row, A.
            using (SetupFixture f = new SetupFixture("A", "B", "C"))
            {
                Assert.Equal("Category Setup", f.Form.Text);
                Assert.Equal("Categories", f.Form.ListHeader);
                Assert.Equal("Category Details", f.Form.DetailHeader);
                Assert.Equal(new[] { "A", "B", "C" }, f.Codes());
                Assert.Equal("A", f.Details.Code.Text);

                // Selecting through the form must move both the details and the list's selected
                // row, so the two views stay on the same row.
                f.Form.SelectRow(f.Manager.Row("B"));
                Assert.Equal("B", f.Details.Code.Text);
                Assert.Equal("B", f.List.SelectedRow["Code"]);
            }
        }

        [Fact]
        public void InitializeRefusesAnEmptyNameAndAListThatIsNoDataList()
        {
            using (DataSetupForm form = new DataSetupForm())
            {
                // An empty table is enough here, because both calls below are expected to throw
                // before any rows are used.
                CategoryManager manager = new CategoryManager(CategoryManager.CreateTable());
                Assert.Throws<ArgumentException>(() => form.Initialize("", new DataSetupListControl(), new CategoryDetails(), manager));
                // A Panel does not implement IDataList, so it is rejected as an
                // ArgumentNullException whose ParamName is the interface name rather than a
                // parameter name. An empty entity name is an ArgumentException instead.
                ArgumentNullException error = Assert.Throws<ArgumentNullException>(() => form.Initialize("Category", new Panel(), new CategoryDetails(), manager));
                Assert.Equal("IDataList", error.ParamName);
            }
        }

        [Fact]
        public void AddSelectsANewRowAndTheHintOfAnEmptyListGoes()
        {
            using (SetupFixture f = new SetupFixture())
            {
                // With no rows the form shows this hint label in place of the list and disables
                // the details. The label is found by its text.
                Label hint = Ui.All(f.Form).OfType<Label>().First(l => l.Text.Contains("create a new category"));
                Assert.True(hint.Visible);
                Assert.False(f.List.Visible);
                Assert.False(f.Details.Enabled);

                // Add creates a row in the Added state, selects it and shows "(new)" as its code.
                // Save and Cancel turn on, while Copy stays disabled for the new row.
                f.Click("Add");

                Assert.False(hint.Visible);
                Assert.True(f.List.Visible);
                Assert.True(f.Details.Enabled);
                Assert.Equal(DataRowState.Added, f.List.SelectedRow.RowState);
                Assert.Equal("(new)", f.Details.Code.Text);
                Assert.True(f.Enabled("Save") && f.Enabled("Cancel"));
                Assert.False(f.Enabled("Copy"));
            }
        }

        [Fact]
        public void CopyCopiesTheSelectedRowUnlessRefused()
        {
            using (SetupFixture f = new SetupFixture("GEN", "B"))
            {
                // GEN is the kept General category and is selected first. Copy shows one OK-only
                // message and adds no row, so the count stays 2.
                Assert.Equal(new[] { "The General category is kept: it can't be copied." }, Ui.Answering(() => f.Click("Copy"), "OK"));
                Assert.Equal(2, f.List.RowCount());

                f.Form.SelectRow(f.Manager.Row("B"));
                // Copying B selects a new row whose code is the source code plus " copy" (B
                // becomes "B copy"). The row is already unsaved, so Save is enabled.
                f.Click("Copy");

                Assert.Equal("B copy", f.List.SelectedRow["Code"]);
                Assert.Equal("B copy", f.Details.Code.Text);
                Assert.True(f.Enabled("Save"));
            }
        }

        [Fact]
        public void DeleteAsksFirstAndKeepsARefusedRow()
        {
            using (SetupFixture f = new SetupFixture("GEN", "B", "C"))
            {
                f.Form.SelectRow(f.Manager.Row("B"));
                // Delete asks for confirmation first, and answering No leaves all three rows.
                Assert.Equal(new[] { "Are you sure you want to delete this category?" },
                    Ui.Answering(() => f.Click("Delete"), "No"));
                Assert.Equal(new[] { "GEN", "B", "C" }, f.Codes());

                // Yes removes B from both the list and the table, where Find by key returns null.
                // The next row, C, becomes the selection.
                Ui.Answering(() => f.Click("Delete"), "Yes");
                Assert.Equal(new[] { "GEN", "C" }, f.Codes());
                Assert.Null(f.Db.Rows.Find("B"));
                Assert.Equal("C", f.Details.Code.Text);

                f.Form.SelectRow(f.Manager.Row("GEN"));
                // Deleting GEN is refused with an OK-only message instead of the confirmation, and
                // the rows stay.
                Assert.Equal(new[] { "The General category is kept: it can't be deleted." }, Ui.Answering(() => f.Click("Delete"), "OK"));
                Assert.Equal(new[] { "GEN", "C" }, f.Codes());
            }
        }

        [Fact]
        public void SaveWritesTheEditedRowAndReportsADataError()
        {
            using (SetupFixture f = new SetupFixture("A", "B"))
            {
                f.Form.SelectRow(f.Manager.Row("B"));
                // Typing into the details marks the row as changed and enables Save.
                f.Details.Description.Text = "Bees";
                Assert.True(f.Enabled("Save"));

                f.Click("Save");

                Assert.Equal("Bees", f.Db.Rows.Find("B")["Description"]);
                // Grid[2, 2] is the second data row (B) in the second column (Description), so
                // this checks that the grid was refreshed from the saved row.
                Assert.Equal("Bees", f.Grid[2, 2].CellValue);
                Assert.False(f.Enabled("Save"));

                // Changing B's code to A duplicates a key. Save reports this in exactly one
                // message, and the table keeps A and B as they were.
                f.Details.Code.Text = "A";
                Assert.Single(Ui.Answering(() => f.Click("Save"), "OK"));
                Assert.Equal(new[] { "A", "B" }, f.Db.Rows.Cast<DataRow>().Select(row => row["Code"]));
            }
        }

        [Fact]
        public void OkInHideListModeSavesAndARefusalKeepsTheDialog()
        {
            using (SetupFixture f = new SetupFixture(form => form.HideList = true, "A"))
            {
                // In HideList mode the form acts as a dialog: an OK button is shown, the close
                // button reads Cancel and the Save toolbar button is hidden.
                Button ok = Ui.Find<Button>(f.Form, "okButton");
                Assert.True(ok.Visible);
                Assert.Equal("Cancel", Ui.Find<Button>(f.Form, "closeButton").Text);
                Assert.False(Ui.Button(f.Form, "Save").Visible);

                // An empty code makes OK's save fail, so DialogResult stays None and row A is
                // still in the table.
                f.Details.Code.Text = "";
                ok.PerformClick();
                Assert.Equal(DialogResult.None, f.Form.DialogResult);
                Assert.NotNull(f.Db.Rows.Find("A"));

                // With a valid code, OK saves the row under Z and sets DialogResult.OK.
                f.Details.Code.Text = "Z";
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, f.Form.DialogResult);
                Assert.NotNull(f.Db.Rows.Find("Z"));
            }
        }

        [Fact]
        public void CancelRevertsAnEditedRowAndRemovesANewOne()
        {
            using (SetupFixture f = new SetupFixture("A", "B"))
            {
                // Cancel with an edit pending restores the stored description, "A items", and
                // turns Save off again.
                f.Details.Description.Text = "changed";
                f.Click("Cancel");
                Assert.Equal("A items", f.Details.Description.Text);
                Assert.False(f.Enabled("Save"));

                // Cancel on a new row removes it instead of reverting it, so the list drops from 3
                // rows back to A and B.
                f.Click("Add");
                Assert.Equal(3, f.List.RowCount());
                f.Click("Cancel");
                Assert.Equal(new[] { "A", "B" }, f.Codes());

                // Deleting both remaining rows brings back the empty-list hint and hides the list.
                Ui.Answering(() => f.Click("Delete"), "Yes");
                Ui.Answering(() => f.Click("Delete"), "Yes");
                Assert.True(Ui.All(f.Form).OfType<Label>().Single(l => l.Text.Contains("create a new category")).Visible);
                Assert.False(f.List.Visible);
            }
        }

        [Fact]
        public void AListThatIsNoEditableListStillAddsCancelsAndDeletes()
        {
            DataTable db = CategoryManager.CreateTable("A", "B");
            CategoryManager manager = new CategoryManager(db);
            using (DataSetupForm form = new DataSetupForm())
            {
                // LastRowList is passed as the list control. Add, Cancel and Delete still work,
                // and their effects are checked through the manager's ListDataView instead of the
                // list.
                form.Initialize("Category", new LastRowList(manager), new CategoryDetails(), manager);
                form.Show();
                Ui.Pump();

                Ui.Button(form, "Add").PerformClick();
                // The new row lands at index 2 of the view, after A and B.
                Assert.Equal(DataRowState.Added, manager.ListDataView[2].Row.RowState);
                Ui.Button(form, "Cancel").PerformClick();
                Assert.Equal(2, manager.ListDataView.Count);
                Ui.Answering(() => Ui.Button(form, "Delete").PerformClick(), "Yes");
                Assert.Null(db.Rows.Find("B"));
                // After B is deleted, Delete stays enabled while A remains.
                Assert.True(Ui.Button(form, "Delete").Enabled);
            }
        }

        [Fact]
        public void ChangingTheSelectionWithChangesAsksToSave()
        {
            using (SetupFixture f = new SetupFixture("A", "B", "C"))
            {
                f.Details.Description.Text = "Ants";
                // An unsaved edit makes a selection change ask to save. Cancel keeps the selection
                // on A and the edit in the details.
                Assert.Equal(new[] { "Do you want to save your changes?" }, Ui.Answering(() => f.List.SelectRow(1), "Cancel"));
                Assert.Equal("A", f.List.SelectedRow["Code"]);
                Assert.Equal("Ants", f.Details.Description.Text);

                // No discards the edit, so the table keeps "A items", and the selection moves on
                // to B.
                Ui.Answering(() => f.List.SelectRow(1), "No");
                Assert.Equal("B", f.List.SelectedRow["Code"]);
                Assert.Equal("A items", f.Db.Rows.Find("A")["Description"]);

                f.Details.Description.Text = "Bees";
                // Yes saves B before moving to C. The selected row still belongs to the manager's
                // view table, and the grid shows the saved value.
                Ui.Answering(() => f.List.SelectRow(2), "Yes");
                Assert.Equal("Bees", f.Db.Rows.Find("B")["Description"]);
                Assert.Same(f.Manager.ListDataView.Table, f.List.SelectedRow.Table);
                Assert.Equal("C", f.List.SelectedRow["Code"]);
                Assert.Equal("Bees", f.Grid[2, 2].CellValue);
            }
        }

        [Fact]
        public void ANewRowAsksToSaveOnClosing()
        {
            using (SetupFixture f = new SetupFixture("A"))
            {
                f.Click("Add");
                // Posting WM_CLOSE acts like the close box. With a new unsaved row the form asks
                // to save the new Category, and Cancel keeps it open.
                Assert.Equal(new[] { "Do you want to save the new Category?" }, Ui.Answering(() => Ui.Post(f.Form, Ui.WM_CLOSE), "Cancel"));
                Assert.True(f.Form.Visible);

                f.Details.Code.Text = "N";
                // Yes, with a code set, saves the row under N and lets the form close.
                Ui.Answering(() => Ui.Post(f.Form, Ui.WM_CLOSE), "Yes");
                Assert.False(f.Form.Visible);
                Assert.NotNull(f.Db.Rows.Find("N"));
            }
        }

        [Fact]
        public void DisplayOptionsAndCustomButtonsShape()
        {
            bool merged = false;
            using (SetupFixture f = new SetupFixture(form =>
            {
                // The callback hides all five standard buttons, adds a Merge button to the list
                // strip and replaces the header and title texts.
                form.DisplayAddButton = form.DisplayCopyButton = form.DisplayDeleteButton = false;
                form.DisplaySaveButton = form.DisplayCancelButton = false;
                form.AddButtonToListToolStrip("Merge", delegate { merged = true; });
                form.ListHeader = "Kinds";
                form.DetailHeader = "Kind";
                form.WindowTitle = "Kinds setup";
            }, "A"))
            {
                ToolStrip[] strips = Ui.All(f.Form).OfType<ToolStrip>().ToArray();
                // With every details button hidden, the details strip is hidden as a whole. The
                // list strip stays visible because it holds the custom button.
                Assert.True(strips.Single(s => s.Name == "listToolStrip").Visible);
                Assert.False(strips.Single(s => s.Name == "detailsToolStrip").Visible);
                Assert.Equal("Kinds", f.Form.ListHeader);
                Assert.Equal("Kind", f.Form.DetailHeader);
                Assert.Equal("Kinds setup", f.Form.Text);

                f.Click("Merge");
                Assert.True(merged);
            }
        }

        [Fact]
        public void HelpOpensTheHelpFileAtItsPage()
        {
            Func<int, string[]> help = Ui.RecordHelp();
            using (SetupFixture f = new SetupFixture(form =>
            {
                form.HelpFile = "/help/categories.chm";
                form.HelpTopicPage = "setup.htm";
            }, "A"))
            {
                // F1 on the grid and the form's help button each open the help file at the topic
                // page, logged as file::/page. That is why the reader waits for 2 lines.
                Ui.Post(f.Grid, Ui.WM_HELP);
                // OnHelpButtonClicked is protected, so it is invoked through reflection with a new
                // CancelEventArgs.
                typeof(Form).GetMethod("OnHelpButtonClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(f.Form, new object[] { new System.ComponentModel.CancelEventArgs() });
                Assert.Equal(new[] { "/help/categories.chm::/setup.htm", "/help/categories.chm::/setup.htm" }, help(2));
            }
        }
    }
}
