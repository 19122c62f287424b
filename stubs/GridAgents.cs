// Stand-in for the grid agents of an outside grid framework (Sage.Windows.Forms.AOF) that no registry
// serves. Written from the library's calls alone: each agent holds the settings the components give
// it; those that the library's jobs rest on act on the grid once the organizer activates them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.AOF
{
    /// <summary>What every GridDataBoundGrid agent is, so that the organizer can hand it the grid.</summary>
    public interface IRequireGridDataBoundGrid
    {
        GridDataBoundGrid Grid { get; set; }
    }

    /// <summary>The agent type that the RadGridView event args name.</summary>
    public interface IRequireRadGridView
    {
    }

    public class NextControlInTabOrderEventArgs : EventArgs
    {
        public NextControlInTabOrderEventArgs(Control parentControl, Control currentControl)
        {
            ParentControl = parentControl;
            CurrentControl = currentControl;
        }

        public Control ParentControl { get; set; }

        public Control CurrentControl { get; set; }
    }

    public enum RowSelectionModes
    {
        RowSelect,
        SelectDeselect,
        Multiple,
        CheckBox
    }

    [Flags]
    public enum CheckBoxSelectionFlags
    {
        SelectDeselect = 1,
        SelectAll = 2,
        DeSelectAll = 4
    }

    public enum ClipboardEnabledOptions
    {
        None
    }

    /// <summary>
    /// The base of the agents: Activate hooks the grid's events once per grid, then applies the
    /// agent's settings.
    /// </summary>
    public abstract class GridAgent : IRequireGridDataBoundGrid
    {
        GridDataBoundGrid _attached;

        public string InstanceName { get; set; }

        public GridDataBoundGrid Grid { get; set; }

        internal void Activate()
        {
            if (Grid != _attached)
            {
                _attached = Grid;
                Attach();
            }
            Apply();
        }

        internal virtual void Attach()
        {
        }

        internal virtual void Apply()
        {
        }
    }

    public class GridFacilitiesAgent : GridAgent
    {
        public string BufferColumn { get; set; }

        public string ControlColumns { get; set; }

        public string RequiredColumns { get; set; }

        public string GridHelp { get; set; }

        public bool FillLastColumn { get; set; }

        public bool ResizeToFit { get; set; }

        public int RowHeaderWidth { get; set; }

        public bool SelectAll { get; set; }

        internal override void Attach()
        {
            Grid.DataBindingComplete += delegate { Apply(); };
        }

        internal override void Apply()
        {
            if (RowHeaderWidth >= 4)
                Grid.RowHeadersWidth = RowHeaderWidth;
            Grid.AutoSizeColumnsMode = ResizeToFit ? DataGridViewAutoSizeColumnsMode.AllCells : DataGridViewAutoSizeColumnsMode.None;
            DataGridViewColumn last = Grid.Columns.Cast<DataGridViewColumn>().LastOrDefault(c => c.Visible);
            if (FillLastColumn && last != null)
                last.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }
    }

    /// <summary>Makes the grid read-only with whole-row selection, and takes Tab out of the grid.</summary>
    public class GridReadOnlyAgent : GridAgent
    {
        public event EventHandler<NextControlInTabOrderEventArgs> NextControlInTabOrder;

        public int BestFitInterval { get; set; }

        public string ControlExtender { get; set; }

        public RowSelectionModes RowSelectionMode { get; set; }

        public CheckBoxSelectionFlags RowSelectionWithCheckBox { get; set; }

        /// <summary>Makes the grid row current and selected, and scrolls to it.</summary>
        public void SelectRow(int rowIndex)
        {
            Grid.SelectGridRow(rowIndex);
        }

        internal override void Attach()
        {
            Grid.TabPressed = MoveToNextControl;
        }

        internal override void Apply()
        {
            Grid.ReadOnly = true;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.MultiSelect = RowSelectionMode != RowSelectionModes.RowSelect;
        }

        bool MoveToNextControl(bool forward)
        {
            NextControlInTabOrderEventArgs e = new NextControlInTabOrderEventArgs(Grid.Parent, Grid);
            if (NextControlInTabOrder != null)
                NextControlInTabOrder(this, e);
            return e.ParentControl != null
                && e.ParentControl.SelectNextControl(e.CurrentControl, forward, true, true, true);
        }
    }

    public class GridShowHideColumnAgent : GridAgent
    {
        public string ControlColumns { get; set; }

        public string RequiredColumns { get; set; }
    }

    public class GridUndoAgent : GridAgent
    {
        public bool EnableUndo { get; set; }

        public bool EnableRedo { get; set; }
    }

    /// <summary>Shows a value the grid rejects at its cell, instead of an exception.</summary>
    public class GridValidationManagerAgentSyncfusion : GridAgent
    {
        public delegate void GridValidationBubbleHandler(object sender, EventArgs e);

        public event GridValidationBubbleHandler GridValidationBubble;

        public string DataTableEventController { get; set; }

        public bool StickMessages { get; set; }

        public bool ValidateWhenCancelableMessageReceived { get; set; }

        internal override void Attach()
        {
            Grid.DataError += OnDataError;
            Grid.CellEndEdit += delegate(object sender, DataGridViewCellEventArgs e)
            {
                Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = string.Empty;
            };
        }

        void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            e.Cancel = true;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = e.Exception.Message;
            if (GridValidationBubble != null)
                GridValidationBubble(this, EventArgs.Empty);
        }
    }

    public class GridFillDownAgentSyncfusion : GridAgent
    {
    }

    public class GridFreezeColumnAgentSyncfusion : GridAgent
    {
    }

    public class GridColumnIndicatorsAgentSyncfusion : GridAgent
    {
        public string ControlColumns { get; set; }

        public bool DisplayHiddenColumnIndicator { get; set; }

        public bool DisplayLockColumnIndicator { get; set; }

        public bool DisplayTip { get; set; }

        public Color HiddenIndicatorColor { get; set; }

        public Color LockIndicatorColor { get; set; }
    }

    public class ClipboardOptions
    {
        public ClipboardEnabledOptions EnabledOption { get; set; }

        public bool Show { get; set; }
    }

    public class GridCutCopyPasteAgentSyncfusion : GridAgent
    {
        public GridCutCopyPasteAgentSyncfusion()
        {
            CopyOptions = new ClipboardOptions();
            CutOptions = new ClipboardOptions();
            PasteOptions = new ClipboardOptions();
        }

        public ClipboardOptions CopyOptions { get; private set; }

        public ClipboardOptions CutOptions { get; private set; }

        public ClipboardOptions PasteOptions { get; private set; }

        public bool IncludeHiddenColumns { get; set; }

        public int PasteWarningRowCountThreshold { get; set; }
    }

    public class GridColumnSaverAgentSyncfusion : GridAgent
    {
        public string SettingsCoordinator { get; set; }
    }

    /// <summary>Lets the user add and delete rows; a delete asks for confirmation first.</summary>
    public class GridRowCommandsAgentSyncfusion : GridAgent
    {
        public bool AllowAdd { get; set; }

        public bool AllowDelete { get; set; }

        public string ConfirmDeleteCaption { get; set; }

        public string ConfirmDeletePrompt { get; set; }

        internal override void Attach()
        {
            Grid.UserDeletingRow += OnUserDeletingRow;
        }

        internal override void Apply()
        {
            Grid.AllowUserToAddRows = AllowAdd;
            Grid.AllowUserToDeleteRows = AllowDelete;
        }

        void OnUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            e.Cancel = MessageBox.Show(Grid, ConfirmDeletePrompt, ConfirmDeleteCaption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes;
        }
    }

    public class GridColumnSizerAgentSyncfusion : GridAgent
    {
        public GridColumnSizerAgentSyncfusion()
        {
            ColumnNamesMap = new Dictionary<string, string>();
        }

        public Dictionary<string, string> ColumnNamesMap { get; set; }

        public string DataSourceTableName { get; set; }

        public string MetaDataLoaderName { get; set; }

        public bool ShowMenus { get; set; }
    }

    public class GridSortRemovalAgent : GridAgent
    {
    }

    /// <summary>Shows every other row in AlternatingColor.</summary>
    public class GridAlternatingRowColorAgentSyncfusion : GridAgent
    {
        public Color AlternatingColor { get; set; }

        internal override void Apply()
        {
            Grid.AlternatingRowsDefaultCellStyle.BackColor = AlternatingColor;
        }
    }
}
