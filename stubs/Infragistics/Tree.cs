// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinTree): only what the
// Device Manager calls, written from its callers and built on the WinForms TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// Imitates an Infragistics tree on top of the WinForms TreeView. UltraTree wraps its node
    /// collections in keyed collections that can keep themselves sorted. It holds a multi-node
    /// selection apart from the TreeView's single selected node and paints that selection itself.
    /// It relays TreeView events under the library's names unless the event manager has switched
    /// events off. Node and tree overrides drive the check boxes, the sorting, and empty
    /// placeholder children that make a childless node show a +/- sign.
    /// </summary>
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public enum AllowAutoDragExpand { Default, Always }
    public enum NodeDoubleClickAction { Default, ToggleExpansion }
    public enum NodeStyle { Default, CheckBox }
    /// <summary>
    /// Only CheckedState is defined here, while the library's enum has many property ids;
    /// accordingly, this stub calls OnObjectPropChanged only for check changes.
    /// </summary>
    public enum PropertyIds { CheckedState }
    public enum ScrollBounds { Default, ScrollToFill }
    public enum SelectType { Default, Extended }
    public enum ShowExpansionIndicator { Default, Always, CheckOnDisplay, CheckOnExpand, Never }
    /// <summary>
    /// Descending is absent here, unlike the library's enum; the collections sort only when
    /// Ascending is chosen and otherwise keep insertion order.
    /// </summary>
    public enum SortType { Default, Ascending }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }

        public UltraTreeNode TreeNode { get; }
    }

    public class CancelableNodeEventArgs : CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }

        public UltraTreeNode TreeNode { get; }
    }

    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }

        public SelectedNodesCollection NewSelections { get; }
    }

    /// <summary>Settings of a tree or of one node's children. Node style, expansion indicator and
    /// sorting act; the rest is kept.</summary>
    public class Override
    {
        private NodeStyle nodeStyle;
        private ShowExpansionIndicator showExpansionIndicator;
        private SortType sort;
        private IComparer sortComparer;

        internal Action Changed;

        public AllowAutoDragExpand AllowAutoDragExpand { get; set; }
        public DefaultableBoolean AllowCopy { get; set; }
        public DefaultableBoolean AllowCut { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowPaste { get; set; }
        public DefaultableBoolean HotTracking { get; set; }
        public NodeDoubleClickAction NodeDoubleClickAction { get; set; }
        public SelectType SelectionType { get; set; }
        public Appearance NodeAppearance { get; } = new Appearance();
        public Appearance ActiveNodeAppearance { get; } = new Appearance();

        public NodeStyle NodeStyle { get { return nodeStyle; } set { nodeStyle = value; Changed?.Invoke(); } }
        public ShowExpansionIndicator ShowExpansionIndicator { get { return showExpansionIndicator; } set { showExpansionIndicator = value; Changed?.Invoke(); } }
        public SortType Sort { get { return sort; } set { sort = value; Changed?.Invoke(); } }
        public IComparer SortComparer { get { return sortComparer; } set { sortComparer = value; Changed?.Invoke(); } }
    }

    /// <summary>The child nodes of a tree or node, found by index or key; kept sorted when the
    /// owner's override asks for it.</summary>
    public class UltraTreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        internal readonly TreeNodeCollection Inner;
        private readonly UltraTreeNode parentNode;
        private readonly UltraTree tree;

        internal UltraTreeNodesCollection(TreeNodeCollection inner, UltraTreeNode parentNode, UltraTree tree)
        {
            Inner = inner;
            this.parentNode = parentNode;
            this.tree = tree;
        }

        private UltraTree Tree => tree ?? parentNode.TreeView as UltraTree;
        private List<UltraTreeNode> Nodes => Inner.OfType<UltraTreeNode>().ToList();

        public int Count => Nodes.Count;
        public UltraTreeNode this[int index] => Nodes[index];
        public UltraTreeNode this[string key] => Nodes.FirstOrDefault(node => node.Key == key);

        public bool Exists(string key) => this[key] != null;

        public UltraTreeNode Add(string key, string text)
        {
            UltraTreeNode node = new UltraTreeNode(key, text);
            Add(node);
            return node;
        }

        public void Add(UltraTreeNode node)
        {
            parentNode?.RemovePlaceholder();
            IComparer comparer = Comparer;
            int index = Inner.Count;
            if (comparer != null)
            {
                int low = 0;
                while (low < index)
                {
                    int middle = (low + index) / 2;
                    if (comparer.Compare(node, Inner[middle]) < 0) index = middle;
                    else low = middle + 1;
                }
            }
            Inner.Insert(index, node);
            if (node.TreeView != null) node.Nodes.Resort(true);
            node.UpdateIndicator(true);
            parentNode?.UpdateIndicator(false);
        }

        public void Clear()
        {
            UltraTree owner = Tree;
            Inner.Clear();
            owner?.SelectedNodes.Prune();
            parentNode?.UpdateIndicator(false);
        }

        /// <summary>The order for these nodes: the owner node's override, else the tree's, with
        /// the node text when no comparer is given. Null when unsorted.</summary>
        private IComparer Comparer
        {
            get
            {
                Override own = parentNode?.OverrideOrNull;
                Override treeOverride = Tree?.Override;
                SortType sort = own != null && own.Sort != SortType.Default ? own.Sort : treeOverride?.Sort ?? SortType.Default;
                if (sort != SortType.Ascending) return null;
                return own?.SortComparer ?? treeOverride?.SortComparer
                    ?? Comparer<object>.Create((x, y) => string.Compare(((TreeNode)x).Text, ((TreeNode)y).Text, StringComparison.CurrentCulture));
            }
        }

        internal void Resort(bool deep)
        {
            List<UltraTreeNode> nodes = Nodes;
            IComparer comparer = Comparer;
            if (comparer != null)
            {
                List<UltraTreeNode> sorted = nodes.Select((node, i) => new { node, i })
                    .OrderBy(x => x.node, Comparer<UltraTreeNode>.Create((x, y) => comparer.Compare(x, y)))
                    .ThenBy(x => x.i).Select(x => x.node).ToList();
                for (int i = 0; i < sorted.Count; i++)
                {
                    if (Inner[i] == sorted[i]) continue;
                    bool expanded = sorted[i].IsExpanded;
                    sorted[i].Remove();
                    Inner.Insert(i, sorted[i]);
                    if (expanded) sorted[i].Expand();
                }
            }
            if (deep)
                foreach (UltraTreeNode node in nodes)
                {
                    node.Nodes.Resort(true);
                    node.UpdateIndicator(false);
                }
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() => Nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TreeNodesCollection : UltraTreeNodesCollection
    {
        internal TreeNodesCollection(TreeNodeCollection inner, UltraTreeNode parentNode, UltraTree tree) : base(inner, parentNode, tree) { }
    }

    /// <summary>The selected nodes; the tree draws those that are not active as highlighted.</summary>
    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> nodes = new List<UltraTreeNode>();
        private readonly UltraTree tree;

        internal SelectedNodesCollection(UltraTree tree) { this.tree = tree; }

        public int Count => nodes.Count;
        public UltraTreeNode this[int index] => nodes[index];

        public bool Contains(UltraTreeNode node) => nodes.Contains(node);

        public void Clear() { Change(() => nodes.Clear()); }

        internal void Set(UltraTreeNode node, bool selected, bool keepOthers)
        {
            if (selected == Contains(node) && (keepOthers || nodes.Count == (selected ? 1 : 0))) return;
            Change(() =>
            {
                if (!keepOthers) nodes.Clear();
                nodes.Remove(node);
                if (selected) nodes.Add(node);
            });
        }

        /// <summary>Drops the nodes that have left the tree.</summary>
        internal void Prune()
        {
            if (nodes.Any(node => node.TreeView != tree))
                Change(() => nodes.RemoveAll(node => node.TreeView != tree));
        }

        private void Change(Action change)
        {
            foreach (UltraTreeNode node in nodes) { node.BackColor = Color.Empty; node.ForeColor = Color.Empty; }
            change();
            Paint();
            tree.RaiseAfterSelect();
        }

        internal void Paint()
        {
            foreach (UltraTreeNode node in nodes)
            {
                bool highlight = !node.IsActive;
                node.BackColor = highlight ? SystemColors.Highlight : Color.Empty;
                node.ForeColor = highlight ? SystemColors.HighlightText : Color.Empty;
            }
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() => nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => nodes.GetEnumerator();
    }

    /// <summary>A tree node with a key, a three-state check and its own override. A check change
    /// reaches OnObjectPropChanged, then the tree's AfterCheck; checks changed from within that
    /// (by the node's own handlers) raise no AfterCheck of their own.</summary>
    public class UltraTreeNode : TreeNode
    {
        private Override nodeOverride;
        private CheckState checkedState;
        private bool syncingCheck;
        internal bool ExpandedOnce;

        public UltraTreeNode() : this(null, null) { }

        public UltraTreeNode(string key, string text) : base(text ?? string.Empty)
        {
            Name = key ?? string.Empty;
            Nodes = new TreeNodesCollection(base.Nodes, this, null);
        }

        private UltraTree Tree => TreeView as UltraTree;
        internal Override OverrideOrNull => nodeOverride;

        public string Key => Name;
        public new TreeNodesCollection Nodes { get; }
        public new UltraTreeNode Parent => base.Parent as UltraTreeNode;
        public TreeNodesCollection ParentNodesCollection => Parent != null ? Parent.Nodes : Tree?.Nodes;
        public bool IsRootLevelNode => base.Parent == null;
        public bool IsActive => TreeView != null && TreeView.SelectedNode == this;
        public bool HasNodes => Nodes.Count > 0;

        public bool Expanded
        {
            get { return IsExpanded; }
            set { if (value) Expand(); else Collapse(); }
        }

        public bool Selected
        {
            get { return Tree != null && Tree.SelectedNodes.Contains(this); }
            set { Tree?.SelectedNodes.Set(this, value, Tree.Override.SelectionType == SelectType.Extended); }
        }

        public Override Override
        {
            get
            {
                if (nodeOverride == null)
                {
                    nodeOverride = new Override { Changed = OnOverrideChanged };
                    nodeOverride.NodeAppearance.Changed += (sender, e) => Appearance.SetImage(nodeOverride.NodeAppearance.Image, ImagesOfTree, i => ImageIndex = i, k => ImageKey = k);
                    nodeOverride.ActiveNodeAppearance.Changed += (sender, e) => Appearance.SetImage(nodeOverride.ActiveNodeAppearance.Image, ImagesOfTree, i => SelectedImageIndex = i, k => SelectedImageKey = k);
                }
                return nodeOverride;
            }
        }

        private ImageList ImagesOfTree()
        {
            if (TreeView == null) return new ImageList();
            return TreeView.ImageList ?? (TreeView.ImageList = new ImageList());
        }

        private ShowExpansionIndicator IndicatorStyle
        {
            get
            {
                ShowExpansionIndicator style = nodeOverride?.ShowExpansionIndicator ?? ShowExpansionIndicator.Default;
                if (style == ShowExpansionIndicator.Default) style = Tree?.Override.ShowExpansionIndicator ?? ShowExpansionIndicator.Default;
                return style;
            }
        }

        public bool HasExpansionIndicator
        {
            get
            {
                switch (IndicatorStyle)
                {
                    case ShowExpansionIndicator.Always: return true;
                    case ShowExpansionIndicator.Never: return false;
                    case ShowExpansionIndicator.CheckOnExpand: return HasNodes || !ExpandedOnce;
                    default: return HasNodes;
                }
            }
        }

        public CheckState CheckedState
        {
            get { return checkedState; }
            set
            {
                if (checkedState == value) return;
                checkedState = value;
                syncingCheck = true;
                try { Checked = value == CheckState.Checked; }
                finally { syncingCheck = false; }
                UltraTree tree = Tree;
                bool outer = tree != null && !tree.CheckInProgress;
                if (outer) tree.CheckInProgress = true;
                try
                {
                    OnObjectPropChanged(new PropChangeInfo(this, PropertyIds.CheckedState, null));
                    if (outer) tree.RaiseAfterCheck(this);
                }
                finally
                {
                    if (outer) tree.CheckInProgress = false;
                }
            }
        }

        /// <summary>Called when a property of the node changes.</summary>
        protected virtual void OnObjectPropChanged(PropChangeInfo propChange) { }

        internal void CheckFromTree()
        {
            if (!syncingCheck) CheckedState = Checked ? CheckState.Checked : CheckState.Unchecked;
        }

        private void OnOverrideChanged()
        {
            UpdateIndicator(false);
            Nodes.Resort(false);
        }

        /// <summary>A childless node that must still show a +/- sign gets an empty placeholder
        /// child, which is not one of its Nodes.</summary>
        internal void UpdateIndicator(bool deep)
        {
            ShowExpansionIndicator style = IndicatorStyle;
            bool wanted = !HasNodes && (style == ShowExpansionIndicator.Always || style == ShowExpansionIndicator.CheckOnExpand && !ExpandedOnce);
            TreeNode placeholder = base.Nodes.Cast<TreeNode>().FirstOrDefault(node => !(node is UltraTreeNode));
            if (wanted && placeholder == null) base.Nodes.Add(new TreeNode());
            else if (!wanted) RemovePlaceholder();
            if (deep)
                foreach (UltraTreeNode child in Nodes)
                    child.UpdateIndicator(true);
        }

        internal void RemovePlaceholder()
        {
            base.Nodes.Cast<TreeNode>().FirstOrDefault(node => !(node is UltraTreeNode))?.Remove();
        }
    }

    /// <summary>A tree view speaking in UltraTreeNodes: active node, multi-selection, keyed
    /// lookup, override-driven check boxes, sorting and expansion signs, and events that the
    /// EventManager can switch off.</summary>
    public class UltraTree : TreeView, ISupportInitialize
    {
        private Override treeOverride;

        public UltraTree()
        {
            Nodes = new TreeNodesCollection(base.Nodes, null, this);
            SelectedNodes = new SelectedNodesCollection(this);
            Override = new Override();
        }

        public new TreeNodesCollection Nodes { get; }
        public SelectedNodesCollection SelectedNodes { get; }
        public EventManagerBase EventManager { get; } = new EventManagerBase();
        /// <summary>
        /// Hides the TreeView's BorderStyle and only stores the value, so setting it changes
        /// nothing on screen, unlike the library control, whose border follows this setting.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// Only stored in this stub: no drag-over auto-expansion exists here, unlike the library
        /// control, which expands a node after this delay while dragging over it.
        /// </summary>
        public int AutoDragExpandDelay { get; set; }
        /// <summary>
        /// Only stored in this stub and never applied to scrolling, unlike the library control,
        /// where ScrollToFill lets the tree scroll so the last node fills the view.
        /// </summary>
        public ScrollBounds ScrollBounds { get; set; }

        public event AfterNodeChangedEventHandler AfterActivate;
        public event BeforeNodeChangedEventHandler BeforeActivate;
        public new event AfterNodeChangedEventHandler AfterCheck;
        public new event AfterNodeChangedEventHandler AfterExpand;
        public new event BeforeNodeChangedEventHandler BeforeExpand;
        public new event AfterNodeSelectEventHandler AfterSelect;
        public event EventHandler SelectionDragStart;

        private bool EventsOn => EventManager.AllEventsEnabled;
        internal bool CheckInProgress;

        public Override Override
        {
            get { return treeOverride; }
            set
            {
                if (treeOverride != null) treeOverride.Changed = null;
                treeOverride = value ?? new Override();
                treeOverride.Changed = OnOverrideChanged;
                OnOverrideChanged();
            }
        }

        public UltraTreeNode ActiveNode
        {
            get { return SelectedNode as UltraTreeNode; }
            set { SelectedNode = value; }
        }

        public UIElement UIElement => new UIElement(this, point =>
        {
            TreeViewHitTestInfo hit = HitTest(point);
            if (hit.Node == null) return new UIElement(this, null);
            return hit.Location == TreeViewHitTestLocations.PlusMinus ? new ExpansionIndicatorUIElement(hit.Node) : new UIElement(hit.Node, null);
        });

        public UltraTreeNode GetNodeFromPoint(Point point) => GetNodeAt(point) as UltraTreeNode;

        public UltraTreeNode GetNodeByKey(string key) => Find(Nodes, key);

        private static UltraTreeNode Find(IEnumerable<UltraTreeNode> nodes, string key)
        {
            foreach (UltraTreeNode node in nodes)
            {
                UltraTreeNode found = node.Key == key ? node : Find(node.Nodes, key);
                if (found != null) return found;
            }
            return null;
        }

        public void ResetNodes()
        {
            base.Nodes.Clear();
            SelectedNodes.Prune();
        }

        private void OnOverrideChanged()
        {
            CheckBoxes = treeOverride.NodeStyle == NodeStyle.CheckBox;
            Nodes.Resort(true);
        }

        internal void RaiseAfterCheck(UltraTreeNode node)
        {
            if (EventsOn) AfterCheck?.Invoke(this, new NodeEventArgs(node));
        }

        internal void RaiseAfterSelect()
        {
            if (EventsOn) AfterSelect?.Invoke(this, new SelectEventArgs(SelectedNodes));
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (e.Node is UltraTreeNode node && EventsOn)
            {
                CancelableNodeEventArgs args = new CancelableNodeEventArgs(node);
                BeforeActivate?.Invoke(this, args);
                e.Cancel |= args.Cancel;
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (e.Node is UltraTreeNode node)
            {
                bool extend = treeOverride.SelectionType == SelectType.Extended && (ModifierKeys & Keys.Control) != 0;
                SelectedNodes.Set(node, !extend || !node.Selected, extend);
                SelectedNodes.Paint();
                if (EventsOn) AfterActivate?.Invoke(this, new NodeEventArgs(node));
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (e.Node is UltraTreeNode node)
            {
                if (EventsOn)
                {
                    CancelableNodeEventArgs args = new CancelableNodeEventArgs(node);
                    BeforeExpand?.Invoke(this, args);
                    e.Cancel |= args.Cancel;
                }
                if (!e.Cancel)
                {
                    node.ExpandedOnce = true;
                    node.UpdateIndicator(false);
                }
            }
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            if (e.Node is UltraTreeNode node && EventsOn)
                AfterExpand?.Invoke(this, new NodeEventArgs(node));
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            (e.Node as UltraTreeNode)?.CheckFromTree();
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (EventsOn) SelectionDragStart?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
