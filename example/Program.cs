/*
 * Builds the example window from the library's controls: an intro text whose {{Company}} token
 * CompanyFormatter resolves, a list builder, a grid, and a side panel with a help page, a tip and
 * a setup button. One categories table is the grid's data source, and each setup dialog's
 * CategoryManager writes to that same table, so saves made in the setup land in the table behind
 * the grid. The constructor adds every control before it sets the list items, activates the grid
 * component and loads the help page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Formatting;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.CompositeControls.Example
{
    /// <summary>
    /// Resolves the token {{Company}}.
    /// </summary>
    public class CompanyFormatter : IStringFormatter
    {
        public string ResolveToken(string token)
        {
            // Returns null for any other token.
            return token == "Company" ? "Northwind Traders" : null;
        }
    }

    /// <summary>
    /// The example's window: each control of the library, as a caller uses it.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The help page is expected next to the executable; the tip, the side page and the setup
        /// dialog all use it.
        /// </summary>
        static readonly string HelpPage = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help.htm");
        /// <summary>
        /// Shared by the grid and every CategoryManager that ShowSetup creates.
        /// </summary>
        readonly DataTable _categories = CategoryManager.CreateTable(CategoryManager.General, "FRU", "VEG", "DRI");
        /// <summary>
        /// Holds the edit grid component, which joins it through its constructor, and is disposed
        /// along with the form.
        /// </summary>
        readonly IContainer _components = new Container();

        public MainForm()
        {
            Text = "Composite controls";
            Size = new Size(900, 640);

            OnScreenTextControl intro = new OnScreenTextControl { Dock = DockStyle.Top, Height = 90, BrowserMode = false };
            intro.StringFormatter = new CompanyFormatter();
            intro.SetLeftImage(DataEntryTipType.DidYouKnow);
            intro.StaticTextSource = "{{Company}} keeps its items in categories. Open the setup to add, copy or delete one, "
                + "or edit them in the grid below.";

            ListBuilderControl builder = new ListBuilderControl { Dock = DockStyle.Top, Height = 190 };
            builder.AvailableListLabel = "Available columns";
            builder.SelectedListLabel = "Shown columns";

            GridDataBoundGrid grid = new GridDataBoundGrid { Dock = DockStyle.Fill };
            grid.DataSource = _categories;
            EditGridComponentSyncfusion editGrid = new EditGridComponentSyncfusion(_components) { GridControl = grid };

            OnScreenTextControl page = new OnScreenTextControl { Dock = DockStyle.Fill, BrowserMode = true };

            DataEntryTipControl tip = new DataEntryTipControl { Dock = DockStyle.Top, Height = 40 };
            // Shares the intro's formatter, so {{Company}} resolves in the tip as well.
            tip.StringFormatter = intro.StringFormatter;
            tip.SetHoverTipText("Every item of {{Company}} belongs to one category. Click for help.");
            tip.TipWindowFilePath = HelpPage;

            Button setup = new Button { Text = "Category setup...", Dock = DockStyle.Top };
            setup.Click += delegate { ShowSetup(); };

            Panel side = new Panel { Dock = DockStyle.Right, Width = 260 };
            side.Controls.Add(page);
            side.Controls.Add(tip);
            side.Controls.Add(setup);

            // Docking runs from the last added control back: intro takes the top, builder sits
            // below it, side takes the right, and grid fills what is left.
            Controls.Add(grid);
            Controls.Add(side);
            Controls.Add(builder);
            Controls.Add(intro);

            builder.SetListItems(new ArrayList { "Code", "Description" }, new ArrayList { "Code", "Description", "Created", "Owner" });
            editGrid.Activate(new TaskSession());
            page.SetHtmlFileSource(HelpPage);
        }

        /// <summary>
        /// Opens the category setup on the categories.
        /// </summary>
        void ShowSetup()
        {
            // A new manager on each open, so its list starts from the table's current contents,
            // including edits made in the grid.
            CategoryManager manager = new CategoryManager(_categories);
            DataSetupListControl list = new DataSetupListControl();
            list.Initialize(CategoryManager.Columns, manager.ListDataView);
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // disposes it.
            using (DataSetupForm form = new DataSetupForm())
            {
                form.Initialize("Category", list, new CategoryDetails(), manager);
                form.HelpFile = HelpPage;
                form.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its COM-based features such as the
        /// clipboard and common dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
