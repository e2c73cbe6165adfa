// Stand-in for the commercial UI library (DevExpress.XtraTreeList), built on Windows Forms: a
// TreeView showing the rows of a DataSet table as a tree linked by KeyFieldName and ParentFieldName.
// The nodes follow the table: rows added, changed or removed show on the next look.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Shows the rows of the table picked from DataSource and DataMember as TreeView nodes, putting
    /// each row under the row whose KeyFieldName value equals its ParentFieldName value; a row with
    /// no such parent, or pointing at itself, becomes a root. Node objects are rebuilt lazily
    /// behind a dirty flag that the DataView's ListChanged sets, and are reused per DataRow so that
    /// expansion and focus outlive a rebuild. The TreeView is refilled from them at once on a focus
    /// change, ExpandAll, Refresh or handle creation, and through one queued BeginInvoke after row
    /// changes.
    /// </summary>
    public class TreeList : Control, ISupportInitialize
    {
        const string LinkGap = "     ";

        readonly TreeView _tree = new TreeView();
        object _dataSource;
        string _dataMember = "";
        DataTable _table;
        DataView _view;
        bool _dirty = true, _visualStale = true, _syncPending, _syncing;
        TreeListNodes _roots = new TreeListNodes(new List<TreeListNode>());
        Dictionary<DataRow, TreeListNode> _byRow = new Dictionary<DataRow, TreeListNode>();
        TreeListNode _focused;

        public TreeList()
        {
            _tree.Dock = DockStyle.Fill;
            _tree.HideSelection = false;
            _tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
            _tree.DrawNode += OnDrawNode;
            _tree.NodeMouseClick += OnNodeMouseClick;
            _tree.AfterSelect += (s, e) => { if (!_syncing) _focused = e.Node?.Tag as TreeListNode; };
            _tree.AfterExpand += (s, e) => { if (!_syncing && e.Node.Tag is TreeListNode n) n.Expanded = true; };
            _tree.AfterCollapse += (s, e) => { if (!_syncing && e.Node.Tag is TreeListNode n) n.Expanded = false; };
            _tree.MouseDown += (s, e) => OnMouseDown(e);
            _tree.DragOver += (s, e) => OnDragOver(e);
            _tree.DragDrop += (s, e) => OnDragDrop(e);
            Controls.Add(_tree);
        }

        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public string PreviewFieldName { get; set; } = "";
        public object DataSource { get => _dataSource; set { _dataSource = value; _dirty = true; } }
        public string DataMember { get => _dataMember; set { _dataMember = value ?? ""; _dirty = true; } }

        public override bool AllowDrop
        {
            get => base.AllowDrop;
            set { base.AllowDrop = value; _tree.AllowDrop = value; }
        }

        /// <summary>The top-level nodes: rows whose parent value matches no row's key.</summary>
        public TreeListNodes Nodes { get { EnsureNodes(); return _roots; } }

        public TreeListNode FocusedNode
        {
            get { EnsureNodes(); return _focused; }
            set { _focused = value; SyncVisual(); }
        }

        public TreeListMultiSelection Selection => new TreeListMultiSelection(FocusedNode);

        /// <summary>The DataRowView behind the node.</summary>
        public object GetDataRecordByNode(TreeListNode node)
        {
            EnsureNodes();
            return node?.Record;
        }

        /// <summary>Removes the node's row and the rows of all nodes under it from the table.</summary>
        public void DeleteNode(TreeListNode node)
        {
            if (node == null) return;
            EnsureNodes();
            var rows = new List<DataRow>();
            Collect(node, rows);
            foreach (var row in rows)
                if (row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted) row.Table.Rows.Remove(row);
        }

        static void Collect(TreeListNode node, List<DataRow> rows)
        {
            if (node.Record == null) return;
            rows.Add(node.Record.Row);
            foreach (var child in node.Children) Collect(child, rows);
        }

        public void ExpandAll()
        {
            EnsureNodes();
            foreach (var node in _byRow.Values) node.Expanded = true;
            SyncVisual();
        }

        public override void Refresh()
        {
            SyncVisual();
            base.Refresh();
        }

        /// <summary>The node at a point in the tree's client coordinates.</summary>
        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            EnsureNodes();
            if (_visualStale) SyncVisual();
            return new TreeListHitInfo(_tree.GetNodeAt(pt)?.Tag as TreeListNode);
        }

        public void BeginInit() { }
        public void EndInit() { _dirty = true; }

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

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            _dirty = true;
            _visualStale = true;
            if (IsHandleCreated && !_syncPending)
            {
                _syncPending = true;
                BeginInvoke((Action)(() => { _syncPending = false; if (_visualStale) SyncVisual(); }));
            }
        }

        /// <summary>Rebuilds the nodes from the table when it changed; a row keeps its node object.</summary>
        internal void EnsureNodes()
        {
            var table = ResolveTable();
            if (table != _table)
            {
                if (_view != null) _view.ListChanged -= OnListChanged;
                _table = table;
                _view = table == null ? null : new DataView(table);
                if (_view != null) _view.ListChanged += OnListChanged;
                _dirty = true;
            }

            if (!_dirty) return;
            _dirty = false;
            _visualStale = true;

            var old = _byRow;
            _byRow = new Dictionary<DataRow, TreeListNode>();
            var roots = new List<TreeListNode>();
            if (_view != null)
            {
                var all = new List<TreeListNode>();
                var byKey = new Dictionary<object, TreeListNode>();
                bool hasKey = _table.Columns.Contains(KeyFieldName), hasParent = _table.Columns.Contains(ParentFieldName);
                foreach (DataRowView record in _view)
                {
                    if (!old.TryGetValue(record.Row, out var node)) node = new TreeListNode(this);
                    node.Record = record;
                    node.Children = new List<TreeListNode>();
                    _byRow[record.Row] = node;
                    all.Add(node);
                    if (hasKey && record.Row[KeyFieldName] != DBNull.Value) byKey[record.Row[KeyFieldName]] = node;
                }

                foreach (var node in all)
                {
                    object parentKey = hasParent ? node.Record.Row[ParentFieldName] : DBNull.Value;
                    if (parentKey != DBNull.Value && byKey.TryGetValue(parentKey, out var parent) && parent != node)
                        parent.Children.Add(node);
                    else roots.Add(node);
                }
            }

            _roots = new TreeListNodes(roots);
            if (_focused != null && (_focused.Record == null || !_byRow.ContainsKey(_focused.Record.Row))) _focused = null;
        }

        TreeListColumn ShownColumn(bool link) => Columns
            .Select((c, i) => new { c, key = c.VisibleIndex >= 0 ? c.VisibleIndex : 1000 + i })
            .Where(x => x.c.Visible && (x.c.ColumnEdit is RepositoryItemHyperLinkEdit) == link &&
                        (link || (x.c.FieldName != KeyFieldName && x.c.FieldName != ParentFieldName)))
            .OrderBy(x => x.key).Select(x => x.c).FirstOrDefault();

        string CellText(TreeListNode node, TreeListColumn column) =>
            column == null || node.Record == null || !_table.Columns.Contains(column.FieldName) ? "" : Convert.ToString(node.Record.Row[column.FieldName]);

        void SyncVisual()
        {
            EnsureNodes();
            _visualStale = false;
            _syncing = true;
            try
            {
                // Each node shows only the first shown text column (key and parent fields skipped)
                // and the first shown hyperlink column, joined in one label; DevExpress shows
                // every visible column as its own cell, and here too Visible defaults to true
                // where DevExpress columns start hidden.
                TreeListColumn text = ShownColumn(false), link = ShownColumn(true);
                _tree.BeginUpdate();
                _tree.Nodes.Clear();
                AddVisual(_tree.Nodes, _roots.List, text, link);
                _tree.EndUpdate();
            }
            finally { _syncing = false; }
        }

        void AddVisual(TreeNodeCollection target, List<TreeListNode> nodes, TreeListColumn text, TreeListColumn link)
        {
            foreach (var node in nodes)
            {
                string linkText = CellText(node, link);
                var treeNode = new TreeNode(CellText(node, text) + (linkText.Length > 0 ? LinkGap + linkText : "")) { Tag = node };
                target.Add(treeNode);
                AddVisual(treeNode.Nodes, node.Children, text, link);
                if (node.Expanded) treeNode.Expand();
                if (node == _focused) _tree.SelectedNode = treeNode;
            }
        }

        void OnDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (!(e.Node.Tag is TreeListNode node) || e.Bounds.IsEmpty)
            {
                e.DrawDefault = true;
                return;
            }

            var font = e.Node.NodeFont ?? _tree.Font;
            string name = CellText(node, ShownColumn(false)), link = CellText(node, ShownColumn(true));
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            var nameBounds = new Rectangle(e.Bounds.X, e.Bounds.Y, TextRenderer.MeasureText(name, font).Width, e.Bounds.Height);
            if (selected) e.Graphics.FillRectangle(SystemBrushes.Highlight, nameBounds);
            TextRenderer.DrawText(e.Graphics, name, font, nameBounds, selected ? SystemColors.HighlightText : _tree.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            if (link.Length > 0)
            {
                using (var linkFont = new Font(font, FontStyle.Underline))
                {
                    int x = e.Bounds.X + TextRenderer.MeasureText(name + LinkGap, font).Width;
                    TextRenderer.DrawText(e.Graphics, link, linkFont, new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x + 40, e.Bounds.Height), Color.Blue, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }

        /// <summary>A click on the action text focuses the node and raises the link column's Click.</summary>
        void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var link = ShownColumn(true);
            if (e.Button != MouseButtons.Left || link == null || !(e.Node.Tag is TreeListNode node)) return;
            string name = CellText(node, ShownColumn(false));
            if (CellText(node, link).Length == 0 || e.X < e.Node.Bounds.X + TextRenderer.MeasureText(name + LinkGap, _tree.Font).Width) return;
            _tree.SelectedNode = e.Node;
            _focused = node;
            link.ColumnEdit.RaiseClick(this);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SyncVisual();
        }
    }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    /// <summary>The selected nodes: the focused node, if any.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        readonly List<TreeListNode> _nodes = new List<TreeListNode>();

        internal TreeListMultiSelection(TreeListNode node) { if (node != null) _nodes.Add(node); }

        public int Count => _nodes.Count;
        public TreeListNode this[int index] => _nodes[index];
        public IEnumerator<TreeListNode> GetEnumerator() => _nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal TreeListNode(TreeList tree) { TreeList = tree; }

        internal DataRowView Record;
        internal List<TreeListNode> Children = new List<TreeListNode>();

        public TreeList TreeList { get; }
        /// <summary>
        /// Setting Expanded here only records it, and the TreeView follows at the next refill
        /// (ExpandAll, Refresh, a FocusedNode change or a table change); in DevExpress the node
        /// expands or collapses at once.
        /// </summary>
        public bool Expanded { get; set; }

        public TreeListNodes Nodes { get { TreeList.EnsureNodes(); return new TreeListNodes(Children); } }
        public bool HasChildren => Nodes.Count > 0;
        public TreeListNode FirstNode => Nodes.Count > 0 ? Children[0] : null;
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        internal TreeListNodes(List<TreeListNode> list) { List = list; }

        internal List<TreeListNode> List { get; }
        public int Count => List.Count;
        public TreeListNode this[int index] => List[index];
        public IEnumerator<TreeListNode> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; } = "";
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) Add(c); }
    }
}

namespace DevExpress.XtraTreeList.Menu
{
    /// <summary>A context menu over a tree; each item's Click gets the DXMenuItem as sender.</summary>
    public class TreeListMenu
    {
        readonly TreeList _treeList;

        public TreeListMenu(TreeList treeList) { _treeList = treeList; }

        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        public void Show(Point pt)
        {
            var menu = new ContextMenuStrip();
            foreach (var item in Items)
            {
                var entry = item;
                menu.Items.Add(new ToolStripMenuItem(item.Caption, item.Image, (s, e) => entry.PerformClick()));
            }
            menu.Show(_treeList, pt);
        }
    }
}
