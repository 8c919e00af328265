namespace BELNEZO.DeviceManager.Forms
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("TOOLBAR_MAINMENU");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FILE_DUMMY");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("VIEW_DUMMY");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HELP_DUMMY");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainToolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONNECT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DISCONNECT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CANCEL_CONNECT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DEVICE_INFO");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FS_EXPLORER");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_VIRTUAL_KEYPAD");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_VIRTUAL_SCREEN");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LOG");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_TERMINAL");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REMOTE_ACCESS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SETTINGS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EXIT");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("FILE_DUMMY");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONNECT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DISCONNECT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CANCEL_CONNECT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_RESTART");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SETTINGS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EXIT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONNECT");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HELP_DUMMY");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HELP");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SEND_FEEDBACK");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ABOUT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ABOUT");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SEND_FEEDBACK");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LOG");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_VIRTUAL_KEYPAD");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FS_EXPLORER");
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SETTINGS");
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DEVICE_INFO");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("VIEW_DUMMY");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DEVICE_INFO");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FS_EXPLORER");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_VIRTUAL_KEYPAD");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_VIRTUAL_SCREEN");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LOG");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_TERMINAL");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REMOTE_ACCESS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HELP");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("CONTEXT_ICON");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SHOW_MAIN_WINDOW");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CONNECT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DISCONNECT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CANCEL_CONNECT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_RESTART");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DEVICE_INFO");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FS_EXPLORER");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_VIRTUAL_KEYPAD");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_VIRTUAL_SCREEN");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LOG");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_TERMINAL");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REMOTE_ACCESS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SETTINGS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ABOUT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EXIT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DISCONNECT");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CANCEL_CONNECT");
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SHOW_MAIN_WINDOW");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_VIRTUAL_SCREEN");
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_RESTART");
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REMOTE_ACCESS");
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_TERMINAL");
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.labelPhone = new Infragistics.Win.Misc.UltraLabel();
			this.labelStatus = new Infragistics.Win.Misc.UltraLabel();
			this.labelInterface = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.labelBytesSent = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.labelBytesReceived = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.picturePhone = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.pictureLeftRedArrow = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.pictureLeftGreenArrow = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.pictureRightRedArrow = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.pictureRightGreenArrow = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this._MainForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._MainForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._MainForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._MainForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
			this.SuspendLayout();
			// 
			// notifyIcon
			// 
			this.toolbarsManager.SetContextMenuUltra(this.notifyIcon, "CONTEXT_ICON");
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Visible = true;
			this.notifyIcon.DoubleClick += new System.EventHandler(this.OnNotifyIconDoubleClick);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.labelPhone);
			this.ultraGroupBox1.Controls.Add(this.labelStatus);
			this.ultraGroupBox1.Controls.Add(this.labelInterface);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel5);
			this.ultraGroupBox1.Controls.Add(this.labelBytesSent);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel4);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox1.Controls.Add(this.labelBytesReceived);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
			this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(12, 220);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(286, 123);
			this.ultraGroupBox1.TabIndex = 83;
			// 
			// labelPhone
			// 
			this.labelPhone.Location = new System.Drawing.Point(96, 32);
			this.labelPhone.Name = "labelPhone";
			this.labelPhone.Size = new System.Drawing.Size(184, 23);
			this.labelPhone.TabIndex = 0;
			this.labelPhone.WrapText = false;
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(96, 12);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(184, 23);
			this.labelStatus.TabIndex = 0;
			this.labelStatus.Text = "Disconnected";
			this.labelStatus.WrapText = false;
			// 
			// labelInterface
			// 
			this.labelInterface.Location = new System.Drawing.Point(96, 52);
			this.labelInterface.Name = "labelInterface";
			this.labelInterface.Size = new System.Drawing.Size(184, 23);
			this.labelInterface.TabIndex = 0;
			this.labelInterface.WrapText = false;
			// 
			// ultraLabel5
			// 
			appearance1.TextHAlignAsString = "Right";
			this.ultraLabel5.Appearance = appearance1;
			this.ultraLabel5.Location = new System.Drawing.Point(6, 92);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(84, 24);
			this.ultraLabel5.TabIndex = 0;
			this.ultraLabel5.Text = "Bytes received:";
			// 
			// labelBytesSent
			// 
			this.labelBytesSent.Location = new System.Drawing.Point(96, 72);
			this.labelBytesSent.Name = "labelBytesSent";
			this.labelBytesSent.Size = new System.Drawing.Size(184, 23);
			this.labelBytesSent.TabIndex = 0;
			this.labelBytesSent.Text = "0";
			this.labelBytesSent.WrapText = false;
			// 
			// ultraLabel4
			// 
			appearance2.TextHAlignAsString = "Right";
			this.ultraLabel4.Appearance = appearance2;
			this.ultraLabel4.Location = new System.Drawing.Point(6, 72);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(84, 24);
			this.ultraLabel4.TabIndex = 0;
			this.ultraLabel4.Text = "Bytes sent:";
			// 
			// ultraLabel3
			// 
			appearance3.TextHAlignAsString = "Right";
			this.ultraLabel3.Appearance = appearance3;
			this.ultraLabel3.Location = new System.Drawing.Point(6, 52);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(84, 24);
			this.ultraLabel3.TabIndex = 0;
			this.ultraLabel3.Text = "Interface:";
			// 
			// labelBytesReceived
			// 
			this.labelBytesReceived.Location = new System.Drawing.Point(96, 92);
			this.labelBytesReceived.Name = "labelBytesReceived";
			this.labelBytesReceived.Size = new System.Drawing.Size(184, 23);
			this.labelBytesReceived.TabIndex = 0;
			this.labelBytesReceived.Text = "0";
			this.labelBytesReceived.WrapText = false;
			// 
			// ultraLabel2
			// 
			appearance4.TextHAlignAsString = "Right";
			this.ultraLabel2.Appearance = appearance4;
			this.ultraLabel2.Location = new System.Drawing.Point(6, 32);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(84, 24);
			this.ultraLabel2.TabIndex = 0;
			this.ultraLabel2.Text = "Phone:";
			// 
			// ultraLabel1
			// 
			appearance5.TextHAlignAsString = "Right";
			this.ultraLabel1.Appearance = appearance5;
			this.ultraLabel1.Location = new System.Drawing.Point(6, 12);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(84, 24);
			this.ultraLabel1.TabIndex = 0;
			this.ultraLabel1.Text = "State:";
			// 
			// picturePhone
			// 
			this.picturePhone.BackColor = System.Drawing.Color.Transparent;
			this.picturePhone.BorderShadowColor = System.Drawing.Color.Empty;
			this.picturePhone.Image = resources.GetObject("picturePhone.Image");
			this.picturePhone.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.picturePhone.Location = new System.Drawing.Point(80, 59);
			this.picturePhone.Name = "picturePhone";
			this.picturePhone.Size = new System.Drawing.Size(150, 150);
			this.picturePhone.TabIndex = 85;
			this.picturePhone.Visible = false;
			// 
			// pictureLeftRedArrow
			// 
			this.pictureLeftRedArrow.AutoSize = true;
			this.pictureLeftRedArrow.BackColor = System.Drawing.Color.Transparent;
			this.pictureLeftRedArrow.BorderShadowColor = System.Drawing.Color.Empty;
			this.pictureLeftRedArrow.Image = resources.GetObject("pictureLeftRedArrow.Image");
			this.pictureLeftRedArrow.Location = new System.Drawing.Point(236, 123);
			this.pictureLeftRedArrow.Name = "pictureLeftRedArrow";
			this.pictureLeftRedArrow.ScaleImage = Infragistics.Win.ScaleImage.Never;
			this.pictureLeftRedArrow.Size = new System.Drawing.Size(24, 24);
			this.pictureLeftRedArrow.TabIndex = 86;
			// 
			// pictureLeftGreenArrow
			// 
			this.pictureLeftGreenArrow.AutoSize = true;
			this.pictureLeftGreenArrow.BackColor = System.Drawing.Color.Transparent;
			this.pictureLeftGreenArrow.BorderShadowColor = System.Drawing.Color.Empty;
			this.pictureLeftGreenArrow.Image = resources.GetObject("pictureLeftGreenArrow.Image");
			this.pictureLeftGreenArrow.Location = new System.Drawing.Point(236, 123);
			this.pictureLeftGreenArrow.Name = "pictureLeftGreenArrow";
			this.pictureLeftGreenArrow.Size = new System.Drawing.Size(24, 24);
			this.pictureLeftGreenArrow.TabIndex = 86;
			// 
			// pictureRightRedArrow
			// 
			this.pictureRightRedArrow.AutoSize = true;
			this.pictureRightRedArrow.BackColor = System.Drawing.Color.Transparent;
			this.pictureRightRedArrow.BorderShadowColor = System.Drawing.Color.Empty;
			this.pictureRightRedArrow.Image = resources.GetObject("pictureRightRedArrow.Image");
			this.pictureRightRedArrow.Location = new System.Drawing.Point(50, 123);
			this.pictureRightRedArrow.Name = "pictureRightRedArrow";
			this.pictureRightRedArrow.Size = new System.Drawing.Size(24, 24);
			this.pictureRightRedArrow.TabIndex = 86;
			// 
			// pictureRightGreenArrow
			// 
			this.pictureRightGreenArrow.AutoSize = true;
			this.pictureRightGreenArrow.BackColor = System.Drawing.Color.Transparent;
			this.pictureRightGreenArrow.BorderShadowColor = System.Drawing.Color.Empty;
			this.pictureRightGreenArrow.Image = resources.GetObject("pictureRightGreenArrow.Image");
			this.pictureRightGreenArrow.Location = new System.Drawing.Point(50, 123);
			this.pictureRightGreenArrow.Name = "pictureRightGreenArrow";
			this.pictureRightGreenArrow.Size = new System.Drawing.Size(24, 24);
			this.pictureRightGreenArrow.TabIndex = 86;
			// 
			// _MainForm_Toolbars_Dock_Area_Top
			// 
			this._MainForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._MainForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._MainForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._MainForm_Toolbars_Dock_Area_Top.Name = "_MainForm_Toolbars_Dock_Area_Top";
			this._MainForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(310, 101);
			this._MainForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarsManager;
			// 
			// toolbarsManager
			// 
			this.toolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
			this.toolbarsManager.DesignerFlags = 1;
			this.toolbarsManager.DockWithinContainer = this;
			this.toolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.toolbarsManager.LockToolbars = true;
			this.toolbarsManager.Office2007UICompatibility = false;
			this.toolbarsManager.ShowFullMenusDelay = 0;
			this.toolbarsManager.ShowQuickCustomizeButton = false;
			this.toolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.IsMainMenuBar = true;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3});
			ultraToolbar1.Text = "Main Menu";
			ultraToolbar2.DockedColumn = 0;
			ultraToolbar2.DockedRow = 1;
			ultraToolbar2.FloatingLocation = new System.Drawing.Point(479, 194);
			ultraToolbar2.FloatingSize = new System.Drawing.Size(385, 24);
			buttonTool4.InstanceProps.IsFirstInGroup = true;
			buttonTool11.InstanceProps.IsFirstInGroup = true;
			ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11});
			ultraToolbar2.Text = "MainToolbar";
			this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2});
			this.toolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			appearance6.Image = global::BELNEZO.DeviceManager.Properties.Resources.MainForm_Exit_16x16;
			buttonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
			buttonTool12.SharedPropsInternal.Caption = "E&xit";
			buttonTool12.SharedPropsInternal.Category = "File";
			popupMenuTool4.SharedPropsInternal.Caption = "&File";
			popupMenuTool4.SharedPropsInternal.Category = "MainMenu";
			buttonTool17.InstanceProps.IsFirstInGroup = true;
			buttonTool18.InstanceProps.IsFirstInGroup = true;
			popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            buttonTool18});
			appearance7.Image = global::BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Connect_16x16;
			buttonTool19.SharedPropsInternal.AppearancesLarge.Appearance = appearance7;
			appearance8.Image = global::BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Connect_16x16;
			buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
			buttonTool19.SharedPropsInternal.Caption = "&Connect";
			buttonTool19.SharedPropsInternal.Category = "File";
			buttonTool19.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool19.SharedPropsInternal.ToolTipText = "Connect";
			popupMenuTool5.SharedPropsInternal.Caption = "&Help";
			popupMenuTool5.SharedPropsInternal.Category = "MainMenu";
			buttonTool21.InstanceProps.IsFirstInGroup = true;
			buttonTool22.InstanceProps.IsFirstInGroup = true;
			popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool20,
            buttonTool21,
            buttonTool22});
			appearance9.Image = global::BELNEZO.DeviceManager.Properties.Resources.MainForm_About_16x16;
			buttonTool23.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
			buttonTool23.SharedPropsInternal.Caption = "&About";
			buttonTool23.SharedPropsInternal.Category = "Help";
			appearance10.Image = global::BELNEZO.DeviceManager.Properties.Resources.MainForm_SendFeedback_16x16;
			buttonTool24.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
			buttonTool24.SharedPropsInternal.Caption = "&Send Feedback...";
			buttonTool24.SharedPropsInternal.Category = "Help";
			appearance21.Image = resources.GetObject("appearance21.Image");
			buttonTool25.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
			buttonTool25.SharedPropsInternal.Caption = "&Log View";
			buttonTool25.SharedPropsInternal.Category = "View";
			appearance20.Image = resources.GetObject("appearance20.Image");
			buttonTool26.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
			buttonTool26.SharedPropsInternal.Caption = "&Virtual Keypad";
			buttonTool26.SharedPropsInternal.Category = "View";
			appearance14.Image = resources.GetObject("appearance14.Image");
			buttonTool27.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
			buttonTool27.SharedPropsInternal.Caption = "&EFS Explorer";
			buttonTool27.SharedPropsInternal.Category = "View";
			appearance22.Image = resources.GetObject("appearance22.Image");
			buttonTool28.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
			buttonTool28.SharedPropsInternal.Caption = "&Settings...";
			buttonTool28.SharedPropsInternal.Category = "File";
			appearance13.Image = resources.GetObject("appearance13.Image");
			buttonTool29.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
			buttonTool29.SharedPropsInternal.Caption = "&Device Info";
			buttonTool29.SharedPropsInternal.Category = "View";
			popupMenuTool6.SharedPropsInternal.Caption = "&View";
			popupMenuTool6.SharedPropsInternal.Category = "MainMenu";
			popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool30,
            buttonTool31,
            buttonTool32,
            buttonTool33,
            buttonTool34,
            buttonTool35,
            buttonTool36});
			buttonTool37.SharedPropsInternal.Caption = "&Help";
			buttonTool37.SharedPropsInternal.Category = "Help";
			buttonTool37.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F1;
			popupMenuTool7.SharedPropsInternal.Caption = "NotifyIconContextMenu";
			popupMenuTool7.SharedPropsInternal.Category = "NotifyIconContextMenu";
			buttonTool38.InstanceProps.IsFirstInGroup = true;
			buttonTool38.InstanceProps.RecentlyUsed = false;
			buttonTool39.InstanceProps.IsFirstInGroup = true;
			buttonTool42.InstanceProps.IsFirstInGroup = true;
			buttonTool43.InstanceProps.IsFirstInGroup = true;
			buttonTool50.InstanceProps.IsFirstInGroup = true;
			buttonTool51.InstanceProps.IsFirstInGroup = true;
			buttonTool52.InstanceProps.IsFirstInGroup = true;
			popupMenuTool7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool38,
            buttonTool39,
            buttonTool40,
            buttonTool41,
            buttonTool42,
            buttonTool43,
            buttonTool44,
            buttonTool45,
            buttonTool46,
            buttonTool47,
            buttonTool48,
            buttonTool49,
            buttonTool50,
            buttonTool51,
            buttonTool52});
			appearance11.Image = global::BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Disconnect_16x16;
			buttonTool53.SharedPropsInternal.AppearancesLarge.Appearance = appearance11;
			appearance12.Image = global::BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_Disconnect_16x16;
			buttonTool53.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
			buttonTool53.SharedPropsInternal.Caption = "Dis&connect";
			buttonTool53.SharedPropsInternal.Category = "File";
			buttonTool53.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool53.SharedPropsInternal.Visible = false;
			appearance15.Image = global::BELNEZO.DeviceManager.Properties.Resources.EFSExplorerTool_CancelConnection_16x16;
			buttonTool54.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
			buttonTool54.SharedPropsInternal.Caption = "&Cancel";
			buttonTool54.SharedPropsInternal.Category = "File";
			buttonTool54.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
			buttonTool54.SharedPropsInternal.Visible = false;
			appearance16.FontData.BoldAsString = "True";
			buttonTool55.SharedPropsInternal.AppearancesLarge.AppearanceOnMenu = appearance16;
			appearance17.FontData.BoldAsString = "True";
			buttonTool55.SharedPropsInternal.AppearancesSmall.AppearanceOnMenu = appearance17;
			buttonTool55.SharedPropsInternal.Caption = "Show Main Window";
			buttonTool55.SharedPropsInternal.Category = "NotifyIconContextMenu";
			appearance23.Image = resources.GetObject("appearance23.Image");
			buttonTool56.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
			buttonTool56.SharedPropsInternal.Caption = "&Virtual Screen";
			buttonTool56.SharedPropsInternal.Category = "View";
			appearance18.Image = global::BELNEZO.DeviceManager.Properties.Resources.restart;
			buttonTool57.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
			buttonTool57.SharedPropsInternal.Caption = "Restart";
			buttonTool57.SharedPropsInternal.Category = "File";
			appearance28.Image = resources.GetObject("appearance28.Image");
			buttonTool58.SharedPropsInternal.AppearancesSmall.Appearance = appearance28;
			buttonTool58.SharedPropsInternal.Caption = "Remote Access";
			buttonTool58.SharedPropsInternal.Category = "View";
			appearance29.Image = resources.GetObject("appearance29.Image");
			buttonTool59.SharedPropsInternal.AppearancesSmall.Appearance = appearance29;
			buttonTool59.SharedPropsInternal.Caption = "Terminal";
			buttonTool59.SharedPropsInternal.Category = "View";
			this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool12,
            popupMenuTool4,
            buttonTool19,
            popupMenuTool5,
            buttonTool23,
            buttonTool24,
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool29,
            popupMenuTool6,
            buttonTool37,
            popupMenuTool7,
            buttonTool53,
            buttonTool54,
            buttonTool55,
            buttonTool56,
            buttonTool57,
            buttonTool58,
            buttonTool59});
			this.toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.OnToolClick);
			// 
			// _MainForm_Toolbars_Dock_Area_Bottom
			// 
			this._MainForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._MainForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._MainForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 350);
			this._MainForm_Toolbars_Dock_Area_Bottom.Name = "_MainForm_Toolbars_Dock_Area_Bottom";
			this._MainForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(310, 0);
			this._MainForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarsManager;
			// 
			// _MainForm_Toolbars_Dock_Area_Left
			// 
			this._MainForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._MainForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._MainForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 101);
			this._MainForm_Toolbars_Dock_Area_Left.Name = "_MainForm_Toolbars_Dock_Area_Left";
			this._MainForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 249);
			this._MainForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolbarsManager;
			// 
			// _MainForm_Toolbars_Dock_Area_Right
			// 
			this._MainForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._MainForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._MainForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._MainForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._MainForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(310, 101);
			this._MainForm_Toolbars_Dock_Area_Right.Name = "_MainForm_Toolbars_Dock_Area_Right";
			this._MainForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 249);
			this._MainForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolbarsManager;
			// 
			// helpProvider
			// 
			this.helpProvider.HelpNamespace = "\\Help\\CP.chm";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(310, 350);
			this.Controls.Add(this.pictureLeftRedArrow);
			this.Controls.Add(this.pictureLeftGreenArrow);
			this.Controls.Add(this.pictureRightRedArrow);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.pictureRightGreenArrow);
			this.Controls.Add(this.picturePhone);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Bottom);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.RightToLeftLayout = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Device Manager";
			this.WindowState = global::BELNEZO.DeviceManager.Properties.Settings.Default.MainFormWindowsState;
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.NotifyIcon notifyIcon;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraLabel labelPhone;
		private Infragistics.Win.Misc.UltraLabel labelStatus;
		private Infragistics.Win.Misc.UltraLabel labelInterface;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraLabel labelBytesSent;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel labelBytesReceived;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox picturePhone;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox pictureRightGreenArrow;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox pictureLeftGreenArrow;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox pictureRightRedArrow;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox pictureLeftRedArrow;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.HelpProvider helpProvider;
	}
}
