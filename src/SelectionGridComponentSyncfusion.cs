/*
 * Event arguments through which a subscriber configures grid agents before they are activated. The
 * subscriber changes the writable settings and the agent collection in place, and the raiser reads
 * them back afterwards. Each writable setting starts from a field default, so an event with no
 * subscriber still yields usable values. Two abstract bases mirror each other: one for
 * GridDataBoundGrid with IRequireGridDataBoundGrid agents, one for Telerik RadGridView with
 * IRequireRadGridView agents. The concrete classes add row selection settings or FillLastColumn,
 * and their constructors chain through the base overloads, each adding one value.
 */
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System;
using System.Runtime.Serialization.Formatters;
using System.Xml.Serialization;

using Sage.AOF;
using Sage.Formatting;
using Sage.Windows.Forms.AOF;
using Syncfusion.Windows.Forms.Grid;
using System.Collections.Generic;

namespace Sage.Windows.Forms.CompositeControls
{
    #region EventArgs
    /// <summary>
    /// AgentInfoSyncfusionEventArgs
    /// </summary>   
    public abstract class AgentInfoSyncfusionEventArgs : EventArgs
    {
        /// <summary>
        /// AgentInfoSyncfusionEventArgs
        /// </summary>
        public AgentInfoSyncfusionEventArgs()
        {}

        /// <summary>
        /// AgentInfoSyncfusionEventArgs
        /// </summary>
        public AgentInfoSyncfusionEventArgs(TaskSession taskSession) :
            this()
        {
            // Constructors taking a session start with an empty agent collection; the
            // parameterless one leaves it null, so GridAgentCollection then returns null.
            _taskSession = taskSession;
            _gridAgentCollection = new Collection<IRequireGridDataBoundGrid>();
        }

        /// <summary>
        /// AgentInfoSyncfusionEventArgs
        /// </summary>
        public AgentInfoSyncfusionEventArgs(TaskSession taskSession, Collection<IRequireGridDataBoundGrid> agentCollection) :
            this(taskSession)
        {
            // The given collection replaces the empty one from the chained constructor and is held
            // by reference, so a handler's edits change the caller's list; passing null leaves
            // GridAgentCollection null.
            _gridAgentCollection = agentCollection;
        }

        /// <summary>
        /// AgentInfoSyncfusionEventArgs
        /// </summary>
        public AgentInfoSyncfusionEventArgs( TaskSession taskSession, GridDataBoundGrid grid, Collection<IRequireGridDataBoundGrid> agentCollection ) :
            this( taskSession, agentCollection )
        {
            // The grid can be set only here; CurrentGrid is null for args built with the other
            // constructors.
            _grid = grid;
        }

        /// <summary>
        /// BucketName
        /// </summary>
        public string BucketName
        {
            get
            {
                // SelectionGridComponent copies this to the organizer's BucketName after the
                // handler returns.
                return sBucketName;
            }
            set
            {
                sBucketName = value;
            }
        }

        /// <summary>
        /// SettingsCoordinatorName
        /// </summary>
        public string SettingsCoordinatorName
        {
            get
            {
                // Defaults to "SettingsCoordinator", not the "DefaultGridSettings" given to the
                // organizer and column saver in SelectionGridComponent's designer code, so with no
                // subscriber both end up with "SettingsCoordinator".
                return sSettingscoordinatorName;
            }
            set
            {
                sSettingscoordinatorName = value;
            }
        }

        /// <summary>
        /// StringFormatter
        /// </summary>
        public IStringFormatter StringFormatter
        {
            get
            {
                // Null by default; SelectionGridComponent writes it into the task session only
                // when a handler sets one.
                return _formatter;
            }
            set
            {
                _formatter = value;
            }
        }

        /// <summary>
        /// ControlColumnsName
        /// </summary>
        public string ControlColumnsName
        {
            get
            {
                // Passed by name to the organizer and the facilities, show/hide and indicator
                // agents; the default "ControlColumns" matches their designer values.
                return _controlColumnsName;
            }
            set
            {
                _controlColumnsName = value;
            }
        }

        /// <summary>
        /// RequiredColumnsName
        /// </summary>
        public string RequiredColumnsName
        {
            get
            {
                // Default "RequiredColumns"; copied to the organizer and the facilities and
                // show/hide agents.
                return _requiredColumnsName;
            }
            set
            {
                _requiredColumnsName = value;
            }
        }

