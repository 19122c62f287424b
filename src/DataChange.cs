/*
 * Pairs a kind of change with the DataRow it applies to; both are set in the constructor and can
 * be replaced later through the read-write properties, with no checks on either value.
 */
using System.Data;
using Sage.AOF;

namespace Sage.Windows.Forms.CompositeControls
{
    public class DataChange
    {
        public DataChange(ChangeType changeType, DataRow rowChanged)
        {
            _changeType = changeType;
            _rowChanged = rowChanged;
        }

        /// <summary>
        /// NoChange is the first member, so it is the default value of an unassigned ChangeType
        /// field.
        /// </summary>
        public enum ChangeType
        {
            NoChange,
            AddedRow,
            SavedRow,
            DeletedRow,
        }

        public DataChange.ChangeType TypeOfChange
        {
            get
            {
                return _changeType;
            }
            set
            {
                _changeType = value;
            }
        }

        public DataRow RowChanged
        {
            get
            {
                return _rowChanged;
            }
            set
            {
                _rowChanged = value;
            }
        }

        private DataChange.ChangeType _changeType;
        private DataRow _rowChanged;
    }
}
