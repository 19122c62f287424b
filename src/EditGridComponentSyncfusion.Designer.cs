using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.Design;
using System.Drawing.Design;
using System.Data.OleDb;
using Telerik.WinControls.UI;

namespace Sage.Windows.Forms.CompositeControls
{
	public partial class EditGridComponentSyncfusion
	{
        private System.ComponentModel.IContainer components;
    
        private GridFacilitiesAgent gridFacilitiesAgent1;
        private GridShowHideColumnAgent gridShowHideColumnAgent1;
        private GridUndoAgent gridUndoAgent1;
        private GridValidationManagerAgentSyncfusion gridValidationManagerAgent1;
        private GridFillDownAgentSyncfusion gridFillDownAgent1;
        private GridFreezeColumnAgentSyncfusion gridFreezeColumnAgent1;
        private GridColumnIndicatorsAgentSyncfusion gridColumnIndicatorsAgent1;
        private GridCutCopyPasteAgentSyncfusion gridCutCopyPasteAgent1;
        private GridColumnSaverAgentSyncfusion gridColumnSaverAgent1;
        private GridAgentOrganizerSyncfusion gridAgentOrganizer1;
        private GridRowCommandsAgentSyncfusion gridRowCommandsAgent1;
        private GridColumnSizerAgentSyncfusion gridColumnSizerAgent1;
        private GridSortRemovalAgent gridSortRemovalAgent1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.gridFacilitiesAgent1 = new Sage.Windows.Forms.AOF.GridFacilitiesAgent();
            this.gridShowHideColumnAgent1 = new Sage.Windows.Forms.AOF.GridShowHideColumnAgent();
            this.gridUndoAgent1 = new Sage.Windows.Forms.AOF.GridUndoAgent();
            this.gridValidationManagerAgent1 = new Sage.Windows.Forms.AOF.GridValidationManagerAgentSyncfusion();
            this.gridFillDownAgent1 = new Sage.Windows.Forms.AOF.GridFillDownAgentSyncfusion();
            this.gridFreezeColumnAgent1 = new Sage.Windows.Forms.AOF.GridFreezeColumnAgentSyncfusion();
            this.gridColumnIndicatorsAgent1 = new Sage.Windows.Forms.AOF.GridColumnIndicatorsAgentSyncfusion();
            this.gridCutCopyPasteAgent1 = new Sage.Windows.Forms.AOF.GridCutCopyPasteAgentSyncfusion();
            this.gridColumnSaverAgent1 = new Sage.Windows.Forms.AOF.GridColumnSaverAgentSyncfusion();
            this.gridAgentOrganizer1 = new Sage.Windows.Forms.AOF.Design.GridAgentOrganizerSyncfusion(this.components);
            this.gridRowCommandsAgent1 = new Sage.Windows.Forms.AOF.GridRowCommandsAgentSyncfusion();
            this.gridColumnSizerAgent1 = new Sage.Windows.Forms.AOF.GridColumnSizerAgentSyncfusion();
            this.gridSortRemovalAgent1 = new Sage.Windows.Forms.AOF.GridSortRemovalAgent();
            ((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer1)).BeginInit();
            // 
            // gridFacilitiesAgent1
            // 
            this.gridFacilitiesAgent1.BufferColumn = "";
            this.gridFacilitiesAgent1.ControlColumns = "ControlColumns";
            this.gridFacilitiesAgent1.FillLastColumn = true;
            this.gridFacilitiesAgent1.GridHelp = "GridHelp";
            this.gridFacilitiesAgent1.InstanceName = "GridFacilitiesAgent";
            this.gridFacilitiesAgent1.RequiredColumns = "RequiredColumns";
            this.gridFacilitiesAgent1.ResizeToFit = true;
            this.gridFacilitiesAgent1.RowHeaderWidth = 20;
            this.gridFacilitiesAgent1.SelectAll = true;
            // 
            // gridShowHideColumnAgent1
            // 
            this.gridShowHideColumnAgent1.ControlColumns = "ControlColumns";
            this.gridShowHideColumnAgent1.InstanceName = "GridShowHideColumnAgent";
            this.gridShowHideColumnAgent1.RequiredColumns = "RequiredColumns";
            
            // 
            // gridUndoAgent1
            // 
            this.gridUndoAgent1.EnableRedo = true;
            this.gridUndoAgent1.EnableUndo = true;
            this.gridUndoAgent1.InstanceName = "GridUndoAgent";
            
