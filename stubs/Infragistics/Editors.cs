// Stand-in for the Infragistics WinForms controls (Infragistics.Win.UltraWinEditors and
// UltraWinMaskedEdit): only what the Device Manager calls, written from its callers and built on
// plain WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    public class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButton button) { Button = button; }

        public EditorButton Button { get; }
    }

    public class ValidationErrorEventArgs : EventArgs
    {
        public object InvalidText { get; set; }
        public bool RetainFocus { get; set; }
    }

    /// <summary>A button shown at the right edge of an editor; a click raises the editor's
    /// EditorButtonClick.</summary>
    public class EditorButton
    {
        internal readonly Button Control = new Button { Width = 22, Text = "...", Anchor = AnchorStyles.Top | AnchorStyles.Right };

        public EditorButton() { }

        public EditorButton(string key) { Key = key; }

        public string Key { get; set; }
        public string Text { get { return Control.Text; } set { Control.Text = value; } }
        public bool Visible { get { return Control.Visible; } set { Control.Visible = value; } }
        public string AccessibleDescription { get { return Control.AccessibleDescription; } set { Control.AccessibleDescription = value; } }
        public UIElementButtonStyle ButtonStyle { get; set; }
    }

    public class EditorButtonsCollection : List<EditorButton>
    {
        private readonly UltraComboEditor owner;

        internal EditorButtonsCollection(UltraComboEditor owner) { this.owner = owner; }

        public new int Add(EditorButton button)
        {
            base.Add(button);
            owner.AddButton(button);
            return Count - 1;
        }
    }

    public class UltraCheckEditor : CheckBox
    {
        public Appearance Appearance { get; set; } = new Appearance();
        /// <summary>
        /// Appearance, CheckedAppearance, Style and StyleLibraryName are only stored in this stub
        /// and never change how the box draws, unlike Infragistics, which renders the editor with
        /// them.
        /// </summary>
        public Appearance CheckedAppearance { get; set; } = new Appearance();
        public EditCheckStyle Style { get; set; }
        public string StyleLibraryName { get; set; }

        public event CheckEditor.AfterCheckStateChangedHandler AfterCheckStateChanged;

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            AfterCheckStateChanged?.Invoke(this, e);
        }
    }

    /// <summary>Shows a colour; a click opens the colour dialog. Color can be data-bound.</summary>
    public class UltraColorPicker : Button, ISupportInitialize
    {
        private Color color = Color.Empty;

        public bool Nullable { get; set; } = true;

        public event EventHandler ColorChanged;

        public Color Color
        {
            get { return color; }
            set
            {
                if (color == value) return;
                color = value;
                BackColor = value.IsEmpty ? SystemColors.Control : value;
                Text = value.IsEmpty ? string.Empty : value.IsNamedColor ? value.Name : ColorTranslator.ToHtml(value);
                ColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A click opens the standard ColorDialog in this stub, unlike Infragistics, whose colour
        /// picker drops down a colour palette of its own.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog { Color = color })
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    Color = dialog.Color;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A combo box over a value list: Items, SelectedItem and Value speak in
    /// ValueListItems and their data values.</summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private readonly ValueList valueList = new ValueList(0);
        private DropDownStyle dropDownStyle;
        private bool syncing;

        public UltraComboEditor()
        {
            ButtonsRight = new EditorButtonsCollection(this);
            valueList.ValueListItems.Changed += (sender, e) => SyncItems();
        }

        public new ValueListItemsCollection Items => valueList.ValueListItems;
        public EditorButtonsCollection ButtonsRight { get; }
        public bool Nullable { get; set; } = true;
        public bool SyncWithCurrencyManager { get; set; }
        public bool HideSelection { get; set; } = true;
        public new AutoCompleteMode AutoCompleteMode { get; set; }

        public ValueListSortStyle SortStyle
        {
            get { return valueList.SortStyle; }
            set { valueList.SortStyle = value; }
        }

        public new DropDownStyle DropDownStyle
        {
            get { return dropDownStyle; }
            set
            {
                dropDownStyle = value;
                base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        public event EventHandler ValueChanged;
        public event EditorButtonEventHandler EditorButtonClick;

        public new ValueListItem SelectedItem
        {
            get { return base.SelectedItem as ValueListItem; }
            set
            {
                if (value == null) SelectedIndex = -1;
                else base.SelectedItem = value;
            }
        }

        /// <summary>The selected item's data value; with a free-text style, the typed text when it
        /// names no item.</summary>
        public object Value
        {
            get
            {
                ValueListItem item = SelectedItem;
                if (item == null && base.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    int index = valueList.FindStringExact(Text);
                    if (index >= 0) item = Items[index];
                    else if (Text.Length > 0) return Text;
                }
                return item?.DataValue;
            }
            set
            {
                ValueListItem item = valueList.FindByDataValue(value);
                if (item != null)
                {
                    SelectedItem = item;
                    return;
                }
                SelectedIndex = -1;
                if (base.DropDownStyle == ComboBoxStyle.DropDown)
                    Text = value?.ToString() ?? string.Empty;
            }
        }

        public void ResetItems() { Items.Clear(); }

        internal void AddButton(EditorButton button)
        {
            button.Control.Click += (sender, e) => EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(button));
            Controls.Add(button.Control);
            PlaceButtons();
        }

        private void PlaceButtons()
        {
            int right = ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            foreach (EditorButton button in ButtonsRight)
            {
                if (!button.Control.Visible) continue;
                button.Control.SetBounds(right - button.Control.Width, 0, button.Control.Width, ClientSize.Height);
                right -= button.Control.Width;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            PlaceButtons();
        }

        // Changing the list raises no ValueChanged: callers that drop the selected item pick the
        // next value themselves.
        private void SyncItems()
        {
            ValueListItem selected = SelectedItem;
            syncing = true;
            try
            {
                BeginUpdate();
                base.Items.Clear();
                foreach (ValueListItem item in Items)
                    base.Items.Add(item);
                if (selected != null && Items.IndexOf(selected) >= 0)
                    base.SelectedItem = selected;
                EndUpdate();
            }
            finally
            {
                syncing = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!syncing) OnValueChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!syncing && SelectedIndex < 0 && base.DropDownStyle == ComboBoxStyle.DropDown) OnValueChanged();
        }

        protected virtual void OnValueChanged() { ValueChanged?.Invoke(this, EventArgs.Empty); }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>An integer spin editor. Value, MinValue and MaxValue are boxed ints; without a
    /// MaxValue the mask's digit count sets the largest value.</summary>
    public class UltraNumericEditor : NumericUpDown
    {
        private string maskInput;
        private bool maxValueSet;

        public UltraNumericEditor()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public MaskMode MaskClipMode { get; set; }
        public MaskMode MaskDisplayMode { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }

        public string MaskInput
        {
            get { return maskInput; }
            set
            {
                maskInput = value;
                int digits = value == null ? 0 : value.Split('n').Length - 1;
                if (!maxValueSet && digits > 0 && digits < 10)
                    Maximum = (decimal)Math.Pow(10, digits) - 1;
            }
        }

        public object MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = Convert.ToDecimal(value); }
        }

        public object MaxValue
        {
            get { return (int)Maximum; }
            set
            {
                maxValueSet = true;
                Maximum = Convert.ToDecimal(value);
            }
        }

        public new object Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value ?? Minimum))); }
        }
    }

    /// <summary>Shows a picture given as an Image or Icon object.</summary>
    public class UltraPictureBox : PictureBox
    {
        private object image;
        private ScaleImage scaleImage;

        public UltraPictureBox() { SizeMode = PictureBoxSizeMode.Zoom; }

        /// <summary>
        /// BorderStyle, BorderShadowColor and ImageTransparentColor are only stored in this stub,
        /// so no such border is drawn and no colour is made transparent, unlike Infragistics, which
        /// applies them.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get; set; }
        public Color BorderShadowColor { get; set; }
        public Color ImageTransparentColor { get; set; }

        public new object Image
        {
            get { return image; }
            set
            {
                image = value;
                base.Image = Appearance.ImageOf(value, null);
            }
        }

        public ScaleImage ScaleImage
        {
            get { return scaleImage; }
            set
            {
                scaleImage = value;
                if (!AutoSize)
                    SizeMode = value == ScaleImage.Never ? PictureBoxSizeMode.CenterImage
                        : value == ScaleImage.Always ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Zoom;
            }
        }
    }

    /// <summary>A text box whose Value is its text; Value can be data-bound.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        public new UIElementBorderStyle BorderStyle { get; set; }
        public bool Nullable { get; set; } = true;
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }

        public event EventHandler ValueChanged;

        public object Value
        {
            get { return Text; }
            set { Text = value?.ToString() ?? string.Empty; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum EditAsType { Default, String }
    public enum MaskMode { Raw, IncludeLiterals }

    /// <summary>A text box that takes only what its input mask allows: 'n' a digit, any other
    /// mask character (after '\' or not) itself. Value is the text. A plain TextBox: Mono's
    /// MaskedTextBox without a Mask takes no typing.</summary>
    public class UltraMaskedEdit : TextBox
    {
        public EditAsType EditAs { get; set; }
        /// <summary>
        /// PromptChar, NullText, EditAs and Padding are only stored in this stub, so empty mask
        /// positions show no prompt character and an empty value shows no null text, unlike
        /// Infragistics, which displays both.
        /// </summary>
        public char PromptChar { get; set; }
        public string InputMask { get; set; }
        public bool Nullable { get; set; } = true;
        public string NullText { get; set; }
        public new int Padding { get; set; }

        public event EventHandler ValueChanged;

        public object Value => Text;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!string.IsNullOrEmpty(InputMask) && !char.IsControl(e.KeyChar))
            {
                string mask = InputMask.Replace("\\", string.Empty);
                bool allowed = e.KeyChar != 'n' && mask.IndexOf(e.KeyChar) >= 0
                    || char.IsDigit(e.KeyChar) && mask.IndexOf('n') >= 0;
                // The filter only checks that a character occurs somewhere in the mask and that
                // the text is still shorter than the mask. It neither matches characters to mask
                // positions nor fills in literals, unlike Infragistics, which enforces each
                // position and shows the literals itself.
                e.Handled = !allowed || TextLength - SelectionLength >= mask.Length;
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
