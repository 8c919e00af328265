namespace System.Windows.Forms
{
    /// <summary>
    /// The rich edit control options that EM_GETOPTIONS and EM_SETOPTIONS read and write.
    /// </summary>
    [Flags]
    public enum RichTextBoxOptions
    {
        /// <summary>
        /// Scrolls the text up when the caret reaches the last line.
        /// </summary>
        ECO_AUTOVSCROLL = 0x40,
    }
}