            // 
            // gridValidationManagerAgent1
            // 
            this.gridValidationManagerAgent1.DataTableEventController = "DataTableEventController";
            this.gridValidationManagerAgent1.InstanceName = "GridValidationManagerAgentSyncfusion";
            this.gridValidationManagerAgent1.StickMessages = false;
            this.gridValidationManagerAgent1.ValidateWhenCancelableMessageReceived = false;
            // 
            // gridFillDownAgent1
            // 
            this.gridFillDownAgent1.InstanceName = "GridFillDownAgent";
            
            // 
            // gridFreezeColumnAgent1
            // 
            this.gridFreezeColumnAgent1.InstanceName = "GridFreezeColumnAgent";
            
            // 
            // gridColumnIndicatorsAgent1
            // 
            this.gridColumnIndicatorsAgent1.ControlColumns = "ControlColumns";
            this.gridColumnIndicatorsAgent1.DisplayHiddenColumnIndicator = true;
            this.gridColumnIndicatorsAgent1.DisplayLockColumnIndicator = true;
            this.gridColumnIndicatorsAgent1.DisplayTip = true;
            this.gridColumnIndicatorsAgent1.HiddenIndicatorColor = System.Drawing.Color.DarkGreen;
            this.gridColumnIndicatorsAgent1.InstanceName = "GridColumnIndicatorsAgentSyncfusion";
            this.gridColumnIndicatorsAgent1.LockIndicatorColor = System.Drawing.Color.RoyalBlue;
            // 
            // gridCutCopyPasteAgent1
            // 
            this.gridCutCopyPasteAgent1.CopyOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.None;
            this.gridCutCopyPasteAgent1.CopyOptions.Show = true;
            this.gridCutCopyPasteAgent1.CutOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.None;
            this.gridCutCopyPasteAgent1.CutOptions.Show = true;
            this.gridCutCopyPasteAgent1.IncludeHiddenColumns = false;
            this.gridCutCopyPasteAgent1.InstanceName = "GridCutCopyPasteAgent";
            this.gridCutCopyPasteAgent1.PasteOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.None;
            this.gridCutCopyPasteAgent1.PasteOptions.Show = true;
            this.gridCutCopyPasteAgent1.PasteWarningRowCountThreshold = 10;
            // 
            // gridColumnSaverAgent1
            // 
            this.gridColumnSaverAgent1.InstanceName = "GridColumnSaverAgent";
            this.gridColumnSaverAgent1.SettingsCoordinator = "DefaultGridSettings";
            // 
            // gridAgentOrganizer1
            // 
            this.gridAgentOrganizer1.BucketName = "DefaultGridSettings";
            this.gridAgentOrganizer1.ControlColumnsName = "ControlColumns";
            this.gridAgentOrganizer1.DelayActivation = true;
            this.gridAgentOrganizer1.Grid = null;
            this.gridAgentOrganizer1.GridName = "";
            this.gridAgentOrganizer1.RequiredColumnsName = "RequiredColumns";
            this.gridAgentOrganizer1.SettingsCoordinatorName = "DefaultGridSettings";
            this.gridAgentOrganizer1.workingSet = null;
            // 
            // gridRowCommandsAgent1
            // 
            this.gridRowCommandsAgent1.AllowAdd = true;
            this.gridRowCommandsAgent1.AllowDelete = true;
            this.gridRowCommandsAgent1.ConfirmDeleteCaption = "Confirm Delete";
            this.gridRowCommandsAgent1.ConfirmDeletePrompt = "This operation cannot be undone.\r\n\r\nAre you sure that you want to continue?";
            this.gridRowCommandsAgent1.InstanceName = "GridRowCommandsAgent";
            // 
            // gridColumnSizerAgent1
            // 
            this.gridColumnSizerAgent1.DataSourceTableName = null;
            this.gridColumnSizerAgent1.InstanceName = "GridColumnSizerAgent";
            this.gridColumnSizerAgent1.MetaDataLoaderName = "MetaDataLoader";
            this.gridColumnSizerAgent1.ShowMenus = true;
            // 
            // gridSortRemovalAgent1
            // 
            this.gridSortRemovalAgent1.InstanceName = "GridSortRemovalAgent";
            
            ((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer1)).EndInit();

		}
		#endregion
}
}
