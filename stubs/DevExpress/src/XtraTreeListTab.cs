// Stand-in for DevExpress.XtraTreeList (+ .Columns, .Nodes, .StyleFormatConditions) over
// System.Windows.Forms.TreeView, and DevExpress.XtraTab over TabControl / TabPage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>
    /// Imitates the tree list and tab controls on WinForms TreeView and TabControl.
    /// TreeList.RefreshDataSource reads rows from DataSource and makes one node per row. It places
    /// each node under the node whose key matches its parent value, or at the root otherwise, then
    /// focuses the first root. Setting DataSource refreshes at once unless a BeginUpdate is still
    /// open, in which case the last EndUpdate refreshes. Tab pages are added through the base
    /// TabControl, and selection changes raise the changing and changed events with the previously
    /// selected page.
    /// </summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
    }

    public class TreeListColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public int AbsoluteIndex { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn c in columns) { c.AbsoluteIndex = Count; Add(c); } }
        public TreeListColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A tree node bound to one data row.</summary>
    public class TreeListNode : TreeNode
    {
        internal TreeListNode(object row, int id) { Row = row; Id = id; }
        public object Row { get; private set; }
        public int Id { get; private set; }
        public new TreeListNode ParentNode { get { return Parent as TreeListNode; } }
        public bool HasChildren { get { return base.Nodes.Count > 0; } }
        public new TreeListNodes Nodes { get { return new TreeListNodes(base.Nodes); } }
        /// <summary>The value of a column given as TreeListColumn, absolute column index or field name.</summary>
        public object GetValue(object column)
        {
            string field = FieldOf(column);
            DataRowView drv = Row as DataRowView;
            if (drv != null) return drv.Row.Table.Columns.Contains(field) ? drv[field] : null;
            DataRow dr = Row as DataRow;
            if (dr != null) return dr.Table.Columns.Contains(field) ? dr[field] : null;
            PropertyDescriptor pd = Row == null ? null : TypeDescriptor.GetProperties(Row).Find(field, true);
            return pd == null ? null : pd.GetValue(Row);
        }
        public string GetDisplayText(object column) { return Convert.ToString(GetValue(column)); }
        private string FieldOf(object column)
        {
            if (column is TreeListColumn) return ((TreeListColumn)column).FieldName;
            DevExpress.XtraTreeList.TreeList list = TreeView as DevExpress.XtraTreeList.TreeList;
            if (column is int && list != null && (int)column >= 0 && (int)column < list.Columns.Count) return list.Columns[(int)column].FieldName;
            return Convert.ToString(column);
        }

        public void SetValue(object column, object value)
        {
            string field = FieldOf(column);
            DataRowView drv = Row as DataRowView;
            if (drv != null) drv[field] = value;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly TreeNodeCollection _nodes;
        internal TreeListNodes(TreeNodeCollection nodes) { _nodes = nodes; }
        public int Count { get { return _nodes.Count; } }
        public TreeListNode this[int index] { get { return (TreeListNode)_nodes[index]; } }
        public TreeListNode FirstNode { get { return _nodes.Count > 0 ? (TreeListNode)_nodes[0] : null; } }
        public TreeListNode LastNode { get { return _nodes.Count > 0 ? (TreeListNode)_nodes[_nodes.Count - 1] : null; } }
        public IEnumerator<TreeListNode> GetEnumerator() { return _nodes.Cast<TreeListNode>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    public class TreeListFormatRule
    {
        public string Name { get; set; }
        public TreeListColumn Column { get; set; }
        public bool ApplyToRow { get; set; }
        public DevExpress.XtraEditors.FormatConditionRuleValue Rule { get; set; }
    }
    public class TreeListFormatRuleCollection : List<TreeListFormatRule> { }
}

namespace DevExpress.XtraTreeList
{
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; private set; }
        public TreeListNode Node { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject CustomizationFormHint { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }
    public class TreeListOptionsBehavior
    {
        public bool AutoNodeHeight { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool PopulateServiceColumns { get; set; }
    }
    public class TreeListOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
    }
    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    /// <summary>Builds its nodes from DataSource rows: KeyFieldName / ParentFieldName / RootValue; the first visible column gives the node text.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private object _dataSource;
        private int _updating;
        private TreeListNode _focused;
        public TreeList() { HideSelection = false; Nodes = new TreeListNodes(base.Nodes); }
        public new TreeListNodes Nodes { get; private set; }
        public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRuleCollection FormatRules { get; } = new DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRuleCollection();
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object RootValue { get; set; } = 0;
        public string DataMember { get; set; }
        public object DataSource { get { return _dataSource; } set { _dataSource = value; if (_updating == 0) RefreshDataSource(); } }
        public new void BeginUpdate() { _updating++; base.BeginUpdate(); }
        public new void EndUpdate() { base.EndUpdate(); if (_updating > 0 && --_updating == 0) RefreshDataSource(); }
        /// <summary>
        /// Empty in this stub, while the library resizes columns to fit their contents.
        /// </summary>
        public void BestFitColumns() { }
        public void ExpandAll() { base.ExpandAll(); }
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public TreeListNode FocusedNode
        {
            get { return _focused; }
            set { SelectedNode = value; SetFocused(value); }
        }

        private void SetFocused(TreeListNode node)
        {
            if (ReferenceEquals(node, _focused)) return;
            TreeListNode old = _focused;
            _focused = node;
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e) { base.OnAfterSelect(e); SetFocused(e.Node as TreeListNode); }

        public void RefreshDataSource()
        {
            base.Nodes.Clear();
            _focused = null;
            List<object> rows = Rows().ToList();
            Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
            List<TreeListNode> all = new List<TreeListNode>();
            int id = 0;
            foreach (object r in rows)
            {
                TreeListNode n = new TreeListNode(r, id++);
                TreeListColumn textColumn = Columns.FirstOrDefault(c => c.Visible && !string.IsNullOrEmpty(c.FieldName));
                // Columns are not drawn as a grid here: each node's text joins the values of all
                // visible bound columns with two spaces, unlike the library, which shows one cell
                // per column.
                n.Text = textColumn == null ? Convert.ToString(r) : string.Join("  ", Columns.Where(c => c.Visible && !string.IsNullOrEmpty(c.FieldName)).Select(c => Convert.ToString(n.GetValue(c))));
                object key = n.GetValue(KeyFieldName);
                if (key != null && !byKey.ContainsKey(Convert.ToString(key))) byKey[Convert.ToString(key)] = n;
                all.Add(n);
            }
            foreach (TreeListNode n in all)
            {
                object parent = n.GetValue(ParentFieldName);
                TreeListNode p;
                if (parent != null && parent != DBNull.Value && Convert.ToString(parent) != Convert.ToString(RootValue) && byKey.TryGetValue(Convert.ToString(parent), out p) && !ReferenceEquals(p, n))
                    ((TreeNode)p).Nodes.Add(n);
                else
                    base.Nodes.Add(n);
            }
            if (base.Nodes.Count > 0) FocusedNode = (TreeListNode)base.Nodes[0];
            else SetFocused(null);
        }

        private IEnumerable<object> Rows()
        {
            object ds = _dataSource;
            if (ds is DataSet) ds = string.IsNullOrEmpty(DataMember) ? (((DataSet)ds).Tables.Count > 0 ? ((DataSet)ds).Tables[0] : null) : ((DataSet)ds).Tables[DataMember];
            if (ds is DataTable) return ((DataTable)ds).DefaultView.Cast<object>();
            if (ds is DataView) return ((DataView)ds).Cast<object>();
            if (ds is IListSource) return ((IListSource)ds).GetList().Cast<object>();
            if (ds is IEnumerable) return ((IEnumerable)ds).Cast<object>();
            return Enumerable.Empty<object>();
        }
    }
}

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Setting this to false does not hide the tab in this stub, unlike the library, which
        /// removes the page's header.
        /// </summary>
        public bool PageVisible { get; set; } = true;
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }
        public Image Image { get; set; }
    }

    public class XtraTabPageCollection
    {
        private readonly XtraTabControl _owner;
        internal XtraTabPageCollection(XtraTabControl owner) { _owner = owner; }
        public void Add(XtraTabPage page) { _owner.BaseTabPages.Add(page); }
        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage p in pages) Add(p); }
        public int Count { get { return _owner.BaseTabPages.Count; } }
        public XtraTabPage this[int i] { get { return (XtraTabPage)_owner.BaseTabPages[i]; } }
        public void Remove(XtraTabPage page) { _owner.BaseTabPages.Remove(page); }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        private XtraTabPage _prev;
        public XtraTabControl() { TabPages2 = new XtraTabPageCollection(this); }
        private XtraTabPageCollection TabPages2 { get; set; }
        public new XtraTabPageCollection TabPages { get { return TabPages2; } }
        internal TabControl.TabPageCollection BaseTabPages { get { return base.TabPages; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            TabPageChangingEventArgs a = new TabPageChangingEventArgs(_prev, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, a);
            e.Cancel = a.Cancel;
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage page = SelectedTab as XtraTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(_prev, page));
            _prev = page;
        }
    }
}

namespace DevExpress.XtraTab.Buttons
{
    public class CustomHeaderButton { }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class CustomHeaderButtonEventArgs : EventArgs { }
    public delegate void CustomHeaderButtonEventHandler(object sender, CustomHeaderButtonEventArgs e);
}
