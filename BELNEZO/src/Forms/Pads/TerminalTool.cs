/*
 * Runs a terminal pane for sending AT commands to a connected device and showing its replies. A
 * command typed on the last line of the input box and sent with Enter, or sent by the script
 * executor through SendATCommand, follows one path. It is echoed to the output box, stored in the
 * command buffer with its character offsets in both boxes, written to the optional log file, and
 * passed to the current connection's TestDevice. Replies come back through the connection's
 * TestReplyReceived event. Each reply is appended to the output in the response colour, logged,
 * and held as a pending response until ReceiveATResponse hands it out once. Toolbar clicks and key
 * presses dispatch to private helpers. OnPropertiesChanged pushes the shared TerminalProperties
 * onto the controls while toolbar events are switched off. Commands reach a device only after
 * HookConnectionEvents has been called and a Connected event has supplied a context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using BELNEZO.Communication;
using BELNEZO.Core.Terminal;
using BELNEZO.Core.Terminal.Script;
using BELNEZO.Core.Terminal.Script.Command;
using BELNEZO.Configaration;
using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Forms;
using BELNEZO.DeviceManager.Forms.Tools.Terminal;
using BELNEZO.Forms;
using BELNEZO.Forms.Dialogs;
using BELNEZO.Log;

namespace BELNEZO.Forms.Pads
{
	/// <summary>
	/// Implements both the command-executor and response-receiver interfaces, so RunScript passes
	/// this same instance twice to ScriptExecuter.Execute.
	/// </summary>
	public class TerminalTool : BaseTool, IATCommandExecutor, IATResponseReceiver
	{
		#region Local constants

		private const string Error = "Error";
		private const string Exclamation = "Exclamation";
		private const string TheScriptFileNotFound = "The script file '{0}' not found.";
		private const string DoYouWantToRunTheScript = "Do you want to run the script '{0}'?";
		private const string ExecutionOfTerminalScriptStarted = "Execution of terminal script {0} started.";
		private const string ExecutionOfTerminalScriptStopped = "Execution of terminal script {0} stopped.";
		private const string TerminalLogFileOpened = "Terminal log file {0} opened.";
		/// <summary>
		/// The {0} slot takes a line break that OpenLogFile adds only when appending to an existing
		/// file, so the new header starts on a fresh line.
		/// </summary>
		private const string TerminalLogFileOpenedAtOn = "{0}Terminal log file opened at {1} on {2}";
		private const string TerminalLogFileTruncated = "Terminal log file {0} truncated.";
		private const string TerminalLogFileTruncatedAt = "Terminal log file truncated at {0}.";
		private const string TerminalLogFileClosed = "Terminal log file {0} closed.";
		private const string TerminalLogFileClosedAtOn = "Terminal log file closed at {0} on {1}";

		#endregion

		#region Delegates

		/// <summary>
		/// These signatures match AddATCommandToInput, AddATCommandToOutput and
		/// AddATResponseToOutput, so each of those methods can marshal itself onto the UI thread
		/// through BeginInvoke.
		/// </summary>
		delegate int AddATCommandToInputCallback(bool addToInput, string atCommand);
		delegate int AddATCommandToOutputCallback(string atCommand);
		delegate int AddATResponseToOutputCallback(string atResponse);

		#endregion

		#region Forms designer variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel padsPanel;
		private System.Windows.Forms.Panel mainPanel;
		private ExtendedRichTextBox inputRichTextBox;
		private ExtendedRichTextBox outputRichTextBox;
		private UltraToolbarsManager toolbarsManager;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TerminalPad_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TerminalPad_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TerminalPad_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TerminalPad_Toolbars_Dock_Area_Bottom;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveInputFileDialog;
		private SplitContainer splitContainer;
		private SaveFileDialog saveResponsesFileDialog;

		#endregion Forms designer variables

		#region Private fields

		/// <summary>
		/// Stored by OnConnectionConnected; TestDevice sends commands only while this is non-null.
		/// </summary>
		private IConnectionCtx connection;
		private TerminalProperties properties;
		/// <summary>
		/// Holds one entry per sent command with its start offsets in the input and output boxes.
		/// Create it lazily through ATCmdBuf; Reset and Clear empty or discard it.
		/// </summary>
		private CommandBufferList atCmdBuf;
		private string logPath;
		/// <summary>
		/// Non-null only while logging to a file; WriteLogFile and CloseLogFile return early when
		/// it is null.
		/// </summary>
		private StreamWriter logStreamWriter;
		/// <summary>
		/// Index into the input box lines used by Ctrl+Up/Down history recall. It is -1 after Reset
		/// or Clear and is set to one past the newest buffer entry after each send.
		/// </summary>
		private int lastCmdReceivedFromHistory;
		private string lastExecutedScript;
		private ScriptExecuter scriptExecuter;
		/// <summary>
		/// This flag and atResponse form the pending reply. They are written under lock(this) by
		/// SetATResponse and ClearATResponse and read by ReceiveATResponse.
		/// </summary>
		private bool hasATResponse;
		private string atResponse;
		private bool isScriptRunning;
		/// <summary>
		/// These tool references are looked up by key in the constructor after InitializeComponent
		/// has built the toolbar, so they are null until then.
		/// </summary>
		private readonly StateButtonTool buttonLoggingStartStop;
		private readonly ButtonTool buttonSriptRun;
		private readonly ButtonTool buttonSriptStop;
		private readonly StateButtonTool buttonScrollEnabled;
		private readonly PopupMenuTool popupMenuStyle;
		private readonly ToolBase toolIntopOutbottom;
		private readonly ToolBase toolInbottomOuttop;
		private readonly ToolBase toolInleftOutright;
		private readonly ToolBase toolInrightOutleft;
		private readonly ButtonTool buttonAddToMap;
		private readonly ButtonTool buttonInputCopy;
		private readonly ButtonTool buttonInputPaste;
		private readonly ButtonTool buttonOutputCopy;
		private readonly ButtonTool buttonOutputPaste;

		#endregion Private fields

		#region Destructor

		/// <summary>Dispose resources</summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, which owns the toolbar manager, before the base
			// form cleans up.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Destructor

		#region Initialization

		/// <summary>Initialize forms designer variables</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar mainUltraToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("mainUltraToolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSriptRun = new Infragistics.Win.UltraWinToolbars.ButtonTool("SCRIPT_RUN");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSriptStop = new Infragistics.Win.UltraWinToolbars.ButtonTool("SCRIPT_STOP");
			Infragistics.Win.UltraWinToolbars.StateButtonTool buttonScrollEnabled = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SCROLL_ENABLED", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSaveInputAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("CLEAR");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuSave = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SAVE");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuStyle = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("STYLE");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuInputWindow = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("INPUT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonAddToMap = new Infragistics.Win.UltraWinToolbars.ButtonTool("ADD_TO_MAP");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInputCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("INPUT_COPY");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInputPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("INPUT_PASTE");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInputSelectAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("INPUT_SELECT_ALL");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSaveInputAs1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SAVE_INPUT_AS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonClear1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CLEAR");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInputCopy1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("INPUT_COPY");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInputPaste1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("INPUT_PASTE");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInputSelectAll1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("INPUT_SELECT_ALL");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonClear2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CLEAR");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInputCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("INPUT_CUT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSaveResponsesAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("SAVE_RESPONSES_AS");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuStyle1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("STYLE");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInTopOutBottom = new Infragistics.Win.UltraWinToolbars.ButtonTool("INTOP_OUTBOTTOM");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInBottomOutTop = new Infragistics.Win.UltraWinToolbars.ButtonTool("INBOTTOM_OUTTOP");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInLeftOutRight = new Infragistics.Win.UltraWinToolbars.ButtonTool("INLEFT_OUTRIGHT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonInRightOutLeft = new Infragistics.Win.UltraWinToolbars.ButtonTool("INRIGHT_OUTLEFT");
			Infragistics.Win.UltraWinToolbars.ButtonTool toolInTopOutBottom = new Infragistics.Win.UltraWinToolbars.ButtonTool("INTOP_OUTBOTTOM");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool toolInBottomOutTop = new Infragistics.Win.UltraWinToolbars.ButtonTool("INBOTTOM_OUTTOP");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool toolInLeftOutRight = new Infragistics.Win.UltraWinToolbars.ButtonTool("INLEFT_OUTRIGHT");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool toolInRightOutLeft = new Infragistics.Win.UltraWinToolbars.ButtonTool("INRIGHT_OUTLEFT");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuOutputWindow = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("OUTPUT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonOutputCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("OUTPUT_COPY");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonOutputPaste = new Infragistics.Win.UltraWinToolbars.ButtonTool("OUTPUT_PASTE");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonOutputSelectAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("OUTPUT_SELECT_ALL");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSaveResponsesAs2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SAVE_RESPONSES_AS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonClear3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CLEAR");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonAddToMap1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ADD_TO_MAP");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonOutputCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("OUTPUT_CUT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonOutputCopy1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OUTPUT_COPY");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonOutputPaste1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OUTPUT_PASTE");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonOutputSelectAll1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OUTPUT_SELECT_ALL");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool buttonLoggingStartStop = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LOGGING_START_STOP", "");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool buttonScrollEnabled1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SCROLL_ENABLED", "");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuSave1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("SAVE");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool buttonLoggingStartStop1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("LOGGING_START_STOP", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSaveInputAs2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SAVE_INPUT_AS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSaveResponsesAs1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SAVE_RESPONSES_AS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSaveInputAs3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SAVE_INPUT_AS");
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSriptRun1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SCRIPT_RUN");
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSriptStop1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SCRIPT_STOP");
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalTool));
			this.mainPanel = new System.Windows.Forms.Panel();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.inputRichTextBox = new System.Windows.Forms.ExtendedRichTextBox();
			this.outputRichTextBox = new System.Windows.Forms.ExtendedRichTextBox();
			this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._TerminalPad_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._TerminalPad_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._TerminalPad_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._TerminalPad_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.saveResponsesFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveInputFileDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.mainPanel.SuspendLayout();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.Add(this.splitContainer);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 28);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(632, 395);
			this.mainPanel.TabIndex = 0;
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.inputRichTextBox);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.outputRichTextBox);
			this.splitContainer.Size = new System.Drawing.Size(632, 395);
			this.splitContainer.SplitterDistance = 194;
			this.splitContainer.TabIndex = 3;
			this.splitContainer.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer_SplitterMoved);
			// 
			// inputRichTextBox
			// 
			this.inputRichTextBox.AutoSize = true;
			this.inputRichTextBox.AutoWordSelection = true;
			this.inputRichTextBox.BackColor = System.Drawing.Color.Black;
			this.inputRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.toolbarsManager.SetContextMenuUltra(this.inputRichTextBox, "INPUT");
			this.inputRichTextBox.DetectUrls = false;
			this.inputRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.inputRichTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.inputRichTextBox.HideSelection = false;
			this.inputRichTextBox.Location = new System.Drawing.Point(0, 0);
			this.inputRichTextBox.Name = "inputRichTextBox";
			this.inputRichTextBox.Size = new System.Drawing.Size(632, 194);
			this.inputRichTextBox.TabIndex = 0;
			this.inputRichTextBox.Text = "";
			this.inputRichTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.inputRichTextBox_KeyDown);
			this.inputRichTextBox.SelectionChanged += new System.EventHandler(this.inputRichTextBox_SelectionChanged);
			this.inputRichTextBox.DoubleClick += new System.EventHandler(this.inputRichTextBox_DoubleClick);
			// 
			// outputRichTextBox
			// 
			this.outputRichTextBox.AutoSize = true;
			this.outputRichTextBox.AutoWordSelection = true;
			this.outputRichTextBox.BackColor = System.Drawing.Color.White;
			this.outputRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.toolbarsManager.SetContextMenuUltra(this.outputRichTextBox, "OUTPUT");
			this.outputRichTextBox.DetectUrls = false;
			this.outputRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.outputRichTextBox.ForeColor = System.Drawing.Color.Gray;
			this.outputRichTextBox.HideSelection = false;
			this.outputRichTextBox.Location = new System.Drawing.Point(0, 0);
			this.outputRichTextBox.Name = "outputRichTextBox";
			this.outputRichTextBox.ReadOnly = true;
			this.outputRichTextBox.Size = new System.Drawing.Size(632, 197);
			this.outputRichTextBox.TabIndex = 2;
			this.outputRichTextBox.Text = "";
			this.outputRichTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.outputRichTextBox_KeyDown);
			// 
			// toolbarsManager
			// 
			this.toolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
			this.toolbarsManager.DesignerFlags = 1;
			this.toolbarsManager.DockWithinContainer = this;
			this.toolbarsManager.DockWithinContainerBaseType = typeof(BELNEZO.DeviceManager.Forms.BaseTool);
			this.toolbarsManager.LockToolbars = true;
			this.toolbarsManager.MenuSettings.PopupStyle = Infragistics.Win.UltraWinToolbars.PopupStyle.Menu;
			this.toolbarsManager.ShowFullMenusDelay = 500;
			this.toolbarsManager.ShowQuickCustomizeButton = false;
			this.toolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			mainUltraToolbar.DockedColumn = 0;
			mainUltraToolbar.DockedRow = 0;
			buttonScrollEnabled.InstanceProps.IsFirstInGroup = true;
			popupMenuSave.InstanceProps.IsFirstInGroup = true;
			popupMenuStyle.InstanceProps.IsFirstInGroup = true;
			mainUltraToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonSriptRun,
            buttonSriptStop,
            buttonScrollEnabled,
            buttonSaveInputAs,
            popupMenuSave,
            popupMenuStyle});
			mainUltraToolbar.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			mainUltraToolbar.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Standard;
			mainUltraToolbar.Text = "mainUltraToolbar";
			this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            mainUltraToolbar});
			this.toolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			this.toolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Standard;
			popupMenuInputWindow.SharedProps.Category = "Input";
			buttonInputCopy.InstanceProps.IsFirstInGroup = true;
			buttonInputSelectAll.InstanceProps.IsFirstInGroup = true;
			buttonSaveInputAs1.InstanceProps.IsFirstInGroup = true;
			buttonClear1.InstanceProps.IsFirstInGroup = true;
			popupMenuInputWindow.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonAddToMap,
            buttonInputCopy,
            buttonInputPaste,
            buttonInputSelectAll,
            buttonSaveInputAs1,
            buttonClear1});
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			buttonInputCopy1.SharedProps.AppearancesSmall.Appearance = appearance1;
			buttonInputCopy1.SharedProps.Caption = "Copy";
			buttonInputCopy1.SharedProps.Category = "Input";
			buttonInputCopy1.SharedProps.CustomizerCaption = "Input\\Copy";
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			buttonInputPaste1.SharedProps.AppearancesSmall.Appearance = appearance2;
			buttonInputPaste1.SharedProps.Caption = "Paste";
			buttonInputPaste1.SharedProps.Category = "Input";
			buttonInputPaste1.SharedProps.CustomizerCaption = "Input\\Paste";
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			buttonInputSelectAll1.SharedProps.AppearancesSmall.Appearance = appearance3;
			buttonInputSelectAll1.SharedProps.Caption = "Select All";
			buttonInputSelectAll1.SharedProps.Category = "Input";
			buttonInputSelectAll1.SharedProps.CustomizerCaption = "Input\\Select All";
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			buttonClear2.SharedProps.AppearancesSmall.Appearance = appearance4;
			buttonClear2.SharedProps.Caption = "Clear";
			appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
			buttonInputCut.SharedProps.AppearancesSmall.Appearance = appearance5;
			buttonInputCut.SharedProps.Caption = "Cut";
			buttonInputCut.SharedProps.Category = "Input";
			buttonInputCut.SharedProps.CustomizerCaption = "Input\\Cut";
			appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
			buttonSaveResponsesAs.SharedProps.AppearancesSmall.Appearance = appearance6;
			buttonSaveResponsesAs.SharedProps.Caption = "Save Responses As...";
			buttonSaveResponsesAs.SharedProps.Category = "Save";
			buttonSaveResponsesAs.SharedProps.ToolTipText = "Save user input and modem responses as...";
			appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
			popupMenuStyle1.SharedProps.AppearancesSmall.Appearance = appearance7;
			popupMenuStyle1.SharedProps.Category = "Style";
			popupMenuStyle1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			popupMenuStyle1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonInTopOutBottom,
            buttonInBottomOutTop,
            buttonInLeftOutRight,
            buttonInRightOutLeft});
			appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
			toolInTopOutBottom.SharedProps.AppearancesSmall.Appearance = appearance8;
			toolInTopOutBottom.SharedProps.Caption = "Input on top";
			toolInTopOutBottom.SharedProps.Category = "Style";
			toolInTopOutBottom.SharedProps.CustomizerCaption = "Style\\InTopOutBottom";
			appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
			toolInBottomOutTop.SharedProps.AppearancesSmall.Appearance = appearance9;
			toolInBottomOutTop.SharedProps.Caption = "Input at the bottom";
			toolInBottomOutTop.SharedProps.Category = "Style";
			toolInBottomOutTop.SharedProps.CustomizerCaption = "Style\\InBottomOutTop";
			appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
			toolInLeftOutRight.SharedProps.AppearancesSmall.Appearance = appearance10;
			toolInLeftOutRight.SharedProps.Caption = "Input on the left";
			toolInLeftOutRight.SharedProps.Category = "Style";
			toolInLeftOutRight.SharedProps.CustomizerCaption = "Style\\InLeftOutRight";
			appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
			toolInRightOutLeft.SharedProps.AppearancesSmall.Appearance = appearance11;
			toolInRightOutLeft.SharedProps.Caption = "Input on the right";
			toolInRightOutLeft.SharedProps.Category = "Style";
			toolInRightOutLeft.SharedProps.CustomizerCaption = "Style\\InRightOutLeft";
			popupMenuOutputWindow.SharedProps.Category = "Output";
			buttonOutputSelectAll.InstanceProps.IsFirstInGroup = true;
			buttonSaveResponsesAs2.InstanceProps.IsFirstInGroup = true;
			buttonClear3.InstanceProps.IsFirstInGroup = true;
			popupMenuOutputWindow.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonOutputCopy,
            buttonOutputPaste,
            buttonOutputSelectAll,
            buttonSaveResponsesAs2,
            buttonClear3});
			appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
			buttonAddToMap1.SharedProps.AppearancesSmall.Appearance = appearance14;
			buttonAddToMap1.SharedProps.Caption = "Add to map";
			buttonAddToMap1.SharedProps.Category = "Input";
			buttonAddToMap1.SharedProps.CustomizerCaption = "Input\\Add to map";
			buttonOutputCut.SharedProps.AppearancesSmall.Appearance = appearance5;
			buttonOutputCut.SharedProps.Caption = "Cut";
			buttonOutputCut.SharedProps.Category = "Output";
			buttonOutputCut.SharedProps.CustomizerCaption = "Output\\Cut";
			buttonOutputCopy1.SharedProps.AppearancesSmall.Appearance = appearance1;
			buttonOutputCopy1.SharedProps.Caption = "Copy";
			buttonOutputCopy1.SharedProps.Category = "Output";
			buttonOutputCopy1.SharedProps.CustomizerCaption = "Output\\Copy";
			buttonOutputPaste1.SharedProps.AppearancesSmall.Appearance = appearance2;
			buttonOutputPaste1.SharedProps.Caption = "Paste";
			buttonOutputPaste1.SharedProps.Category = "Output";
			buttonOutputPaste1.SharedProps.CustomizerCaption = "Output\\Paste";
			appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
			buttonOutputSelectAll1.SharedProps.AppearancesSmall.Appearance = appearance15;
			buttonOutputSelectAll1.SharedProps.Caption = "Select All";
			buttonOutputSelectAll1.SharedProps.Category = "Output";
			buttonOutputSelectAll1.SharedProps.CustomizerCaption = "Output\\Select All";
			appearance16.Image = ((object)(resources.GetObject("appearance16.Image")));
			buttonLoggingStartStop.SharedProps.AppearancesSmall.Appearance = appearance16;
			appearance18.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
			appearance18.BorderAlpha = Infragistics.Win.Alpha.Transparent;
			buttonLoggingStartStop.SharedProps.AppearancesSmall.HotTrackAppearance = appearance18;
			appearance19.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance19.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			appearance19.Image = ((object)(resources.GetObject("appearance18.Image")));
			buttonLoggingStartStop.SharedProps.AppearancesSmall.PressedAppearance = appearance19;
			buttonLoggingStartStop.SharedProps.Caption = "Start/Stop";
			buttonLoggingStartStop.SharedProps.CustomizerCaption = "Start/Stop Logging to File";
			appearance20.Image = ((object)(resources.GetObject("appearance19.Image")));
			buttonScrollEnabled1.SharedProps.AppearancesSmall.Appearance = appearance20;
			buttonScrollEnabled1.SharedProps.Caption = "Scroll On/Off";
			appearance21.Image = ((object)(resources.GetObject("appearance20.Image")));
			popupMenuSave1.SharedProps.AppearancesSmall.Appearance = appearance21;
			popupMenuSave1.SharedProps.Caption = "Save";
			popupMenuSave1.SharedProps.Category = "Save";
			popupMenuSave1.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
			buttonSaveInputAs2.InstanceProps.IsFirstInGroup = true;
			popupMenuSave1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonLoggingStartStop1,
            buttonSaveInputAs2,
            buttonSaveResponsesAs1});
			appearance22.Image = ((object)(resources.GetObject("appearance21.Image")));
			buttonSaveInputAs3.SharedProps.AppearancesSmall.Appearance = appearance22;
			buttonSaveInputAs3.SharedProps.Caption = "Save Input As...";
			buttonSaveInputAs3.SharedProps.Category = "Save";
			buttonSaveInputAs3.SharedProps.ToolTipText = "Save user input as...";
			appearance23.Image = ((object)(resources.GetObject("appearance22.Image")));
			buttonSriptRun1.SharedProps.AppearancesSmall.Appearance = appearance23;
			buttonSriptRun1.SharedProps.Caption = "Run";
			buttonSriptRun1.SharedProps.ToolTipText = "Run script file";
			appearance24.Image = ((object)(resources.GetObject("appearance23.Image")));
			buttonSriptStop1.SharedProps.AppearancesSmall.Appearance = appearance24;
			buttonSriptStop1.SharedProps.Caption = "Stop";
			buttonSriptStop1.SharedProps.ToolTipText = "Stop script file";
			buttonSriptStop1.SharedProps.Visible = false;
			this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuInputWindow,
            buttonInputCopy1,
            buttonInputPaste1,
            buttonInputSelectAll1,
            buttonClear2,
            buttonInputCut,
            buttonSaveResponsesAs,
            popupMenuStyle1,
            toolInTopOutBottom,
            toolInBottomOutTop,
            toolInLeftOutRight,
            toolInRightOutLeft,
            popupMenuOutputWindow,
            buttonAddToMap1,
            buttonOutputCut,
            buttonOutputCopy1,
            buttonOutputPaste1,
            buttonOutputSelectAll1,
            buttonLoggingStartStop,
            buttonScrollEnabled1,
            popupMenuSave1,
            buttonSaveInputAs3,
            buttonSriptRun1,
            buttonSriptStop1});
			this.toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.terminalTBManager_ToolClick);
			this.toolbarsManager.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.terminalTBManager_BeforeToolDropdown);
			// 
			// _TerminalPad_Toolbars_Dock_Area_Left
			// 
			this._TerminalPad_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TerminalPad_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._TerminalPad_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._TerminalPad_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TerminalPad_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._TerminalPad_Toolbars_Dock_Area_Left.Name = "_TerminalPad_Toolbars_Dock_Area_Left";
			this._TerminalPad_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 395);
			this._TerminalPad_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolbarsManager;
			// 
			// _TerminalPad_Toolbars_Dock_Area_Right
			// 
			this._TerminalPad_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TerminalPad_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._TerminalPad_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._TerminalPad_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TerminalPad_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(632, 28);
			this._TerminalPad_Toolbars_Dock_Area_Right.Name = "_TerminalPad_Toolbars_Dock_Area_Right";
			this._TerminalPad_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 395);
			this._TerminalPad_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolbarsManager;
			// 
			// _TerminalPad_Toolbars_Dock_Area_Top
			// 
			this._TerminalPad_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TerminalPad_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._TerminalPad_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._TerminalPad_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TerminalPad_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._TerminalPad_Toolbars_Dock_Area_Top.Name = "_TerminalPad_Toolbars_Dock_Area_Top";
			this._TerminalPad_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(632, 28);
			this._TerminalPad_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarsManager;
			// 
			// _TerminalPad_Toolbars_Dock_Area_Bottom
			// 
			this._TerminalPad_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._TerminalPad_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._TerminalPad_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._TerminalPad_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._TerminalPad_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 423);
			this._TerminalPad_Toolbars_Dock_Area_Bottom.Name = "_TerminalPad_Toolbars_Dock_Area_Bottom";
			this._TerminalPad_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(632, 0);
			this._TerminalPad_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarsManager;
			// 
			// saveResponsesFileDialog
			// 
			this.saveResponsesFileDialog.DefaultExt = "txt";
			this.saveResponsesFileDialog.Filter = "Text files (*.txt)|*.txt|RTF files (*.rtf)|*.rtf";
			this.saveResponsesFileDialog.Title = "Save Responses As";
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "at";
			this.openFileDialog.Filter = "Script files (*.at)|*.at|All files (*.*)|*.*";
			this.openFileDialog.Title = "Choose a script file";
			// 
			// saveInputFileDialog
			// 
			this.saveInputFileDialog.DefaultExt = "at";
			this.saveInputFileDialog.Filter = "Script files (*.at)|*.at|All files (*.*)|*.*";
			this.saveInputFileDialog.Title = "Save Input As Script File";
			// 
			// TerminalTool
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this._TerminalPad_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._TerminalPad_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._TerminalPad_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._TerminalPad_Toolbars_Dock_Area_Bottom);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.helpProvider.SetHelpKeyword(this, "Terminal Window");
			this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = true;
			this.Name = "TerminalTool";
			this.helpProvider.SetShowHelp(this, true);
			this.Text = "Terminal";
			this.Controls.SetChildIndex(this.usbMain, 0);
			this.Controls.SetChildIndex(this._TerminalPad_Toolbars_Dock_Area_Bottom, 0);
			this.Controls.SetChildIndex(this._TerminalPad_Toolbars_Dock_Area_Top, 0);
			this.Controls.SetChildIndex(this._TerminalPad_Toolbars_Dock_Area_Right, 0);
			this.Controls.SetChildIndex(this._TerminalPad_Toolbars_Dock_Area_Left, 0);
			this.Controls.SetChildIndex(this.mainPanel, 0);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.mainPanel.ResumeLayout(false);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.Panel2.PerformLayout();
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Constructor

		/// <summary>Default constructor</summary>
		public TerminalTool()
		{			
			// Initialise forms designer variables
			InitializeComponent();
			// Must run before the AfterChanged subscription, because Reset inside it assigns
			// properties from the SettingsTool. It throws ApplicationException when no
			// SettingsTool is registered.
			AdditionalInitialize();
			// Any later change to the shared settings, made here or elsewhere, is re-applied to
			// the controls through OnPropertiesChanged.
			properties.AfterChanged += PropertiesAfterChanged;

			// Initialize toolbar buttons
			popupMenuStyle = (PopupMenuTool)toolbarsManager.Tools["STYLE"];
			// The four style tools are kept so OnPropertiesChanged can copy the chosen style's
			// icon onto the STYLE popup.
			toolIntopOutbottom = toolbarsManager.Tools["INTOP_OUTBOTTOM"];
			toolInbottomOuttop = toolbarsManager.Tools["INBOTTOM_OUTTOP"];
			toolInleftOutright = toolbarsManager.Tools["INLEFT_OUTRIGHT"];
			toolInrightOutleft = toolbarsManager.Tools["INRIGHT_OUTLEFT"];
			buttonLoggingStartStop = (StateButtonTool)toolbarsManager.Tools["LOGGING_START_STOP"];
			buttonSriptRun = (ButtonTool)toolbarsManager.Tools["SCRIPT_RUN"];
			buttonSriptStop = (ButtonTool)toolbarsManager.Tools["SCRIPT_STOP"];
			buttonScrollEnabled = (StateButtonTool)toolbarsManager.Tools["SCROLL_ENABLED"];
			buttonAddToMap = (ButtonTool)toolbarsManager.Tools["ADD_TO_MAP"];
			buttonInputCopy = (ButtonTool)toolbarsManager.Tools["INPUT_COPY"];
			buttonInputPaste = (ButtonTool)toolbarsManager.Tools["INPUT_PASTE"];
			buttonOutputCopy = (ButtonTool)toolbarsManager.Tools["OUTPUT_COPY"];
			buttonOutputPaste = (ButtonTool)toolbarsManager.Tools["OUTPUT_PASTE"];
		}

		/// <summary>
		/// Adapts the settings event to the parameterless refresh routine.
		/// </summary>
		private void PropertiesAfterChanged(object sender, EventArgs e)
		{
			OnPropertiesChanged();
		}

		#endregion

		#region Some private members

		/// <summary>
		/// Run and Stop are always enabled or disabled together.
		/// </summary>
		private void EnableTool(bool enable)
		{
			buttonSriptRun.SharedProps.Enabled = enable;
			buttonSriptStop.SharedProps.Enabled = enable;
		}

		/// <summary>
		/// Both Closed and Lost go to the same handler. Each call adds another subscription, so
		/// hooking the same context twice delivers every event twice until a matching
		/// UnhookConnectionEvents call.
		/// </summary>
		public void HookConnectionEvents(IConnectionCtx connectionCtx)
		{
			if (connectionCtx == null)
			{
				return;
			}

			connectionCtx.Connected += OnConnectionConnected;
			connectionCtx.Closed += OnConnectionLost;
			connectionCtx.Lost += OnConnectionLost;
		}

		/// <summary>
		/// Removes exactly the three handlers added by HookConnectionEvents; a null context is
		/// ignored.
		/// </summary>
		public void UnhookConnectionEvents(IConnectionCtx connectionCtx)
		{
			if (connectionCtx == null)
			{
				return;
			}
			connectionCtx.Connected -= OnConnectionConnected;
			connectionCtx.Closed -= OnConnectionLost;
			connectionCtx.Lost -= OnConnectionLost;
		}

		/// <summary>
		/// Ignores an event without a context. Otherwise it subscribes to replies, remembers the
		/// context so TestDevice reaches the device, and refreshes the toolbar through
		/// OnPortOpened.
		/// </summary>
		private void OnConnectionConnected(object sender, CtxEventArgs e)
		{
			if (e.Context == null)
			{
				return;
			}
			EnableTool(true);
			e.Context.TestReplyReceived += OnConnectionTestReplyReceived;
			connection = e.Context;
			OnPortOpened();
		}

		/// <summary>
		/// Disables the script buttons, stops listening for replies on the closing context, and
		/// lets OnPortClosed clear the view or stop a running script as the settings require.
		/// </summary>
		private void OnConnectionLost(object sender, CtxEventArgs e)
		{
			EnableTool(false);
			e.Context.TestReplyReceived -= OnConnectionTestReplyReceived;
			OnPortClosed();
		}

		/// <summary>
		/// After the settings are read, OnPropertiesChanged applies colours, scrolling and layout
		/// to the controls. A null setting node leaves everything as it was.
		/// </summary>
		protected override void LoadToolSettingsInternal(XmlSetting xmlsTool)
		{
			if (xmlsTool == null)
			{
				return;
			}

			properties.LoadToolSettingsInternal(xmlsTool);
			OnPropertiesChanged();
		}

		/// <summary>
		/// Only the shared properties are persisted; the text in both boxes is not saved.
		/// </summary>
		protected override void SaveToolSettingsInternal(XmlSetting xmlsTool)
		{
			if (xmlsTool == null)
			{
				return;
			}
			
			properties.SaveToolSettingsInternal(xmlsTool);
		}

		/// <summary>
		/// Entry point for the script executor. addToInput is true because the command was not
		/// typed by the user, so its text must also be written into the input box.
		/// </summary>
		public void SendATCommand(string atCommand)
		{
			SendATCommandInternal(atCommand, true);
		}

		/// <summary>
		/// Non-blocking poll. It returns true and the reply only once, then clears it. For example,
		/// after a reply "OK" arrives, the first call yields true and "OK" and the next yields
		/// false and an empty string. DoEvents keeps the UI responsive while a caller polls in a
		/// loop.
		/// </summary>
		public bool ReceiveATResponse(out string response)
		{
			bool hasResponse = false;
			response = string.Empty;
			if (hasATResponse)
			{
				hasResponse = hasATResponse;
				response = atResponse;
				ClearATResponse();
			}
			Application.DoEvents();
			return hasResponse;
		}

		#endregion

		#region Handling connection events

		/// <summary>
		/// Forwards each device reply. AddATResponseToOutput marshals to the UI thread itself if
		/// this arrives on another thread.
		/// </summary>
		private void OnConnectionTestReplyReceived(object sender, CtxTestEventArgs e)
		{
			ReceiveATResponseInternal(e.TestReply);
		}
		#endregion

		#region Public properties

		/// <summary>
		/// The setter only stores the value. The Stop button and logging are driven by
		/// OnScriptExecutionStarted and OnScriptExecutionStopped instead.
		/// </summary>
		public bool IsScriptRunning
		{
			get
			{
				return isScriptRunning;
			}
			set
			{
				if (isScriptRunning != value)
				{
					isScriptRunning = value;
				}
			}
		}

		/// <summary>
		/// Created on first access with its start, stop and error events wired. Reset disposes it
		/// and sets the field to null, so the next access builds a fresh, wired instance.
		/// </summary>
		public ScriptExecuter ScriptExecuter
		{
			get
			{
				if (scriptExecuter == null)
				{
					scriptExecuter = new ScriptExecuter();
					scriptExecuter.ExecutionStarted += OnScriptExecuterExecutionStarted;
					scriptExecuter.ExecutionStopped += OnScriptExecuterExecutionStopped;
					scriptExecuter.ExecutionError += OnScriptExecuterExecutionError;
				}
				return scriptExecuter;
			}
		}

		/// <summary>
		/// Lazily created; Reset sets the field to null, so this getter must be used instead of the
		/// field.
		/// </summary>
		public CommandBufferList ATCmdBuf
		{
			get
			{
				if (atCmdBuf == null)
				{
					atCmdBuf = new CommandBufferList();
				}
				return atCmdBuf;
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Control.SetStyle is protected, so the static SetStyle helper calls it by reflection to
		/// turn on double buffering for the output box.
		/// </summary>
		private void AdditionalInitialize()
		{
			lastExecutedScript = string.Empty;
			Reset();
			
			// Enable double buffering for output window RichTextBox
			SetStyle(outputRichTextBox, ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>
		/// Returns the pane to a fresh state. It takes the shared properties, drops the script
		/// executor and command buffer, closes any log writer without a closing line, resets
		/// history, and empties both boxes through Clear.
		/// </summary>
		private void Reset()
		{
			SettingsTool settingsTool = ApplicationManager.GetTool<SettingsTool>();
			if (settingsTool == null)
			{
				throw new ApplicationException("ApplicationManager.GetTool<SettingsTool> return null.");
			}
			properties = settingsTool.TerminalProperties;
			
			if (scriptExecuter != null)
			{
				scriptExecuter.Dispose();
			}
			scriptExecuter = null;
			atCmdBuf = null;
			isScriptRunning = false;
			if (logStreamWriter != null)
			{
				logStreamWriter.Dispose();
			}
			logStreamWriter = null;
			logPath = string.Empty;
			lastCmdReceivedFromHistory = -1;
			ClearATResponse();
			Clear();
		}

		/// <summary>
		/// Asks for a key, then prepares a new SendCommand key action whose argument and
		/// description are the selected input text. The item is committed with EndNew only if the
		/// second dialog returns OK; otherwise CancelNew discards it. The INPUT menu enables this
		/// only for a non-empty selection on one line.
		/// </summary>
		private void AddToMap()
		{
			using (MapKeyDialog mapKeyDlg = new MapKeyDialog())
			{
				if (mapKeyDlg.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				KeyAction keyAction = properties.KeyActionList.AddNew();
				keyAction.KeyCode = mapKeyDlg.MappedKey;
				keyAction.Action = KeyActionType.SendCommand;
				keyAction.Argument = inputRichTextBox.SelectedText;
				keyAction.Description = inputRichTextBox.SelectedText;
				
				using (KeyActionDialog keyActionDlg = new KeyActionDialog(keyAction))
				{
					if (keyActionDlg.ShowDialog() == DialogResult.OK)
					{
						properties.KeyActionList.EndNew(properties.KeyActionList.IndexOf(keyAction));
					}
					else
					{
						properties.KeyActionList.CancelNew(properties.KeyActionList.IndexOf(keyAction));
					}
				}
			}
		}

		private void InputCut()
		{
			inputRichTextBox.Cut();
		}

		private void InputCopy()
		{
			inputRichTextBox.Copy();
		}

		private void InputPaste()
		{
			// Pasting with the plain Text format keeps clipboard formatting out of the command
			// lines.
			inputRichTextBox.Paste(DataFormats.GetFormat(DataFormats.Text));
		}

		private void InputSelectAll()
		{
			inputRichTextBox.SelectAll();
		}

		private void OutputCut()
		{
			outputRichTextBox.Cut();
		}

		private void OutputCopy()
		{
			outputRichTextBox.Copy();
		}

		private void OutputPaste()
		{
			outputRichTextBox.Paste(DataFormats.GetFormat(DataFormats.Text));
		}

		private void OutputSelectAll()
		{
			outputRichTextBox.SelectAll();
		}

		/// <summary>
		/// The buffer is emptied together with the text, because its stored character offsets point
		/// into the text being removed.
		/// </summary>
		private void Clear()
		{
			ATCmdBuf.Clear();
			lastCmdReceivedFromHistory = -1;
			inputRichTextBox.Clear();
			outputRichTextBox.Clear();
			ClearATResponse();
		}

		/// <summary>
		/// The log directory is used as the start folder only the first time. After that the dialog
		/// keeps its own InitialDirectory. An existing target is made writable and deleted before
		/// SaveInput creates it again.
		/// </summary>
		private void SaveInputAs()
		{
			if(saveInputFileDialog.InitialDirectory.Equals(string.Empty))
			{
				saveInputFileDialog.InitialDirectory = properties.LogDirectory;
			}

			if (saveInputFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			if (File.Exists(saveInputFileDialog.FileName))
			{
				FileAttributes attribs = File.GetAttributes(saveInputFileDialog.FileName);
				if ((attribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					File.SetAttributes(saveInputFileDialog.FileName, attribs & ~FileAttributes.ReadOnly);
				}
				File.Delete(saveInputFileDialog.FileName);
			}

			SaveInput(saveInputFileDialog.FileName);
		}

		/// <summary>
		/// Writes the ScriptCommandInfo header as Encoding.Default bytes, followed by the input box
		/// as plain text, so the saved command history has the layout of a script file. The stream
		/// is closed even if a write throws.
		/// </summary>
		private void SaveInput(string filePath)
		{
			Stream fileStream = null;
			try
			{
				fileStream = File.Create(filePath);
				byte[] fileInfo = Encoding.Default.GetBytes(ScriptCommandFabric.ScriptCommandInfo);
				fileStream.Write(fileInfo, 0, fileInfo.Length);
				inputRichTextBox.SaveFile(fileStream, RichTextBoxStreamType.PlainText);
			}
			finally
			{
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}
		}

		/// <summary>
		/// Filter index 1 is the "*.txt" entry and saves plain text. Any other index, such as the
		/// RTF entry, uses SaveFile's default rich-text format, which keeps the response colouring.
		/// </summary>
		private void SaveResponsesAs()
		{
			if (saveResponsesFileDialog.InitialDirectory.Equals(string.Empty))
			{
				saveResponsesFileDialog.InitialDirectory = properties.LogDirectory;
			}

			if (saveResponsesFileDialog.ShowDialog()!= DialogResult.OK)
			{
				return;
			}

			if (File.Exists(saveResponsesFileDialog.FileName))
			{
				FileAttributes attribs = File.GetAttributes(saveResponsesFileDialog.FileName);
				if((attribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					File.SetAttributes(saveResponsesFileDialog.FileName, attribs & ~FileAttributes.ReadOnly);
				}
				File.Delete(saveResponsesFileDialog.FileName);
			}
			
			// FilterIndex is 1-based and matches the order in the designer's Filter string.
			if (saveResponsesFileDialog.FilterIndex == 1)
			{
				SaveResponses(saveResponsesFileDialog.FileName, RichTextBoxStreamType.PlainText);
			}
			else
			{
				SaveResponses(saveResponsesFileDialog.FileName);
			}
		}

		private void SaveResponses(string filePath)
		{
			outputRichTextBox.SaveFile(filePath);
		}

		private void SaveResponses(string filePath, RichTextBoxStreamType rtfStreamType)
		{
			outputRichTextBox.SaveFile(filePath, rtfStreamType);
		}

		/// <summary>
		/// Reuses the last script path as the proposed file name only if the dialog has none yet.
		/// The filter is chosen from that path: "init.at" has extension ".at", which ends with
		/// "at", giving 1 (script files). "run.txt" gives 2 (all files), and no previous script
		/// also gives 1.
		/// </summary>
		private void RunScript()
		{
			if(openFileDialog.InitialDirectory.Length == 0)
			{
				openFileDialog.InitialDirectory = properties.LogDirectory;
			}
			if(openFileDialog.FileName.Length == 0)
			{
				openFileDialog.FileName = lastExecutedScript;
			}
			openFileDialog.FilterIndex = lastExecutedScript.Equals(string.Empty) ||
				Path.GetExtension(lastExecutedScript).EndsWith(openFileDialog.DefaultExt) ? 1 : 2;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				RunScript(openFileDialog.FileName);
			}
		}

		/// <summary>
		/// The path is remembered for the next dialog and for the start and stop log messages.
		/// Execution runs through the shared ScriptExecuter, with this pane as both command sender
		/// and reply source.
		/// </summary>
		private void RunScript(string sriptFilePath)
		{
			lastExecutedScript = sriptFilePath;
			ScriptExecuter.Execute(sriptFilePath, this, this);
		}

		private void StopScript()
		{
			ScriptExecuter.Break();
		}
		
		/// <summary>
		/// If opening fails, the error goes to the log viewer and StopLoggingToFile closes any
		/// half-opened writer and unchecks the toolbar button.
		/// </summary>
		private void StartLoggingToFile()
		{
			try
			{
				OpenLogFile("User manually");
				OnStartLogging();
			}
			catch (Exception ex)
			{
				LogViewerPad.AddInternalErrorEvent(Name, ex.Message);
				StopLoggingToFile();
			}
		}

		/// <summary>
		/// With the postfix on, the formatted time is inserted before the extension. For example,
		/// LogFile "terminal.log" with LogFilePostfix "_HHmm" at 14:05 gives "terminal_1405.log",
		/// joined to LogDirectory.
		/// </summary>
		private string GetNewLogFilePath(DateTime openedAt)
		{
			string logDirectory = properties.LogDirectory;
			string logFileName = properties.LogFile;
			if (properties.IsLogFilePostfixUsed)
			{
				logFileName = Path.GetFileNameWithoutExtension(logFileName) +
					openedAt.ToString(properties.LogFilePostfix) + Path.GetExtension(logFileName);
			}
			return Path.Combine(logDirectory, logFileName);
		}

		/// <summary>
		/// Appends to an existing file unless TruncateLogFile is set. The header line records the
		/// open time and reason, and the directory is created if missing. AutoFlush sends each
		/// logged line to disk as it is written.
		/// </summary>
		private void OpenLogFile(string openReason)
		{
			DateTime time = DateTime.Now;
			logPath = GetNewLogFilePath(time);
			string logDir = Path.GetDirectoryName(logPath);
			string resultString = string.Format(TerminalLogFileOpened, logPath);
			string prependLogString = File.Exists(logPath) && !properties.TruncateLogFile ? "\r\n" : "";
			string logString = string.Format(TerminalLogFileOpenedAtOn, prependLogString, time.ToString(LogEvent.DateTimeFormat), openReason);

			if (!Directory.Exists(logDir))
			{
				Directory.CreateDirectory(logDir);
			}
			logStreamWriter = new StreamWriter(logPath, !properties.TruncateLogFile, Encoding.Default);
			logStreamWriter.AutoFlush = true;
			WriteLogFile(logString);
			AddLogEvent(LogStream.Internal, LogStreamLevel.Information, time, resultString);
		}

		/// <summary>
		/// Checks the size before each write. AllowableLogFileSize is in megabytes, so 2 means 2
		/// 097 152 bytes. Once the file is larger, it is reopened with append false, which empties
		/// it, and a truncation note is written before the new text. Write failures are caught, so
		/// sending commands continues if the file cannot be written.
		/// </summary>
		private void WriteLogFile(string text)
		{
			if (logStreamWriter == null)
			{
				return;
			}
			FileInfo logFileInfo = new FileInfo(logPath);
			if (properties.IsLogFileSizeLimited && (properties.AllowableLogFileSize * 1048576 < logFileInfo.Length))
			{
				logStreamWriter.Close();
				logStreamWriter = null;
				DateTime time = DateTime.Now;
				string resultString = string.Format(TerminalLogFileTruncated, logPath);
				string truncateString = string.Format(TerminalLogFileTruncatedAt, time.ToString(LogEvent.DateTimeFormat));
				AddLogEvent(LogStream.Internal, LogStreamLevel.Information, time, resultString);
				logStreamWriter = new StreamWriter(logPath, false, Encoding.Default);
				logStreamWriter.WriteLine(truncateString);
			}
			try
			{
				logStreamWriter.WriteLine(text);
			}
			catch (Exception ex)
			{
				AddLogEvent(LogStream.Internal, LogStreamLevel.Information, DateTime.Now, ex.Message);
			}
		}

		/// <summary>
		/// Used by the toolbar and by the failure path of StartLoggingToFile; it also unchecks the
		/// logging button without raising its click event.
		/// </summary>
		private void StopLoggingToFile()
		{
			CloseLogFile("User manually");
			OnStopLogging();
		}

		/// <summary>
		/// Does nothing when no log is open. The closing line is written before the writer is
		/// closed, and the field is then set to null, so later WriteLogFile calls are ignored.
		/// </summary>
		private void CloseLogFile(string closeReason)
		{
			if (logStreamWriter == null)
			{
				return;
			}
			DateTime time = DateTime.Now;
			string resultString = string.Format(TerminalLogFileClosed, logPath);
			string logString = string.Format(TerminalLogFileClosedAtOn, time.ToString(LogEvent.DateTimeFormat), closeReason);
			AddLogEvent(LogStream.Internal, LogStreamLevel.Information, time, resultString);
			WriteLogFile(logString);
			logStreamWriter.Close();
			logStreamWriter = null;
		}

		/// <summary>
		/// Stores the layout choice in the shared properties and re-applies it; the switch in
		/// OnPropertiesChanged does the rearranging.
		/// </summary>
		private void SetStyle(TerminalStyle style)
		{
			properties.Style = style;
			OnPropertiesChanged();
		}

		/// <summary>
		/// Looks up the non-public instance SetStyle on the control's runtime type and invokes it
		/// with the flag and value.
		/// </summary>
		private static void	SetStyle(Control control, ControlStyles flag, bool value)
		{
			Type controlType = control.GetType();
			MethodInfo dynMethod = controlType.GetMethod("SetStyle", BindingFlags.Instance | BindingFlags.NonPublic);
			dynMethod.Invoke(control, new object[] { flag, value });
		}

		/// <summary>
		/// Moving the caret to the end makes the output view jump to the newest text as soon as
		/// scrolling is switched on.
		/// </summary>
		private void ScrollOn()
		{
			properties.IsScrollEnabled = true;
			OnPropertiesChanged();
			outputRichTextBox.SelectionStart = outputRichTextBox.TextLength;
		}

		private void ScrollOff()
		{
			properties.IsScrollEnabled = false;
			OnPropertiesChanged();
		}

		private static void AddLogEvent(LogStream stream, LogStreamLevel level, DateTime time, string message)
		{
		}

		#endregion		

		#region Sending AT-command

		/// <summary>
		/// Used by the Enter key path, where the command is already typed on the last input line,
		/// so only a line break is added.
		/// </summary>
		private void SendATCommandInternal(string atCommand)
		{
			SendATCommandInternal(atCommand, false);
		}

		/// <summary>
		/// The order matters. Both offsets are taken before the buffer entry is built, and the
		/// history index follows the new entry. The pending reply is cleared before TestDevice, so
		/// ReceiveATResponse only returns replies that arrive after this command is sent.
		/// </summary>
		private void SendATCommandInternal(string atCommand, bool addToInput)
		{
			int inputFirstCharIndex = AddATCommandToInput(addToInput, atCommand);
			int outputFirstCharIndex = AddATCommandToOutput(atCommand);
			int newAtCommandIndex = AddATCommandToBuffer(atCommand, inputFirstCharIndex, outputFirstCharIndex);
			SetLastCmdReceivedFromHistory(newAtCommandIndex);
			WriteLogFile(atCommand);
			ClearATResponse();
			TestDevice(atCommand);
		}

		/// <summary>
		/// When called off the UI thread, as from a script, it re-invokes itself on the UI thread
		/// and blocks until the offset is returned. Otherwise it may trim old history first and
		/// then appends or terminates the command line, returning its start offset in the input
		/// box.
		/// </summary>
		private int AddATCommandToInput(bool addToInput, string atCommand)
		{
			int inputFirstCharIndex;

			if (inputRichTextBox.InvokeRequired)
			{
				AddATCommandToInputCallback showResultCallback = new AddATCommandToInputCallback(AddATCommandToInput);
				IAsyncResult result = BeginInvoke(showResultCallback, new object[] { addToInput, atCommand });
				result.AsyncWaitHandle.WaitOne();
				inputFirstCharIndex = (int)EndInvoke(result);
			}
			else
			{
				if (properties.IsNumberOfViewLinesLimited)
				{
					int currentInputLinesCount = inputRichTextBox.Lines.GetLength(0);
					int currentOutputLinesCount = outputRichTextBox.Lines.GetLength(0);
					if (currentInputLinesCount > properties.NumberOfViewLines || currentOutputLinesCount > properties.NumberOfViewLines)
					{
						int linesCountShift = currentInputLinesCount - properties.NumberOfViewLines;
						int linesCountThreshold = currentOutputLinesCount - properties.NumberOfViewLines;
						CommandBuffer commandBuffer = null;
						foreach (CommandBuffer cmdBuf in ATCmdBuf)
						{
							if ((currentOutputLinesCount > properties.NumberOfViewLines && outputRichTextBox.GetLineFromCharIndex(cmdBuf.OutputLineFirshChar) > linesCountThreshold) ||
								(currentInputLinesCount > properties.NumberOfViewLines && inputRichTextBox.GetLineFromCharIndex(cmdBuf.InputLineFirshChar) > linesCountShift))
							{
								commandBuffer = cmdBuf;
								break;
							}
						}
						if (commandBuffer != null)
						{
							inputRichTextBox.RememberSelection();
							inputRichTextBox.Select(0, commandBuffer.InputLineFirshChar);
							// The input box may be read-only because of the SelectionChanged rule,
							// and Cut does nothing on a read-only box.
							inputRichTextBox.ReadOnly = false;
							inputRichTextBox.Cut();
							inputRichTextBox.RestoreSelection();

							try
							{
								outputRichTextBox.RememberSelection();
								outputRichTextBox.Select(0, commandBuffer.OutputLineFirshChar);
								outputRichTextBox.ReadOnly = false;
								outputRichTextBox.Cut();
								// The output box is put back to read-only straight after the cut.
								outputRichTextBox.ReadOnly = true;
							}
							finally
							{
								// The earlier selection is restored only when auto scroll is off;
								// with scrolling on, the view is left at the end.
								if (!outputRichTextBox.AutoScrollEnabled)
								{
									outputRichTextBox.RestoreSelection();
								}
							}

							// Drops the buffer entries for commands whose text was just cut, so
							// the kept entry becomes the first.
							ATCmdBuf.RemoveRange(0, ATCmdBuf.IndexOf(commandBuffer));
						}
					}
				}

				if (addToInput)
				{
					// A new command starts at the current end of the text and gets its own line.
					inputFirstCharIndex = inputRichTextBox.TextLength;
					inputRichTextBox.AppendText(atCommand + "\r\n");
				}
				else
				{
					// The typed command is already the tail of the text. For example, with
					// "AT\r\nATI" (length 7) and command "ATI", the start offset is 7 - 3 = 4.
					inputFirstCharIndex = inputRichTextBox.TextLength - atCommand.Length;
					inputRichTextBox.AppendText("\r\n");
				}
			}
			// Pumps messages so the new text is painted even while a script loop is running.
			Application.DoEvents();
			return inputFirstCharIndex;
		}

		/// <summary>
		/// Echoes the command into the output box in the control's default (command) colour and
		/// returns where it starts. It marshals to the UI thread and waits when called from another
		/// thread.
		/// </summary>
		private int AddATCommandToOutput(string atCommand)
		{
			int outputFirstCharIndex;
			if (outputRichTextBox.InvokeRequired)
			{
				AddATCommandToOutputCallback showResultCallback = new AddATCommandToOutputCallback(AddATCommandToOutput);
				IAsyncResult result = BeginInvoke(showResultCallback, new object[] { atCommand });
				result.AsyncWaitHandle.WaitOne();
				outputFirstCharIndex = (int)EndInvoke(result);
			}
			else
			{
				outputFirstCharIndex = outputRichTextBox.TextLength;
				try
				{
					outputRichTextBox.RememberSelection();
					outputRichTextBox.AppendText(atCommand + "\r\n");
				}
				finally
				{
					if (!outputRichTextBox.AutoScrollEnabled)
					{
						outputRichTextBox.RestoreSelection();
					}
				}
			}
			Application.DoEvents();
			return outputFirstCharIndex;
		}

		/// <summary>
		/// The new entry is always last, so its index is Count - 1, read inside the same lock as
		/// the Add.
		/// </summary>
		private int AddATCommandToBuffer(string atCommand, int inputFirsCharIndex, int outputFirsCharIndex)
		{
			int index;
			lock (ATCmdBuf)
			{
				ATCmdBuf.Add(new CommandBuffer(atCommand, inputFirsCharIndex, outputFirsCharIndex));
				index = ATCmdBuf.Count - 1;
			}
			return index;
		}

		private void SetLastCmdReceivedFromHistory(int index)
		{
			lock (this)
			{
				lastCmdReceivedFromHistory = index + 1;
			}
		}

		/// <summary>
		/// Without a connected context the command is only shown and logged.
		/// </summary>
		private void TestDevice(string atCommand)
		{
			if (connection != null)
			{
				connection.TestDevice(atCommand);
			}
		}

		private void ClearATResponse()
		{
			lock (this)
			{
				hasATResponse = false;
				atResponse = string.Empty;
			}
		}

		private void SetATResponse(string response)
		{
			lock (this)
			{
				hasATResponse = true;
				atResponse = response;
			}
		}

		/// <summary>
		/// Appends the reply and recolours only the reply characters with OutputWndResForeColor,
		/// which keeps responses distinct from echoed commands. DeselectAll follows so the
		/// colouring selection is not left visible.
		/// </summary>
		private int AddATResponseToOutput(string response)
		{
			int outputFirstCharIndex;

			if (outputRichTextBox.InvokeRequired)
			{
				AddATResponseToOutputCallback showResultCallback = new AddATResponseToOutputCallback(AddATResponseToOutput);
				IAsyncResult result = BeginInvoke(showResultCallback, new object[] { response });
				result.AsyncWaitHandle.WaitOne();
				outputFirstCharIndex = (int)EndInvoke(result);
			}
			else
			{
				outputFirstCharIndex = outputRichTextBox.TextLength;
				try
				{
					outputRichTextBox.RememberSelection();
					int firsCharIndex = outputRichTextBox.TextLength;
					outputRichTextBox.AppendText(response + "\r\n");
					outputRichTextBox.Select(firsCharIndex, response.Length);
					outputRichTextBox.SelectionColor = properties.OutputWndResForeColor;
					outputRichTextBox.DeselectAll();
				}
				finally
				{
					if (!outputRichTextBox.AutoScrollEnabled)
					{
						outputRichTextBox.RestoreSelection();
					}
				}
			}
			Application.DoEvents();
			return outputFirstCharIndex;
		}

		/// <summary>
		/// The reply is shown and logged before it is published, so a script that receives it sees
		/// the output already updated.
		/// </summary>
		private void ReceiveATResponseInternal(string response)
		{
			AddATResponseToOutput(response);
			WriteLogFile(response);
			SetATResponse(response);
		}

		#endregion

		#region Handling UI events

		/// <summary>
		/// Keys match those given to the tools in InitializeComponent, and unknown keys are
		/// ignored. For state buttons, Checked already holds the new state when this runs, so it
		/// decides between on and off.
		/// </summary>
		private void terminalTBManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			if (e.Tool == null || e.Tool.Key == null)
			{
				return;
			}
			switch (e.Tool.Key)
			{
				case "ADD_TO_MAP":
					AddToMap();
					break;

				case "INPUT_CUT":
					InputCut();
					break;

				case "INPUT_COPY":
					InputCopy();
					break;

				case "INPUT_PASTE":
					InputPaste();
					break;

				case "INPUT_SELECT_ALL":
					InputSelectAll();
					break;

				case "OUTPUT_CUT":
					OutputCut();
					break;

				case "OUTPUT_COPY":
					OutputCopy();
					break;

				case "OUTPUT_PASTE":
					OutputPaste();
					break;

				case "OUTPUT_SELECT_ALL":
					OutputSelectAll();
					break;

				case "SCRIPT_RUN":
					RunScript();
					break;

				case "SCRIPT_STOP":
					StopScript();
					break;

				case "SCROLL_ENABLED":
					if (((StateButtonTool)e.Tool).Checked)
					{
						ScrollOn();
					}
					else
					{
						ScrollOff();
					}
					break;

				case "LOGGING_START_STOP":
					if (((StateButtonTool)e.Tool).Checked)
					{
						StartLoggingToFile();
					}
					else
					{
						StopLoggingToFile();
					}
					break;

				case "CLEAR":
					Clear();
					break;

				case "SAVE_INPUT_AS":
					SaveInputAs();
					break;

				case "SAVE_RESPONSES_AS":
					SaveResponsesAs();
					break;

				case "INTOP_OUTBOTTOM":
					SetStyle(TerminalStyle.InTopOutBottom);
					break;

				case "INBOTTOM_OUTTOP":
					SetStyle(TerminalStyle.InBottomOutTop);
					break;

				case "INLEFT_OUTRIGHT":
					SetStyle(TerminalStyle.InLeftOutRight);
					break;

				case "INRIGHT_OUTLEFT":
					SetStyle(TerminalStyle.InRightOutLeft);
					break;
			}			
		}

		/// <summary>
		/// Updates menu items just before a popup opens, based on the current selection and logging
		/// state.
		/// </summary>
		private void terminalTBManager_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
		{
			if (e.Tool == null || e.Tool.Key == null)
			{
				return;
			}
			switch (e.Tool.Key)
			{
				case "SAVE":
					// Builds the caption from the customizer caption "Start/Stop Logging to File",
					// where "/" is at 5 and the first space at 10. When not logging it gives
					// "Start" + " Logging to File"; when logging it gives "Stop" + " Logging to
					// File".
					string caption = buttonLoggingStartStop.SharedProps.CustomizerCaption;
					int startIndex = caption.IndexOf("/");
					int endIndex = caption.IndexOf(" ");
					if (startIndex != -1 && endIndex != -1)
					{
						caption = (!buttonLoggingStartStop.Checked ? caption.Remove(startIndex) : caption.Remove(endIndex).Substring(startIndex + 1)) + caption.Substring(endIndex);
					}
					buttonLoggingStartStop.SharedProps.Caption = caption;
					break;

				case "INPUT":
					DataFormats.Format format = DataFormats.GetFormat(DataFormats.Text);
					int firstLine = inputRichTextBox.GetLineFromCharIndex(inputRichTextBox.SelectionStart);
					int lastLine = inputRichTextBox.GetLineFromCharIndex(inputRichTextBox.SelectionStart + inputRichTextBox.SelectionLength);

					// Mapping a key needs a single-line command, so the selection must be
					// non-empty and start and end on the same line.
					buttonAddToMap.SharedProps.Enabled = (firstLine == lastLine) && (inputRichTextBox.SelectionLength > 0);
					buttonInputCopy.SharedProps.Enabled = inputRichTextBox.SelectionLength > 0;
					buttonInputPaste.SharedProps.Enabled = inputRichTextBox.CanPaste(format);
					break;

				case "OUTPUT":
					buttonOutputCopy.SharedProps.Enabled = outputRichTextBox.SelectionLength > 0;
					// Paste stays disabled for the output box because it is read-only.
					buttonOutputPaste.SharedProps.Enabled = false;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Only the last line is editable. Placing the caret on an earlier line makes the box
		/// read-only, so sent commands cannot be altered in place.
		/// </summary>
		private void inputRichTextBox_SelectionChanged(object sender, EventArgs e)
		{
			int lastLine = inputRichTextBox.Lines.Length - 1;
			int currLine = inputRichTextBox.GetLineFromCharIndex(inputRichTextBox.SelectionStart);
			inputRichTextBox.ReadOnly = currLine < lastLine;
		}

		/// <summary>
		/// Finds the buffer entry whose input offset equals the start of the clicked line. It
		/// selects that command in the input box and its echo in the output box, then scrolls the
		/// output to it. It stops if there is no entry or the output offset lies beyond the current
		/// output text.
		/// </summary>
		private void inputRichTextBox_DoubleClick(object sender, EventArgs e)
		{
			CommandBuffer cmdBuf = ATCmdBuf.GetItemByInputFirstLineCharIndex(inputRichTextBox.GetFirstCharIndexOfCurrentLine());

			if (cmdBuf == null || cmdBuf.OutputLineFirshChar >= outputRichTextBox.TextLength)
			{
				return;
			}

			int selLen = inputRichTextBox.LineLengthByFirstCharIndexOfLine(cmdBuf.InputLineFirshChar);
			if (selLen != -1)
			{
				inputRichTextBox.Select(cmdBuf.InputLineFirshChar, selLen);
			}
			int resSelLen = outputRichTextBox.LineLengthByFirstCharIndexOfLine(cmdBuf.OutputLineFirshChar);
			if (resSelLen != -1)
			{
				outputRichTextBox.Select(cmdBuf.OutputLineFirshChar, resSelLen);
			}
			outputRichTextBox.ScrollToCaret();
		}

		/// <summary>
		/// Blocks the rich-text box's own formatting shortcuts and routes clipboard keys through
		/// the text-only helpers. It then handles history recall, Enter and mapped keys, in that
		/// order.
		/// </summary>
		private void inputRichTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			int lastLine = inputRichTextBox.Lines.Length - 1;
			int currLine = inputRichTextBox.GetLineFromCharIndex(inputRichTextBox.SelectionStart);

			if ((e.Control && e.Shift && e.KeyCode == Keys.L) || // Ctrl + Shift + L  = Change letters register
				(e.Control && e.KeyCode == Keys.T) ||            // Ctrl + T           = Transpose characters
				(e.Control && e.KeyCode == Keys.E) ||            // Ctrl + E           = Spell check
				(e.Control && e.KeyCode == Keys.D1) ||           // Ctrl + 1           = Increase/restore font size by 1 pt
				(e.Control && e.KeyCode == Keys.D2) ||           // Ctrl + 2           = Decrease font size by 1 pt
				(e.Control && e.KeyCode == Keys.D5)              // Ctrl + 5           = Reset font size 10 pt
				)
			{
				e.SuppressKeyPress = true;
			}
			else if (e.Control && e.KeyCode == Keys.A)           // Ctrl + A   = Select all
			{
				e.SuppressKeyPress = true;
				InputSelectAll();
			}
			else if ((e.Control && e.KeyCode == Keys.X) ||       // Ctrl + X   = Cut to, Shift + Del  = Cut to
				(e.Shift && e.KeyCode == Keys.Delete))
			{
				e.SuppressKeyPress = true;
				InputCut();
			}
			else if ((e.Control && e.KeyCode == Keys.C) ||       // Ctrl + C   = Copy to, Ctrl + Ins  = Copy to
				(e.Control && e.KeyCode == Keys.Insert))
			{
				e.SuppressKeyPress = true;
				InputCopy();
			}
			else if ((e.Control && e.KeyCode == Keys.V) ||       // Ctrl + V   = Past from, Shift + Ins  = Past from
				(e.Shift && e.KeyCode == Keys.Insert))
			{
				e.SuppressKeyPress = true;
				InputPaste();
			}

			if (e.Control && !e.Alt && !e.Shift)
			{
				if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
				{
					e.SuppressKeyPress = true;
					if (currLine < lastLine || inputRichTextBox.Lines.GetLength(0) <= 1)
					{
						return;
					}

					int linesCount = inputRichTextBox.Lines.GetLength(0) - 1;

					if (e.KeyCode == Keys.Up)
					{
						lastCmdReceivedFromHistory--;
						if (lastCmdReceivedFromHistory < 0)
						{
							lastCmdReceivedFromHistory = linesCount - 1;
						}
					}
					else
					{
						lastCmdReceivedFromHistory++;
						if (lastCmdReceivedFromHistory > linesCount - 1)
						{
							lastCmdReceivedFromHistory = 0;
						}
					}

					if (lastCmdReceivedFromHistory >= inputRichTextBox.Lines.GetLength(0))
					{
						return;
					}

					string atCommand = inputRichTextBox.Lines[lastCmdReceivedFromHistory];
					// Selects the whole last line, from TextLength minus its length, so the
					// recalled command replaces whatever was being typed.
					inputRichTextBox.Select(inputRichTextBox.TextLength - inputRichTextBox.Lines[linesCount].Length, inputRichTextBox.Lines[linesCount].Length);
					inputRichTextBox.SelectedText = atCommand;
					inputRichTextBox.DeselectAll();
					return;
				}
			}
			
			// Enter is handled only on the last line, and the key press is always suppressed so
			// the box does not insert its own line break. AddATCommandToInput appends the "\r\n"
			// itself.
			if (e.KeyCode == Keys.Enter && lastLine > -1 && currLine >= lastLine)
			{
				// The command is sent only when the caret is at the very end and the line is not
				// blank.
				if (inputRichTextBox.SelectionStart != inputRichTextBox.Text.Length || inputRichTextBox.Lines[lastLine].Trim().Equals(String.Empty))
				{
					// Ignore ENTER key or empty string
					e.SuppressKeyPress = true;
					return;
				}
				
				e.SuppressKeyPress = true;
				SendATCommandInternal(inputRichTextBox.Lines[lastLine].Trim());
				return;
			}

			// Mapped keys are looked up by KeyData, which includes the modifiers. They work only
			// with Ctrl, Alt or Shift held and on the last line.
			if (currLine >= lastLine && (e.Control || e.Alt || e.Shift))
			{
				KeyAction keyAction = properties.KeyActionList.GetItemByKeyCode(e.KeyData);
				if (keyAction == null)
				{
					return;
				}

				switch (keyAction.Action)
				{
					case KeyActionType.SendCommand:
						// Inserts the mapped text at the end without sending it; the user still
						// presses Enter to send.
						inputRichTextBox.AppendText(keyAction.Argument);
						e.SuppressKeyPress = true;
						break;

					// Asks for confirmation and checks the file exists before handing the path to
					// RunScript.
					case KeyActionType.RunScriptFile:
						DialogResult dlgResult = MessageBox.Show(this, string.Format(DoYouWantToRunTheScript, keyAction.Argument),
							Exclamation, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						if (dlgResult == DialogResult.Yes)
						{
							if (!File.Exists(keyAction.Argument))
							{
								MessageBox.Show(this, string.Format(TheScriptFileNotFound, keyAction.Argument),
									Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
							}
							else
							{
								RunScript(keyAction.Argument);
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// The output box is read-only, so cut and paste keys are swallowed without action, while
		/// copy and select-all still work.
		/// </summary>
		private void outputRichTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.Control && e.Shift && e.KeyCode == Keys.L) || // Ctrl + Shift + L  = Change letters register
				(e.Control && e.KeyCode == Keys.T) ||            // Ctrl + T           = Transpose characters
				(e.Control && e.KeyCode == Keys.E) ||            // Ctrl + E           = Spell check
				(e.Control && e.KeyCode == Keys.D1) ||           // Ctrl + 1           = Increase/restore font size by 1 pt
				(e.Control && e.KeyCode == Keys.D2) ||           // Ctrl + 2           = Decrease font size by 1 pt
				(e.Control && e.KeyCode == Keys.D5)              // Ctrl + 5           = Reset font size 10 pt
				)
			{
				e.SuppressKeyPress = true;
			}
			else if (e.Control && e.KeyCode == Keys.A)			// Ctrl + A   = Select all
			{
				e.SuppressKeyPress = true;
				OutputSelectAll();
			}
			else if ((e.Control && e.KeyCode == Keys.X) ||		// Ctrl + X   = Cut to, Shift + Del  = Cut to
				(e.Shift && e.KeyCode == Keys.Delete))
			{
				e.SuppressKeyPress = true;
			}
			else if ((e.Control && e.KeyCode == Keys.C) ||		// Ctrl + C   = Copy to, Ctrl + Ins  = Copy to
				(e.Control && e.KeyCode == Keys.Insert))
			{
				e.SuppressKeyPress = true;
				OutputCopy();
			}
			else if ((e.Control && e.KeyCode == Keys.V) ||		// Ctrl + V   = Past from, Shift + Ins  = Past from
				(e.Shift && e.KeyCode == Keys.Insert))
			{
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Saves the splitter position as a percentage of the pane's Height or Width, depending on
		/// orientation. For example, 194 of 446 pixels is about 43.5, and OnPropertiesChanged turns
		/// it back into 194. Moves while the pane is hidden are not stored.
		/// </summary>
		private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (!Visible)
			{
				return;
			}
			switch (properties.Style)
			{
				case TerminalStyle.InTopOutBottom:
				case TerminalStyle.InBottomOutTop:
					properties.SplitterDistance = (splitContainer.SplitterDistance * 100.0) / Height;
					break;

				case TerminalStyle.InLeftOutRight:
				case TerminalStyle.InRightOutLeft:
					properties.SplitterDistance = (splitContainer.SplitterDistance * 100.0) / Width;
					break;
			}
		}

		private void OnScriptExecuterExecutionStarted(object sender, EventArgs e)
		{
			OnScriptExecutionStarted();
		}

		private void OnScriptExecuterExecutionStopped(object sender, EventArgs e)
		{
			OnScriptExecutionStopped();
		}

		/// <summary>
		/// Static because its helper only writes to the static log routine.
		/// </summary>
		private static void OnScriptExecuterExecutionError(object sender, ScriptErrorEventArgs e)
		{
			OnScriptExecutionError(e);
		}

		/// <summary>
		/// Every toolbar state change here is made with toolbar events off, so setting tool
		/// properties in code cannot fire ToolClick. The previous event state is restored in
		/// finally. The view is cleared on connect when IsClsOnHandsetCon is set.
		/// </summary>
		private void OnPortOpened()
		{
			bool eventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
			toolbarsManager.EventManager.AllEventsEnabled = false;
			try
			{
				if (buttonSriptRun != null && !buttonSriptRun.SharedProps.Enabled)
				{
					buttonSriptRun.SharedProps.Enabled = true;
				}

				if (buttonSriptStop != null && !buttonSriptStop.SharedProps.Enabled)
				{
					buttonSriptStop.SharedProps.Enabled = true;
				}

                if (properties.IsClsOnHandsetCon)
                {
                    Clear();
                }
			}
			finally
			{
				toolbarsManager.EventManager.AllEventsEnabled = eventsEnabled;
			}
		}

		/// <summary>
		/// Disables the script buttons, clears the view when IsClsOnHandsetDiscon is set, and
		/// breaks any running script.
		/// </summary>
		private void OnPortClosed()
		{
			bool eventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
			toolbarsManager.EventManager.AllEventsEnabled = false;
			try
			{
				if (buttonSriptRun != null && buttonSriptRun.SharedProps.Enabled)
				{
					buttonSriptRun.SharedProps.Enabled = false;
				}

				if (buttonSriptStop != null && buttonSriptStop.SharedProps.Enabled)
				{
					buttonSriptStop.SharedProps.Enabled = false;
				}

				if (properties.IsClsOnHandsetDiscon)
				{
					Clear();
				}

				if (IsScriptRunning)
				{
					StopScript();
				}
			}
			finally
			{
				toolbarsManager.EventManager.AllEventsEnabled = eventsEnabled;
			}
		}

		/// <summary>
		/// Run and Stop swap visibility while a script runs. Stop starts hidden, as set in
		/// InitializeComponent.
		/// </summary>
		private void OnScriptExecutionStarted()
		{
			bool eventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
			toolbarsManager.EventManager.AllEventsEnabled = false;
			try
			{
				if (buttonSriptRun != null && buttonSriptRun.SharedProps.Visible)
				{
					buttonSriptRun.SharedProps.Visible = false;
				}

				if (buttonSriptStop != null && !buttonSriptStop.SharedProps.Visible)
				{
					buttonSriptStop.SharedProps.Visible = true;
				}

				isScriptRunning = true;

				AddLogEvent(LogStream.Internal, LogStreamLevel.Information, DateTime.Now, string.Format(ExecutionOfTerminalScriptStarted, lastExecutedScript));
			}
			finally
			{
				toolbarsManager.EventManager.AllEventsEnabled = eventsEnabled;
			}
		}

		/// <summary>
		/// Puts Run back, hides Stop and clears the running flag that OnPortClosed checks.
		/// </summary>
		private void OnScriptExecutionStopped()
		{
			bool eventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
			toolbarsManager.EventManager.AllEventsEnabled = false;
			try
			{
				if (buttonSriptRun != null && !buttonSriptRun.SharedProps.Visible)
				{
					buttonSriptRun.SharedProps.Visible = true;
				}

				if (buttonSriptStop != null && buttonSriptStop.SharedProps.Visible)
				{
					buttonSriptStop.SharedProps.Visible = false;
				}

				isScriptRunning = false;

				AddLogEvent(LogStream.Internal, LogStreamLevel.Information, DateTime.Now, string.Format(ExecutionOfTerminalScriptStopped, lastExecutedScript));
			}
			finally
			{
				toolbarsManager.EventManager.AllEventsEnabled = eventsEnabled;
			}
		}

		private static void OnScriptExecutionError(ScriptErrorEventArgs e)
		{
			AddLogEvent(LogStream.Internal, LogStreamLevel.Error, DateTime.Now, e.GetException().InnerException.Message);
		}

		/// <summary>
		/// Sets Checked with events off, so marking the button does not loop back into ToolClick
		/// and start logging again.
		/// </summary>
		private void OnStartLogging()
		{
			bool eventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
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
				toolbarsManager.EventManager.AllEventsEnabled = eventsEnabled;
			}
		}

		/// <summary>
		/// Same pattern as OnStartLogging: unchecks without triggering StopLoggingToFile again.
		/// </summary>
		private void OnStopLogging()
		{
			bool eventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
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
				toolbarsManager.EventManager.AllEventsEnabled = eventsEnabled;
			}
		}

		/// <summary>
		/// Applies each property only when it differs from the control's current value. It then
		/// arranges the split for the chosen style and gives the STYLE popup that style's icon.
		/// Toolbar events are off throughout, so checking the scroll button does not re-enter
		/// ScrollOn or ScrollOff.
		/// </summary>
		private void OnPropertiesChanged()
		{
			bool eventsEnabled = toolbarsManager.EventManager.AllEventsEnabled;
			toolbarsManager.EventManager.AllEventsEnabled = false;
			try
			{
				if (buttonScrollEnabled != null && buttonScrollEnabled.Checked != properties.IsScrollEnabled)
				{
					buttonScrollEnabled.Checked = properties.IsScrollEnabled;
				}
				if (outputRichTextBox.AutoScrollEnabled != properties.IsScrollEnabled)
				{
					outputRichTextBox.AutoScrollEnabled = properties.IsScrollEnabled;
				}
				if (inputRichTextBox.BackColor != properties.InputWndBackColor)
				{
					inputRichTextBox.BackColor = properties.InputWndBackColor;
				}
				if (inputRichTextBox.ForeColor != properties.InputWndForeColor)
				{
					inputRichTextBox.ForeColor = properties.InputWndForeColor;
				}
				if (outputRichTextBox.BackColor != properties.OutputWndBackColor)
				{
					outputRichTextBox.BackColor = properties.OutputWndBackColor;
				}
				if (outputRichTextBox.ForeColor != properties.OutputWndCmdForeColor)
				{
					outputRichTextBox.ForeColor = properties.OutputWndCmdForeColor;
				}

				double distance = properties.SplitterDistance;

				switch (properties.Style)
				{
					case TerminalStyle.InTopOutBottom:
						if (splitContainer.Orientation != Orientation.Horizontal)
						{
							splitContainer.Orientation = Orientation.Horizontal;
						}
						// The boxes are re-parented only when neither is already in its target
						// panel, which avoids clearing the panels on every refresh.
						if (!splitContainer.Panel1.Contains(inputRichTextBox) && !splitContainer.Panel2.Contains(outputRichTextBox))
						{
							splitContainer.Panel1.Controls.Clear();
							splitContainer.Panel2.Controls.Clear();
							splitContainer.Panel1.Controls.Add(inputRichTextBox);
							splitContainer.Panel2.Controls.Add(outputRichTextBox);
						}
						// Converts the stored percentage back to pixels, such as Round(446 × 43.5
						// / 100) = 194.
						splitContainer.SplitterDistance = Convert.ToInt32(Math.Round(Height * distance / 100.0));
						popupMenuStyle.SharedProps.AppearancesSmall.Appearance.Image =
							toolIntopOutbottom.SharedProps.AppearancesSmall.Appearance.Image;

						break;

					case TerminalStyle.InBottomOutTop:
						if (splitContainer.Orientation != Orientation.Horizontal)
						{
							splitContainer.Orientation = Orientation.Horizontal;
						}
						if (!splitContainer.Panel1.Contains(outputRichTextBox) && !splitContainer.Panel2.Contains(inputRichTextBox))
						{
							splitContainer.Panel1.Controls.Clear();
							splitContainer.Panel2.Controls.Clear();
							splitContainer.Panel1.Controls.Add(outputRichTextBox);
							splitContainer.Panel2.Controls.Add(inputRichTextBox);
						}
						splitContainer.SplitterDistance = Convert.ToInt32(Math.Round(Height * distance / 100.0));
						popupMenuStyle.SharedProps.AppearancesSmall.Appearance.Image =
							toolInbottomOuttop.SharedProps.AppearancesSmall.Appearance.Image;
						break;

					case TerminalStyle.InLeftOutRight:
						if (splitContainer.Orientation != Orientation.Vertical)
						{
							splitContainer.Orientation = Orientation.Vertical;
						}
						if (!splitContainer.Panel1.Contains(inputRichTextBox) && !splitContainer.Panel2.Contains(outputRichTextBox))
						{
							splitContainer.Panel1.Controls.Clear();
							splitContainer.Panel2.Controls.Clear();
							splitContainer.Panel1.Controls.Add(inputRichTextBox);
							splitContainer.Panel2.Controls.Add(outputRichTextBox);
						}
						// In side-by-side layouts the percentage is taken of Width instead of
						// Height, matching splitContainer_SplitterMoved.
						splitContainer.SplitterDistance = Convert.ToInt32(Math.Round(Width * distance / 100.0));
						popupMenuStyle.SharedProps.AppearancesSmall.Appearance.Image =
							toolInleftOutright.SharedProps.AppearancesSmall.Appearance.Image;
						break;

					case TerminalStyle.InRightOutLeft:
						if (splitContainer.Orientation != Orientation.Vertical)
						{
							splitContainer.Orientation = Orientation.Vertical;
						}
						if (!splitContainer.Panel1.Contains(outputRichTextBox) && !splitContainer.Panel2.Contains(inputRichTextBox))
						{
							splitContainer.Panel1.Controls.Clear();
							splitContainer.Panel2.Controls.Clear();
							splitContainer.Panel1.Controls.Add(outputRichTextBox);
							splitContainer.Panel2.Controls.Add(inputRichTextBox);
						}
						splitContainer.SplitterDistance = Convert.ToInt32(Math.Round(Width * distance / 100.0));
						popupMenuStyle.SharedProps.AppearancesSmall.Appearance.Image =
							toolInrightOutleft.SharedProps.AppearancesSmall.Appearance.Image;
						break;
				}				
			}
			finally
			{
				toolbarsManager.EventManager.AllEventsEnabled = eventsEnabled;
			}
		}

		#endregion

		#region Overridden members

		/// <summary>Get help keyworld</summary>
		protected override string HelpKeyWord
		{
			// Keyword the help system opens for this pane.
			get { return "Terminal"; }
		}

		#endregion Overridden members
	}
}