        /// <summary>
        /// GridAgentCollection
        /// </summary>
        public Collection<IRequireGridDataBoundGrid> GridAgentCollection
        {
            get
            {
                // The collection reference cannot be replaced, but a handler may add, remove or
                // reorder agents, and SelectionGridComponent builds the activation pipeline from
                // what it then holds.
                return _gridAgentCollection;
            }
        }

        /// <summary>
        /// CurrentGrid
        /// </summary>
        public GridDataBoundGrid CurrentGrid
        {
            get
            {
                return _grid;
            }
        }

        /// <summary>
        /// ResizeToFitContent
        /// </summary>
        public bool ResizeToFitContent
        {
            get
            {
                // False unless a handler sets it; SelectionGridComponent copies it to the
                // facilities agent's ResizeToFit.
                return this._bResizeToFitContent;
            }
            set
            {
                _bResizeToFitContent = value;
            }
        }

        /// <summary>
        /// MetadataLoaderName
        /// </summary>
        public string MetadataLoaderName
        {
            get
            {
                // Default "MetaDataLoader", the same as the column sizer's designer value.
                return _metadataLoaderName;
            }
            set
            {
                _metadataLoaderName = value;
            }
        }

        /// <summary>
        /// DataSourceTableName
        /// </summary>
        public string DataSourceTableName
        {
            get
            {
                // Null unless set, and the column sizer then receives null.
                return _dataSourceTableName;
            }
            set
            {
                _dataSourceTableName = value;
            }
        }

        /// <summary>
        /// ColumnNamesMap
        /// </summary>
        public Dictionary<string,string> ColumnNamesMap
        {
            get
            {
                // SelectionGridComponent sets this to the column sizer's own map, so changes a
                // handler makes to it reach that agent, and hands a map assigned here on to it.
                return _columnNamesMap;
            }
            set
            {
                // Assigning null here ends with the column sizer holding no map.
                _columnNamesMap = value;
            }
        }

        #region Private Variables
        private TaskSession         _taskSession;
        private IStringFormatter    _formatter;
        private Collection<IRequireGridDataBoundGrid> _gridAgentCollection;
        private GridDataBoundGrid         _grid;
        private bool                _bResizeToFitContent;
        private string              _dataSourceTableName;
        private Dictionary<string,string>      _columnNamesMap;

        /// <summary>
        /// These are the values a raiser reads back when no handler changes them.
        /// </summary>
        private string sBucketName              = "DefaultGridSettings";        
        private string sSettingscoordinatorName = "SettingsCoordinator";
        private string _requiredColumnsName     = "RequiredColumns";
        private string _controlColumnsName      = "ControlColumns";
        private string _metadataLoaderName      = "MetaDataLoader";
        #endregion Private Variables
    }

    /// <summary>
    /// AgentInfoEventArgs
    /// </summary>   
    public abstract class AgentInfoEventArgs : EventArgs
    {
        /// <summary>
        /// AgentInfoEventArgs
        /// </summary>
        public AgentInfoEventArgs()
        { }

        /// <summary>
        /// AgentInfoEventArgs
        /// </summary>
        public AgentInfoEventArgs(TaskSession taskSession) :
            this()
        {
            // As in the data-bound base, only constructors taking a session create a collection,
            // and the parameterless one leaves GridAgentCollection null.
            _taskSession = taskSession;
            _gridAgentCollection = new Collection<IRequireRadGridView>();
        }

        /// <summary>
        /// AgentInfoEventArgs
        /// </summary>
        public AgentInfoEventArgs(TaskSession taskSession, Collection<IRequireRadGridView> agentCollection) :
            this(taskSession)
        {
            // A null collection passed here replaces the empty one, so GridAgentCollection is then
            // null.
            _gridAgentCollection = agentCollection;
        }

        /// <summary>
        /// AgentInfoEventArgs
        /// </summary>
        public AgentInfoEventArgs( TaskSession taskSession, Telerik.WinControls.UI.RadGridView grid, Collection<IRequireRadGridView> agentCollection ) :
            this( taskSession, agentCollection )
        {
            // CurrentGrid stays null unless this constructor is used.
            _grid = grid;
        }

        /// <summary>
        /// BucketName
        /// </summary>
        public string BucketName
        {
            get
            {
                return sBucketName;
            }
            set
            {
                sBucketName = value;
            }
        }

        /// <summary>
        /// SettingsCoordinatorName
        /// </summary>
        public string SettingsCoordinatorName
        {
            get
            {
                return sSettingscoordinatorName;
            }
            set
            {
                sSettingscoordinatorName = value;
            }
        }

