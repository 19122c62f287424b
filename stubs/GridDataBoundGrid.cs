// Stand-in for Syncfusion's GridDataBoundGrid (Syncfusion.Windows.Forms.Grid), a paid grid that no
// registry serves. Written from the library's calls alone; the work is handed on to WinForms'
// DataGridView. Grid rows and columns count from 1: row 0 is the header row, column 0 the row header.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
    public delegate void GridRowEventHandler(object sender, GridRowEventArgs e);

    public class GridRowEventArgs : EventArgs
    {
        public GridRowEventArgs(int rowIndex)
        {
            RowIndex = rowIndex;
        }

        public int RowIndex { get; private set; }

        public bool Cancel { get; set; }
    }

    public enum GridShowCurrentCellBorder
    {
        GrayWhenLostFocus
    }

    public enum GridSortBehavior
    {
        DoubleClickHeader,
        DoubleClick
    }

    public class GridBoundColumn
    {
        public string MappingName { get; set; }

        public string HeaderText { get; set; }
    }

    /// <summary>A cell of the grid: its shown value.</summary>
    public class GridCellInfo
    {
        internal GridCellInfo(object cellValue)
        {
            CellValue = cellValue;
        }

        public object CellValue { get; private set; }
    }

    /// <summary>Selected grid rows from Top to Bottom.</summary>
    public class GridRangeInfo
    {
        internal GridRangeInfo(int top, int bottom)
        {
            Top = top;
            Bottom = bottom;
        }

        public int Top { get; private set; }

        public int Bottom { get; private set; }
    }

    public class GridRangeInfoList : IEnumerable<GridRangeInfo>
    {
        readonly GridDataBoundGrid _grid;

        internal GridRangeInfoList(GridDataBoundGrid grid)
        {
            _grid = grid;
        }

        public int Count
        {
            get { return Ranges().Count; }
        }

        public void Clear()
        {
            _grid.ClearSelection();
        }

        public IEnumerator<GridRangeInfo> GetEnumerator()
        {
            return Ranges().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        // Runs of neighbouring selected rows, in grid order.
        List<GridRangeInfo> Ranges()
        {
            List<GridRangeInfo> ranges = new List<GridRangeInfo>();
            IEnumerable<int> rows = _grid.SelectedCells.Cast<DataGridViewCell>()
                .Select(cell => cell.RowIndex + 1).Distinct().OrderBy(row => row);
            foreach (int row in rows)
            {
                GridRangeInfo last = ranges.LastOrDefault();
                if (last != null && last.Bottom == row - 1)
                    ranges[ranges.Count - 1] = new GridRangeInfo(last.Top, row);
                else
                    ranges.Add(new GridRangeInfo(row, row));
            }
            return ranges;
        }
    }

    public class GridModel
    {
        readonly GridDataBoundGrid _grid;

        internal GridModel(GridDataBoundGrid grid)
        {
            _grid = grid;
        }

        public GridRangeInfoList SelectedRanges
        {
            get { return new GridRangeInfoList(_grid); }
        }

        public int ColCount
        {
            get { return _grid.Columns.Count; }
        }
    }

    public class GridBinder
    {
        /// <summary>The list position of a grid row.</summary>
        public int RowIndexToPosition(int rowIndex)
        {
            return rowIndex - 1;
        }
    }

    public class GridCurrentCell
    {
        readonly GridDataBoundGrid _grid;

        internal GridCurrentCell(GridDataBoundGrid grid)
        {
            _grid = grid;
        }

        /// <summary>The current grid row; 0 when there is none.</summary>
        public int RowIndex
        {
            get { return Math.Max(_grid.CurrentCellAddress.Y, -1) + 1; }
        }
    }

    public class GridProperties
    {
        readonly GridDataBoundGrid _grid;
        bool _horzLines = true;
        bool _vertLines = true;

        internal GridProperties(GridDataBoundGrid grid)
        {
            _grid = grid;
        }

        public bool ColHeaders
        {
            get { return _grid.ColumnHeadersVisible; }
            set { _grid.ColumnHeadersVisible = value; }
        }

        public bool RowHeaders
        {
            get { return _grid.RowHeadersVisible; }
            set { _grid.RowHeadersVisible = value; }
        }

        public Color BackgroundColor
        {
            get { return _grid.BackgroundColor; }
            set { _grid.BackgroundColor = value; }
        }

        public Color GridLineColor
        {
            get { return _grid.GridColor; }
            set { _grid.GridColor = value; }
        }

        public bool DisplayHorzLines
        {
            get { return _horzLines; }
            set { _horzLines = value; ApplyLines(); }
        }

        public bool DisplayVertLines
        {
            get { return _vertLines; }
            set { _vertLines = value; ApplyLines(); }
        }

        void ApplyLines()
        {
            _grid.CellBorderStyle = _horzLines
                ? (_vertLines ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleHorizontal)
                : (_vertLines ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None);
        }
    }

    /// <summary>
    /// A grid bound to a DataView, a DataTable or a plain IList. A plain list is shown from a copy
    /// that Refresh re-reads: a list of objects shows their public properties, a list of plain
    /// values one column with the value itself.
    /// </summary>
    public class GridDataBoundGrid : DataGridView
    {
        object _dataSource;
        string _dataMember = string.Empty;
        object[] _shownItems;
        int _moving;
        bool _vetoed;
        int _settingAddress;

        public GridDataBoundGrid()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            Properties = new GridProperties(this);
            Model = new GridModel(this);
            Binder = new GridBinder();
            GridBoundColumns = new Collection<GridBoundColumn>();
        }

        /// <summary>Raised when the current row is about to be left; Cancel keeps it.</summary>
        public new event GridRowEventHandler RowLeave;

        /// <summary>Raised when a row has become the current row.</summary>
        public new event GridRowEventHandler RowEnter;

        /// <summary>Set by the read-only agent: takes Tab (true) or Shift+Tab (false).</summary>
        internal Func<bool, bool> TabPressed;

        public GridProperties Properties { get; private set; }

        public GridModel Model { get; private set; }

        public GridBinder Binder { get; private set; }

        public Collection<GridBoundColumn> GridBoundColumns { get; private set; }

        public GridRangeInfoList Selections
        {
            get { return Model.SelectedRanges; }
        }

        public new GridCurrentCell CurrentCell
        {
            get { return new GridCurrentCell(this); }
        }

        public new GridCellInfo this[int rowIndex, int colIndex]
        {
            get
            {
                if (colIndex < 1)
                    return new GridCellInfo(null);
                if (rowIndex == 0)
                    return new GridCellInfo(Columns[colIndex - 1].HeaderText);
                return new GridCellInfo(Rows[rowIndex - 1].Cells[colIndex - 1].Value);
            }
        }

        public new object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                Bind();
            }
        }

        public new string DataMember
        {
            get { return _dataMember; }
            set
            {
                _dataMember = value ?? string.Empty;
                Bind();
            }
        }

        public bool EnableEdit
        {
            get { return !ReadOnly; }
            set { ReadOnly = !value; }
        }

        public bool EnableRemove
        {
            get { return AllowUserToDeleteRows; }
            set { AllowUserToDeleteRows = value; }
        }

        /// <summary>
        /// AllowDragSelectedCols and the six properties after it are only stored here; nothing in
        /// this stub reads them. Syncfusion's grid does act on them, for example using SortBehavior
        /// to decide whether a header double-click sorts.
        /// </summary>
        public bool AllowDragSelectedCols { get; set; }

        public bool OptimizeInsertRemoveCells { get; set; }

        public GridShowCurrentCellBorder ShowCurrentCellBorderBehavior { get; set; }

        public bool SmartSizeBox { get; set; }

        public GridSortBehavior SortBehavior { get; set; }

        public bool UseListChangedEvent { get; set; }

        public bool ThemesEnabled { get; set; }

        public void BeginUpdate()
        {
            // SuspendLayout holds back only layout, not painting, so the grid can still repaint
            // between the two calls. Syncfusion's BeginUpdate, by contrast, holds back drawing
            // until EndUpdate.
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout();
            Invalidate();
        }

        /// <summary>Scrolls so that the grid row is the first shown.</summary>
        public void SetTopRow(int rowIndex)
        {
            if (rowIndex >= 1 && rowIndex <= Rows.Count)
                FirstDisplayedScrollingRowIndex = rowIndex - 1;
        }

        /// <summary>Re-reads a plain bound list, so that items added or removed show, and repaints.</summary>
        public override void Refresh()
        {
            IList list = PlainList();
            if (list != null && !list.Cast<object>().SequenceEqual(_shownItems))
                Bind();
            base.Refresh();
        }

        /// <summary>Makes the grid row current and selected, through RowLeave and RowEnter.</summary>
        internal void SelectGridRow(int rowIndex)
        {
            DataGridViewColumn column = Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
            if (column == null)
                return;
            MoveCurrentRow(() => base.CurrentCell = Rows[rowIndex - 1].Cells[column.Index]);
        }

        IList PlainList()
        {
            IList list = _dataSource as IList;
            return list != null && !(list is IBindingList) ? list : null;
        }

        void Bind()
        {
            object shown = _dataSource;
            IList list = PlainList();
            if (list != null)
            {
                _shownItems = list.Cast<object>().ToArray();
                Type type = _shownItems.Length > 0 ? _shownItems[0].GetType() : typeof(object);
                bool objects = !(type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(object))
                    && _shownItems.All(item => item != null && item.GetType() == type);
                if (objects)
                {
                    Array copy = Array.CreateInstance(type, _shownItems.Length);
                    Array.Copy(_shownItems, copy, _shownItems.Length);
                    shown = copy;
                }
                else
                {
                    shown = _shownItems.Select(item => new ValueItem(item)).ToList();
                }
            }

            AutoGenerateColumns = GridBoundColumns.Count == 0;
            if (!AutoGenerateColumns && Columns.Count == 0)
            {
                foreach (GridBoundColumn column in GridBoundColumns)
                {
                    DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
                    gridColumn.Name = column.MappingName;
                    gridColumn.DataPropertyName = column.MappingName;
                    gridColumn.HeaderText = column.HeaderText;
                    Columns.Add(gridColumn);
                }
            }

            base.DataSource = null;
            base.DataMember = list == null ? _dataMember : string.Empty;
            base.DataSource = shown;
        }

        // Runs a move of the current cell made by the mouse, the keyboard or code. A move that
        // RowLeave cancels keeps the current row, selected.
        void MoveCurrentRow(Action move)
        {
            _moving++;
            _vetoed = false;
            try
            {
                move();
            }
            finally
            {
                _moving--;
            }
            if (_vetoed && CurrentRow != null)
            {
                ClearSelection();
                CurrentRow.Selected = true;
            }
        }

        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            int oldRow = CurrentCellAddress.Y;
            bool rowChanges = _moving > 0 && rowIndex != oldRow;
            if (rowChanges && oldRow >= 0 && RowLeave != null)
            {
                GridRowEventArgs leave = new GridRowEventArgs(oldRow + 1);
                RowLeave(this, leave);
                if (leave.Cancel)
                {
                    _vetoed = true;
                    return false;
                }
            }

            _settingAddress++;
            try
            {
                if (!base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick))
                    return false;
            }
            finally
            {
                _settingAddress--;
            }

            if (rowChanges && rowIndex >= 0 && RowEnter != null)
                RowEnter(this, new GridRowEventArgs(rowIndex + 1));
            return true;
        }

        // Mono's grid follows the binding's new position by selecting the current row alone; the
        // move itself decides the selection, so that rows can be added to it.
        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            if (selected || _settingAddress == 0)
                base.SetSelectedRowCore(rowIndex, selected);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            MoveCurrentRow(() => base.OnMouseDown(e));
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // Mono's grid deletes the selected rows without raising UserDeletingRow: it is raised
            // here first, and a cancel keeps the rows.
            if (e.KeyCode == Keys.Delete && AllowUserToDeleteRows && !IsCurrentCellInEditMode)
            {
                foreach (DataGridViewRow row in SelectedRows)
                {
                    DataGridViewRowCancelEventArgs deleting = new DataGridViewRowCancelEventArgs(row);
                    OnUserDeletingRow(deleting);
                    if (deleting.Cancel)
                        return true;
                }
            }
            bool processed = false;
            MoveCurrentRow(() => processed = base.ProcessDataGridViewKey(e));
            return processed;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift)) && TabPressed != null
                && TabPressed(keyData == Keys.Tab))
            {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>A plain value shown as the grid's one column.</summary>
        public class ValueItem
        {
            internal ValueItem(object value)
            {
                Value = value;
            }

            public object Value { get; private set; }
        }
    }
}
