/*
 * A settings pane for terminal options: the view-line limit, clearing on handset connect and
 * disconnect, the log folder and file name, the file-name postfix, truncation and the size limit.
 * It also opens separate dialogs for window colors and the keyboard map. The constructor builds
 * the controls, resets them to unchecked, empty or minimum values and then sets which dependent
 * editors are enabled. DoBindings fetches the shared TerminalProperties object from the
 * SettingsTool and two-way binds ten editors to it, and DoUnBindings removes those bindings. The
 * check boxes and text editors send their Validating and Validated events to the matching Validate
 * method on that object and show its message through the error provider; DoBindings must run
 * before any handler that reads the properties field.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

using BELNEZO.Core.Terminal;

using BELNEZO.DeviceManager.Forms.Tools;

#endregion

namespace BELNEZO.Forms.Dialogs
{
    public class TerminalPropertiesPane : UserControl
    {
        /// <summary>
        /// The settings object all editors are bound to and validated against; it stays null until
        /// DoBindings assigns it, and the click and validation handlers use it without a null
        /// check.
        /// </summary>
        private TerminalProperties properties;

        #region Controls
        /// <summary>
        /// Designer container that owns the error provider, which is created with it, so Dispose
        /// releases the error provider through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ErrorProvider errorProvider;
        /// <summary>
        /// Holds the size limit in the range 1 to 10 with a two-digit mask; it is enabled only
        /// while the size-limit box is checked.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor allowableLogFileSizeUNE;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor isLogFileSizeLimitedUCE;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor truncateLogFileUCE;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor isLogFilePostfixUsedUCE;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor logFileUTE;
        private Infragistics.Win.Misc.UltraLabel defFileNameUL;
        private Infragistics.Win.Misc.UltraButton browseForFolderUB;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor logDirectoryUTE;
        private Infragistics.Win.Misc.UltraExpandableGroupBox logFileUEGB;
        /// <summary>
        /// The four expandable group boxes stay collapsed and their panels are parked off-screen
        /// and hidden, so they act only as section headers; the editors sit directly on the pane.
        /// </summary>
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private Infragistics.Win.Misc.UltraButton defaultNumOfCmdUB;
        private Infragistics.Win.Misc.UltraExpandableGroupBox terminalWindowUEGB;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        /// <summary>
        /// Holds the view-line limit in the range 50 to 5000 with a four-digit mask; the Default
        /// button writes its maximum into the settings.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numberOfViewLinesUNE;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor isNumberOfViewLinesLimitedUCE;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor isClsOnHandsetDisconUCE;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor isClsOnHandsetConUCE;
        private Infragistics.Win.Misc.UltraLabel defOutpuFolderUL;
        private System.Windows.Forms.HelpProvider helpProvider;
        /// <summary>
        /// Opens the keyboard map dialog; ultraButton1 opens the window colors dialog.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton ultraButton2;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox3;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must come first, because AdditionalInitialize reads and writes the
        /// controls it creates.
        /// </summary>
        public TerminalPropertiesPane ()
        {
            InitializeComponent();

            AdditionalInitialize();
        }
        #endregion

        #region Additional initialize
        /// <summary>
        /// Puts every editor into a neutral state before any binding exists. The three
        /// CheckedChanged handlers are then called directly so that Enabled matches the boxes
        /// whether or not assigning Checked raised the event.
        /// </summary>
        protected void AdditionalInitialize()
        {
            this.isNumberOfViewLinesLimitedUCE.Checked = false;
            // MinValue is 50, so this replaces the designer's starting value of 1000.
            this.numberOfViewLinesUNE.Value = this.numberOfViewLinesUNE.MinValue;

            this.logDirectoryUTE.Text = string.Empty;
            this.logFileUTE.Text = string.Empty;
            this.isLogFilePostfixUsedUCE.Checked = false;
            this.truncateLogFileUCE.Checked = false;
            this.isLogFileSizeLimitedUCE.Checked = false;

            // MinValue is 1, the lowest size limit the editor accepts.
            this.allowableLogFileSizeUNE.Value = this.allowableLogFileSizeUNE.MinValue;

            //set state of the form
            this.isNumberOfViewLinesLimitedUCE_CheckedChanged(this.isNumberOfViewLinesLimitedUCE, EventArgs.Empty);
            // With all three boxes false, the view-line editor, its Default button and the size
            // editor end up disabled, while the truncate box is enabled.
            this.isLogFileSizeLimitedUCE_CheckedChanged(this.isLogFileSizeLimitedUCE, EventArgs.Empty);
            this.isLogFilePostfixUsedUCE_CheckedChanged(this.isLogFilePostfixUsedUCE, EventArgs.Empty);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Throws ApplicationException when no SettingsTool is registered, before any binding is
        /// added. Every binding uses formattingEnabled false and OnPropertyChanged, so the settings
        /// object is written as soon as a control property changes instead of waiting for
        /// validation. WinForms rejects a second binding on the same control property, so call
        /// DoUnBindings before binding again.
        /// </summary>
        public void DoBindings()
        {
            //settings tool reference
            BELNEZO.DeviceManager.Forms.SettingsTool settings = DeviceManager.ApplicationManager.GetTool<BELNEZO.DeviceManager.Forms.SettingsTool>();

            if (settings == null)
            {
                throw new System.ApplicationException("ApplicationManager.GetTool<SettingsTool> return null.");
            }

            // The same object is written directly by the Default and Browse handlers, so the
            // settings and the editors share one source of truth.
            this.properties = settings.TerminalProperties;

            // When the binding pushes the stored flag into Checked and the value changes,
            // CheckedChanged fires and updates the Enabled state set in AdditionalInitialize.
            this.isNumberOfViewLinesLimitedUCE.DataBindings.Add("Checked", properties, "IsNumberOfViewLinesLimited", false, DataSourceUpdateMode.OnPropertyChanged);
            this.numberOfViewLinesUNE.DataBindings.Add("Value", properties, "NumberOfViewLines", false, DataSourceUpdateMode.OnPropertyChanged);
            this.isClsOnHandsetConUCE.DataBindings.Add("Checked", properties, "IsClsOnHandsetCon", false, DataSourceUpdateMode.OnPropertyChanged);
            this.isClsOnHandsetDisconUCE.DataBindings.Add("Checked", properties, "IsClsOnHandsetDiscon", false, DataSourceUpdateMode.OnPropertyChanged);
            // The text editors are bound through Value rather than Text, and the designer sets
            // them non-nullable.
            this.logDirectoryUTE.DataBindings.Add("Value", properties, "LogDirectory", false, DataSourceUpdateMode.OnPropertyChanged);
            this.logFileUTE.DataBindings.Add("Value", properties, "LogFile", false, DataSourceUpdateMode.OnPropertyChanged);
            this.isLogFilePostfixUsedUCE.DataBindings.Add("Checked", properties, "IsLogFilePostfixUsed", false, DataSourceUpdateMode.OnPropertyChanged);
            this.truncateLogFileUCE.DataBindings.Add("Checked", properties, "TruncateLogFile", false, DataSourceUpdateMode.OnPropertyChanged);
            this.isLogFileSizeLimitedUCE.DataBindings.Add("Checked", properties, "IsLogFileSizeLimited", false, DataSourceUpdateMode.OnPropertyChanged);
            this.allowableLogFileSizeUNE.DataBindings.Add("Value", properties, "AllowableLogFileSize", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Clears the pane's own bindings and then those of each bound editor; the properties field
        /// keeps its reference, so handlers can still reach the object afterwards.
        /// </summary>
        public void DoUnBindings()
        {
            this.DataBindings.Clear();

            this.isNumberOfViewLinesLimitedUCE.DataBindings.Clear();
            this.numberOfViewLinesUNE.DataBindings.Clear();
            this.isClsOnHandsetConUCE.DataBindings.Clear();
            this.isClsOnHandsetDisconUCE.DataBindings.Clear();
            this.logDirectoryUTE.DataBindings.Clear();
            this.logFileUTE.DataBindings.Clear();
            this.isLogFilePostfixUsedUCE.DataBindings.Clear();
            this.truncateLogFileUCE.DataBindings.Clear();
            this.isLogFileSizeLimitedUCE.DataBindings.Clear();
            this.allowableLogFileSizeUNE.DataBindings.Clear();
        }

        /// <summary>
        /// Finds a non-public instance method named PerformControlValidation on the control's
        /// runtime type and invokes it with the single argument true. If no such method exists,
        /// GetMethod returns null and Invoke throws NullReferenceException; an exception thrown
        /// inside the method comes back wrapped in TargetInvocationException. It is used after code
        /// writes a setting directly, because that path does not pass through the focus-driven
        /// validation.
        /// </summary>
        protected void PerformControlValidation(Control control)
        {
            Type type = control.GetType();

            System.Reflection.MethodInfo method = type.GetMethod("PerformControlValidation", 
                                                                System.Reflection.BindingFlags.NonPublic | 
                                                                System.Reflection.BindingFlags.Instance);
            method.Invoke(control, new object[] {true});
        }

        /// <summary>
        /// Handles help button click event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EventArgs that contains the event data</param>
        private void helpUltraButton_Click(object sender, EventArgs e)
        {
        }            
        #endregion

        #region Event handlers

        /// <summary>
        /// Handles default button click event 
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EventArgs that contains the event data</param>
        private void defaultNumOfCmdUB_Click(object sender, EventArgs e)
        {
            // With the designer's MaxValue of 5000, Default sets the limit to 5000. The value goes
            // into the settings object rather than the editor, and then the editor is validated so
            // its error icon is refreshed.
            this.properties.NumberOfViewLines = (int)this.numberOfViewLinesUNE.MaxValue;

            PerformControlValidation(this.numberOfViewLinesUNE);

            return;
        }

        /// <summary>
        /// Handles browze button click event 
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EventArgs that contains the event data</param>
        private void browseForFolderUB_Click(object sender, EventArgs e)
        {
            // Opens the browser at the currently stored folder.
            this.folderBrowserDialog.SelectedPath = this.properties.LogDirectory;

            if(this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The folder is stored only on OK; Cancel leaves LogDirectory and the editor
                // untouched.
                this.properties.LogDirectory = this.folderBrowserDialog.SelectedPath;

                PerformControlValidation(this.logDirectoryUTE);

                return;
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Handles number of lines limited check box check changed event 
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EventArgs that contains the event data</param>
        private void isNumberOfViewLinesLimitedUCE_CheckedChanged(object sender, EventArgs e)
        {
            // The limit editor and its Default button are usable only while limiting is on.
            this.numberOfViewLinesUNE.Enabled = this.isNumberOfViewLinesLimitedUCE.Checked;
            this.defaultNumOfCmdUB.Enabled = this.isNumberOfViewLinesLimitedUCE.Checked;

            return;
        }

        /// <summary>
        /// Handles log file postfix check box check changed event 
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EventArgs that contains the event data</param>
        private void isLogFilePostfixUsedUCE_CheckedChanged(object sender, EventArgs e)
        {
            // Using a postfix disables the truncate option but leaves its Checked value as it was.
            this.truncateLogFileUCE.Enabled = !this.isLogFilePostfixUsedUCE.Checked;

            return;
        }

        /// <summary>
        /// Handles log file size limited checl box check changed event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EventArgs that contains the event data</param>
        private void isLogFileSizeLimitedUCE_CheckedChanged(object sender, EventArgs e)
        {
            // The size editor is usable only while the size limit is on.
            this.allowableLogFileSizeUNE.Enabled = this.isLogFileSizeLimitedUCE.Checked;

            return;
        }
        #endregion

        /// <summary>
        /// Handles is number of view lines limited check box validating event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void isNumberOfViewLinesLimitedUCE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;

            // Cancelling marks the control invalid, but with AutoValidate set to
            // EnableAllowFocusChange focus still moves on. The returned message goes to the error
            // provider, where a null or empty string clears the icon.
            e.Cancel = ! this.properties.ValidateIsNumberOfViewLinesLimited(this.isNumberOfViewLinesLimitedUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.isNumberOfViewLinesLimitedUCE, errorMessage);
        }

        /// <summary>
        /// Handles is number of lines limited check box validated event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EvenArgs that contains the event data</param>
        private void isNumberOfViewLinesLimitedUCE_Validated(object sender, EventArgs e)
        {
            string errorMessage;

            // Validated follows only a Validating that was not cancelled; the check is repeated
            // only to refresh the icon, and its result is ignored.
            this.properties.ValidateIsNumberOfViewLinesLimited(this.isNumberOfViewLinesLimitedUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.isNumberOfViewLinesLimitedUCE, errorMessage);
        }

        /// <summary>
        /// Handles number of view lines numeric editor validating event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void numberOfViewLinesUNE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;

            // Value is unboxed to int, so it must hold a boxed int when this runs.
            e.Cancel = ! this.properties.ValidateNumberOfViewLines((int)this.numberOfViewLinesUNE.Value, out errorMessage);
            this.errorProvider.SetError(this.numberOfViewLinesUNE, errorMessage);
        }

        /// <summary>
        /// Handles number of view lines numeric editor validated event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EvenArgs that contains the event data</param>
        private void numberOfViewLinesUNE_Validated(object sender, EventArgs e)
        {
            string errorMessage;

            // Repeats the range check only to update the error icon for the limit editor.
            this.properties.ValidateNumberOfViewLines((int)this.numberOfViewLinesUNE.Value, out errorMessage);
            this.errorProvider.SetError(this.numberOfViewLinesUNE, errorMessage);
        }

        /// <summary>
        /// Handles is clear on handset connect check box validating event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void isClsOnHandsetConUCE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;

            // Each check-box handler passes the current Checked state, not the bound property, so
            // the check sees what the user just set.
            e.Cancel = ! this.properties.ValidateIsClsOnHandsetCon(this.isClsOnHandsetConUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.isClsOnHandsetConUCE, errorMessage);
        }

        /// <summary>
        /// Handles is clear on handset connect check box validated event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EvenArgs that contains the event data</param>
        private void isClsOnHandsetConUCE_Validated(object sender, EventArgs e)
        {
            string errorMessage;

            // Clears or refreshes the connect box's icon once its check passed.
            this.properties.ValidateIsClsOnHandsetCon(this.isClsOnHandsetConUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.isClsOnHandsetConUCE, errorMessage);
        }

        /// <summary>
        /// Handles is clear on handset disconnect check box validating event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void isClsOnHandsetDisconUCE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;

            // Same pattern for the disconnect box: a failed check sets e.Cancel and shows the
            // returned message.
            e.Cancel = ! this.properties.ValidateIsClsOnHandsetDiscon(this.isClsOnHandsetDisconUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.isClsOnHandsetDisconUCE, errorMessage);
        }

        /// <summary>
        /// Handles is clear on handset disconnect check box validated event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EvenArgs that contains the event data</param>
        private void isClsOnHandsetDisconUCE_Validated(object sender, EventArgs e)
        {
            string errorMessage;

            // Refreshes the disconnect box's icon after a passing check.
            this.properties.ValidateIsClsOnHandsetDiscon(this.isClsOnHandsetDisconUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.isClsOnHandsetDisconUCE, errorMessage);
        }

        /// <summary>
        /// Handles log directory text editor validating event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void logDirectoryUTE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;

            // Value is cast to string, so a null Value reaches ValidateLogDirectory as null.
            e.Cancel = ! this.properties.ValidateLogDirectory((string)this.logDirectoryUTE.Value, out errorMessage);
            this.errorProvider.SetError(this.logDirectoryUTE, errorMessage);
        }

        /// <summary>
        /// Handles log directory text editor validated event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void logDirectoryUTE_Validated(object sender, EventArgs e)
        {
            string errorMessage;

            // Runs again after a folder is picked through Browse, because PerformControlValidation
            // triggers this editor's validation.
            this.properties.ValidateLogDirectory((string)this.logDirectoryUTE.Value, out errorMessage);
            this.errorProvider.SetError(this.logDirectoryUTE, errorMessage);
        }

        /// <summary>
        /// Handles log file text editor validating event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void logFileUTE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;

            // Checks the file name as typed; the postfix and truncate options are validated
            // separately by their own boxes.
            e.Cancel = ! this.properties.ValidateLogFile((string)this.logFileUTE.Value, out errorMessage);
            this.errorProvider.SetError(this.logFileUTE, errorMessage);
        }

        /// <summary>
        /// Handles log file text editor validated event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void logFileUTE_Validated(object sender, EventArgs e)
        {
            string errorMessage;

            // Refreshes the file-name icon after a passing check.
            this.properties.ValidateLogFile((string)this.logFileUTE.Value, out errorMessage);
            this.errorProvider.SetError(this.logFileUTE, errorMessage);
        }

        /// <summary>
        /// Handles log file postfix check box validating event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void isLogFilePostfixUsedUCE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;

            // The postfix flag is checked independently, even though it also controls whether
            // truncation is enabled.
            e.Cancel = ! this.properties.ValidateIsLogFilePostfixUsed(this.isLogFilePostfixUsedUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.isLogFilePostfixUsedUCE, errorMessage);
        }

        /// <summary>
        /// Handles log file postfix check box validated event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EvenArgs that contains the event data</param>
        private void isLogFilePostfixUsedUCE_Validated(object sender, EventArgs e)
        {
            string errorMessage;

            // Refreshes the postfix box's icon after a passing check.
            this.properties.ValidateIsLogFilePostfixUsed(this.isLogFilePostfixUsedUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.isLogFilePostfixUsedUCE, errorMessage);
        }

        /// <summary>
        /// Handles truncate log file check box validating event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void truncateLogFileUCE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;

            // Runs only when the truncate box can take focus, which needs it to be enabled, that
            // is, the postfix box unchecked.
            e.Cancel = ! this.properties.ValidateTruncateLogFile(this.truncateLogFileUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.truncateLogFileUCE, errorMessage);
        }

        /// <summary>
        /// Handles truncate log file check box validated event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EvenArgs that contains the event data</param>
        private void truncateLogFileUCE_Validated(object sender, EventArgs e)
        {
            string errorMessage;

            // Refreshes the truncate box's icon after a passing check.
            this.properties.ValidateTruncateLogFile(this.truncateLogFileUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.truncateLogFileUCE, errorMessage);
        }

        /// <summary>
        /// Handles log file size limited check box validating event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void isLogFileSizeLimitedUCE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;

            // Checks the size-limit flag from the box's current Checked state.
            e.Cancel = ! this.properties.ValidateIsLogFileSizeLimited(this.isLogFileSizeLimitedUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.isLogFileSizeLimitedUCE, errorMessage);
        }

        /// <summary>
        /// Handles log file size limited check box validated event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EvenArgs that contains the event data</param>
        private void isLogFileSizeLimitedUCE_Validated(object sender, EventArgs e)
        {
            string errorMessage;

            // Refreshes the size-limit box's icon after a passing check.
            this.properties.ValidateIsLogFileSizeLimited(this.isLogFileSizeLimitedUCE.Checked, out errorMessage);
            this.errorProvider.SetError(this.isLogFileSizeLimitedUCE, errorMessage);
        }

        /// <summary>
        /// Handles allowable log file size text editor validating event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An CancelEventArgs that contains the event data</param>
        private void allowableLogFileSizeUNE_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMessage;

            // Value is unboxed to int, which here falls in the editor's range of 1 to 10.
            e.Cancel = ! this.properties.ValidateAllowableLogFileSize((int)this.allowableLogFileSizeUNE.Value, out errorMessage);
            this.errorProvider.SetError(this.allowableLogFileSizeUNE, errorMessage);
        }

        /// <summary>
        /// Handles allowable log file size text editor validated event
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">An EvenArgs that contains the event data</param>
        private void allowableLogFileSizeUNE_Validated(object sender, EventArgs e)
        {
            string errorMessage;

            // Repeats the size check only to refresh the error icon.
            this.properties.ValidateAllowableLogFileSize((int)this.allowableLogFileSizeUNE.Value, out errorMessage);
            this.errorProvider.SetError(this.allowableLogFileSizeUNE, errorMessage);
        }

        private void numberOfViewLinesUNE_ValidationError(object sender, Infragistics.Win.UltraWinEditors.ValidationErrorEventArgs e)
        {
        }

        /// <summary>
        /// Shows the colors dialog modally, ignores its result and disposes it when it closes.
        /// </summary>
        private void ultraButton1_Click(object sender, EventArgs e)
        {
            using (TerminalWindowColorsDialog dialog = new TerminalWindowColorsDialog())
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the keyboard map dialog modally, ignores its result and disposes it when it
        /// closes.
        /// </summary>
        private void ultraButton2_Click(object sender, EventArgs e)
        {
            using (KeyboardMapDialog dialog = new KeyboardMapDialog())
            {
                dialog.ShowDialog();
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Releases the components container, and with it the error provider, only on explicit
        /// disposal, then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: each BeginInit and SuspendLayout is matched by EndInit and ResumeLayout
        /// at the end, so property changes in between do not trigger layout or init logic. The pane
        /// sets AutoValidate to EnableAllowFocusChange and wires CheckedChanged only on the three
        /// boxes that gate other editors. Section headers sit at heights 0, 98, 200 and 253, with
        /// each row of editors placed just below its header.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.allowableLogFileSizeUNE = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.isLogFileSizeLimitedUCE = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.truncateLogFileUCE = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.isLogFilePostfixUsedUCE = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.logFileUTE = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.defFileNameUL = new Infragistics.Win.Misc.UltraLabel();
            this.browseForFolderUB = new Infragistics.Win.Misc.UltraButton();
            this.logDirectoryUTE = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.logFileUEGB = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.defaultNumOfCmdUB = new Infragistics.Win.Misc.UltraButton();
            this.terminalWindowUEGB = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.numberOfViewLinesUNE = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.isNumberOfViewLinesLimitedUCE = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.isClsOnHandsetDisconUCE = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.isClsOnHandsetConUCE = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.defOutpuFolderUL = new Infragistics.Win.Misc.UltraLabel();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBox3 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allowableLogFileSizeUNE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logFileUTE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logDirectoryUTE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logFileUEGB)).BeginInit();
            this.logFileUEGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.terminalWindowUEGB)).BeginInit();
            this.terminalWindowUEGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfViewLinesUNE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox3)).BeginInit();
            this.ultraExpandableGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Select output folder";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // allowableLogFileSizeUNE
            // 
            this.helpProvider.SetHelpString(this.allowableLogFileSizeUNE, "Specify maxmum file size");
            this.allowableLogFileSizeUNE.Location = new System.Drawing.Point(126, 172);
            this.allowableLogFileSizeUNE.MaskInput = "nn";
            this.allowableLogFileSizeUNE.MaxValue = 10;
            this.allowableLogFileSizeUNE.MinValue = 1;
            this.allowableLogFileSizeUNE.Name = "allowableLogFileSizeUNE";
            this.helpProvider.SetShowHelp(this.allowableLogFileSizeUNE, true);
            this.allowableLogFileSizeUNE.Size = new System.Drawing.Size(75, 22);
            this.allowableLogFileSizeUNE.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.allowableLogFileSizeUNE.TabIndex = 23;
            this.allowableLogFileSizeUNE.Value = 1;
            // 
            // isLogFileSizeLimitedUCE
            // 
            this.helpProvider.SetHelpString(this.isLogFileSizeLimitedUCE, "Enables limiting maximum file size");
            this.isLogFileSizeLimitedUCE.Location = new System.Drawing.Point(12, 174);
            this.isLogFileSizeLimitedUCE.Name = "isLogFileSizeLimitedUCE";
            this.helpProvider.SetShowHelp(this.isLogFileSizeLimitedUCE, true);
            this.isLogFileSizeLimitedUCE.Size = new System.Drawing.Size(117, 20);
            this.isLogFileSizeLimitedUCE.TabIndex = 22;
            this.isLogFileSizeLimitedUCE.Text = "Limit file size (MB)";
            this.isLogFileSizeLimitedUCE.Validating += new System.ComponentModel.CancelEventHandler(this.isLogFileSizeLimitedUCE_Validating);
            this.isLogFileSizeLimitedUCE.CheckedChanged += new System.EventHandler(this.isLogFileSizeLimitedUCE_CheckedChanged);
            this.isLogFileSizeLimitedUCE.Validated += new System.EventHandler(this.isLogFileSizeLimitedUCE_Validated);
            // 
            // truncateLogFileUCE
            // 
            this.helpProvider.SetHelpString(this.truncateLogFileUCE, "Activates truncating file on open");
            this.truncateLogFileUCE.Location = new System.Drawing.Point(207, 174);
            this.truncateLogFileUCE.Name = "truncateLogFileUCE";
            this.helpProvider.SetShowHelp(this.truncateLogFileUCE, true);
            this.truncateLogFileUCE.Size = new System.Drawing.Size(170, 20);
            this.truncateLogFileUCE.TabIndex = 24;
            this.truncateLogFileUCE.Text = "Truncate file on open";
            this.truncateLogFileUCE.Validating += new System.ComponentModel.CancelEventHandler(this.truncateLogFileUCE_Validating);
            this.truncateLogFileUCE.Validated += new System.EventHandler(this.truncateLogFileUCE_Validated);
            // 
            // isLogFilePostfixUsedUCE
            // 
            this.helpProvider.SetHelpString(this.isLogFilePostfixUsedUCE, "Activates adding postfix to the file name");
            this.isLogFilePostfixUsedUCE.Location = new System.Drawing.Point(207, 146);
            this.isLogFilePostfixUsedUCE.Name = "isLogFilePostfixUsedUCE";
            this.helpProvider.SetShowHelp(this.isLogFilePostfixUsedUCE, true);
            this.isLogFilePostfixUsedUCE.Size = new System.Drawing.Size(170, 20);
            this.isLogFilePostfixUsedUCE.TabIndex = 21;
            this.isLogFilePostfixUsedUCE.Text = "Postfix (_yymmdd_hhmmss)";
            this.isLogFilePostfixUsedUCE.Validating += new System.ComponentModel.CancelEventHandler(this.isLogFilePostfixUsedUCE_Validating);
            this.isLogFilePostfixUsedUCE.CheckedChanged += new System.EventHandler(this.isLogFilePostfixUsedUCE_CheckedChanged);
            this.isLogFilePostfixUsedUCE.Validated += new System.EventHandler(this.isLogFilePostfixUsedUCE_Validated);
            // 
            // logFileUTE
            // 
            this.helpProvider.SetHelpString(this.logFileUTE, "Enter the log file name");
            this.logFileUTE.Location = new System.Drawing.Point(126, 145);
            this.logFileUTE.Name = "logFileUTE";
            this.logFileUTE.Nullable = false;
            this.helpProvider.SetShowHelp(this.logFileUTE, true);
            this.logFileUTE.Size = new System.Drawing.Size(75, 22);
            this.logFileUTE.TabIndex = 20;
            this.logFileUTE.Text = "logFileUTE";
            this.logFileUTE.Validating += new System.ComponentModel.CancelEventHandler(this.logFileUTE_Validating);
            this.logFileUTE.Validated += new System.EventHandler(this.logFileUTE_Validated);
            // 
            // defFileNameUL
            // 
            this.defFileNameUL.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.defFileNameUL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.defFileNameUL.Location = new System.Drawing.Point(12, 148);
            this.defFileNameUL.Name = "defFileNameUL";
            this.defFileNameUL.Size = new System.Drawing.Size(108, 20);
            this.defFileNameUL.TabIndex = 19;
            this.defFileNameUL.Text = "Default file name";
            // 
            // browseForFolderUB
            // 
            this.browseForFolderUB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.helpProvider.SetHelpString(this.browseForFolderUB, "Opens Browse For Folder dialog box");
            this.browseForFolderUB.Location = new System.Drawing.Point(305, 117);
            this.browseForFolderUB.Name = "browseForFolderUB";
            this.helpProvider.SetShowHelp(this.browseForFolderUB, true);
            this.browseForFolderUB.Size = new System.Drawing.Size(72, 24);
            this.browseForFolderUB.TabIndex = 18;
            this.browseForFolderUB.Text = "Browse...";
            this.browseForFolderUB.Click += new System.EventHandler(this.browseForFolderUB_Click);
            // 
            // logDirectoryUTE
            // 
            this.helpProvider.SetHelpString(this.logDirectoryUTE, "Enter default output folder location");
            this.logDirectoryUTE.Location = new System.Drawing.Point(126, 118);
            this.logDirectoryUTE.Name = "logDirectoryUTE";
            this.logDirectoryUTE.Nullable = false;
            this.helpProvider.SetShowHelp(this.logDirectoryUTE, true);
            this.logDirectoryUTE.Size = new System.Drawing.Size(173, 22);
            this.logDirectoryUTE.TabIndex = 17;
            this.logDirectoryUTE.Text = "logDirectoryUTE";
            this.logDirectoryUTE.Validating += new System.ComponentModel.CancelEventHandler(this.logDirectoryUTE_Validating);
            this.logDirectoryUTE.Validated += new System.EventHandler(this.logDirectoryUTE_Validated);
            // 
            // logFileUEGB
            // 
            this.logFileUEGB.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            this.logFileUEGB.Expanded = false;
            this.logFileUEGB.ExpandedSize = new System.Drawing.Size(377, 185);
            this.logFileUEGB.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            this.logFileUEGB.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.None;
            this.logFileUEGB.Location = new System.Drawing.Point(0, 98);
            this.logFileUEGB.Name = "logFileUEGB";
            this.logFileUEGB.Size = new System.Drawing.Size(377, 18);
            this.logFileUEGB.TabIndex = 15;
            this.logFileUEGB.TabStop = false;
            this.logFileUEGB.Text = "Terminal log file";
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.Size = new System.Drawing.Size(200, 100);
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel3.Visible = false;
            // 
            // defaultNumOfCmdUB
            // 
            this.defaultNumOfCmdUB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.helpProvider.SetHelpString(this.defaultNumOfCmdUB, "Sets default value of the limit view lines");
            this.defaultNumOfCmdUB.Location = new System.Drawing.Point(305, 18);
            this.defaultNumOfCmdUB.Name = "defaultNumOfCmdUB";
            this.helpProvider.SetShowHelp(this.defaultNumOfCmdUB, true);
            this.defaultNumOfCmdUB.Size = new System.Drawing.Size(72, 24);
            this.defaultNumOfCmdUB.TabIndex = 3;
            this.defaultNumOfCmdUB.Text = "Default";
            this.defaultNumOfCmdUB.Click += new System.EventHandler(this.defaultNumOfCmdUB_Click);
            // 
            // terminalWindowUEGB
            // 
            this.terminalWindowUEGB.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.terminalWindowUEGB.Expanded = false;
            this.terminalWindowUEGB.ExpandedSize = new System.Drawing.Size(377, 185);
            this.terminalWindowUEGB.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            this.terminalWindowUEGB.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.None;
            this.terminalWindowUEGB.Location = new System.Drawing.Point(0, 0);
            this.terminalWindowUEGB.Name = "terminalWindowUEGB";
            this.terminalWindowUEGB.Size = new System.Drawing.Size(377, 18);
            this.terminalWindowUEGB.TabIndex = 0;
            this.terminalWindowUEGB.TabStop = false;
            this.terminalWindowUEGB.Text = "Terminal window";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(200, 100);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // numberOfViewLinesUNE
            // 
            this.helpProvider.SetHelpString(this.numberOfViewLinesUNE, "Specify the limit view lines");
            this.numberOfViewLinesUNE.Location = new System.Drawing.Point(207, 18);
            this.numberOfViewLinesUNE.MaskInput = "nnnn";
            this.numberOfViewLinesUNE.MaxValue = 5000;
            this.numberOfViewLinesUNE.MinValue = 50;
            this.numberOfViewLinesUNE.Name = "numberOfViewLinesUNE";
            this.helpProvider.SetShowHelp(this.numberOfViewLinesUNE, true);
            this.numberOfViewLinesUNE.Size = new System.Drawing.Size(88, 22);
            this.numberOfViewLinesUNE.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.numberOfViewLinesUNE.TabIndex = 2;
            this.numberOfViewLinesUNE.Value = 1000;
            // 
            // isNumberOfViewLinesLimitedUCE
            // 
            this.helpProvider.SetHelpString(this.isNumberOfViewLinesLimitedUCE, "Limit view lines to prevent displaying excessive information");
            this.isNumberOfViewLinesLimitedUCE.Location = new System.Drawing.Point(12, 20);
            this.isNumberOfViewLinesLimitedUCE.Name = "isNumberOfViewLinesLimitedUCE";
            this.helpProvider.SetShowHelp(this.isNumberOfViewLinesLimitedUCE, true);
            this.isNumberOfViewLinesLimitedUCE.Size = new System.Drawing.Size(193, 20);
            this.isNumberOfViewLinesLimitedUCE.TabIndex = 1;
            this.isNumberOfViewLinesLimitedUCE.Text = "Limit view lines (from 50 to 5000)";
            this.isNumberOfViewLinesLimitedUCE.Validating += new System.ComponentModel.CancelEventHandler(this.isNumberOfViewLinesLimitedUCE_Validating);
            this.isNumberOfViewLinesLimitedUCE.CheckedChanged += new System.EventHandler(this.isNumberOfViewLinesLimitedUCE_CheckedChanged);
            this.isNumberOfViewLinesLimitedUCE.Validated += new System.EventHandler(this.isNumberOfViewLinesLimitedUCE_Validated);
            // 
            // isClsOnHandsetDisconUCE
            // 
            this.helpProvider.SetHelpString(this.isClsOnHandsetDisconUCE, "Activates clearing the window on the handset disconnection event");
            this.isClsOnHandsetDisconUCE.Location = new System.Drawing.Point(12, 72);
            this.isClsOnHandsetDisconUCE.Name = "isClsOnHandsetDisconUCE";
            this.helpProvider.SetShowHelp(this.isClsOnHandsetDisconUCE, true);
            this.isClsOnHandsetDisconUCE.Size = new System.Drawing.Size(193, 20);
            this.isClsOnHandsetDisconUCE.TabIndex = 5;
            this.isClsOnHandsetDisconUCE.Text = "Clear on handset disconnection";
            this.isClsOnHandsetDisconUCE.Validating += new System.ComponentModel.CancelEventHandler(this.isClsOnHandsetDisconUCE_Validating);
            this.isClsOnHandsetDisconUCE.Validated += new System.EventHandler(this.isClsOnHandsetDisconUCE_Validated);
            // 
            // isClsOnHandsetConUCE
            // 
            this.helpProvider.SetHelpString(this.isClsOnHandsetConUCE, "Activates clearing the window on the handset connection event");
            this.isClsOnHandsetConUCE.Location = new System.Drawing.Point(12, 46);
            this.isClsOnHandsetConUCE.Name = "isClsOnHandsetConUCE";
            this.helpProvider.SetShowHelp(this.isClsOnHandsetConUCE, true);
            this.isClsOnHandsetConUCE.Size = new System.Drawing.Size(193, 20);
            this.isClsOnHandsetConUCE.TabIndex = 4;
            this.isClsOnHandsetConUCE.Text = "Clear on handset connection";
            this.isClsOnHandsetConUCE.Validating += new System.ComponentModel.CancelEventHandler(this.isClsOnHandsetConUCE_Validating);
            this.isClsOnHandsetConUCE.Validated += new System.EventHandler(this.isClsOnHandsetConUCE_Validated);
            // 
            // defOutpuFolderUL
            // 
            this.defOutpuFolderUL.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.defOutpuFolderUL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.defOutpuFolderUL.Location = new System.Drawing.Point(12, 122);
            this.defOutpuFolderUL.Name = "defOutpuFolderUL";
            this.defOutpuFolderUL.Size = new System.Drawing.Size(108, 20);
            this.defOutpuFolderUL.TabIndex = 16;
            this.defOutpuFolderUL.Text = "Default output folder";
            // 
            // ultraExpandableGroupBox1
            // 
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.ultraExpandableGroupBox1.Expanded = false;
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(377, 185);
            this.ultraExpandableGroupBox1.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            this.ultraExpandableGroupBox1.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.None;
            this.ultraExpandableGroupBox1.Location = new System.Drawing.Point(0, 200);
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            this.ultraExpandableGroupBox1.Size = new System.Drawing.Size(377, 18);
            this.ultraExpandableGroupBox1.TabIndex = 15;
            this.ultraExpandableGroupBox1.TabStop = false;
            this.ultraExpandableGroupBox1.Text = "Terminal window colors";
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(200, 100);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // ultraExpandableGroupBox3
            // 
            this.ultraExpandableGroupBox3.Controls.Add(this.ultraExpandableGroupBoxPanel4);
            this.ultraExpandableGroupBox3.Expanded = false;
            this.ultraExpandableGroupBox3.ExpandedSize = new System.Drawing.Size(377, 185);
            this.ultraExpandableGroupBox3.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.Near;
            this.ultraExpandableGroupBox3.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.None;
            this.ultraExpandableGroupBox3.Location = new System.Drawing.Point(0, 253);
            this.ultraExpandableGroupBox3.Name = "ultraExpandableGroupBox3";
            this.ultraExpandableGroupBox3.Size = new System.Drawing.Size(377, 18);
            this.ultraExpandableGroupBox3.TabIndex = 15;
            this.ultraExpandableGroupBox3.TabStop = false;
            this.ultraExpandableGroupBox3.Text = "Terminal keyboard map";
            // 
            // ultraExpandableGroupBoxPanel4
            // 
            this.ultraExpandableGroupBoxPanel4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
            this.ultraExpandableGroupBoxPanel4.Size = new System.Drawing.Size(200, 100);
            this.ultraExpandableGroupBoxPanel4.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel4.Visible = false;
            // 
            // ultraButton1
            // 
            this.ultraButton1.Location = new System.Drawing.Point(12, 224);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new System.Drawing.Size(75, 23);
            this.ultraButton1.TabIndex = 36;
            this.ultraButton1.Text = "Choose";
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // ultraButton2
            // 
            this.ultraButton2.Location = new System.Drawing.Point(12, 277);
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Size = new System.Drawing.Size(75, 23);
            this.ultraButton2.TabIndex = 36;
            this.ultraButton2.Text = "Choose";
            this.ultraButton2.Click += new System.EventHandler(this.ultraButton2_Click);
            // 
            // TerminalPropertiesPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.defaultNumOfCmdUB);
            this.Controls.Add(this.numberOfViewLinesUNE);
            this.Controls.Add(this.ultraButton2);
            this.Controls.Add(this.ultraButton1);
            this.Controls.Add(this.isClsOnHandsetDisconUCE);
            this.Controls.Add(this.isClsOnHandsetConUCE);
            this.Controls.Add(this.allowableLogFileSizeUNE);
            this.Controls.Add(this.isLogFileSizeLimitedUCE);
            this.Controls.Add(this.truncateLogFileUCE);
            this.Controls.Add(this.isLogFilePostfixUsedUCE);
            this.Controls.Add(this.logFileUTE);
            this.Controls.Add(this.defFileNameUL);
            this.Controls.Add(this.browseForFolderUB);
            this.Controls.Add(this.logDirectoryUTE);
            this.Controls.Add(this.defOutpuFolderUL);
            this.Controls.Add(this.ultraExpandableGroupBox3);
            this.Controls.Add(this.ultraExpandableGroupBox1);
            this.Controls.Add(this.logFileUEGB);
            this.Controls.Add(this.isNumberOfViewLinesLimitedUCE);
            this.Controls.Add(this.terminalWindowUEGB);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "TerminalPropertiesPane";
            this.Size = new System.Drawing.Size(377, 300);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allowableLogFileSizeUNE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logFileUTE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logDirectoryUTE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logFileUEGB)).EndInit();
            this.logFileUEGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.terminalWindowUEGB)).EndInit();
            this.terminalWindowUEGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numberOfViewLinesUNE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox3)).EndInit();
            this.ultraExpandableGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
