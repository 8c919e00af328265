using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using BELNEZO.DeviceManager.Communication;
using BELNEZO.DeviceManager.Services;
using ComProxy = BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.DeviceManager.Forms
{
	/// <summary>
	/// Implements phone create and modify dialog.
	/// </summary>
	public class PhoneDialog : BaseDialog
	{
		#region Constants
		/// <summary>The control index to link with help content.</summary>
		private const string HELP_INDEX = "Add Phone";
		
		/// <summary>Text to be used in warning message box content.</summary>
		private const string MESSAGEBOX_FAIL_TEXT = "No device found. Please check ports settings and try again.";
		
		/// <summary>Caption to be used in warning message box content.</summary>
		private const string MESSAGEBOX_FAIL_CAPTION = "Warning";
		
		/// <summary>Text to be used in information message box content.</summary>
		private const string MESSAGEBOX_OK_TEXT = "Device {0} found. Please press OK button to save phone settings.";

		/// <summary>Caption to be used in information message box content.</summary>
		private const string MESSAGEBOX_OK_CAPTION = "Information";

		/// <summary>Default phone model name.</summary>
		private const string PhoneModelUnknown = "Unknown";

		/// <summary>Text to be used in unable to fetch name error message box content.</summary>
		private const string MESSAGEBOX_UNABLE_GET_NAME_TEXT = "Unable to get phone model.";
			
		/// <summary>Caption to be used in warning message box content.</summary>
		private const string MESSAGEBOX_CAPTION_WARNING_TEXT = "Warning";
		#endregion

		#region Controls
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.IContainer components;

		/// <summary>The control that represents a phone type.</summary>
		private Infragistics.Win.Misc.UltraLabel ulName;

		/// <summary>The control that represents a modem port type.</summary>
		private Infragistics.Win.Misc.UltraLabel ulModemPort;

		/// <summary>The control that represents a remote debug flag.</summary>
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceRemoteDebug;

		/// <summary>The control that represents a remote address.</summary>
		private Infragistics.Win.Misc.UltraLabel ulRemoteAddress;

		/// <summary>The control that represents a remote port.</summary>
		private Infragistics.Win.Misc.UltraLabel ulRemotePort;

		/// <summary>The control that represents a port number.</summary>
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneRemotePort;

		/// <summary>The control that represents middle line.</summary>
		private System.Windows.Forms.Label lMiddleLine;

		/// <summary>The control that represents a data port type.</summary>
		private Infragistics.Win.Misc.UltraLabel ulDataPort;

		/// <summary>The control that represents a modem port configuration button.</summary>
		private Infragistics.Win.Misc.UltraButton ubModemPortConfigure;

		/// <summary>The control that represents a modem port type editor.</summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor uceModemPort;

		/// <summary>The control that represents a data port type editor.</summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor uceDataPort;

		/// <summary>The control that represents a data port configuration button.</summary>
		private Infragistics.Win.Misc.UltraButton ubDataPortConfigure;

		/// <summary>The control that represents a top line.</summary>
		private System.Windows.Forms.Label lTopLine;

		/// <summary>The control that represents a remote ip address editor.</summary>
		private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit umeRemoteIPAddress;

		/// <summary>The control that represents a radio port choosing button.</summary>
		private Infragistics.Win.Misc.UltraButton ubChooseFromList;

		/// <summary>The control that represents a connection test button.</summary>
		private Infragistics.Win.Misc.UltraButton ubTest;
		
		/// <summary>The control that represents a timout generator.</summary>
		private System.Windows.Forms.Timer testTimer;

		/// <summary>The control that represents photo model type label.</summary>
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;

		/// <summary>The control that represents photo model type editor.</summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor modelSelectionComboEditor;

		/// <summary>The control that represents device information request timer.</summary>
		private System.Windows.Forms.Timer deviceInfoTimer;
		#endregion

		#region Variables

		#region Controls

		/// <summary>The serial port settings for modem endpoint.</summary>
		private ComProxy.cp_conf modemPortSettings;

		/// <summary>The serial port settings for data endpoint.</summary>
		private ComProxy.cp_conf dataPortSettings;

		/// <summary>The message used for requesting device information.</summary>
		private DeviceInfoMessage dev_info_get_msg;
		#endregion

		#region Misc
		/// <summary>The service used for accessing phone management methods.</summary>
		private PhoneService phoneService;

		/// <summary>The service used for testing connectivity relative methods.</summary>
		private CommunicationService connectionService;

		/// <summary>The testing connection object.</summary>
		private IConnectionCtx testConnection;

		/// <summary>The connection test procedure status flag.</summary>
		private bool testOk;

		/// <summary>The current test communication type index.</summary>
		private int currentTypeIndex;
		
		/// <summary>The communication type the test connection was established with.</summary>
		private ComProxy.CP_COMM commType;
		#endregion

		#region Utility
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneDialog));
			Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton("BROWSE");
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton("BROWSE");
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			this.ulName = new Infragistics.Win.Misc.UltraLabel();
			this.ulModemPort = new Infragistics.Win.Misc.UltraLabel();
			this.uceRemoteDebug = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ulRemoteAddress = new Infragistics.Win.Misc.UltraLabel();
			this.ulRemotePort = new Infragistics.Win.Misc.UltraLabel();
			this.uneRemotePort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.lMiddleLine = new System.Windows.Forms.Label();
			this.ubModemPortConfigure = new Infragistics.Win.Misc.UltraButton();
			this.ubDataPortConfigure = new Infragistics.Win.Misc.UltraButton();
			this.uceModemPort = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.uceDataPort = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ubChooseFromList = new Infragistics.Win.Misc.UltraButton();
			this.umeRemoteIPAddress = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
			this.ulDataPort = new Infragistics.Win.Misc.UltraLabel();
			this.lTopLine = new System.Windows.Forms.Label();
			this.ubTest = new Infragistics.Win.Misc.UltraButton();
			this.testTimer = new System.Windows.Forms.Timer(this.components);
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.modelSelectionComboEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.deviceInfoTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uneRemotePort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uceModemPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uceDataPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modelSelectionComboEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// ubHelp
			// 
			this.ubHelp.Enabled = false;
			this.ubHelp.Location = new System.Drawing.Point(77, 271);
			this.ubHelp.TabIndex = 22;
			this.ubHelp.Visible = false;
			// 
			// ubOk
			// 
			this.ubOk.Enabled = false;
			this.helpProvider.SetHelpString(this.ubOk, "Creates new phone");
			this.ubOk.Location = new System.Drawing.Point(159, 271);
			this.helpProvider.SetShowHelp(this.ubOk, true);
			this.ubOk.TabIndex = 20;
			// 
			// ubCancel
			// 
			this.helpProvider.SetHelpString(this.ubCancel, "Cancels phone creation");
			this.ubCancel.Location = new System.Drawing.Point(236, 271);
			this.helpProvider.SetShowHelp(this.ubCancel, true);
			this.ubCancel.TabIndex = 21;
			// 
			// lBottom
			// 
			this.lBottom.Location = new System.Drawing.Point(12, 265);
			this.lBottom.Size = new System.Drawing.Size(296, 2);
			this.lBottom.TabIndex = 19;
			// 
			// upbLogo
			// 
			this.upbLogo.Image = resources.GetObject("upbLogo.Image");
			this.upbLogo.TabIndex = 0;
			// 
			// ulName
			// 
			this.ulName.AutoSize = true;
			this.ulName.Location = new System.Drawing.Point(66, 16);
			this.ulName.Name = "ulName";
			this.ulName.Size = new System.Drawing.Size(140, 15);
			this.ulName.TabIndex = 1;
			this.ulName.Text = "Please select phone model.";
			// 
			// ulModemPort
			// 
			this.ulModemPort.AutoSize = true;
			this.ulModemPort.Location = new System.Drawing.Point(69, 181);
			this.ulModemPort.Name = "ulModemPort";
			this.ulModemPort.Size = new System.Drawing.Size(65, 15);
			this.ulModemPort.TabIndex = 12;
			this.ulModemPort.Text = "Modem Port";
			// 
			// uceRemoteDebug
			// 
			this.helpProvider.SetHelpString(this.uceRemoteDebug, "Activates remote access support");
			this.uceRemoteDebug.Location = new System.Drawing.Point(66, 87);
			this.uceRemoteDebug.Name = "uceRemoteDebug";
			this.helpProvider.SetShowHelp(this.uceRemoteDebug, true);
			this.uceRemoteDebug.Size = new System.Drawing.Size(230, 20);
			this.uceRemoteDebug.TabIndex = 6;
			this.uceRemoteDebug.Text = "Remote Access";
			this.uceRemoteDebug.CheckedChanged += new System.EventHandler(this.uceRemoteDebug_CheckedChanged);
			// 
			// ulRemoteAddress
			// 
			this.ulRemoteAddress.AutoSize = true;
			this.ulRemoteAddress.Location = new System.Drawing.Point(66, 116);
			this.ulRemoteAddress.Name = "ulRemoteAddress";
			this.ulRemoteAddress.Size = new System.Drawing.Size(58, 15);
			this.ulRemoteAddress.TabIndex = 7;
			this.ulRemoteAddress.Text = "IP Address";
			// 
			// ulRemotePort
			// 
			this.ulRemotePort.AutoSize = true;
			this.ulRemotePort.Location = new System.Drawing.Point(66, 142);
			this.ulRemotePort.Name = "ulRemotePort";
			this.ulRemotePort.Size = new System.Drawing.Size(60, 15);
			this.ulRemotePort.TabIndex = 9;
			this.ulRemotePort.Text = "Server Port";
			// 
			// uneRemotePort
			// 
			this.helpProvider.SetHelpString(this.uneRemotePort, "Specify TCP port number for remote handset host");
			this.uneRemotePort.Location = new System.Drawing.Point(138, 138);
			this.uneRemotePort.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.uneRemotePort.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.uneRemotePort.MaskInput = "nnnnn";
			this.uneRemotePort.MaxValue = 65535;
			this.uneRemotePort.MinValue = 0;
			this.uneRemotePort.Name = "uneRemotePort";
			this.helpProvider.SetShowHelp(this.uneRemotePort, true);
			this.uneRemotePort.Size = new System.Drawing.Size(77, 22);
			this.uneRemotePort.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.uneRemotePort.TabIndex = 10;
			this.uneRemotePort.Value = 5000;
			this.uneRemotePort.Validating += new System.ComponentModel.CancelEventHandler(this.uneRemotePort_Validating);
			this.uneRemotePort.Validated += new System.EventHandler(this.uneRemotePort_Validated);
			this.uneRemotePort.ValueChanged += new System.EventHandler(this.uneRemotePort_ValueChanged);
			// 
			// lMiddleLine
			// 
			this.lMiddleLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lMiddleLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lMiddleLine.Location = new System.Drawing.Point(66, 167);
			this.lMiddleLine.Name = "lMiddleLine";
			this.lMiddleLine.Size = new System.Drawing.Size(238, 2);
			this.lMiddleLine.TabIndex = 11;
			// 
			// ubModemPortConfigure
			// 
			this.ubModemPortConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.ubModemPortConfigure, "Configures the modem port");
			this.ubModemPortConfigure.Location = new System.Drawing.Point(236, 176);
			this.ubModemPortConfigure.Margin = new System.Windows.Forms.Padding(0);
			this.ubModemPortConfigure.Name = "ubModemPortConfigure";
			this.helpProvider.SetShowHelp(this.ubModemPortConfigure, true);
			this.ubModemPortConfigure.Size = new System.Drawing.Size(72, 24);
			this.ubModemPortConfigure.TabIndex = 14;
			this.ubModemPortConfigure.Text = "Settings...";
			this.ubModemPortConfigure.Click += new System.EventHandler(this.ubModemPortConfigure_Click);
			// 
			// ubDataPortConfigure
			// 
			this.ubDataPortConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.ubDataPortConfigure, "Configures the data port");
			this.ubDataPortConfigure.Location = new System.Drawing.Point(236, 205);
			this.ubDataPortConfigure.Name = "ubDataPortConfigure";
			this.helpProvider.SetShowHelp(this.ubDataPortConfigure, true);
			this.ubDataPortConfigure.Size = new System.Drawing.Size(72, 24);
			this.ubDataPortConfigure.TabIndex = 17;
			this.ubDataPortConfigure.Text = "Settings...";
			this.ubDataPortConfigure.Click += new System.EventHandler(this.ubDataPortConfigure_Click);
			// 
			// uceModemPort
			// 
			this.uceModemPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			editorButton1.AccessibleDescription = "Browse";
			editorButton1.Key = "BROWSE";
			editorButton1.Text = "...";
			editorButton1.Visible = false;
			this.uceModemPort.ButtonsRight.Add(editorButton1);
			this.uceModemPort.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.helpProvider.SetHelpString(this.uceModemPort, "Specify modem port");
			valueListItem1.DataValue = 1;
			valueListItem1.DisplayText = "COM1";
			valueListItem2.DataValue = 2;
			valueListItem2.DisplayText = "COM2";
			this.uceModemPort.Items.AddRange(new Infragistics.Win.ValueListItem[] {
			valueListItem1,
			valueListItem2});
			this.uceModemPort.Location = new System.Drawing.Point(138, 177);
			this.uceModemPort.Name = "uceModemPort";
			this.uceModemPort.Nullable = false;
			this.helpProvider.SetShowHelp(this.uceModemPort, true);
			this.uceModemPort.Size = new System.Drawing.Size(77, 22);
			this.uceModemPort.TabIndex = 13;
			this.uceModemPort.Text = "COM1";
			this.uceModemPort.Validating += new System.ComponentModel.CancelEventHandler(this.uceModemPort_Validating);
			this.uceModemPort.Validated += new System.EventHandler(this.uceModemPort_Validated);
			this.uceModemPort.ValueChanged += new System.EventHandler(this.uceModemPort_ValueChanged);
			// 
			// uceDataPort
			// 
			this.uceDataPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			editorButton2.Key = "BROWSE";
			editorButton2.Text = "...";
			editorButton2.Visible = false;
			this.uceDataPort.ButtonsRight.Add(editorButton2);
			this.uceDataPort.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.helpProvider.SetHelpString(this.uceDataPort, "Specify data port");
			valueListItem3.DataValue = 1;
			valueListItem3.DisplayText = "COM1";
			valueListItem4.DataValue = 0;
			valueListItem4.DisplayText = "COM2";
			this.uceDataPort.Items.AddRange(new Infragistics.Win.ValueListItem[] {
			valueListItem3,
			valueListItem4});
			this.uceDataPort.Location = new System.Drawing.Point(138, 206);
			this.uceDataPort.Name = "uceDataPort";
			this.uceDataPort.Nullable = false;
			this.helpProvider.SetShowHelp(this.uceDataPort, true);
			this.uceDataPort.Size = new System.Drawing.Size(77, 22);
			this.uceDataPort.TabIndex = 16;
			this.uceDataPort.Text = "COM2";
			this.uceDataPort.Validating += new System.ComponentModel.CancelEventHandler(this.uceDataPort_Validating);
			this.uceDataPort.Validated += new System.EventHandler(this.uceDataPort_Validated);
			this.uceDataPort.ValueChanged += new System.EventHandler(this.uceDataPort_ValueChanged);
			// 
			// ubChooseFromList
			// 
			this.ubChooseFromList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.helpProvider.SetHelpString(this.ubChooseFromList, "Specify modem and data port");
			this.ubChooseFromList.Location = new System.Drawing.Point(138, 234);
			this.ubChooseFromList.Margin = new System.Windows.Forms.Padding(0);
			this.ubChooseFromList.Name = "ubChooseFromList";
			this.helpProvider.SetShowHelp(this.ubChooseFromList, true);
			this.ubChooseFromList.Size = new System.Drawing.Size(170, 24);
			this.ubChooseFromList.TabIndex = 18;
			this.ubChooseFromList.Text = "Choose from list...";
			this.ubChooseFromList.Click += new System.EventHandler(this.ubChooseFromList_Click);
			// 
			// umeRemoteIPAddress
			// 
			this.umeRemoteIPAddress.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.String;
			this.helpProvider.SetHelpString(this.umeRemoteIPAddress, "Specify remote handset host");
			this.umeRemoteIPAddress.InputMask = "nnn\\.nnn\\.nnn\\.nnn";
			this.umeRemoteIPAddress.Location = new System.Drawing.Point(138, 113);
			this.umeRemoteIPAddress.Name = "umeRemoteIPAddress";
			this.umeRemoteIPAddress.Nullable = false;
			this.umeRemoteIPAddress.NullText = "";
			this.umeRemoteIPAddress.Padding = 0;
			this.umeRemoteIPAddress.PromptChar = ' ';
			this.helpProvider.SetShowHelp(this.umeRemoteIPAddress, true);
			this.umeRemoteIPAddress.Size = new System.Drawing.Size(93, 19);
			this.umeRemoteIPAddress.TabIndex = 8;
			this.umeRemoteIPAddress.Text = "127.0.0.1";
			this.umeRemoteIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.umeRemoteIPAddress_Validating);
			this.umeRemoteIPAddress.Validated += new System.EventHandler(this.umeRemoteIPAddress_Validated);
			this.umeRemoteIPAddress.ValueChanged += new System.EventHandler(this.umeRemoteIPAddress_ValueChanged);
			// 
			// ulDataPort
			// 
			this.ulDataPort.AutoSize = true;
			this.ulDataPort.Location = new System.Drawing.Point(69, 210);
			this.ulDataPort.Name = "ulDataPort";
			this.ulDataPort.Size = new System.Drawing.Size(51, 15);
			this.ulDataPort.TabIndex = 15;
			this.ulDataPort.Text = "Data Port";
			// 
			// lTopLine
			// 
			this.lTopLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lTopLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lTopLine.Location = new System.Drawing.Point(66, 79);
			this.lTopLine.Name = "lTopLine";
			this.lTopLine.Size = new System.Drawing.Size(238, 2);
			this.lTopLine.TabIndex = 5;
			// 
			// ubTest
			// 
			this.ubTest.Enabled = false;
			this.ubTest.Location = new System.Drawing.Point(229, 46);
			this.ubTest.Name = "ubTest";
			this.ubTest.Size = new System.Drawing.Size(75, 23);
			this.ubTest.TabIndex = 23;
			this.ubTest.Text = "Test";
			this.ubTest.Click += new System.EventHandler(this.ubTest_Click);
			// 
			// testTimer
			// 
			this.testTimer.Interval = 500;
			this.testTimer.Tick += new System.EventHandler(this.OnTestTimerTick);
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.AutoSize = true;
			this.ultraLabel1.Location = new System.Drawing.Point(66, 50);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(34, 15);
			this.ultraLabel1.TabIndex = 24;
			this.ultraLabel1.Text = "Model";
			// 
			// modelSelectionComboEditor
			// 
			this.modelSelectionComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.modelSelectionComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.modelSelectionComboEditor.Location = new System.Drawing.Point(106, 46);
			this.modelSelectionComboEditor.Name = "modelSelectionComboEditor";
			this.modelSelectionComboEditor.Nullable = false;
			this.modelSelectionComboEditor.Size = new System.Drawing.Size(117, 22);
			this.modelSelectionComboEditor.TabIndex = 25;
			this.modelSelectionComboEditor.ValueChanged += new System.EventHandler(this.modelSelectionComboEditor_ValueChanged);
			// 
			// deviceInfoTimer
			// 
			this.deviceInfoTimer.Interval = 3000;
			this.deviceInfoTimer.Tick += new System.EventHandler(this.OnDeviceInfoTimerTick);
			// 
			// PhoneDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(324, 306);
			this.Controls.Add(this.modelSelectionComboEditor);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.ubTest);
			this.Controls.Add(this.ubChooseFromList);
			this.Controls.Add(this.umeRemoteIPAddress);
			this.Controls.Add(this.lTopLine);
			this.Controls.Add(this.ubDataPortConfigure);
			this.Controls.Add(this.uceDataPort);
			this.Controls.Add(this.uceModemPort);
			this.Controls.Add(this.ubModemPortConfigure);
			this.Controls.Add(this.ulDataPort);
			this.Controls.Add(this.lMiddleLine);
			this.Controls.Add(this.uneRemotePort);
			this.Controls.Add(this.ulRemotePort);
			this.Controls.Add(this.uceRemoteDebug);
			this.Controls.Add(this.ulModemPort);
			this.Controls.Add(this.ulName);
			this.Controls.Add(this.ulRemoteAddress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PhoneDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Phone";
			this.Controls.SetChildIndex(this.ubHelp, 0);
			this.Controls.SetChildIndex(this.upbLogo, 0);
			this.Controls.SetChildIndex(this.ulRemoteAddress, 0);
			this.Controls.SetChildIndex(this.ulName, 0);
			this.Controls.SetChildIndex(this.ulModemPort, 0);
			this.Controls.SetChildIndex(this.uceRemoteDebug, 0);
			this.Controls.SetChildIndex(this.ulRemotePort, 0);
			this.Controls.SetChildIndex(this.uneRemotePort, 0);
			this.Controls.SetChildIndex(this.lMiddleLine, 0);
			this.Controls.SetChildIndex(this.ulDataPort, 0);
			this.Controls.SetChildIndex(this.ubModemPortConfigure, 0);
			this.Controls.SetChildIndex(this.uceModemPort, 0);
			this.Controls.SetChildIndex(this.uceDataPort, 0);
			this.Controls.SetChildIndex(this.ubDataPortConfigure, 0);
			this.Controls.SetChildIndex(this.lTopLine, 0);
			this.Controls.SetChildIndex(this.ubOk, 0);
			this.Controls.SetChildIndex(this.umeRemoteIPAddress, 0);
			this.Controls.SetChildIndex(this.ubCancel, 0);
			this.Controls.SetChildIndex(this.lBottom, 0);
			this.Controls.SetChildIndex(this.ubChooseFromList, 0);
			this.Controls.SetChildIndex(this.ubTest, 0);
			this.Controls.SetChildIndex(this.ultraLabel1, 0);
			this.Controls.SetChildIndex(this.modelSelectionComboEditor, 0);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uneRemotePort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uceModemPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uceDataPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modelSelectionComboEditor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Order of types tried by the connection test, one per step; DoNextStep stops with the "no
		/// device" warning once the index reaches the array length.
		/// </summary>
		private readonly ComProxy.CP_COMM[] commTypes = { ComProxy.CP_COMM.CP_COMM_GSM, ComProxy.CP_COMM.CP_COMM_IS95, ComProxy.CP_COMM.CP_COMM_EVDO, ComProxy.CP_COMM.CP_COMM_WCDMA, ComProxy.CP_COMM.CP_COMM_CDMA1X };

		/// <summary>
		/// Creates the dialog, its controls and the default port settings.
		/// </summary>
		public PhoneDialog()
			:
			base()
		{
			InitializeComponent();
			AdditionalInitialize();
			this.modemPortSettings = new ComProxy.cp_conf();
			this.dataPortSettings = new ComProxy.cp_conf();

			this.phoneService = null;
		}
		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Exposes HELP_INDEX constant to DoHelpRequest() function.
		/// </summary>
		protected override string HelpKeyWord { get { return PhoneDialog.HELP_INDEX; } }
		#region Controls

		/// <summary>Gets current model name portion of port name string.</summary>
		public string PortName
		{
			get { return modelSelectionComboEditor.SelectedItem.DisplayText; }
		}

		/// <summary>Gets modem port entered/selected numberof serial port line.</summary>
		public ushort ModemLineNumber
		{
			get
			{
				ushort val = 0;
				if (uceModemPort.Value != null && uceModemPort.Value is int)
				{
					// Only int values count; typed text that matches no item leaves a non-int
					// value and gives line 0.
					val = (ushort)(int)uceModemPort.Value;
				}
				return val;
			}
		}

		/// <summary>Gets data port entered/selected numberof serial port line.</summary>
		public ushort DataLineNumber
		{
			get
			{
				ushort val = 0;
				if (uceDataPort.Value != null && uceDataPort.Value is int)
				{
					val = (ushort)(int)uceDataPort.Value;
				}
				return val;
			}
		}

		/// <summary>Gets the state of remote debug flag.</summary>
		public bool IsRemote
		{
			get
			{
				try
				{
					return uceRemoteDebug.Checked;
				}
				catch
				{
					return false;
				}
			}
		}

		/// <summary>Gets remove host IP address.</summary>
		public uint RemoteAddress
		{
			get
			{
				uint addr = 0;
				IPAddress ipaddress = null;
				if (IPAddress.TryParse(umeRemoteIPAddress.Text, out ipaddress) && ipaddress != null)
				{
					byte[] ipbytes = ipaddress.GetAddressBytes();
					addr = (uint)ipbytes[0] << 24 | (uint)ipbytes[1] << 16 | (uint)ipbytes[2] << 8 | ipbytes[3];
				}
				return addr;
			}
		}

		/// <summary>Gets remote host TCP port number. </summary>
		public ushort RemotePort
		{
			get
			{
				ushort val = 0;
				// Text outside 0..65535 fails to parse and gives 0, which ValidateRemotePort
				// rejects.
				if (!ushort.TryParse(uneRemotePort.Text, out val))
				{
					val = 0;
				}
				return val;
			}
		}
		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// Creates UI component with all of its children controls and
		/// sets things up to be ready for use. 
		/// </summary>
		private void AdditionalInitialize()
		{
			this.SuspendLayout();
			InitializeModelSelectionCombo();
			InitializeModemPortCombo();
			InitializeDataPortCombo();
			this.ResumeLayout(false);
		}
		
		/// <summary>Initializes phone model editor combobox with installed phone types.</summary>
		private void InitializeModelSelectionCombo()
		{
			modelSelectionComboEditor.Items.Clear();
			SettingsTool st = ApplicationManager.GetTool<SettingsTool>();
			// Without the settings tool the combobox stays empty, and PortName and ApplyChanges
			// would find no selected item.
			if (st == null)
			{
				return;
			}
			// "Unknown" is added first and then selected, so a fresh dialog demands a test before
			// OK.
			modelSelectionComboEditor.Items.Add(ComProxy.CP_COMM.CP_COMM_UNKNOWN, PhoneModelUnknown);
			foreach (KeyValuePair<string, ComProxy.CP_COMM> map in st.InstalledPhones)
			{
				modelSelectionComboEditor.Items.Add(map.Value, map.Key);
			}
			foreach (Infragistics.Win.ValueListItem item in this.modelSelectionComboEditor.Items)
			{
				if (item.DisplayText == PhoneModelUnknown)
				{
					modelSelectionComboEditor.SelectedItem = item;
					break;
				}
			}
		}

		/// <summary>Initializes modem port editor combobox with any possible serial port.</summary>
		private void InitializeModemPortCombo()
		{
			this.uceModemPort.Items.Clear();
			// Modem port 0 stands for no modem port; the data port list has no such entry.
			this.uceModemPort.Items.Add(0, "(none)");
			for (int i = 1; i <= ComProxy.CP_MAX_COMPORT_NUM; i++)
			{
				uceModemPort.Items.Add(i, "COM" + i);
			}
		}

		/// <summary>Initializes data port editor combobox with any possible serial port.</summary>
		private void InitializeDataPortCombo()
		{
			this.uceDataPort.Items.Clear();
			for (int i = 1; i <= ComProxy.CP_MAX_COMPORT_NUM; i++)
			{
				uceDataPort.Items.Add(i, "COM" + i);
			}
		}

		/// <summary>Sets up data bindings between the form's controls and DM entities.</summary>
		protected override void DoBindings()
		{
			base.DoBindings();
			
			connectionService = ApplicationManager.GetService<CommunicationService>();
			if (connectionService == null)
			{
				throw new ServiceIsNotInitializedException(typeof(CommunicationService));
			}

			this.phoneService = ApplicationManager.GetService<PhoneService>();
			if (phoneService == null)
			{
				throw new ServiceIsNotInitializedException(typeof(PhoneService));
			}
			
			this.uceRemoteDebug.Checked = false;
			this.uceRemoteDebug.Enabled = true;
			this.umeRemoteIPAddress.Enabled = this.uneRemotePort.Enabled = uceRemoteDebug.Checked;
			
			// Default lines are COM1 for modem and COM2 for data, which differ as
			// ValidatePhonePorts requires.
			this.uceModemPort.Value = 1;
			this.uceDataPort.Value = 2;
		}
		#endregion

		#region Validation

		/// <summary>
		/// Checks for control values correctness, requests a control values 
		/// revalidation and attempts to give a focus to the first control 
		/// containing an incorrect value.
		/// </summary>
		protected override bool Revalidate()
		{
			errorProvider.Clear();
			return this.ValidateChildren();
		}

		/// <summary>
		/// This method merely checks all UI controls for incorrect values.
		/// Does not display any message boxes nor gives focus to controls that
		/// contain incorrect values.
		/// </summary>
		protected override bool QuietValidate()
		{
			string result = "Error specifying phone settings.";
			if (!ValidateCommunicationTypeEditorValue(this.commType, out result))
			{
				return false;
			}
			if (this.uceRemoteDebug.Checked)
			{
				if (!ValidateRemoteIPAddressEditorValue(umeRemoteIPAddress.Value, out result))
				{
					return false;
				}
				if (!ValidateRemotePortEditorValue(uneRemotePort.Value, out result))
				{
					return false;
				}
			}
			if (!ValidateModemPortEditorValue(uceModemPort.Value, out result))
			{
				return false;
			}
			if (!ValidateDataPortEditorValue(uceDataPort.Value, out result))
			{
				return false;
			}
			// All checks passed; the error text is cleared so the result is true.
			result = string.Empty;
			return string.IsNullOrEmpty(result);
		}

		/// <summary>
		/// Checks if the value is a proper communication type selection.
		/// Assigns the error variable the reason for incorrect value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidateCommunicationType(ComProxy.CP_COMM value, out string error)
		{
			error = string.Empty;
			if (value == ComProxy.CP_COMM.CP_COMM_UNKNOWN)
			{
				error = "You must specify a communication type.";
			}
			return string.IsNullOrEmpty(error);
		}
		
		/// <summary>
		/// Checks if the value is a proper remote IP address edit control value.
		/// Assigns the error variable the reason for incorrect value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidateRemoteIPAddress(IPAddress value, out string error)
		{
			error = string.Empty;
			if (value == null)
			{
				error = "You must specify a remote host address.";
			}
			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Checks if the value is a proper remote port edit control value.
		/// Assigns the error variable the reason for incorrect value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidateRemotePort(ushort value, out string error)
		{
			error = string.Empty;
			if (value == 0)
			{
				error = "You must specify a TCP port number for remote host.";
			}
			return string.IsNullOrEmpty(error);
		}


		/// <summary>
		/// Checks if the value is a proper modem port edit control value.
		/// Assigns the error variable the reason for incorrect value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidatePhoneModemPort(int value, out string error)
		{
			error = string.Empty;
			if (value < 0)
			{
				error = "You must specify a modem port number.";
			}
			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Checks if the value is a proper modem port edit control value.
		/// Assigns the error variable the reason for incorrect value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidatePhoneModemPort(ComProxy.CP_COMM ctype, int value, out string error)
		{
			error = string.Empty;
			if (value <= 0 && ctype == ComProxy.CP_COMM.CP_COMM_GSM)
			{
				error = "You must specify a modem port number.";
			}
			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Checks if the value is a proper data port edit control value.
		/// Assigns the error variable the reason for incorrect value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidatePhoneDataPort(int value, out string error)
		{
			error = string.Empty;
			if (value <= 0)
			{
				error = "You must specify a data port number.";
			}
			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Checks if the values are proper.
		/// Assigns the error variable the reason for incorrect values.
		/// </summary>
		/// <returns>"False" if the values are not correct.</returns>
		private bool ValidatePhonePorts(int modemLine, int dataLine, out string error)
		{
			error = string.Empty;
			if (modemLine == dataLine)
			{
				error = "Modem and data ports must be different.";
			}
			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Checks if the editor value corresponds the communication type editor control value type.
		/// Assigns the error variable the actual reason for of a wrong value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidateCommunicationTypeEditorValue(object value, out string error)
		{
			error = "Incorrect communication type specified.";
			if (value != null && value is ComProxy.CP_COMM)
			{
				ValidateCommunicationType((ComProxy.CP_COMM)value, out error);
			}
			return string.IsNullOrEmpty(error);
		}
	
		/// <summary>
		/// Checks if the editor value corresponds the remote IP address editor control value type.
		/// Assigns the error variable the actual reason for of a wrong value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidateRemoteIPAddressEditorValue(object value, out string error)
		{
			error = "Incorrect IP address specified.";
			IPAddress addr = null;
			if (value != null && value is string && IPAddress.TryParse((string)value, out addr))
			{
				ValidateRemoteIPAddress(IPAddress.Parse((string)value), out error);
			}
			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Checks if the editor value corresponds the remote port editor control value type.
		/// Assigns the error variable the actual reason for of a wrong value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidateRemotePortEditorValue(object value, out string error)
		{
			error = "Incorrect remote port specified.";
			if (value != null)
			{
				if (value is int || value is ushort)
				{
					ValidateRemotePort(Convert.ToUInt16(value), out error);
				}
			}
			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Checks if the editor value corresponds the modem port value type.
		/// Assigns the error variable the actual reason for of a wrong value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidateModemPortEditorValue(object value, out string error)
		{
			error = "Incorrect modem port specified.";
			if (value != null && value is int)
			{
				ValidatePhoneModemPort((int)value, out error);
			}
			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Checks if the editor value corresponds the modem port value type.
		/// Assigns the error variable the actual reason for of a wrong value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidateModemPortEditorValue(object ctype, object modemPort, object dataPort, out string error)
		{
			error = string.Empty;
			if (ValidateModemPortEditorValue(modemPort, out error))
			{
				string res1 = string.Empty;
				if (ValidateCommunicationTypeEditorValue(ctype, out res1))
				{
					// The casts are reached only after both editor values were checked to be of
					// the matching type.
					ValidatePhoneModemPort((ComProxy.CP_COMM)ctype, (int)modemPort, out error);
				}
				if (string.IsNullOrEmpty(error))
				{
					string res2 = string.Empty;
					if (ValidateDataPortEditorValue(dataPort, out res2))
					{
						// Modem and data lines are compared only after the data value proved to be
						// an int.
						ValidatePhonePorts((int)modemPort, (int)dataPort, out error);
					}
				}
			}
			return string.IsNullOrEmpty(error);
		}

		/// <summary>
		/// Checks if the editor value corresponds the data port value type.
		/// Assigns the error variable the actual reason for of a wrong value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidateDataPortEditorValue(object value, out string error)
		{
			error = "Incorrect data port specified.";
			if (value != null && value is int)
			{
				ValidatePhoneDataPort((int)value, out error);
			}
			return string.IsNullOrEmpty(error);
		}
	
		/// <summary>
		/// Checks if the editor value corresponds the data port value type.
		/// Assigns the error variable the actual reason for of a wrong value.
		/// </summary>
		/// <returns>"False" if the value is not correct.</returns>
		private bool ValidateDataPortEditorValue(object modemPort, object dataPort, out string error)
		{
			error = string.Empty;
			if (ValidateDataPortEditorValue(dataPort, out error))
			{
				string res = string.Empty;
				if (ValidateModemPortEditorValue(modemPort, out res))
				{
					ValidatePhonePorts((int)modemPort, (int)dataPort, out error);
				}
			}
			return string.IsNullOrEmpty(error);
		}

		#endregion

		#region Changes apply and edit controls event handlers

		/// <summary>
		/// Called upon base.Handle_Ok() processing completion.
		/// Used to actually do UI changes to DM entities. 
		/// </summary>
		protected override void ApplyChanges()
		{
			base.ApplyChanges();

			// Apply changes to a phone address (communication type)
			ComProxy.cp_addr paddr = new ComProxy.cp_addr();
			paddr.ctype = this.commType;
			if (this.uceRemoteDebug.Checked)
			{
				paddr.type = ComProxy.CP_PORT.CP_PORT_TCP;
				paddr.remoteAddr = ComProxy.Convert.ToRemoteAddress(IPAddress.Parse((string)this.umeRemoteIPAddress.Value));
				paddr.remotePort = Convert.ToUInt16(this.uneRemotePort.Value);
			}
			else
			{
				paddr.type = ComProxy.CP_PORT.CP_PORT_SERIAL;
			}
			// The configured port settings are copied into the address first, then the line is
			// taken from the combobox, so the dialog's line number wins over any line in the
			// settings.
			paddr.modemPort = this.modemPortSettings;
			paddr.modemPort.line = (int)this.uceModemPort.Value;
			paddr.dataPort = this.dataPortSettings;
			paddr.dataPort.line = (int)this.uceDataPort.Value;

			// A remote phone is used when remote access is checked, otherwise a serial phone; the
			// address type above matches the same flag.
			IPhone phone = this.uceRemoteDebug.Checked ? (IPhone)new RemotePhone() : new SerialPhone();
			phone.Model = modelSelectionComboEditor.SelectedItem.DisplayText;
			phone.SetPhoneAddress(paddr);

			this.phoneService.AddPhone2(phone);
		}

		/// <summary>Occurs when phone model combobox selected value was changed.</summary>
		private void modelSelectionComboEditor_ValueChanged(object sender, EventArgs e)
		{
			if (modelSelectionComboEditor.Value != null && modelSelectionComboEditor.Value is ComProxy.CP_COMM)
			{
				// Only the "Unknown" model requires a test; a known model can be saved directly.
				bool testRequired = (ComProxy.CP_COMM)modelSelectionComboEditor.Value == ComProxy.CP_COMM.CP_COMM_UNKNOWN;
				ubTest.Enabled = testRequired;
				ubOk.Enabled = !testRequired;
				switch ((ComProxy.CP_COMM)modelSelectionComboEditor.Value)
				{
					// GSM needs a modem port, so the "(none)" entry with value 0 is removed; the
					// CDMA types below allow no modem port and get it back.
					case ComProxy.CP_COMM.CP_COMM_GSM: // If not needed remove "none" item.
						if ((int)this.uceModemPort.Items[0].DataValue == 0)
						{
							this.uceModemPort.Items.Remove(0);
						}
						break;
					case ComProxy.CP_COMM.CP_COMM_CDMA1X:
					case ComProxy.CP_COMM.CP_COMM_EVDO:
					case ComProxy.CP_COMM.CP_COMM_WCDMA:
						if ((int)this.uceModemPort.Items[0].DataValue != 0)
						{
							this.uceModemPort.Items.Insert(0, 0, "(none)");
						}
						break;
				}
				this.commType = (ComProxy.CP_COMM)modelSelectionComboEditor.Value;
				// Removing the "(none)" item can leave no selection; the first remaining port is
				// selected so the modem value stays an int.
				if (uceModemPort.SelectedItem == null)
				{
					uceModemPort.SelectedItem = uceModemPort.Items[0];
				}
			}
			PerformControlValidation(this.uceModemPort);
			UpdateComponentState();
		}

		/// <summary>Occurs when remote debug checkbox state was changed.</summary>
		private void uceRemoteDebug_CheckedChanged(object sender, EventArgs e)
		{
			this.umeRemoteIPAddress.Enabled = this.uneRemotePort.Enabled = uceRemoteDebug.Checked;
			PerformControlValidation(this.umeRemoteIPAddress);
			PerformControlValidation(this.uneRemotePort);
			UpdateComponentState();
		}

		/// <summary>Occurs when remote ipaddress editcontrol value was changed.</summary>
		private void umeRemoteIPAddress_ValueChanged(object sender, System.EventArgs e)
		{
			PerformControlValidation(this.umeRemoteIPAddress);
			UpdateComponentState();
		}

		/// <summary>
		/// Receive notification that the focus is about to move away from the form.
		/// Validates the new options' values.
		/// </summary>
		private void umeRemoteIPAddress_Validating(object sender, CancelEventArgs e)
		{
			if (this.uceRemoteDebug.Checked)
			{
				string error;
				if ((e.Cancel = !ValidateRemoteIPAddressEditorValue(umeRemoteIPAddress.Value, out error)) == true)
				{
					this.errorProvider.SetError(this.umeRemoteIPAddress, error);
				}
			}
		}

		/// <summary>
		/// Receive notification that the focus is in a commited state.
		/// Clears any error notifications.
		/// </summary>
		private void umeRemoteIPAddress_Validated(object sender, EventArgs e)
		{
			string error;
			if (!this.uceRemoteDebug.Checked || ValidateRemoteIPAddressEditorValue(this.umeRemoteIPAddress.Value, out error))
			{
				this.errorProvider.SetError(this.umeRemoteIPAddress, string.Empty);
			}
		}

		/// <summary>Occurs when remote port numeric editcontrol value was changed.</summary>
		private void uneRemotePort_ValueChanged(object sender, EventArgs e)
		{
			PerformControlValidation(this.uneRemotePort);
			UpdateComponentState();
		}

		/// <summary>
		/// Receive notification that the focus is about to move away from the form.
		/// Validates the new options' values.
		/// </summary>
		private void uneRemotePort_Validating(object sender, CancelEventArgs e)
		{
			if (this.uceRemoteDebug.Checked)
			{
				string error;
				if ((e.Cancel = !ValidateRemotePortEditorValue(uneRemotePort.Value, out error)) == true)
				{
					this.errorProvider.SetError(this.uneRemotePort, error);
				}
			}
		}

		/// <summary>
		/// Receive notification that the focus is in a commited state.
		/// Clears any error notifications.
		/// </summary>
		private void uneRemotePort_Validated(object sender, EventArgs e)
		{
			string error;
			if (!this.uceRemoteDebug.Checked || ValidateRemotePortEditorValue(this.uneRemotePort.Value, out error))
			{
				this.errorProvider.SetError(this.uneRemotePort, string.Empty);
			}
		}

		/// <summary>Occurs when modem port editcontrol value was changed.</summary>
		private void uceModemPort_ValueChanged(object sender, EventArgs e)
		{
			// Port 0 is "(none)", which has no settings to configure.
			ubModemPortConfigure.Enabled = uceModemPort.Value is int && (int)uceModemPort.Value != 0;
			PerformControlValidation(this.uceModemPort);
			PerformControlValidation(this.uceDataPort);
			UpdateComponentState();
		}

		/// <summary>
		/// Receive notification that the focus is about to move away from the control.
		/// Validates the new option's value.
		/// </summary>
		private void uceModemPort_Validating(object sender, CancelEventArgs e)
		{
			string error;
			e.Cancel = !ValidateModemPortEditorValue(modelSelectionComboEditor.Value, uceModemPort.Value, uceDataPort.Value, out error);
			if (e.Cancel)
			{
				this.errorProvider.SetError(this.uceModemPort, error);
			}
		}

		/// <summary>
		/// Receive notification that the focus is in a commited state.
		/// Clears any error notifications.
		/// </summary>
		private void uceModemPort_Validated(object sender, EventArgs e)
		{
			string error;
			if (ValidateModemPortEditorValue(this.commType, uceModemPort.Value, uceDataPort.Value, out error))
			{
				this.errorProvider.SetError(this.uceModemPort, string.Empty);
			}
		}

		/// <summary>Occurs when model port configuration button was clicked.</summary>
		private void ubModemPortConfigure_Click(object sender, EventArgs e)
		{
			using (PortSettingsDialog form = new PortSettingsDialog(this.modemPortSettings))
			{
				form.Text = "Modem Port Settings"; // Just to make this dialog more specific for user's eye
				if (form.ShowDialog() == DialogResult.OK)
				{
					UpdateComponentState();
				}
			}
		}

		/// <summary>Occurs when data port editcontrol value was changed.</summary>
		private void uceDataPort_ValueChanged(object sender, EventArgs e)
		{
			ubDataPortConfigure.Enabled = uceDataPort.Value is int && (int)uceDataPort.Value != 0;
			PerformControlValidation(this.uceDataPort);
			PerformControlValidation(this.uceModemPort);
			UpdateComponentState();
		}

		/// <summary>
		/// Receive notification that the focus is about to move away from the control.
		/// Validates the new option's value.
		/// </summary>
		private void uceDataPort_Validating(object sender, CancelEventArgs e)
		{
			string error;
			if ((e.Cancel = !ValidateDataPortEditorValue(uceModemPort.Value, uceDataPort.Value, out error)) == true)
			{
				this.errorProvider.SetError(this.uceDataPort, error);
			}
		}

		/// <summary>
		/// Receive notification that the focus is in a commited state.
		/// Clears any error notifications.
		/// </summary>
		private void uceDataPort_Validated(object sender, EventArgs e)
		{
			string error;
			if (ValidateDataPortEditorValue(uceModemPort.Value, uceDataPort.Value, out error))
			{
				this.errorProvider.SetError(this.uceDataPort, string.Empty);
			}
		}

		/// <summary>Occurs when data port configuration button was clicked.</summary>
		private void ubDataPortConfigure_Click(object sender, EventArgs e)
		{
			using (PortSettingsDialog form = new PortSettingsDialog(this.dataPortSettings))
			{
				form.Text = "Data Port Settings"; // Just to make this dialog more specific for user's eye
				if (form.ShowDialog() == DialogResult.OK)
				{
					UpdateComponentState();
				}
			}
		}

		/// <summary>Occurs when radio button choosing button was clicked.</summary>
		private void ubChooseFromList_Click(object sender, EventArgs e)
		{
			using (PortsListDialog form = IsRemote ? new PortsListDialog(this.commType, RemoteAddress, RemotePort, ModemLineNumber, DataLineNumber) : new PortsListDialog(this.commType, ModemLineNumber, DataLineNumber))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					// Handlers are detached so setting both ports does not validate against a
					// half-updated pair, for example equal modem and data lines, and reattached in
					// finally so an exception cannot leave them off; both are then run once by
					// hand.
					this.uceModemPort.ValueChanged -= new EventHandler(uceModemPort_ValueChanged);
					this.uceDataPort.ValueChanged -= new EventHandler(uceDataPort_ValueChanged);
					try
					{
						this.uceModemPort.Value = (int)form.ModemLine;
						this.uceDataPort.Value = (int)form.DataLine;
					}
					finally
					{
						this.uceModemPort.ValueChanged += new EventHandler(uceModemPort_ValueChanged);
						this.uceDataPort.ValueChanged += new EventHandler(uceDataPort_ValueChanged);
						uceModemPort_ValueChanged(this.uceModemPort, EventArgs.Empty);
						uceDataPort_ValueChanged(this.uceDataPort, EventArgs.Empty);
					}
					UpdateComponentState();
				}
			}
		}
		#endregion

		#region State update
		/// <summary>
		/// Called by edit controls's	PerformControlValidation function in order to
		/// update the Dialog Box controls' state (invalidate and/or enable/disable)
		/// </summary>
		protected override void UpdateComponentState()
		{
			base.UpdateComponentState();
			// A passed test is consumed by the next control change: any edit after a successful
			// test re-enables Test and disables OK, so changed settings must be tested again.
			if (testOk)
			{
				ubTest.Enabled = true;
				ubOk.Enabled = false;
				testOk = false;
			}
			else if (!testOk && (!(modelSelectionComboEditor.Value is ComProxy.CP_COMM) || (ComProxy.CP_COMM)modelSelectionComboEditor.Value == ComProxy.CP_COMM.CP_COMM_UNKNOWN))
			{
				ubOk.Enabled = false;
			}
		}
		#endregion

		#region Connection test
		/// <summary>Occurs when connection test button was clicked.</summary>
		private void ubTest_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Trace.WriteLine("in test");
			if (!Revalidate())
			{
				return;
			}
			testOk = false;
			ubOk.Enabled = false;
			ubTest.Enabled = false;
			UseWaitCursor = true;
			currentTypeIndex = 0;
			DoNextStep();
		}

		/// <summary>Checks test procedure continuation demand and acts accordingly.</summary>
		private void DoNextStep()
		{
			System.Diagnostics.Trace.WriteLine("in next step");
			// The timer is stopped on every step so a tick left over from the previous type cannot
			// start another step.
			testTimer.Stop();
			// testOk is set only by the test timer tick, so this branch runs after a connect wait
			// of 3000 ms that ended with the phone ready.
			if (testOk) // We've found the exact communication type of a device, now request its model name
			{
				System.Diagnostics.Trace.WriteLine("all ok and return");
				System.Diagnostics.Trace.WriteLine("get device name");
				dev_info_get_msg = new DeviceInfoMessage(testConnection);
				dev_info_get_msg.MessageChanged += DevInfoGetMsgMessageChanged;
				dev_info_get_msg.Connection.InvokeMessage(dev_info_get_msg);
				// On a failed send the info timer is never started, so no later ProcessDeviceInfo
				// call re-enables the buttons; Test and OK stay as they were before the test.
				if (!dev_info_get_msg.Connection.IsConnected || !dev_info_get_msg.Connection.SendMessage(dev_info_get_msg))
				{
					MessageBox.Show(PhoneDialog.MESSAGEBOX_UNABLE_GET_NAME_TEXT, PhoneDialog.MESSAGEBOX_CAPTION_WARNING_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					UseWaitCursor = false;
					return;
				}
				// If no response arrives within 3000 ms, OnDeviceInfoTimerTick finishes the test
				// with no model name.
				deviceInfoTimer.Start();
			}
			else
				if (currentTypeIndex >= commTypes.Length)
				{ // We haven't found any devices on current serial ports
					System.Diagnostics.Trace.WriteLine("not good and return");
					ubOk.Enabled = false;
					ubTest.Enabled = true;
					UseWaitCursor = false;
					connectionService.DestroyTestConnection();
					MessageBox.Show(MESSAGEBOX_FAIL_TEXT, MESSAGEBOX_FAIL_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{ // Go on with next comm type
					DestroyConnection();
					System.Diagnostics.Trace.WriteLine(String.Format("try {0}", commTypes[currentTypeIndex]));
					ComProxy.cp_addr paddr = new ComProxy.cp_addr();
					if (this.uceRemoteDebug.Checked)
					{
						paddr.type = ComProxy.CP_PORT.CP_PORT_TCP;
						paddr.remoteAddr = ComProxy.Convert.ToRemoteAddress(IPAddress.Parse((string)this.umeRemoteIPAddress.Value));
						paddr.remotePort = Convert.ToUInt16(this.uneRemotePort.Value);
					}
					else
					{
						paddr.type = ComProxy.CP_PORT.CP_PORT_SERIAL;
					}
					paddr.modemPort = this.modemPortSettings;
					paddr.modemPort.line = (int)this.uceModemPort.Value;
					paddr.dataPort = this.dataPortSettings;
					paddr.dataPort.line = (int)this.uceDataPort.Value;
					// The index is advanced here, before the connection is opened, so a state
					// change back to not-inited or a timer tick always tries the following entry;
					// five entries mean at most five attempts.
					paddr.ctype = commTypes[currentTypeIndex++];
					IPhone testPhone = this.uceRemoteDebug.Checked ? (IPhone)new RemotePhone() : new SerialPhone();
					testPhone.SetPhoneAddress(paddr);
					System.Diagnostics.Trace.WriteLine("create connection");
					this.testConnection = connectionService.CreateTestConnection(testPhone);
					// When no test connection can be created the procedure stops silently, leaving
					// the wait cursor on and Test disabled.
					if (testConnection == null)
					{
						return;
					}
					testPhone.StateChanged += fakePhone_StateChanged;
					System.Diagnostics.Trace.WriteLine("call open");
					testConnection.OpenDevice();
				}
		}

		/// <summary>Occurs as device info response result is processed for completion.</summary>
		private void DevInfoGetMsgMessageChanged(object sender, MessageEventArgs e)
		{
			// Stopping the timer first keeps the timeout from also calling ProcessDeviceInfo for
			// the same request.
			deviceInfoTimer.Stop();
			ComProxy.dcp_dev_info devInfo = null;

			if (e.Message == null || e.Message.Message == null || !(e.Message.Message is ComProxy.dcp_dev_info))
			{
				MessageBox.Show(PhoneDialog.MESSAGEBOX_UNABLE_GET_NAME_TEXT, PhoneDialog.MESSAGEBOX_CAPTION_WARNING_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				try
				{
					devInfo = (ComProxy.dcp_dev_info)e.Message.Message;
				}
				catch (Exception)
				{
					MessageBox.Show(PhoneDialog.MESSAGEBOX_UNABLE_GET_NAME_TEXT, PhoneDialog.MESSAGEBOX_CAPTION_WARNING_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			ProcessDeviceInfo(devInfo);
		}

		/// <summary>Processes actual device info result.</summary>
		private void ProcessDeviceInfo(ComProxy.dcp_dev_info devInfo)
		{
			// The request is revoked and unhooked before anything else, so a late response or a
			// second call finds dev_info_get_msg null and does not process it twice.
			if (dev_info_get_msg != null)
			{
				if (dev_info_get_msg.Connection != null)
				{
					dev_info_get_msg.Connection.RevokeMessage(dev_info_get_msg);
					dev_info_get_msg.Connection = null;
				}
				dev_info_get_msg.MessageChanged -= DevInfoGetMsgMessageChanged;
				dev_info_get_msg = null;
			}

			// The found communication type is taken from the connection that answered, not from
			// the model combobox, because the test may have matched a different type than the one
			// selected.
			this.commType = testConnection.Phone.PhoneAddress.ctype;

			if (devInfo != null && !string.IsNullOrEmpty(devInfo.model))
			{
				// The reported model is added as a new item carrying the found type, then searched
				// by text; if a name is already listed, the first item with that text is selected,
				// whatever its type.
				modelSelectionComboEditor.Items.Add(commType, devInfo.model);
				foreach (Infragistics.Win.ValueListItem item in this.modelSelectionComboEditor.Items)
				{
					if (item.DisplayText == devInfo.model)
					{
						modelSelectionComboEditor.SelectedItem = item;
						break;
					}
				}
			}
            ubOk.Enabled = true;
			ubTest.Enabled = false;
			UseWaitCursor = false;
			DestroyConnection();
			// With no model the message is still shown, with the model slot left empty.
			string message = (devInfo != null && !string.IsNullOrEmpty(devInfo.model)) ? string.Format(MESSAGEBOX_OK_TEXT, devInfo.model) : string.Format(MESSAGEBOX_OK_TEXT, string.Empty);
			MessageBox.Show(message, MESSAGEBOX_OK_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>Occurs as fake phone state was changed.</summary>
		private void fakePhone_StateChanged(object sender, PhoneEventArgs e)
		{
			System.Diagnostics.Trace.WriteLine("in state changed");
			switch (e.Phone.State)
			{
				case ComProxy.CP_DEVICE.CP_STATE_OPENED:
					// The 500 ms interval from the designer is replaced by 3000 ms once the device
					// opens, giving the connect step that long before the tick checks the state.
					testTimer.Interval = 3000;
					System.Diagnostics.Trace.WriteLine("call connect");
					this.testConnection.ConnectDevice();
					testTimer.Start();
					break;
				// A not-inited state means opening failed, so the next type is tried at once
				// without waiting for the timer.
				case ComProxy.CP_DEVICE.CP_STATE_NOT_INITED:
					DoNextStep();
					break;
			}
		}

		/// <summary>Occurs as test timer interval has elapsed.</summary>
		private void OnTestTimerTick(object sender, EventArgs e)
		{
			System.Diagnostics.Trace.WriteLine("in timer");

			// The test counts as passed only when, after the connect wait, the phone reports ready
			// and the connection has no pending condition; any other state moves on to the next
			// communication type.
			if (testConnection != null && testConnection.Phone.State == ComProxy.CP_DEVICE.CP_ON_OR_READY && testConnection.Condition == ComProxy.CP_COND.CP_COND_NONE)
			{
				System.Diagnostics.Trace.WriteLine("timer ok");
				testOk = true;
			}
			else
			{
				System.Diagnostics.Trace.WriteLine("timer fail");
				testOk = false;
			}
			DoNextStep();
		}

		/// <summary>Occurs as device info timer interval has elapsed.</summary>
		private void OnDeviceInfoTimerTick(object sender, EventArgs e)
		{
			this.deviceInfoTimer.Stop();
			ProcessDeviceInfo(null);
		}

		/// <summary>Processes form closing and does necessary cleanup.</summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			testTimer.Stop();
			deviceInfoTimer.Stop();
			// Closing during a test releases the connection and stops both timers, so no tick runs
			// on a closed form.
			DestroyConnection();
			base.OnFormClosing(e);
		}

		/// <summary>Destroys a testingly created connection.</summary>
		private void DestroyConnection()
		{
			System.Diagnostics.Trace.WriteLine("in destroy");
			// The service's test connection is destroyed even when this dialog holds none, so a
			// connection left from an earlier step is released.
			connectionService.DestroyTestConnection();
			if (this.testConnection == null)
			{
				return;
			}
			// The handler is removed before CloseDevice so the state change raised by closing does
			// not run DoNextStep again.
			this.testConnection.Phone.StateChanged -= new System.EventHandler<BELNEZO.Communication.PhoneEventArgs>(this.fakePhone_StateChanged);
			System.Diagnostics.Trace.WriteLine("call close");
			this.testConnection.CloseDevice();
			System.Diagnostics.Trace.WriteLine("destroy connection");
			this.testConnection = null;
		}
		#endregion

	}
}
