// Stand-in for the commercial UI library (DevExpress.XtraGrid), built on Windows Forms: the grid is a
// DataGridView bound to a DataSet table, with in-cell editors taken from the columns' ColumnEdit and
// an embedded navigator whose Append and Remove raise ButtonClick.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows a GridView's visible columns over a DataView of the table picked from DataSource and
    /// DataMember, and rebuilds those columns whenever the source, member, main view or EndInit
    /// changes them. Focus flows both ways: moving the current cell updates the view's focused row
    /// and column, and setting those on the view moves the current cell, with a syncing flag
    /// stopping the echo. ShowingEditor can veto any editor. A combo column gets a ComboBoxEdit
    /// laid over the cell, and that overlay closes on scroll, rebind or leaving it.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        internal const int InvalidRowHandle = int.MinValue;

        readonly DataGridView _grid = new DataGridView();
        object _dataSource;
        string _dataMember = "";
        BaseView _mainView;
        DataTable _table;
        DataView _view;
        ComboBoxEdit _editor;
        bool _syncing;

        public GridControl()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.AutoGenerateColumns = false;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.MultiSelect = false;
            _grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            _grid.CurrentCellChanged += (s, e) => OnCurrentCellChanged();
            _grid.CellBeginEdit += OnCellBeginEdit;
            _grid.CellClick += (s, e) => { if (e.RowIndex >= 0 && ColumnAt(e.ColumnIndex)?.ColumnEdit is RepositoryItemButtonEdit) (MainView as GridView)?.ShowEditor(); };
            _grid.CurrentCellDirtyStateChanged += (s, e) => { if (_grid.CurrentCell is DataGridViewCheckBoxCell) _grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            _grid.CellFormatting += OnCellFormatting;
            _grid.DataError += (s, e) => e.ThrowException = false;
            _grid.Scroll += (s, e) => CloseEditor();
            Controls.Add(_grid);

            EmbeddedNavigator.Dock = DockStyle.Bottom;
            EmbeddedNavigator.Visible = false;
            Controls.Add(EmbeddedNavigator);
        }

        public object DataSource { get => _dataSource; set { _dataSource = value; Rebind(); } }
        public string DataMember { get => _dataMember; set { _dataMember = value ?? ""; Rebind(); } }

        public BaseView MainView
        {
            get => _mainView;
            set { _mainView = value; if (value != null) value.GridControl = this; Rebind(); }
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public bool UseEmbeddedNavigator { get => EmbeddedNavigator.Visible; set => EmbeddedNavigator.Visible = value; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewCollection ViewCollection { get; } = new ViewCollection();

        public void BeginInit() { }

        public void EndInit()
        {
            EmbeddedNavigator.RebuildButtons();
            Rebind();
        }

        /// <summary>The rows shown, in row-handle order.</summary>
        internal DataView View
        {
            get
            {
                if (ResolveTable() != _table) Rebind();
                return _view;
            }
        }

        DataTable ResolveTable()
        {
            switch (_dataSource)
            {
                case DataTable table: return table;
                case DataView view: return view.Table;
                case DataSet set:
                    if (_dataMember.Length > 0) return set.Tables[_dataMember];
                    return set.Tables.Count > 0 ? set.Tables[0] : null;
                default: return null;
            }
        }

        void Rebind()
        {
            CloseEditor();
            var table = ResolveTable();
            if (table != _table)
            {
                _table = table;
                _view = table == null ? null : new DataView(table);
            }

            _syncing = true;
            try
            {
                _grid.DataSource = null;
                _grid.Columns.Clear();
                if (_table != null && _mainView is GridView gridView)
                {
                    // A column shows here when Visible is true, which is its default, and one left
                    // at VisibleIndex -1 follows the indexed ones in collection order; in
                    // DevExpress a new column starts hidden and a column at VisibleIndex -1 is not
                    // shown.
                    var shown = gridView.Columns.Where(c => c.Visible)
                        .Select((c, i) => new { c, key = c.VisibleIndex >= 0 ? c.VisibleIndex : 1000 + i })
                        .OrderBy(x => x.key).Select(x => x.c);
                    foreach (var col in shown)
                    {
                        bool isBool = _table.Columns.Contains(col.FieldName) && _table.Columns[col.FieldName].DataType == typeof(bool);
                        DataGridViewColumn column = isBool ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                        column.DataPropertyName = col.FieldName;
                        column.HeaderText = string.IsNullOrEmpty(col.Caption) ? col.FieldName : col.Caption;
                        column.Tag = col;
                        column.ReadOnly = col.OptionsColumn.ReadOnly || !col.OptionsColumn.AllowEdit || col.ColumnEdit is RepositoryItemButtonEdit;
                        // Header clicks never sort here, whereas DevExpress grid columns sort on a
                        // header click by default.
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                        if (col.Width > 0) column.Width = col.Width;
                        _grid.Columns.Add(column);
                    }
                }
                _grid.DataSource = _view;
            }
            finally { _syncing = false; }
        }

        GridColumn ColumnAt(int index) => index >= 0 && index < _grid.Columns.Count ? _grid.Columns[index].Tag as GridColumn : null;

        int IndexOf(GridColumn column)
        {
            foreach (DataGridViewColumn c in _grid.Columns)
                if (c.Tag == column) return c.Index;
            return -1;
        }

        void OnCurrentCellChanged()
        {
            var cell = _grid.CurrentCell;
            if (_syncing || cell == null || !(_mainView is GridView view)) return;
            view.SetFocus(cell.RowIndex, ColumnAt(cell.ColumnIndex));
        }

        /// <summary>Moves the grid's current cell to the view's focused cell.</summary>
        internal void SyncCurrentCell(GridView view)
        {
            int row = view.FocusedRowHandle, col = IndexOf(view.FocusedColumn);
            if (col < 0) col = _grid.CurrentCell?.ColumnIndex ?? (_grid.Columns.Count > 0 ? 0 : -1);
            if (row < 0 || col < 0 || row >= _grid.Rows.Count) return;
            _syncing = true;
            try { _grid.CurrentCell = _grid[col, row]; }
            catch (InvalidOperationException) { }
            finally { _syncing = false; }
        }

        void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!(_mainView is GridView view)) return;
            view.SetFocus(e.RowIndex, ColumnAt(e.ColumnIndex));
            e.Cancel = !view.RaiseShowingEditor();
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value is bool) return;
            e.Value = e.Value == null || e.Value == DBNull.Value ? "" : e.Value.ToString();
            e.FormattingApplied = true;
        }

        /// <summary>Starts the grid's own editor (text and check cells).</summary>
        internal void BeginCellEdit(GridView view)
        {
            SyncCurrentCell(view);
            if (_grid.CurrentCell != null) _grid.BeginEdit(true);
        }

        /// <summary>Shows a combo box over the cell, its list as wide as its items; each choice is written to the row at once.</summary>
        internal void ShowComboEditor(GridView view, GridColumn column, int row, RepositoryItemComboBox item)
        {
            CloseEditor();
            int col = IndexOf(column);
            if (col < 0 || row < 0 || row >= _grid.Rows.Count) return;
            var editor = new ComboBoxEdit(item) { Bounds = _grid.GetCellDisplayRectangle(col, row, false) };
            editor.DropDownWidth = item.Items.Aggregate(editor.Width, (width, i) => Math.Max(width, TextRenderer.MeasureText(editor.GetItemText(i), editor.Font).Width + SystemInformation.VerticalScrollBarWidth));
            editor.Sync(() => editor.SelectedIndex = item.Items.IndexOf(view.GetRowCellValue(row, column)));
            editor.SelectedIndexChanged += (s, e) => view.SetRowCellValue(row, column, editor.SelectedItem);
            editor.Leave += (s, e) => { if (IsHandleCreated) BeginInvoke((Action)CloseEditor); else CloseEditor(); };
            _editor = editor;
            _grid.Controls.Add(editor);
            editor.Focus();
        }

        void CloseEditor()
        {
            var editor = _editor;
            if (editor == null) return;
            _editor = null;
            editor.Detach();
            _grid.Controls.Remove(editor);
            editor.Dispose();
        }

        internal void RefreshGrid() => _grid.Invalidate();
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Row handles are positions in the bound table's rows. ShowingEditor is raised before any
    /// in-cell editor opens and may cancel it.
    /// </summary>
    public class GridView : BaseView
    {
        int _focusedRow;
        GridColumn _focusedColumn;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public event CancelEventHandler ShowingEditor;

        int RowCount => GridControl?.View?.Count ?? 0;

        public int FocusedRowHandle
        {
            get
            {
                int count = RowCount;
                return count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(_focusedRow, count - 1));
            }
            set { _focusedRow = value; GridControl?.SyncCurrentCell(this); }
        }

        public GridColumn FocusedColumn
        {
            get => _focusedColumn;
            set { _focusedColumn = value; GridControl?.SyncCurrentCell(this); }
        }

        internal void SetFocus(int row, GridColumn column)
        {
            _focusedRow = row;
            if (column != null) _focusedColumn = column;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            var view = GridControl?.View;
            return view != null && rowHandle >= 0 && rowHandle < view.Count ? view[rowHandle].Row : null;
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            var row = GetDataRow(rowHandle);
            return row == null ? -1 : row.Table.Rows.IndexOf(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            var row = GetDataRow(rowHandle);
            return row != null && column != null && row.Table.Columns.Contains(column.FieldName) ? row[column.FieldName] : null;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetDataRow(rowHandle);
            if (row != null && column != null) row[column.FieldName] = value ?? DBNull.Value;
        }

        public void DeleteRow(int rowHandle)
        {
            var row = GetDataRow(rowHandle);
            if (row != null) row.Table.Rows.Remove(row);
        }

        /// <summary>
        /// Only repaints the grid in this stub; in DevExpress RefreshData also updates the view
        /// from its data source.
        /// </summary>
        public void RefreshData() => GridControl?.RefreshGrid();

        /// <summary>
        /// Opens the focused cell's editor after ShowingEditor: a combo box column shows its list, a
        /// button column raises its repository item's Click, other cells start the grid's own editor.
        /// </summary>
        public void ShowEditor()
        {
            var column = FocusedColumn;
            int row = FocusedRowHandle;
            if (GridControl == null || column == null || row < 0 || !column.OptionsColumn.AllowEdit) return;
            // A button column that is not a combo box raises its item's Click as soon as the
            // editor would open; in DevExpress ShowEditor only opens the button editor, and clicks
            // come from pressing its buttons.
            if (column.ColumnEdit is RepositoryItemButtonEdit item)
            {
                if (!RaiseShowingEditor()) return;
                if (item is RepositoryItemComboBox combo) GridControl.ShowComboEditor(this, column, row, combo);
                else item.RaiseClick(GridControl);
            }
            else
            {
                GridControl.BeginCellEdit(this);
            }
        }

        internal bool RaiseShowingEditor()
        {
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            return !e.Cancel;
        }
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public ShowButtonModeEnum ShowButtonMode { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }
}