        /// <summary>
        /// StringFormatter
        /// </summary>
        public IStringFormatter StringFormatter
        {
            get
            {
                return _formatter;
            }
            set
            {
                _formatter = value;
            }
        }

        /// <summary>
        /// ControlColumnsName
        /// </summary>
        public string ControlColumnsName
        {
            get
            {
                return _controlColumnsName;
            }
            set
            {
                _controlColumnsName = value;
            }
        }

        /// <summary>
        /// RequiredColumnsName
        /// </summary>
        public string RequiredColumnsName
        {
            get
            {
                return _requiredColumnsName;
            }
            set
            {
                _requiredColumnsName = value;
            }
        }

        /// <summary>
        /// GridAgentCollection
        /// </summary>
        public Collection<IRequireRadGridView> GridAgentCollection
        {
            get
            {
                // As in the data-bound version, the contents can change but the collection itself
                // cannot be replaced.
                return _gridAgentCollection;
            }
        }

        /// <summary>
        /// CurrentGrid
        /// </summary>
        public Telerik.WinControls.UI.RadGridView CurrentGrid
        {
            get
            {
                return _grid;
            }
        }

        /// <summary>
        /// ResizeToFitContent
        /// </summary>
        public bool ResizeToFitContent
        {
            get
            {
                return this._bResizeToFitContent;
            }
            set
            {
                _bResizeToFitContent = value;
            }
        }

        /// <summary>
        /// MetadataLoaderName
        /// </summary>
        public string MetadataLoaderName
        {
            get
            {
                return _metadataLoaderName;
            }
            set
            {
                _metadataLoaderName = value;
            }
        }

        /// <summary>
        /// DataSourceTableName
        /// </summary>
        public string DataSourceTableName
        {
            get
            {
                return _dataSourceTableName;
            }
            set
            {
                _dataSourceTableName = value;
            }
        }

        /// <summary>
        /// ColumnNamesMap
        /// </summary>
        public Dictionary<string, string> ColumnNamesMap
        {
            get
            {
                return _columnNamesMap;
            }
            set
            {
                _columnNamesMap = value;
            }
        }

        #region Private Variables
        private TaskSession         _taskSession;
        private IStringFormatter    _formatter;
        private Collection<IRequireRadGridView> _gridAgentCollection;
        private Telerik.WinControls.UI.RadGridView         _grid;
        private bool                _bResizeToFitContent;
        private string              _dataSourceTableName;
        private Dictionary<string, string>      _columnNamesMap;

        /// <summary>
        /// The defaults match those of AgentInfoSyncfusionEventArgs field for field.
        /// </summary>
        private string sBucketName              = "DefaultGridSettings";        
        private string sSettingscoordinatorName = "SettingsCoordinator";
        private string _requiredColumnsName = "RequiredColumns";
        private string _controlColumnsName = "ControlColumns";
        private string _metadataLoaderName = "MetaDataLoader";
        #endregion Private Variables
    }

    /// <summary>
    /// SelectionGridAgentInfoEventArgs
    /// </summary>   
    public class SelectionGridAgentInfoEventArgs : AgentInfoSyncfusionEventArgs
    {
        /// <summary>
        /// SelectionGridAgentInfoEventArgs
        /// </summary>
        public SelectionGridAgentInfoEventArgs()
        {}

        /// <summary>
        /// SelectionGridAgentInfoEventArgs
        /// </summary>
        public SelectionGridAgentInfoEventArgs(TaskSession taskSession) :
            base(taskSession)
        {}

        /// <summary>
        /// SelectionGridAgentInfoEventArgs
        /// </summary>
        public SelectionGridAgentInfoEventArgs(TaskSession taskSession, Collection<IRequireGridDataBoundGrid> agentCollection) :
            base(taskSession, agentCollection)
        {}

        /// <summary>
        /// SelectionGridAgentInfoEventArgs
        /// </summary>
        public SelectionGridAgentInfoEventArgs( TaskSession taskSession, GridDataBoundGrid grid, Collection<IRequireGridDataBoundGrid> agentCollection ) :
            base( taskSession, grid, agentCollection )
        {}

        /// <summary>
        /// RowSelectionMode
        /// </summary>
        public RowSelectionModes RowSelectionMode 
        {
            get 
            {
               // With no setter call this is the enum's zero value; SelectionGridComponent copies
               // whatever is here to the read-only agent, replacing its designer value.
               return eMode;
            }

            set
            {
                eMode = value;
            }
        }

