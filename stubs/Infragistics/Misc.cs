// Stand-in for the Infragistics WinForms controls (Infragistics.Win.Misc): only what the Device
// Manager calls, written from its callers and built on plain WinForms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Imitates Infragistics buttons, labels and group boxes on plain WinForms controls. Many style
    /// properties are only stored and change nothing on screen. Only the button's image and the
    /// group box's folding act.
    /// </summary>
    public enum GroupBoxBorderStyle { Default, GroupBox, HeaderDoubleSolid }
    public enum GroupBoxExpansionIndicator { Default, Near, CheckBox }
    public enum GroupBoxHeaderClickAction { Default, None, ToggleExpansion }
    public enum GroupBoxViewStyle { Default, Office2003 }

    /// <summary>A push button; its appearance image is shown on it.</summary>
    public class UltraButton : Button
    {
        private Appearance appearance;

        public UIElementButtonStyle ButtonStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool ShowOutline { get; set; }
        public Color BackColorInternal { get; set; }

        public Appearance Appearance
        {
            get { return appearance ?? (Appearance = new Appearance()); }
            set
            {
                if (appearance != null) appearance.Changed -= OnAppearanceChanged;
                appearance = value;
                if (appearance != null) appearance.Changed += OnAppearanceChanged;
                OnAppearanceChanged(this, EventArgs.Empty);
            }
        }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            if (appearance?.Image is int index)
                ImageIndex = index;
            else
                Image = Appearance.ImageOf(appearance?.Image, ImageList);
        }
    }

    public class UltraLabel : Label
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyleInner { get; set; }
        public UIElementBorderStyle BorderStyleOuter { get; set; }
        public bool WrapText { get; set; } = true;
        public Color BackColorInternal { get; set; }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public GroupBoxViewStyle ViewStyle { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A group box that folds down to its caption when collapsed; a click on the caption
    /// toggles it when the header click action says so.</summary>
    public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
    {
        private bool expanded = true;
        private Size expandedSize;

        public GroupBoxBorderStyle BorderStyle { get; set; }
        /// <summary>
        /// The indicator and border style are only stored, so no expansion glyph is drawn, unlike
        /// Infragistics, which shows one in the header.
        /// </summary>
        public GroupBoxExpansionIndicator ExpansionIndicator { get; set; }
        public GroupBoxHeaderClickAction HeaderClickAction { get; set; }

        public event EventHandler ExpandedStateChanged;

        public Size ExpandedSize
        {
            get { return expandedSize.IsEmpty ? Size : expandedSize; }
            set
            {
                expandedSize = value;
                if (expanded) Size = value;
            }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                if (!value) expandedSize = Size;
                expanded = value;
                foreach (Control child in Controls)
                    child.Visible = value;
                Height = value ? ExpandedSize.Height : HeaderHeight;
                ExpandedStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private int HeaderHeight => Font.Height + 4;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (HeaderClickAction == GroupBoxHeaderClickAction.ToggleExpansion && e.Y < HeaderHeight)
                Expanded = !Expanded;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class UltraExpandableGroupBoxPanel : Panel
    {
        public UltraExpandableGroupBoxPanel() { Dock = DockStyle.Fill; }
    }
}
