using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Sage.UI.Help;


namespace Sage.Windows.Forms.CompositeControls
{
    /// <summary>
    /// Provides a simple containing form for the <see cref="DataSetupControl"/>.
    /// </summary>
    public class DataSetupForm : System.Windows.Forms.Form
    {

        #region Construction

        /// <summary>
        /// Creates a DataSetupForm.
        /// </summary>
        public DataSetupForm()
        {
            // The persist component reads SettingsFolderName later, so it is cleared here and
            // Initialize can tell whether a caller has set one since.
            InitializeComponent();

            // set the base folder name for persisting window state to empty
            this.persistWindowStateComponent.SettingsFolderName = string.Empty;

            // The provider is parented to this form so that F1, the caption help button and the
            // list grid all open the same FormHelpFile and FormHelpTopicPage.
            _helpProvider = new Sage.UI.Help.HelpProvider();
            _helpProvider.Parent = this;
        }

        /// <summary>
        /// Initialize the form with the name of the item to display setup data for, the
        /// list, details, and dataManager controls. 
        /// </summary>
        /// <param name="itemName">The name of the item to display setup data for</param>
        /// <param name="list">The list control</param>
        /// <param name="details">The data setup details control</param>
        /// <param name="dataManager">The data manager that manages the data for the setup form</param>
        public void Initialize(string itemName, Control list, Control details, IDataManager dataManager)
        {
            // A title already set in the designer or through WindowTitle is kept; only an empty
            // title is built from itemName.
            if (string.IsNullOrEmpty(Text))
            {
                Text = string.Format(CultureInfo.CurrentCulture, Sage.Windows.Forms.CompositeControls.Strings.DataSetupControl_Title, itemName);
            }
            _itemName = itemName;

            // The control is initialized before the settings folder default below, so the folder
            // name never affects how the control sets itself up.
            dataSetupControl.Initialize(itemName, list, details, dataManager);

            // if the user hasn't specified a different folder name, use this default name
            if (string.IsNullOrEmpty(persistWindowStateComponent.SettingsFolderName))
            {
                // Only applied when nothing was set earlier. Because HideList and WindowTitle also
                // write this name, setting either before Initialize stops this default from being
                // used. The folder is itemName followed by the resource suffix, so each item type
                // keeps its own remembered size.
                persistWindowStateComponent.SettingsFolderName = itemName + Strings.DataSetupForm_PersistWindowState_SettingsFolderName;
            }
        }

        /// <summary>
        /// Selects the row passed in. If that row cannot be found in the list, then
        /// the default row is selected.  At a minimum the first row in the list is selected.
        /// </summary>
        /// <param name="row">The row to select</param>
        /// <exception cref="ArgumentException" >If the row is null</exception>
        public void SelectRow(DataRow row)
        {
            // A null row throws here, before the control is reached.
            Sage.Diagnostics.ArgumentValidator.ValidateNonNullReference(row, "row", this.GetType().ToString());
            dataSetupControl.SelectRow(row);
        }

        /// <summary>
        /// Adds a new row by entering new mode on the details control.
        /// </summary>
        public void AddNewRow()
        {
            dataSetupControl.AddNewRow();
        }

        /// <summary>
        /// Add a custom button to the tool strip associated with the list.
        /// 
        /// Note that the buttons will appear in the order in which
        /// they are added.
        /// </summary>
        /// <param name="text">Text shown on button</param>
        /// <param name="button_Click">Called when button is pressed</param>
        public void AddButtonToListToolStrip(string text, EventHandler button_Click)
        {
            dataSetupControl.AddButtonToListToolStrip(text, button_Click);
        }

        /// <summary>
        /// Add a custom button to the tool strip associated with the details.
        /// 
        /// Note that the buttons will appear in the order in which
        /// they are added.
        /// </summary>
        /// <param name="text">Text shown on button</param>
        /// <param name="button_Click">Called when button is pressed</param>
        public void AddButtonToDetailToolStrip(string text, EventHandler button_Click)
        {
            dataSetupControl.AddButtonToDetailToolStrip(text, button_Click);
        }

        
        #endregion
        
        /// <summary>
        /// Set/Get if the list of items to display setup for should be displayed
        /// </summary>
        public bool HideList
        {
            get
            {
                return dataSetupControl.HideList;
            }
            set
            {
                // Setting true turns the form into a plain dialog. It hides the control's own save
                // and cancel, shows the OK/Cancel panel, relabels Close as Cancel and uses a
                // separate settings folder so the list-less size is remembered apart. Setting
                // false reverses none of these. _itemName comes from Initialize, so call
                // Initialize first or the folder name is only the suffix.
                if (value)
                {
                    closeButton.Text = Sage.Windows.Forms.CompositeControls.Strings.DataSetupForm_Cancel;
                    dataSetupControl.DisplaySaveButton = false;
                    dataSetupControl.DisplayCancelButton = false;
                    buttonPanel.Visible = true;
                    persistWindowStateComponent.SettingsFolderName = _itemName + Sage.Windows.Forms.CompositeControls.Strings.DataSetupForm_PersistWindowState_SettingFolderName_NoList;
                }
                dataSetupControl.HideList = value;
            }
        }

