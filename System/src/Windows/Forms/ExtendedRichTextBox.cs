namespace System.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Win32;
    using static System.Win32.Win32Native;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Text;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Microsoft.Win32;

    /// <summary>
    /// Represents a subclass of the original RichTextBox control.
    /// </summary>
    public class ExtendedRichTextBox : RichTextBox
    {
        /// <summary>
        /// Backup of selection for the RememberSelection method.
        /// </summary>
        private int rememberedSelStart;

        /// <summary>
        /// Backup of selection length for the RememberSelection method.
        /// </summary>
        private int rememberedSelLength;

        /// <summary>
        /// Gets or sets the scroll position.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point ScrollPos
        {
            set { this.setScrollPos(value); }
            get { return this.getScrollPos(); }
        }

        /// <summary>
        /// Gets or sets the options bit mask that determine the auto scroll options.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RichTextBoxOptions Options
        {
            set { this.setOptions(value); }
            get { return this.getOptions(); }
        }

        /// <summary>
        /// Gets or sets a boolean indicating whether the RichTextBox is configured to auto scroll the current caret position into view.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoScrollEnabled
        {
            set 
            {
                if (value)
                {
                    // Options is read, changed by one bit and written back, so the other option
                    // bits keep their values.
                    this.Options |= RichTextBoxOptions.ECO_AUTOVSCROLL;
                }
                else
                { 
                    this.Options &= ~RichTextBoxOptions.ECO_AUTOVSCROLL;
                }

            }
            get { return (this.Options & RichTextBoxOptions.ECO_AUTOVSCROLL) == RichTextBoxOptions.ECO_AUTOVSCROLL; }
        }

        /// <summary>
        /// Saves the current selection start and length to be restored with a later call.
        /// </summary>
        public void RememberSelection() 
        {
            this.rememberedSelStart = this.SelectionStart;
            this.rememberedSelLength = this.SelectionLength;
        }

        /// <summary>
        /// Restores the current selection start and length.
        /// </summary>
        public void RestoreSelection() 
        {
            // The text may have changed since RememberSelection, so the start is clamped to
            // 0..TextLength. The length is passed to Select as stored.
            if (this.rememberedSelStart < 0) 
            {
                this.rememberedSelStart = 0;
            }
            if (this.rememberedSelStart > this.TextLength)
            {
                this.rememberedSelStart = this.TextLength;
            }
            if (this.rememberedSelStart > -1)
            {
                this.Select(this.rememberedSelStart, this.rememberedSelLength);
            }
        }

        /// <summary>
        /// Sends a EM_GETSCROLLPOS message to get the scroll position.
        /// </summary>
        /// <returns>A Point containing the current scroll point.</returns>
        private Point getScrollPos()
        {
            Point point = new Point();
            POINTAPI api = new POINTAPI();
            // Reading Handle creates the window handle if it does not exist yet. EM_GETSCROLLPOS
            // returns the top-left of the visible area in document pixels.
            User32.SendMessage(this.Handle, (int)WindowsMessages.EM_GETSCROLLPOS, 0, ref api);
            point.X = api.x;
            point.Y = api.y;
            return point;
        }

        /// <summary>
        /// Sends a EM_SETSCROLLPOS message to set the scroll page to the passed value.
        /// </summary>
        /// <param name="value">The Point location to scroll to.</param>
        private void setScrollPos(Point value)
        {
            POINTAPI api = new POINTAPI();
            api.x = value.X;
            api.y = value.Y;
            // Scrolls so that the given document pixel becomes the top-left of the view.
            User32.SendMessage(this.Handle, (int)WindowsMessages.EM_SETSCROLLPOS, 0, ref api);
        }

        /// <summary>
        /// Sends a EM_GETOPTIONS message to get the options bitmask.
        /// </summary>
        /// <returns>The options bitmask.</returns>
        private RichTextBoxOptions getOptions()
        {
            RichTextBoxOptions options;
            options = (RichTextBoxOptions)User32.SendMessage(this.Handle, (int)WindowsMessages.EM_GETOPTIONS, 0, 0);
            return options;
        }

        /// <summary>
        /// Sends a EM_SETOPTIONS messages of type ECOOP_OR to set the options bitmask.
        /// </summary>
        /// <param name="value">The options bitmask.</param>
        private void setOptions(RichTextBoxOptions value)
        {
            // A wParam of 1 (ECOOP_SET) replaces the whole option mask with value. This is why
            // AutoScrollEnabled reads the mask and changes one bit before writing it back.
            User32.SendMessage(this.Handle, (int)WindowsMessages.EM_SETOPTIONS, 1, (int)value);
        }

        /// <summary>
        /// Gets the line length of the line starting at the passed firstCharIndex.
        /// </summary>
        /// <param name="firstCharIndex">The character index the line starts at.</param>
        /// <returns>The lenght of the line on success or -1 otherwise.</returns>
        public int LineLengthByFirstCharIndexOfLine(int firstCharIndex)
        {
            int lineLength = -1;
            // Valid indexes are 0..TextLength-1, so an empty box always throws here.
            if (firstCharIndex < 0 || this.TextLength <= firstCharIndex)
            {
                throw new ArgumentOutOfRangeException("firstCharIndex");
            }
            if (this.TextLength == 0)
            {
                lineLength = 0;
            }
            else
            {
                // RichTextBox text uses "\n" alone as the line break, and the line length excludes
                // it. With "ab\ncd", index 0 gives 2, index 3 gives 2 (end of text), and index 2
                // gives 0.
                int lineEnd = this.Text.IndexOf("\n", firstCharIndex);
                if (lineEnd == -1)
                {
                    lineEnd = this.TextLength;
                }
                if (lineEnd >= firstCharIndex)
                {
                    lineLength = this.Text.Substring(firstCharIndex, lineEnd - firstCharIndex).Length;
                }
            }
            return lineLength;
        }
    }
}
