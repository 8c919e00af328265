using System; 
using System.Windows.Forms; 

namespace System.Windows.Forms {
    #region Type Declarations
    /// <summary>
    /// Specifies the buttons that are displayed on a message box.
    /// </summary>
    [Flags]
    public enum ExMessageBoxButtons {
        /// <summary>
        /// The message box displays an <strong>OK</strong> button.
        /// </summary>
        OK = 0x01,
        /// <summary>
        /// The message box displays <strong>OK</strong> and <strong>Cancel</strong> buttons.
        /// </summary>
        Cancel = OK << 1,
        /// <summary>
        /// The message box displays an <strong>No</strong> button.
        /// </summary>
        No = Cancel << 1,
        /// <summary>
        /// The message box displays an <strong>Yes</strong> button.
        /// </summary>
        Yes = No << 1,
        /// <summary>
        /// The message box displays an <strong>Abort</strong> button.
        /// </summary>
        Abort = Yes << 1,
        /// <summary>
        /// The message box displays an <strong>Retry</strong> button.
        /// </summary>
        Retry = Abort << 1,
        /// <summary>
        /// The message box displays an <strong>Ignore</strong> button.
        /// </summary>
        Ignore = Retry << 1,
        /// <summary>
        /// The message box displays an <strong>All</strong> button.
        /// </summary>
        All = Ignore << 1,
        /// <summary>
        /// The message box displays an <strong>Skip</strong> button.
        /// </summary>
        Skip = All << 1,
        /// <summary>
        /// The message box displays an <strong>SkipAll</strong> button.
        /// </summary>
        SkipAll = Skip << 1,
        /// <summary>
        /// The message box displays an <strong>NoToAll</strong> button.
        /// Works like <strong>No</strong>, but it also serves as a hint for
        /// enumeration processes of the caller to quit executing.
        /// </summary>
        NoToAll = SkipAll << 1,
        /// <summary>
        /// The message box displays an <strong>YesToAll</strong> button.
        /// Works like <strong>Yes</strong>, but it also serves as a hint for
        /// enumeration processes of the caller to quit executing.
        /// </summary>
        YesToAll = NoToAll << 1,
        /// <summary>
        /// The message box displays an <strong>Yes</strong> and <strong>No</strong> buttons.
        /// </summary>
        YesNo = Yes | No,
        /// <summary>
        /// The message box displays an <strong>Skip</strong>, <strong>SkipAll</strong>
        /// and <strong>Cancel</strong> buttons.
        /// </summary>
        SkipSkipAllCancel = Skip | SkipAll | Cancel,
        /// <summary>
        /// The message box displays an <strong>YesYesToAll</strong>, <strong>NoNoToAll</strong>
        /// and <strong>Cancel</strong> buttons.
        /// </summary>
        YesYesToAllNoNoToAllCancel = YesNo | YesToAll | NoToAll | Cancel,
        /// <summary>
        /// The message box displays <strong>Yes</strong>, <strong>No</strong> and
        /// <strong>Cancel</strong> buttons.
        /// </summary>
        YesNoCancel = YesNo | Cancel,
        /// <summary>
        /// The message box displays <strong>Yes</strong>, <strong>YesToAll</strong>,
        /// <strong>No</strong>, <strong>SkipAll</strong> (no to all later items) and
        /// <strong>Cancel</strong> buttons.
        /// </summary>
        YesYesAllNoNoAllCancel = YesNo | YesToAll | SkipAll | Cancel,
        /// <summary>
        /// The message box displays <strong>Yes</strong>, <strong>SkipAll</strong> and
        /// <strong>Cancel</strong> buttons.
        /// </summary>
        YesSkipAllCancel = Yes | SkipAll | Cancel,
    }
    /// <summary>
    /// Specifies the icon that is displayed by a message box.
    /// </summary>
    /// <filterpriority>1</filterpriority>
    public enum ExMessageBoxIcon {
        //
        //  Summary:
        //     The message box does not contain a symbol.
        None = 0,
        //
        //  Summary:
        //     The message box contains a symbol consisting of a white X in a circle with
        //     a red background.
        Error = 16,
        //
        //  Summary:
        //     The message box contains a symbol consisting of a white X in a circle with
        //     a red background.
        Hand = 16,
        //
        //  Summary:
        //     The message box contains a symbol consisting of a white X in a circle with
        //     a red background.
        Stop = 16,
        //
        //  Summary:
        //     The message box contains a symbol consisting of question mark in a circle.
        //     The question-mark message icon is no longer recommended because it does not
        //     clearly represent a specific type of message and because the phrasing of a
        //     message as a question could apply to any message type. In addition, users
        //     can confuse the message symbol question mark with Help information. Therefore,
        //     do not use this question mark message symbol in your message boxes. The system
        //     continues to support its inclusion only for backward compatibility.
        Question = 32,
        //
        //  Summary:
        //     The message box contains a symbol consisting of an exclamation point in a
        //     triangle with a yellow background.
        Warning = 48,
        //
        //  Summary:
        //     The message box contains a symbol consisting of an exclamation point in a
        //     triangle with a yellow background.
        Exclamation = 48,
        //
        //  Summary:
        //     The message box contains a symbol consisting of a lowercase
        //     letter i in a circle.
        Asterisk = 64,
        //
        //  Summary:
        //     The message box contains a symbol consisting of a lowercase
        //     letter i in a circle.
        Information = 64,
    };
    /// <summary>
    /// Specifies the result for a message box.
    /// </summary>
    public enum ExMessageBoxResult {
        /// <summary>
        /// Nothing is returned from the dialog box. This means that
        /// the modal dialog continues running.
        /// </summary>
        None = 0,
        /// <summary>
        /// The dialog box return value is <strong>OK</strong>.
        /// </summary>
        OK = 1,
        /// <summary>
        /// The dialog box return value is <strong>Cancel</strong>.
        /// </summary>
        Cancel = OK << 1,
        /// <summary>
        /// The dialog box return value is <strong>No</strong>.
        /// </summary>
        No = Cancel << 1,
        /// <summary>
        /// The dialog box return value is <strong>Yes</strong>.
        /// </summary>
        Yes = No << 1,
        /// <summary>
        /// The dialog box return value is <strong>Abort</strong>.
        /// </summary>
        Abort = Yes << 1,
        /// <summary>
        /// The dialog box return value is <strong>Retry</strong>.
        /// </summary>
        Retry = Abort << 1,
        /// <summary>
        /// The dialog box return value is <strong>Ignore</strong>.
        /// </summary>
        Ignore = Retry << 1,
        /// <summary>
        /// The dialog box return value is <strong>All</strong>.
        /// </summary>
        All = Ignore << 1,
        /// <summary>
        /// The dialog box return value is <strong>Skip</strong>.
        /// </summary>
        Skip = All << 1,
        /// <summary>
        /// The dialog box return value is <strong>SkipAll</strong>.
        /// </summary>
        SkipAll = Skip << 1,
        /// <summary>
        /// The dialog box return value is <strong>NoToAll</strong>.
        /// Works like <strong>No</strong>, but it also serves as a hint for
        /// enumeration processes of the caller to quit executing.
        /// </summary>
        NoToAll = SkipAll << 1,
        /// <summary>
        /// The dialog box return value is <strong>YesToAll</strong>.
        /// Works like <strong>Yes</strong>, but it also serves as a hint for
        /// enumeration processes of the caller to quit executing.
        /// </summary>
        YesToAll = NoToAll << 1,
        /// <summary>
        /// Yes to all, given to a prompt that asks to replace.
        /// </summary>
        ReplaceAll = YesToAll,
        /// <summary>
        /// The answer to the prompt's own question (the <strong>Yes</strong> button).
        /// </summary>
        Custom = Yes,
        /// <summary>
        /// The alternative answer that applies to this and all later items (the
        /// <strong>SkipAll</strong> button).
        /// </summary>
        CustomAlt = SkipAll,
    }
    #endregion 
}
