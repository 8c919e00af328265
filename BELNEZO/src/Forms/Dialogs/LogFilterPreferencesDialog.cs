/*
 * Builds two checkbox trees from a QXDMDatabase, one of log items and one of message levels, each
 * grouped under its category hierarchy, and lets the user mark which are in use. On load,
 * DoBindings opens an edit on every log item and message level. It then creates category nodes on
 * demand by walking up parent IDs and adds one leaf per item per category, seeding each leaf from
 * InUse and rolling check states up to the ancestors. A check in either tree pushes the new state
 * into InUse for every leaf below the clicked node. Each leaf subscribes to its object's
 * InUseChanged event and re-syncs its own box and its ancestors when that event is raised. On
 * close, an OK result commits the edits with EndEdit, any other result reverts them with
 * CancelEdit, and the trees are emptied.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;

using BELNEZO;
using BELNEZO.Log;

namespace BELNEZO.Forms.Dialogs
{
    /// <summary>
    /// Dialog for choosing which log packets and message levels are in use.
    /// </summary>
    /// 
    public partial class LogFilterPreferencesDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Chains to the main constructor with a null database. DoBindings, ApplyChanges and
        /// CancelChanges all return early on null, so the dialog opens with empty trees.
        /// </summary>
        protected LogFilterPreferencesDialog()
            : this(null)
        {
        }

        public LogFilterPreferencesDialog(BELNEZO.Log.QXDMDatabase qxdmDatabase)
        {
            // Stored before InitializeComponent. The field is declared in the designer half of
            // this partial class and is read later by DoBindings and by the category lookups.
            this.qxdmDatabase = qxdmDatabase;

            InitializeComponent();

            // The designer already sets ascending sort on these same Override objects. Attaching
            // the comparers makes that ascending order follow the category-first rules below
            // instead of plain node text.
            utLogs.Override.Sort = SortType.Ascending;
            utLogs.Override.SortComparer = new LogTreeNodeSorter();
            utMessages.Override.Sort = SortType.Ascending;
            utMessages.Override.SortComparer = new MessageTreeNodeSorter();
        }

        /// <summary>
        /// Returns the node for a log category, creating it and any missing ancestors on demand; it
        /// is keyed by CalculateNodeKey, so each category gets at most one node. Example: C has
        /// parent B, and B's parent is root A, with none present yet. The call on C recurses to B
        /// and then to A, adds A at the top level, then B under A, then C under B. If a parent ID
        /// does not resolve, null comes back and no node is made, so items in that category are
        /// skipped.
        /// </summary>
        private LogCategoryTreeNode GetLogCategoryNode(BELNEZO.Log.QXDMDatabase.LogCategory logCategory)
        {
            LogCategoryTreeNode categoryNode = null;

            if (logCategory != null)
            {
                // The lookup happens before any creation, so repeated calls for the same category,
                // or for categories sharing ancestors, reuse the existing nodes.
                categoryNode = (LogCategoryTreeNode)utLogs.GetNodeByKey(LogCategoryTreeNode.CalculateNodeKey(logCategory));

                if (categoryNode == null)
                {
                    if (logCategory.IsRoot)
                    {
                        categoryNode = new LogCategoryTreeNode(logCategory);
                        utLogs.Nodes.Add(categoryNode);
                    }
                    else
                    {
                        LogCategoryTreeNode parentNode = GetLogCategoryNode(qxdmDatabase.GetLogCategoryByID(logCategory.ParentID));

                        if (parentNode != null)
                        {
                            categoryNode = new LogCategoryTreeNode(logCategory);
                            parentNode.Nodes.Add(categoryNode);
                        }
                    }
                }
            }

            return categoryNode;
        }

        /// <summary>
        /// Same on-demand creation as GetLogCategoryNode, applied to message categories in
        /// utMessages. An unresolvable parent yields null, and DoBindings then drops levels in that
        /// category.
        /// </summary>
        private MessageCategoryTreeNode GetMessageCategoryNode(BELNEZO.Log.QXDMDatabase.MessageCategory messageCategory)
        {
            MessageCategoryTreeNode categoryNode = null;

            if (messageCategory != null)
            {
                categoryNode = (MessageCategoryTreeNode)utMessages.GetNodeByKey(MessageCategoryTreeNode.CalculateNodeKey(messageCategory));

                if (categoryNode == null)
                {
                    if (messageCategory.IsRoot)
                    {
                        categoryNode = new MessageCategoryTreeNode(messageCategory);
                        utMessages.Nodes.Add(categoryNode);
                    }
                    else
                    {
                        MessageCategoryTreeNode parentNode = GetMessageCategoryNode(qxdmDatabase.GetMessageCategoryByID(messageCategory.ParentID));

                        if (parentNode != null)
                        {
                            categoryNode = new MessageCategoryTreeNode(messageCategory);
                            parentNode.Nodes.Add(categoryNode);
                        }
                    }
                }
            }

            return categoryNode;
        }

        /// <summary>
        /// Rebuilds both trees from the database and opens an edit on every log item and message
        /// level. BeginUpdate, paired with EndUpdate in the finally block, holds back repainting
        /// while possibly many nodes are added. ResetNodes first empties the trees, so a second
        /// call does not add duplicate keys.
        /// </summary>
        protected void DoBindings()
        {
            if (qxdmDatabase != null)
            {
                Cursor previousCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                utLogs.BeginUpdate();
                utMessages.BeginUpdate();

                try
                {
                    utLogs.ResetNodes();
                    utMessages.ResetNodes();

                    foreach (BELNEZO.Log.QXDMDatabase.LogItem logItem in qxdmDatabase.LogItems)
                    {
                        // The edit is opened on every item, even one whose categories all fail to
                        // resolve. This matches ApplyChanges and CancelChanges, which also visit
                        // every item.
                        logItem.BeginEdit();

                        // An item listed under several categories gets a separate leaf in each
                        // one. Their keys differ in the category-ID part, so the leaves do not
                        // collide in the tree.
                        foreach (int categoryID in logItem.CategoryIDs)
                        {
                            BELNEZO.Log.QXDMDatabase.LogCategory logCategory = qxdmDatabase.GetLogCategoryByID(categoryID);

                            if (logCategory != null)
                            {
                                LogCategoryTreeNode categoryNode = GetLogCategoryNode(logCategory);

                                if (categoryNode != null)
                                {
                                    LogItemTreeNode itemNode = new LogItemTreeNode(logCategory, logItem);
                                    categoryNode.Nodes.Add(itemNode);

                                    // Roll-up is skipped only when the new leaf already matches
                                    // its category. Example: a fresh category starts Unchecked, so
                                    // adding a checked leaf triggers roll-up and the category
                                    // becomes Checked. Adding a second, unchecked leaf then makes
                                    // it Indeterminate.
                                    if (itemNode.CheckedState != categoryNode.CheckedState)
                                    {
                                        // Tree events are switched off while parent boxes are set.
                                        // Otherwise AfterCheck would fire for each parent and push
                                        // that parent's state down into InUse on all of its
                                        // leaves. The previous setting is restored in the finally
                                        // block.
                                        bool eventsEnabled = utLogs.EventManager.AllEventsEnabled;

                                        try
                                        {
                                            utLogs.EventManager.AllEventsEnabled = false;
                                            itemNode.VerifyParentNodeCheckState();
                                        }
                                        finally
                                        {
                                            utLogs.EventManager.AllEventsEnabled = eventsEnabled;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Same build for message levels: an edit opens on each level, one leaf is
                    // added per resolvable category, and roll-up runs with events off.
                    foreach (BELNEZO.Log.QXDMDatabase.MessageLevel messageLevel in qxdmDatabase.MessageLevels)
                    {
                        messageLevel.BeginEdit();

                        foreach (int categoryID in messageLevel.CategoryIDs)
                        {
                            BELNEZO.Log.QXDMDatabase.MessageCategory messageCategory = qxdmDatabase.GetMessageCategoryByID(categoryID);

                            if (messageCategory != null)
                            {
                                MessageCategoryTreeNode categoryNode = GetMessageCategoryNode(messageCategory);

                                if (categoryNode != null)
                                {
                                    MessageLevelTreeNode levelNode = new MessageLevelTreeNode(messageCategory, messageLevel);
                                    categoryNode.Nodes.Add(levelNode);

                                    if (levelNode.CheckedState != categoryNode.CheckedState)
                                    {
                                        bool eventsEnabled = utMessages.EventManager.AllEventsEnabled;

                                        try
                                        {
                                            utMessages.EventManager.AllEventsEnabled = false;
                                            levelNode.VerifyParentNodeCheckState();
                                        }
                                        finally
                                        {
                                            utMessages.EventManager.AllEventsEnabled = eventsEnabled;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs in finally, so an exception during the fill still unfreezes both trees
                    // and restores the cursor.
                    utLogs.EndUpdate();
                    utMessages.EndUpdate();

                    Cursor.Current = previousCursor;
                }

                // Only roots are category nodes, so this expands the top-level category that sorts
                // first. An empty database leaves no roots and nothing is expanded.
                if (utLogs.Nodes.Count > 0)
                {
                    utLogs.Nodes[0].Expanded = true;
                }

                if (utMessages.Nodes.Count > 0)
                {
                    utMessages.Nodes[0].Expanded = true;
                }
            }
        }

        /// <summary>
        /// Clears the form's data bindings and empties both trees. OnClosing calls this only when
        /// the close is not already cancelled.
        /// </summary>
        protected void DoUnBindings()
        {
            this.DataBindings.Clear();

            utLogs.ResetNodes();
            utMessages.ResetNodes();
        }

        /// <summary>
        /// Calls CancelEdit on every log item and message level, closing the edits that DoBindings
        /// opened with BeginEdit. OnClosing takes this path for any dialog result other than OK.
        /// </summary>
        private void CancelChanges()
        {
            if (qxdmDatabase == null)
            {
                return;
            }

            foreach (BELNEZO.Log.QXDMDatabase.LogItem logItem in qxdmDatabase.LogItems)
            {
                logItem.CancelEdit();
            }

            foreach (BELNEZO.Log.QXDMDatabase.MessageLevel messageLevel in qxdmDatabase.MessageLevels)
            {
                messageLevel.CancelEdit();
            }
        }

        /// <summary>
        /// Calls EndEdit on every log item and message level, closing the edits that DoBindings
        /// opened. OnClosing takes this path only when the dialog result is OK.
        /// </summary>
        private void ApplyChanges()
        {
            if (qxdmDatabase == null)
            {
                return;
            }

            foreach (BELNEZO.Log.QXDMDatabase.LogItem logItem in qxdmDatabase.LogItems)
            {
                logItem.EndEdit();
            }

            foreach (BELNEZO.Log.QXDMDatabase.MessageLevel messageLevel in qxdmDatabase.MessageLevels)
            {
                messageLevel.EndEdit();
            }
        }

        /// <summary>
        /// Walks depth-first below the node. A leaf sets InUse and stops, while a category recurses
        /// into all of its children. Example: root A holds sub-category B with leaves x and y, plus
        /// leaf z directly under A. Checking A sets InUse true on x, y and z. Passing a single leaf
        /// sets just that item.
        /// </summary>
        private void SetLogInUse(UltraTreeNode node, bool value)
        {
            if (node is LogItemTreeNode)
            {
                ((LogItemTreeNode)node).LogItem.InUse = value;
                return;
            }

            foreach (UltraTreeNode childNode in node.Nodes)
            {
                SetLogInUse(childNode, value);
            }
        }

        /// <summary>
        /// Same depth-first walk as SetLogInUse, setting InUse on each message level found below
        /// the node.
        /// </summary>
        private void SetMessageInUse(UltraTreeNode node, bool value)
        {
            if (node is MessageLevelTreeNode)
            {
                ((MessageLevelTreeNode)node).MessageLevel.InUse = value;
                return;
            }

            foreach (UltraTreeNode childNode in node.Nodes)
            {
                SetMessageInUse(childNode, value);
            }
        }

        private void okUltraButton_Click(object sender, System.EventArgs e)
        {
        }

        private void cancelUltraButton_Click(object sender, System.EventArgs e)
        {
        }

        private void helpUltraButton_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Turns a user check in the log tree into InUse values for every leaf below the clicked
        /// node. The static flag blocks re-entry while this runs, and tree events are off so that
        /// leaves re-syncing from InUseChanged do not call back in here. Only Checked counts as
        /// true; Unchecked and Indeterminate both set InUse to false.
        /// </summary>
        private void utLogs_AfterCheck(object sender, NodeEventArgs e)
        {
            if ((e.TreeNode != null) && utLogsAllEventsEnabled)
            {
                utLogsAllEventsEnabled = false;

                Cursor previousCursor = Cursor.Current;
                bool eventsEnabled = utLogs.EventManager.AllEventsEnabled;

                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    utLogs.EventManager.AllEventsEnabled = false;

                    SetLogInUse(e.TreeNode, e.TreeNode.CheckedState == CheckState.Checked);
                }
                finally
                {
                    utLogs.EventManager.AllEventsEnabled = eventsEnabled;
                    Cursor.Current = previousCursor;

                    // Reset in finally, so an exception inside SetLogInUse does not leave this
                    // handler switched off for good.
                    utLogsAllEventsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Same guarded handling as utLogs_AfterCheck, using its own flag and SetMessageInUse for
        /// the message tree.
        /// </summary>
        private void utMessages_AfterCheck(object sender, NodeEventArgs e)
        {
            if ((e.TreeNode != null) && utMessagesAllEventsEnabled)
            {
                utMessagesAllEventsEnabled = false;

                Cursor previousCursor = Cursor.Current;
                bool eventsEnabled = utMessages.EventManager.AllEventsEnabled;

                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    utMessages.EventManager.AllEventsEnabled = false;

                    SetMessageInUse(e.TreeNode, e.TreeNode.CheckedState == CheckState.Checked);
                }
                finally
                {
                    utMessages.EventManager.AllEventsEnabled = eventsEnabled;
                    Cursor.Current = previousCursor;

                    utMessagesAllEventsEnabled = true;
                }
            }
        }

        /// <summary>
        /// base.OnLoad raises the Load event before the trees are filled. The application-wide wait
        /// cursor is cleared in finally even if DoBindings throws.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                Application.UseWaitCursor = true;
                DoBindings();
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// The OK and Cancel buttons set DialogResult through their designer DialogResult property,
        /// so OK commits the edits and anything else reverts them. This happens before
        /// base.OnClosing raises the Closing event. The trees are cleared only if e.Cancel is not
        /// already set on entry.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // In the designer none of this runs; only the base handler is called.
            if (!this.DesignMode)
            {
                Application.UseWaitCursor = true;

                try
                {
                    if (this.DialogResult == DialogResult.OK)
                    {
                        ApplyChanges();
                    }
                    else
                    {
                        CancelChanges();
                    }

                    if (!e.Cancel)
                    {
                        DoUnBindings();
                    }
                }
                finally
                {
                    Application.UseWaitCursor = false;
                }
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Re-entry guards for the two AfterCheck handlers, one per tree; true means the handler
        /// may act. Because they are static, they are shared by every instance of this dialog.
        /// </summary>
        private static volatile bool utLogsAllEventsEnabled = true;
        private static volatile bool utMessagesAllEventsEnabled = true;

        #region LogCategoryTreeNode class

        /// <summary>
        /// Category node in the log tree, carrying its category object. Its check box is driven
        /// only by roll-up from its children and by the user.
        /// </summary>
        public class LogCategoryTreeNode : UltraTreeNode
        {
            private BELNEZO.Log.QXDMDatabase.LogCategory logCategory;

            public LogCategoryTreeNode(BELNEZO.Log.QXDMDatabase.LogCategory logCategory)
                : base(CalculateNodeKey(logCategory), CalculateNodeName(logCategory))
            {
                this.logCategory = logCategory;
            }

            public BELNEZO.Log.QXDMDatabase.LogCategory LogCategory
            {
                get { return logCategory; }
            }

            /// <summary>
            /// The key is the runtime type name, then "_0x" and the hex ID. GetLogCategoryNode
            /// rebuilds this same key to find an existing node, so the two must stay in step.
            /// </summary>
            public static string CalculateNodeKey(BELNEZO.Log.QXDMDatabase.LogCategory logCategory)
            {
                return string.Format("{0}_0x{1}", logCategory.GetType().Name, HexConvert.ToString(logCategory.ID));
            }

            public static string CalculateNodeName(BELNEZO.Log.QXDMDatabase.LogCategory logCategory)
            {
                return logCategory.Name;
            }
        }

        #endregion

        #region LogItemTreeNode class

        /// <summary>
        /// Leaf node for one log item inside one category. It mirrors the item's InUse in its check
        /// box and follows later changes to InUse.
        /// </summary>
        public class LogItemTreeNode : UltraTreeNode
        {
            private BELNEZO.Log.QXDMDatabase.LogItem logItem;

            public LogItemTreeNode(BELNEZO.Log.QXDMDatabase.LogCategory logCategory, BELNEZO.Log.QXDMDatabase.LogItem logItem)
                : base(CalculateNodeKey(logCategory, logItem), CalculateNodeName(logItem))
            {
                this.logItem = logItem;
                // This subscription lets every leaf showing the same item, under different
                // categories, follow InUse changes made from any of them.
                this.logItem.InUseChanged += new EventHandler(logItem_InUseChanged);
                // Leaves start only as Checked or Unchecked. Indeterminate comes only to category
                // nodes, through roll-up.
                this.CheckedState = logItem.InUse ? CheckState.Checked : CheckState.Unchecked;
            }

            public BELNEZO.Log.QXDMDatabase.LogItem LogItem
            {
                get { return logItem; }
            }

            public static string CalculateNodeKey(BELNEZO.Log.QXDMDatabase.LogCategory logCategory, BELNEZO.Log.QXDMDatabase.LogItem logItem)
            {
                // The key adds the category ID to the item's, so one item can appear under several
                // categories with distinct keys.
                return string.Format("{0}_0x{1}_0x{2}", logItem.GetType().Name, HexConvert.ToString(logCategory.ID), HexConvert.ToString(logItem.ID));
            }

            public static string CalculateNodeName(BELNEZO.Log.QXDMDatabase.LogItem logItem)
            {
                // The display text is "[0x<hex code>] <name>". It uses Code, while the key uses
                // ID.
                return string.Format("[0x{0}] {1}", HexConvert.ToString(logItem.Code), logItem.Name);
            }

            public void VerifyParentNodeCheckState()
            {
                VerifyParentNodeCheckState(this);
            }

            /// <summary>
            /// Recomputes the parent's box from all siblings of descendantNode, including itself,
            /// then repeats one level up until it reaches a root. All siblings checked makes the
            /// parent Checked. Any checked or indeterminate sibling makes it Indeterminate;
            /// otherwise it becomes Unchecked. Example: Checked, Unchecked, Checked gives 2 of 3
            /// and Indeterminate. Unchecked plus Indeterminate gives 0 checked but still
            /// Indeterminate.
            /// </summary>
            private void VerifyParentNodeCheckState(UltraTreeNode descendantNode)
            {
                UltraTreeNode parentNode = descendantNode.Parent;

                if (parentNode != null)
                {
                    TreeNodesCollection nodes = descendantNode.ParentNodesCollection;

                    int checkCount = 0;
                    bool isIndeterminate = false;

                    for (int i = 0; i < nodes.Count; i++)
                    {
                        UltraTreeNode node = nodes[i];

                        if (node.CheckedState == CheckState.Checked)
                        {
                            checkCount++;
                        }
                        else if (!isIndeterminate && node.CheckedState == CheckState.Indeterminate)
                        {
                            isIndeterminate = true;
                        }
                    }

                    if (checkCount == nodes.Count)
                    {
                        parentNode.CheckedState = CheckState.Checked;
                    }
                    else if ((checkCount != 0) || isIndeterminate)
                    {
                        parentNode.CheckedState = CheckState.Indeterminate;
                    }
                    else
                    {
                        parentNode.CheckedState = CheckState.Unchecked;
                    }

                    // Recursing with the parent recomputes the grandparent from the parent's own
                    // siblings. Each level therefore reflects the state just set beneath it.
                    VerifyParentNodeCheckState(parentNode);
                }
            }

            protected override void OnObjectPropChanged(PropChangeInfo propChange)
            {
                base.OnObjectPropChanged(propChange);
            }

            /// <summary>
            /// Re-syncs this leaf and its ancestors whenever the item's InUse changes. When the
            /// change comes from AfterCheck, tree events are already off, so these box updates do
            /// not start another round.
            /// </summary>
            private void logItem_InUseChanged(object sender, System.EventArgs e)
            {
                this.CheckedState = logItem.InUse ? CheckState.Checked : CheckState.Unchecked;
                VerifyParentNodeCheckState();
            }
        }

        #endregion

        #region LogTreeNodeSorter class

        /// <summary>
        /// Orders log tree siblings: category nodes come before all others and are ranked by their
        /// text. Item nodes come after non-items and are ranked by LogItem.Name, not by display
        /// text, so the hex code prefix plays no part. Example: "[0x2] Alpha" sorts before "[0x1]
        /// Beta". Nodes of any other type compare equal.
        /// </summary>
        public class LogTreeNodeSorter : IComparer
        {
            public int Compare(object x, object y)
            {
                if ((x == null) || (y == null))
                {
                    // $ LAMESPEC: If the x and y are not non-null objects, then the standard comparison methods are not allowed to be used.
                    return ((IComparable)x).CompareTo(y);
                }

                bool isLogCategoryTreeNode_x = (x is LogCategoryTreeNode);
                bool isLogCategoryTreeNode_y = (y is LogCategoryTreeNode);

                if (isLogCategoryTreeNode_x && !isLogCategoryTreeNode_y)
                {
                    return -1;
                }
                else if (!isLogCategoryTreeNode_x && isLogCategoryTreeNode_y)
                {
                    return 1;
                }
                else if (isLogCategoryTreeNode_x && isLogCategoryTreeNode_y)
                {
                    return string.Compare(((LogCategoryTreeNode)x).Text, ((LogCategoryTreeNode)y).Text);
                }

                // Reaching here means neither node is a category, so only the item-versus-other
                // ordering remains.
                bool isLogItemTreeNode_x = (x is LogItemTreeNode);
                bool isLogItemTreeNode_y = (y is LogItemTreeNode);

                if (isLogItemTreeNode_x && !isLogItemTreeNode_y)
                {
                    return 1;
                }
                else if (!isLogItemTreeNode_x && isLogItemTreeNode_y)
                {
                    return -1;
                }
                else if (isLogItemTreeNode_x && isLogItemTreeNode_y)
                {
                    return string.Compare(((LogItemTreeNode)x).LogItem.Name, ((LogItemTreeNode)y).LogItem.Name);
                }

                return 0;
            }
        }

        #endregion

        #region MessageCategoryTreeNode class

        /// <summary>
        /// Category node in the message tree. It works like LogCategoryTreeNode and is found by
        /// GetMessageCategoryNode through its key.
        /// </summary>
        public class MessageCategoryTreeNode : UltraTreeNode
        {
            private BELNEZO.Log.QXDMDatabase.MessageCategory messageCategory;

            public MessageCategoryTreeNode(BELNEZO.Log.QXDMDatabase.MessageCategory messageCategory)
                : base(CalculateNodeKey(messageCategory), CalculateNodeName(messageCategory))
            {
                this.messageCategory = messageCategory;
            }

            public BELNEZO.Log.QXDMDatabase.MessageCategory MessageCategory
            {
                get { return messageCategory; }
            }

            public static string CalculateNodeKey(BELNEZO.Log.QXDMDatabase.MessageCategory messageCategory)
            {
                // The key format matches the one GetMessageCategoryNode rebuilds for its lookup.
                return string.Format("{0}_0x{1}", messageCategory.GetType().Name, HexConvert.ToString(messageCategory.ID));
            }

            public static string CalculateNodeName(BELNEZO.Log.QXDMDatabase.MessageCategory messageCategory)
            {
                return messageCategory.Name;
            }
        }

        #endregion

        #region MessageLevelTreeNode class

        /// <summary>
        /// Leaf node for one message level inside one category, seeded from InUse and kept in step
        /// with it through InUseChanged. Unlike the log leaf, it also writes its own check changes
        /// back to InUse in OnObjectPropChanged.
        /// </summary>
        public class MessageLevelTreeNode : UltraTreeNode
        {
            private BELNEZO.Log.QXDMDatabase.MessageLevel messageLevel;

            public MessageLevelTreeNode(BELNEZO.Log.QXDMDatabase.MessageCategory messageCategory, BELNEZO.Log.QXDMDatabase.MessageLevel messageLevel)
                : base(CalculateNodeKey(messageCategory, messageLevel), CalculateNodeName(messageLevel))
            {
                this.messageLevel = messageLevel;
                this.messageLevel.InUseChanged += new EventHandler(messageLevel_InUseChanged);
                this.CheckedState = messageLevel.InUse ? CheckState.Checked : CheckState.Unchecked;
            }

            public BELNEZO.Log.QXDMDatabase.MessageLevel MessageLevel
            {
                get { return messageLevel; }
            }

            public static string CalculateNodeKey(BELNEZO.Log.QXDMDatabase.MessageCategory messageCategory, BELNEZO.Log.QXDMDatabase.MessageLevel messageLevel)
            {
                // Carries the category ID as well as the level ID, so a level listed in several
                // categories gets a distinct key in each.
                return string.Format("{0}_0x{1}_0x{2}", messageLevel.GetType().Name, HexConvert.ToString(messageCategory.ID), HexConvert.ToString(messageLevel.ID));
            }

            private static string CalculateNodeName(BELNEZO.Log.QXDMDatabase.MessageLevel messageLevel)
            {
                // The display text is "[SSID/Level] Name".
                return string.Format("[{0}/{1}] {2}", messageLevel.SSID, messageLevel.Level, messageLevel.Name);
            }

            public void VerifyParentNodeCheckState()
            {
                VerifyParentNodeCheckState(this);
            }

            /// <summary>
            /// Same sibling count and upward roll-up as the log leaf: all checked makes the parent
            /// Checked, any checked or indeterminate sibling makes it Indeterminate, and none makes
            /// it Unchecked.
            /// </summary>
            private void VerifyParentNodeCheckState(UltraTreeNode descendantNode)
            {
                UltraTreeNode parentNode = descendantNode.Parent;

                if (parentNode != null)
                {
                    TreeNodesCollection nodes = descendantNode.ParentNodesCollection;

                    int checkCount = 0;
                    bool isIndeterminate = false;

                    for (int i = 0; i < nodes.Count; i++)
                    {
                        UltraTreeNode node = nodes[i];

                        if (node.CheckedState == CheckState.Checked)
                        {
                            checkCount++;
                        }
                        else if (!isIndeterminate && node.CheckedState == CheckState.Indeterminate)
                        {
                            isIndeterminate = true;
                        }
                    }

                    if (checkCount == nodes.Count)
                    {
                        parentNode.CheckedState = CheckState.Checked;
                    }
                    else if ((checkCount != 0) || isIndeterminate)
                    {
                        parentNode.CheckedState = CheckState.Indeterminate;
                    }
                    else
                    {
                        parentNode.CheckedState = CheckState.Unchecked;
                    }

                    VerifyParentNodeCheckState(parentNode);
                }
            }

            protected override void OnObjectPropChanged(PropChangeInfo propChange)
            {
                base.OnObjectPropChanged(propChange);

                // Any change to this node's CheckedState is copied into MessageLevel.InUse, with
                // only Checked mapping to true. The base call runs first.
                if (propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.CheckedState)
                {
                    messageLevel.InUse = (CheckedState == CheckState.Checked);
                }
            }

            /// <summary>
            /// Re-syncs this leaf and its ancestors when InUse changes, including changes made
            /// through another leaf for the same level.
            /// </summary>
            private void messageLevel_InUseChanged(object sender, System.EventArgs e)
            {
                this.CheckedState = messageLevel.InUse ? CheckState.Checked : CheckState.Unchecked;
                VerifyParentNodeCheckState();
            }
        }

        #endregion

        #region MessageTreeNodeSorter class

        /// <summary>
        /// Orders message tree siblings: categories first, ranked by text, then levels ranked by
        /// SSID, then Level, then Name. Example: "[5/1] B", "[5/0] Z" and "[3/4] A" sort as "[3/4]
        /// A", "[5/0] Z", "[5/1] B".
        /// </summary>
        public class MessageTreeNodeSorter : IComparer
        {
            public int Compare(object x, object y)
            {
                if ((x == null) || (y == null))
                {
                    // $ LAMESPEC: If the x and y are not non-null objects, then the standard comparison methods are not allowed to be used.
                    return ((IComparable)x).CompareTo(y);
                }

                bool isMessageCategoryTreeNode_x = (x is MessageCategoryTreeNode);
                bool isMessageCategoryTreeNode_y = (y is MessageCategoryTreeNode);

                if (isMessageCategoryTreeNode_x && !isMessageCategoryTreeNode_y)
                {
                    return -1;
                }
                else if (!isMessageCategoryTreeNode_x && isMessageCategoryTreeNode_y)
                {
                    return 1;
                }
                else if (isMessageCategoryTreeNode_x && isMessageCategoryTreeNode_y)
                {
                    return string.Compare(((MessageCategoryTreeNode)x).Text, ((MessageCategoryTreeNode)y).Text);
                }

                bool isMessageLevelTreeNode_x = (x is MessageLevelTreeNode);
                bool isMessageLevelTreeNode_y = (y is MessageLevelTreeNode);

                if (isMessageLevelTreeNode_x && !isMessageLevelTreeNode_y)
                {
                    return 1;
                }
                else if (!isMessageLevelTreeNode_x && isMessageLevelTreeNode_y)
                {
                    return -1;
                }
                else if (isMessageLevelTreeNode_x && isMessageLevelTreeNode_y)
                {
                    int ret;

                    ret = ((MessageLevelTreeNode)x).MessageLevel.SSID.CompareTo(((MessageLevelTreeNode)y).MessageLevel.SSID);
                    // Level, then Name, break ties only when the SSIDs are equal. Levels that
                    // match on all three compare as 0.
                    if (ret == 0)
                    {
                        ret = ((MessageLevelTreeNode)x).MessageLevel.Level.CompareTo(((MessageLevelTreeNode)y).MessageLevel.Level);
                        if (ret == 0)
                        {
                            ret = string.Compare(((MessageLevelTreeNode)x).MessageLevel.Name, ((MessageLevelTreeNode)y).MessageLevel.Name);
                        }
                    }

                    return ret;
                }

                return 0;
            }
        }

        #endregion
    }
}