        /// <summary>
        /// Set/Get if the add button should be displayed
        /// </summary>
        public bool DisplayAddButton
        {
            get
            {
                return dataSetupControl.DisplayAddButton;
            }
            set
            {
                dataSetupControl.DisplayAddButton = value;
            }
        }

        /// <summary>
        /// Set/Get if the copy button should be displayed
        /// </summary>
        public bool DisplayCopyButton
        {
            get
            {
                return dataSetupControl.DisplayCopyButton;
            }
            set
            {
                dataSetupControl.DisplayCopyButton = value;
            }
        }

        /// <summary>
        /// Set/Get if the delete button should be displayed
        /// </summary>
        public bool DisplayDeleteButton
        {
            get
            {
                return dataSetupControl.DisplayDeleteButton;
            }
            set
            {
                dataSetupControl.DisplayDeleteButton = value;
            }
        }

        /// <summary>
        /// Set/Get if the save button should be displayed
        /// </summary>
        public bool DisplaySaveButton
        {
            get
            {
                return dataSetupControl.DisplaySaveButton;
            }
            set
            {
                dataSetupControl.DisplaySaveButton = value;
            }
        }

        /// <summary>
        /// Set/Get if the cancel button should be displayed
        /// </summary>
        public bool DisplayCancelButton
        {
            get
            {
                return dataSetupControl.DisplayCancelButton;
            }
            set
            {
                dataSetupControl.DisplayCancelButton = value;
            }
        }

