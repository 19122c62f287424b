using System;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using Sage.AOF;
using Syncfusion.Windows.Forms.Grid;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.Controls;
using Sage.Diagnostics;

namespace Sage.Windows.Forms.CompositeControls
{
	/// <summary>
	/// Control that lets the user move items between an available list and a selected list.
	/// </summary>
	public class ListBuilderControl : System.Windows.Forms.UserControl
	{
		#region Private member variables

		System.Windows.Forms.Button addButton;	
		System.Windows.Forms.Button addAllButton;
		System.Windows.Forms.Button removeButton;
		System.Windows.Forms.Button removeAllButton;
		System.Windows.Forms.Panel buttonPanel;
		System.Windows.Forms.Label availableLabel;
		System.Windows.Forms.Label selectedLabel;		
		Sage.UI.Help.HelpProvider _helpProvider;
		System.Windows.Forms.ColumnHeader available;
		System.Windows.Forms.ColumnHeader selected;			
		private System.Collections.IList _lstAvailableItemsList;
		private System.Collections.IList _lstSelectedItemsList;
		private int _nMaximumSelectedItems = 0;
		private string _sHelpFileName;	
		private Panel pnlRemove;
		private Panel pnlSpacer1;
		private Panel pnlAddAll;
		private Panel pnlAdd;
		private Panel pnlRemoveAll;
		private Panel pnlAvailableList;
		private Panel pnlSelectedList;
		private GridDataBoundGrid availableList;
		private SelectionGridComponent availableReadOnlyGridComponent;
		private GridDataBoundGrid selectedList;
		private SelectionGridComponent selectedReadOnlyGridComponent;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Public events

		/// <summary>
		/// Event fires when the "Add" button is clicked.
		/// </summary>
		public event EventHandler<AddRemoveControlEventArgs> AddEvent;

		/// <summary>
		/// Event fires when the "Add All" button is clicked.
		/// </summary>
		public event EventHandler<AddRemoveControlEventArgs> AddAllEvent;

		/// <summary>
		/// Event fires when the "Remove" button is clicked.
		/// </summary>
		public event EventHandler<AddRemoveControlEventArgs> RemoveEvent;

		/// <summary>
		/// Event fires when the "Remove All" button is clicked.
		/// </summary>
		public event EventHandler<AddRemoveControlEventArgs> RemoveAllEvent;

		/// <summary>
		/// Event is fired when the items in the selected or available list grids change in response
		/// to a user-initiated action and the list builder needs to notify its owner of the changes.
		/// </summary>
		public event EventHandler<EventArgs> UpdateObjectsEvent;

		/// <summary>
		/// Raised when the available items list needs detail about the task-session and agents dorming on the objects in the grid.
		/// </summary>
		public event EventHandler<SelectionGridAgentInfoEventArgs> RequestedInfoForAvailableListAgents;

		/// <summary>
		/// Raised when the selected items list needs detail about the task-session and agents dorming on the objects in the grid.
		/// </summary>
		public event EventHandler<SelectionGridAgentInfoEventArgs> RequestedInfoForSelectedListAgents;

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ListBuilderControl()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			this.InitializeComponent();
					
			//
			// Initialize Context-Help
			//			
			InitializeContextHelp();

            // The grids are created in InitializeComponent, so the handlers can only be attached
            // after it runs.
            RegisterGridEvents();
		}
		#endregion

