/*
 * Builds and shows a modal dialog at run time: an optional system icon, a text label, and a
 * right-aligned row with one button for each flag set in the buttons argument, in the fixed order
 * of buttonOrder. Show lays the controls out by hand and then waits in ShowDialog. The clicked
 * button's handler stores its result in a captured local and closes the form, and Show returns
 * that local after the form is disposed.
 */
using System.Drawing;

namespace System.Windows.Forms {
    /// <summary>
    /// A modal message box with one button for each flag of <see cref="ExMessageBoxButtons"/>.
    /// </summary>
    public static class ExMessageBox {
        // The buttons in the order they are shown, with their captions.
        private static readonly ExMessageBoxButtons[] buttonOrder = {
            ExMessageBoxButtons.Yes, ExMessageBoxButtons.YesToAll, ExMessageBoxButtons.No, ExMessageBoxButtons.NoToAll,
            ExMessageBoxButtons.OK, ExMessageBoxButtons.Abort, ExMessageBoxButtons.Retry, ExMessageBoxButtons.Ignore,
            ExMessageBoxButtons.All, ExMessageBoxButtons.Skip, ExMessageBoxButtons.SkipAll, ExMessageBoxButtons.Cancel,
        };
        /// <summary>
        /// This array pairs with buttonOrder by index, so a new button needs its flag and its
        /// caption at the same position in both arrays.
        /// </summary>
        private static readonly string[] buttonTexts = {
            "Yes", "Yes to All", "No", "No to All", "OK", "Abort", "Retry", "Ignore", "All", "Skip", "Skip All", "Cancel",
        };

        /// <summary>
        /// Shows the message box and returns the result of the clicked button; the result has the
        /// button's flag value. Closing the box without a button gives Cancel when it has a Cancel
        /// button, else None.
        /// </summary>
        public static ExMessageBoxResult Show(IWin32Window owner, string text, string caption,
            ExMessageBoxButtons buttons, ExMessageBoxIcon icon) {
            ExMessageBoxResult result = (buttons & ExMessageBoxButtons.Cancel) != 0 ? ExMessageBoxResult.Cancel : ExMessageBoxResult.None;
            using (Form form = new Form()) {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                // The icon and the text side by side, the buttons in one row below them on the right.
                int left = 12;
                int top = 12;
                Icon image = GetIcon(icon);
                if (image != null) {
                    PictureBox picture = new PictureBox();
                    picture.Image = image.ToBitmap();
                    picture.SetBounds(left, top, image.Width, image.Height);
                    form.Controls.Add(picture);
                    left += image.Width + 12;
                }
                Label label = new Label();
                label.Text = text;
                label.Location = new Point(left, top);
                // The label is measured against a proposed width of 450 pixels, so long text is
                // laid out wrapped instead of on one line.
                label.Size = label.GetPreferredSize(new Size(450, 0));
                form.Controls.Add(label);
                // The button row starts 16 pixels below the taller of label and icon. For example,
                // with a 40-pixel label and a 32-pixel icon, top becomes 12 + 40 + 16 = 68.
                top += Math.Max(label.Height, image != null ? image.Height : 0) + 16;

                FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
                buttonPanel.AutoSize = true;
                // Turning wrapping off keeps every button in one row, so the panel's preferred
                // width is the sum of the button widths.
                buttonPanel.WrapContents = false;
                for (int i = 0; i < buttonOrder.Length; i++) {
                    if ((buttons & buttonOrder[i]) == 0) {
                        continue;
                    }
                    Button button = new Button();
                    button.Text = buttonTexts[i];
                    button.AutoSize = true;
                    // The result is copied into a local declared inside the loop. A delegate that
                    // read buttonOrder[i] would see i after the loop ended, which is 12 and out of
                    // range.
                    ExMessageBoxResult buttonResult = (ExMessageBoxResult)buttonOrder[i];
                    button.Click += delegate {
                        result = buttonResult;
                        form.Close();
                    };
                    buttonPanel.Controls.Add(button);
                    // The first shown button in buttonOrder becomes the Enter button; for example,
                    // with Yes and No set, Enter clicks Yes.
                    if (form.AcceptButton == null) {
                        form.AcceptButton = button;
                    }
                    if (buttonOrder[i] == ExMessageBoxButtons.Cancel) {
                        // With Cancel as the form's CancelButton, Esc clicks it, and its handler
                        // sets Cancel like any other button.
                        form.CancelButton = button;
                    }
                }
                buttonPanel.Size = buttonPanel.GetPreferredSize(Size.Empty);
                // The width is the wider of the label's right edge and the margin plus the button
                // row, plus a 12-pixel margin. For example, with label.Right 256 and buttons 170
                // wide, the width is max(256, 182) + 12 = 268.
                form.ClientSize = new Size(Math.Max(label.Right, 12 + buttonPanel.Width) + 12, top + buttonPanel.Height + 12);
                // The button row is right-aligned: with that example, its x is 268 - 12 - 170 =
                // 86.
                buttonPanel.Location = new Point(form.ClientSize.Width - 12 - buttonPanel.Width, top);
                form.Controls.Add(buttonPanel);

                form.ShowDialog(owner);
            }
            return result;
        }

        /// <summary>
        /// Any other value gives null, so no picture is added and the text starts at the left
        /// margin of 12.
        /// </summary>
        private static Icon GetIcon(ExMessageBoxIcon icon) {
            switch (icon) {
                case ExMessageBoxIcon.Error:
                    return SystemIcons.Error;
                case ExMessageBoxIcon.Question:
                    return SystemIcons.Question;
                case ExMessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case ExMessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }
    }
}
