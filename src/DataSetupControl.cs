using Sage.AOF;
using Sage.Diagnostics;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sage.Windows.Forms.CompositeControls
{
    #region Class DataSetupControl

    /// <summary>
    /// Presents a list control and a controller for creation/deletion/copy and an editing form
    /// </summary>
    public class DataSetupControl : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSetupControl"/> class.
        /// </summary>
        public DataSetupControl()
        {
            InitializeComponent();

            // With CausesValidation set, clicking a toolstrip makes the focused editor validate
            // before the button's handler runs.
            detailsToolStrip.CausesValidation = true;
            listToolStrip.CausesValidation = true;
            this.addToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

            //Just changing image to NewDocumentHS Image from NewDocument-image as the image was getting clipped.
            Image addToolImage = Sage.Windows.Forms.Controls.ResourceHelpers.LoadImageFromResource(System.Reflection.Assembly.GetExecutingAssembly(),
                                                                                               "Sage.Windows.Forms.CompositeControls.Images.NewDocumentHS.png");
            this.addToolStripButton.Image = addToolImage;

            this.copyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            Image copyToolImage = Sage.Windows.Forms.Controls.ResourceHelpers.LoadImageFromResource(System.Reflection.Assembly.GetExecutingAssembly(),
                                                                                               "Sage.Windows.Forms.CompositeControls.Images.CopyHS.png");
            this.copyToolStripButton.Image = copyToolImage;
            
            this.deleteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            Image deleteToolImage = Sage.Windows.Forms.Controls.ResourceHelpers.LoadImageFromResource(System.Reflection.Assembly.GetExecutingAssembly(),
                                                                                               "Sage.Windows.Forms.CompositeControls.Images.DeleteHS.png");
            this.deleteToolStripButton.Image = deleteToolImage;

            this.saveToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            Image saveToolImage = Sage.Windows.Forms.Controls.ResourceHelpers.LoadImageFromResource(System.Reflection.Assembly.GetExecutingAssembly(),
                                                                                               "Sage.Windows.Forms.CompositeControls.Images.SaveHS.png");
            this.saveToolStripButton.Image = saveToolImage; 

            this.cancelToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            Image cancelToolImage = Sage.Windows.Forms.Controls.ResourceHelpers.LoadImageFromResource(System.Reflection.Assembly.GetExecutingAssembly(),
                                                                                                "Sage.Windows.Forms.CompositeControls.Images.cancel_changes.ico");
            this.cancelToolStripButton.Image = cancelToolImage;            
        }

        #endregion

        #region Public methods


        /// <summary>
        /// Called by the form after it creates the control in order to initialize it.
        /// </summary>
        /// <param name="name">Capitalized, singular name of the item being editted by the control. For example, AccessLevel.</param>
        /// <param name="list">IDataList list component.</param>
        /// <param name="details">IDetails detail component.</param>
        /// <param name="dataManager">Object that knows how to create/delete/copy and provide a datarow, and update the db.</param>
        public void Initialize(string name, Control list, Control details, IDataManager dataManager)
        {
            ArgumentValidator.ValidateNonEmptyString(name, "name", this.GetType().ToString());
            ArgumentValidator.ValidateNonNullReference(list, "list", this.GetType().ToString());
            ArgumentValidator.ValidateNonNullReference(details, "details", this.GetType().ToString());
            ArgumentValidator.ValidateNonNullReference(dataManager, "dataManager", this.GetType().ToString());

            // Initialize the member fields based on the parameters.
            InitializeMemberFields(name, list, details, dataManager);

            this._hasDataChanged = false;

            // Headers set through ListHeader or DetailHeader before Initialize are kept. Only
            // empty headers get the defaults built from name.
            if (String.IsNullOrEmpty(this.listHeaderLabel.Text))
            {
                this.listHeaderLabel.Text = Sage.Formatting.StringFormatHelper.Pluralize(name);
            }

            if (String.IsNullOrEmpty(this.detailHeaderLabel.Text))
            {
                this.detailHeaderLabel.Text = String.Format(CultureInfo.CurrentCulture,
                                                            Strings.DataSetupControl_DetailsHeading,
                                                            name);
            }

            // Add the list control to the listPanel.
            list.Dock = DockStyle.Fill;
            this.listPanel.Controls.Add(list);

            // Add the details control to the detailsPanel.
            details.Dock = DockStyle.Fill;
            this.detailPanel.Controls.Add(details);

            // The hint is shown only when adding is allowed, since it tells the user to add an
            // item.
            if (this._list.RowCount() == 0 && this.DisplayAddButton)
            {
                ShowGettingStartedHelp();
            }
        }

        /// <summary>
        /// Selects the row in the list and displays it in the details control.
        /// </summary>
        /// <param name="row">The DataRow to display.</param>
        public void SelectRow(DataRow row)
        {
            // A null row throws before anything changes. The list is selected before the details
            // show the row.
            ArgumentValidator.ValidateNonNullReference(row, "row", this.GetType().ToString());

            this._list.SelectRow(row);
            this._details.DisplayRow(row);
        }

        /// <summary>
        /// Adds a new row to the IDataList.
        /// </summary>
        public void AddNewRow()
        {
            this._addRow.AddNewRow();

            // RefreshList can move the selection, which raises SelectionChanging and so
            // PromptForSave. Prompting is switched off around the refresh so the user is not
            // asked about the row the control itself just created.
            this._promptForSave = false;
            // An editable list is refreshed from the data manager's view so the new row appears
            // and can be selected. ReInitializeToolStrips then sets the buttons from the new
            // row count.
            if (this._editableList != null)
            {
                this._editableList.RefreshList(this._dataManager.ListDataView, this._dataManager.LastDataChange);
            }
            this._promptForSave = true;
            ReInitializeToolStrips();
            (this._details as Control).Focus();
        }

        /// <summary>
        /// Determines if the user wants to save after closing.
        /// </summary>
        /// <param name="e">FormClosingEventArgs.</param>
        public void Closing(FormClosingEventArgs e)
        {
            // With closing true, answering No leaves the row as it is and does not cancel the
            // close. Only Cancel or a failed save keeps the form open.
            e.Cancel = PromptForSave(true);
        }

        /// <summary>
        /// Provides the ability to save the changes from an external source like File > Save All menu item.
        /// </summary>
        /// <returns>Returns true if the save completed successfully.</returns>
        public bool AcceptChanges()
        {
            // Used from outside the control, so the form-level Validate done by the Save button is
            // not run here. _editableDetails must be non-null.
            bool isSaved = this.SaveChanges();

            if (isSaved)
            {
                this._hasDataChanged = false;
                if (this._editableList != null)
                {
                    // Same suppression as after a toolbar save, so the refresh does not raise a
                    // save prompt for the row that was just saved.
                    this._promptForSave = false;
                    this._editableList.RefreshList(this._dataManager.ListDataView, this._dataManager.LastDataChange);
                    this._promptForSave = true;
                }
            }

            return isSaved;
        }

        /// <summary>
        /// Add a new button to the List toolstrip.
        /// </summary>
        /// <param name="text">The display text of the button.</param>
        /// <param name="button_Click">The handler for the button's Click event.</param>
        public void AddButtonToListToolStrip(string text, EventHandler button_Click)
        {
            ToolStripButton button = CreateButton(text, button_Click);
            this.listToolStrip.Items.Add(button);
            // This flag keeps the list toolstrip visible even when add, copy and delete are all
            // hidden.
            this._buttonAddedToListToolStrip = true;
        }

        /// <summary>
        /// Add a new button to the Detail toolstrip.
        /// </summary>
        /// <param name="text">The display text of the button.</param>
        /// <param name="button_Click">The handler for the button's Click event.</param>
        public void AddButtonToDetailToolStrip(string text, EventHandler button_Click)
        {
            ToolStripButton button = CreateButton(text, button_Click);
            this.detailsToolStrip.Items.Add(button);
            // This flag keeps the details toolstrip visible even when Save and Cancel are hidden.
            this._buttonAddedToDetailToolStrip = true;
        }

        /// <summary>
        /// Defines whether to display or hide the List panel.
        /// </summary>
        [Browsable(true)]
        public bool HideList
        {
            get { return this.splitContainer.Panel1Collapsed; }
            set
            {
                // Collapsing the list also hides the details header and removes the border and
                // padding, so the details fill the whole control.
                this.splitContainer.Panel1Collapsed = value;
                this.detailsHeaderPanel.Visible = !value;
                if (value)
                {
                    this.splitContainer.BorderStyle = BorderStyle.None;
                    this.detailPanel.Padding = new Padding(0);
                    
                }
                else
                {
                    this.splitContainer.BorderStyle = BorderStyle.FixedSingle;
                    this.detailPanel.Padding = new Padding(6);
                    
                }
            }
        }

        /// <summary>
        /// Defines whether to display or hide the Add button.
        /// </summary>
        [Browsable(true)]
        public bool DisplayAddButton
        {
            get { return this._displayAddButton; }
            set
            {
                // The requested value is kept in a field because a ToolStripItem reports Visible
                // as false while its strip is not displayed. Initialize and DeleteRow need the
                // requested value.
                this._displayAddButton = value;
                this.addToolStripButton.Visible = value;
            }
        }

        /// <summary>
        /// Defines whether to display or hide the Copy button.
        /// </summary>
        [Browsable(true)]
        public bool DisplayCopyButton
        {
            get { return this.copyToolStripButton.Visible; }
            set { this.copyToolStripButton.Visible = value; }
        }

        /// <summary>
        /// Defines whether to display or hide the Delete button.
        /// </summary>
        [Browsable(true)]
        public bool DisplayDeleteButton
        {
            get { return this.deleteToolStripButton.Visible; }
            set { this.deleteToolStripButton.Visible = value; }
        }

        /// <summary>
        /// Defines whether to display or hide the Save button.
        /// </summary>
        [Browsable(true)]
        public bool DisplaySaveButton
        {
            get { return this.saveToolStripButton.Visible; }
            set { this.saveToolStripButton.Visible = value; }
        }

        /// <summary>
        /// Defines whether to display or hide the Cancel button.
        /// </summary>
        [Browsable(true)]
        public bool DisplayCancelButton
        {
            get { return this.cancelToolStripButton.Visible; }
            set { this.cancelToolStripButton.Visible = value; }
        }

        /// <summary>
        /// Overrides the default header display for the list control.
        /// </summary>
        [Browsable(true)]
        public string ListHeader
        {
            get { return this.listHeaderLabel.Text; }
            set { this.listHeaderLabel.Text = value; }
        }

        /// <summary>
        /// Overrides the default header display for the details control.
        /// </summary>
        [Browsable(true)]
        public string DetailHeader
        {
            get { return this.detailHeaderLabel.Text; }
            set { this.detailHeaderLabel.Text = value; }
        }

        /// <summary>
        /// Overrides the default display for the list control width
        /// </summary>
        [Browsable(true)]
        public int DefaultListWidth
        {
            get { return this.splitContainer.SplitterDistance; }
            // SplitContainer rejects a distance outside the range its panel minimum sizes allow.
            set { this.splitContainer.SplitterDistance = value; }
        }

        #endregion

        #region Protected methods
        protected override void WndProc(ref Message m)
        {
            // This message is posted by PromptForSave, so the list refresh runs only after the
            // selection change or close that raised the prompt has finished. A refresh inside that
            // handler would disturb the selection that is still being changed.
            if (m.Msg == RefreshListWindowMessage)
            {
                // NoChange is passed because the saved or deleted row has already been handled.
                // The refresh only has to rebuild the list from the current view.
                DataChange change = new DataChange(DataChange.ChangeType.NoChange, null);
                this._editableList.RefreshList(this._dataManager.ListDataView, change);
            }
            base.WndProc(ref m);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// The block that touches the list and details is skipped only when both conditions hold:
        /// no entry assembly, and a process named devenv. The toolstrip visibility is set in every
        /// case.
        /// </summary>
        private void DataSetupControl_Load(object sender, System.EventArgs e)
        {
            try
            {
                //condition below is to make sure it's not the design time.
                if (Assembly.GetEntryAssembly() != null || Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    DataRow row = _list.SelectedRow;

                    if (row != null)
                    {
                        _details.DisplayRow(row);
                    }
                    else
                    {
                        _details.DisplayBlank();
                    }
                }
                this.DisplayListToolStrip();
                this.DisplayDetailsToolStrip();

                //condition below is to make sure it's not the design time.
                if (Assembly.GetEntryAssembly() != null || Process.GetCurrentProcess().ProcessName != "devenv")
                {
                    this.ReInitializeToolStrips();
                }
            }
            catch (System.Exception ex)
            {
                string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                string message = string.Format(
                    CultureInfo.CurrentCulture,
                    Strings.DataSetupControl_LoadException,
                    title);
                ErrorTrace.WriteLine(this, Strings.DataSetupControl_TraceFormat, message, ex.Message);

                // Need to let the exception go all the way up to TaskGateway.Execute,
                // or else the form won't be able to remove itself from the stack,
                // and will mess up all future goes.
                throw;
            }
        }
        
        /// <summary>
        /// Editing is possible only through IEditableDetails, so without it there is nothing to
        /// save and the selection may always change.
        /// </summary>
        private void list_SelectionChanging(object sender, CancelEventArgs e)
        {
            try
            {
                if (this._editableDetails != null) 
                {
                    e.Cancel = PromptForSave(false);
                }
            }
            catch (System.Exception ex)
            {
                string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                // HandleException passes all exceptions it doesn't know about to aofExceptionHandler, which will
                // throw them back up here.
                if (!ReportErrorExceptionHandler.HandleException(
                    ex, 
                    Constants.DataAccessExceptionHandler, 
                    title, 
                    TaskMessageBox.ReportError))
                {
                    ErrorTrace.WriteLine(this, Strings.DataSetupControl_TraceFormat, Strings.DataSetupControl_ChangingSelectionException, ex.Message);

                    // Need to let the exception go all the way up to TaskGateway.Execute,
                    // or else the form won't be able to remove itself from the stack,
                    // and will mess up all future goes.
                    throw;
                }
                // The error has already been reported to the user, so the selection change is
                // blocked and the current row stays in view.
                e.Cancel = true;
                
            }
        }
             
        private void list_SelectionChanged(object sender, SelectionEventArgs e)
        {
            try
            {
                if (this._displayRow)
                {
                    if (e.Row != null)
                    {
                        this._details.DisplayRow(e.Row);
                    }
                    else
                    {
                        this._details.DisplayBlank();
                    }

                    // A never-saved row keeps Save and Cancel enabled so it can still be saved or
                    // discarded. Any saved row starts out clean.
                    if (e.Row != null
                        && !IsRowNew(e.Row))
                    {
                        this._hasDataChanged = false;
                        this.saveToolStripButton.Enabled = false;
                        this.cancelToolStripButton.Enabled = false;
                        this.copyToolStripButton.Enabled = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                // HandleException passes all exceptions it doesn't know about to aofExceptionHandler, which will
                // throw them back up here.
                if (!ReportErrorExceptionHandler.HandleException(
                    ex, 
                    Constants.DataAccessExceptionHandler, 
                    title, 
                    TaskMessageBox.ReportError))
                {
                    ErrorTrace.WriteLine(this, Strings.DataSetupControl_TraceFormat, Strings.DataSetupControl_SelectionChangedException, ex.Message);

                    // Need to let the exception go all the way up to TaskGateway.Execute,
                    // or else the form won't be able to remove itself from the stack,
                    // and will mess up all future goes.
                    throw;
                }
            }
        }

        /// <summary>
        /// Any edit marks the row dirty and enables Save and Cancel. The dirty flag is what makes
        /// PromptForSave ask about existing rows.
        /// </summary>
        private void details_DataChanged(object sender, System.EventArgs e)
        {
            this._hasDataChanged = true;
            this.saveToolStripButton.Enabled = true;
            this.cancelToolStripButton.Enabled = true;
        }

        
        private void addToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // False means the user saved, discarded, or had nothing to save, so it is safe to
                // add a row.
                if (PromptForSave(false) == false)
                {
                    string failedReason;
                    if (this._addRow.CanAddNewRow(out failedReason))
                    {
                        using (new LifetimeManagedWaitCursor())
                        {
                            // The hint label is hidden first so the list is visible again before
                            // the new row is added and selected.
                            HideGettingStartedHelp();
                            this.AddNewRow();
                            // AddNewRow resets the toolstrips, which disables Save and Cancel.
                            // They are enabled again because the new row is unsaved. Copy is
                            // disabled because copying an unsaved row is not offered.
                            this.saveToolStripButton.Enabled = true;
                            this.cancelToolStripButton.Enabled = true;
                            this.copyToolStripButton.Enabled = false;
                        }
                    }
                    else if(failedReason.Length > 0)  // If there was no reason for the failure, don't issue a message box.
                    {
                        string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                        TaskMessageBox.Show(failedReason, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (System.Exception ex)
            {
                string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                // HandleException passes all exceptions it doesn't know about to aofExceptionHandler, which will
                // throw them back up here.
                if (!ReportErrorExceptionHandler.HandleException(
                    ex, 
                    Constants.DataAccessExceptionHandler, 
                    title, 
                    TaskMessageBox.ReportError))
                {
                    string message = string.Format(
                        CultureInfo.CurrentCulture,
                        Strings.DataSetupControl_AddError,
                        this._itemName.ToLower(CultureInfo.CurrentCulture));
                    ErrorTrace.WriteLine(this, Strings.DataSetupControl_TraceFormat, message, ex.Message);

                    // Need to let the exception go all the way up to TaskGateway.Execute,
                    // or else the form won't be able to remove itself from the stack,
                    // and will mess up all future goes.
                    throw;
                }
            }
        }

        private void copyToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (PromptForSave(false) == false)
                {
                    // The row selected after the prompt is the one copied. If the prompt saved and
                    // refreshed, this is the row selected after that.
                    DataRow sourceRow = this._list.SelectedRow;

                    string failedReason;
                    if (this._copyRow.CanCopyRow(sourceRow, out failedReason))
                    {
                        using (new LifetimeManagedWaitCursor())
                        {
                            this._copyRow.CopyRow(sourceRow);

                            // Same sequence as AddNewRow: refresh with prompting off, reset
                            // the toolstrips, then mark the copy as unsaved.
                            this._promptForSave = false;
                            if (this._editableList != null)
                            {
                                this._editableList.RefreshList(this._dataManager.ListDataView, this._dataManager.LastDataChange);
                            }
                            this._promptForSave = true;
                            ReInitializeToolStrips();
                            (this._details as Control).Focus();
                            this.saveToolStripButton.Enabled = true;
                            this.cancelToolStripButton.Enabled = true;
                            this.copyToolStripButton.Enabled = false;
                        }
                    }
                    else
                    {
                        string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                        TaskMessageBox.Show(failedReason, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (System.Exception ex)
            {
                string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                // HandleException passes all exceptions it doesn't know about to aofExceptionHandler, which will
                // throw them back up here.
                if (!ReportErrorExceptionHandler.HandleException(
                    ex, 
                    Constants.DataAccessExceptionHandler, 
                    title, 
                    TaskMessageBox.ReportError))
                {
                    string message = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_CopyError, this._itemName.ToLower(CultureInfo.CurrentCulture));
                    ErrorTrace.WriteLine(this, Strings.DataSetupControl_TraceFormat, message, ex.Message);

                    // Need to let the exception go all the way up to TaskGateway.Execute,
                    // or else the form won't be able to remove itself from the stack,
                    // and will mess up all future goes.
                    throw;
                }
            }
        }

        private void deleteToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataRow row = this._list.SelectedRow;

                string failedReason;
                if (this._deleteRow.CanDeleteRow(row, out failedReason))
                {
                    string confirmMessage = string.Format(
                        CultureInfo.CurrentCulture,
                        Strings.DataSetupControl_DeleteConfirmation,
                        this._itemName.ToLower(CultureInfo.CurrentCulture));
                    string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                    TaskMessageBoxOptions options = new TaskMessageBoxOptions();
                    // No is the default, so pressing Enter on the confirmation does not delete.
                    options.DefaultButton = MessageBoxDefaultButton.Button2;
                    if (TaskMessageBox.Show(confirmMessage, title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, options) == DialogResult.Yes)
                    {
                        using (new LifetimeManagedWaitCursor())
                        {
                            // Deleting does not ask to save pending edits first, because the row
                            // and its edits are discarded together.
                            this.DeleteRow(row);
                        }
                    }

                }
                else
                {
                    string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                    TaskMessageBox.Show(failedReason, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (System.Exception ex)
            {
                string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                // HandleException passes all exceptions it doesn't know about to aofExceptionHandler, which will
                // throw them back up here.
                if (!ReportErrorExceptionHandler.HandleException(
                    ex, 
                    Constants.DataAccessExceptionHandler, 
                    title, 
                    TaskMessageBox.ReportError))
                {
                    string message = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_DeleteError, this._itemName.ToLower(CultureInfo.CurrentCulture));
                    ErrorTrace.WriteLine(this, Strings.DataSetupControl_TraceFormat, message, ex.Message);

                    // Need to let the exception go all the way up to TaskGateway.Execute,
                    // or else the form won't be able to remove itself from the stack,
                    // and will mess up all future goes.
                    throw;
                }
            }
        }

        private void saveToolStripButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Validate pushes the focused control's pending value into its binding before
                // SaveChanges reads the changes. The toolstrip does not take focus, so that value
                // would otherwise be missed.
                if (this.ParentForm.Validate())
                {
                    using (new LifetimeManagedWaitCursor())
                    {
                        if (this.SaveChanges())
                        {
                            this._hasDataChanged = false;
                            // Set focus back to list so user can start keyboarding.
                            (this._list as Control).Focus();
                            if (this._editableList != null)
                            {
                                // The refresh re-sorts the saved row and raises SelectionChanged.
                                // Prompting is off so that event cannot ask to save again.
                                this._promptForSave = false;
                                this._editableList.RefreshList(this._dataManager.ListDataView, this._dataManager.LastDataChange);
                                this._promptForSave = true;
                            }
                            else
                            {
                                // Without an editable list, no refresh raises SelectionChanged to
                                // reset the buttons, so they are reset here.
                                this.saveToolStripButton.Enabled = false;
                                this.cancelToolStripButton.Enabled = false;
                                this.copyToolStripButton.Enabled = true;
                            }
                        }
                        else
                        {
                            (this._details as Control).Focus();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                // HandleException passes all exceptions it doesn't know about to aofExceptionHandler, which will
                // throw them back up here.
                if (!ReportErrorExceptionHandler.HandleException(
                    ex, 
                    Constants.DataAccessExceptionHandler, 
                    title, 
                    TaskMessageBox.ReportError))
                {
                    string message = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_SaveError, this._itemName.ToLower(CultureInfo.CurrentCulture));
                    ErrorTrace.WriteLine(this, Strings.DataSetupControl_TraceFormat, message, ex.Message);

                    // Need to let the exception go all the way up to TaskGateway.Execute,
                    // or else the form won't be able to remove itself from the stack,
                    // and will mess up all future goes.
                    throw;
                }
            }
        }
        
        private void cancelToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (new LifetimeManagedWaitCursor())
                {
                    DataRow row = this._list.SelectedRow;
                    // A row that was never saved has nothing to revert to, so cancelling removes
                    // it. DeleteRow also refreshes the list and resets the toolstrips.
                    if (IsRowNew(row))
                    {
                        DeleteRow(row);
                    }
                    else
                    {
                        this._editableDetails.CancelChanges();
                    }
                    this._hasDataChanged = false;
                    // Set focus back to list so user can start keyboarding.
                    (this._list as Control).Focus();
                    this.saveToolStripButton.Enabled = false;
                    this.cancelToolStripButton.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName);
                // HandleException passes all exceptions it doesn't know about to aofExceptionHandler, which will
                // throw them back up here.
                if (!ReportErrorExceptionHandler.HandleException(
                    ex, 
                    Constants.DataAccessExceptionHandler, 
                    title, 
                    TaskMessageBox.ReportError))
                {
                    ErrorTrace.WriteLine(this, Strings.DataSetupControl_TraceFormat, Strings.DataSetupControl_CancelChangesFailed, ex.Message);

                    // Need to let the exception go all the way up to TaskGateway.Execute,
                    // or else the form won't be able to remove itself from the stack,
                    // and will mess up all future goes.
                    throw;
                }
            }
        }

        /// <summary>
        /// Tells a list that tracks its own tab order that this control is the parent, and that the
        /// list is the current control.
        /// </summary>
        private void List_OnNextControlInTabOrder(object sender, NextControlInTabOrderEventArgs e)
        {
            e.ParentControl = this;
            e.CurrentControl = this._list as Control;
        }
        #endregion

        #region Private fields

        private string _itemName = null;
        private IDataList _list = null;
        private IEditableList _editableList = null;
        private ISupportNextControlInTabOrder _listHasTabIssue = null;
        private IDetails _details = null;
        private IEditableDetails _editableDetails = null;
        private IDataManager _dataManager = null;
        private ISave _save = null;
        private INewRow _addRow = null;
        private IDeleteRow _deleteRow = null;
        private ICopyRow _copyRow = null;
        bool _hasDataChanged = false;
        bool _promptForSave = true;
        bool _displayRow = true;
        bool _buttonAddedToListToolStrip = false;
        bool _buttonAddedToDetailToolStrip = false;
        bool _displayAddButton = true;
        Label _gettingStartedHelp = new Label();
        #endregion

        #region Private methods

        /// <summary>
        /// The list must implement IDataList and the details must implement IDetails, or this
        /// throws. The other interfaces are optional casts that may be null. The save, add, copy
        /// and delete paths call _save, _addRow, _copyRow and _deleteRow without checking, so
        /// dataManager must implement the matching interface wherever that action can be reached.
        /// </summary>
        private void InitializeMemberFields(string name, Control list, Control details, IDataManager dataManager)
        {
            this._itemName = name;
            this._dataManager = dataManager;
            this._list = list as IDataList;
            ArgumentValidator.ValidateNonNullReference(this._list, "IDataList", this.GetType().ToString());
            // Handlers are added each time this runs, so calling Initialize more than once
            // subscribes them more than once.
            this._list.SelectionChanging += new CancelEventHandler(list_SelectionChanging);
            this._list.SelectionChanged += new SelectionEventHandler(list_SelectionChanged);
            this._editableList = list as IEditableList;
            this._listHasTabIssue = list as ISupportNextControlInTabOrder;
            if (this._listHasTabIssue != null)
            {
                this._listHasTabIssue.NextControlInTabOrder += List_OnNextControlInTabOrder;
            }

            this._details = details as IDetails;
            ArgumentValidator.ValidateNonNullReference(this._details, "IDetails", this.GetType().ToString());
            this._editableDetails = details as IEditableDetails;
            // Only editable details raise DataChanged. Without them the dirty flag never becomes
            // true, and only new rows cause a save prompt.
            if (this._editableDetails != null)
            {
                this._editableDetails.DataChanged += new EventHandler(details_DataChanged);
            }

            this._save = dataManager as ISave;
            this._addRow = dataManager as INewRow;
            this._deleteRow = dataManager as IDeleteRow;
            this._copyRow = dataManager as ICopyRow;
        }
        
        /// <summary>
        /// Added means the row exists only in memory and has never been saved.
        /// </summary>
        private static bool IsRowNew(DataRow row)
        {
            if (row.RowState == DataRowState.Added)
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }

        /// <summary>
        /// Returns false without saving when the details reject the current values. Errors raised
        /// by the save itself propagate to the caller.
        /// </summary>
        private bool SaveChanges()
        {
            object changedRow;
            if (this._editableDetails.ValidateAndGetChanges(out changedRow))
            {
                this._save.SaveChanges(changedRow);
            }
            else
            {
                return false;
            }

            return true;
        }

        private void ForceWriteValueOnCurrentControl()
        {
            Control c = GetFocusedControl();
            if (c != null)
            {
                foreach (Binding b in c.DataBindings)
                {
                    b.WriteValue();
                }
            }
        }
        
        /// <summary>
        /// GetFocus returns the focused window for the calling thread only. The result is null when
        /// nothing has focus or the window is not a .NET control.
        /// </summary>
        private static Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }
        
        /// <summary>
        /// Returns true when the caller must abandon what it was about to do (change selection,
        /// add, copy or close). No dialog appears when prompting is suppressed, when no row is
        /// selected, or when an existing row has no edits. A row that was never saved always gets a
        /// prompt, even if nothing was typed into it.
        /// </summary>
        private bool PromptForSave(bool closing)
        {
            bool cancel = false;
            if (this._promptForSave)
            {
                DataRow selectedRow = this._list.SelectedRow;
                if (selectedRow != null)
                {
                    DialogResult result = DialogResult.None;
                    bool isNew = IsRowNew(selectedRow);
                    if (isNew)
                    {
                        result = MessageBox.Show(
                            this,
                            string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_DoYouWantToSaveNewItem, this._itemName),
                            string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName),
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question);
                    }
                    else if (this._hasDataChanged)
                    {
                        result = MessageBox.Show(
                            this,
                            Strings.DataSetupControl_DoYouWantToSaveChanges,
                            string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, this._itemName),
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question);
                    }

                    switch (result)
                    {
                        case DialogResult.None:
                            // Do nothing.
                            break;
                        case DialogResult.Yes:
                            // Validate commits and checks the value in the focused control before
                            // saving. If validation fails, the pending action is cancelled so the
                            // user can correct the value.
                            if (this.ParentForm.Validate())
                            {
                                if (SaveChanges())
                                {
                                    if (this._editableList != null)
                                    {
                                        // It isn't appropriate to update the list directly (you don't know where the record properly sorts),
                                        // so we post a message to ourselves to be handled when we're done with this method.
                                        PostMessage(this.Handle, RefreshListWindowMessage, 0, 0);
                                    }
                                    cancel = false;
                                }
                                else
                                {
                                    cancel = true;
                                }
                            }
                            else
                            {
                                cancel = true;
                            }
                            break;
                        // When the form is closing, nothing is discarded here; the caller is about
                        // to tear the form down. Otherwise a never-saved row is removed entirely
                        // and an existing row is reverted.
                        case DialogResult.No:
                            if (!closing)
                            {
                                if (isNew)
                                {
                                    // We've been asked not to save: since we have a new row, we rely on DataManager.DeleteRow to remove it.
                                    this._deleteRow.DeleteRow(selectedRow);
                                    if (this._editableList != null)
                                    {
                                        // It isn't appropriate to update the list directly (you don't know where the record properly sorts),
                                        // so we post a message to ourselves to be handled when we're done with this method.
                                        PostMessage(this.Handle, RefreshListWindowMessage, 0, 0);
                                    }
                                }
                                else
                                {
                                    this._editableDetails.CancelChanges();
                                }
                            }

                            // If we chose not to save, and the reason we were called was closing the form,
                            // we certainly don't want to cancel!
                            cancel = false;
                            break;
                        // Cancel always stops the pending action and leaves the row and its edits
                        // in place.
                        case DialogResult.Cancel:
                            cancel = true;
                            break;
                    }
                }
            }

            return cancel;
        }

        /// <summary>
        /// After the row is removed, an editable list is refreshed and the toolstrips are reset. If
        /// that empties the list, the hint is shown. Focus goes back to the list.
        /// </summary>
        private void DeleteRow(DataRow row)
        {
            // Delete the row from the database and reset the focus and toolstrip to
            // a default state.
            this._deleteRow.DeleteRow(row);
            // Prompting is suppressed during the refresh so the selection change it causes does
            // not ask about the row that was just deleted.
            this._promptForSave = false;
            if (this._editableList != null)
            {
                this._editableList.RefreshList(this._dataManager.ListDataView, this._dataManager.LastDataChange);
            }
            this._promptForSave = true;
            ReInitializeToolStrips();
            if (this._list.RowCount() == 0 && this.DisplayAddButton)
            {
                ShowGettingStartedHelp();
            }
            (this._list as Control).Focus();
        }
        
        /// <summary>
        /// With no rows, Delete and Copy are disabled and the details are disabled, since there is
        /// nothing to edit. Save and Cancel always end up disabled and the dirty flag cleared.
        /// Callers that have just created a row re-enable Save and Cancel afterwards.
        /// </summary>
        private void ReInitializeToolStrips()
        {
            if (this._list.RowCount() > 0)
            {
                this.deleteToolStripButton.Enabled = true;
                this.copyToolStripButton.Enabled = true;
                (this._details as Control).Enabled = true;
            }
            else
            {
                this.deleteToolStripButton.Enabled = false;
                this.copyToolStripButton.Enabled = false;
                (this._details as Control).Enabled = false;
            }
            this.saveToolStripButton.Enabled = false;
            this.cancelToolStripButton.Enabled = false;
            this._hasDataChanged = false;
        }
      
        /// <summary>
        /// The hint replaces the list in the same panel. It is created and added only once; later
        /// calls only show it again.
        /// </summary>
        private void ShowGettingStartedHelp()
        {
            (this._list as Control).Visible = false;
            if (!listPanel.Controls.Contains(this._gettingStartedHelp))
            {
                this._gettingStartedHelp.Padding = new Padding(6);
                this._gettingStartedHelp.Text = string.Format(
                    CultureInfo.CurrentCulture,
                    Strings.DataSetupControl_GettingStarted,
                    this._itemName.ToLower(CultureInfo.CurrentCulture));
                this._gettingStartedHelp.TextAlign = ContentAlignment.MiddleCenter;
                // Tahoma 8.25 point italic, with GdiCharSet 0.
                this._gettingStartedHelp.Font = new Font("Tahoma", 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
                this._gettingStartedHelp.Dock = DockStyle.Fill;
                // An Add before the hint was first shown has hidden the label already.
                this._gettingStartedHelp.Visible = true;
                this.listPanel.Controls.Add(this._gettingStartedHelp);
            }
            else
            {
                this._gettingStartedHelp.Visible = true;
            }
        }

        /// <summary>
        /// Does nothing unless the hint is showing, so the list is made visible only when the hint
        /// had replaced it.
        /// </summary>
        private void HideGettingStartedHelp()
        {
            if (this._gettingStartedHelp.Visible == true)
            {
                this._gettingStartedHelp.Visible = false;
                (this._list as Control).Visible = true;
            }
        }

        /// <summary>
        /// The list toolstrip stays visible if any standard button is shown or a custom button was
        /// added. It is hidden only when it would be empty. This runs only at Load, so buttons and
        /// visibility flags must be set before the control loads.
        /// </summary>
        private void DisplayListToolStrip()
        {
            if (this.addToolStripButton.Visible ||
                this.copyToolStripButton.Visible ||
                this.deleteToolStripButton.Visible ||
                this._buttonAddedToListToolStrip)
            {
                this.listToolStrip.Visible = true;
            }
            else
            {
                this.listToolStrip.Visible = false;
            }
        }

        /// <summary>
        /// Same rule for the details toolstrip, using Save, Cancel and any added detail buttons.
        /// </summary>
        private void DisplayDetailsToolStrip()
        {
            if (this.saveToolStripButton.Visible ||
                this.cancelToolStripButton.Visible ||
                this._buttonAddedToDetailToolStrip)
            {
                this.detailsToolStrip.Visible = true;
            }
            else
            {
                this.detailsToolStrip.Visible = false;
            }
        }

        /// <summary>
        /// Added buttons are text-only with no automatic tooltip, the same settings the designer
        /// gives the built-in buttons before the constructor adds images.
        /// </summary>
        private static ToolStripButton CreateButton(string text, EventHandler button_Click)
        {
            ToolStripButton button = new ToolStripButton();

            button.AutoToolTip = false;
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Text = text;
            button.Click += button_Click;
            return button;
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSetupControl));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.listPanel = new System.Windows.Forms.Panel();
            this.listToolStrip = new System.Windows.Forms.ToolStrip();
            this.addToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.listHeaderPanel = new System.Windows.Forms.Panel();
            this.listHeaderLabel = new System.Windows.Forms.Label();
            this.detailPanel = new System.Windows.Forms.Panel();
            this.detailsToolStrip = new System.Windows.Forms.ToolStrip();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.cancelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.detailsHeaderPanel = new System.Windows.Forms.Panel();
            this.detailHeaderLabel = new System.Windows.Forms.Label();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.listToolStrip.SuspendLayout();
            this.listHeaderPanel.SuspendLayout();
            this.detailsToolStrip.SuspendLayout();
            this.detailsHeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.listPanel);
            this.splitContainer.Panel1.Controls.Add(this.listToolStrip);
            this.splitContainer.Panel1.Controls.Add(this.listHeaderPanel);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.detailPanel);
            this.splitContainer.Panel2.Controls.Add(this.detailsToolStrip);
            this.splitContainer.Panel2.Controls.Add(this.detailsHeaderPanel);
            this.splitContainer.TabStop = false;
            // 
            // listPanel
            // 
            resources.ApplyResources(this.listPanel, "listPanel");
            this.listPanel.Name = "listPanel";
            // 
            // listToolStrip
            // 
            this.listToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.listToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripButton,
            this.copyToolStripButton,
            this.deleteToolStripButton});
            resources.ApplyResources(this.listToolStrip, "listToolStrip");
            this.listToolStrip.Name = "listToolStrip";
            // 
            // addToolStripButton
            // 
            this.addToolStripButton.AutoToolTip = false;
            this.addToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.addToolStripButton, "addToolStripButton");
            this.addToolStripButton.Name = "addToolStripButton";
            this.addToolStripButton.Click += new System.EventHandler(this.addToolStripButton_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.AutoToolTip = false;
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.copyToolStripButton, "copyToolStripButton");
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.AutoToolTip = false;
            this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.deleteToolStripButton, "deleteToolStripButton");
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // listHeaderPanel
            // 
            this.listHeaderPanel.Controls.Add(this.listHeaderLabel);
            resources.ApplyResources(this.listHeaderPanel, "listHeaderPanel");
            this.listHeaderPanel.Name = "listHeaderPanel";
            // 
            // listHeaderLabel
            // 
            this.listHeaderLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            resources.ApplyResources(this.listHeaderLabel, "listHeaderLabel");
            this.listHeaderLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.listHeaderLabel.Name = "listHeaderLabel";
            // 
            // detailPanel
            // 
            resources.ApplyResources(this.detailPanel, "detailPanel");
            this.detailPanel.Name = "detailPanel";
            // 
            // detailsToolStrip
            // 
            this.detailsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.detailsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton,
            this.cancelToolStripButton});
            resources.ApplyResources(this.detailsToolStrip, "detailsToolStrip");
            this.detailsToolStrip.Name = "detailsToolStrip";
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.AutoToolTip = false;
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // cancelToolStripButton
            // 
            this.cancelToolStripButton.AutoToolTip = false;
            this.cancelToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.cancelToolStripButton, "cancelToolStripButton");
            this.cancelToolStripButton.Name = "cancelToolStripButton";
            this.cancelToolStripButton.Click += new System.EventHandler(this.cancelToolStripButton_Click);
            // 
            // detailsHeaderPanel
            // 
            this.detailsHeaderPanel.Controls.Add(this.detailHeaderLabel);
            resources.ApplyResources(this.detailsHeaderPanel, "detailsHeaderPanel");
            this.detailsHeaderPanel.Name = "detailsHeaderPanel";
            // 
            // detailHeaderLabel
            // 
            this.detailHeaderLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            resources.ApplyResources(this.detailHeaderLabel, "detailHeaderLabel");
            this.detailHeaderLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.detailHeaderLabel.Name = "detailHeaderLabel";
            // 
            // DataSetupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "DataSetupControl";
            this.Load += new System.EventHandler(this.DataSetupControl_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.listToolStrip.ResumeLayout(false);
            this.listToolStrip.PerformLayout();
            this.listHeaderPanel.ResumeLayout(false);
            this.detailsToolStrip.ResumeLayout(false);
            this.detailsToolStrip.PerformLayout();
            this.detailsHeaderPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel listHeaderPanel;
        private System.Windows.Forms.Label listHeaderLabel;
        private System.Windows.Forms.Panel detailsHeaderPanel;
        private System.Windows.Forms.Label detailHeaderLabel;
        private System.Windows.Forms.ToolStrip listToolStrip;
        private System.Windows.Forms.ToolStripButton addToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.ToolStrip detailsToolStrip;
        private System.Windows.Forms.ToolStripButton cancelToolStripButton;
        private System.Windows.Forms.Panel listPanel;
        private System.Windows.Forms.Panel detailPanel;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        #endregion

        #region Windows user library

        /// <summary>
        /// Private window message used only between PromptForSave and WndProc. It must not equal
        /// any message the control or its base classes react to, because WndProc refreshes the list
        /// whenever it sees this value.
        /// </summary>
        const UInt32 RefreshListWindowMessage = 3481;
        /// <summary>
        /// The user32 functions are called directly; PostMessage queues the refresh message instead
        /// of handling it during the current call.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool PostMessage(IntPtr hWnd, UInt32 Msg, Int32 wParam, Int32 lParam);

        [DllImport("user32.dll")]
        static extern IntPtr GetFocus();
        #endregion
    }
    #endregion
}
