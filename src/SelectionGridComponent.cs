/*
 * Sets up and starts a fixed group of eight grid agents on a GridDataBoundGrid through one agent
 * organizer. The caller assigns GridControl and a TaskSession, or passes the session to Activate,
 * and then calls Activate. SetAgentProperties offers the settings to RequestedInformationForAgents
 * subscribers through a SelectionGridAgentInfoEventArgs and copies the results onto the organizer
 * and agents. It then fills the organizer's activation pipeline before the organizer is activated.
 * The read-only agent's tab-out request is relayed to this component's NextControlInTabOrder
 * subscribers.
 */
using Sage.AOF;
using Sage.Diagnostics;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.Design;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using System.Xml.Serialization;
using Sage.Windows.Forms.CompositeControls;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.CompositeControls
{
    /// <summary>
    /// SelectionGridComponent
    /// </summary>
    public class SelectionGridComponent : Component
	{
        /// <summary>
        /// Event is fired when the agents are about to be activated. 
        /// Clients registering this event is responsible for 
        /// setting proper values for the properties on SelectionGridAgentInfo. 
        /// If the event is not registered, default property values will be used
        ///   by the agents</summary>
		[ Description("Event is fired when the agents are about to be activated. \n" +
            "Clients registering this event is responsible for " +
            "setting proper values for the properties on SelectionGridAgentInfoEventArgs. " + 
            "\nIf the event is not registered, default property values will be used" +
            " by the agents" )]
        public event EventHandler<SelectionGridAgentInfoEventArgs> RequestedInformationForAgents;

        /// <summary>
        /// When subscribed, this event will be raised to request the parent
        /// control and current control, when the the  tab key is pressed
        /// on the grid. If the grid is directly not on the top level control
        /// but embedded inside a control inside a control and so on,
        /// users will never be able to tab out of the grid, because the 
        /// way GridReadOnlyAgent handles the key down.
        /// Hence this arrangement to get the proper parent and proper control
        /// to which the tab will react to.
        /// </summary>   
        [Description( "When subscribed, this event will be raised to request the parent " +
            "control and current control, when the the  tab key is pressed " +
            "on the grid. If the grid is directly not on the top level control " +
            "but embedded inside a control inside a control and so on, " +
            "users will never be able to tab out of the grid, because the " +
            "way GridReadOnlyAgent handles the key down. " +
            "Hence this arrangement to get the proper parent and proper control " +
            "to which the tab will react to." )]
        public event EventHandler<NextControlInTabOrderEventArgs> NextControlInTabOrder;

		#region public methods
		public SelectionGridComponent()
		{
			InitializeComponent();
		}

        public SelectionGridComponent( System.ComponentModel.IContainer container )
        {
            // A null container throws here, before the agents are created.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Activate
        /// </summary>
		public void Activate()
		{
            // SetAgentProperties must run first: it reads GridControl.Name, so GridControl must
            // already be set, and it fills the organizer's activation pipeline before Activate is
            // called on it.
            SetAgentProperties();
			gridAgentOrganizer1.Activate();
			GridControl.Properties.DisplayHorzLines = true;
			GridControl.Properties.DisplayVertLines = false;
            GridControl.Properties.GridLineColor = SystemColors.InactiveBorder;
		}

        /// <summary>
        /// Activate
        /// </summary>
		public void Activate( TaskSession tskSession )
		{
            // Replaces any session assigned through TaskSession before the usual activation runs.
            _taskSession = tskSession;
            Activate();
		}
		#endregion

        #region properties
        /// <summary>
        /// GridControl
        /// </summary>
		[Description("Must set the grid reference before activating component")]
        public GridDataBoundGrid GridControl
		{
			get { return _grid; }
			set{_grid = value;}
		}

        /// <summary>
        /// TaskSession
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [Description("You must set a valid reference of TaskSession object before calling Activate() on the component \n" +
            "Alternatively you can choose to call Activate with valid TaskSession instance")]
        public TaskSession TaskSession
        {
            get { return _taskSession; }
            set { _taskSession = value; }
        }
        #endregion properties

        #region private methods
        /// <summary>
        /// The organizer gets the session and grid first. The handler then sees the defaults and
        /// the agent list and may change them, and the settings are read back from the args
        /// afterwards, so the handler's choices reach the agents. The pipeline is filled last, from
        /// the args' collection.
        /// </summary>
        private void SetAgentProperties()
        {
            gridAgentOrganizer1.workingSet = _taskSession;
            gridAgentOrganizer1.Grid = GridControl;
            gridAgentOrganizer1.GridName = GridControl.Name;

            // This list order is the order agents enter the pipeline, unless a handler reorders
            // the collection.
            Collection<IRequireGridDataBoundGrid> agentCollection = 
                new Collection<IRequireGridDataBoundGrid>();

            agentCollection.Add(gridFacilitiesAgent1);
            agentCollection.Add(gridShowHideColumnAgent1);
            agentCollection.Add(gridFreezeColumnAgent1);
            agentCollection.Add(GridAlternatingRowColorAgentSyncfusion1);
            agentCollection.Add(gridColumnSizerAgent1);
            agentCollection.Add(gridColumnSaverAgent1);
            agentCollection.Add( gridColumnIndicatorsAgent1);
            agentCollection.Add(gridReadOnlyAgent1);
            
            SelectionGridAgentInfoEventArgs info = new SelectionGridAgentInfoEventArgs(_taskSession,
                GridControl, agentCollection);

            // The handler sees the sizer's own map, so any edits it makes reach the sizer
            // directly; a map it assigns instead is handed to the sizer below.
            info.ColumnNamesMap = gridColumnSizerAgent1.ColumnNamesMap;

            // Without a subscriber the args' defaults are used as they stand. For example,
            // SettingsCoordinatorName becomes "SettingsCoordinator", replacing the
            // "DefaultGridSettings" set in InitializeComponent, and ResizeToFit becomes false
            // although InitializeComponent set it true.
            if ( RequestedInformationForAgents != null )
            {
                RequestedInformationForAgents( this, info );
            }

            // grid organizer properties
            gridAgentOrganizer1.BucketName = info.BucketName;
            gridAgentOrganizer1.SettingsCoordinatorName = info.SettingsCoordinatorName;
            
            // gridcoluimsaveragent properties
            gridColumnSaverAgent1.SettingsCoordinator = info.SettingsCoordinatorName;

            // gridreadonly agent properties
            gridReadOnlyAgent1.RowSelectionMode = info.RowSelectionMode;
            // SelectionMethodFlags only kept a handler's value if RowSelectionMode was CheckBox
            // when it was set; otherwise the three-flag default is passed here.
            gridReadOnlyAgent1.RowSelectionWithCheckBox = info.SelectionMethodFlags;

            // agents shared properties
            gridAgentOrganizer1.ControlColumnsName = info.ControlColumnsName;
            gridAgentOrganizer1.RequiredColumnsName = info.RequiredColumnsName;
            
            // individual agent properties
            gridFacilitiesAgent1.ControlColumns = info.ControlColumnsName;
            gridFacilitiesAgent1.RequiredColumns = info.RequiredColumnsName;
            gridFacilitiesAgent1.ResizeToFit = info.ResizeToFitContent;
            
            gridShowHideColumnAgent1.RequiredColumns = info.RequiredColumnsName;
            gridShowHideColumnAgent1.ControlColumns = info.ControlColumnsName;

            gridColumnIndicatorsAgent1.ControlColumns = info.ControlColumnsName;

            gridColumnSizerAgent1.ColumnNamesMap = info.ColumnNamesMap;
            gridColumnSizerAgent1.DataSourceTableName = info.DataSourceTableName;
            gridColumnSizerAgent1.MetaDataLoaderName = info.MetadataLoaderName;

            // string formatter if not null
            if ( info.StringFormatter != null )
            {
                // A formatter is stored only when one was given, leaving any earlier session value
                // otherwise; _taskSession must not be null at this point.
                _taskSession.SetValue( Constants.StringFormatter,
                    info.StringFormatter );
            }

            // Reads the collection from the args, so agents a handler added or removed decide what
            // enters the pipeline.
            this.PopulateAgentActivationPipeline(info.GridAgentCollection);
        }

        private void PopulateAgentActivationPipeline( Collection<IRequireGridDataBoundGrid> collection )
        {  
            // The loop stops at the first failure, and agents added before the failing one stay in
            // the pipeline.
            foreach ( IRequireGridDataBoundGrid iagent in collection )
            {
                try
                {
                    gridAgentOrganizer1.ActivationPipeline.Add(
                        iagent );
                }
                catch(Exception iex)
                {
                    // Any failure while adding is reported as a duplicate agent, with the original
                    // error kept as the inner exception.
                    throw new Exception( "Agent already in the activation pipeline.\n" +
                        "You should remove this agent from the GridAgentCollection",
                        iex );
                }
            }
        }

        /// <summary>
        /// Passes the same args object on with this component as sender, so values a subscriber
        /// sets on it are the ones the read-only agent sees.
        /// </summary>
        private void OnNextControlInTabOrder( object sender,
            NextControlInTabOrderEventArgs e )
        {
            if ( NextControlInTabOrder != null )
                NextControlInTabOrder( this, e );
        }
        #endregion

        #region IDispose
		protected override void Dispose( bool disposing )
		{
			// Of the objects built in InitializeComponent, only the organizer is handed this
			// container; the agents are not.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #endregion IDispose

        #region InitializeComponent
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.gridAgentOrganizer1 = new Sage.Windows.Forms.AOF.Design.GridAgentOrganizerSyncfusion( this.components );
            this.gridFacilitiesAgent1 = new Sage.Windows.Forms.AOF.GridFacilitiesAgent();
            this.gridShowHideColumnAgent1 = new Sage.Windows.Forms.AOF.GridShowHideColumnAgent();
            this.gridFreezeColumnAgent1 = new Sage.Windows.Forms.AOF.GridFreezeColumnAgentSyncfusion();
            this.GridAlternatingRowColorAgentSyncfusion1 = new Sage.Windows.Forms.AOF.GridAlternatingRowColorAgentSyncfusion();
            this.gridColumnIndicatorsAgent1 = new Sage.Windows.Forms.AOF.GridColumnIndicatorsAgentSyncfusion();
            this.gridColumnSaverAgent1 = new Sage.Windows.Forms.AOF.GridColumnSaverAgentSyncfusion();
            this.gridReadOnlyAgent1 = new Sage.Windows.Forms.AOF.GridReadOnlyAgent();
            this.gridColumnSizerAgent1 = new Sage.Windows.Forms.AOF.GridColumnSizerAgentSyncfusion();
            ((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer1)).BeginInit();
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
            // gridFacilitiesAgent1
            // 
            this.gridFacilitiesAgent1.BufferColumn = "";
            this.gridFacilitiesAgent1.ControlColumns = "ControlColumns";
            this.gridFacilitiesAgent1.FillLastColumn = false;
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
            // gridFreezeColumnAgent1
            // 
            this.gridFreezeColumnAgent1.InstanceName = "GridFreezeColumnAgent";
            // 
            // GridAlternatingRowColorAgentSyncfusion1
            // 
            this.GridAlternatingRowColorAgentSyncfusion1.AlternatingColor = System.Drawing.Color.WhiteSmoke;
            this.GridAlternatingRowColorAgentSyncfusion1.InstanceName = "GridAlternatingRowColorAgentSyncfusion";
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
            // gridColumnSaverAgent1
            // 
            this.gridColumnSaverAgent1.InstanceName = "GridColumnSaverAgent";
            this.gridColumnSaverAgent1.SettingsCoordinator = "DefaultGridSettings";
            // 
            // gridReadOnlyAgent1
            // 
            this.gridReadOnlyAgent1.BestFitInterval = 1500;
            this.gridReadOnlyAgent1.ControlExtender = "ControlExtender";
            this.gridReadOnlyAgent1.InstanceName = "GridReadOnlyAgent";
            this.gridReadOnlyAgent1.RowSelectionMode = Sage.Windows.Forms.AOF.RowSelectionModes.SelectDeselect;
            this.gridReadOnlyAgent1.NextControlInTabOrder += new System.EventHandler<Sage.Windows.Forms.AOF.NextControlInTabOrderEventArgs>(this.OnNextControlInTabOrder);
            // 
            // gridColumnSizerAgent1
            // 
            this.gridColumnSizerAgent1.DataSourceTableName = null;
            this.gridColumnSizerAgent1.InstanceName = "GridColumnSizerAgent";
            this.gridColumnSizerAgent1.MetaDataLoaderName = "MetaDataLoader";
            this.gridColumnSizerAgent1.ShowMenus = true;
            ((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer1)).EndInit();
		}
        #endregion
        /// <summary>
        /// Must be set before Activate; a null grid fails in SetAgentProperties when
        /// GridControl.Name is read.
        /// </summary>
        private GridDataBoundGrid _grid;
        private TaskSession _taskSession;
        private System.ComponentModel.IContainer components;
        private GridAgentOrganizerSyncfusion gridAgentOrganizer1;
        private GridFacilitiesAgent gridFacilitiesAgent1;
        private GridColumnSaverAgentSyncfusion gridColumnSaverAgent1;
        private GridColumnIndicatorsAgentSyncfusion gridColumnIndicatorsAgent1;
        private GridAlternatingRowColorAgentSyncfusion GridAlternatingRowColorAgentSyncfusion1;
        private GridReadOnlyAgent gridReadOnlyAgent1;
        private GridFreezeColumnAgentSyncfusion gridFreezeColumnAgent1; 
        private GridShowHideColumnAgent gridShowHideColumnAgent1; 
        private GridColumnSizerAgentSyncfusion gridColumnSizerAgent1;
    }
}