		#region Clean up

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
                // This detaches the same handlers that were attached in the constructor, so the
                // grids stop calling into this control.
                UnregisterGridEvents();
				
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.pnlRemoveAll = new System.Windows.Forms.Panel();
            this.removeAllButton = new System.Windows.Forms.Button();
            this.pnlRemove = new System.Windows.Forms.Panel();
            this.removeButton = new System.Windows.Forms.Button();
            this.pnlSpacer1 = new System.Windows.Forms.Panel();
            this.pnlAddAll = new System.Windows.Forms.Panel();
            this.addAllButton = new System.Windows.Forms.Button();
            this.pnlAdd = new System.Windows.Forms.Panel();
            this.addButton = new System.Windows.Forms.Button();
            this.available = new System.Windows.Forms.ColumnHeader();
            this.selected = new System.Windows.Forms.ColumnHeader();
            this.availableLabel = new System.Windows.Forms.Label();
            this.selectedLabel = new System.Windows.Forms.Label();
            this.pnlAvailableList = new System.Windows.Forms.Panel();
            this.availableList = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
            this.pnlSelectedList = new System.Windows.Forms.Panel();
            this.selectedList = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
            this.availableReadOnlyGridComponent = new Sage.Windows.Forms.CompositeControls.SelectionGridComponent(this.components);
            this.selectedReadOnlyGridComponent = new Sage.Windows.Forms.CompositeControls.SelectionGridComponent(this.components);
            this.buttonPanel.SuspendLayout();
            this.pnlRemoveAll.SuspendLayout();
            this.pnlRemove.SuspendLayout();
            this.pnlAddAll.SuspendLayout();
            this.pnlAdd.SuspendLayout();
            this.pnlAvailableList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.availableList)).BeginInit();
            this.pnlSelectedList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedList)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.pnlRemoveAll);
            this.buttonPanel.Controls.Add(this.pnlRemove);
            this.buttonPanel.Controls.Add(this.pnlSpacer1);
            this.buttonPanel.Controls.Add(this.pnlAddAll);
            this.buttonPanel.Controls.Add(this.pnlAdd);
            this.buttonPanel.Location = new System.Drawing.Point(165, 24);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(112, 157);
            this.buttonPanel.TabIndex = 2;
            // 
            // pnlRemoveAll
            // 
            this.pnlRemoveAll.Controls.Add(this.removeAllButton);
            this.pnlRemoveAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRemoveAll.Location = new System.Drawing.Point(0, 80);
            this.pnlRemoveAll.Name = "pnlRemoveAll";
            this.pnlRemoveAll.Size = new System.Drawing.Size(112, 25);
            this.pnlRemoveAll.TabIndex = 8;
            // 
            // removeAllButton
            // 
            this.removeAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.removeAllButton.Location = new System.Drawing.Point(8, 1);
            this.removeAllButton.Name = "removeAllButton";
            this.removeAllButton.Size = new System.Drawing.Size(96, 23);
            this.removeAllButton.TabIndex = 3;
            this.removeAllButton.Text = global::Sage.Windows.Forms.CompositeControls.Properties.Resources.cmdRemoveAllButtonText;
            this.removeAllButton.Click += new System.EventHandler(this.removeAllButton_Click);
            // 
            // pnlRemove
            // 
            this.pnlRemove.Controls.Add(this.removeButton);
            this.pnlRemove.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRemove.Location = new System.Drawing.Point(0, 55);
            this.pnlRemove.Name = "pnlRemove";
            this.pnlRemove.Size = new System.Drawing.Size(112, 25);
            this.pnlRemove.TabIndex = 7;
            // 
            // removeButton
            // 
            this.removeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.removeButton.Location = new System.Drawing.Point(8, 1);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(96, 23);
            this.removeButton.TabIndex = 2;
            this.removeButton.Text = global::Sage.Windows.Forms.CompositeControls.Properties.Resources.cmdRemoveButtonText;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // pnlSpacer1
            // 
            this.pnlSpacer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSpacer1.Location = new System.Drawing.Point(0, 50);
            this.pnlSpacer1.Name = "pnlSpacer1";
            this.pnlSpacer1.Size = new System.Drawing.Size(112, 5);
            this.pnlSpacer1.TabIndex = 6;
            // 
            // pnlAddAll
            // 
            this.pnlAddAll.Controls.Add(this.addAllButton);
            this.pnlAddAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddAll.Location = new System.Drawing.Point(0, 25);
            this.pnlAddAll.Name = "pnlAddAll";
            this.pnlAddAll.Size = new System.Drawing.Size(112, 25);
            this.pnlAddAll.TabIndex = 5;
            // 
            // addAllButton
            // 
            this.addAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addAllButton.Location = new System.Drawing.Point(8, 1);
            this.addAllButton.Name = "addAllButton";
            this.addAllButton.Size = new System.Drawing.Size(96, 23);
            this.addAllButton.TabIndex = 1;
            this.addAllButton.Text = global::Sage.Windows.Forms.CompositeControls.Properties.Resources.cmdAddAllButtonText;
            this.addAllButton.Click += new System.EventHandler(this.addAllButton_Click);
            // 
            // pnlAdd
            // 
            this.pnlAdd.Controls.Add(this.addButton);
            this.pnlAdd.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdd.Location = new System.Drawing.Point(0, 0);
            this.pnlAdd.Name = "pnlAdd";
            this.pnlAdd.Size = new System.Drawing.Size(112, 25);
            this.pnlAdd.TabIndex = 4;
            // 
            // addButton
            // 
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addButton.Location = new System.Drawing.Point(8, 1);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(96, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = global::Sage.Windows.Forms.CompositeControls.Properties.Resources.cmdAddButtonText;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // available
            // 
            this.available.Width = 200;
            // 
            // selected
            // 
            this.selected.Width = 200;
            // 
            // availableLabel
            // 
            this.availableLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.availableLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.availableLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.availableLabel.Location = new System.Drawing.Point(0, 0);
            this.availableLabel.Name = "availableLabel";
            this.availableLabel.Size = new System.Drawing.Size(149, 28);
            this.availableLabel.TabIndex = 0;
            // 
            // selectedLabel
            // 
            this.selectedLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.selectedLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.selectedLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.selectedLabel.Location = new System.Drawing.Point(0, 0);
            this.selectedLabel.Name = "selectedLabel";
            this.selectedLabel.Size = new System.Drawing.Size(167, 28);
            this.selectedLabel.TabIndex = 3;
            // 
            // pnlAvailableList
            // 
            this.pnlAvailableList.Controls.Add(this.availableList);
            this.pnlAvailableList.Controls.Add(this.availableLabel);
            this.pnlAvailableList.Location = new System.Drawing.Point(4, 3);
            this.pnlAvailableList.Name = "pnlAvailableList";
            this.pnlAvailableList.Size = new System.Drawing.Size(149, 182);
            this.pnlAvailableList.TabIndex = 5;
            // 
            // availableList
            // 
            this.availableList.AllowDragSelectedCols = true;
            this.availableList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.availableList.Location = new System.Drawing.Point(0, 28);
            this.availableList.Name = "availableList";
            this.availableList.OptimizeInsertRemoveCells = true;
            this.availableList.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
            this.availableList.Size = new System.Drawing.Size(149, 154);
            this.availableList.SmartSizeBox = false;
            this.availableList.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
            this.availableList.TabIndex = 1;
            this.availableList.Text = "gridDataBoundGrid1";
            this.availableList.ThemesEnabled = true;
            this.availableList.UseListChangedEvent = true;
            // 
            // pnlSelectedList
            // 
            this.pnlSelectedList.Controls.Add(this.selectedList);
            this.pnlSelectedList.Controls.Add(this.selectedLabel);
            this.pnlSelectedList.Location = new System.Drawing.Point(287, 3);
            this.pnlSelectedList.Name = "pnlSelectedList";
            this.pnlSelectedList.Size = new System.Drawing.Size(167, 182);
            this.pnlSelectedList.TabIndex = 6;
            // 
            // selectedList
            // 
            this.selectedList.AllowDragSelectedCols = true;
            this.selectedList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedList.Location = new System.Drawing.Point(0, 28);
            this.selectedList.Name = "selectedList";
            this.selectedList.OptimizeInsertRemoveCells = true;
            this.selectedList.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
            this.selectedList.Size = new System.Drawing.Size(167, 154);
            this.selectedList.SmartSizeBox = false;
            this.selectedList.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.DoubleClick;
            this.selectedList.TabIndex = 4;
            this.selectedList.Text = "gridDataBoundGrid1";
            this.selectedList.ThemesEnabled = true;
            this.selectedList.UseListChangedEvent = true;
            // 
            // availableReadOnlyGridComponent
            // 
            this.availableReadOnlyGridComponent.GridControl = this.availableList;
            this.availableReadOnlyGridComponent.TaskSession = null;
            this.availableReadOnlyGridComponent.RequestedInformationForAgents += new System.EventHandler<Sage.Windows.Forms.CompositeControls.SelectionGridAgentInfoEventArgs>(this.availableReadOnlyGridComponent_RequestedInformationForAgents);
            // 
            // selectedReadOnlyGridComponent
            // 
            this.selectedReadOnlyGridComponent.GridControl = this.selectedList;
            this.selectedReadOnlyGridComponent.TaskSession = null;
            this.selectedReadOnlyGridComponent.RequestedInformationForAgents += new System.EventHandler<Sage.Windows.Forms.CompositeControls.SelectionGridAgentInfoEventArgs>(this.selectedReadOnlyGridComponent_RequestedInformationForAgents);
            // 
            // ListBuilderControl
            // 
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(450, 170);
            this.Controls.Add(this.pnlSelectedList);
            this.Controls.Add(this.pnlAvailableList);
            this.Controls.Add(this.buttonPanel);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ListBuilderControl";
            this.Size = new System.Drawing.Size(457, 190);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.Load += new System.EventHandler(this.ListBuilderControl_Load);
            this.buttonPanel.ResumeLayout(false);
            this.pnlRemoveAll.ResumeLayout(false);
            this.pnlRemove.ResumeLayout(false);
            this.pnlAddAll.ResumeLayout(false);
            this.pnlAdd.ResumeLayout(false);
            this.pnlAvailableList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.availableList)).EndInit();
            this.pnlSelectedList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectedList)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private void ListBuilderControl_Load(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                availableList.Focus();
                availableList.Select();
            }
        }

        private void RegisterGridEvents()
        {
            availableList.Click += AvailableGrid_Click;
            availableList.DoubleClick += AvailableGrid_DoubleClick;
            availableList.KeyDown += AvailableGrid_KeyDown;
            selectedList.Click += SelectedGrid_Click;
            selectedList.DoubleClick += SelectedGrid_DoubleClick;
            selectedList.KeyDown += SelectedGrid_KeyDown;
        }

        private void UnregisterGridEvents()
        {
            availableList.Click -= AvailableGrid_Click;
            availableList.DoubleClick -= AvailableGrid_DoubleClick;
            availableList.KeyDown -= AvailableGrid_KeyDown;
            selectedList.Click -= SelectedGrid_Click;
            selectedList.DoubleClick -= SelectedGrid_DoubleClick;
            selectedList.KeyDown -= SelectedGrid_KeyDown;
        }

        private void SelectedGrid_DoubleClick(object sender, System.EventArgs e)
        {			
            // Double-click goes through the Remove click handler, so the RemoveEvent veto and the
            // change notification still apply.
            removeButton_Click(sender, e);
        }

        private void SelectedGrid_Click(object sender, System.EventArgs e)
        {
            UpdateUI();
        }

        private void SelectedGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like the Remove button. Other keys are left to the grid.
            if (e.KeyCode.Equals(Keys.Return))
                removeButton_Click(sender, e);
        }

        private void AvailableGrid_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click goes through the Add click handler, so the AddEvent veto and the cap
            // still apply.
            addButton_Click(sender, e);
        }

        private void AvailableGrid_Click(object sender, System.EventArgs e)
        {
            UpdateUI();
        }

        private void AvailableGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like the Add button. Other keys are left to the grid.
            if (e.KeyCode.Equals(Keys.Return))
                addButton_Click(sender, e);
        }

        private void availableReadOnlyGridComponent_RequestedInformationForAgents(object sender, SelectionGridAgentInfoEventArgs e)
        {
            // The bucket name is set before the host handler runs, so the host may replace it. The
            // row selection mode is set after the handler, so it is always Multiple whatever the
            // host does.
            e.BucketName = "AvailableList_ListBuilder";

            if (RequestedInfoForAvailableListAgents != null)
                RequestedInfoForAvailableListAgents(sender, e);

            e.RowSelectionMode = RowSelectionModes.Multiple;
        }

        private void selectedReadOnlyGridComponent_RequestedInformationForAgents(object sender, SelectionGridAgentInfoEventArgs e)
        {
            e.BucketName = "SelectedList_ListBuilder";

            if (RequestedInfoForSelectedListAgents != null)
                RequestedInfoForSelectedListAgents(sender, e);

            e.RowSelectionMode = RowSelectionModes.Multiple;
        }

		/// <summary>
		/// Update the UI of the control. This enables/disables buttons according to which lists are populated.
		/// </summary>
		public void UpdateUI()
		{
			// Nothing is refreshed or enabled until SetListItems has supplied both lists. A Load
			// before that leaves the buttons in their designer state.
			if (_lstAvailableItemsList == null || _lstSelectedItemsList == null)
				return;
			
			selectedList.Refresh();
			availableList.Refresh();

			// Available list must have items to do anything.
			if (_lstAvailableItemsList.Count == 0)
			{
				addButton.Enabled = false;
				addAllButton.Enabled = false;
			}
			else
			{
				// Do not allow the add button if no rows or columns are selected in the available list.
				if (availableList.Selections.Count == 0)
				{
					addButton.Enabled = false;
				}
				else
				{	// Make sure the focus is on the available list.
					// Add is enabled only while the available grid has focus and a selection.
					addButton.Enabled = availableList.Focused;
				}
				addAllButton.Enabled = true;
			}

			// The selected list must have items for remove functions to be available.
			if (_lstSelectedItemsList != null && _lstSelectedItemsList.Count == 0)
			{
				removeButton.Enabled = false;
				removeAllButton.Enabled = false;
			}
			else
			{
				// Do not allow the remove button if no rows or columns are selected in the selected list.
				if (selectedList.Selections.Count == 0)
				{
					removeButton.Enabled = false;
				}
				else
				{	// Make sure the focus is not on the available list.
					// Remove is enabled only while the available grid does not have focus.
					removeButton.Enabled = !availableList.Focused;
				}

				removeAllButton.Enabled = true;
			}

			// If there is a list limit on the selectable items filter the combination of available and selected lists
			// to ensure the addand add all butons never go above the limit. However do not change the state of the remove buttons because
			// it should always be possible to unselect an item from the list.
			if (MaxSelectedItems > 0)
			{
				// Do not add to all.
				if (_lstSelectedItemsList.Count + _lstAvailableItemsList.Count > MaxSelectedItems)
						addAllButton.Enabled = false;

				// Do not add more.
				if (_lstSelectedItemsList.Count >= MaxSelectedItems)
					addButton.Enabled = false;
			}

			// Tell the parent all the user controls on their tab might have 
			// changed state, update UI accordingly (i.e save button may need to be 
			// enabled)
			if (Parent != null)
				Parent.Invalidate();
		}

		/// <summary>
		/// Allow the user to set components fileds for the available and selected lists prior to calling this method.
		/// This allows the user to define non-string columns in the available and selected related fields.
		/// </summary>
		/// <param name="lstSelectedItems"></param>
		/// <param name="lstAvailableItems"></param>
		public void SetListItems(IList lstSelectedItems, IList lstAvailableItems)
		{
			// Both lists are required to be non-null. They are bound to the grids directly, and
			// later moves change the caller's own list objects.
			ArgumentValidator.ValidateNonNullReference(lstSelectedItems, "lstSelectedItems", "ListBuilderControl.SetListItems");
			ArgumentValidator.ValidateNonNullReference(lstAvailableItems, "lstAvailableItems", "ListBuilderControl.SetListItems");

			// Detail components for the grids - just to be safe reset their properties in the calling method rather then confining to one location in this method.

			// Set our collection for the selected list grid.
			selectedList.DataSource = _lstSelectedItemsList = lstSelectedItems;
			// Each call gives the grid component a new TaskSession, so calling SetListItems again
			// replaces the earlier session.
			selectedReadOnlyGridComponent.Activate(new TaskSession());
			
			// Set this collection for the available list grid.
			availableList.DataSource = _lstAvailableItemsList = lstAvailableItems;
			availableReadOnlyGridComponent.Activate(new TaskSession());

			// Initialize the grids.
			InitializeGridUI();

			// Make sure the selected items exist in the
			// available items list.
			foreach (object _oItem in new ArrayList(_lstSelectedItemsList))
			{
				// The loop walks a copy of the selected list because it removes items from that
				// list as it goes. Enumerating an ArrayList while removing from it throws
				// InvalidOperationException. Items missing from the available list are dropped, so
				// the selected list ends as a subset of it.
				if (!_lstAvailableItemsList.Contains(_oItem))
					_lstSelectedItemsList.Remove(_oItem);
			}

			// Remove items from available list that are in
			// the selected items list
			ReShuffleItems(_lstAvailableItemsList, _lstSelectedItemsList);
			
			UpdateUI();
		}

		public void GetUserSelectedList(IList lstSelectedList)
		{
			// The control's own selected list already holds the selection, and emptying it would
			// lose it.
			if (null == lstSelectedList || lstSelectedList == _lstSelectedItemsList)
				return;
			// The caller's list is emptied first, so afterwards it holds exactly the current
			// selection.
			lstSelectedList.Clear();
			foreach (object item in _lstSelectedItemsList)
			{
				lstSelectedList.Add(item);
			}
		}

		public bool SelectedListHasItems()
		{
			// This requires SetListItems to have been called first, because the selected list is
			// null until then.
			return _lstSelectedItemsList.Count > 0;
		}

        #region Event handling

		private void addButton_Click(object sender, System.EventArgs e)
		{
			addButton.Cursor = Cursors.WaitCursor;

			// Handle business rule permission prior to executing this method
			if (!OnAdd())
			{
				addButton.Cursor = Cursors.Default;
				return;
			}

			// The change event is raised after any Add that was not vetoed, even when no rows were
			// selected and nothing moved.
			AddRemoveItemsHelper(availableList, _lstAvailableItemsList, _lstSelectedItemsList, true);

			// Raise the dirty the screen - notify that a change has been made that will potentially impact 
			// the record being displayed on the hosting window.
			if (UpdateObjectsEvent != null)
			{
				UpdateObjectsEvent(this, new EventArgs());
			}

			UpdateUI();
			addButton.Cursor = Cursors.Default;
		}

		private void addAllButton_Click(object sender, System.EventArgs e)
		{
			addButton.Cursor = Cursors.WaitCursor;

			// Handle business rule permission prior to executing this method
			if (!OnAddAll())
			{
				addButton.Cursor = Cursors.Default;
				return;
			}


			// Copy ALL of the available items to the selected list.
			foreach (object _oItem in _lstAvailableItemsList)
			{
				// Every item is copied before the available list is cleared. Clearing inside the
				// loop would change the collection while it is being enumerated.
				_lstSelectedItemsList.Add(_oItem);
			}
            _lstAvailableItemsList.Clear();
			
			// Raise the dirty the screen - notify that a change has been made that will potentially impact 
			// the record being displayed on the hosting window.
			if (UpdateObjectsEvent != null)
			{
				// Raise the dirty the screen event.
				UpdateObjectsEvent(this, new EventArgs());
			}

			UpdateUI();
			addButton.Cursor = Cursors.Default;
		}

		private void removeButton_Click(object sender, System.EventArgs e)
		{
			removeButton.Cursor = Cursors.WaitCursor;

			// Handle business rule permission prior to executing this method
			if (!OnRemove())
			{
				removeButton.Cursor = Cursors.Default;
				return;
			}

			AddRemoveItemsHelper(selectedList, _lstSelectedItemsList, _lstAvailableItemsList, false);

			// Raise the dirty the screen - notify that a change has been made that will potentially impact 
			// the record being displayed on the hosting window.
			if (UpdateObjectsEvent != null)
			{
				UpdateObjectsEvent(this, new EventArgs());
			}

			// Focus goes back to the selected grid before UpdateUI, so the Remove button state is
			// worked out with the available grid unfocused.
			selectedList.Focus();
			UpdateUI();
			removeButton.Cursor = Cursors.Default;
		}

		private void removeAllButton_Click(object sender, System.EventArgs e)
		{
			removeButton.Cursor = Cursors.WaitCursor;

			// Handle business rule permission prior to executing this method
			if (!OnRemoveAll())
			{
				removeButton.Cursor = Cursors.Default;
				return;
			}

			// Copy all of the Selected items to the available list.
			foreach (object _oItem in _lstSelectedItemsList)
			{
				// The same order applies here: copy everything first, then clear the selected
				// list.
				_lstAvailableItemsList.Add(_oItem);
			}
			_lstSelectedItemsList.Clear();

			// Raise the dirty the screen - notify that a change has been made that will potentially impact 
			// the record being displayed on the hosting window.
			if (UpdateObjectsEvent != null)
			{
				UpdateObjectsEvent(this, new EventArgs());
			}

			UpdateUI();
			removeButton.Cursor = Cursors.Default;
		}
		#endregion


		/// <summary>
		/// This methods layout the buttons between the two lists in a vertical column along the 
		/// veritcal middle of the user controls.
		/// </summary>
		/// <param name="levent"></param>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			// Calculate the width of available and selected panels to occupy
			// 50% of the user control subtracting room for the button panel.
			int nWidth = Width;
			// The two list panels share the width left after the button panel and a 16-pixel
			// margin. For example, with a width of 457 and a button panel of 112, each panel gets
			// (457 - 112 - 16) / 2 = 164.
			nWidth = nWidth - buttonPanel.Width - 16;
			nWidth /= 2;

			// Set width of the panels containing
			// the grids
			pnlAvailableList.Width = nWidth;
			pnlSelectedList.Width = nWidth;

			// Set the position of the button panel
			buttonPanel.Left = pnlAvailableList.Left + nWidth;
			// The selected panel starts at the right edge of the button panel, which itself starts
			// where the available panel ends.
			pnlSelectedList.Left = buttonPanel.Right; 

			// Determine how tall any labels in the two
			// panels need to be to accomodate 
			// the text
			int nHeight = CalculateHeight(availableLabel);
			int nHeight2 = CalculateHeight(selectedLabel);

			// Pick the taller label
			int nNewHeight = nHeight > nHeight2 ? nHeight : nHeight2;

			// Size the two labels appropriately
			availableLabel.Height = selectedLabel.Height = nNewHeight;

			// Move the button panel to the appropriate location
			buttonPanel.Top = availableList.Top;

			// Position the panels containing the labels and grids
			pnlAvailableList.Height = Height - pnlAvailableList.Top;
			// Each panel stretches from its current top down to the bottom of the control.
			pnlSelectedList.Height = Height - pnlSelectedList.Top;
			buttonPanel.Height = Height - buttonPanel.Top;
		}

		/// <summary>
		/// Sets the label for the available option list
		/// </summary>
		public string AvailableListLabel
		{
			get
			{ return availableLabel.Text; }
			set
			{
				ArgumentValidator.ValidateNonNullReference(value, "value", "ListBuilderControl.set_AvailableListLabel");
				availableLabel.Text = value;
			}
		}

		/// <summary>
		/// Sets the label for the selected options list. 
		/// </summary>
		public string SelectedListLabel
		{
			get
			{ return selectedLabel.Text; }
			set
			{
				ArgumentValidator.ValidateNonNullReference(value, "value", "ListBuilderControl.set_SelectedListLabel");
				selectedLabel.Text = value;
			}
		}

		/// <summary>
		/// Sets context help for the selected list
		/// </summary>
		public string SelectedListContextHelp
		{
			set
			{
				ArgumentValidator.ValidateNonNullReference(value, "value", "ListBuilderControl.set_SelectedListContextHelp");

				// The file is set to null, so the page given here is looked up in the provider's
				// form help file.
				_helpProvider.SetHelpFile(selectedList, null);
				_helpProvider.SetHelpPage(selectedList, value);

				_helpProvider.SetHelpFile(selectedLabel, null);
				_helpProvider.SetHelpPage(selectedLabel, value);
			}
		}

		/// <summary>
		/// Sets context help for the available list
		/// </summary>
		public string AvailableListContextHelp
		{
			set
			{
				ArgumentValidator.ValidateNonNullReference(value, "value", "ListBuilderControl.set_AvailableListContextHelp");

				_helpProvider.SetHelpFile(availableList, null);
				_helpProvider.SetHelpPage(availableList, value);
			
				_helpProvider.SetHelpFile(availableLabel, null);
				_helpProvider.SetHelpPage(availableLabel, value);
			}
		}

		/// <summary>
		/// Provides read-only access to the available list grid.
		/// </summary>
		public GridDataBoundGrid AvailableList
		{
			get { return availableList; }
		}

		/// <summary>
		/// Provides read-only access to the selected list grid.
		/// </summary>
		public GridDataBoundGrid SelectedList
		{
			get { return selectedList; }
		}		


		/// <summary>
		/// Read/write the maximum number of items that can be on the selected list.
		/// </summary>
		public int MaxSelectedItems
		{
			get { return _nMaximumSelectedItems; }
			// Negative values are ignored and the old limit is kept. Zero means no limit, because
			// the cap checks only apply when the value is above zero.
			set 
			{
				// Prevent negative lengths
				if (value >= 0)
					_nMaximumSelectedItems = value; 
			}
		}

		/// <summary>
		/// To add Context help to this control set this property with the correct
		/// Context Help help file.
		/// </summary>
		public string HelpFileName
		{
			get { return _sHelpFileName;}
			set { _sHelpFileName = _helpProvider.FormHelpFile = value; }
		}

		/// <summary>
		/// Allows the client to display or hide buttons that work on the entire list.
		/// </summary>
		public bool ShowAddAll
		{
			get { return pnlAddAll.Visible; }
			set { pnlAddAll.Visible = value; }
		}

		public bool ShowRemoveAll
		{
			get { return pnlRemoveAll.Visible; }
			set { pnlRemoveAll.Visible = value; }
		}


		/// <summary>
		/// Raises the event to handle business rules when the Add All button is clicked.
		/// Subscribe to the AddAllEvent and return false to cancel
		/// this button click.
		/// </summary>
		/// <returns>Returns false if the button click is canceled.</returns>
		private bool OnAddAll()
		{
			bool result = true;

			if (AddAllEvent != null)
			{
				AddRemoveControlEventArgs args = new AddRemoveControlEventArgs(false); //Return: Event Handler
				AddAllEvent(this, args);
				// Any handler can veto the move by setting Cancel on the shared args object.
				result = ! args.Cancel;
			}
			return result;
		}

		/// <summary>
		/// Raises the event to handle business rules when the Add button is clicked.
		/// Subscribe to the AddEvent and set the return value to false to cancel this 
		/// button click.
		/// </summary>
		/// <returns>Returns false if the button click is canceled.</returns>
		private bool OnAdd()
		{
			bool result = true;

			if (AddEvent != null)
			{
				AddRemoveControlEventArgs args = new AddRemoveControlEventArgs(false); //Return: Event Handler
				AddEvent(this, args);
				result = ! args.Cancel;
			}
			return result;
		}


		/// <summary>
		/// Raises the event to handle business rules when the "Remove All" button is clicked.
		/// Subscribe to the RemoveAllEvent and set the return to false to cancel the remove
		/// all button click.
		/// </summary>
		/// <returns>Returns false if the button click is canceled.</returns>
		private bool OnRemoveAll()
		{
			bool result = true;

			if (RemoveAllEvent != null)
			{
				AddRemoveControlEventArgs args = new AddRemoveControlEventArgs(false); //Return: Event Handler
				RemoveAllEvent(this, args);
				result = ! args.Cancel;
			}
			return result;
		}
		

		/// <summary>
		/// Raises the event to handle business rules when the "Remove" button is clicked.
		/// Subscribe to the RemoveEvent and set the return value to false to cancel the
		/// remove button click.
		/// </summary>
		/// <returns>Returns false if the button click is canceled.</returns>
		private bool OnRemove()
		{
			bool result = true;

			if (RemoveEvent != null)
			{
				AddRemoveControlEventArgs args = new AddRemoveControlEventArgs(false); //Return: Event Handler
				RemoveEvent(this, args);
				result = ! args.Cancel;
			}
			return result;
		}


		/// <summary>
		/// Removes items that appear in both lists from the source list.
		/// When moving items around from one list to another duplicates
		/// are likely to develop left over from the last selection of items
		/// in a list or through moving items back from the the selected to the
		/// available list or vice versa.
		/// </summary>
		/// <param name="sourceList">Source list to remove items from.</param>
		/// <param name="targetList">Target list to check for duplicate entries.</param>
		private void ReShuffleItems(IList sourceList, IList targetList)
		{
			// Check for duplicate items in the source
			// list and remove those items.
			foreach (object lstItem in targetList)
			{
				// This walks the target list and removes from the source list, so the two must be
				// different list objects. IList.Remove takes out only the first matching entry, so
				// a duplicate already in the source survives one pass.
				if (sourceList.Contains(lstItem))
				{
					sourceList.Remove(lstItem);
				}
			}
		}


		/// <summary>
		/// Private method to split up the add/remove of items from one list to the next
		/// since the methods were so close in similarity.
		/// </summary>
		/// <param name="grid">Primary grid</param>
		/// <param name="sourceList">List to remove items from.</param>
		/// <param name="targetList">List to add items to.</param>
		/// <param name="bMaxItemsLimit">Set to true to check if we are at the max items in the selected list.</param>
		private void AddRemoveItemsHelper(GridDataBoundGrid grid, IList sourceList, IList targetList, bool bMaxItemsLimit)
		{
			bool bLimitReached = false;
			CurrencyManager itemManager = (CurrencyManager)((Control)grid).BindingContext[grid.DataSource, grid.DataMember];
			
			foreach (GridRangeInfo ri in grid.Model.SelectedRanges)
			{
				for (int iRow = ri.Top; iRow <= ri.Bottom; iRow++)
				{
					// Only add if we aren't at our maximum
					if (bMaxItemsLimit && MaxSelectedItems > 0 && targetList.Count >= MaxSelectedItems)
					{
						bLimitReached = true;
						break;
					}

					// Grid row indexes count the header rows, so each row is mapped to a binding
					// position before the bound list is indexed.
					object _item = itemManager.List[grid.Binder.RowIndexToPosition(iRow)];
					targetList.Add(_item);
				} // end for

				if (bLimitReached)
					break;
			} // end foreach

			// The selected ranges are row indexes into the source grid. They are cleared before
			// the moved items leave the source list, because those indexes stop matching the rows
			// once the list shrinks.
			grid.Model.SelectedRanges.Clear();

			// Remove any items that appear in the source list
			// and are also added to the target list
			ReShuffleItems(sourceList, targetList);

			grid.Focus();
			// After a move, the grid scrolls back to its first data row.
			grid.SetTopRow(1);
		}

		/// <summary>
		/// Private helper method to Calculate Label heights
		/// </summary>
		/// <param name="lblText"></param>
		/// <returns></returns>
		private int CalculateHeight(Label lblText)
		{
			int height = 0;
			// The Graphics object is created just for this measurement and is disposed right away.
			using (Graphics graphics = lblText.CreateGraphics())
			{
				// Passing the label width makes MeasureString wrap the text. The fractional height
				// is rounded up so the last line is not clipped.
				height = Convert.ToInt32(Math.Ceiling(graphics.MeasureString(lblText.Text, lblText.Font, lblText.Width).Height));
			}
			return height;
		}

		private void InitializeGridUI()
		{
            selectedList.Properties.RowHeaders = false;
            availableList.Properties.RowHeaders = false;

			// If the grid has only 1 col (which is a string value) it can be hidden without losing any value.
			// When there is more than one col the col header cannot be hidden because the view of the
			// current items found in the grid may change and we don't want to lose that meaning by hiding the header.
            if (availableList.Model.ColCount <= 1)
            {
                // Only the available grid's column count is checked, but both grids lose their
                // headers. This assumes both lists expose the same columns.
                availableList.Properties.ColHeaders = false;
                selectedList.Properties.ColHeaders = false;
            }
		}



		/// <summary>
		/// This runs from the constructor, so it reads ParentForm as it is at construction time.
		/// HelpFileName hands its file on to the help provider whenever it is set.
		/// </summary>
		private void InitializeContextHelp()
		{
			// Use the tsHelpProvider component to manage the Context Help
			_helpProvider = new UI.Help.HelpProvider();

			// Each Wizard Page can have its own help file so a separate is
			// necessary for each using the wizard. 
			_helpProvider.FormHelpFile =  HelpFileName;

			// Set the parent so the Context Help will bubble up through
			// the user controls to the form.
			_helpProvider.Parent = this.ParentForm;

			// When the Context Help icon is clicked on the form use the file
			// extablished in HelpFileName. 
			_helpProvider.SetHelpFile(this, null);
			// An empty page with no file makes the control itself use the form-level help file.
			_helpProvider.SetHelpPage(this, "");

			// Clicking on specific controls will get a seperate help file
			_helpProvider.SetHelpFile(addAllButton, null);
			_helpProvider.SetHelpPage(addAllButton, "Common_AddAllButton.htm");

			_helpProvider.SetHelpFile(addButton, null);
			_helpProvider.SetHelpPage(addButton, "Common_AddButton.htm");

			_helpProvider.SetHelpFile(removeAllButton, null);
			_helpProvider.SetHelpPage(removeAllButton, "Common_RemoveAllButton.htm");

			_helpProvider.SetHelpFile(removeButton, null);
			_helpProvider.SetHelpPage(removeButton, "Common_RemoveButton.htm");

		}
	}
}
