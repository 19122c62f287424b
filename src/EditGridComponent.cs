/*
 * Wraps a Telerik RadGridView with a set of grid agents and activates them through a grid agent
 * organizer. Callers set GridControl and TaskSession, or pass the session to Activate. Activate
 * then fills the organizer from the session and grid, and raises RequestedInformationForAgents so
 * a handler can supply names, settings and the agent list. It copies those answers onto the
 * organizer and agents, and finally adds each listed agent to the organizer's activation pipeline.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Telerik.WinControls.UI;
using Sage.Diagnostics.Contracts;
using Sage.Windows.Forms.AOF;
using Sage.AOF;
using Sage.Diagnostics;
using System.Collections.ObjectModel;


namespace Sage.Windows.Forms.CompositeControls
{
	public class EditGridComponent : Component
	{
		#region Construction
		public EditGridComponent()
		{
			InitializeComponent();
		}

		public EditGridComponent(IContainer container)
		{
			// Adding this component to the container lets the container dispose it along with its
			// other members.
			container.Add(this);

			InitializeComponent();
		}
		#endregion

		#region Private Variables
		private RadGridView _grid;
		private TaskSession _taskSession;
		#endregion

		#region Events
		public event EventHandler<EditGridAgentInfoEventArgs> RequestedInformationForAgents;

		#endregion

		#region Public Properties
		/// <summary>
		/// Activate reads GridControl.Name, so the grid must be assigned first; a null grid fails
		/// there with a NullReferenceException.
		/// </summary>
		[Description("Must set the grid reference before activating component")]
		public RadGridView GridControl
		{
			get
			{
				return _grid;
			}

			set
			{
				_grid = value;
			}
		}
		/// <summary>
		/// Reference to the TaskSession object
		/// </summary>
		[Browsable(true)]
		[Description("You must set a valid reference of TaskSession object before calling Activate() on the component \nAlternatively you can choose to call Activate with valid TaskSession instance")]
			public TaskSession TaskSession
			{
				get
				{
					return _taskSession;
				}
				set
				{
					_taskSession = value;
				}
			}
		#endregion

		#region Public Methods
		/// <summary>
		/// Activate the edit grid with settings, validators etc.
		/// </summary>
		public void Activate()
		{
			SetAgentProperties();
			gridAgentOrganizer1.Activate();
		}

		/// <summary>
		/// Activates the edit grid with the provided task session. The caller can obtain 
		/// the _taskSession to be used from the RequestedInformationForAgents event.
		/// </summary>
		/// <param name="tskSession"></param>
		public void Activate(TaskSession tskSession)
		{
			// The session is stored in the same field as the TaskSession property, so it replaces
			// any value set there earlier.
			_taskSession = tskSession;
			Activate();
		}
		#endregion

		#region Private Methods
		void SetAgentProperties()
		{
			// All organizer settings are assigned between BeginInit and EndInit, following the
			// ISupportInitialize pattern. The activation pipeline is filled only after EndInit.
			gridAgentOrganizer1.BeginInit();
			gridAgentOrganizer1.workingSet = _taskSession;
			gridAgentOrganizer1.Grid = this.GridControl;
			gridAgentOrganizer1.GridName = GridControl.Name;
			// This list is handed to the event args, and the pipeline is later built from
			// args.GridAgentCollection rather than from this local variable.
			Collection<IRequireRadGridView> collectionOfGridAgents = new Collection<IRequireRadGridView>();
			collectionOfGridAgents.Add(gridFacilitiesAgent1);
			collectionOfGridAgents.Add(gridColumnSaverAgent1);
			collectionOfGridAgents.Add(gridRowCommandsAgent1);
			EditGridAgentInfoEventArgs args = new EditGridAgentInfoEventArgs(_taskSession,
																			  this.GridControl,
																			  collectionOfGridAgents
																			  );
			// With no subscribers, the args keep their own defaults, and those defaults are still
			// copied onto the organizer and agents below.
			if (RequestedInformationForAgents != null)
			{
				this.RequestedInformationForAgents( this, args );
			}
			//Now since we got the details we can use the arguments and assign them accordingly
			gridAgentOrganizer1.BucketName = args.BucketName;
			gridAgentOrganizer1.SettingsCoordinatorName = args.SettingsCoordinatorName;
			gridAgentOrganizer1.ControlColumnsName = args.ControlColumnsName;
			gridAgentOrganizer1.RequiredColumnsName = args.RequiredColumnsName;
			// These assignments overwrite the values set in InitializeComponent, such as
			// DefaultGridSettings and ControlColumns.
			gridColumnSaverAgent1.SettingsCoordinator = args.SettingsCoordinatorName;
			gridFacilitiesAgent1.ControlColumns = args.ControlColumnsName;
			gridFacilitiesAgent1.RequiredColumns = args.RequiredColumnsName;
			gridFacilitiesAgent1.FillLastColumn = args.FillLastColumn;
			gridFacilitiesAgent1.ResizeToFit = args.ResizeToFitContent;

			//we can also set the stringformatter being used for this control
			if (args.StringFormatter != null)
			{
				((WorkingSetV1)_taskSession).SetValue(Constants.StringFormatter, args.StringFormatter);
			}

			gridAgentOrganizer1.EndInit();
			//populate the activation pipeline
			PopulateActivationPipeline(args.GridAgentCollection); 
		}

		private void PopulateActivationPipeline(Collection<IRequireRadGridView> collection)
		{
			// Agents are added in collection order. An exception stops the loop, and agents added
			// before it stay in the pipeline.
			foreach (IRequireRadGridView agent in collection)
			{
				try
				{
					gridAgentOrganizer1.ActivationPipeline.Add(agent);
				}
				catch (Exception ex)
				{
					// Any failure while adding an agent is reported as a duplicate, with the caught
					// exception kept as the inner one.
					throw new Exception("Agent already in the activation pipeline." +
										"\nYou should remove this agent from the GridAgentCollection"
										, ex );

				}
					
			}
		}
		#endregion

		#region Clean Up
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Only the organizer was created with this container, so this disposes the
				// organizer but not the three agents.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code

		private IContainer components;
		private GridViewFacilitiesAgent gridFacilitiesAgent1;
		private GridShowHideColumnAgent gridShowHideColumnAgent1;
		private GridUndoAgent gridUndoAgent1;
		private GridFillDownAgentSyncfusion gridFillDownAgent1;
		private GridCutCopyPasteAgentSyncfusion gridCutCopyPasteAgent1;
		private GridColumnSaverAgent gridColumnSaverAgent1;
		private Sage.Windows.Forms.AOF.Design.GridAgentOrganizer gridAgentOrganizer1;
		private GridRowCommandsAgent gridRowCommandsAgent1;
		private GridColumnSizerAgentSyncfusion gridColumnSizerAgent1;
		private GridSortRemovalAgent gridSortRemovalAgent1;


		/// <summary> 
		/// Required method for Designer support - do not modify 
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.gridAgentOrganizer1 = new Sage.Windows.Forms.AOF.Design.GridAgentOrganizer(this.components);
			this.gridFacilitiesAgent1 = new Sage.Windows.Forms.AOF.GridViewFacilitiesAgent();
			this.gridColumnSaverAgent1 = new Sage.Windows.Forms.AOF.GridColumnSaverAgent();
			this.gridRowCommandsAgent1 = new Sage.Windows.Forms.AOF.GridRowCommandsAgent();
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
			// gridColumnSaverAgent1
			// 
			this.gridColumnSaverAgent1.InstanceName = "GridColumnSaverAgent";
			this.gridColumnSaverAgent1.SettingsCoordinator = "DefaultGridSettings";
			// 
			// gridRowCommandsAgent1
			// 
			this.gridRowCommandsAgent1.AllowDelete = true;
			this.gridRowCommandsAgent1.ConfirmDeleteCaption = "Confirm Delete";
			this.gridRowCommandsAgent1.ConfirmDeletePrompt = "This operation cannot be undone.\r\n\r\nAre you sure that you want to continue?";
			this.gridRowCommandsAgent1.InstanceName = "GridRowCommandsAgent";
			((System.ComponentModel.ISupportInitialize)(this.gridAgentOrganizer1)).EndInit();

		}
		#endregion
	}
}
