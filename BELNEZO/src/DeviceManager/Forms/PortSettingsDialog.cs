/*
 * Edits a cp_conf serial-port configuration through four enum combo editors, three flow-control
 * checkboxes and seven integer editors. The constructor rebuilds the combo item lists with enum
 * values and then stores the caller's configuration. DoBindings copies its fields into the editors
 * through typed properties, and ApplyChanges assigns the edited values back to its fields. Each
 * ValueChanged or CheckedChanged handler passes its editor to PerformControlValidation. The
 * Validating and Validated handlers use a two-step check: a type test on the boxed editor value,
 * then a typed rule that, for the integer fields, rejects only negatives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static BELNEZO.Communication.ComProxyNative;
using SCP = BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.DeviceManager.Forms
{
    internal partial class PortSettingsDialog : BaseDialog
    {
        #region Constants

        /// <summary>
        /// Returned unchanged by the HelpKeyWord override; that override is the only place this
        /// class reads it.
        /// </summary>
        private const string HELP_INDEX = "How to: Change Port Settings";

        #endregion

        #region Fields

        /// <summary>
        /// Holds the configuration passed to the constructor. DoBindings reads each of its twelve
        /// fields into an editor, and ApplyChanges assigns the same twelve fields from the editors.
        /// </summary>
        private SCP.cp_conf portSettings;

        #endregion

        #region Initialization

        /// <summary>
        /// Keeps a reference to the caller's configuration; it is assigned after the editors are
        /// built, so nothing in the constructor may read portSettings. ApplyChanges later writes
        /// the edited values back into this same object.
        /// </summary>
        public PortSettingsDialog(SCP.cp_conf portSettings)
        {
            // Creates the designer's editors, which must exist before AdditionalInitialize clears
            // and refills their item lists.
            InitializeComponent();
            // Runs after InitializeComponent so that the enum items replace the designer's items
            // instead of being added before them.
            AdditionalInitialize();

            this.portSettings = portSettings;
        }

        /// <summary>
        /// Rebuilds the combo item lists from the enum values, replacing the designer's plain
        /// integer items, so that editor Value holds CP_* enum values and the casts in the property
        /// getters and the "is CP_..." checks in validation succeed.
        /// </summary>
        private void AdditionalInitialize()
        {
            // Layout is suspended while four item lists are rebuilt, so the form does not lay out
            // again after each Clear and Add.
            this.SuspendLayout();

            // Each of these four methods touches only its own editor, so their order does not
            // matter.
            InitializeBaudRateComboEditor();
            InitializeDataBitsComboEditor();
            InitializeParityComboEditor();
            InitializeStopBitsComboEditor();

            // Passing false resumes layout without forcing an immediate layout pass; pending
            // layout runs on the next normal layout request.
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Fills uceBaudRate with sixteen entries: an Auto entry, then fifteen fixed rates in
        /// ascending order from 110 to 921600.
        /// </summary>
        private void InitializeBaudRateComboEditor()
        {
            // Cleared first because the designer already added items with integer DataValues;
            // leaving them would give duplicate entries whose values fail the CP_BAUDRATE type
            // check.
            uceBaudRate.Items.Clear();

            // Add takes the stored value first and the display text second. The BaudRate getter
            // casts Value to CP_BAUDRATE, so the first argument is the one that must carry the
            // enum type.
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_AUTO, "Auto");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_110, "110");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_300, "300");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_600, "600");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_1200, "1200");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_2400, "2400");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_4800, "4800");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_9600, "9600");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_14400, "14400");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_19200, "19200");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_38400, "38400");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_57600, "57600");
            // This is the entry that ResetComponent selects as the default rate.
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_115200, "115200");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_230400, "230400");
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_460800, "460800");
            // The text strings are labels only. ApplyChanges stores the enum, so changing a label
            // does not change what is saved.
            uceBaudRate.Items.Add(CP_BAUDRATE.CP_BAUDRATE_921600, "921600");
        }

        /// <summary>
        /// Four entries, 5 through 8; ResetComponent selects CP_DATABITS_8.
        /// </summary>
        private void InitializeDataBitsComboEditor()
        {
            // Cleared for the same reason as the baud-rate list: designer items carry integer
            // values that would fail the CP_DATABITS type check.
            uceDataBits.Items.Clear();

            // Labels here are literals, unlike the parity and stop-bit labels, which come from
            // SCP.Convert.ToString.
            uceDataBits.Items.Add(CP_DATABITS.CP_DATABITS_5, "5");
            uceDataBits.Items.Add(CP_DATABITS.CP_DATABITS_6, "6");
            uceDataBits.Items.Add(CP_DATABITS.CP_DATABITS_7, "7");
            uceDataBits.Items.Add(CP_DATABITS.CP_DATABITS_8, "8");
        }

        /// <summary>
        /// Five entries in the order none, even, mark, odd, space; ResetComponent selects
        /// CP_PARITY_NONE.
        /// </summary>
        private void InitializeParityComboEditor()
        {
            // Cleared first so that only CP_PARITY values remain for the type check in
            // ValidateParityEditorValue.
            uceParity.Items.Clear();

            // Display text comes from SCP.Convert.ToString rather than literals, so the shown
            // names follow that converter, not the designer's "None"/"Even" text.
            uceParity.Items.Add(CP_PARITY.CP_PARITY_NONE, SCP.Convert.ToString(CP_PARITY.CP_PARITY_NONE));
            // Each label is converted from the same enum value that is stored, so the label and
            // the stored value always refer to the same member.
            uceParity.Items.Add(CP_PARITY.CP_PARITY_EVEN, SCP.Convert.ToString(CP_PARITY.CP_PARITY_EVEN));
            uceParity.Items.Add(CP_PARITY.CP_PARITY_MARK, SCP.Convert.ToString(CP_PARITY.CP_PARITY_MARK));
            uceParity.Items.Add(CP_PARITY.CP_PARITY_ODD, SCP.Convert.ToString(CP_PARITY.CP_PARITY_ODD));
            uceParity.Items.Add(CP_PARITY.CP_PARITY_SPACE, SCP.Convert.ToString(CP_PARITY.CP_PARITY_SPACE));
        }

        /// <summary>
        /// Three entries; ResetComponent selects CP_STOPBITS_1.
        /// </summary>
        private void InitializeStopBitsComboEditor()
        {
            // Cleared first so that only CP_STOPBITS values remain for
            // ValidateStopBitsEditorValue.
            uceStopBits.Items.Clear();

            // Item order here sets the dropdown order; the selected item is matched by value, not
            // position.
            uceStopBits.Items.Add(CP_STOPBITS.CP_STOPBITS_1, SCP.Convert.ToString(CP_STOPBITS.CP_STOPBITS_1));
            uceStopBits.Items.Add(CP_STOPBITS.CP_STOPBITS_15, SCP.Convert.ToString(CP_STOPBITS.CP_STOPBITS_15));
            uceStopBits.Items.Add(CP_STOPBITS.CP_STOPBITS_2, SCP.Convert.ToString(CP_STOPBITS.CP_STOPBITS_2));
        }

        /// <summary>
        /// Restores the defaults that match the designer's initial values: 115200 8-N-1, no flow
        /// control, 4096-byte queues, read interval 4, write constant 5000, other timeouts 0.
        /// </summary>
        protected override void ResetComponent()
        {
            // These assignments set the editors' Value directly, without the typed properties, and
            // store the enum members that the rebuilt item lists contain.
            uceBaudRate.Value = CP_BAUDRATE.CP_BAUDRATE_115200;
            uceDataBits.Value = CP_DATABITS.CP_DATABITS_8;
            uceParity.Value = CP_PARITY.CP_PARITY_NONE;
            uceStopBits.Value = CP_STOPBITS.CP_STOPBITS_1;

            // With all three boxes cleared, the ControlBits getter returns only ASCII|RAW.
            uceControlBitsDTRorDSR.Checked = false;
            uceControlBitsTRSorCTS.Checked = false;
            uceControlBitsXONorXOFF.Checked = false;

            // Both queue sizes reset to 4096, which passes the non-negative queue checks.
            uneInQueueSize.Value = 4096;
            uneOutQueueSize.Value = 4096;
            // Read interval 4, while the read multiplier and read constant reset to 0.
            uneReadIntervalTimeout.Value = 4;
            uneReadTimeoutMultiplier.Value = 0;
            uneReadTimeoutConstant.Value = 0;
            uneWriteTimeoutMultiplier.Value = 0;
            // Among the write timeouts, only the constant is nonzero: the multiplier is 0 and the
            // constant is 5000.
            uneWriteTimeoutConstant.Value = 5000;

            // The base call comes last, after every editor already holds its default.
            base.ResetComponent();
        }

        /// <summary>
        /// Loads every editor from portSettings. Each assignment raises ValueChanged or
        /// CheckedChanged, which runs validation, so values that fail validation show their error
        /// as soon as the dialog loads.
        /// </summary>
        protected override void DoBindings()
        {
            // Base bindings run first; the portSettings fields are copied into the editors
            // afterwards.
            base.DoBindings();

            //Do bindings.
            BaudRate = portSettings.baudrate;
            // Each line uses a typed property setter, so the combo editors receive enum members
            // and the integer editors receive boxed Int32 values, which are the types the
            // validation checks expect.
            DataBits = portSettings.dataBits;
            Parity = portSettings.parity;
            StopBits = portSettings.stopBits;
            // Example: a stored value with only the DTRorDSR flag checks one box, and ApplyChanges
            // later stores DTRorDSR|ASCII|RAW.
            ControlBits = portSettings.controlBits;
            // The property names and field names differ in places; for example,
            // ReadTimeoutMultiplier maps to readTotalTimeoutMultiplier. ApplyChanges uses the same
            // pairs in reverse.
            InboundQueueSize = portSettings.inQueueSize;
            OutboundQueueSize = portSettings.outQueueSize;
            ReadIntervalTimeout = portSettings.readIntervalTimeout;
            ReadTimeoutMultiplier = portSettings.readTotalTimeoutMultiplier;
            ReadTimeoutConstant = portSettings.readTotalTimeoutConstant;
            WriteTimeoutMultiplier = portSettings.writeTotalTimeoutMultiplier;
            WriteTimeoutConstant = portSettings.writeTotalTimeoutConstant;
        }

        /// <summary>
        /// Only forwards to the base; this class releases no editor state of its own here.
        /// </summary>
        protected override void DoUnBindings()
        {
            base.DoUnBindings();
        }

        #endregion

        #region Auxiliary

        #region Value validation

        /// <summary>
        /// Rejects a null value or one that is not a CP_BAUDRATE, such as a leftover designer
        /// integer item. Otherwise it defers to ValidateBaudRate. Success means the message stayed
        /// empty, so any check only needs to set a message to fail.
        /// </summary>
        private bool ValidateBaudRateEditorValue(Object value, out String message)
        {
            // Initialized before the branch so that a path which sets no message counts as
            // success.
            message = string.Empty;

            // The is test already fails for null, so the null check adds no extra case. Example: a
            // boxed int 9 fails here even if 9 is a defined CP_BAUDRATE number, because its boxed
            // type is int, not the enum.
            if ((value != null) && (value is CP_BAUDRATE))
            {
                // The bool that ValidateBaudRate returns is ignored; only its out message decides
                // the result.
                ValidateBaudRate((CP_BAUDRATE)value, out message);
            }
            else
            {
                // This is the message errorProvider shows for a null or non-enum Value.
                message = "Invalid baud rate.";
            }

            // Example: a leftover designer integer item gives "Invalid baud rate." and false; any
            // CP_BAUDRATE member gives true.
            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Same two-step pattern as the baud rate: a CP_DATABITS type test, then ValidateDataBits,
        /// whose out message decides the result.
        /// </summary>
        private bool ValidateDataBitsEditorValue(Object value, out String message)
        {
            message = string.Empty;

            // Any Value that is not a boxed CP_DATABITS, null included, takes the else branch.
            if ((value != null) && (value is CP_DATABITS))
            {
                ValidateDataBits((CP_DATABITS)value, out message);
            }
            else
            {
                message = "Invalid data bits.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Same two-step pattern for parity: a CP_PARITY type test, then ValidateParity.
        /// </summary>
        private bool ValidateParityEditorValue(Object value, out String message)
        {
            message = string.Empty;

            // A null or non-CP_PARITY Value falls through to the fixed message below.
            if ((value != null) && (value is CP_PARITY))
            {
                ValidateParity((CP_PARITY)value, out message);
            }
            else
            {
                message = "Invalid party.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Same two-step pattern for stop bits: a CP_STOPBITS type test, then ValidateStopBits.
        /// </summary>
        private bool ValidateStopBitsEditorValue(Object value, out String message)
        {
            message = string.Empty;

            // A null or non-CP_STOPBITS Value falls through to the fixed message below.
            if ((value != null) && (value is CP_STOPBITS))
            {
                ValidateStopBits((CP_STOPBITS)value, out message);
            }
            else
            {
                message = "Invalid stop bits.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Builds the same flag set that the ControlBits getter returns, including the ASCII and
        /// RAW bits, so the value that is validated equals the value ApplyChanges stores.
        /// </summary>
        private bool ValidateControlBitsEditorValue(Boolean DTRorDSR, Boolean TRSorCTS, Boolean XONorXOFF, out String message)
        {
            // Empty means valid, as in the other editor-value checks.
            message = string.Empty;

            // Starting from NONE means only the checked boxes and the two fixed bits end up set.
            CP_CTRLBITS controlBits = CP_CTRLBITS.CP_CTRLBITS_NONE;

            // Example: with only DTRorDSR checked, the finished set is DTRorDSR|ASCII|RAW.
            if (DTRorDSR)
            {
                controlBits |= CP_CTRLBITS.CP_CTRLBITS_DTRorDSR;
            }

            if (TRSorCTS)
            {
                controlBits |= CP_CTRLBITS.CP_CTRLBITS_TRSorCTS;
            }

            if (XONorXOFF)
            {
                controlBits |= CP_CTRLBITS.CP_CTRLBITS_XONorXOFF;
            }

            //For normal COM port operation following bits should be always set.
            controlBits |= CP_CTRLBITS.CP_CTRLBITS_ASCII;
            // These two lines must stay in step with the ControlBits getter; if either changes
            // alone, the validated set and the stored set differ.
            controlBits |= CP_CTRLBITS.CP_CTRLBITS_RAW;


            // The return value is ignored, and the message decides the result.
            ValidateControlBits(controlBits, out message);

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// The value must box an Int32 exactly; a value of any other numeric type fails this check
        /// even if its number is in range.
        /// </summary>
        private bool ValidateInQueueSizeEditorValue(Object value, out String message)
        {
            // Initialized before the branch so that a value passing both checks leaves it empty.
            message = string.Empty;

            // Example: a boxed long or decimal 4096 takes the else branch and shows "Invalid
            // inbound queue size.", not the range message.
            if ((value != null) && (value is Int32))
            {
                // The unboxing cast comes after the is test, so it only runs on a boxed Int32.
                ValidateInQueueSize((int)value, out message);
            }
            else
            {
                message = "Invalid inbound queue size.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Same pattern as the inbound queue: an Int32 type test, then the non-negative rule in
        /// ValidateOutQueueSize.
        /// </summary>
        private bool ValidateOutQueueSizeEditorValue(Object value, out String message)
        {
            message = string.Empty;

            // Any non-Int32 Value, null included, gets the type message, not the range message.
            if ((value != null) && (value is Int32))
            {
                ValidateOutQueueSize((int)value, out message);
            }
            else
            {
                message = "Invalid outbound queue size.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Int32 type test, then ValidateReadIntervalTimeout; a failure in either step sets the
        /// message.
        /// </summary>
        private bool ValidateReadIntervalTimeoutEditorValue(Object value, out String message)
        {
            message = string.Empty;

            if ((value != null) && (value is Int32))
            {
                ValidateReadIntervalTimeout((int)value, out message);
            }
            else
            {
                message = "Invalid read interval timeout.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Int32 type test, then the non-negative rule for the read multiplier.
        /// </summary>
        private bool ValidateReadTimeoutMultiplierEditorValue(Object value, out String message)
        {
            message = string.Empty;

            if ((value != null) && (value is Int32))
            {
                ValidateReadTimeoutMultiplier((int)value, out message);
            }
            else
            {
                message = "Invalid read total timeout multiplier.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Int32 type test, then the non-negative rule for the read constant.
        /// </summary>
        private bool ValidateReadTimeoutConstantEditorValue(Object value, out String message)
        {
            message = string.Empty;

            if ((value != null) && (value is Int32))
            {
                ValidateReadTimeoutConstant((int)value, out message);
            }
            else
            {
                message = "Invalid read total timeout constant.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Int32 type test, then the non-negative rule for the write multiplier.
        /// </summary>
        private bool ValidateWriteTimeoutMultiplierEditorValue(Object value, out String message)
        {
            message = string.Empty;

            if ((value != null) && (value is Int32))
            {
                ValidateWriteTimeoutMultiplier((int)value, out message);
            }
            else
            {
                message = "Invalid write total timeout multiplier";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Int32 type test, then the non-negative rule for the write constant.
        /// </summary>
        private bool ValidateWriteTimeoutConstantEditorValue(Object value, out String message)
        {
            message = string.Empty;

            if ((value != null) && (value is Int32))
            {
                ValidateWriteTimeoutConstant((int)value, out message);
            }
            else
            {
                message = "Invalid write total timeout constant.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Always succeeds. The enum type check in ValidateBaudRateEditorValue is the only rule
        /// enforced for baud rate.
        /// </summary>
        private bool ValidateBaudRate(CP_BAUDRATE value, out String message)
        {
            // The message is never set, so this method returns true for every CP_BAUDRATE value.
            message = string.Empty;

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// No rule is applied, so any CP_DATABITS member passes; only the caller's type test
        /// constrains data bits.
        /// </summary>
        private bool ValidateDataBits(CP_DATABITS value, out String message)
        {
            message = string.Empty;

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// No rule is applied, so any CP_PARITY member passes.
        /// </summary>
        private bool ValidateParity(CP_PARITY value, out String message)
        {
            message = string.Empty;

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// No rule is applied, so any CP_STOPBITS member passes.
        /// </summary>
        private bool ValidateStopBits(CP_STOPBITS value, out String message)
        {
            message = string.Empty;

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Always succeeds, so any combination of the three flow-control boxes is accepted.
        /// </summary>
        private bool ValidateControlBits(CP_CTRLBITS value, out String message)
        {
            // The flag set built by the caller is never inspected, and the message stays empty.
            message = string.Empty;

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Zero passes; only negative sizes fail, even though the message says "greater than 0".
        /// The editor's MinValue of 0 already blocks negatives from the spin buttons.
        /// </summary>
        private bool ValidateInQueueSize(int value, out String message)
        {
            // Initialized to empty so that a non-negative value returns true.
            message = string.Empty;

            // Example: 0 and 4096 pass; -1 sets the message and returns false.
            if (value < 0)
            {
                message = "Inbound Queue Size must be greater than 0.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Same boundary as the inbound queue: 0 and above pass, and there is no upper limit here.
        /// </summary>
        private bool ValidateOutQueueSize(int value, out String message)
        {
            message = string.Empty;

            // Only a negative value reaches this branch.
            if (value < 0)
            {
                message = "Outbound Queue Size must be greater than 0.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Same rule as the queue sizes: zero is accepted and negatives are rejected.
        /// </summary>
        private bool ValidateReadIntervalTimeout(int value, out String message)
        {
            // Empty by default; only the negative branch below sets a message.
            message = string.Empty;

            if (value < 0)
            {
                message = "Read Interval Timeout must be greater than 0.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Any non-negative multiplier passes; no upper bound is checked here.
        /// </summary>
        private bool ValidateReadTimeoutMultiplier(int value, out String message)
        {
            message = string.Empty;

            if (value < 0)
            {
                message = "Read Total Timeout Multiplier must be greater than 0.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Example: 0 passes, and -5 returns false with the read-constant message.
        /// </summary>
        private bool ValidateReadTimeoutConstant(int value, out String message)
        {
            message = string.Empty;

            if (value < 0)
            {
                message = "Read Total Timeout Constant must be greater than 0.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Same non-negative rule, for the write multiplier.
        /// </summary>
        private bool ValidateWriteTimeoutMultiplier(int value, out String message)
        {
            message = string.Empty;

            if (value < 0)
            {
                message = "Write Total Timeout Multiplier must be greater than 0.";
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Same non-negative rule, for the write constant; ResetComponent's default of 5000 passes.
        /// </summary>
        private bool ValidateWriteTimeoutConstant(int value, out String message)
        {
            message = string.Empty;

            if (value < 0)
            {
                // The 'С' in "Сonstant" is a Cyrillic character, not a Latin C, so searching for
                // this message with a Latin "Constant" will miss it.
                message = "Write Total Timeout Сonstant must be greater than 0.";
            }

            return string.IsNullOrEmpty(message);
        }

        #endregion

        /// <summary>
        /// Copies editor values straight into the shared portSettings object without validating
        /// again; the base dialog is relied on to call this only on confirm. The ControlBits getter
        /// always adds the ASCII and RAW bits.
        /// </summary>
        protected override void ApplyChanges()
        {
            // Each getter casts or rebuilds from its editor. If a cast throws partway through, the
            // fields already assigned keep their new values.
            portSettings.baudrate = BaudRate;
            portSettings.dataBits = DataBits;
            portSettings.parity = Parity;
            portSettings.stopBits = StopBits;
            // Example: with only XONorXOFF checked, the stored value is XONorXOFF|ASCII|RAW.
            portSettings.controlBits = ControlBits;
            // The six integer fields use the same name pairs as DoBindings, in the opposite
            // direction.
            portSettings.inQueueSize = InboundQueueSize;
            portSettings.outQueueSize = OutboundQueueSize;
            portSettings.readIntervalTimeout = ReadIntervalTimeout;
            portSettings.readTotalTimeoutMultiplier = ReadTimeoutMultiplier;
            portSettings.readTotalTimeoutConstant = ReadTimeoutConstant;
            portSettings.writeTotalTimeoutMultiplier = WriteTimeoutMultiplier;
            portSettings.writeTotalTimeoutConstant = WriteTimeoutConstant;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Supplies the base dialog with the help key; the value is the HELP_INDEX constant.
        /// </summary>
        protected override string HelpKeyWord
        {
            get { return HELP_INDEX; }
        }

        /// <summary>
        /// The casts throw an InvalidCastException if Value is null or is not a CP_BAUDRATE.
        /// Nullable is false and the items are enum-typed, which keeps this from happening in
        /// normal use.
        /// </summary>
        protected CP_BAUDRATE BaudRate
        {
            get { return (CP_BAUDRATE)uceBaudRate.Value; }
            // Boxes the enum member into Value, matching the enum-typed items that
            // InitializeBaudRateComboEditor adds.
            set { uceBaudRate.Value = value; }
        }

        protected CP_DATABITS DataBits
        {
            // Same cast rule as BaudRate: Value must be a boxed CP_DATABITS.
            get { return (CP_DATABITS)uceDataBits.Value; }
            set { uceDataBits.Value = value; }
        }

        protected CP_PARITY Parity
        {
            // Same cast rule: Value must be a boxed CP_PARITY.
            get { return (CP_PARITY)uceParity.Value; }
            set { uceParity.Value = value; }
        }

        protected CP_STOPBITS StopBits
        {
            // Same cast rule: Value must be a boxed CP_STOPBITS.
            get { return (CP_STOPBITS)uceStopBits.Value; }
            set { uceStopBits.Value = value; }
        }

        /// <summary>
        /// The getter always ORs in the ASCII and RAW bits, so a round trip through the dialog sets
        /// them even if the loaded configuration lacked them. The setter reads only the three
        /// flow-control flags and ignores all other bits.
        /// </summary>
        protected CP_CTRLBITS ControlBits
        {
            get
            {
                // Built the same way as in ValidateControlBitsEditorValue, but reads the
                // checkboxes directly.
                CP_CTRLBITS result = CP_CTRLBITS.CP_CTRLBITS_NONE;
                if (uceControlBitsDTRorDSR.Checked)
                {
                    result |= CP_CTRLBITS.CP_CTRLBITS_DTRorDSR;
                }
                if (uceControlBitsTRSorCTS.Checked)
                {
                    result |= CP_CTRLBITS.CP_CTRLBITS_TRSorCTS;
                }
                if (uceControlBitsXONorXOFF.Checked)
                {
                    result |= CP_CTRLBITS.CP_CTRLBITS_XONorXOFF;
                }

                // These are added whatever the boxes hold, so every value this getter returns
                // contains both bits.
                result |= CP_CTRLBITS.CP_CTRLBITS_ASCII;
                result |= CP_CTRLBITS.CP_CTRLBITS_RAW;

                return result;
            }
            set 
            {
                //make sure DTRorDSR is handled properly
                CP_CTRLBITS controlBits = value;
                // A box is checked only if every bit of its flag is present in value, because the
                // masked result must equal the whole flag.
                if ((controlBits & CP_CTRLBITS.CP_CTRLBITS_DTRorDSR) == CP_CTRLBITS.CP_CTRLBITS_DTRorDSR)
                {
                    uceControlBitsDTRorDSR.Checked = true;
                }
                else
                {
                    // Both branches assign, so a box checked by an earlier load is cleared when
                    // its flag is absent.
                    uceControlBitsDTRorDSR.Checked = false;
                }

                //make sure TRSorCTS is handled properly
                if ((controlBits & CP_CTRLBITS.CP_CTRLBITS_TRSorCTS) == CP_CTRLBITS.CP_CTRLBITS_TRSorCTS)
                {
                    // Checked only when the whole TRSorCTS flag is present in value.
                    uceControlBitsTRSorCTS.Checked = true;
                }
                else
                {
                    uceControlBitsTRSorCTS.Checked = false;
                }

                //make sure XONorXOFF is handled properly
                if ((controlBits & CP_CTRLBITS.CP_CTRLBITS_XONorXOFF) == CP_CTRLBITS.CP_CTRLBITS_XONorXOFF)
                {
                    // Checked only when the whole XONorXOFF flag is present in value.
                    uceControlBitsXONorXOFF.Checked = true;
                }
                else
                {
                    uceControlBitsXONorXOFF.Checked = false;
                }
            }
        }

        /// <summary>
        /// The unboxing cast requires Value to hold an Int32; a value of any other numeric type
        /// throws an InvalidCastException here.
        /// </summary>
        protected Int32 InboundQueueSize
        {
            get { return (int)uneInQueueSize.Value; }
            // The setter boxes an int, so after DoBindings Value holds an Int32 and passes the
            // type test in validation.
            set { uneInQueueSize.Value = value; }
        }

        protected Int32 OutboundQueueSize
        {
            // Same unboxing rule as InboundQueueSize, for the outbound queue editor.
            get { return (int)uneOutQueueSize.Value; }
            set { uneOutQueueSize.Value = value; }
        }

        protected Int32 ReadIntervalTimeout
        {
            // Same unboxing rule, for the read interval timeout editor.
            get { return (int)uneReadIntervalTimeout.Value; }
            set { uneReadIntervalTimeout.Value = value; }
        }

        protected Int32 ReadTimeoutMultiplier
        {
            // Same unboxing rule, for the read multiplier editor.
            get { return (int)uneReadTimeoutMultiplier.Value; }
            set { uneReadTimeoutMultiplier.Value = value; }
        }

        protected Int32 ReadTimeoutConstant
        {
            // Same unboxing rule, for the read constant editor.
            get { return (int)uneReadTimeoutConstant.Value; }
            set { uneReadTimeoutConstant.Value = value; }
        }

        protected Int32 WriteTimeoutMultiplier
        {
            // Same unboxing rule, for the write multiplier editor.
            get { return (int)uneWriteTimeoutMultiplier.Value; }
            set { uneWriteTimeoutMultiplier.Value = value; }
        }

        protected Int32 WriteTimeoutConstant
        {
            // Same unboxing rule, for the write constant editor.
            get { return (int)uneWriteTimeoutConstant.Value; }
            set { uneWriteTimeoutConstant.Value = value; }
        }

        #endregion

        #region Event handling

        #region Baud rate

        /// <summary>
        /// Validating on every change shows the error icon immediately, without waiting for the
        /// editor to lose focus.
        /// </summary>
        private void uceBaudRate_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uceBaudRate);
        }

        private void uceBaudRate_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // The assignment inside the condition is intentional. It sets e.Cancel to the failure
            // result, which keeps focus in the editor while the value is invalid.
            if (e.Cancel = !ValidateBaudRateEditorValue(uceBaudRate.Value, out message))
            {
                errorProvider.SetError(uceBaudRate, message);
            }
        }

        private void uceBaudRate_Validated(object sender, EventArgs e)
        {
            String message;
            // Validated only clears the error. The check is repeated so that an error is not
            // cleared when validation failed and the base class still raised this event.
            if (ValidateBaudRateEditorValue(uceBaudRate.Value, out message))
            {
                errorProvider.SetError(uceBaudRate, string.Empty);
            }
        }

        #endregion

        #region Data bits

        /// <summary>
        /// The data-bits handlers follow the baud-rate pattern: validate on change, set Cancel and
        /// the error on failure, and clear the error on success.
        /// </summary>
        private void uceDataBits_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uceDataBits);
        }

        private void uceDataBits_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // e.Cancel takes the failure result, and the message is set only when it is true.
            if (e.Cancel = !ValidateDataBitsEditorValue(uceDataBits.Value, out message))
            {
                errorProvider.SetError(uceDataBits, message);
            }
        }

        private void uceDataBits_Validated(object sender, EventArgs e)
        {
            String message;
            if (ValidateDataBitsEditorValue(uceDataBits.Value, out message))
            {
                errorProvider.SetError(uceDataBits, string.Empty);
            }
        }

        #endregion

        #region Parity

        /// <summary>
        /// Parity uses the same three-handler pattern as the baud rate.
        /// </summary>
        private void uceParity_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uceParity);
        }

        private void uceParity_Validating(object sender, CancelEventArgs e)
        {
            String message;
            if (e.Cancel = !ValidateParityEditorValue(uceParity.Value, out message))
            {
                errorProvider.SetError(uceParity, message);
            }
        }

        private void uceParity_Validated(object sender, EventArgs e)
        {
            String message;
            if (ValidateParityEditorValue(uceParity.Value, out message))
            {
                errorProvider.SetError(uceParity, string.Empty);
            }
        }

        #endregion

        #region Stop bits

        /// <summary>
        /// Stop bits use the same three-handler pattern as the baud rate.
        /// </summary>
        private void uceStopBits_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uceStopBits);
        }

        private void uceStopBits_Validating(object sender, CancelEventArgs e)
        {
            String message;
            if (e.Cancel = !ValidateStopBitsEditorValue(uceStopBits.Value, out message))
            {
                errorProvider.SetError(uceStopBits, message);
            }
        }

        private void uceStopBits_Validated(object sender, EventArgs e)
        {
            String message;
            if (ValidateStopBitsEditorValue(uceStopBits.Value, out message))
            {
                errorProvider.SetError(uceStopBits, string.Empty);
            }
        }

        #endregion

        #region Control bits

        #region DTRorDSR

        /// <summary>
        /// A change to one box triggers validation only of that box, even though the check covers
        /// all three.
        /// </summary>
        private void uceControlBitsDTRorDSR_CheckedChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uceControlBitsDTRorDSR);
        }

        /// <summary>
        /// All three checkboxes are validated as one flag set, so each box's handler passes the
        /// state of all three, but only the box being validated gets the error icon.
        /// </summary>
        private void uceControlBitsDTRorDSR_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // ValidateControlBits never sets a message, so this condition is false with the shown
            // code and e.Cancel is set to false.
            if (e.Cancel = !ValidateControlBitsEditorValue(uceControlBitsDTRorDSR.Checked, uceControlBitsTRSorCTS.Checked, uceControlBitsXONorXOFF.Checked, out message))
            {
                errorProvider.SetError(uceControlBitsDTRorDSR, message);
            }
        }

        private void uceControlBitsDTRorDSR_Validated(object sender, EventArgs e)
        {
            String message;
            // Always true with the shown validators, so the DTRorDSR error is cleared whenever
            // this event runs.
            if (ValidateControlBitsEditorValue(uceControlBitsDTRorDSR.Checked, uceControlBitsTRSorCTS.Checked, uceControlBitsXONorXOFF.Checked, out message))
            {
                errorProvider.SetError(uceControlBitsDTRorDSR, string.Empty);
            }
        }

        #endregion

        #region uceControlBitsTRSorCTS

        /// <summary>
        /// Same pattern as the DTRorDSR box, applied to the TRSorCTS box.
        /// </summary>
        private void uceControlBitsTRSorCTS_CheckedChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uceControlBitsTRSorCTS);
        }

        private void uceControlBitsTRSorCTS_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // All three boxes are passed, but any error is shown on TRSorCTS only.
            if (e.Cancel = !ValidateControlBitsEditorValue(uceControlBitsDTRorDSR.Checked, uceControlBitsTRSorCTS.Checked, uceControlBitsXONorXOFF.Checked, out message))
            {
                errorProvider.SetError(uceControlBitsTRSorCTS, message);
            }
        }

        private void uceControlBitsTRSorCTS_Validated(object sender, EventArgs e)
        {
            String message;
            if (ValidateControlBitsEditorValue(uceControlBitsDTRorDSR.Checked, uceControlBitsTRSorCTS.Checked, uceControlBitsXONorXOFF.Checked, out message))
            {
                errorProvider.SetError(uceControlBitsTRSorCTS, string.Empty);
            }
        }

        #endregion

        #region uceControlBitsXONorXOFF

        /// <summary>
        /// Same pattern as the DTRorDSR box, applied to the XONorXOFF box.
        /// </summary>
        private void uceControlBitsXONorXOFF_CheckedChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uceControlBitsXONorXOFF);
        }

        private void uceControlBitsXONorXOFF_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // All three boxes are passed, but any error is shown on XONorXOFF only.
            if (e.Cancel = !ValidateControlBitsEditorValue(uceControlBitsDTRorDSR.Checked, uceControlBitsTRSorCTS.Checked, uceControlBitsXONorXOFF.Checked, out message))
            {
                errorProvider.SetError(uceControlBitsXONorXOFF, message);
            }
        }

        private void uceControlBitsXONorXOFF_Validated(object sender, EventArgs e)
        {
            String message;
            if (ValidateControlBitsEditorValue(uceControlBitsDTRorDSR.Checked, uceControlBitsTRSorCTS.Checked, uceControlBitsXONorXOFF.Checked, out message))
            {
                errorProvider.SetError(uceControlBitsXONorXOFF, string.Empty);
            }
        }

        #endregion

        #endregion

        #region Inbound queue size

        /// <summary>
        /// The integer editors reuse the combo pattern, with Int32 type tests in place of enum type
        /// tests.
        /// </summary>
        private void uneInQueueSize_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uneInQueueSize);
        }

        private void uneInQueueSize_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // Example: a Value of 4096 sets Cancel to false; a Value that is not a boxed Int32
            // sets Cancel to true and shows "Invalid inbound queue size.".
            if (e.Cancel = !ValidateInQueueSizeEditorValue(uneInQueueSize.Value, out message))
            {
                errorProvider.SetError(uneInQueueSize, message);
            }
        }

        private void uneInQueueSize_Validated(object sender, EventArgs e)
        {
            String message;
            // The error is cleared only when the same check passes again.
            if (ValidateInQueueSizeEditorValue(uneInQueueSize.Value, out message))
            {
                errorProvider.SetError(uneInQueueSize, string.Empty);
            }
        }
        #endregion

        #region Ouqueue size

        private void uneOutQueueSize_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uneOutQueueSize);
        }

        private void uneOutQueueSize_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // A negative size sets Cancel to true and shows the outbound range message.
            if (e.Cancel = !ValidateOutQueueSizeEditorValue(uneOutQueueSize.Value, out message))
            {
                errorProvider.SetError(uneOutQueueSize, message);
            }
        }

        private void uneOutQueueSize_Validated(object sender, EventArgs e)
        {
            String message;
            if (ValidateOutQueueSizeEditorValue(uneOutQueueSize.Value, out message))
            {
                errorProvider.SetError(uneOutQueueSize, string.Empty);
            }
        }
        #endregion

        #region Read interval timeout

        private void uneReadIntervalTimeout_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uneReadIntervalTimeout);
        }

        private void uneReadIntervalTimeout_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // A negative interval sets Cancel to true and shows the read-interval message.
            if (e.Cancel = !ValidateReadIntervalTimeoutEditorValue(uneReadIntervalTimeout.Value, out message))
            {
                errorProvider.SetError(uneReadIntervalTimeout, message);
            }
        }

        private void uneReadIntervalTimeout_Validated(object sender, EventArgs e)
        {
            String message;
            if (ValidateReadIntervalTimeoutEditorValue(uneReadIntervalTimeout.Value, out message))
            {
                errorProvider.SetError(uneReadIntervalTimeout, string.Empty);
            }
        }
        #endregion

        #region Read timeout multiplier
        private void uneReadTimeoutMultiplier_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uneReadTimeoutMultiplier);
        }

        private void uneReadTimeoutMultiplier_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // A negative multiplier sets Cancel to true and shows the read-multiplier message.
            if (e.Cancel = !ValidateReadTimeoutMultiplierEditorValue(uneReadTimeoutMultiplier.Value, out message))
            {
                errorProvider.SetError(uneReadTimeoutMultiplier, message);
            }
        }

        private void uneReadTimeoutMultiplier_Validated(object sender, EventArgs e)
        {
            String message;
            if (ValidateReadTimeoutMultiplierEditorValue(uneReadTimeoutMultiplier.Value, out message))
            {
                errorProvider.SetError(uneReadTimeoutMultiplier, string.Empty);
            }
        }
        #endregion

        #region Read timeout constant
        private void uneReadTimeoutConstant_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uneReadTimeoutConstant);
        }

        private void uneReadTimeoutConstant_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // A negative constant sets Cancel to true and shows the read-constant message.
            if (e.Cancel = !ValidateReadTimeoutConstantEditorValue(uneReadTimeoutConstant.Value, out message))
            {
                errorProvider.SetError(uneReadTimeoutConstant, message);
            }
        }

        private void uneReadTimeoutConstant_Validated(object sender, EventArgs e)
        {
            String message;
            if (ValidateReadTimeoutConstantEditorValue(uneReadTimeoutConstant.Value, out message))
            {
                errorProvider.SetError(uneReadTimeoutConstant, string.Empty);
            }
        }
        #endregion

        #region Write timeout multiplier
        private void uneWriteTimeoutMultiplier_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uneWriteTimeoutMultiplier);
        }

        private void uneWriteTimeoutMultiplier_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // A negative multiplier sets Cancel to true and shows the write-multiplier message.
            if (e.Cancel = !ValidateWriteTimeoutMultiplierEditorValue(uneWriteTimeoutMultiplier.Value, out message))
            {
                errorProvider.SetError(uneWriteTimeoutMultiplier, message);
            }
        }

        private void uneWriteTimeoutMultiplier_Validated(object sender, EventArgs e)
        {
            String message;
            if (ValidateWriteTimeoutMultiplierEditorValue(uneWriteTimeoutMultiplier.Value, out message))
            {
                errorProvider.SetError(uneWriteTimeoutMultiplier, string.Empty);
            }
        }
        #endregion

        #region Write timeout constant
        private void uneWriteTimeoutConstant_ValueChanged(object sender, EventArgs e)
        {
            PerformControlValidation(uneWriteTimeoutConstant);
        }

        private void uneWriteTimeoutConstant_Validating(object sender, CancelEventArgs e)
        {
            String message;
            // A negative constant sets Cancel to true and shows the write-constant message.
            if (e.Cancel = !ValidateWriteTimeoutConstantEditorValue(uneWriteTimeoutConstant.Value, out message))
            {
                errorProvider.SetError(uneWriteTimeoutConstant, message);
            }
        }

        private void uneWriteTimeoutConstant_Validated(object sender, EventArgs e)
        {
            String message;
            // The error is cleared only when the write constant is a boxed Int32 of 0 or more.
            if (ValidateWriteTimeoutConstantEditorValue(uneWriteTimeoutConstant.Value, out message))
            {
                errorProvider.SetError(uneWriteTimeoutConstant, string.Empty);
            }
        }
        #endregion

        #endregion
    }
}
