using System;
using System.ComponentModel;

using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.Design;


using Sage.AOF;
using System.Collections.ObjectModel;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.CompositeControls
{
    public partial class EditGridComponentSyncfusion : Component
    {
        GridDataBoundGrid _grid;
        TaskSession _taskSession;

        public event EventHandler<EditGridAgentInfoSyncfusionEventArgs> RequestedInformationForAgents;
        public event GridValidationBubbleHandler GridValidationBubble;
        public delegate void GridValidationBubbleHandler(object sender, EventArgs e);

        public EditGridComponentSyncfusion()
        {
            this.InitializeComponent();
        }

        public EditGridComponentSyncfusion(IContainer container)
        {
            container.Add(this);

            this.InitializeComponent();
        }

        /// <summary>
        /// Activates all the agents. 
        /// You must set all required properties before calling this method
        /// </summary>
        public void Activate()
        {
            SetAgentProperties();
            // SetAgentProperties must run first, since the organizer activates whatever grid,
            // session and agent pipeline were set up there.
            gridAgentOrganizer1.Activate();
            // The handler is attached on each call, so calling Activate more than once raises
            // GridValidationBubble once per call for a single bubble.
            gridValidationManagerAgent1.GridValidationBubble += new GridValidationManagerAgentSyncfusion.GridValidationBubbleHandler(GridValidationBubbleDisplayed);
        }

        void GridValidationBubbleDisplayed(object sender, EventArgs e)
        {
            // Raised with this component as the sender, so hosts see the component instead of the
            // internal validation agent.
            if (GridValidationBubble != null)
                GridValidationBubble(this, e);
        }

        /// <summary>
        /// Sets the TaskSession object and activates all the agents.
        /// You must set all required properties before calling this method
        /// </summary>
        /// <param name="tskSession">Instance of TaskSession object</param>
        public void Activate(TaskSession tskSession)
        {
            // Replaces any TaskSession set through the property before the agents are activated.
            this._taskSession = tskSession;
            Activate();
        }

        /// <summary>
        /// Get/Set the reference of grid object
        /// </summary>
        [Description("Must set the grid reference before activating component")]
        public Syncfusion.Windows.Forms.Grid.GridDataBoundGrid GridControl
        {
            get
            {
                return this._grid;
            }
            set
            {
                this._grid = value;
            }
        }

        /// <summary>
        /// Get/Set the reference of TaskSession object 
        /// Can set through design or through code
        /// You must set all required properties before calling this method
        /// </summary>
        [Browsable(true)]
        [Description("You must set a valid reference of TaskSession object before calling Activate() on the component \nAlternatively you can choose to call Activate with valid TaskSession instance")]
        public TaskSession TaskSession
        {
            get
            {
                return this._taskSession;
            }
            set
            {
                this._taskSession = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if performing a validation when a cancelable message is received. Defaults to false.
        /// </summary>
        public bool ValidateWhenCancelableMessageReceived
        {
            get
            {
                return gridValidationManagerAgent1.ValidateWhenCancelableMessageReceived;
            }
            set
            {
                gridValidationManagerAgent1.ValidateWhenCancelableMessageReceived = value;
            }
        }

        private void SetAgentProperties()
        {
            // Every organizer property set between BeginInit and EndInit is applied as one batch.
            gridAgentOrganizer1.BeginInit();

            gridAgentOrganizer1.workingSet = this._taskSession;
            gridAgentOrganizer1.Grid = GridControl;
            // GridControl must be set before Activate; a null grid throws here.
            gridAgentOrganizer1.GridName = GridControl.Name;

            Collection<IRequireGridDataBoundGrid> agentCollection = new Collection<IRequireGridDataBoundGrid>();
            agentCollection.Add(gridFacilitiesAgent1);
            agentCollection.Add(gridShowHideColumnAgent1);
            agentCollection.Add(gridCutCopyPasteAgent1);
            agentCollection.Add(gridUndoAgent1);
            agentCollection.Add(gridRowCommandsAgent1);
            agentCollection.Add(gridFillDownAgent1);
            agentCollection.Add(gridFreezeColumnAgent1);
            agentCollection.Add(gridColumnSizerAgent1);
            agentCollection.Add(gridColumnSaverAgent1);
            agentCollection.Add(gridColumnIndicatorsAgent1);
            agentCollection.Add(gridValidationManagerAgent1);
            agentCollection.Add(gridSortRemovalAgent1);
           
            // A fresh args object is built on every activation, so a later Activate call starts
            // again from the full default agent list.
            EditGridAgentInfoSyncfusionEventArgs args = new EditGridAgentInfoSyncfusionEventArgs(this._taskSession, GridControl, agentCollection);

            // Provide current column names mapping to the subscriber
            // When user has a custom mapping otherwise DataTableColumn is considered as column name
            args.ColumnNamesMap = gridColumnSizerAgent1.ColumnNamesMap;

            // Subscribers may replace or edit args.GridAgentCollection, so the pipeline is filled
            // from the args below and not from the local agentCollection.
            if (RequestedInformationForAgents != null)
                RequestedInformationForAgents(this, args);

            gridAgentOrganizer1.BucketName = args.BucketName;
            gridAgentOrganizer1.SettingsCoordinatorName = args.SettingsCoordinatorName;
            // The column saver takes the same settings coordinator name as the organizer, so saved
            // column layouts and the other grid settings share one coordinator.
            gridColumnSaverAgent1.SettingsCoordinator = args.SettingsCoordinatorName;

            gridAgentOrganizer1.ControlColumnsName = args.ControlColumnsName;
            gridAgentOrganizer1.RequiredColumnsName = args.RequiredColumnsName;

            gridFacilitiesAgent1.ControlColumns = args.ControlColumnsName;
            gridFacilitiesAgent1.RequiredColumns = args.RequiredColumnsName;
            gridFacilitiesAgent1.FillLastColumn = args.FillLastColumn;
            gridFacilitiesAgent1.ResizeToFit = args.ResizeToFitContent;

            gridShowHideColumnAgent1.RequiredColumns = args.RequiredColumnsName;
            gridShowHideColumnAgent1.ControlColumns = args.ControlColumnsName;

            gridColumnIndicatorsAgent1.ControlColumns = args.ControlColumnsName;

            gridColumnSizerAgent1.ColumnNamesMap = args.ColumnNamesMap;
            gridColumnSizerAgent1.DataSourceTableName = args.DataSourceTableName;
            gridColumnSizerAgent1.MetaDataLoaderName = args.MetadataLoaderName;

            // Needs a non-null TaskSession whenever a subscriber supplies a formatter; otherwise
            // this call throws.
            if(args.StringFormatter != null)            
                _taskSession.SetValue(Constants.StringFormatter, args.StringFormatter);               

            gridAgentOrganizer1.EndInit();

            // Runs after EndInit, so agents join the pipeline only once the organizer's names,
            // grid and session are set.
            PopulateActivationPipeline(args.GridAgentCollection);
        }

        /// <summary>
        /// Adds each agent in collection order; adding an agent that is already in the pipeline
        /// aborts activation.
        /// </summary>
        private void PopulateActivationPipeline(Collection<IRequireGridDataBoundGrid> collection)
        {
            foreach (IRequireGridDataBoundGrid agent in collection)
            {
                try
                {
                    this.gridAgentOrganizer1.ActivationPipeline.Add(agent);
                }
                catch (Exception ex)
                {
                    // Rethrows with the caught exception as the inner exception, so the original
                    // failure stays the cause; the message assumes any failure here means a
                    // duplicate agent.
                    throw new Exception("Agent already in the activation pipeline.\nYou should remove this agent from the GridAgentCollection", ex);
                }
            }
        }
    }
}
