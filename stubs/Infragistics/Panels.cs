// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinStatusBar,
// UltraWinTabControl, UltraWinToolTip and UltraWinProgressBar): only what the Device Manager calls,
// written from its callers and built on plain WinForms.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// Imitates the Infragistics status bar, tab control, tool tip manager and progress bar on
    /// plain WinForms controls: each status panel keeps one ToolStrip item on its bar and refreshes
    /// it when most of its properties are set, tabs are mapped onto TabPages in collection order,
    /// and tool tip info objects write their text into a ToolTip.
    /// </summary>
    public enum PanelSizingMode { Fixed, Automatic, Spring }
    public enum PanelStyle { Text, ProgressBar, HostControl }
    public enum ViewStyle { Default, Office2007 }

    public class ProgressBarInfo
    {
        private readonly UltraStatusPanel owner;
        private string label;
        private int minimum;
        private int maximum = 100;
        private int value;

        internal ProgressBarInfo(UltraStatusPanel owner) { this.owner = owner; }

        public string Label { get { return label; } set { label = value; owner.Apply(); } }
        public int Minimum { get { return minimum; } set { minimum = value; owner.Apply(); } }
        public int Maximum { get { return maximum; } set { maximum = value; owner.Apply(); } }
        public int Value { get { return value; } set { this.value = value; owner.Apply(); } }
    }

    /// <summary>A status bar panel shown as a label, or as a progress bar for the progress
    /// style.</summary>
    public class UltraStatusPanel
    {
        private Appearance appearance;
        private string text;
        private int width = 100;
        private bool visible = true;
        private PanelStyle style;
        private PanelSizingMode sizingMode;

        internal UltraStatusBar Bar;
        internal ToolStripItem Item;

        public UltraStatusPanel()
        {
            ProgressBarInfo = new ProgressBarInfo(this);
            Appearance = new Appearance();
        }

        public string Key { get; set; }
        public ProgressBarInfo ProgressBarInfo { get; }
        /// <summary>
        /// BorderStyle and WrapText are stored but never read in this stub, unlike Infragistics,
        /// where they set the panel's border and text wrapping.
        /// </summary>
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean WrapText { get; set; }
        public string Text { get { return text; } set { text = value; Apply(); } }
        public int Width { get { return width; } set { width = value; Apply(); } }
        public bool Visible { get { return visible; } set { visible = value; Apply(); } }
        /// <summary>
        /// A HostControl panel is shown as a plain text label here, with no hosted control;
        /// Infragistics shows the panel's control instead.
        /// </summary>
        public PanelStyle Style { get { return style; } set { style = value; Apply(); } }
        public PanelSizingMode SizingMode { get { return sizingMode; } set { sizingMode = value; Apply(); } }

        public Appearance Appearance
        {
            get { return appearance; }
            set
            {
                if (appearance != null) appearance.Changed -= OnAppearanceChanged;
                appearance = value ?? new Appearance();
                appearance.Changed += OnAppearanceChanged;
                Apply();
            }
        }

        private void OnAppearanceChanged(object sender, EventArgs e) { Apply(); }

        internal void Apply()
        {
            if (Bar == null) return;
            bool progress = style == PanelStyle.ProgressBar;
            if (Item == null || (Item is ToolStripProgressBar) != progress)
            {
                int index = Item == null ? Bar.Panels.IndexOf(this) : Bar.Items.IndexOf(Item);
                Item?.Dispose();
                Item = progress ? new ToolStripProgressBar() : (ToolStripItem)new ToolStripStatusLabel { TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
                Bar.Items.Insert(Math.Min(index, Bar.Items.Count), Item);
            }
            Item.Available = visible;
            if (Item is ToolStripProgressBar bar)
            {
                bar.Minimum = Math.Min(ProgressBarInfo.Minimum, ProgressBarInfo.Maximum);
                bar.Maximum = ProgressBarInfo.Maximum;
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, ProgressBarInfo.Value));
                // The label becomes the progress bar's tool tip here; Infragistics draws it as
                // text on the bar.
                bar.ToolTipText = ProgressBarInfo.Label;
                bar.Width = width;
                return;
            }
            ToolStripStatusLabel label = (ToolStripStatusLabel)Item;
            label.Text = text;
            label.Image = Appearance.ImageOf(appearance.Image, null);
            label.Spring = sizingMode == PanelSizingMode.Spring;
            label.AutoSize = sizingMode != PanelSizingMode.Fixed;
            if (sizingMode == PanelSizingMode.Fixed) label.Width = width;
        }
    }

    public class StatusPanelsCollection : KeyedList<UltraStatusPanel>
    {
        private readonly UltraStatusBar owner;

        internal StatusPanelsCollection(UltraStatusBar owner) { this.owner = owner; }

        protected override string KeyOf(UltraStatusPanel item) => item.Key;

        public void AddRange(UltraStatusPanel[] panels)
        {
            foreach (UltraStatusPanel panel in panels)
                AddItem(panel);
        }

        protected override void OnInserted(UltraStatusPanel item)
        {
            item.Bar = owner;
            item.Apply();
        }

        protected override void OnRemoved(UltraStatusPanel item)
        {
            item.Item?.Dispose();
            item.Item = null;
            item.Bar = null;
        }
    }

    /// <summary>A status strip whose items are keyed panels.</summary>
    public class UltraStatusBar : StatusStrip
    {
        public UltraStatusBar() { Panels = new StatusPanelsCollection(this); }

        public StatusPanelsCollection Panels { get; }
        public UIElementBorderStyle BorderStylePanel { get; set; }
        /// <summary>
        /// BorderStylePanel and ViewStyle are stored but never read in this stub, unlike
        /// Infragistics, where they change how the bar is drawn.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public class UltraTabPageControl : TabPage { }

    /// <summary>Controls shown on every tab; it sits under the controls of the selected tab.</summary>
    public class UltraTabSharedControlsPage : Panel { }

    public class UltraTab
    {
        private string text;
        private string toolTipText;
        private bool visible = true;
        private UltraTabPageControl tabPage;

        internal UltraTabControl Control;

        public string Key { get; set; }
        public string Text { get { return text; } set { text = value; Control?.SyncTabs(); } }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value; Control?.SyncTabs(); } }
        public bool Visible { get { return visible; } set { visible = value; Control?.SyncTabs(); } }
        public UltraTabPageControl TabPage { get { return tabPage; } set { tabPage = value; Control?.SyncTabs(); } }
    }

    public class UltraTabsCollection : KeyedList<UltraTab>
    {
        private readonly UltraTabControl owner;

        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

        protected override string KeyOf(UltraTab item) => item.Key;

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                tab.Control = owner;
                AddItem(tab);
            }
            owner.SyncTabs();
        }
    }

    /// <summary>A tab control whose tabs follow the Tabs collection: visible tabs with a page,
    /// in order. Pages added to Controls wait for their tab.</summary>
    public class UltraTabControl : TabControl, ISupportInitialize
    {
        private UltraTabSharedControlsPage sharedControlsPage;
        private bool syncing;

        public UltraTabControl() { Tabs = new UltraTabsCollection(this); }

        public UltraTabsCollection Tabs { get; }
        public new Appearance Appearance { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return sharedControlsPage; }
            set { sharedControlsPage = value; SyncTabs(); }
        }

        protected override Control.ControlCollection CreateControlsInstance() => new TabControls(this);

        internal void SyncTabs()
        {
            TabPage[] wanted = Tabs.Where(tab => tab.Visible && tab.TabPage != null).Select(tab => (TabPage)tab.TabPage).ToArray();
            foreach (UltraTab tab in Tabs.Where(tab => tab.TabPage != null))
            {
                tab.TabPage.Text = tab.Text ?? string.Empty;
                tab.TabPage.ToolTipText = tab.ToolTipText ?? string.Empty;
            }
            if (!TabPages.Cast<TabPage>().SequenceEqual(wanted))
            {
                TabPage selected = SelectedTab;
                syncing = true;
                try
                {
                    TabPages.Clear();
                    TabPages.AddRange(wanted);
                }
                finally
                {
                    syncing = false;
                }
                if (selected != null && wanted.Contains(selected)) SelectedTab = selected;
            }
            ShowSharedControls();
        }

        private void ShowSharedControls()
        {
            if (sharedControlsPage == null || sharedControlsPage.Controls.Count == 0 || SelectedTab == null) return;
            sharedControlsPage.Parent = SelectedTab;
            sharedControlsPage.SendToBack();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ShowSharedControls();
        }

        public void BeginInit() { }

        public void EndInit() { }

        private class TabControls : ControlCollection
        {
            private readonly UltraTabControl owner;

            public TabControls(UltraTabControl owner) : base(owner) { this.owner = owner; }

            public override void Add(Control value)
            {
                if (owner.syncing || !(value is UltraTabPageControl || value is UltraTabSharedControlsPage))
                    base.Add(value);
                else
                    owner.SyncTabs();
            }
        }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        private string toolTipText;
        private UltraToolTipManager manager;
        private Control control;

        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            this.toolTipText = toolTipText;
            ToolTipImage = toolTipImage;
            ToolTipTitle = toolTipTitle;
            Enabled = enabled;
        }

        public ToolTipImage ToolTipImage { get; set; }
        public string ToolTipTitle { get; set; }
        public DefaultableBoolean Enabled { get; set; }
        public string ToolTipText { get { return toolTipText; } set { toolTipText = value; Apply(); } }

        internal void Bind(UltraToolTipManager manager, Control control)
        {
            this.manager = manager;
            this.control = control;
            Apply();
        }

        private void Apply()
        {
            if (manager == null) return;
            // The image and the manager's DisplayStyle are never used in this stub, and the title
            // is joined to the text on a new line; Infragistics draws the image and shows the
            // title as a separate heading.
            string text = string.IsNullOrEmpty(ToolTipTitle) ? toolTipText : ToolTipTitle + Environment.NewLine + toolTipText;
            manager.SetToolTip(control, Enabled == DefaultableBoolean.False ? null : text);
        }
    }

    /// <summary>A tool tip that takes its text from UltraToolTipInfo objects.</summary>
    public class UltraToolTipManager : ToolTip
    {
        public UltraToolTipManager(IContainer container) : base(container) { }

        public Control ContainingControl { get; set; }
        public ToolTipDisplayStyle DisplayStyle { get; set; }

        public void SetUltraToolTip(Control control, UltraToolTipInfo info) { info.Bind(this, control); }
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public class UltraProgressBar : ProgressBar { }
}