        /// <summary>
        /// Set/Get the window title
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
                // This also renames the settings folder, replacing any name given by Initialize or
                // HideList. Set before Initialize, both the title and the folder name are kept.
                persistWindowStateComponent.SettingsFolderName = value;
            }
        }

        /// <summary>
        /// Set/Get the list heading
        /// </summary>
        public string ListHeader
        {
            get
            {
                return dataSetupControl.ListHeader;
            }
            set
            {
                dataSetupControl.ListHeader = value;
            }
        }

        /// <summary>
        /// Set/Get the detail heading
        /// </summary>
        public string DetailHeader
        {
            get
            {
                return dataSetupControl.DetailHeader;
            }
            set
            {
                dataSetupControl.DetailHeader = value;
            }
        }

        /// <summary>
        /// Set/Get the default list width
        /// </summary>

        public int DefaultListWidth
        {
            get
            {
                return dataSetupControl.DefaultListWidth;
            }
            set
            {
                dataSetupControl.DefaultListWidth = value;
            }
        }

        /// <summary>
        /// Get/Set the value of the HelpFile to be launched.
        /// </summary>
        public string HelpFile
        {
            get
            {
                return _helpProvider.FormHelpFile;
            }
            set
            {
                _helpProvider.FormHelpFile = value;
            }
        }

        /// <summary>
        /// Get/Set the value of the HelpTopicPage to be launched.
        /// </summary>
        public string HelpTopicPage
        {
            get
            {
                return _helpProvider.FormHelpTopicPage;
            }
            set
            {
                _helpProvider.FormHelpTopicPage = value;
            }
        }


        /// <summary>
        /// Handles press of F1.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="hlpevent">Event arguments: none used.</param>
        private void DataSetupForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            ShowFormHelp();
            // Marking the request handled stops it passing to parent controls, so help opens only
            // once.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Handles user pressing the help button
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Event arguments: none used.</param>
        private void DataSetupForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            ShowFormHelp();
            // Cancelling keeps the form out of context-help mode, since help is already open.
            e.Cancel = true;
        }

        /// <summary>
        /// Save the data on the form if the user presses the okay button. This
        /// is the same as if the user pressed the save button.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Event arguments: none used.</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // okButton has DialogResult.OK and would close the form. Resetting to None keeps
                // the dialog open when AcceptChanges reports failure.
                if (!dataSetupControl.AcceptChanges())
                {
                    // there was an error so don't accept the change
                    DialogResult = DialogResult.None;
                }
            }
            catch (Exception exc)
            {
                string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, _itemName);

                // If the handler deals with the exception, the dialog stays open so the user can
                // correct the data. Otherwise the error is traced and rethrown to whoever showed
                // the form.
                if (!Sage.Diagnostics.ReportErrorExceptionHandler.HandleException(exc, Sage.AOF.Constants.DataAccessExceptionHandler, title,
                    new Sage.Diagnostics.ReportError(Sage.Windows.Forms.Controls.TaskMessageBox.ReportError)))
                {
                    string err = string.Format(CultureInfo.CurrentCulture, Sage.Windows.Forms.CompositeControls.Strings.DataSetupControl_SaveError, _itemName.ToLower(CultureInfo.CurrentCulture));
                    Sage.Diagnostics.ErrorTrace.WriteLine(this, Sage.Windows.Forms.CompositeControls.Strings.DataSetupControl_TraceFormat, 
                        err, exc.Message);
                    // A bare throw keeps the original stack trace.
                    throw;
                }
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Handles FormClosing event to prevent closing when 
        /// the DataSetupControl is in a error condition.
        /// </summary>
        /// <param name="sender">Object raising the event</param>
        /// <param name="e">Event arguments: used to cancel the event</param>
        private void DataSetupForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // Only a close started by the user (caption X, Cancel, Alt+F4) is passed on; a modal
                // dialog closed by a button's DialogResult reports no reason. The control receives
                // e so it can set Cancel. Windows shutdown or an owner form skip this check.
                if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None)
                {
                    dataSetupControl.Closing(e);
                }
            }
            catch (Exception exc)
            {
                string title = string.Format(CultureInfo.CurrentCulture, Strings.DataSetupControl_Title, _itemName);
                if (!Sage.Diagnostics.ReportErrorExceptionHandler.HandleException(exc, Sage.AOF.Constants.DataAccessExceptionHandler, title,
                    new Sage.Diagnostics.ReportError(Sage.Windows.Forms.Controls.TaskMessageBox.ReportError)))
                {
                    Sage.Diagnostics.ErrorTrace.WriteLine(this, Sage.Windows.Forms.CompositeControls.Strings.DataSetupControl_TraceFormat, 
                        Sage.Windows.Forms.CompositeControls.Strings.DataSetupControl_ClosingException, exc.Message);
                    throw;
                }
                // A handled failure cancels the close, so the form stays open and nothing is
                // discarded silently.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Launches the help 
        /// <seealso cref="Sage.UI.Help.HelpProvider.ShowFormHelp">HelpProvider</seealso>.
        /// </summary>
        internal void ShowFormHelp()
        {
            // Internal so the list control can send F1 pressed in its grid to this form's help.
            _helpProvider.ShowFormHelp();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSetupForm));
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.buttonSpacerPanel = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.dataSetupControl = new Sage.Windows.Forms.CompositeControls.DataSetupControl();
            this.persistWindowStateComponent = new Sage.Windows.Forms.CompositeControls.PersistWindowStateComponent(this.components);
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Controls.Add(this.buttonSpacerPanel);
            this.buttonPanel.Controls.Add(this.closeButton);
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // buttonSpacerPanel
            // 
            resources.ApplyResources(this.buttonSpacerPanel, "buttonSpacerPanel");
            this.buttonSpacerPanel.Name = "buttonSpacerPanel";
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // dataSetupControl
            // 
            this.dataSetupControl.DefaultListWidth = 134;
            this.dataSetupControl.DetailHeader = "";
            this.dataSetupControl.DisplayAddButton = true;
            this.dataSetupControl.DisplayCancelButton = true;
            this.dataSetupControl.DisplayCopyButton = true;
            this.dataSetupControl.DisplayDeleteButton = true;
            this.dataSetupControl.DisplaySaveButton = true;
            resources.ApplyResources(this.dataSetupControl, "dataSetupControl");
            this.dataSetupControl.HideList = false;
            this.dataSetupControl.ListHeader = "";
            this.dataSetupControl.Name = "dataSetupControl";
            // 
            // persistWindowStateComponent
            // 
            this.persistWindowStateComponent.Form = this;
            this.persistWindowStateComponent.PersistenceEnabled = true;
            // 
            // DataSetupForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.dataSetupControl);
            this.Controls.Add(this.buttonPanel);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSetupForm";
            this.ShowIcon = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.DataSetupForm_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataSetupForm_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DataSetupForm_HelpRequested);
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

	//
	// Private member variables
	//
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Null until Initialize runs. HideList and the error titles rely on it.
        /// </summary>
        string _itemName;
        System.Windows.Forms.Panel buttonPanel;
        System.Windows.Forms.Button closeButton;
        PersistWindowStateComponent persistWindowStateComponent;
        Sage.UI.Help.HelpProvider _helpProvider;

        System.Windows.Forms.Panel buttonSpacerPanel;
        System.Windows.Forms.Button okButton;
        DataSetupControl dataSetupControl;
    }
}
