// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinToolbars): only what
// the Device Manager calls, written from its callers. The manager builds real MenuStrip, ToolStrip
// and ContextMenuStrip items from its tools.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Imitates the Infragistics toolbars manager on plain WinForms strips. Tools keyed in the
    /// manager's Tools are roots whose SharedProps every instance shares. Toolbars are rebuilt into
    /// ToolStrip or MenuStrip items in the top dock area, and popup menus are filled from their
    /// tools each time they open. SharedProps tracks the items made for it and pushes each property
    /// change to them through ApplyTo. BeginInit and EndInit hold back rebuilding and events until
    /// initialization ends.
    /// </summary>
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

    public enum DockedPosition { Top, Bottom, Left, Right }
    public enum DropDownArrowStyle { Default, None, VisualStudio2003 }
    public enum GrabHandleStyle { Default, None, Hidden, Always, Small, Standard, ResizablePopup }
    public enum PopupStyle { Default, Menu }
    public enum StateButtonMenuDisplayStyle { Default, CheckBox, DisplayCheckmark, DisplayToolImage }
    public enum ToolDisplayStyle { DefaultForToolType, ImageAndText, ImageOnlyOnText, ImageOnlyOnToolbars, TextOnlyAlways }
    public enum ToolbarStyle { Default, Office2003 }

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool) { Tool = tool; }

        public ToolBase Tool { get; }
    }

    public class ToolDropdownEventArgs : EventArgs
    {
        public ToolDropdownEventArgs(ToolBase tool) { Tool = tool; }

        public ToolBase Tool { get; }
    }

    public class BeforeToolDropdownEventArgs : CancelEventArgs
    {
        public BeforeToolDropdownEventArgs(ToolBase tool, Control sourceControl)
        {
            Tool = tool;
            SourceControl = sourceControl;
        }

        public ToolBase Tool { get; }
        public Control SourceControl { get; }
    }

    public class AppearancesHolder
    {
        private readonly Action changed;
        private Appearance appearance;

        internal AppearancesHolder(Action changed) { this.changed = changed; }

        public Appearance AppearanceOnMenu { get; set; }
        /// <summary>
        /// HotTrackAppearance, PressedAppearance and AppearanceOnMenu are stored but never read
        /// here, and only the image of Appearance is shown. Infragistics applies these appearances
        /// when a tool is hot-tracked, pressed or on a menu.
        /// </summary>
        public Appearance HotTrackAppearance { get; set; }
        public Appearance PressedAppearance { get; set; }

        public Appearance Appearance
        {
            get { return appearance; }
            set
            {
                if (appearance != null) appearance.Changed -= OnChanged;
                appearance = value;
                if (appearance != null) appearance.Changed += OnChanged;
                changed();
            }
        }

        private void OnChanged(object sender, EventArgs e) { changed(); }
    }

    /// <summary>What all instances of one tool key share; a change shows on every item made for
    /// them.</summary>
    public class SharedProps
    {
        private string caption;
        private string toolTipText;
        private bool enabled = true;
        private bool visible = true;
        private ToolDisplayStyle displayStyle;
        private Shortcut shortcut;

        internal bool Checked;
        internal int SelectedIndex = -1;
        internal readonly List<ToolStripItem> Items = new List<ToolStripItem>();

        internal SharedProps()
        {
            AppearancesSmall = new AppearancesHolder(Update);
            AppearancesLarge = new AppearancesHolder(Update);
        }

        /// <summary>
        /// Category, CustomizerCaption and ShowInCustomizer have no effect in this stub, which
        /// offers no runtime customizer as Infragistics does.
        /// </summary>
        public string Category { get; set; }
        public string CustomizerCaption { get; set; }
        public bool ShowInCustomizer { get; set; } = true;
        public AppearancesHolder AppearancesSmall { get; }
        public AppearancesHolder AppearancesLarge { get; }
        public string Caption { get { return caption; } set { caption = value; Update(); } }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value; Update(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Update(); } }
        public bool Visible { get { return visible; } set { visible = value; Update(); } }
        public ToolDisplayStyle DisplayStyle { get { return displayStyle; } set { displayStyle = value; Update(); } }
        public Shortcut Shortcut { get { return shortcut; } set { shortcut = value; Update(); } }

        internal void Update()
        {
            foreach (ToolStripItem item in Items.ToArray())
                ((ToolBase)item.Tag).ApplyTo(item);
        }
    }

    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
        public bool RecentlyUsed { get; set; } = true;
        public int Width { get; set; }
    }

    public class MenuSettings
    {
        public PopupStyle PopupStyle { get; set; }
    }

    public class ToolbarSettings
    {
        /// <summary>
        /// These settings are stored but never applied. Toolbars here cannot float, be hidden or
        /// customized, and RebuildToolbars always hides their grab handles, unlike Infragistics,
        /// which honours each setting.
        /// </summary>
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean FillEntireRow { get; set; }
        public GrabHandleStyle GrabHandleStyle { get; set; }
    }

    public class OptionSet
    {
        public OptionSet(string key) { Key = key; }

        public string Key { get; }
    }

    public class OptionSetsCollection : KeyedList<OptionSet>
    {
        protected override string KeyOf(OptionSet item) => item.Key;

        public int Add(OptionSet optionSet) => AddItem(optionSet);

        public void AddRange(OptionSet[] optionSets)
        {
            foreach (OptionSet optionSet in optionSets) AddItem(optionSet);
        }
    }

    /// <summary>A tool. The one in the manager's Tools is the root; tools with the same key in
    /// toolbars and menus are its instances and use the root's SharedProps.</summary>
    public abstract class ToolBase
    {
        private readonly SharedProps sharedProps = new SharedProps();

        internal ToolsCollection Collection;

        protected ToolBase(string key) { Key = key; }

        public string Key { get; }
        public InstanceProps InstanceProps { get; } = new InstanceProps();
        public SharedProps SharedPropsInternal => sharedProps;
        public SharedProps SharedProps => Root.sharedProps;
        public PopupMenuTool OwningMenu => Collection?.Menu;
        public UltraToolbarsManager ToolbarsManager => Collection?.Manager;

        internal ToolBase Root => ToolbarsManager?.Tools[Key] ?? this;

        internal abstract ToolBase NewInstance();

        /// <summary>Shows the shared properties on an item made for this tool.</summary>
        internal virtual void ApplyTo(ToolStripItem item)
        {
            SharedProps props = SharedProps;
            Image image = Appearance.ImageOf(props.AppearancesSmall.Appearance?.Image ?? props.AppearancesLarge.Appearance?.Image,
                ToolbarsManager?.ImageListSmall);
            item.ToolTipText = props.ToolTipText;
            item.Enabled = props.Enabled;
            item.Available = props.Visible;
            if (item is ToolStripComboBox) return;
            item.Text = props.Caption ?? string.Empty;
            item.Image = image;
            bool menu = item is ToolStripMenuItem;
            item.DisplayStyle = image == null || props.DisplayStyle == ToolDisplayStyle.TextOnlyAlways ? ToolStripItemDisplayStyle.Text
                : menu || props.DisplayStyle == ToolDisplayStyle.ImageAndText ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            bool isChecked = this is StateButtonTool && props.Checked;
            if (item is ToolStripMenuItem menuItem)
            {
                menuItem.ShortcutKeys = (Keys)props.Shortcut;
                menuItem.Checked = isChecked;
            }
            if (item is ToolStripButton button) button.Checked = isChecked;
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }

        internal override ToolBase NewInstance() => new ButtonTool(Key);
    }

    /// <summary>A button that stays pressed. Tools with the same option set key form a radio
    /// group. A change of Checked raises ToolClick.</summary>
    public class StateButtonTool : ToolBase
    {
        public StateButtonTool(string key) : this(key, null) { }

        public StateButtonTool(string key, string optionSetKey) : base(key) { OptionSetKey = optionSetKey; }

        public string OptionSetKey { get; set; }
        /// <summary>
        /// MenuDisplayStyle is never read. A checked tool on a menu always shows a check mark here,
        /// whatever the style, unlike Infragistics.
        /// </summary>
        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

        internal string GroupKey => (Root as StateButtonTool)?.OptionSetKey ?? OptionSetKey;

        public bool Checked
        {
            get { return SharedProps.Checked; }
            set
            {
                SharedProps props = SharedProps;
                if (props.Checked == value) return;
                props.Checked = value;
                UltraToolbarsManager manager = ToolbarsManager;
                string group = GroupKey;
                if (value && manager != null && !string.IsNullOrEmpty(group))
                    foreach (StateButtonTool other in manager.Tools.OfType<StateButtonTool>())
                        if (other.SharedProps != props && other.OptionSetKey == group && other.SharedProps.Checked)
                        {
                            other.SharedProps.Checked = false;
                            other.SharedProps.Update();
                        }
                props.Update();
                manager?.RaiseToolClick(this);
            }
        }

        internal override ToolBase NewInstance() =>
            new StateButtonTool(Key, OptionSetKey) { MenuDisplayStyle = MenuDisplayStyle };
    }

    public class PopupMenuTool : ToolBase
    {
        private readonly ToolsCollection tools;

        public PopupMenuTool(string key) : base(key) { tools = new ToolsCollection(null, null, this); }

        /// <summary>The menu's tools; every instance shows the root menu's tools.</summary>
        public ToolsCollection Tools => ((Root as PopupMenuTool) ?? this).tools;
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        internal override ToolBase NewInstance() => new PopupMenuTool(Key) { DropDownArrowStyle = DropDownArrowStyle };
    }

    /// <summary>A drop-down list on a toolbar; the list and the selection belong to the root.</summary>
    public class ComboBoxTool : ToolBase
    {
        private ValueList valueList = new ValueList(0);

        public ComboBoxTool(string key) : base(key) { }

        private ComboBoxTool RootTool => (Root as ComboBoxTool) ?? this;

        public ValueList ValueList
        {
            get { return RootTool.valueList; }
            set { RootTool.valueList = value ?? new ValueList(0); }
        }

        public int SelectedIndex
        {
            get { return SharedProps.SelectedIndex; }
            set
            {
                SharedProps.SelectedIndex = value;
                SharedProps.Update();
            }
        }

        public object Value
        {
            get
            {
                int index = SelectedIndex;
                ValueListItemsCollection items = ValueList.ValueListItems;
                return index >= 0 && index < items.Count ? items[index].DataValue : null;
            }
        }

        internal override ToolBase NewInstance() => new ComboBoxTool(Key);

        internal override void ApplyTo(ToolStripItem item)
        {
            base.ApplyTo(item);
            ToolStripComboBox box = (ToolStripComboBox)item;
            ValueListItem[] items = ValueList.ValueListItems.ToArray();
            box.Tag = null;
            if (!box.Items.Cast<object>().SequenceEqual(items))
            {
                box.Items.Clear();
                box.Items.AddRange(items);
            }
            box.SelectedIndex = SelectedIndex < items.Length ? SelectedIndex : -1;
            if (InstanceProps.Width > 0) box.Width = InstanceProps.Width;
            box.Tag = this;
        }
    }

    /// <summary>A drop-down button that shows a control of the form, found by its name; the
    /// control is hidden on the form.</summary>
    public class PopupControlContainerTool : ToolBase
    {
        public PopupControlContainerTool(string key) : base(key) { }

        public string ControlName { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }

        private PopupControlContainerTool RootTool => (Root as PopupControlContainerTool) ?? this;

        internal Control FindControl()
        {
            string name = RootTool.ControlName ?? ControlName;
            Control container = ToolbarsManager?.DockWithinContainer;
            return string.IsNullOrEmpty(name) || container == null ? null : container.Controls.Find(name, true).FirstOrDefault();
        }

        internal override ToolBase NewInstance() => new PopupControlContainerTool(Key) { ControlName = ControlName };
    }

    /// <summary>The tools of the manager (roots, unique keys), of a toolbar or of a menu.</summary>
    public class ToolsCollection : KeyedList<ToolBase>
    {
        private readonly UltraToolbarsManager manager;
        private readonly UltraToolbar toolbar;

        internal ToolsCollection(UltraToolbarsManager manager, UltraToolbar toolbar, PopupMenuTool menu)
        {
            this.manager = manager;
            this.toolbar = toolbar;
            Menu = menu;
        }

        internal PopupMenuTool Menu { get; }
        internal UltraToolbarsManager Manager => manager ?? toolbar?.Manager ?? Menu?.ToolbarsManager;

        protected override string KeyOf(ToolBase item) => item.Key;

        public void Add(ToolBase tool)
        {
            if (manager != null && Exists(tool.Key))
                throw new ArgumentException("A tool with the key '" + tool.Key + "' already exists.");
            AddItem(tool);
        }

        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase tool in tools) Add(tool);
        }

        /// <summary>Adds an instance of the manager's tool with this key.</summary>
        public ToolBase AddTool(string key) => InsertTool(Count, key);

        public ToolBase InsertTool(int index, string key)
        {
            ToolBase root = Manager?.Tools[key];
            if (root == null)
                throw new ArgumentException("The toolbars manager has no tool with the key '" + key + "'.");
            ToolBase tool = root.NewInstance();
            InsertItem(index, tool);
            return tool;
        }

        protected override void OnInserted(ToolBase item)
        {
            item.Collection = this;
            toolbar?.Manager?.RebuildToolbars();
        }

        protected override void OnRemoved(ToolBase item)
        {
            item.Collection = null;
            toolbar?.Manager?.RebuildToolbars();
        }
    }

    /// <summary>A toolbar, shown as a ToolStrip, or as a MenuStrip for the main menu bar.</summary>
    public class UltraToolbar
    {
        internal UltraToolbarsManager Manager;
        internal ToolStrip Strip;

        public UltraToolbar(string key)
        {
            Key = key;
            NonInheritedTools = new ToolsCollection(null, this, null);
        }

        public string Key { get; }
        public string Text { get; set; }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public bool IsMainMenuBar { get; set; }
        public bool ShowInToolbarList { get; set; } = true;
        /// <summary>
        /// FloatingLocation and FloatingSize are ignored, because every toolbar here is docked at
        /// the top.
        /// </summary>
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public ToolbarSettings Settings { get; } = new ToolbarSettings();
        public ToolsCollection NonInheritedTools { get; }
        public ToolsCollection Tools => NonInheritedTools;
    }

    public class ToolbarsCollection : KeyedList<UltraToolbar>
    {
        private readonly UltraToolbarsManager owner;

        internal ToolbarsCollection(UltraToolbarsManager owner) { this.owner = owner; }

        protected override string KeyOf(UltraToolbar item) => item.Key;

        public void AddRange(UltraToolbar[] toolbars)
        {
            foreach (UltraToolbar toolbar in toolbars) AddItem(toolbar);
            owner.RebuildToolbars();
        }

        protected override void OnInserted(UltraToolbar item) { item.Manager = owner; }

        protected override void OnRemoved(UltraToolbar item)
        {
            item.Manager = null;
            owner.RebuildToolbars();
        }
    }

    /// <summary>The strip of a form edge that holds the manager's toolbars; it docks to its edge
    /// and is as high as its toolbars.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        private DockedPosition dockedPosition;
        private UltraToolbarsManager toolbarsManager;

        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left
                    : value == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;
                toolbarsManager?.RebuildToolbars();
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return toolbarsManager; }
            set
            {
                toolbarsManager?.DockAreas.Remove(this);
                toolbarsManager = value;
                toolbarsManager?.DockAreas.Add(this);
                toolbarsManager?.RebuildToolbars();
            }
        }

        internal void Show(IList<ToolStrip> strips)
        {
            SuspendLayout();
            for (int i = strips.Count - 1; i >= 0; i--)
                Controls.Add(strips[i]);
            if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = strips.Sum(strip => strip.Width);
            else Height = strips.Sum(strip => strip.Height);
            ResumeLayout();
        }
    }

    /// <summary>Holds the tools, toolbars and option sets of a form; builds the toolbars into the
    /// top dock area, raises ToolClick, BeforeToolDropdown and AfterToolCloseup (unless the
    /// EventManager has them off) and gives controls their context menus.</summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private int initCount;

        internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();

        public UltraToolbarsManager() : this(null) { }

        public UltraToolbarsManager(IContainer container)
        {
            container?.Add(this);
            Tools = new ToolsCollection(this, null, null);
            Toolbars = new ToolbarsCollection(this);
        }

        public ToolsCollection Tools { get; }
        public ToolbarsCollection Toolbars { get; }
        public OptionSetsCollection OptionSets { get; } = new OptionSetsCollection();
        public ToolbarSettings ToolbarSettings { get; } = new ToolbarSettings();
        public MenuSettings MenuSettings { get; } = new MenuSettings();
        public EventManagerBase EventManager { get; } = new EventManagerBase();
        public ContainerControl DockWithinContainer { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public ImageList ImageListSmall { get; set; }
        /// <summary>
        /// AlwaysShowMenusExpanded through Style are stored but never read by this stub. Menu
        /// personalization, MDI merging, the quick customize button, shortcuts in tool tips, locked
        /// toolbars and toolbar styles therefore have no effect, unlike in Infragistics.
        /// </summary>
        public DefaultableBoolean AlwaysShowMenusExpanded { get; set; }
        public int DesignerFlags { get; set; }
        public bool LockToolbars { get; set; }
        public bool MdiMergeable { get; set; }
        public bool Office2007UICompatibility { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
        public bool ShowShortcutsInToolTips { get; set; }
        public ToolbarStyle Style { get; set; }

        public event ToolClickEventHandler ToolClick;
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;
        public event ToolDropdownEventHandler AfterToolCloseup;

        private bool EventsOn => EventManager.AllEventsEnabled && initCount == 0;

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0) RebuildToolbars();
        }

        public void BeginUpdate()
        {
            foreach (UltraToolbarsDockArea area in DockAreas) area.SuspendLayout();
        }

        public void EndUpdate()
        {
            foreach (UltraToolbarsDockArea area in DockAreas) area.ResumeLayout();
        }

        /// <summary>Gives the control a context menu made from the popup menu tool with this
        /// key.</summary>
        public void SetContextMenuUltra(Control control, string popupMenuKey)
        {
            control.ContextMenuStrip = string.IsNullOrEmpty(popupMenuKey) ? null : CreateContextMenu(popupMenuKey, control);
        }

        public void SetContextMenuUltra(NotifyIcon notifyIcon, string popupMenuKey)
        {
            notifyIcon.ContextMenuStrip = string.IsNullOrEmpty(popupMenuKey) ? null : CreateContextMenu(popupMenuKey, null);
        }

        internal void RaiseToolClick(ToolBase tool)
        {
            if (EventsOn) ToolClick?.Invoke(this, new ToolClickEventArgs(tool));
        }

        private ContextMenuStrip CreateContextMenu(string popupMenuKey, Control source)
        {
            ContextMenuStrip menu = new ContextMenuStrip { Tag = source };
            HookMenu(menu, () => Tools[popupMenuKey] as PopupMenuTool);
            return menu;
        }

        /// <summary>Before a menu opens: BeforeToolDropdown, then the items are made afresh from
        /// the tools; a menu with nothing to show stays shut.</summary>
        private void HookMenu(ToolStripDropDown dropDown, Func<PopupMenuTool> popup)
        {
            dropDown.Opening += (sender, e) =>
            {
                PopupMenuTool tool = popup();
                if (tool == null)
                {
                    e.Cancel = true;
                    return;
                }
                BeforeToolDropdownEventArgs args = new BeforeToolDropdownEventArgs(tool, SourceOf(dropDown));
                if (EventsOn) BeforeToolDropdown?.Invoke(this, args);
                if (args.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                Fill(dropDown, tool);
                e.Cancel = !dropDown.Items.Cast<ToolStripItem>().Any(item => item.Available);
            };
            dropDown.Closed += (sender, e) =>
            {
                PopupMenuTool tool = popup();
                if (tool != null && EventsOn) AfterToolCloseup?.Invoke(this, new ToolDropdownEventArgs(tool));
            };
        }

        private static Control SourceOf(ToolStrip strip)
        {
            while (strip is ToolStripDropDown dropDown && dropDown.OwnerItem?.Owner != null)
                strip = dropDown.OwnerItem.Owner;
            return strip is ContextMenuStrip menu ? menu.Tag as Control ?? menu.SourceControl : strip;
        }

        private void Fill(ToolStripDropDown dropDown, PopupMenuTool tool)
        {
            Discard(dropDown.Items);
            dropDown.Items.AddRange(CreateItems(tool.Tools, true));
            if (dropDown.Items.Count == 0)
                dropDown.Items.Add(new ToolStripMenuItem { Available = false });
        }

        private static void Discard(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items.Cast<ToolStripItem>().ToArray())
            {
                if (item.Tag is ToolBase tool)
                {
                    tool.SharedProps.Items.Remove(item);
                    tool.SharedPropsInternal.Items.Remove(item);
                }
                if (item is ToolStripDropDownItem dropDownItem && dropDownItem.HasDropDownItems)
                    Discard(dropDownItem.DropDownItems);
                item.Dispose();
            }
            items.Clear();
        }

        private ToolStripItem[] CreateItems(ToolsCollection tools, bool onMenu)
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (ToolBase tool in tools)
            {
                if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
                    items.Add(new ToolStripSeparator());
                items.Add(CreateItem(tool, onMenu));
            }
            return items.ToArray();
        }

        private ToolStripItem CreateItem(ToolBase tool, bool onMenu)
        {
            ToolStripItem item;
            if (tool is PopupMenuTool popup)
            {
                ToolStripDropDownItem dropDownItem = onMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton
                {
                    ShowDropDownArrow = popup.DropDownArrowStyle != DropDownArrowStyle.None
                };
                Fill(dropDownItem.DropDown, popup);
                HookMenu(dropDownItem.DropDown, () => popup);
                item = dropDownItem;
            }
            else if (tool is ComboBoxTool combo)
            {
                ToolStripComboBox box = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                box.DropDown += (sender, e) => combo.ApplyTo(box);
                box.SelectedIndexChanged += (sender, e) =>
                {
                    if (box.Tag == null || box.SelectedIndex == combo.SelectedIndex) return;
                    combo.SelectedIndex = box.SelectedIndex;
                    if (EventsOn) AfterToolCloseup?.Invoke(this, new ToolDropdownEventArgs(combo));
                };
                item = box;
            }
            else if (tool is PopupControlContainerTool container)
            {
                ToolStripDropDownButton button = new ToolStripDropDownButton { ShowDropDownArrow = container.DropDownArrowStyle != DropDownArrowStyle.None };
                ToolStripDropDown dropDown = new ToolStripDropDown();
                container.FindControl()?.Hide();    // the control is seen only in the drop-down
                dropDown.Opening += (sender, e) =>
                {
                    Control control = container.FindControl();
                    BeforeToolDropdownEventArgs args = new BeforeToolDropdownEventArgs(container, SourceOf(dropDown));
                    if (control != null && EventsOn) BeforeToolDropdown?.Invoke(this, args);
                    e.Cancel = control == null || args.Cancel;
                    if (e.Cancel || dropDown.Items.Count > 0 && ((ToolStripControlHost)dropDown.Items[0]).Control == control) return;
                    dropDown.Items.Clear();
                    control.Visible = true;
                    dropDown.Items.Add(new ToolStripControlHost(control));
                };
                dropDown.Closed += (sender, e) =>
                {
                    if (EventsOn) AfterToolCloseup?.Invoke(this, new ToolDropdownEventArgs(container));
                };
                button.DropDown = dropDown;
                item = button;
            }
            else
            {
                item = onMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
                item.Click += (sender, e) => OnItemClick(tool);
            }
            item.Tag = tool;
            tool.SharedProps.Items.Add(item);
            tool.ApplyTo(item);
            return item;
        }

        /// <summary>A click on a state button toggles it (or, in a radio group, checks it), which
        /// raises ToolClick; any other tool raises ToolClick itself.</summary>
        private void OnItemClick(ToolBase tool)
        {
            if (tool is StateButtonTool state)
                state.Checked = string.IsNullOrEmpty(state.GroupKey) ? !state.Checked : true;
            else
                RaiseToolClick(tool);
        }

        /// <summary>Makes the toolbars afresh, by row and column, in the top dock area; the main
        /// menu bar becomes the form's menu strip.</summary>
        internal void RebuildToolbars()
        {
            if (initCount > 0) return;
            foreach (UltraToolbar toolbar in Toolbars.Where(toolbar => toolbar.Strip != null))
            {
                Discard(toolbar.Strip.Items);
                toolbar.Strip.Dispose();
                toolbar.Strip = null;
            }
            // Only the top dock area receives strips, and every toolbar goes there in row and
            // column order. Dock areas at the other edges stay empty, unlike Infragistics, which
            // places each toolbar in the dock area of its own docked position.
            UltraToolbarsDockArea top = DockAreas.FirstOrDefault(area => area.DockedPosition == DockedPosition.Top);
            if (top == null) return;
            List<ToolStrip> strips = new List<ToolStrip>();
            foreach (UltraToolbar toolbar in Toolbars.OrderBy(toolbar => toolbar.DockedRow).ThenBy(toolbar => toolbar.DockedColumn))
            {
                ToolStrip strip = toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                strip.Dock = DockStyle.Top;
                strip.Text = toolbar.Text;
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Items.AddRange(CreateItems(toolbar.Tools, toolbar.IsMainMenuBar));
                toolbar.Strip = strip;
                strips.Add(strip);
                if (toolbar.IsMainMenuBar && DockWithinContainer is Form form)
                    form.MainMenuStrip = (MenuStrip)strip;
            }
            top.Show(strips);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (UltraToolbar toolbar in Toolbars.Where(toolbar => toolbar.Strip != null))
                    toolbar.Strip.Dispose();
            base.Dispose(disposing);
        }
    }
}
