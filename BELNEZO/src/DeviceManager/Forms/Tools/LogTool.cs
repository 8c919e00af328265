/*
 * Collects log output from a connected phone, shows it in a virtual list view with a property grid
 * for the selected entry, and can copy it to a text file. Text log messages arrive through the
 * per-connection log message object, and KDWP packets arrive through AddJDWPPacketToLog; both are
 * moved to the UI thread, filtered, appended to logEvents and counted in bufferdItemsCount. Flush
 * resizes the list, scrolls and appends the unflushed tail to the open log file; it runs after
 * MaxBufferdItemsCount events, on request, or on the one second timer. Connection events create
 * the message objects and send the stored level masks and filters to the phone. Toolbar buttons
 * are set from code with toolbar events switched off, so they follow the pause, scroll and logging
 * state without re-entering the click handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using BELNEZO.Forms;
using BELNEZO.Forms.Pads;
using BELNEZO.Forms.Dialogs;
using BELNEZO.Log;
using static BELNEZO.Log.QXDMDatabase;
using BELNEZO.Communication;
using BELNEZO.Configaration;
using BELNEZO.Communication.Messages;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.DeviceManager.KDWP;
using BELNEZO.DeviceManager.KDWP.Processor;
using BELNEZO.DeviceManager.Core.Log;

namespace BELNEZO.DeviceManager.Forms.Tools
{
    /// <summary>
    /// Tool window that owns the event list, the display batching, the optional log file writer and
    /// the per-connection log messages. All list and view changes happen on the UI thread; the
    /// AddLogEvent path and the packet path hand off to it with BeginInvoke.
    /// </summary>
    public class LogTool : BaseTool
    {
        /// <summary>
        /// Designer container that owns the toolbar manager, the image list and the timer; Dispose
        /// releases it along with them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UltraToolbarsManager toolbarsManager;
        private System.Windows.Forms.Panel BaseTool_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseTool_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseTool_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseTool_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseTool_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.SaveFileDialog saveViewFileDialog;
        private ImageList logImageList;
        /// <summary>
        /// Every stream mask starts at zero, so with these defaults AddLogEvent drops all Debug,
        /// Kernel, KernelExt and Internal events until a mask is set or loaded from settings.
        /// </summary>
        private const uint DefaultDebugStreamLevelFlags = 0x00;
        private const uint DefaultInternalStreamLevelFlags = 0x00;
        private const bool DefaultIsPaused = false;
        private const bool DefaultIsScrollEnabled = true;
        private const uint DefaultKernelExtStreamLevelFlags = 0x00;
        private const uint DefaultKernelStreamLevelFlags = 0x00;
        /// <summary>
        /// Batch size: reaching seven unflushed events forces a Flush without waiting for the
        /// timer.
        /// </summary>
        private const int MaxBufferdItemsCount = 7;
        private const string RegexGroupFile = "File";
        private const string RegexGroupLine = "Line";
        private const string RegexGroupMessage = "Message";
        private const string RegexPattern = @"(?<Message>.*),\s+(?<File>.+\..+)\s+\((?<Line>\d+)\)";
        /// <summary>
        /// Setting names under which SaveToolSettingsInternal stores the three filter button
        /// states.
        /// </summary>
        private const string ElementFilterEDA = "filterEDA";
        private const string ElementFilterJava = "filterJAVA";
        private const string ElementFilterKDWP = "filterKDWP";
        /// <summary>
        /// Tool keys shared by InitializeComponent, the constructor lookups and the ToolClick and
        /// dropdown switches. A key changed in one place must be changed in all of them, or the
        /// lookup cast or the dispatch finds nothing.
        /// </summary>
        private const string ToolLogClear = "TOOL_LOG_CLEAR";
        private const string ToolLogContextMenu = "TOOL_LOG_CONTEXT_MENU";
        private const string ToolLogFilterKDWP = "TOOL_LOG_FILTER_KDWP";
        private const string ToolLogFilterJava = "TOOL_LOG_FILTER_JAVA";
        private const string ToolLogFilterEDA = "TOOL_LOG_FILTER_EDA";
        private const string ToolLogPauseResume = "TOOL_LOG_PAUSE_RESUME";
        private const string ToolLogSaveAs = "TOOL_LOG_SAVE_AS";
        private const string ToolLogScrollEnabled = "TOOL_LOG_SCROLL_ENABLED";
        private const string ToolLogLoggingStartStop = "TOOL_LOG_LOGGING_START_STOP";
        private const string ToolLogCopy = "TOOL_LOG_COPY";
        private const string ToolLogSave = "TOOL_LOG_SAVE";
        private const string ToolLogFilterSetup = "TOOL_LOG_FILTER_SETUP";
        private const string ToolLogQXDMFilterSetup = "TOOL_LOG_QXDM_FILTER_SETUP";

        /// <summary>
        /// References to the root tools, fetched by key in the constructor; changing their
        /// SharedProps changes every place the tool appears.
        /// </summary>
        private readonly ButtonTool buttonClear;
        private readonly ButtonTool buttonCopy;
        private readonly StateButtonTool buttonFilterEDA;
        private readonly StateButtonTool buttonFilterJava;
        private readonly StateButtonTool buttonFilterKDWP;
        private readonly ButtonTool buttonLogQXDMFilterSetup;
        private readonly StateButtonTool buttonIsScrollEnabled;
        private readonly StateButtonTool buttonLoggingStartStop;
        private readonly StateButtonTool buttonPauseResume;
        private readonly PopupControlContainerTool buttonLogFilterSetup;
        private readonly PopupMenuTool popupMenuSave;
        /// <summary>
        /// Backing store for the virtual list view. Row n of the view is logEvents[n], so
        /// index-based handlers depend on ItemCount matching this list.
        /// </summary>
        private readonly List<LogEvent> logEvents;
        /// <summary>
        /// Number of events added since the last Flush. WriteLogFile reads it as the count of tail
        /// events to append, so it must be reset only after the write.
        /// </summary>
        private int bufferdItemsCount;
        /// <summary>
        /// KDWP commands sent to the phone that are still waiting for a reply, keyed by packet id
        /// and holding the command set and command. Clear empties it.
        /// </summary>
        private readonly Dictionary<int, KeyValuePair<byte, byte>> ids = new Dictionary<int, KeyValuePair<byte, byte>>();
        private uint debugStreamLevelFlags;
        /// <summary>
        /// True once SetupLogFilter has sent the extended filters;
        /// OnKernelExtStreamLevelFlagsChanged checks it so the filters are not sent again each time
        /// the mask changes.
        /// </summary>
        private bool filterSetPerConnection;
        /// <summary>
        /// Message objects built in OnConnectionConnected and set to null in OnConnectionLost. A
        /// null setup message is what TurnLogLevel and SetupLogFilter test to detect that no
        /// connection exists.
        /// </summary>
        private BELNEZO.Communication.Messages.LogMsgGetMessage getLogInfoMessage;
        /// <summary>
        /// Fires every 1000 ms and flushes any pending events, so a slow trickle below the batch
        /// size still appears within about a second.
        /// </summary>
        private Timer showLogTimer;
        private uint internalStreamLevelFlags;
        private bool isPaused;
        private bool isScrollEnabled;
        private uint kernelExtStreamLevelFlags;
        private uint kernelStreamLevelFlags;
        private string logFilePath;
        /// <summary>
        /// Open log file writer; null means nothing is being logged to a file. The logging button
        /// is kept checked exactly while OpenLogFile or CloseLogFile leave this set.
        /// </summary>
        private StreamWriter logFileStreamWriter;
        private BELNEZO.Communication.Messages.LogFilterSetMessage setLogFilterMessage;
        private BELNEZO.Communication.Messages.LogSetupMessage setLogSetupMessage;
        /// <summary>
        /// Source of the log properties (auto-save, file naming, size and view limits) and the QXDM
        /// database. It is assigned at the end of the constructor.
        /// </summary>
        private readonly SettingsTool settingsTool;
        private VirtualListView listView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private FilterPanel filterPanel;
        /// <summary>
        /// One compiled, case-insensitive instance shared by all callers of TryParseLogMessage.
        /// </summary>
        private static readonly Regex CompiledRegex = new Regex(RegexPattern, RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Signature used to re-post AddLogEvent onto the UI thread through BeginInvoke.
        /// </summary>
        private delegate void AddLogEventCallback(LogEvent logEvent, bool flush);

        /// <summary>
        /// Disposes the designer container first, which releases the toolbar manager, image list
        /// and timer, then lets BaseTool release its own resources.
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
        /// Designer layout. Each tool exists as a root definition in toolbarsManager.Tools, which
        /// holds the captions, images and categories, and as instances on MAIN_TOOLBAR, the context
        /// menu and the Save popup that refer to it by the same key. The list view is virtual: it
        /// holds no items and asks for text and images through the Query handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar MAIN_TOOLBAR = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MAIN_TOOLBAR");
            Infragistics.Win.UltraWinToolbars.ButtonTool tlClear = new Infragistics.Win.UltraWinToolbars.ButtonTool(LogTool.ToolLogClear);
            Infragistics.Win.UltraWinToolbars.StateButtonTool tlPauseResume = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogPauseResume, "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tlFilterKDWP = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogFilterKDWP, "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tlFilterJava = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogFilterJava, "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tlFilterEDA = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogFilterEDA, "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool tlScrollEnabled = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogScrollEnabled, "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool tlSavePopupMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(LogTool.ToolLogSave);
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool tlLogFilterSetup = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool(LogTool.ToolLogFilterSetup);
            Infragistics.Win.UltraWinToolbars.ButtonTool tlLogQXDMFilterSetup = new Infragistics.Win.UltraWinToolbars.ButtonTool(LogTool.ToolLogQXDMFilterSetup);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(LogTool.ToolLogClear);
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ContextMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(LogTool.ToolLogContextMenu);
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(LogTool.ToolLogClear);
            Infragistics.Win.UltraWinToolbars.StateButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogFilterKDWP, "");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogFilterJava, "");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogPauseResume, "");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(LogTool.ToolLogSaveAs);
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogScrollEnabled, "");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogLoggingStartStop, "");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool(LogTool.ToolLogCopy);
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(LogTool.ToolLogSave);
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogLoggingStartStop, "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool(LogTool.ToolLogSaveAs);
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool tlFilterSetupQxdm = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool(LogTool.ToolLogFilterSetup);
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool(LogTool.ToolLogFilterEDA, "");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool(LogTool.ToolLogQXDMFilterSetup);
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("PopupControlContainerTool1");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogTool));

            this.toolbarsManager = new UltraToolbarsManager(this.components);
            this.listView = new System.Windows.Forms.VirtualListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.logImageList = new System.Windows.Forms.ImageList(this.components);
            this.BaseTool_Fill_Panel = new System.Windows.Forms.Panel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.filterPanel = new BELNEZO.DeviceManager.Forms.Tools.FilterPanel();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this._BaseTool_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseTool_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseTool_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseTool_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.saveViewFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.showLogTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
            this.BaseTool_Fill_Panel.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbarsManager
            // 
            this.toolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
            this.toolbarsManager.DesignerFlags = 1;
            this.toolbarsManager.DockWithinContainer = this;
            this.toolbarsManager.DockWithinContainerBaseType = typeof(BELNEZO.DeviceManager.Forms.BaseTool);
            this.toolbarsManager.LockToolbars = true;
            this.toolbarsManager.ShowFullMenusDelay = 500;
            this.toolbarsManager.ShowQuickCustomizeButton = false;
            this.toolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            // 
            // MAIN_TOOLBAR
            // 
            MAIN_TOOLBAR.DockedColumn = 0;
            MAIN_TOOLBAR.DockedRow = 0;
            MAIN_TOOLBAR.FloatingLocation = new System.Drawing.Point(470, 171);
            MAIN_TOOLBAR.FloatingSize = new System.Drawing.Size(638, 24);
            tlClear.InstanceProps.IsFirstInGroup = true;
            tlFilterKDWP.InstanceProps.IsFirstInGroup = true;
            tlScrollEnabled.InstanceProps.IsFirstInGroup = true;
            tlLogFilterSetup.InstanceProps.IsFirstInGroup = true;
            MAIN_TOOLBAR.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            tlClear,
            tlPauseResume,
            tlFilterKDWP,
            tlFilterJava,
            tlFilterEDA,
            tlScrollEnabled,
            tlSavePopupMenu,
            tlLogFilterSetup,
            tlLogQXDMFilterSetup});
            MAIN_TOOLBAR.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            MAIN_TOOLBAR.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Always;
            MAIN_TOOLBAR.Text = "MainToolbar";
            this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            MAIN_TOOLBAR});
            this.toolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            this.toolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Always;
            appearance24.Image = global::BELNEZO.DeviceManager.Properties.Resources.LogViewerPad_Clear;
            buttonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance24;
            buttonTool1.SharedPropsInternal.Caption = "Clear";
            buttonTool1.SharedPropsInternal.Category = "Events";
            ContextMenu.SharedPropsInternal.Caption = "ContextMenu";
            ContextMenu.SharedPropsInternal.Category = "Events";
            ContextMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            new Infragistics.Win.UltraWinToolbars.ButtonTool(LogTool.ToolLogCopy),
            buttonTool2});
            appearance26.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_KDWP;
            buttonTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
            buttonTool3.SharedPropsInternal.Caption = "Show KDWP messages";
            buttonTool3.SharedPropsInternal.Category = "Filter";
            appearance27.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_Java;
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance27;
            buttonTool4.SharedPropsInternal.Caption = "Show Java Messages";
            buttonTool4.SharedPropsInternal.Category = "Filter";
            appearance28.Image = ((object)(resources.GetObject("appearance15.Image")));
            buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance28;
            appearance29.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance29.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            buttonTool5.SharedPropsInternal.AppearancesSmall.HotTrackAppearance = appearance29;
            appearance30.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance30.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance30.Image = ((object)(resources.GetObject("appearance17.Image")));
            buttonTool5.SharedPropsInternal.AppearancesSmall.PressedAppearance = appearance30;
            buttonTool5.SharedPropsInternal.Caption = "Pause/Resume";
            buttonTool5.SharedPropsInternal.Category = "Events";
            appearance31.Image = ((object)(resources.GetObject("appearance53.Image")));
            buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance31;
            buttonTool6.SharedPropsInternal.Caption = "Save View As...";
            buttonTool6.SharedPropsInternal.Category = "Save";
            appearance32.Image = ((object)(resources.GetObject("appearance18.Image")));
            buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance32;
            buttonTool7.SharedPropsInternal.Caption = "Scroll On/Off";
            buttonTool7.SharedPropsInternal.Category = "Events";
            appearance33.Image = ((object)(resources.GetObject("appearance57.Image")));
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance33;
            appearance34.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance34.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            buttonTool8.SharedPropsInternal.AppearancesSmall.HotTrackAppearance = appearance34;
            appearance35.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance35.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance35.Image = ((object)(resources.GetObject("appearance59.Image")));
            buttonTool8.SharedPropsInternal.AppearancesSmall.PressedAppearance = appearance35;
            buttonTool8.SharedPropsInternal.Caption = "Start/Stop Logging to File";
            buttonTool8.SharedPropsInternal.Category = "Save";
            buttonTool8.SharedPropsInternal.CustomizerCaption = "Start/Stop Logging to File";
            appearance36.Image = ((object)(resources.GetObject("appearance62.Image")));
            buttonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance36;
            buttonTool9.SharedPropsInternal.Caption = "Copy";
            buttonTool9.SharedPropsInternal.Category = "Events";
            appearance37.Image = ((object)(resources.GetObject("appearance20.Image")));
            popupMenuTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance37;
            popupMenuTool1.SharedPropsInternal.Caption = "Save";
            popupMenuTool1.SharedPropsInternal.Category = "Save";
            popupMenuTool1.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            buttonTool11.InstanceProps.IsFirstInGroup = true;
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool10,
            buttonTool11});
            tlFilterSetupQxdm.ControlName = "filterPanel";
            tlFilterSetupQxdm.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.VisualStudio2003;
            appearance38.Image = ((object)(resources.GetObject("appearance74.Image")));
            tlFilterSetupQxdm.SharedPropsInternal.AppearancesSmall.Appearance = appearance38;
            tlFilterSetupQxdm.SharedPropsInternal.Caption = "Log Filter Setup";
            tlFilterSetupQxdm.SharedPropsInternal.Category = "Filter";
            tlFilterSetupQxdm.SharedPropsInternal.Enabled = false;
            tlFilterSetupQxdm.SharedPropsInternal.Visible = false;
            appearance39.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_EDA;
            buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance39;
            buttonTool12.SharedPropsInternal.Caption = "Show EDA Messages";
            buttonTool12.SharedPropsInternal.Category = "Filter";
            appearance40.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_Custom;
            buttonTool13.SharedPropsInternal.AppearancesSmall.Appearance = appearance40;
            buttonTool13.SharedPropsInternal.Caption = "QXDM Filter Setup";
            buttonTool13.SharedPropsInternal.Category = "Filter";
            buttonTool13.SharedPropsInternal.Enabled = false;
            buttonTool13.SharedPropsInternal.Visible = false;
            popupControlContainerTool1.SharedPropsInternal.Caption = "PopupControlContainerTool1";
            this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            ContextMenu,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            popupMenuTool1,
            tlFilterSetupQxdm,
            buttonTool12,
            buttonTool13,
            popupControlContainerTool1});
            this.toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.toolbarsManager_ToolClick);
            this.toolbarsManager.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.toolbarsManager_AfterToolCloseup);
            this.toolbarsManager.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.logTBManager_BeforeToolDropdown);
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.toolbarsManager.SetContextMenuUltra(this.listView, LogTool.ToolLogContextMenu);
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.DoubleBuffering = true;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HideSelection = false;
            this.listView.ItemCount = 0;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.ShowGroups = false;
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new System.Drawing.Size(380, 395);
            this.listView.SmallImageList = this.logImageList;
            this.listView.TabIndex = 17;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.QueryItemImage += new System.Windows.Forms.QueryItemImageHandler(this.listView_QueryItemImage);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.QueryItemIndent += new System.Windows.Forms.QueryItemIndentHandler(this.listView_QueryItemIndent);
            this.listView.QueryItemText += new System.Windows.Forms.QueryItemTextHandler(this.listView_QueryItemText);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Type";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Time";
            this.columnHeader2.Width = 140;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Description";
            this.columnHeader3.Width = 300;
            // 
            // logImageList
            // 
            this.logImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.logImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.logImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // BaseTool_Fill_Panel
            // 
            this.BaseTool_Fill_Panel.Controls.Add(this.splitContainer);
            this.BaseTool_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.BaseTool_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BaseTool_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.BaseTool_Fill_Panel.Name = "BaseTool_Fill_Panel";
            this.BaseTool_Fill_Panel.Size = new System.Drawing.Size(632, 395);
            this.BaseTool_Fill_Panel.TabIndex = 11;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.filterPanel);
            this.splitContainer.Panel1.Controls.Add(this.listView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.propertyGrid);
            this.splitContainer.Size = new System.Drawing.Size(632, 395);
            this.splitContainer.SplitterDistance = 380;
            this.splitContainer.TabIndex = 100;
            this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
            // 
            // filterPanel
            // 
            this.filterPanel.DebugStreamLevelFlags = BELNEZO.Log.LogStreamLevel.None;
            this.filterPanel.InternalStreamLevelFlags = BELNEZO.Log.LogStreamLevel.None;
            this.filterPanel.IsKernelExtStreamAvailable = false;
            this.filterPanel.KernelExtStreamLevelFlags = BELNEZO.Log.LogStreamLevel.None;
            this.filterPanel.KernelStreamLevelFlags = BELNEZO.Log.LogStreamLevel.None;
            this.filterPanel.Location = new System.Drawing.Point(42, 137);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Size = new System.Drawing.Size(279, 130);
            this.filterPanel.TabIndex = 18;
            // 
            // propertyGrid
            // 
            this.propertyGrid.BackColor = System.Drawing.SystemColors.Control;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid.Size = new System.Drawing.Size(248, 395);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // _BaseTool_Toolbars_Dock_Area_Left
            // 
            this._BaseTool_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseTool_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._BaseTool_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseTool_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseTool_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._BaseTool_Toolbars_Dock_Area_Left.Name = "_BaseTool_Toolbars_Dock_Area_Left";
            this._BaseTool_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 395);
            this._BaseTool_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolbarsManager;
            // 
            // _BaseTool_Toolbars_Dock_Area_Right
            // 
            this._BaseTool_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseTool_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._BaseTool_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseTool_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseTool_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(632, 28);
            this._BaseTool_Toolbars_Dock_Area_Right.Name = "_BaseTool_Toolbars_Dock_Area_Right";
            this._BaseTool_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 395);
            this._BaseTool_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolbarsManager;
            // 
            // _BaseTool_Toolbars_Dock_Area_Top
            // 
            this._BaseTool_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseTool_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._BaseTool_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._BaseTool_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseTool_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._BaseTool_Toolbars_Dock_Area_Top.Name = "_BaseTool_Toolbars_Dock_Area_Top";
            this._BaseTool_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(632, 28);
            this._BaseTool_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarsManager;
            // 
            // _BaseTool_Toolbars_Dock_Area_Bottom
            // 
            this._BaseTool_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseTool_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._BaseTool_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseTool_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseTool_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 423);
            this._BaseTool_Toolbars_Dock_Area_Bottom.Name = "_BaseTool_Toolbars_Dock_Area_Bottom";
            this._BaseTool_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(632, 0);
            this._BaseTool_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarsManager;
            // 
            // saveViewFileDialog
            // 
            this.saveViewFileDialog.DefaultExt = "txt";
            this.saveViewFileDialog.Filter = "Text files (*.txt)|*.txt";
            this.saveViewFileDialog.Title = "Save View As";
            // 
            // showLogTimer
            // 
            this.showLogTimer.Interval = 1000;
            this.showLogTimer.Tick += new System.EventHandler(this.showLogTimer_Tick);
            // 
            // LogTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 446);
            this.Controls.Add(this.BaseTool_Fill_Panel);
            this.Controls.Add(this._BaseTool_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseTool_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseTool_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._BaseTool_Toolbars_Dock_Area_Bottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.Name = "LogTool";
            this.Text = "Log View";
            this.Controls.SetChildIndex(this.usbMain, 0);
            this.Controls.SetChildIndex(this._BaseTool_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._BaseTool_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._BaseTool_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._BaseTool_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.BaseTool_Fill_Panel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
            this.BaseTool_Fill_Panel.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Construction order matters. InitializeComponent creates the controls, and the button
        /// fields must be fetched before AdditionalInitialize, whose setters update them.
        /// settingsTool is assigned last, so nothing on the AdditionalInitialize path may read it;
        /// with the all-zero default masks the flag setters return early and it is not read.
        /// </summary>
        public LogTool()
        {
            InitializeComponent();
            // Created after InitializeComponent. The designer wiring does not use the list, but
            // Clear tests it for null.
            logEvents = new List<LogEvent>();
            logFilePath = string.Empty;
            logFileStreamWriter = null;
            filterSetPerConnection = false;
            // The casts assume each key holds a tool of that exact type; a mismatch throws during
            // construction.
            buttonClear = (ButtonTool)toolbarsManager.Tools[ToolLogClear];
            buttonFilterKDWP = (StateButtonTool)toolbarsManager.Tools[ToolLogFilterKDWP];
            buttonFilterJava = (StateButtonTool)toolbarsManager.Tools[ToolLogFilterJava];
            buttonFilterEDA = (StateButtonTool)toolbarsManager.Tools[ToolLogFilterEDA];
            buttonLogFilterSetup = (PopupControlContainerTool)toolbarsManager.Tools[ToolLogFilterSetup];
            buttonCopy = (ButtonTool)toolbarsManager.Tools[ToolLogCopy];
            buttonPauseResume = (StateButtonTool)toolbarsManager.Tools[ToolLogPauseResume];
            popupMenuSave = (PopupMenuTool)toolbarsManager.Tools[ToolLogSave];
            buttonIsScrollEnabled = (StateButtonTool)toolbarsManager.Tools[ToolLogScrollEnabled];
            buttonLogQXDMFilterSetup = (ButtonTool)toolbarsManager.Tools[ToolLogQXDMFilterSetup];
            // Taken from the Save popup rather than the root collection, because the logging
            // start/stop button is only placed inside that menu.
            buttonLoggingStartStop = (StateButtonTool)popupMenuSave.Tools[ToolLogLoggingStartStop];
            AdditionalInitialize();
            // These tools stay registered and EnableTools still switches their Enabled state; they
            // are just not shown.
            buttonLogQXDMFilterSetup.SharedProps.Visible = false;
            buttonLogFilterSetup.SharedProps.Visible = false;
            buttonFilterKDWP.SharedProps.Visible = false;
            buttonFilterJava.SharedProps.Visible = false;
            buttonFilterEDA.SharedProps.Visible = false;
            // KDWP packets are shown by default; the EDA and Java filters start off, and EDA
            // messages are only handled while their button is checked.
            buttonFilterKDWP.Checked = true;
            buttonFilterEDA.Checked = false;
            buttonFilterJava.Checked = false;
            // The indexer can throw for a missing key, so the null check only covers a tool that
            // is present but null.
            StateButtonTool toolbarScrollButton = (StateButtonTool)toolbarsManager.Toolbars["MAIN_TOOLBAR"].Tools[ToolLogScrollEnabled];
            if (toolbarScrollButton != null)
            {
                toolbarScrollButton.InstanceProps.IsFirstInGroup = false;
            }
            // The eight keyed images come first, so they occupy indexes 0 to 7. Their keys are
            // matched against LogEvent.LevelName in listView_QueryItemImage.
            logImageList.Images.Add("Custom", global::BELNEZO.DeviceManager.Properties.Resources.Log_Custom);
            logImageList.Images.Add("Debug", global::BELNEZO.DeviceManager.Properties.Resources.Log_Debug);
            logImageList.Images.Add("Error", global::BELNEZO.DeviceManager.Properties.Resources.Log_Error);
            logImageList.Images.Add("Failure", global::BELNEZO.DeviceManager.Properties.Resources.Log_Failure);
            logImageList.Images.Add("Information", global::BELNEZO.DeviceManager.Properties.Resources.Log_Information);
            logImageList.Images.Add("Notice", global::BELNEZO.DeviceManager.Properties.Resources.Log_Notice);
            logImageList.Images.Add("Trace", global::BELNEZO.DeviceManager.Properties.Resources.Log_Trace);
            logImageList.Images.Add("Warning", global::BELNEZO.DeviceManager.Properties.Resources.Log_Warning);
            // Unnamed images continue at index 8; listView_QueryItemImage uses these positions
            // directly.
            logImageList.Images.Add(global::BELNEZO.DeviceManager.Properties.Resources.Log_KDWP);
            logImageList.Images.Add(global::BELNEZO.DeviceManager.Properties.Resources.Log_EDA);
            logImageList.Images.Add(global::BELNEZO.DeviceManager.Properties.Resources.Log_Java);
            logImageList.Images.Add(global::BELNEZO.DeviceManager.Properties.Resources.Log_ToPhone);
            logImageList.Images.Add(global::BELNEZO.DeviceManager.Properties.Resources.Log_FromPhone);
            // Fetched from the application's tool registry; the connection handlers, AddLogEvent
            // and the file methods all read it.
            settingsTool = ApplicationManager.Tools.GetTool<SettingsTool>();
            // Lowering the alpha by one makes the colour differ from the default value, so the
            // grid keeps this foreground colour instead of treating it as unchanged.
            propertyGrid.ViewForeColor = Color.FromArgb(propertyGrid.ViewForeColor.A - 1, propertyGrid.ViewForeColor);
        }

        /// <summary>
        /// Keyword BaseTool uses to open help for this window.
        /// </summary>
        protected override string HelpKeyWord
        {
            get { return "Log tool"; }
        }

        /// <summary>
        /// Changed only through Pause and Resume, which also update the timer and the button.
        /// </summary>
        public bool IsPaused
        {
            get { return isPaused; }
        }

        /// <summary>
        /// Setting the same value does nothing. A change only updates the toolbar button; Flush
        /// reads the value the next time it decides whether to scroll.
        /// </summary>
        public bool IsScrollEnabled
        {
            get { return isScrollEnabled; }
            set
            {
                if (isScrollEnabled == value)
                {
                    return;
                }
                isScrollEnabled = value;
                OnIsScrollEnabledChanged();
            }
        }

        /// <summary>
        /// Bit mask of levels shown for the Debug stream, where each set bit admits the level with
        /// that value (see CheckFlag). A change is sent to the phone when a connection exists;
        /// setting an equal value sends nothing.
        /// </summary>
        public uint DebugStreamLevelFlags
        {
            get { return debugStreamLevelFlags; }
            set
            {
                if (debugStreamLevelFlags == value)
                {
                    return;
                }
                debugStreamLevelFlags = value;
                OnDebugStreamLevelFlagsChanged();
            }
        }

        /// <summary>
        /// Same rules as DebugStreamLevelFlags, applied to the Kernel stream.
        /// </summary>
        public uint KernelStreamLevelFlags
        {
            get { return kernelStreamLevelFlags; }
            set
            {
                if (kernelStreamLevelFlags == value)
                {
                    return;
                }
                kernelStreamLevelFlags = value;
                OnKernelStreamLevelFlagsChanged();
            }
        }

        /// <summary>
        /// False when there is no phone or no connection; otherwise it depends only on the
        /// connection type of the phone address.
        /// </summary>
        public bool IsKernelExtStreamAvailable
        {
            get
            {
                bool isAvailable = false;
                if (Phone != null && Phone.Connection != null)
                {
                    // Only a USB connection provides the extended kernel stream.
                    isAvailable = Phone.PhoneAddress.ctype == CP_COMM.CP_COMM_USB;
                }
                return isAvailable;
            }
        }

        /// <summary>
        /// Bit mask for the extended kernel stream. Its change handler also sends the QXDM filters
        /// first when a non-zero mask is set and they have not yet been sent.
        /// </summary>
        public uint KernelExtStreamLevelFlags
        {
            get { return kernelExtStreamLevelFlags; }
            set
            {
                if (kernelExtStreamLevelFlags == value)
                {
                    return;
                }
                kernelExtStreamLevelFlags = value;
                OnKernelExtStreamLevelFlagsChanged();
            }
        }

        /// <summary>
        /// Bit mask for the Internal stream, which carries the tool's own notices about the log
        /// file, so those notices appear only for levels set here.
        /// </summary>
        public uint InternalStreamLevelFlags
        {
            get { return internalStreamLevelFlags; }
            set
            {
                if (internalStreamLevelFlags == value)
                {
                    return;
                }
                internalStreamLevelFlags = value;
                OnInternalStreamLevelFlagsChanged();
            }
        }

        /// <summary>
        /// Both Closed and Lost go to OnConnectionLost. Hooking the same connection twice adds the
        /// handlers twice, so each event would then run them twice.
        /// </summary>
        public void HookConnectionEvents(IConnectionCtx connection)
        {
            if (connection == null)
            {
                return;
            }
            connection.Connected += new EventHandler<CtxEventArgs>(OnConnectionConnected);
            connection.Closed += new EventHandler<CtxEventArgs>(OnConnectionLost);
            connection.Lost += new EventHandler<CtxEventArgs>(OnConnectionLost);
        }

        /// <summary>
        /// Removal works with new delegate instances because delegates with the same target and
        /// method compare equal.
        /// </summary>
        public void UnhookConnectionEvents(IConnectionCtx connection)
        {
            if (connection == null)
            {
                return;
            }
            connection.Connected -= new EventHandler<CtxEventArgs>(OnConnectionConnected);
            connection.Closed -= new EventHandler<CtxEventArgs>(OnConnectionLost);
            connection.Lost -= new EventHandler<CtxEventArgs>(OnConnectionLost);
        }

        /// <summary>
        /// Runs on each connection. It clears and starts auto-save as configured, builds and
        /// registers the three message objects, sends the stored masks, sets up the extended stream
        /// on USB, and finally enables the toolbar.
        /// </summary>
        private void OnConnectionConnected(object sender, CtxEventArgs e)
        {
            // Clearing happens before the file is opened, so none of the previous session's events
            // are written into the new file.
            if (settingsTool.LogProperties.IsClearViewLinesOnHandsetConnection)
            {
                Clear();
            }
            if (settingsTool.LogProperties.AutoSaveEnabled && settingsTool.LogProperties.AutoSave == AutoSaveEvent.HandsetConnectionDisconnection)
            {
                OpenLogFile("Handset connection");
            }
            // Each connection gets new message objects, which TurnLogLevel and SetupLogFilter use
            // for sending; they are dropped again in OnConnectionLost.
            setLogSetupMessage = new BELNEZO.Communication.Messages.LogSetupMessage(e.Context.Phone.Connection);
            e.Context.Phone.Connection.InvokeMessage(setLogSetupMessage);
            setLogFilterMessage = new BELNEZO.Communication.Messages.LogFilterSetMessage(e.Context.Phone.Connection);
            e.Context.Phone.Connection.InvokeMessage(setLogFilterMessage);
            getLogInfoMessage = new BELNEZO.Communication.Messages.LogMsgGetMessage(e.Context.Phone.Connection);
            getLogInfoMessage.MessageChanged += new EventHandler<MessageEventArgs>(GetLogInfoMsgMessageChanged);
            e.Context.Phone.Connection.InvokeMessage(getLogInfoMessage);
            // The stored masks are sent again for each connection because the phone's settings are
            // set per session here.
            TurnLogLevel(LogStream.Debug, DebugStreamLevelFlags);
            TurnLogLevel(LogStream.Kernel, KernelStreamLevelFlags);
            // The filter panel only offers the extended stream while the current connection
            // provides it.
            filterPanel.IsKernelExtStreamAvailable = IsKernelExtStreamAvailable;
            // The QXDM filter button is only usable on USB with a loaded database.
            // EnableTools(true) at the end enables it again unconditionally.
            buttonLogQXDMFilterSetup.SharedProps.Enabled = IsKernelExtStreamAvailable && settingsTool.QXDMDatabase.HasData;
            // The extended stream and its filters are only set up on USB connections, as
            // IsKernelExtStreamAvailable reports.
            if (IsKernelExtStreamAvailable)
            {
                SetupLogFilter();
                TurnLogLevel(LogStream.KernelExt, KernelExtStreamLevelFlags);
            }
            if (settingsTool.LogProperties.AutoSaveEnabled && settingsTool.LogProperties.AutoSave == AutoSaveEvent.ApplicationStartFinish)
            {
                // Application start/finish auto-save also opens a file on each connection, so one
                // file spans each connected session.
                OpenLogFile("Application start");
            }
            EnableTools(true);
        }

        /// <summary>
        /// Drops the message objects so later mask changes are only stored, flushes anything
        /// pending, closes any auto-save file, optionally clears the view, and disables the
        /// toolbar.
        /// </summary>
        private void OnConnectionLost(object sender, CtxEventArgs e)
        {
            if (setLogSetupMessage != null)
            {
                setLogSetupMessage = null;
            }
            if (setLogFilterMessage != null)
            {
                setLogFilterMessage = null;
            }
            if (getLogInfoMessage != null)
            {
                // The handler is removed before the reference is dropped, so the old message
                // cannot keep adding events after the connection is gone.
                getLogInfoMessage.MessageChanged -= new EventHandler<MessageEventArgs>(GetLogInfoMsgMessageChanged);
                getLogInfoMessage = null;
            }
            if (bufferdItemsCount > 0)
            {
                // Pending events are flushed before the file is closed or the view cleared, so
                // they still reach the file.
                Flush();
            }
            if (settingsTool.LogProperties.AutoSaveEnabled && settingsTool.LogProperties.AutoSave == AutoSaveEvent.HandsetConnectionDisconnection)
            {
                CloseLogFile("Handset disconnection");
            }
            if (settingsTool.LogProperties.IsClearViewLinesOnHandsetDesconnection)
            {
                Clear();
            }
            if (settingsTool.LogProperties.AutoSaveEnabled && settingsTool.LogProperties.AutoSave == AutoSaveEvent.HandsetConnectionDisconnection)
            {
                // With connection/disconnection auto-save this CloseLogFile and the next one find
                // the writer already null, so they write nothing and only uncheck the logging
                // button.
                CloseLogFile("Project close");
            }
            if (settingsTool.LogProperties.AutoSaveEnabled)
            {
                if (settingsTool.LogProperties.AutoSave == AutoSaveEvent.ApplicationStartFinish || settingsTool.LogProperties.AutoSave == AutoSaveEvent.HandsetConnectionDisconnection)
                {
                    // Application start/finish auto-save closes its file on disconnect too, which
                    // pairs with the open done in OnConnectionConnected.
                    CloseLogFile("Application finish");
                }
            }
            // Disables every toolbar tool, including Save, so logging cannot be toggled until the
            // next connection.
            EnableTools(false);
        }

        public void InitializePad()
        {
            if (settingsTool.LogProperties.AutoSaveEnabled && settingsTool.LogProperties.AutoSave == AutoSaveEvent.ApplicationStartFinish)
            {
                GetNewLogFilePath();
            }
        }

        /// <summary>
        /// Public way for other parts of the application to empty the view; it behaves exactly like
        /// the Clear button.
        /// </summary>
        public void ClearContent()
        {
            Clear();
        }

        /// <summary>
        /// Handles each update of the log info message. Only messages that arrive while the EDA
        /// filter is checked and the view is not paused are turned into events; the rest are
        /// ignored.
        /// </summary>
        private void GetLogInfoMsgMessageChanged(object sender, MessageEventArgs e)
        {
            if (buttonFilterEDA.Checked && !IsPaused && e.Message != null && e.Message.Message != null)
            {
                // The payload is assumed to be a dcp_log_msg; any other payload type throws on
                // this cast.
                dcp_log_msg logMessage = (dcp_log_msg)e.Message.Message;
                LogStream stream;
                try
                {
                    stream = (LogStream)logMessage.info.stream_id;
                }
                catch
                {
                    stream = LogStream.Unknown;
                }
                LogStreamLevel level;
                try
                {
                    level = (LogStreamLevel)logMessage.info.level;
                }
                catch
                {
                    level = LogStreamLevel.None;
                }
                // The event keeps the time carried by the message, not the time it arrived.
                DateTime time = logMessage.GetDateTime();
                string message = logMessage.data.data;
                // Plain messages may end in "text, file (line)", which is split off. Extended
                // messages carry the file and line in separate fields, plus either a log code or a
                // subsystem and level mask.
                if (!logMessage.HasExtendedData())
                {
                    string sourceFile;
                    int sourceLine;
                    // An empty message is added as it stands, because TryParseLogMessage throws on
                    // empty input.
                    if (string.IsNullOrEmpty(message) || !TryParseLogMessage(ref message, out sourceFile, out sourceLine))
                    {
                        AddLogEvent(stream, level, time, message);
                    }
                    else
                    {
                        AddLogEvent(stream, level, time, message, sourceFile, sourceLine);
                    }
                }
                else
                {
                    string fileName = logMessage.data.info.fname;
                    int line = logMessage.data.info.line;
                    // A non-zero code is labelled from the database's log items; a zero code is
                    // labelled by subsystem and level instead.
                    if (logMessage.data.info.code != 0)
                    {
                        LogItem logItem = settingsTool.QXDMDatabase != null ? settingsTool.QXDMDatabase.GetLogItemByCode(logMessage.data.info.code) : null;
                        // The code is shown in hex and followed by the database name for it, or by
                        // nothing when the database has no entry or is null, for example
                        // "[0x1A2B]_Name_text".
                        message = string.Format("[0x{0}]_{1}_{2}", HexConvert.ToString(logMessage.data.info.code), logItem != null ? logItem.Name : string.Empty, message);
                        AddLogEvent(stream, level, time, message, fileName, line);
                    }
                    else
                    {
                        ushort ssid = logMessage.data.info.sysid;
                        ushort levelBit = 0;
                        // Finds the position of the highest set bit in sysmask, for example 0x08
                        // gives 3. A zero sysmask never shifts down to 1, so this loop would not
                        // end for such input.
                        for (; logMessage.data.info.sysmask >> levelBit != 1u; levelBit++)
                        {
                        }
                        // Both database lookups tolerate a null database and show an empty name in
                        // that case.
                        MessageLevel messageLevel = settingsTool.QXDMDatabase != null ? settingsTool.QXDMDatabase.GetMsgLevelBySSIDAndLevel(ssid, levelBit) : null;
                        // Shows the subsystem id, the bit position found above and the level name,
                        // for example "[12/3] Name text".
                        message = string.Format("[{0}/{1}] {2} {3}", ssid, levelBit, messageLevel != null ? messageLevel.Name : string.Empty, message);
                        AddLogEvent(stream, level, time, message, fileName, line);
                    }
                }
            }
            // Processes pending window messages on the calling thread, whether or not this message
            // was turned into an event.
            Application.DoEvents();
        }

        /// <summary>
        /// Splits "text, file.ext (line)" into its parts. On success, message is replaced by the
        /// text part; on failure, file and line keep their defaults of empty and 0.
        /// </summary>
        public static bool TryParseLogMessage(ref string message, out string file, out int line)
        {
            // An empty or null message throws instead of returning false, so callers must pass
            // text.
            if (string.IsNullOrEmpty(message))
            {
                throw new ArgumentNullException("message");
            }
            // Outputs are set before parsing, so every return path, including the catch, leaves
            // them assigned.
            bool result = false;
            file = string.Empty;
            line = 0;
            try
            {
                MatchCollection matches = CompiledRegex.Matches(message);
                // For example "text, file.c (12)" gives message "text", file "file.c" and line 12.
                if (matches.Count > 0)
                {
                    message = matches[0].Groups[RegexGroupMessage].Value;
                    file = matches[0].Groups[RegexGroupFile].Value;
                    // If the line group does not fit in an int the parse throws, the catch turns
                    // that into false, and message may already have been replaced by its message
                    // group.
                    line = int.Parse(matches[0].Groups[RegexGroupLine].Value);
                    result = true;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Called from the constructor before settingsTool is assigned. It puts the pause, scroll
        /// and mask state and the view into their starting form.
        /// </summary>
        private void AdditionalInitialize()
        {
            // Running through the property setters and Resume keeps the buttons in step with the
            // starting values; Clear also starts the display timer.
            Resume();
            IsScrollEnabled = DefaultIsScrollEnabled;
            DebugStreamLevelFlags = DefaultDebugStreamLevelFlags;
            KernelStreamLevelFlags = DefaultKernelStreamLevelFlags;
            KernelExtStreamLevelFlags = DefaultKernelExtStreamLevelFlags;
            InternalStreamLevelFlags = DefaultInternalStreamLevelFlags;
            Clear();
        }

        /// <summary>
        /// Uses the current time as the file name postfix.
        /// </summary>
        private string GetNewLogFilePath()
        {
            return GetNewLogFilePath(DateTime.Now);
        }

        /// <summary>
        /// Builds folder plus file name. With a postfix, the formatted time goes between name and
        /// extension; for example, "log.txt" with format "_HHmm" at 14:05 gives "log_1405.txt". A
        /// name without an extension simply gets the postfix at the end.
        /// </summary>
        private string GetNewLogFilePath(DateTime openedAt)
        {
            string folder = settingsTool.LogProperties.OutputFolder;
            string fileName = settingsTool.LogProperties.FileName;
            if (settingsTool.LogProperties.UseFilePostfixName)
            {
                fileName = Path.GetFileNameWithoutExtension(fileName) + openedAt.ToString(settingsTool.LogProperties.FilePostfixName) + Path.GetExtension(fileName);
            }
            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// Opens a writer on a freshly built path and writes a header line. It then adds an
        /// Internal Information notice with flush set; that notice, and the flush it triggers, only
        /// happen when the Internal mask has the bit for the Information level.
        /// </summary>
        private void OpenLogFile(string openReason)
        {
            try
            {
                DateTime openedAt = DateTime.Now;
                logFilePath = GetNewLogFilePath(openedAt);
                // The existence check for the separator runs before the writer is created, because
                // creating the writer makes the file exist.
                string directory = Path.GetDirectoryName(logFilePath);
                string eventMessage = string.Format("LOG file {0} opened.", logFilePath);
                // A blank line separates this session from earlier content only when an existing
                // file is being appended to.
                string separator = File.Exists(logFilePath) && !settingsTool.LogProperties.TruncateFile ? "\r\n" : "";
                string header = string.Format("{0}LOG file opened at {1} on {2}.", separator, openedAt.ToString(LogEvent.DateTimeFormat), openReason);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // The append flag is the opposite of TruncateFile, so with TruncateFile set every
                // open starts the file afresh.
                logFileStreamWriter = new StreamWriter(logFilePath, !settingsTool.LogProperties.TruncateFile, Encoding.Default) { AutoFlush = true };
                logFileStreamWriter.WriteLine(header);
                // Adding the notice with flush set writes pending events through the new writer at
                // once.
                AddLogEvent(new LogEvent(LogStream.Internal, LogStreamLevel.Information, openedAt, eventMessage), true);
                // Runs only after the writer and header succeed; any earlier failure jumps to the
                // catch instead.
                OnLogFileOpend();
            }
            catch (Exception ex)
            {
                LogViewerPad.AddInternalErrorEvent(Name, ex.Message);
                // Any failure while opening ends in CloseLogFile, which also unchecks the logging
                // button so it matches the missing writer.
                CloseLogFile("IO Error");
            }
        }

        /// <summary>
        /// Called from every Flush. It appends the unflushed tail of logEvents to the open file and
        /// starts the file again when it has grown past the configured limit.
        /// </summary>
        private void WriteLogFile()
        {
            if (logFileStreamWriter == null)
            {
                return;
            }
            // The size check uses this FileInfo's length, which can reflect what the writer has
            // flushed so far.
            FileInfo fileInfo = new FileInfo(logFilePath);
            try
            {
                // MaxFileSize is in megabytes: 1048576 bytes each, so a setting of 5 rotates once
                // the file passes 5242880 bytes. The file is rewritten from empty rather than
                // moved aside.
                if (settingsTool.LogProperties.LimitFileSize && settingsTool.LogProperties.MaxFileSize * 1048576 < fileInfo.Length)
                {
                    logFileStreamWriter.Close();
                    logFileStreamWriter = null;
                    // The truncation notice goes into the view, and the header is written into the
                    // new file.
                    DateTime truncatedAt = DateTime.Now;
                    string eventMessage = string.Format("LOG file {0} truncated.", logFilePath);
                    string header = string.Format("LOG file truncated at {0}.", truncatedAt.ToString(LogEvent.DateTimeFormat));
                    // The notice is added with flush set while logFileStreamWriter is null, so the
                    // nested Flush reaches WriteLogFile, finds no writer and returns without
                    // writing or recursing into rotation.
                    AddLogEvent(new LogEvent(LogStream.Internal, LogStreamLevel.Information, truncatedAt, eventMessage), true);
                    // This writer has no AutoFlush, unlike the one opened in OpenLogFile, so lines
                    // may stay buffered until Close.
                    logFileStreamWriter = new StreamWriter(logFilePath, false, Encoding.Default);
                    logFileStreamWriter.WriteLine(header);
                }
                // Only the events added since the last flush are appended, taken from the end of
                // the list, so each event reaches the file once.
                SaveAsText(logFileStreamWriter, logEvents, bufferdItemsCount, false);
            }
            catch (Exception ex)
            {
                LogViewerPad.AddInternalErrorEvent(Name, ex.Message);
                CloseLogFile("IO Error");
            }
        }

        /// <summary>
        /// Writes the closing notice and footer, closes the writer and clears it. The logging
        /// button is unchecked whether or not a writer was open, so repeated calls are harmless.
        /// </summary>
        private void CloseLogFile(string closeReason)
        {
            if (logFileStreamWriter != null)
            {
                DateTime closedAt = DateTime.Now;
                string eventMessage = string.Format("LOG file {0} closed.", logFilePath);
                // The footer names the reason, for example "on User manually" from the toolbar or
                // "on IO Error" after a failed write.
                string footer = string.Format("LOG file closed at {0} on {1}.", closedAt.ToString(LogEvent.DateTimeFormat), closeReason);
                // The closing notice is added with flush set before the footer, so it and any
                // pending events land in the file ahead of the footer and Close.
                AddLogEvent(new LogEvent(LogStream.Internal, LogStreamLevel.Information, closedAt, eventMessage), true);
                logFileStreamWriter.WriteLine(footer);
                logFileStreamWriter.Close();
                logFileStreamWriter = null;
            }
            OnLogFileClosed();
        }

        /// <summary>
        /// True when any bit of flag is set in flags. For example, flags 0x06 and flag 0x04 give
        /// true; flag 0 always gives false. Since both are unsigned, "&lt;= 0" only matches zero.
        /// </summary>
        public bool CheckFlag(uint flags, uint flag)
        {
            if ((flags & flag) <= 0u)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pausing stops the timer, and AddLogEvent then drops incoming events rather than storing
        /// them.
        /// </summary>
        public void Pause()
        {
            if (IsPaused)
            {
                return;
            }
            isPaused = true;
            OnIsPausedChanged();
        }

        /// <summary>
        /// Resuming restarts the timer; events that arrived while paused are not recovered.
        /// </summary>
        public void Resume()
        {
            if (!IsPaused)
            {
                return;
            }
            isPaused = false;
            OnIsPausedChanged();
        }

        /// <summary>
        /// Empties the event list, the pending KDWP command table and the grid selection, and shows
        /// an empty view. Replies to commands sent before a Clear are therefore shown undecoded.
        /// </summary>
        public void Clear()
        {
            // The timer is restarted so the next tick comes a full interval after clearing.
            bufferdItemsCount = 0;
            showLogTimer.Stop();
            showLogTimer.Start();
            if (logEvents != null)
            {
                logEvents.Clear();
            }
            ids.Clear();
            propertyGrid.SelectedObject = null;
            // Sets the virtual list to zero rows before Refresh, so the Query handlers are not
            // asked for indexes that no longer exist in logEvents.
            listView.UpdateItemCount(0, true);
            listView.Refresh();
        }

        /// <summary>
        /// Shows pending events, scrolls if enabled, writes them to the log file and restarts the
        /// batch.
        /// </summary>
        private void Flush()
        {
            // When the count has not changed, resetting ItemCount would not repaint, so the view
            // is invalidated to show the new content.
            if (listView.ItemCount == logEvents.Count)
            {
                listView.Invalidate();
            }
            else
            {
                listView.ItemCount = logEvents.Count;
            }
            if (IsScrollEnabled && listView.ItemCount > 0)
            {
                // Scrolls to the newest row only when auto-scroll is on and the list has rows,
                // since EnsureVisible(-1) is invalid.
                listView.EnsureVisible(listView.ItemCount - 1);
            }
            // Must run before the count is reset, since WriteLogFile uses bufferdItemsCount to
            // decide how many tail events to append.
            WriteLogFile();
            bufferdItemsCount = 0;
            // Restarting the timer means the next timed flush comes a full second after this one,
            // whatever triggered it.
            showLogTimer.Stop();
            showLogTimer.Start();
        }

        /// <summary>
        /// Writes the whole list over any existing file using the system default encoding.
        /// </summary>
        public void SaveAsText(string filePath, List<LogEvent> events)
        {
            SaveAsText(filePath, false, Encoding.Default, events);
        }

        /// <summary>
        /// An itemsCount of -1 selects every event.
        /// </summary>
        public void SaveAsText(string filePath, bool append, Encoding encoding, List<LogEvent> events)
        {
            SaveAsText(filePath, append, encoding, events, -1, true);
        }

        /// <summary>
        /// Writes the first itemsCount events of the list.
        /// </summary>
        public void SaveAsText(string filePath, bool append, Encoding encoding, List<LogEvent> events, int itemsCount)
        {
            SaveAsText(filePath, append, encoding, events, itemsCount, true);
        }

        /// <summary>
        /// Path-based form. It prepares an existing file, opens a writer, delegates to the
        /// StreamWriter overload, and always closes its own writer, even when writing throws.
        /// </summary>
        public void SaveAsText(string filePath, bool append, Encoding encoding, List<LogEvent> events, int itemsCount, bool itemsFormStart)
        {
            StreamWriter writer = null;
            try
            {
                if (File.Exists(filePath))
                {
                    FileAttributes attributes = File.GetAttributes(filePath);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // The read-only attribute is cleared first so that both deleting and
                        // appending can proceed on such a file.
                        File.SetAttributes(filePath, attributes & ~FileAttributes.ReadOnly);
                    }
                    // Without append, the file is removed first so the new writer starts from an
                    // empty file.
                    if (!append)
                    {
                        File.Delete(filePath);
                    }
                }
                writer = new StreamWriter(filePath, append, encoding);
                SaveAsText(writer, events, itemsCount, itemsFormStart);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Writes one line per event using the event's ToString. The caller keeps ownership of the
        /// writer, so this method neither flushes nor closes it.
        /// </summary>
        public void SaveAsText(StreamWriter fileStream, List<LogEvent> events, int itemsCount, bool itemsFormStart)
        {
            // An empty list writes nothing and a null writer is ignored.
            if (fileStream == null || events.Count <= 0)
            {
                return;
            }
            // With itemsFormStart false the last itemsCount events are written, for example 10
            // events and itemsCount 3 give indexes 7 to 9. An itemsCount of -1 always means the
            // whole list.
            int first = itemsCount == -1 || itemsFormStart ? 0 : events.Count - itemsCount;
            // With itemsFormStart true the first itemsCount events are written, for example
            // itemsCount 3 gives indexes 0 to 2.
            int last = itemsCount == -1 || !itemsFormStart ? events.Count - 1 : itemsCount - 1;
            for (int index = first; index <= last; index++)
            {
                fileStream.WriteLine(events[index]);
            }
        }

        /// <summary>
        /// Offers a name built like an auto-save file, removes any existing file at the chosen path
        /// even if it is read-only, and saves every event the view still holds after trimming.
        /// </summary>
        public void OnSaveAs()
        {
            saveViewFileDialog.FileName = GetNewLogFilePath();
            // Cancelling the dialog leaves the disk untouched.
            if (saveViewFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (File.Exists(saveViewFileDialog.FileName))
            {
                FileAttributes attributes = File.GetAttributes(saveViewFileDialog.FileName);
                if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(saveViewFileDialog.FileName, attributes & ~FileAttributes.ReadOnly);
                }
                File.Delete(saveViewFileDialog.FileName);
            }
            SaveAsText(saveViewFileDialog.FileName, logEvents);
        }

        /// <summary>
        /// These convenience overloads add without forcing a flush, so the event appears with its
        /// batch or on the next timer tick.
        /// </summary>
        public void AddLogEvent(LogStream stream, LogStreamLevel level, DateTime time, string message)
        {
            AddLogEvent(new LogEvent(stream, level, time, message));
        }

        public void AddLogEvent(LogStream stream, LogStreamLevel level, DateTime time, string message, string sourceFileName, int sourceFileLine)
        {
            AddLogEvent(new LogEvent(stream, level, time, message, sourceFileName, sourceFileLine));
        }

        public void AddLogEvent(LogEvent logEvent)
        {
            AddLogEvent(logEvent, false);
        }

        /// <summary>
        /// Single entry point for non-packet events. It moves the call to the UI thread if needed,
        /// drops events while paused or when their stream mask rejects them, trims the list, and
        /// flushes on demand or when the batch is full.
        /// </summary>
        public void AddLogEvent(LogEvent logEvent, bool flush)
        {
            // Events can arrive from other threads; they are marshalled to the UI thread with
            // BeginInvoke so the list, the virtual list view and the timer are touched on one
            // thread only, and the caller does not wait.
            if (InvokeRequired)
            {
                AddLogEventCallback callback = new AddLogEventCallback(AddLogEvent);
                BeginInvoke(callback, new object[] { logEvent, flush });
                return;
            }
            if (!IsPaused && logEvent != null)
            {
                // Stream value 0 bypasses the level filters and is always kept. For the other
                // streams the event's level is tested as a bit in that stream's mask, so a mask of
                // 0 hides the whole stream.
                if (logEvent.Stream == LogStream.Unknown
                    || (logEvent.Stream == LogStream.Debug && CheckFlag(DebugStreamLevelFlags, (uint)logEvent.Level))
                    || (logEvent.Stream == LogStream.Kernel && CheckFlag(KernelStreamLevelFlags, (uint)logEvent.Level))
                    || (logEvent.Stream == LogStream.KernelExt && CheckFlag(KernelExtStreamLevelFlags, (uint)logEvent.Level))
                    || (logEvent.Stream == LogStream.Internal && CheckFlag(InternalStreamLevelFlags, (uint)logEvent.Level)))
                {
                    logEvents.Add(logEvent);
                    bufferdItemsCount++;
                    // Trimming happens before the batch check, so a flush always sees the list
                    // already cut to its limit.
                    if (settingsTool.LogProperties.MaxViewLinesCount >= 0)
                    {
                        // With LimitViewLines off the view still keeps at most 1000 events; a
                        // negative MaxViewLinesCount turns trimming off entirely, whatever
                        // LimitViewLines says.
                        int maxLines = settingsTool.LogProperties.LimitViewLines ? settingsTool.LogProperties.MaxViewLinesCount : 1000;
                        while (maxLines < logEvents.Count)
                        {
                            // Removing from the front discards the oldest events.
                            // bufferdItemsCount is not reduced, so WriteLogFile may then ask for
                            // more tail items than remain in the list.
                            logEvents.RemoveAt(0);
                        }
                    }
                    // Events are shown in batches: every MaxBufferdItemsCount events, on request,
                    // or on the one second timer tick, whichever comes first.
                    if (flush || bufferdItemsCount >= MaxBufferdItemsCount)
                    {
                        Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Puts the event's text on the clipboard. A clipboard failure is reported to the log
        /// viewer pad instead of being thrown to the caller.
        /// </summary>
        public void CopyListViewItemToClipboard(LogEvent item)
        {
            if (item == null)
            {
                return;
            }
            try
            {
                Clipboard.SetText(item.ToString());
            }
            catch (Exception ex)
            {
                LogViewerPad.AddInternalErrorEvent(Name, ex.Message);
            }
        }

        /// <summary>
        /// Sends one setup packet per call, reusing the connection's setup message object with a
        /// new payload each time.
        /// </summary>
        private void TurnLogLevel(LogStream stream, uint levelFlags)
        {
            // Until a connection has set up the setup message, level changes are only stored;
            // OnConnectionConnected sends the stored masks after connecting.
            if (setLogSetupMessage == null || setLogSetupMessage.Connection == null)
            {
                return;
            }
            // Stream id and mask are narrowed to 16 bits, so bits of levelFlags above 0xFFFF are
            // not sent to the phone.
            dcp_log_setup logSetup = new dcp_log_setup { stream_id = (ushort)stream, level_mask = (ushort)levelFlags };
            setLogSetupMessage.Message = logSetup;
            setLogSetupMessage.Connection.SendMessage(setLogSetupMessage);
        }

        /// <summary>
        /// Gathers the in-use log codes and in-use message levels from the QXDM database, turns
        /// them into filter packets and sends them to the phone. Without a connection it returns
        /// before touching the database.
        /// </summary>
        private void SetupLogFilter()
        {
            if (setLogSetupMessage == null || setLogSetupMessage.Connection == null)
            {
                return;
            }
            List<dcp_log_filter> filters = new List<dcp_log_filter>();
            List<dcp_log_filter_data> logFilterData = new List<dcp_log_filter_data>();
            // Only entries flagged InUse become filter data; with none in use, no log filter data
            // is added.
            foreach (LogItem logItem in settingsTool.QXDMDatabase.LogItems)
            {
                if (logItem.InUse)
                {
                    logFilterData.Add(new dcp_log_filter_data(logItem.Code));
                }
            }
            // Log codes in use and message levels in use are turned into filter packets and sent
            // one packet per SendMessage call.
            filters.AddRange(dcp_log_filter.CreateArrayOf(logFilterData.ToArray()));

            Dictionary<ushort, dcp_msg_filter_data> messageFilterData = new Dictionary<ushort, dcp_msg_filter_data>();
            foreach (MessageLevel messageLevel in settingsTool.QXDMDatabase.MessageLevels)
            {
                if (messageLevel.InUse)
                {
                    // Levels that share an SSID are merged into one entry by adding bits to its
                    // system mask, so each SSID is sent once.
                    if (!messageFilterData.ContainsKey(messageLevel.SSID))
                    {
                        messageFilterData.Add(messageLevel.SSID, new dcp_msg_filter_data(messageLevel.SSID, messageLevel.Level));
                    }
                    else
                    {
                        messageFilterData[messageLevel.SSID].UpdateSysMask(messageLevel.Level);
                    }
                }
            }
            // Message filter packets are appended after the log code packets, so they are sent in
            // that order.
            filters.AddRange(dcp_log_filter.CreateArrayOf(new List<dcp_msg_filter_data>(messageFilterData.Values).ToArray()));

            for (int index = 0; index < filters.Count; index++)
            {
                setLogFilterMessage.Message = filters[index];
                setLogFilterMessage.Connection.SendMessage(setLogFilterMessage);
            }
            // Set only after every packet has been handed to SendMessage.
            filterSetPerConnection = true;
        }

        /// <summary>
        /// Flushes only when events are pending; an empty tick does nothing and the timer keeps
        /// running.
        /// </summary>
        private void showLogTimer_Tick(object sender, EventArgs e)
        {
            if (bufferdItemsCount > 0)
            {
                Flush();
            }
        }

        /// <summary>
        /// Prepares each dropdown just before it opens, updating the Copy state, the logging
        /// caption or the filter panel contents.
        /// </summary>
        private void logTBManager_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            if (e.Tool == null || e.Tool.Key == null)
            {
                return;
            }
            switch (e.Tool.Key)
            {
                case ToolLogContextMenu:
                    VirtualListView sourceListView = e.SourceControl as VirtualListView;
                    // Copy is enabled only when the menu was opened over a list view with a
                    // selection.
                    buttonCopy.SharedProps.Enabled = sourceListView != null && sourceListView.SelectedIndices.Count > 0;
                    break;
                case ToolLogSave:
                    string caption = buttonLoggingStartStop.SharedProps.CustomizerCaption;
                    // The caption is rebuilt from CustomizerCaption on each opening, so it always
                    // reflects the current Checked state.
                    int slashIndex = caption.IndexOf("/");
                    int spaceIndex = caption.IndexOf(" ");
                    if (slashIndex != -1 && spaceIndex != -1)
                    {
                        // The customizer caption has the form "Start/Stop rest", so this yields
                        // "Start rest" when logging is off and "Stop rest" when it is on. Without
                        // both a slash and a space the caption is used as it stands.
                        caption = (!buttonLoggingStartStop.Checked ? caption.Remove(slashIndex) : caption.Remove(spaceIndex).Substring(slashIndex + 1)) + caption.Substring(spaceIndex);
                    }
                    buttonLoggingStartStop.SharedProps.Caption = caption;
                    break;
                case ToolLogFilterSetup:
                    // The panel is loaded with the current masks so it opens showing them;
                    // toolbarsManager_AfterToolCloseup reads them back.
                    filterPanel.DebugStreamLevelFlags = (LogStreamLevel)DebugStreamLevelFlags;
                    filterPanel.InternalStreamLevelFlags = (LogStreamLevel)InternalStreamLevelFlags;
                    filterPanel.KernelStreamLevelFlags = (LogStreamLevel)KernelStreamLevelFlags;
                    filterPanel.KernelExtStreamLevelFlags = (LogStreamLevel)KernelExtStreamLevelFlags;
                    break;
            }
        }

        /// <summary>
        /// When the filter panel closes, its masks go through the property setters, so only the
        /// streams whose mask actually changed are sent to the phone.
        /// </summary>
        private void toolbarsManager_AfterToolCloseup(object sender, ToolDropdownEventArgs e)
        {
            if (e.Tool == null || e.Tool.Key == null)
            {
                return;
            }
            if (e.Tool.Key == ToolLogFilterSetup)
            {
                DebugStreamLevelFlags = (uint)filterPanel.DebugStreamLevelFlags;
                InternalStreamLevelFlags = (uint)filterPanel.InternalStreamLevelFlags;
                KernelStreamLevelFlags = (uint)filterPanel.KernelStreamLevelFlags;
                KernelExtStreamLevelFlags = (uint)filterPanel.KernelExtStreamLevelFlags;
            }
        }

        /// <summary>
        /// Called after a successful open, so the logging button shows checked even when the file
        /// was opened by auto-save rather than by a click.
        /// </summary>
        protected void OnLogFileOpend()
        {
            // Events are switched off while the button state is set in code, so setting Checked
            // does not fire ToolClick and reopen or close the file again; the previous setting is
            // restored afterwards.
            bool allEventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
            toolbarsManager.EventManager.AllEventsEnabled = false;
            try
            {
                if (buttonLoggingStartStop != null && !buttonLoggingStartStop.Checked)
                {
                    buttonLoggingStartStop.Checked = true;
                }
            }
            finally
            {
                toolbarsManager.EventManager.AllEventsEnabled = allEventsEnabled;
            }
        }

        /// <summary>
        /// Called from every CloseLogFile, so an auto-save close or an IO error also leaves the
        /// logging button unchecked.
        /// </summary>
        protected void OnLogFileClosed()
        {
            bool allEventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
            toolbarsManager.EventManager.AllEventsEnabled = false;
            try
            {
                if (buttonLoggingStartStop != null && buttonLoggingStartStop.Checked)
                {
                    buttonLoggingStartStop.Checked = false;
                }
            }
            finally
            {
                toolbarsManager.EventManager.AllEventsEnabled = allEventsEnabled;
            }
        }

        /// <summary>
        /// Discards the pending count on both pause and resume, and starts or stops the timer to
        /// match.
        /// </summary>
        protected void OnIsPausedChanged()
        {
            if (IsPaused)
            {
                showLogTimer.Stop();
                bufferdItemsCount = 0;
            }
            else
            {
                bufferdItemsCount = 0;
                showLogTimer.Start();
            }
            // Setting the button from code with events off keeps it in step with isPaused without
            // calling Pause or Resume again.
            bool allEventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
            toolbarsManager.EventManager.AllEventsEnabled = false;
            try
            {
                if (buttonPauseResume != null && IsPaused != buttonPauseResume.Checked)
                {
                    buttonPauseResume.Checked = IsPaused;
                }
            }
            finally
            {
                toolbarsManager.EventManager.AllEventsEnabled = allEventsEnabled;
            }
        }

        /// <summary>
        /// Only mirrors the value onto the button; scrolling itself is decided in Flush.
        /// </summary>
        protected void OnIsScrollEnabledChanged()
        {
            bool allEventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
            toolbarsManager.EventManager.AllEventsEnabled = false;
            try
            {
                if (buttonIsScrollEnabled != null && IsScrollEnabled != buttonIsScrollEnabled.Checked)
                {
                    buttonIsScrollEnabled.Checked = IsScrollEnabled;
                }
            }
            finally
            {
                toolbarsManager.EventManager.AllEventsEnabled = allEventsEnabled;
            }
        }

        /// <summary>
        /// Forwards the new Debug mask to the phone. TurnLogLevel does nothing until a connection
        /// has created the setup message.
        /// </summary>
        protected void OnDebugStreamLevelFlagsChanged()
        {
            bool allEventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
            toolbarsManager.EventManager.AllEventsEnabled = false;
            try
            {
                TurnLogLevel(LogStream.Debug, DebugStreamLevelFlags);
            }
            finally
            {
                toolbarsManager.EventManager.AllEventsEnabled = allEventsEnabled;
            }
        }

        /// <summary>
        /// Same as the Debug handler, for the Kernel stream.
        /// </summary>
        protected void OnKernelStreamLevelFlagsChanged()
        {
            bool allEventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
            toolbarsManager.EventManager.AllEventsEnabled = false;
            try
            {
                TurnLogLevel(LogStream.Kernel, KernelStreamLevelFlags);
            }
            finally
            {
                toolbarsManager.EventManager.AllEventsEnabled = allEventsEnabled;
            }
        }

        /// <summary>
        /// When an extended mask becomes non-zero, filters are sent before the level mask.
        /// </summary>
        protected void OnKernelExtStreamLevelFlagsChanged()
        {
            bool allEventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
            toolbarsManager.EventManager.AllEventsEnabled = false;
            try
            {
                uint levelFlags = KernelExtStreamLevelFlags;
                // The extended stream filter is sent at most once per connection and only when
                // some level is being turned on; OnFilterPreferences resets the flag so edited
                // filters are sent again.
                if (levelFlags != 0u && !filterSetPerConnection)
                {
                    SetupLogFilter();
                }
                TurnLogLevel(LogStream.KernelExt, levelFlags);
            }
            finally
            {
                toolbarsManager.EventManager.AllEventsEnabled = allEventsEnabled;
            }
        }

        /// <summary>
        /// Forwards the Internal mask to the phone, as the other mask handlers do.
        /// </summary>
        protected void OnInternalStreamLevelFlagsChanged()
        {
            bool allEventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
            // toolbarsManager is read on the line above before this null test, so the test does
            // not protect that read.
            if (toolbarsManager != null)
            {
                toolbarsManager.EventManager.AllEventsEnabled = false;
                try
                {
                    TurnLogLevel(LogStream.Internal, InternalStreamLevelFlags);
                }
                finally
                {
                    toolbarsManager.EventManager.AllEventsEnabled = allEventsEnabled;
                }
            }
        }

        /// <summary>
        /// Routes toolbar clicks by tool key. For state buttons, Checked already holds the new
        /// state when the click arrives, and the handlers read it.
        /// </summary>
        private void toolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (e.Tool == null || e.Tool.Key == null)
            {
                return;
            }
            switch (e.Tool.Key)
            {
                case ToolLogClear:
                    OnClearEvents();
                    break;
                case ToolLogPauseResume:
                    OnPauseResume();
                    break;
                case ToolLogScrollEnabled:
                    OnScrollEnable();
                    break;
                case ToolLogLoggingStartStop:
                    OnLoggingStartStop();
                    break;
                case ToolLogCopy:
                    OnCopy();
                    break;
                case ToolLogSaveAs:
                    OnSaveAs();
                    break;
                case ToolLogQXDMFilterSetup:
                    OnFilterPreferences();
                    break;
            }
        }

        /// <summary>
        /// Opens the QXDM filter editor over the settings database. After OK, the filters are sent
        /// again at once; without a connection, SetupLogFilter returns early and they wait for the
        /// next USB connection.
        /// </summary>
        private void OnFilterPreferences()
        {
            using (LogFilterPreferencesDialog dialog = new LogFilterPreferencesDialog(settingsTool.QXDMDatabase))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                filterSetPerConnection = false;
                SetupLogFilter();
            }
        }

        /// <summary>
        /// The button's new checked state decides the action: checked pauses, unchecked resumes.
        /// </summary>
        private void OnPauseResume()
        {
            if (buttonPauseResume.Checked)
            {
                Pause();
                return;
            }
            Resume();
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected and the first selected index is that
        /// row.
        /// </summary>
        private void OnCopy()
        {
            if (logEvents.Count > 0 && listView.SelectedIndices.Count > 0)
            {
                CopyListViewItemToClipboard(logEvents[listView.SelectedIndices[0]]);
            }
        }

        /// <summary>
        /// Checking the button opens a new file; unchecking closes it. If opening fails,
        /// CloseLogFile unchecks the button again.
        /// </summary>
        private void OnLoggingStartStop()
        {
            if (buttonLoggingStartStop.Checked)
            {
                OpenLogFile("User manually");
                return;
            }
            CloseLogFile("User manually");
        }

        /// <summary>
        /// Copies the button state into the property, which then skips its button update because
        /// the values already agree.
        /// </summary>
        private void OnScrollEnable()
        {
            IsScrollEnabled = buttonIsScrollEnabled.Checked;
        }

        private void OnClearEvents()
        {
            Clear();
        }

        /// <summary>
        /// Decodes a raw KDWP packet and adds it to the view while the KDWP filter is checked.
        /// Commands sent to the phone are remembered by id so the matching reply can be decoded
        /// with the right processor.
        /// </summary>
        public void AddJDWPPacketToLog(byte[] data, bool fromPhone)
        {
            if (!buttonFilterKDWP.Checked)
            {
                return;
            }
            JdwpPacket packet = JdwpPacket.fromBytes(data);
            // Bytes that do not form a packet are dropped silently.
            if (packet == null)
            {
                return;
            }
            // Zero flags mark a command packet; any other value is handled as a reply.
            if (packet.flags == 0)
            {
                JdwpCommandPacket commandPacket = (JdwpCommandPacket)packet;
                commandPacket.myFromBytes();
                // Only commands sent to the phone are recorded, keyed by packet id, so a reply
                // coming back can be matched to its command set and command to pick a data
                // processor.
                if (!fromPhone && !ids.ContainsKey(commandPacket.Id))
                {
                    ids.Add(commandPacket.Id, new KeyValuePair<byte, byte>(commandPacket.commandSet, commandPacket.command));
                }
            }
            else
            {
                JdwpReplyPacket replyPacket = (JdwpReplyPacket)packet;
                KeyValuePair<byte, byte> command;
                // A reply with no recorded command, for example after Clear or for a command that
                // came from the phone, is still logged but its data is not decoded.
                if (ids.TryGetValue(replyPacket.Id, out command))
                {
                    // Each id is matched once; the entry is removed so the dictionary only holds
                    // commands still waiting for a reply.
                    ids.Remove(replyPacket.Id);
                    IProcessor processor = PacketFactory.GetProcessors(command.Key, command.Value).Value;
                    // A fresh processor of the same type is created for each reply, so the
                    // factory's instance is never shared between packets.
                    processor = processor == null ? null : (IProcessor)Activator.CreateInstance(processor.GetType());
                    if (processor != null)
                    {
                        replyPacket.DataProcessor = processor;
                        replyPacket.myFromBytes();
                    }
                }
            }
            LogEvent logEvent = new LogEvent(packet, fromPhone);
            // Decoding and request/reply pairing run on the calling thread before marshalling;
            // only the list update is moved to the UI thread.
            if (InvokeRequired)
            {
                AddLogEventCallback callback = new AddLogEventCallback(AddLogEvent);
                BeginInvoke(callback, new object[] { logEvent, false });
                return;
            }
            // Packet events skip the stream level filters used by AddLogEvent and are gated only
            // by the KDWP button and the pause state.
            if (!IsPaused)
            {
                logEvents.Add(logEvent);
                bufferdItemsCount++;
                if (settingsTool.LogProperties.MaxViewLinesCount >= 0)
                {
                    int maxLines = settingsTool.LogProperties.LimitViewLines ? settingsTool.LogProperties.MaxViewLinesCount : 1000;
                    while (maxLines < logEvents.Count)
                    {
                        logEvents.RemoveAt(0);
                    }
                }
                // Unlike AddLogEvent, this path has no flush request, so packets appear with their
                // batch or on the timer.
                if (bufferdItemsCount >= MaxBufferdItemsCount)
                {
                    Flush();
                }
            }
        }

        /// <summary>
        /// Gives keyboard focus back to the list after the splitter is dragged.
        /// </summary>
        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            listView.Focus();
        }

        /// <summary>
        /// Restores pause, scroll and three of the stream masks, falling back to the defaults for
        /// missing entries. The masks go through the setters, so any that changed are sent to the
        /// phone if a connection exists.
        /// </summary>
        protected override void LoadToolSettingsInternal(XmlSetting xmlsTool)
        {
            if (xmlsTool == null)
            {
                return;
            }
            // The three filter buttons are reset to their defaults rather than read back, though
            // SaveToolSettingsInternal stores them.
            buttonFilterKDWP.Checked = true;
            buttonFilterEDA.Checked = false;
            buttonFilterJava.Checked = false;
            bool paused = xmlsTool.GetSettingValue("IsPaused", DefaultIsPaused);
            if (paused)
            {
                Pause();
            }
            else
            {
                Resume();
            }
            IsScrollEnabled = xmlsTool.GetSettingValue("IsScrollEnabled", DefaultIsScrollEnabled);
            DebugStreamLevelFlags = xmlsTool.GetSettingValue("DebugStreamLevelFlags", DefaultDebugStreamLevelFlags);
            KernelStreamLevelFlags = xmlsTool.GetSettingValue("KernelStreamLevelFlags", DefaultKernelStreamLevelFlags);
            // KernelExtStreamLevelFlags is neither restored nor saved, so it keeps its default at
            // each start.
            InternalStreamLevelFlags = xmlsTool.GetSettingValue("InternalStreamLevelFlags", DefaultInternalStreamLevelFlags);
        }

        /// <summary>
        /// Saves the filter buttons, pause, scroll and three stream masks under their setting
        /// names.
        /// </summary>
        protected override void SaveToolSettingsInternal(XmlSetting xmlsTool)
        {
            if (xmlsTool == null)
            {
                return;
            }
            xmlsTool.AddSetting(ElementFilterKDWP, buttonFilterKDWP.Checked);
            xmlsTool.AddSetting(ElementFilterEDA, buttonFilterEDA.Checked);
            xmlsTool.AddSetting(ElementFilterJava, buttonFilterJava.Checked);
            xmlsTool.AddSetting("IsPaused", IsPaused);
            xmlsTool.AddSetting("IsScrollEnabled", IsScrollEnabled);
            xmlsTool.AddSetting("DebugStreamLevelFlags", DebugStreamLevelFlags);
            xmlsTool.AddSetting("KernelStreamLevelFlags", KernelStreamLevelFlags);
            xmlsTool.AddSetting("InternalStreamLevelFlags", InternalStreamLevelFlags);
        }

        /// <summary>
        /// Switches every toolbar tool together. Disabling the Save popup also makes Save As and
        /// logging start/stop unreachable.
        /// </summary>
        private void EnableTools(bool enable)
        {
            buttonFilterKDWP.SharedProps.Enabled = enable;
            buttonFilterEDA.SharedProps.Enabled = enable;
            buttonFilterJava.SharedProps.Enabled = enable;
            buttonClear.SharedProps.Enabled = enable;
            buttonLogQXDMFilterSetup.SharedProps.Enabled = enable;
            buttonLogFilterSetup.SharedProps.Enabled = enable;
            buttonCopy.SharedProps.Enabled = enable;
            buttonPauseResume.SharedProps.Enabled = enable;
            buttonIsScrollEnabled.SharedProps.Enabled = enable;
            popupMenuSave.SharedProps.Enabled = enable;
        }

        /// <summary>
        /// A selection change that leaves nothing selected does not clear the grid, so it keeps
        /// showing the last entry.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView.SelectedIndices.Count > 0)
            {
                // SelectedIndices holds positions in the virtual list, which map one to one onto
                // logEvents only because Flush keeps ItemCount equal to logEvents.Count; trimming
                // from the front between flushes shifts which event a stale index points at.
                LogEvent logEvent = logEvents[listView.SelectedIndices[0]];
                // Packet events show the decoded packet in the grid; other events show the event
                // itself.
                propertyGrid.SelectedObject = logEvent.Packet == null ? (object)logEvent : logEvent.Packet;
            }
        }

        /// <summary>
        /// Supplies the icons for the Type and Description columns; the Time column (subItem 1)
        /// gets none.
        /// </summary>
        private void listView_QueryItemImage(int item, int subItem, out int imageIndex)
        {
            // The virtual list asks for rows by index into logEvents, so every path that changes
            // logEvents must be followed by Flush or Clear updating ItemCount before the next
            // repaint.
            LogEvent logEvent = logEvents[item];
            imageIndex = -1;
            if (logEvent.Packet != null)
            {
                switch (subItem)
                {
                    case 0:
                        // Indexes 8 to 12 are the unnamed images added in the constructor after
                        // the eight keyed level images: 8 for the packet stream, 9 for the log
                        // stream, 11 for a packet sent to the phone and 12 for one received from
                        // it. Reordering the Images.Add calls changes these.
                        imageIndex = 8;
                        break;
                    case 2:
                        imageIndex = logEvent.FromPhone ? 12 : 11;
                        break;
                }
                return;
            }
            // Non-packet events get the log stream icon in the Type column and a level icon in the
            // Description column.
            switch (subItem)
            {
                case 0:
                    imageIndex = 9;
                    break;
                case 2:
                    // IndexOfKey returns -1 when LevelName matches none of the eight keys, which
                    // leaves the description column with no icon.
                    imageIndex = logImageList.Images.IndexOfKey(logEvent.LevelName);
                    break;
            }
        }

        /// <summary>
        /// Fills the three columns, Type, Time and Description, for subItems 0, 1 and 2. Packets
        /// and log messages differ only in the type label and in where the description comes from.
        /// </summary>
        private void listView_QueryItemText(int item, int subItem, out string text)
        {
            LogEvent logEvent = logEvents[item];
            text = string.Empty;
            if (logEvent.Packet != null)
            {
                switch (subItem)
                {
                    case 0:
                        text = "KDWP Packet";
                        break;
                    case 1:
                        text = logEvent.Time.ToString(LogEvent.DateTimeFormat);
                        break;
                    case 2:
                        text = logEvent.Packet.ToString();
                        break;
                }
                return;
            }
            switch (subItem)
            {
                case 0:
                    text = "EDA Log";
                    break;
                case 1:
                    text = logEvent.Time.ToString(LogEvent.DateTimeFormat);
                    break;
                case 2:
                    text = logEvent.Message;
                    break;
            }
        }

        /// <summary>
        /// Rows are never indented.
        /// </summary>
        private void listView_QueryItemIndent(int item, out int itemIndent)
        {
            itemIndent = 0;
        }
    }
}
