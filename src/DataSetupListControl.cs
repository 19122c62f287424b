using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.Design;

using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.CompositeControls
{
    /// <summary>
    /// Provides a simple list control for <see cref="DataSetupControl"/>.
    /// </summary>
    public class DataSetupListControl : System.Windows.Forms.UserControl, IDataList, IEditableList, ISupportNextControlInTabOrder
    {
        #region Construct/Initialize

        /// <summary>
        /// Constructs DataSetupListControl
        /// </summary>
        public DataSetupListControl()
        {
            // The designer sets DelayActivation on the organizer, so the grid agents do nothing
            // until InitializeGridAgents activates them after InitializeComponent.
            InitializeComponent();
            InitializeGridAgents();
        }

        /// <summary>
        /// Initializes the control by specifying the columns to display and how to 
        /// reference the columns in the DataRow.
        /// </summary>
        /// <param name="columns">The columns to display</param>
        /// <param name="dataView">The view of data to display in the list</param>
        public void Initialize(NameValueCollection columns, DataView dataView)
        {
            // Each key in columns is a DataView column name and the first value is its header.
            // Keys map to grid columns 1..n in order, and SelectRow and FindRow depend on that
            // order.
            Sage.Diagnostics.ArgumentValidator.ValidateNonNullReference(columns, "columns", this.GetType().ToString());
            Sage.Diagnostics.ArgumentValidator.ValidateNonNullReference(dataView, "dataView", this.GetType().ToString());

            _columns = columns;
            
            for(int i = 0; i < _columns.Count; i++)
            {
                Syncfusion.Windows.Forms.Grid.GridBoundColumn column = new GridBoundColumn();
                column.MappingName = _columns.GetKey(i);
                string[] displayName = _columns.GetValues(i);
                column.HeaderText = displayName[0];
                gridDataBoundGrid.GridBoundColumns.Add(column);
            }

			// Column headers are shown only when there is more than one column.
			if (_columns.Count > 1)
			{
				gridDataBoundGrid.Properties.ColHeaders = true;
			}

            // The view must be set before SelectedRow, SelectRow, RowCount or RefreshList run,
            // since all of them use it.
            _dataView = dataView;
            gridDataBoundGrid.DataSource = _dataView;
        }

        /// <summary>
        /// Get the grid control
        /// </summary>
        public System.Windows.Forms.Control Grid
        {
            get
            {
                return gridDataBoundGrid;
            }
        }

        #endregion

        #region NextControlInTabOrder
        
        /// <summary>
        /// Event raised when the user wishes to go to the next control in the tab order.
        /// (usually ctrl+tab)
        /// </summary>
        public event EventHandler<NextControlInTabOrderEventArgs> NextControlInTabOrder;
        #endregion NextControlInTabOrder

        #region IDataList interface

        /// <summary>
        /// Raised when the selected row in the list is about to change
        /// </summary>
        public event CancelEventHandler SelectionChanging;

        /// <summary>
        /// Raised when the list selection changes
        /// </summary>
        public event SelectionEventHandler SelectionChanged;

        /// <summary>
        /// Get the selected data row
        /// </summary>
        public DataRow SelectedRow
        {
            get
            {
                DataRow row = null;

                // This guards the empty list. The current cell's RowIndex is a grid row, where
                // list index i is grid row i + 1.
                if (_dataView.Count > 0)
                {
                    int gridRow = gridDataBoundGrid.CurrentCell.RowIndex;
                    row = FindRow(gridRow);
                }

                return row;
            }
        }

        #region SelectRow
        /// <summary>
        /// Selects the row in the list that corresponds to the DataRow passed in
        /// </summary>
        /// <param name="row">The row in the list to select</param>
        public void SelectRow(DataRow row)
        {
            Sage.Diagnostics.ArgumentValidator.ValidateNonNullReference(row, "row", this.GetType().ToString());

            // A row matches when the text of every displayed column equals the text of the same
            // column in row. The first match wins, so rows with identical displayed values cannot
            // be told apart. If nothing matches, nothing is selected and no event is raised.
            for (int i = 0; i < _dataView.Count; i++)
            {
                bool rowFound = true;
                for (int j = 0; j < _columns.Count; j++)
                {
                    string keyColumn = _columns.GetKey(j);
                    
                    // Values are compared as current-culture strings, so values of different types
                    // match if their text is the same.
                    if (Convert.ToString(gridDataBoundGrid[i + 1, j + 1].CellValue, CultureInfo.CurrentCulture) != Convert.ToString(row[keyColumn], CultureInfo.CurrentCulture)) 
                    {
                        rowFound = false;
                        break;
                    }
                }

                if (rowFound)
                {
                    // Select and scroll to the data grid row
                    SelectRow(i);
                    return;
                }                    
            }
        }

        /// <summary>
        /// Selects a row based on the index in the list passed in
        /// </summary>
        /// <param name="index">The list index to select</param>
        public void SelectRow(int index)
        {
            // index is zero-based and must be 0 or more. No upper bound is checked here.
            Sage.Diagnostics.ArgumentValidator.ValidateMinIntegerValue(index, "index", this.GetType().ToString(), 0);

            index = index + 1; // index 1

            bool changeSelectionEvent = false;
            // Selecting the row that is already current raises no RowEnter, so SelectionChanged is
            // raised here instead. That way a reselect still updates listeners.
            if (index == gridDataBoundGrid.CurrentCell.RowIndex)
            {
                changeSelectionEvent = true;
            }

            gridReadOnlyAgent.SelectRow(index);

            if (changeSelectionEvent && SelectionChanged != null)
            {
                DataRow row = FindRow(index);
                if (row != null)
                {
                    SelectionChanged(this, new SelectionEventArgs(row));
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the number of rows in the list
        /// </summary>
        public long RowCount()
        {
            return _dataView.Count;
        }

        #region RefreshList
        /// <summary>
        /// Repopulates the list with updated data.
        /// </summary>
        /// <param name="view">The view of data to display in the list</param>
        /// <param name="dataChanged">Describes how the data changed. This is helps a list
        /// control determine which item to selected after repopulating the list.</param>
        public void RefreshList(DataView view, DataChange dataChanged)
        {
            Sage.Diagnostics.ArgumentValidator.ValidateNonNullReference(view, "view", this.GetType().ToString());
            Sage.Diagnostics.ArgumentValidator.ValidateNonNullReference(dataChanged, "dataChanged", this.GetType().ToString());

            // first get the row to select
            DataRow selectRow = GetRowToSelect(dataChanged);
           
            // initialize the view and reset the column sort
            InitializeDataView(view);
            
            // Add this to stop flicker on spin-off movement
            gridDataBoundGrid.BeginUpdate();
            // This suppresses RowEnter and RowLeave while the grid rebinds, so listeners see
            // neither rows from the swap nor a SelectionChanging veto. The flag is cleared before
            // SelectRow, so that selection raises its event normally.
            _skipSelectionChanged = true;
            // set the grid's data source
            gridDataBoundGrid.DataSource = _dataView;
            _skipSelectionChanged = false;
            // select the row, or the first row when there is none to keep
            if (_dataView.Count > 0)
            {
                SelectRow(selectRow ?? _dataView[0].Row);
            }
            else if (SelectionChanged != null)
            {
                // empty list 
                SelectionChanged(this, new SelectionEventArgs(null));
            }

            // Add this to stop flicker on spin-off movement
            gridDataBoundGrid.EndUpdate();
        }
        #endregion

        #endregion IDataList interface

        /// <summary>
        /// Event handler launched when the selection changes in the grid
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">Event arguments containing the grid row</param>
        private void gridDataBoundGrid_RowEnter(object sender, GridRowEventArgs e)
        {
            // Only fire selection event if we are not skipping it due to a refresh
            if (SelectionChanged != null && !_skipSelectionChanged)
            {
                DataRow row = FindRow(e.RowIndex);

                if (row != null)
                {
                    SelectionChanged(this, new SelectionEventArgs(row));
                }
            }
        }

        // event handler when current cell is about to be deactivate
        private void gridDataBoundGrid_RowLeave(object sender, GridRowEventArgs e)
        {
            // If any handler sets Cancel, the grid keeps the current row. The grid, not this
            // control, is passed as sender.
            if (SelectionChanging != null && !_skipSelectionChanged)
            {
                CancelEventArgs cancel = new CancelEventArgs();
                SelectionChanging(sender, cancel);
                e.Cancel = cancel.Cancel;
            }
        }

        private void gridReadOnlyAgent_NextControlInTabOrder(object sender, Sage.Windows.Forms.AOF.NextControlInTabOrderEventArgs e)
        {
            if (NextControlInTabOrder != null)
            {
                NextControlInTabOrder(sender, e);
            }
        }

        /// <summary>
        /// Initialize grid agents
        /// </summary>
        private void InitializeGridAgents()
        {
            gridAgentOrganizer.Activate();
        }

        /// <summary>
        /// Find the row in the dataView specified by the grid row passed in
        /// </summary>
        /// <param name="nGridRow">The grid row to find</param>
        /// <returns>A data row that corresponds to the grid row</returns>
        private DataRow FindRow(int nGridRow)
        {
            // This maps a grid row to its DataRow by matching displayed text against each view row
            // in turn. It costs rows × columns comparisons, returns the first match, and returns
            // null when nothing matches.
            for (int i = 0; i < _dataView.Count; i++)
            {
                bool rowFound = true;
                for (int j = 0; j < _columns.Count; j++)
                {
                    string keyColumn = _columns.GetKey(j);
                    string gridValue = Convert.ToString(gridDataBoundGrid[nGridRow, j + 1].CellValue, CultureInfo.CurrentCulture);
                    string dataViewValue = Convert.ToString(_dataView[i].Row[keyColumn], CultureInfo.CurrentCulture);

                    if (gridValue != dataViewValue)
                    {
                        rowFound = false;
                        break;
                    }
                }
                
                if (rowFound)
                {
                    return _dataView[i].Row;
                }
            }
            
            return null;
        }

        private void InitializeDataView(DataView view)
        {
            // The user's sort carries over to the new view so the grid order does not jump. For
            // example, an old sort of "Name DESC" is applied to the new view.
            string oldSort = _dataView.Sort;
            _dataView = view;
            _dataView.Sort = oldSort;
        }
        
        private DataRow GetRowToSelect(DataChange dataChanged)
        {
            DataRow selectRow = null;

            // Saved and added rows stay selected. A delete selects a neighbouring row. Any other
            // change keeps the current selection.
            if (dataChanged.TypeOfChange == DataChange.ChangeType.SavedRow
                || dataChanged.TypeOfChange == DataChange.ChangeType.AddedRow)
            {
                selectRow = dataChanged.RowChanged;
            }
            else if (dataChanged.TypeOfChange == DataChange.ChangeType.DeletedRow)
            {
                // if only one row in data set then select nothing
                if (_dataView.Count == 1)
                {
                    selectRow = null;
                }
                else
                {
                    int gridRow = gridDataBoundGrid.CurrentCell.RowIndex;
                    // For example, with 5 rows, deleting at grid row 5 (the last) selects grid row
                    // 4. Deleting at grid row 2 selects grid row 3, the row after it.
                    if ((gridRow == _dataView.Count && _dataView.Count > 1))
                    {
                        selectRow = FindRow(gridRow - 1);
                    }
                    else
                    {
                        selectRow = FindRow(gridRow + 1);
                    }
                }
            }
            else // no change, just get the current selected row
            {
                // This is null when the list is empty.
                selectRow = SelectedRow;
            }

            return selectRow;
        }

        /// <summary>
        /// Handles press of F1.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="hlpevent">Event arguments: none used.</param>
        private void gridDataBoundGrid_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            DataSetupForm setupForm = ParentForm as DataSetupForm;

            // If the control is not hosted in a DataSetupForm, F1 is left unhandled and passes on
            // as usual.
            if (setupForm != null)
            {
                setupForm.ShowFormHelp();
                hlpevent.Handled = true;
            }
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
				if (components != null) 
				{
					components.Dispose();
				}
            }
            base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSetupListControl));
            this.gridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
            this.gridFacilitiesAgent = new Sage.Windows.Forms.AOF.GridFacilitiesAgent();
            this.gridWorkingSet = new Sage.AOF.WorkingSet();
            this.gridReadOnlyAgent = new Sage.Windows.Forms.AOF.GridReadOnlyAgent();
            this.gridAgentOrganizer = new Sage.Windows.Forms.AOF.Design.GridAgentOrganizerSyncfusion(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridDataBoundGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer)).BeginInit();
            this.SuspendLayout();
            // 
            // gridDataBoundGrid
            // 
            this.gridDataBoundGrid.AllowDragSelectedCols = true;
            resources.ApplyResources(this.gridDataBoundGrid, "gridDataBoundGrid");
            this.gridDataBoundGrid.EnableEdit = false;
            this.gridDataBoundGrid.EnableRemove = false;
            this.gridDataBoundGrid.Name = "gridDataBoundGrid";
            this.gridDataBoundGrid.OptimizeInsertRemoveCells = true;
            this.gridDataBoundGrid.Properties.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDataBoundGrid.Properties.ColHeaders = false;
            this.gridDataBoundGrid.Properties.RowHeaders = false;
            this.gridDataBoundGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
            this.gridDataBoundGrid.SmartSizeBox = false;
            this.gridDataBoundGrid.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClickHeader;
            this.gridDataBoundGrid.UseListChangedEvent = true;
            this.gridDataBoundGrid.RowEnter += new Syncfusion.Windows.Forms.Grid.GridRowEventHandler(this.gridDataBoundGrid_RowEnter);
            this.gridDataBoundGrid.RowLeave += new Syncfusion.Windows.Forms.Grid.GridRowEventHandler(this.gridDataBoundGrid_RowLeave);
            this.gridDataBoundGrid.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.gridDataBoundGrid_HelpRequested);
            // 
            // gridFacilitiesAgent
            // 
            this.gridFacilitiesAgent.BufferColumn = "";
            this.gridFacilitiesAgent.ControlColumns = "ControlColumns";
            this.gridFacilitiesAgent.FillLastColumn = true;
            this.gridFacilitiesAgent.GridHelp = "GridHelp";
            this.gridFacilitiesAgent.InstanceName = "GridFacilitiesAgent";
            this.gridFacilitiesAgent.RequiredColumns = "RequiredColumns";
            this.gridFacilitiesAgent.RowHeaderWidth = 20;
            this.gridFacilitiesAgent.SelectAll = true;
            // 
            // gridReadOnlyAgent
            // 
            this.gridReadOnlyAgent.BestFitInterval = 1500;
            this.gridReadOnlyAgent.ControlExtender = "ControlExtender";
            this.gridReadOnlyAgent.InstanceName = "GridReadOnlyAgent";
            this.gridReadOnlyAgent.RowSelectionMode = Sage.Windows.Forms.AOF.RowSelectionModes.RowSelect;
            this.gridReadOnlyAgent.NextControlInTabOrder += new System.EventHandler<Sage.Windows.Forms.AOF.NextControlInTabOrderEventArgs>(this.gridReadOnlyAgent_NextControlInTabOrder);
            // 
            // gridAgentOrganizer
            // 
            this.gridAgentOrganizer.ActivationPipeline.Add(this.gridFacilitiesAgent);
            this.gridAgentOrganizer.ActivationPipeline.Add(this.gridReadOnlyAgent);
            this.gridAgentOrganizer.BucketName = "DataSetupListSettingsCoordinator";
            this.gridAgentOrganizer.ControlColumnsName = "ControlColumns";
            this.gridAgentOrganizer.DelayActivation = true;
            this.gridAgentOrganizer.Grid = this.gridDataBoundGrid;
            this.gridAgentOrganizer.GridName = "gridDataBoundGrid";
            this.gridAgentOrganizer.RequiredColumnsName = "RequiredColumns";
            this.gridAgentOrganizer.SettingsCoordinatorName = "DataSetupListSettingsCoordinator";
            this.gridAgentOrganizer.workingSet = this.gridWorkingSet;
            // 
            // DataSetupListControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridDataBoundGrid);
            this.Name = "DataSetupListControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridDataBoundGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

		//
		// Private member variables
		//
        DataView _dataView;
        NameValueCollection _columns;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// True only while RefreshList rebinds the grid's DataSource.
        /// </summary>
        bool _skipSelectionChanged;
        private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid gridDataBoundGrid;
        private Sage.Windows.Forms.AOF.GridFacilitiesAgent gridFacilitiesAgent;
        private Sage.AOF.WorkingSet gridWorkingSet;
        private Sage.Windows.Forms.AOF.GridReadOnlyAgent gridReadOnlyAgent;
        private Sage.Windows.Forms.AOF.Design.GridAgentOrganizerSyncfusion gridAgentOrganizer;
    }
}