        /// <summary>
        /// SelectionMethodFlags
        /// </summary>
        public CheckBoxSelectionFlags SelectionMethodFlags
        {
            get 
            {
                return eFlags;
            }

            set
            {
                // Flags are stored only while RowSelectionMode is CheckBox, so a handler must set
                // the mode first. Example: setting SelectAll while the mode is anything but
                // CheckBox leaves the getter returning SelectDeselect | SelectAll | DeSelectAll.
                // Setting the mode to CheckBox and then the flags keeps SelectAll. Changing the
                // mode away later keeps the last stored flags.
                if ( RowSelectionMode == RowSelectionModes.CheckBox )
                {
                    eFlags = value;
                }
            }
        }

        #region private variables
        private RowSelectionModes eMode;
        /// <summary>
        /// All three checkbox behaviours combined; this is what the read-only agent receives when
        /// no handler stores other flags.
        /// </summary>
        private CheckBoxSelectionFlags eFlags = ( CheckBoxSelectionFlags.SelectDeselect |
                                                   CheckBoxSelectionFlags.SelectAll |
                                                   CheckBoxSelectionFlags.DeSelectAll ); 
        #endregion private variables
    }

    /// <summary>
    /// EditGridAgentInfoSyncfusionEventArgs
    /// </summary>   
    public class EditGridAgentInfoSyncfusionEventArgs : AgentInfoSyncfusionEventArgs
    {
        /// <summary>
        /// EditGridAgentInfoSyncfusionEventArgs
        /// </summary>
        public EditGridAgentInfoSyncfusionEventArgs()
        { }

        /// <summary>
        /// EditGridAgentInfoSyncfusionEventArgs
        /// </summary>
        public EditGridAgentInfoSyncfusionEventArgs(TaskSession taskSession) :
            base(taskSession)
        { }

        /// <summary>
        /// EditGridAgentInfoSyncfusionEventArgs
        /// </summary>
        public EditGridAgentInfoSyncfusionEventArgs(TaskSession taskSession, Collection<IRequireGridDataBoundGrid> agentCollection) :
            base(taskSession, agentCollection)
        { }

        /// <summary>
        /// EditGridAgentInfoSyncfusionEventArgs
        /// </summary>
        public EditGridAgentInfoSyncfusionEventArgs( TaskSession taskSession, GridDataBoundGrid grid, Collection<IRequireGridDataBoundGrid> agentCollection ) :
            base( taskSession, grid, agentCollection )
        { }

        /// <summary>
        /// FillLastColumn
        /// </summary>
        public bool FillLastColumn
        {
            get
            {
                // Defaults to true, whereas the facilities agent in SelectionGridComponent's
                // designer code is given false for FillLastColumn.
                return _bFillLastColumn;
            }
            set
            {
                _bFillLastColumn = value;
            }
        }

        #region private variables
        private bool _bFillLastColumn = true; //default usage to date   
        #endregion private variables
    }

    /// <summary>
    /// EditGridAgentInfoEventArgs
    /// </summary>   
    public class EditGridAgentInfoEventArgs : AgentInfoEventArgs
    {
        /// <summary>
        /// EditGridAgentInfoEventArgs
        /// </summary>
        public EditGridAgentInfoEventArgs()
        { }

        /// <summary>
        /// EditGridAgentInfoEventArgs
        /// </summary>
        public EditGridAgentInfoEventArgs(TaskSession taskSession) :
            base(taskSession)
        { }

        /// <summary>
        /// EditGridAgentInfoEventArgs
        /// </summary>
        public EditGridAgentInfoEventArgs(TaskSession taskSession, Collection<IRequireRadGridView> agentCollection) :
            base(taskSession, agentCollection)
        { }

        /// <summary>
        /// EditGridAgentInfoEventArgs
        /// </summary>
        public EditGridAgentInfoEventArgs( TaskSession taskSession, Telerik.WinControls.UI.RadGridView grid, Collection<IRequireRadGridView> agentCollection ) :
            base( taskSession, grid, agentCollection )
        { }

        /// <summary>
        /// FillLastColumn
        /// </summary>
        public bool FillLastColumn
        {
            get
            {
                // Same default of true as the data-bound edit args.
                return _bFillLastColumn;
            }
            set
            {
                _bFillLastColumn = value;
            }
        }

        #region private variables
        private bool _bFillLastColumn = true; //default usage to date   
        #endregion private variables
    }
    #endregion EventArgs
}
