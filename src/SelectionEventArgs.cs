using System;
using System.Data;

namespace Sage.Windows.Forms.CompositeControls
{
    /// <summary>
    /// SelectionEventArgs passes the currently selected row with a selection
    /// event
    /// </summary>
    public class SelectionEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="row">The currently selected row</param>
        public SelectionEventArgs(DataRow row)
        {
            // RefreshList in DataSetupListControl passes null when the list becomes empty, so
            // handlers must allow a null Row.
            _row = row;

        }

        /// <summary>
        /// Returns the selected row
        /// </summary>
        public DataRow Row
        {
            get
            {
                return _row;
            }
        }

        DataRow _row;
    }
}
