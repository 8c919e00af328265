/*
 * Shows a grid of check boxes and converts it to and from LogStreamLevel flag values for three
 * streams (Debug, Internal and Kernel), plus a single Custom box for the kernel extension stream.
 * Each row property's getter starts from None and folds seven check boxes into the value with
 * SetFlag. Each setter ticks the boxes by testing the value with CheckFlag. The "All" box of a row
 * copies its state to the seven boxes of that row through its CheckedChanged handler.
 * IsKernelExtStreamAvailable must be set before the control loads, because only OnLoad reads it.
 */
using System;
using System.Windows.Forms;
using BELNEZO.Log;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace BELNEZO.DeviceManager.Forms.Tools
{
    public partial class FilterPanel : UserControl
    {
        public FilterPanel()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Enabled is decided once here, so changing IsKernelExtStreamAvailable after load
            // leaves the Custom box as it was.
            checkExtKernel.Enabled = IsKernelExtStreamAvailable;

            base.OnLoad(e);
        }

        /// <summary>
        /// Defaults to false, so the Custom box stays disabled unless the owner sets this to true
        /// before OnLoad runs.
        /// </summary>
        public bool IsKernelExtStreamAvailable { get; set; }
        
        /// <summary>
        /// Covers only Failure, Error, Warning, Notice, Information, Debug and Trace. The setter
        /// ignores any other bit in the value, and the getter never returns one.
        /// </summary>
        public LogStreamLevel DebugStreamLevelFlags
        {
            get
            {
                // Starting from None means the result holds only the ticked levels; for example,
                // Error and Warning ticked gives Error | Warning.
                LogStreamLevel flags = LogStreamLevel.None;
                flags = SetFlag(flags, LogStreamLevel.Failure, checkFailureDebug.Checked);
                flags = SetFlag(flags, LogStreamLevel.Error, checkErrorDebug.Checked);
                flags = SetFlag(flags, LogStreamLevel.Warning, checkWarningDebug.Checked);
                flags = SetFlag(flags, LogStreamLevel.Notice, checkNoticeDebug.Checked);
                flags = SetFlag(flags, LogStreamLevel.Information, checkInformationDebug.Checked);
                flags = SetFlag(flags, LogStreamLevel.Debug, checkDebugDebug.Checked);
                flags = SetFlag(flags, LogStreamLevel.Trace, checkTraceDebug.Checked);
                return flags;
            }
            // Only the seven level boxes are written and the row's All box keeps its state, so
            // afterwards it can disagree with the row.
            set
            {
                checkFailureDebug.Checked = CheckFlag(value, LogStreamLevel.Failure);
                checkErrorDebug.Checked = CheckFlag(value, LogStreamLevel.Error);
                checkWarningDebug.Checked = CheckFlag(value, LogStreamLevel.Warning);
                checkNoticeDebug.Checked = CheckFlag(value, LogStreamLevel.Notice);
                checkInformationDebug.Checked = CheckFlag(value, LogStreamLevel.Information);
                checkDebugDebug.Checked = CheckFlag(value, LogStreamLevel.Debug);
                checkTraceDebug.Checked = CheckFlag(value, LogStreamLevel.Trace);
            }
        }

        /// <summary>
        /// Same mapping as DebugStreamLevelFlags, applied to the Internal row of boxes.
        /// </summary>
        public LogStreamLevel InternalStreamLevelFlags
        {
            get
            {
                LogStreamLevel flags = LogStreamLevel.None;
                flags = SetFlag(flags, LogStreamLevel.Failure, checkFailureInternal.Checked);
                flags = SetFlag(flags, LogStreamLevel.Error, checkErrorInternal.Checked);
                flags = SetFlag(flags, LogStreamLevel.Warning, checkWarningInternal.Checked);
                flags = SetFlag(flags, LogStreamLevel.Notice, checkNoticeInternal.Checked);
                flags = SetFlag(flags, LogStreamLevel.Information, checkInformationInternal.Checked);
                flags = SetFlag(flags, LogStreamLevel.Debug, checkDebugInternal.Checked);
                flags = SetFlag(flags, LogStreamLevel.Trace, checkTraceInternal.Checked);
                return flags;
            }
            set
            {
                checkFailureInternal.Checked = CheckFlag(value, LogStreamLevel.Failure);
                checkErrorInternal.Checked = CheckFlag(value, LogStreamLevel.Error);
                checkWarningInternal.Checked = CheckFlag(value, LogStreamLevel.Warning);
                checkNoticeInternal.Checked = CheckFlag(value, LogStreamLevel.Notice);
                checkInformationInternal.Checked = CheckFlag(value, LogStreamLevel.Information);
                checkDebugInternal.Checked = CheckFlag(value, LogStreamLevel.Debug);
                checkTraceInternal.Checked = CheckFlag(value, LogStreamLevel.Trace);
            }
        }

        /// <summary>
        /// Same mapping as DebugStreamLevelFlags, applied to the Kernel row; the stream's Custom
        /// box is read and written through KernelExtStreamLevelFlags instead.
        /// </summary>
        public LogStreamLevel KernelStreamLevelFlags
        {
            get
            {
                LogStreamLevel flags = LogStreamLevel.None;
                flags = SetFlag(flags, LogStreamLevel.Failure, checkFailureKernel.Checked);
                flags = SetFlag(flags, LogStreamLevel.Error, checkErrorKernel.Checked);
                flags = SetFlag(flags, LogStreamLevel.Warning, checkWarningKernel.Checked);
                flags = SetFlag(flags, LogStreamLevel.Notice, checkNoticeKernel.Checked);
                flags = SetFlag(flags, LogStreamLevel.Information, checkInformationKernel.Checked);
                flags = SetFlag(flags, LogStreamLevel.Debug, checkDebugKernel.Checked);
                flags = SetFlag(flags, LogStreamLevel.Trace, checkTraceKernel.Checked);
                return flags;
            }
            set
            {
                checkFailureKernel.Checked = CheckFlag(value, LogStreamLevel.Failure);
                checkErrorKernel.Checked = CheckFlag(value, LogStreamLevel.Error);
                checkWarningKernel.Checked = CheckFlag(value, LogStreamLevel.Warning);
                checkNoticeKernel.Checked = CheckFlag(value, LogStreamLevel.Notice);
                checkInformationKernel.Checked = CheckFlag(value, LogStreamLevel.Information);
                checkDebugKernel.Checked = CheckFlag(value, LogStreamLevel.Debug);
                checkTraceKernel.Checked = CheckFlag(value, LogStreamLevel.Trace);
            }
        }

        public LogStreamLevel KernelExtStreamLevelFlags
        {
            get
            {
                // Yields only Custom or None, whatever the other kernel boxes hold.
                return (checkExtKernel.Checked ? LogStreamLevel.Custom : LogStreamLevel.None);
            }
            set
            {
                // Only the Custom bit of value is tested; for example, Error | Custom ticks the
                // box and Error alone clears it.
                checkExtKernel.Checked = CheckFlag(value, LogStreamLevel.Custom);
            }
        }

        /// <summary>
        /// True when flags shares any bit with flag; for example, flags Error | Warning and flag
        /// Error give a nonzero AND and so true. A flag of None always gives false.
        /// </summary>
        public bool CheckFlag(LogStreamLevel flags, LogStreamLevel flag)
        {
            return ((flags & flag) != 0);
        }

        /// <summary>
        /// Sets the bit with OR when set is true and clears it with AND NOT otherwise, leaving
        /// other bits unchanged. For example, flags Failure | Error, flag Error and set false give
        /// Failure.
        /// </summary>
        public LogStreamLevel SetFlag(LogStreamLevel flags, LogStreamLevel flag, bool set)
        {
            return set ? flags | flag : flags & ~flag;
        }

        /// <summary>
        /// Copies the All box state to all seven Debug level boxes, so unticking All clears the
        /// whole row. Ticking or unticking a single level box does not update the All box.
        /// </summary>
        private void checkAllDebug_CheckedChanged(object sender, EventArgs e)
        {
            checkDebugDebug.Checked = checkAllDebug.Checked;
            checkErrorDebug.Checked = checkAllDebug.Checked;
            checkFailureDebug.Checked = checkAllDebug.Checked;
            checkInformationDebug.Checked = checkAllDebug.Checked;
            checkNoticeDebug.Checked = checkAllDebug.Checked;
            checkTraceDebug.Checked = checkAllDebug.Checked;
            checkWarningDebug.Checked = checkAllDebug.Checked;
        }

        /// <summary>
        /// Same as checkAllDebug_CheckedChanged, applied to the seven Internal level boxes.
        /// </summary>
        private void checkAllInternal_CheckedChanged(object sender, EventArgs e)
        {
            checkFailureInternal.Checked = checkAllInternal.Checked;
            checkDebugInternal.Checked = checkAllInternal.Checked;
            checkWarningInternal.Checked = checkAllInternal.Checked;
            checkErrorInternal.Checked = checkAllInternal.Checked;
            checkTraceInternal.Checked = checkAllInternal.Checked;
            checkInformationInternal.Checked = checkAllInternal.Checked;
            checkNoticeInternal.Checked = checkAllInternal.Checked;
        }

        /// <summary>
        /// Same for the Kernel row; the Custom box is not part of it and keeps its state.
        /// </summary>
        private void checkAllKernel_CheckedChanged(object sender, EventArgs e)
        {
            checkFailureKernel.Checked = checkAllKernel.Checked;
            checkDebugKernel.Checked = checkAllKernel.Checked;
            checkWarningKernel.Checked = checkAllKernel.Checked;
            checkErrorKernel.Checked = checkAllKernel.Checked;
            checkTraceKernel.Checked = checkAllKernel.Checked;
            checkInformationKernel.Checked = checkAllKernel.Checked;
            checkNoticeKernel.Checked = checkAllKernel.Checked;
        }
    }
}
