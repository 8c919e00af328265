using BELNEZO.DeviceManager.Forms;
namespace BELNEZO.Forms.Pads
{
	public partial class VirtualKeypadTool : BaseTool
	{

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel12 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel13 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualKeypadTool));
			Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("ScreenMode");
			Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 1");
			Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("SubItemColumn 2");
			Infragistics.Win.UltraWinToolbars.UltraToolbar mainTb = new Infragistics.Win.UltraWinToolbars.UltraToolbar("mainTb");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_CLEAR_EVENT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_EVENT_SAVE");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REPLAY_START");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REPLAY_PAUSE");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REPLAY_STOP");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOL_REPLAY_LOOP", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearEvents = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_CLEAR_EVENT");
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool AssignButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_ASSIGN_USER_BUTTON");
			Infragistics.Win.UltraWinToolbars.ButtonTool ResetButton = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_RESET_USER_BUTTON");
			Infragistics.Win.UltraWinToolbars.ButtonTool ResetAllButtons = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_RESET_ALL_USER_BUTTON");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool ButtonContextMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("BUTTON");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_ASSIGN_USER_BUTTON");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_OPEN_BINDINGS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_SAVE_BINDINGS_AS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_RESET_USER_BUTTON");
			Infragistics.Win.UltraWinToolbars.ButtonTool ResetAllButtons1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_RESET_ALL_USER_BUTTON");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("EVENT");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearEvents1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_CLEAR_EVENT");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_EVENT_SAVE");
			Infragistics.Win.UltraWinToolbars.ButtonTool SaveEventsAs = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_EVENT_SAVE");
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_SAVE_BINDINGS_AS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_OPEN_BINDINGS");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REPLAY_START");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REPLAY_STOP");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REPLAY_PAUSE");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOL_REPLAY_LOOP", "");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.ilPhonePad = new System.Windows.Forms.ImageList(this.components);
			this.key_USER10_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER9_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER8_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER7_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER6_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER5_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER4_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER3_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER2_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER1_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER21_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER20_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER19_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER18_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER17_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER16_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER15_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER14_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER13_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER12_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER11_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_USER0_Btn = new Infragistics.Win.Misc.UltraButton();
			this.ultraListView = new Infragistics.Win.UltraWinListView.UltraListView();
			this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
			this._PhonePad_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._PhonePad_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._PhonePad_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._PhonePad_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.scrPaneModeGbx = new Infragistics.Win.Misc.UltraGroupBox();
			this.key_FLIP_CLOSE_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_FLIP_OPEN_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_POUND_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_0_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_STAR_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_F5_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_F2_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_9_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_8_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_7_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_6_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_5_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_4_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_F1_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_F6_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_F3_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_F4_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_CLR_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_LEFT_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_UP_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_DOWN_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_RIGHT_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_CENTER_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_END_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_SEND_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_3_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_2_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_1_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_M_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_B_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_V_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_C_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_X_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_Z_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_N_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_L_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_K_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_H_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_G_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_F_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_D_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_S_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_A_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_J_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_P_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_O_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_U_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_Y_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_T_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_R_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_E_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_W_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_Q_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_I_Btn = new Infragistics.Win.Misc.UltraButton();
			this.keypadPanel = new System.Windows.Forms.Panel();
			this.key_ENTER_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_SPACE_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_DELETE_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_SYM_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_SHIFT_Btn = new Infragistics.Win.Misc.UltraButton();
			this.key_FUNC_Btn = new Infragistics.Win.Misc.UltraButton();
			this.saveEventsDialog = new System.Windows.Forms.SaveFileDialog();
			this.saveBindingsDialog = new System.Windows.Forms.SaveFileDialog();
			this.openBindingsDialog = new System.Windows.Forms.OpenFileDialog();
			this.testTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scrPaneModeGbx)).BeginInit();
			this.keypadPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// usbMain
			// 
			this.usbMain.Location = new System.Drawing.Point(0, 390);
			appearance41.FontData.Name = "Tahoma";
			appearance41.FontData.SizeInPoints = 8F;
			ultraStatusPanel12.Appearance = appearance41;
			ultraStatusPanel12.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
			ultraStatusPanel12.Key = "PANEL_PROGRESS";
			ultraStatusPanel12.ProgressBarInfo.Label = "";
			ultraStatusPanel12.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ProgressBar;
			ultraStatusPanel12.Visible = false;
			ultraStatusPanel12.Width = 200;
			ultraStatusPanel13.Text = "Timeout:";
			ultraStatusPanel13.Visible = false;
			ultraStatusPanel13.Width = 80;
			this.usbMain.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel12,
            ultraStatusPanel13});
			this.usbMain.Size = new System.Drawing.Size(540, 23);
			// 
			// ilPhonePad
			// 
			this.ilPhonePad.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilPhonePad.ImageStream")));
			this.ilPhonePad.TransparentColor = System.Drawing.Color.Transparent;
			this.ilPhonePad.Images.SetKeyName(0, "Test.Save");
			this.ilPhonePad.Images.SetKeyName(1, "Clear");
			// 
			// key_USER10_Btn
			// 
			this.key_USER10_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER10_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER10_Btn, "BUTTON");
			this.key_USER10_Btn.Enabled = false;
			this.key_USER10_Btn.Location = new System.Drawing.Point(0, 220);
			this.key_USER10_Btn.Name = "key_USER10_Btn";
			this.key_USER10_Btn.ShowFocusRect = false;
			this.key_USER10_Btn.ShowOutline = false;
			this.key_USER10_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER10_Btn.TabIndex = 121;
			this.key_USER10_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER10_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER10_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER9_Btn
			// 
			this.key_USER9_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER9_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER9_Btn, "BUTTON");
			this.key_USER9_Btn.Enabled = false;
			this.key_USER9_Btn.Location = new System.Drawing.Point(0, 198);
			this.key_USER9_Btn.Name = "key_USER9_Btn";
			this.key_USER9_Btn.ShowFocusRect = false;
			this.key_USER9_Btn.ShowOutline = false;
			this.key_USER9_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER9_Btn.TabIndex = 120;
			this.key_USER9_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER9_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER9_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER8_Btn
			// 
			this.key_USER8_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER8_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER8_Btn, "BUTTON");
			this.key_USER8_Btn.Enabled = false;
			this.key_USER8_Btn.Location = new System.Drawing.Point(0, 176);
			this.key_USER8_Btn.Name = "key_USER8_Btn";
			this.key_USER8_Btn.ShowFocusRect = false;
			this.key_USER8_Btn.ShowOutline = false;
			this.key_USER8_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER8_Btn.TabIndex = 119;
			this.key_USER8_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER8_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER8_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER7_Btn
			// 
			this.key_USER7_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER7_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER7_Btn, "BUTTON");
			this.key_USER7_Btn.Enabled = false;
			this.key_USER7_Btn.Location = new System.Drawing.Point(0, 154);
			this.key_USER7_Btn.Name = "key_USER7_Btn";
			this.key_USER7_Btn.ShowFocusRect = false;
			this.key_USER7_Btn.ShowOutline = false;
			this.key_USER7_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER7_Btn.TabIndex = 118;
			this.key_USER7_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER7_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER7_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER6_Btn
			// 
			this.key_USER6_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER6_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER6_Btn, "BUTTON");
			this.key_USER6_Btn.Enabled = false;
			this.key_USER6_Btn.Location = new System.Drawing.Point(0, 132);
			this.key_USER6_Btn.Name = "key_USER6_Btn";
			this.key_USER6_Btn.ShowFocusRect = false;
			this.key_USER6_Btn.ShowOutline = false;
			this.key_USER6_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER6_Btn.TabIndex = 117;
			this.key_USER6_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER6_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER6_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER5_Btn
			// 
			this.key_USER5_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER5_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER5_Btn, "BUTTON");
			this.key_USER5_Btn.Enabled = false;
			this.key_USER5_Btn.Location = new System.Drawing.Point(0, 110);
			this.key_USER5_Btn.Name = "key_USER5_Btn";
			this.key_USER5_Btn.ShowFocusRect = false;
			this.key_USER5_Btn.ShowOutline = false;
			this.key_USER5_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER5_Btn.TabIndex = 116;
			this.key_USER5_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER5_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER5_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER4_Btn
			// 
			this.key_USER4_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER4_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER4_Btn, "BUTTON");
			this.key_USER4_Btn.Enabled = false;
			this.key_USER4_Btn.Location = new System.Drawing.Point(0, 88);
			this.key_USER4_Btn.Name = "key_USER4_Btn";
			this.key_USER4_Btn.ShowFocusRect = false;
			this.key_USER4_Btn.ShowOutline = false;
			this.key_USER4_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER4_Btn.TabIndex = 115;
			this.key_USER4_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER4_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER4_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER3_Btn
			// 
			this.key_USER3_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER3_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER3_Btn, "BUTTON");
			this.key_USER3_Btn.Enabled = false;
			this.key_USER3_Btn.Location = new System.Drawing.Point(0, 66);
			this.key_USER3_Btn.Name = "key_USER3_Btn";
			this.key_USER3_Btn.ShowFocusRect = false;
			this.key_USER3_Btn.ShowOutline = false;
			this.key_USER3_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER3_Btn.TabIndex = 114;
			this.key_USER3_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER3_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER3_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER2_Btn
			// 
			this.key_USER2_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER2_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER2_Btn, "BUTTON");
			this.key_USER2_Btn.Enabled = false;
			this.key_USER2_Btn.Location = new System.Drawing.Point(0, 44);
			this.key_USER2_Btn.Name = "key_USER2_Btn";
			this.key_USER2_Btn.ShowFocusRect = false;
			this.key_USER2_Btn.ShowOutline = false;
			this.key_USER2_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER2_Btn.TabIndex = 113;
			this.key_USER2_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER2_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER2_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER1_Btn
			// 
			this.key_USER1_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER1_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER1_Btn, "BUTTON");
			this.key_USER1_Btn.Enabled = false;
			this.key_USER1_Btn.Location = new System.Drawing.Point(0, 22);
			this.key_USER1_Btn.Name = "key_USER1_Btn";
			this.key_USER1_Btn.ShowFocusRect = false;
			this.key_USER1_Btn.ShowOutline = false;
			this.key_USER1_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER1_Btn.TabIndex = 112;
			this.key_USER1_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER1_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER1_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER21_Btn
			// 
			this.key_USER21_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER21_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER21_Btn, "BUTTON");
			this.key_USER21_Btn.Enabled = false;
			this.key_USER21_Btn.Location = new System.Drawing.Point(226, 220);
			this.key_USER21_Btn.Name = "key_USER21_Btn";
			this.key_USER21_Btn.ShowFocusRect = false;
			this.key_USER21_Btn.ShowOutline = false;
			this.key_USER21_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER21_Btn.TabIndex = 176;
			this.key_USER21_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER21_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER21_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER20_Btn
			// 
			this.key_USER20_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER20_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER20_Btn, "BUTTON");
			this.key_USER20_Btn.Enabled = false;
			this.key_USER20_Btn.Location = new System.Drawing.Point(226, 198);
			this.key_USER20_Btn.Name = "key_USER20_Btn";
			this.key_USER20_Btn.ShowFocusRect = false;
			this.key_USER20_Btn.ShowOutline = false;
			this.key_USER20_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER20_Btn.TabIndex = 175;
			this.key_USER20_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER20_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER20_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER19_Btn
			// 
			this.key_USER19_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER19_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER19_Btn, "BUTTON");
			this.key_USER19_Btn.Enabled = false;
			this.key_USER19_Btn.Location = new System.Drawing.Point(226, 176);
			this.key_USER19_Btn.Name = "key_USER19_Btn";
			this.key_USER19_Btn.ShowFocusRect = false;
			this.key_USER19_Btn.ShowOutline = false;
			this.key_USER19_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER19_Btn.TabIndex = 174;
			this.key_USER19_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER19_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER19_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER18_Btn
			// 
			this.key_USER18_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER18_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER18_Btn, "BUTTON");
			this.key_USER18_Btn.Enabled = false;
			this.key_USER18_Btn.Location = new System.Drawing.Point(226, 154);
			this.key_USER18_Btn.Name = "key_USER18_Btn";
			this.key_USER18_Btn.ShowFocusRect = false;
			this.key_USER18_Btn.ShowOutline = false;
			this.key_USER18_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER18_Btn.TabIndex = 173;
			this.key_USER18_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER18_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER18_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER17_Btn
			// 
			this.key_USER17_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER17_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER17_Btn, "BUTTON");
			this.key_USER17_Btn.Enabled = false;
			this.key_USER17_Btn.Location = new System.Drawing.Point(226, 132);
			this.key_USER17_Btn.Name = "key_USER17_Btn";
			this.key_USER17_Btn.ShowFocusRect = false;
			this.key_USER17_Btn.ShowOutline = false;
			this.key_USER17_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER17_Btn.TabIndex = 172;
			this.key_USER17_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER17_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER17_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER16_Btn
			// 
			this.key_USER16_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER16_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER16_Btn, "BUTTON");
			this.key_USER16_Btn.Enabled = false;
			this.key_USER16_Btn.Location = new System.Drawing.Point(226, 110);
			this.key_USER16_Btn.Name = "key_USER16_Btn";
			this.key_USER16_Btn.ShowFocusRect = false;
			this.key_USER16_Btn.ShowOutline = false;
			this.key_USER16_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER16_Btn.TabIndex = 171;
			this.key_USER16_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER16_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER16_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER15_Btn
			// 
			this.key_USER15_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER15_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER15_Btn, "BUTTON");
			this.key_USER15_Btn.Enabled = false;
			this.key_USER15_Btn.Location = new System.Drawing.Point(226, 88);
			this.key_USER15_Btn.Name = "key_USER15_Btn";
			this.key_USER15_Btn.ShowFocusRect = false;
			this.key_USER15_Btn.ShowOutline = false;
			this.key_USER15_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER15_Btn.TabIndex = 170;
			this.key_USER15_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER15_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER15_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER14_Btn
			// 
			this.key_USER14_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER14_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER14_Btn, "BUTTON");
			this.key_USER14_Btn.Enabled = false;
			this.key_USER14_Btn.Location = new System.Drawing.Point(226, 66);
			this.key_USER14_Btn.Name = "key_USER14_Btn";
			this.key_USER14_Btn.ShowFocusRect = false;
			this.key_USER14_Btn.ShowOutline = false;
			this.key_USER14_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER14_Btn.TabIndex = 169;
			this.key_USER14_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER14_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER14_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER13_Btn
			// 
			this.key_USER13_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER13_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER13_Btn, "BUTTON");
			this.key_USER13_Btn.Enabled = false;
			this.key_USER13_Btn.Location = new System.Drawing.Point(226, 44);
			this.key_USER13_Btn.Name = "key_USER13_Btn";
			this.key_USER13_Btn.ShowFocusRect = false;
			this.key_USER13_Btn.ShowOutline = false;
			this.key_USER13_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER13_Btn.TabIndex = 168;
			this.key_USER13_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER13_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER13_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER12_Btn
			// 
			this.key_USER12_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER12_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER12_Btn, "BUTTON");
			this.key_USER12_Btn.Enabled = false;
			this.key_USER12_Btn.Location = new System.Drawing.Point(226, 22);
			this.key_USER12_Btn.Name = "key_USER12_Btn";
			this.key_USER12_Btn.ShowFocusRect = false;
			this.key_USER12_Btn.ShowOutline = false;
			this.key_USER12_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER12_Btn.TabIndex = 167;
			this.key_USER12_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER12_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER12_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER11_Btn
			// 
			this.key_USER11_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER11_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER11_Btn, "BUTTON");
			this.key_USER11_Btn.Enabled = false;
			this.key_USER11_Btn.Location = new System.Drawing.Point(226, 0);
			this.key_USER11_Btn.Name = "key_USER11_Btn";
			this.key_USER11_Btn.ShowFocusRect = false;
			this.key_USER11_Btn.ShowOutline = false;
			this.key_USER11_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER11_Btn.TabIndex = 166;
			this.key_USER11_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER11_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER11_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_USER0_Btn
			// 
			this.key_USER0_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_USER0_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.toolbarsManager.SetContextMenuUltra(this.key_USER0_Btn, "BUTTON");
			this.key_USER0_Btn.Enabled = false;
			this.key_USER0_Btn.Location = new System.Drawing.Point(0, 0);
			this.key_USER0_Btn.Name = "key_USER0_Btn";
			this.key_USER0_Btn.ShowFocusRect = false;
			this.key_USER0_Btn.ShowOutline = false;
			this.key_USER0_Btn.Size = new System.Drawing.Size(30, 21);
			this.key_USER0_Btn.TabIndex = 165;
			this.key_USER0_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_USER0_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_USER0_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// ultraListView
			// 
			this.toolbarsManager.SetContextMenuUltra(this.ultraListView, "EVENT");
			this.ultraListView.ItemSettings.HideSelection = false;
			this.ultraListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Extended;
			this.ultraListView.Location = new System.Drawing.Point(274, 35);
			this.ultraListView.MainColumn.Text = "Event";
			this.ultraListView.MainColumn.Width = 100;
			this.ultraListView.Name = "ultraListView";
			this.ultraListView.ShowGroups = false;
			this.ultraListView.Size = new System.Drawing.Size(256, 349);
			ultraListViewSubItemColumn1.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
			ultraListViewSubItemColumn1.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
			ultraListViewSubItemColumn1.Key = "SubItemColumn 1";
			ultraListViewSubItemColumn1.Text = "Time";
			ultraListViewSubItemColumn1.Width = 70;
			ultraListViewSubItemColumn2.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
			ultraListViewSubItemColumn2.AllowSorting = Infragistics.Win.DefaultableBoolean.False;
			ultraListViewSubItemColumn2.Key = "SubItemColumn 2";
			ultraListViewSubItemColumn2.Text = "Source";
			ultraListViewSubItemColumn2.Width = 70;
			this.ultraListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1,
            ultraListViewSubItemColumn2});
			this.ultraListView.TabIndex = 184;
			this.ultraListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
			this.ultraListView.ViewSettingsDetails.AllowColumnMoving = false;
			this.ultraListView.ViewSettingsDetails.AllowColumnSorting = false;
			this.ultraListView.ViewSettingsDetails.ColumnHeaderImageSize = new System.Drawing.Size(0, 0);
			this.ultraListView.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
			this.ultraListView.ViewSettingsDetails.ColumnsShowSortIndicators = false;
			this.ultraListView.ViewSettingsDetails.FullRowSelect = true;
			this.ultraListView.ViewSettingsDetails.ImageSize = new System.Drawing.Size(0, 0);
			// 
			// buttonImageList
			// 
			this.buttonImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImageList.ImageStream")));
			this.buttonImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.buttonImageList.Images.SetKeyName(0, "");
			this.buttonImageList.Images.SetKeyName(1, "");
			this.buttonImageList.Images.SetKeyName(2, "");
			this.buttonImageList.Images.SetKeyName(3, "");
			this.buttonImageList.Images.SetKeyName(4, "");
			this.buttonImageList.Images.SetKeyName(5, "");
			this.buttonImageList.Images.SetKeyName(6, "");
			this.buttonImageList.Images.SetKeyName(7, "");
			// 
			// _PhonePad_Toolbars_Dock_Area_Left
			// 
			this._PhonePad_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PhonePad_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._PhonePad_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._PhonePad_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PhonePad_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._PhonePad_Toolbars_Dock_Area_Left.Name = "_PhonePad_Toolbars_Dock_Area_Left";
			this._PhonePad_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 362);
			this._PhonePad_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolbarsManager;
			// 
			// toolbarsManager
			// 
			this.toolbarsManager.AlwaysShowMenusExpanded = Infragistics.Win.DefaultableBoolean.True;
			this.toolbarsManager.DesignerFlags = 1;
			this.toolbarsManager.DockWithinContainer = this;
			this.toolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.toolbarsManager.ImageListSmall = this.ilPhonePad;
			this.toolbarsManager.LockToolbars = true;
			this.toolbarsManager.OptionSets.Add(optionSet1);
			this.toolbarsManager.ShowFullMenusDelay = 500;
			this.toolbarsManager.ShowQuickCustomizeButton = false;
			this.toolbarsManager.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			mainTb.DockedColumn = 0;
			mainTb.DockedRow = 0;
			buttonTool1.InstanceProps.IsFirstInGroup = true;
			buttonTool3.InstanceProps.IsFirstInGroup = true;
			buttonTool4.InstanceProps.IsFirstInGroup = true;
			stateButtonTool1.InstanceProps.IsFirstInGroup = true;
			mainTb.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            stateButtonTool1});
			mainTb.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			mainTb.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.True;
			mainTb.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
			mainTb.Settings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.None;
			mainTb.ShowInToolbarList = false;
			mainTb.Text = "mainTb";
			this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            mainTb});
			this.toolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			this.toolbarsManager.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			this.toolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
			this.toolbarsManager.ToolbarSettings.GrabHandleStyle = Infragistics.Win.UltraWinToolbars.GrabHandleStyle.Small;
			appearance30.Image = 1;
			ClearEvents.SharedProps.AppearancesSmall.Appearance = appearance30;
			ClearEvents.SharedProps.Caption = "Clear Events";
			ClearEvents.SharedProps.Category = "Event";
			AssignButton.SharedProps.Caption = "Assign";
			AssignButton.SharedProps.Category = "Button";
			AssignButton.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnText;
			ResetButton.SharedProps.Caption = "Reset";
			ResetButton.SharedProps.Category = "Button";
			ResetButton.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnText;
			ResetAllButtons.SharedProps.Caption = "Reset All";
			ResetAllButtons.SharedProps.Category = "Button";
			ResetAllButtons.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnText;
			ButtonContextMenu.SharedProps.Caption = "Button";
			ButtonContextMenu.SharedProps.Category = "Button";
			ButtonContextMenu.SharedProps.ShowInCustomizer = false;
			buttonTool28.InstanceProps.IsFirstInGroup = true;
			buttonTool9.InstanceProps.IsFirstInGroup = true;
			ButtonContextMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool7,
            buttonTool28,
            buttonTool29,
            buttonTool9,
            ResetAllButtons1});
			popupMenuTool9.SharedProps.Caption = "Event";
			popupMenuTool9.SharedProps.Category = "Event";
			buttonTool14.InstanceProps.IsFirstInGroup = true;
			popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ClearEvents1,
            buttonTool14});
			appearance44.Image = 0;
			SaveEventsAs.SharedProps.AppearancesSmall.Appearance = appearance44;
			SaveEventsAs.SharedProps.Caption = "Save Events History";
			SaveEventsAs.SharedProps.Category = "Event";
			buttonTool8.SharedProps.Caption = "Save Bindings As...";
			buttonTool8.SharedProps.Category = "Button";
			buttonTool10.SharedProps.Caption = "Open Bindings...";
			buttonTool10.SharedProps.Category = "Button";
			appearance7.Image = ((object)(resources.GetObject("appearance25.Image")));
			buttonTool11.SharedProps.AppearancesSmall.Appearance = appearance7;
			buttonTool11.SharedProps.Caption = "Start";
			buttonTool11.SharedProps.Category = "Event";
			appearance8.Image = ((object)(resources.GetObject("appearance26.Image")));
			buttonTool12.SharedProps.AppearancesSmall.Appearance = appearance8;
			buttonTool12.SharedProps.Caption = "Stop";
			buttonTool12.SharedProps.Category = "Event";
			appearance9.Image = ((object)(resources.GetObject("appearance27.Image")));
			buttonTool16.SharedProps.AppearancesSmall.Appearance = appearance9;
			buttonTool16.SharedProps.Caption = "Pause";
			buttonTool16.SharedProps.Category = "Event";
			appearance10.Image = ((object)(resources.GetObject("appearance29.Image")));
			stateButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance10;
			stateButtonTool2.SharedProps.Caption = "Loop";
			stateButtonTool2.SharedProps.Category = "Event";
			this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ClearEvents,
            AssignButton,
            ResetButton,
            ResetAllButtons,
            ButtonContextMenu,
            popupMenuTool9,
            SaveEventsAs,
            buttonTool8,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool16,
            stateButtonTool2});
			this.toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbmPhone_ToolClick);
			// 
			// _PhonePad_Toolbars_Dock_Area_Right
			// 
			this._PhonePad_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PhonePad_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._PhonePad_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._PhonePad_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PhonePad_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(540, 28);
			this._PhonePad_Toolbars_Dock_Area_Right.Name = "_PhonePad_Toolbars_Dock_Area_Right";
			this._PhonePad_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 362);
			this._PhonePad_Toolbars_Dock_Area_Right.ToolbarsManager = this.toolbarsManager;
			// 
			// _PhonePad_Toolbars_Dock_Area_Top
			// 
			this._PhonePad_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PhonePad_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._PhonePad_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._PhonePad_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PhonePad_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._PhonePad_Toolbars_Dock_Area_Top.Name = "_PhonePad_Toolbars_Dock_Area_Top";
			this._PhonePad_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(540, 28);
			this._PhonePad_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarsManager;
			// 
			// _PhonePad_Toolbars_Dock_Area_Bottom
			// 
			this._PhonePad_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PhonePad_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this._PhonePad_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._PhonePad_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PhonePad_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 390);
			this._PhonePad_Toolbars_Dock_Area_Bottom.Name = "_PhonePad_Toolbars_Dock_Area_Bottom";
			this._PhonePad_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(540, 0);
			this._PhonePad_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarsManager;
			// 
			// scrPaneModeGbx
			// 
			this.scrPaneModeGbx.Location = new System.Drawing.Point(8, 288);
			this.scrPaneModeGbx.Name = "scrPaneModeGbx";
			this.scrPaneModeGbx.Size = new System.Drawing.Size(248, 67);
			this.scrPaneModeGbx.TabIndex = 43;
			this.scrPaneModeGbx.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// key_FLIP_CLOSE_Btn
			// 
			this.key_FLIP_CLOSE_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_FLIP_CLOSE_Btn.Enabled = false;
			this.key_FLIP_CLOSE_Btn.ImageList = this.buttonImageList;
			this.key_FLIP_CLOSE_Btn.Location = new System.Drawing.Point(145, 1);
			this.key_FLIP_CLOSE_Btn.Name = "key_FLIP_CLOSE_Btn";
			this.key_FLIP_CLOSE_Btn.ShowFocusRect = false;
			this.key_FLIP_CLOSE_Btn.ShowOutline = false;
			this.key_FLIP_CLOSE_Btn.Size = new System.Drawing.Size(49, 21);
			this.key_FLIP_CLOSE_Btn.TabIndex = 84;
			this.key_FLIP_CLOSE_Btn.Text = "close";
			this.key_FLIP_CLOSE_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_FLIP_CLOSE_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_FLIP_CLOSE_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_FLIP_OPEN_Btn
			// 
			this.key_FLIP_OPEN_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_FLIP_OPEN_Btn.Enabled = false;
			this.key_FLIP_OPEN_Btn.ImageList = this.buttonImageList;
			this.key_FLIP_OPEN_Btn.Location = new System.Drawing.Point(69, 1);
			this.key_FLIP_OPEN_Btn.Name = "key_FLIP_OPEN_Btn";
			this.key_FLIP_OPEN_Btn.ShowFocusRect = false;
			this.key_FLIP_OPEN_Btn.ShowOutline = false;
			this.key_FLIP_OPEN_Btn.Size = new System.Drawing.Size(49, 21);
			this.key_FLIP_OPEN_Btn.TabIndex = 83;
			this.key_FLIP_OPEN_Btn.Text = "open";
			this.key_FLIP_OPEN_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_FLIP_OPEN_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_FLIP_OPEN_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_POUND_Btn
			// 
			this.key_POUND_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_POUND_Btn.Enabled = false;
			this.key_POUND_Btn.ImageList = this.buttonImageList;
			this.key_POUND_Btn.Location = new System.Drawing.Point(150, 220);
			this.key_POUND_Btn.Name = "key_POUND_Btn";
			this.key_POUND_Btn.ShowFocusRect = false;
			this.key_POUND_Btn.ShowOutline = false;
			this.key_POUND_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_POUND_Btn.TabIndex = 110;
			this.key_POUND_Btn.Text = "#";
			this.key_POUND_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_POUND_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_POUND_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_0_Btn
			// 
			this.key_0_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_0_Btn.Enabled = false;
			this.key_0_Btn.ImageList = this.buttonImageList;
			this.key_0_Btn.Location = new System.Drawing.Point(110, 220);
			this.key_0_Btn.Name = "key_0_Btn";
			this.key_0_Btn.ShowFocusRect = false;
			this.key_0_Btn.ShowOutline = false;
			this.key_0_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_0_Btn.TabIndex = 109;
			this.key_0_Btn.Text = "0";
			this.key_0_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_0_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_0_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_STAR_Btn
			// 
			this.key_STAR_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_STAR_Btn.Enabled = false;
			this.key_STAR_Btn.ImageList = this.buttonImageList;
			this.key_STAR_Btn.Location = new System.Drawing.Point(70, 220);
			this.key_STAR_Btn.Name = "key_STAR_Btn";
			this.key_STAR_Btn.ShowFocusRect = false;
			this.key_STAR_Btn.ShowOutline = false;
			this.key_STAR_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_STAR_Btn.TabIndex = 108;
			this.key_STAR_Btn.Text = "*";
			this.key_STAR_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_STAR_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_STAR_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_F5_Btn
			// 
			appearance12.Image = 5;
			appearance12.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance12.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_F5_Btn.Appearance = appearance12;
			this.key_F5_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_F5_Btn.Enabled = false;
			this.key_F5_Btn.ImageList = this.buttonImageList;
			this.key_F5_Btn.Location = new System.Drawing.Point(169, 73);
			this.key_F5_Btn.Name = "key_F5_Btn";
			this.key_F5_Btn.ShowFocusRect = false;
			this.key_F5_Btn.ShowOutline = false;
			this.key_F5_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_F5_Btn.TabIndex = 92;
			this.key_F5_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_F5_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_F5_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_F2_Btn
			// 
			appearance14.Image = 5;
			appearance14.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance14.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_F2_Btn.Appearance = appearance14;
			this.key_F2_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_F2_Btn.Enabled = false;
			this.key_F2_Btn.ImageList = this.buttonImageList;
			this.key_F2_Btn.Location = new System.Drawing.Point(51, 73);
			this.key_F2_Btn.Name = "key_F2_Btn";
			this.key_F2_Btn.ShowFocusRect = false;
			this.key_F2_Btn.ShowOutline = false;
			this.key_F2_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_F2_Btn.TabIndex = 88;
			this.key_F2_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_F2_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_F2_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_9_Btn
			// 
			this.key_9_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_9_Btn.Enabled = false;
			this.key_9_Btn.ImageList = this.buttonImageList;
			this.key_9_Btn.Location = new System.Drawing.Point(150, 198);
			this.key_9_Btn.Name = "key_9_Btn";
			this.key_9_Btn.ShowFocusRect = false;
			this.key_9_Btn.ShowOutline = false;
			this.key_9_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_9_Btn.TabIndex = 107;
			this.key_9_Btn.Text = "9";
			this.key_9_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_9_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_9_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_8_Btn
			// 
			this.key_8_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_8_Btn.Enabled = false;
			this.key_8_Btn.ImageList = this.buttonImageList;
			this.key_8_Btn.Location = new System.Drawing.Point(110, 198);
			this.key_8_Btn.Name = "key_8_Btn";
			this.key_8_Btn.ShowFocusRect = false;
			this.key_8_Btn.ShowOutline = false;
			this.key_8_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_8_Btn.TabIndex = 106;
			this.key_8_Btn.Text = "8";
			this.key_8_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_8_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_8_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_7_Btn
			// 
			this.key_7_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_7_Btn.Enabled = false;
			this.key_7_Btn.ImageList = this.buttonImageList;
			this.key_7_Btn.Location = new System.Drawing.Point(70, 198);
			this.key_7_Btn.Name = "key_7_Btn";
			this.key_7_Btn.ShowFocusRect = false;
			this.key_7_Btn.ShowOutline = false;
			this.key_7_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_7_Btn.TabIndex = 105;
			this.key_7_Btn.Text = "7";
			this.key_7_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_7_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_7_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_6_Btn
			// 
			this.key_6_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_6_Btn.Enabled = false;
			this.key_6_Btn.ImageList = this.buttonImageList;
			this.key_6_Btn.Location = new System.Drawing.Point(150, 176);
			this.key_6_Btn.Name = "key_6_Btn";
			this.key_6_Btn.ShowFocusRect = false;
			this.key_6_Btn.ShowOutline = false;
			this.key_6_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_6_Btn.TabIndex = 104;
			this.key_6_Btn.Text = "6";
			this.key_6_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_6_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_6_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_5_Btn
			// 
			this.key_5_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_5_Btn.Enabled = false;
			this.key_5_Btn.ImageList = this.buttonImageList;
			this.key_5_Btn.Location = new System.Drawing.Point(110, 176);
			this.key_5_Btn.Name = "key_5_Btn";
			this.key_5_Btn.ShowFocusRect = false;
			this.key_5_Btn.ShowOutline = false;
			this.key_5_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_5_Btn.TabIndex = 103;
			this.key_5_Btn.Text = "5";
			this.key_5_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_5_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_5_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_4_Btn
			// 
			this.key_4_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_4_Btn.Enabled = false;
			this.key_4_Btn.ImageList = this.buttonImageList;
			this.key_4_Btn.Location = new System.Drawing.Point(70, 176);
			this.key_4_Btn.Name = "key_4_Btn";
			this.key_4_Btn.ShowFocusRect = false;
			this.key_4_Btn.ShowOutline = false;
			this.key_4_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_4_Btn.TabIndex = 102;
			this.key_4_Btn.Text = "4";
			this.key_4_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_4_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_4_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_F1_Btn
			// 
			appearance18.Image = 5;
			appearance18.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance18.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_F1_Btn.Appearance = appearance18;
			this.key_F1_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_F1_Btn.Enabled = false;
			this.key_F1_Btn.ImageList = this.buttonImageList;
			this.key_F1_Btn.Location = new System.Drawing.Point(78, 47);
			this.key_F1_Btn.Name = "key_F1_Btn";
			this.key_F1_Btn.ShowFocusRect = false;
			this.key_F1_Btn.ShowOutline = false;
			this.key_F1_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_F1_Btn.TabIndex = 85;
			this.key_F1_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_F1_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_F1_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_F6_Btn
			// 
			appearance23.Image = 5;
			appearance23.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance23.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_F6_Btn.Appearance = appearance23;
			this.key_F6_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_F6_Btn.Enabled = false;
			this.key_F6_Btn.ImageList = this.buttonImageList;
			this.key_F6_Btn.Location = new System.Drawing.Point(142, 47);
			this.key_F6_Btn.Name = "key_F6_Btn";
			this.key_F6_Btn.ShowFocusRect = false;
			this.key_F6_Btn.ShowOutline = false;
			this.key_F6_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_F6_Btn.TabIndex = 87;
			this.key_F6_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_F6_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_F6_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_F3_Btn
			// 
			appearance22.Image = 5;
			appearance22.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance22.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_F3_Btn.Appearance = appearance22;
			this.key_F3_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_F3_Btn.Enabled = false;
			this.key_F3_Btn.ImageList = this.buttonImageList;
			this.key_F3_Btn.Location = new System.Drawing.Point(78, 99);
			this.key_F3_Btn.Name = "key_F3_Btn";
			this.key_F3_Btn.ShowFocusRect = false;
			this.key_F3_Btn.ShowOutline = false;
			this.key_F3_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_F3_Btn.TabIndex = 93;
			this.key_F3_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_F3_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_F3_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_F4_Btn
			// 
			appearance21.Image = 5;
			appearance21.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance21.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_F4_Btn.Appearance = appearance21;
			this.key_F4_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_F4_Btn.Enabled = false;
			this.key_F4_Btn.ImageList = this.buttonImageList;
			this.key_F4_Btn.Location = new System.Drawing.Point(142, 99);
			this.key_F4_Btn.Name = "key_F4_Btn";
			this.key_F4_Btn.ShowFocusRect = false;
			this.key_F4_Btn.ShowOutline = false;
			this.key_F4_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_F4_Btn.TabIndex = 95;
			this.key_F4_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_F4_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_F4_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_CLR_Btn
			// 
			this.key_CLR_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_CLR_Btn.Enabled = false;
			this.key_CLR_Btn.ImageList = this.buttonImageList;
			this.key_CLR_Btn.Location = new System.Drawing.Point(110, 128);
			this.key_CLR_Btn.Name = "key_CLR_Btn";
			this.key_CLR_Btn.ShowFocusRect = false;
			this.key_CLR_Btn.ShowOutline = false;
			this.key_CLR_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_CLR_Btn.TabIndex = 97;
			this.key_CLR_Btn.Text = "C";
			this.key_CLR_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_CLR_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_CLR_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_LEFT_Btn
			// 
			appearance11.Image = 2;
			appearance11.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance11.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_LEFT_Btn.Appearance = appearance11;
			this.key_LEFT_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_LEFT_Btn.Enabled = false;
			this.key_LEFT_Btn.ImageList = this.buttonImageList;
			this.key_LEFT_Btn.Location = new System.Drawing.Point(90, 71);
			this.key_LEFT_Btn.Name = "key_LEFT_Btn";
			this.key_LEFT_Btn.ShowFocusRect = false;
			this.key_LEFT_Btn.ShowOutline = false;
			this.key_LEFT_Btn.Size = new System.Drawing.Size(25, 25);
			this.key_LEFT_Btn.TabIndex = 89;
			this.key_LEFT_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_LEFT_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_LEFT_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_UP_Btn
			// 
			appearance13.Image = 0;
			appearance13.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance13.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_UP_Btn.Appearance = appearance13;
			this.key_UP_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_UP_Btn.Enabled = false;
			this.key_UP_Btn.ImageList = this.buttonImageList;
			this.key_UP_Btn.Location = new System.Drawing.Point(116, 45);
			this.key_UP_Btn.Name = "key_UP_Btn";
			this.key_UP_Btn.ShowFocusRect = false;
			this.key_UP_Btn.ShowOutline = false;
			this.key_UP_Btn.Size = new System.Drawing.Size(25, 25);
			this.key_UP_Btn.TabIndex = 86;
			this.key_UP_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_UP_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_UP_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_DOWN_Btn
			// 
			appearance15.Image = 1;
			appearance15.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance15.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_DOWN_Btn.Appearance = appearance15;
			this.key_DOWN_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_DOWN_Btn.Enabled = false;
			this.key_DOWN_Btn.ImageList = this.buttonImageList;
			this.key_DOWN_Btn.Location = new System.Drawing.Point(116, 97);
			this.key_DOWN_Btn.Name = "key_DOWN_Btn";
			this.key_DOWN_Btn.ShowFocusRect = false;
			this.key_DOWN_Btn.ShowOutline = false;
			this.key_DOWN_Btn.Size = new System.Drawing.Size(25, 25);
			this.key_DOWN_Btn.TabIndex = 94;
			this.key_DOWN_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_DOWN_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_DOWN_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_RIGHT_Btn
			// 
			appearance19.Image = 3;
			appearance19.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance19.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_RIGHT_Btn.Appearance = appearance19;
			this.key_RIGHT_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_RIGHT_Btn.Enabled = false;
			this.key_RIGHT_Btn.ImageList = this.buttonImageList;
			this.key_RIGHT_Btn.Location = new System.Drawing.Point(142, 71);
			this.key_RIGHT_Btn.Name = "key_RIGHT_Btn";
			this.key_RIGHT_Btn.ShowFocusRect = false;
			this.key_RIGHT_Btn.ShowOutline = false;
			this.key_RIGHT_Btn.Size = new System.Drawing.Size(25, 25);
			this.key_RIGHT_Btn.TabIndex = 91;
			this.key_RIGHT_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_RIGHT_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_RIGHT_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_CENTER_Btn
			// 
			appearance3.Image = 4;
			appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_CENTER_Btn.Appearance = appearance3;
			this.key_CENTER_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_CENTER_Btn.Enabled = false;
			this.key_CENTER_Btn.ImageList = this.buttonImageList;
			this.key_CENTER_Btn.Location = new System.Drawing.Point(116, 71);
			this.key_CENTER_Btn.Name = "key_CENTER_Btn";
			this.key_CENTER_Btn.ShowFocusRect = false;
			this.key_CENTER_Btn.ShowOutline = false;
			this.key_CENTER_Btn.Size = new System.Drawing.Size(25, 25);
			this.key_CENTER_Btn.TabIndex = 90;
			this.key_CENTER_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_CENTER_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_CENTER_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_END_Btn
			// 
			this.key_END_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_END_Btn.Enabled = false;
			this.key_END_Btn.ImageList = this.buttonImageList;
			this.key_END_Btn.Location = new System.Drawing.Point(150, 128);
			this.key_END_Btn.Name = "key_END_Btn";
			this.key_END_Btn.ShowFocusRect = false;
			this.key_END_Btn.ShowOutline = false;
			this.key_END_Btn.Size = new System.Drawing.Size(48, 21);
			this.key_END_Btn.TabIndex = 98;
			this.key_END_Btn.Text = "end";
			this.key_END_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_END_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_END_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_SEND_Btn
			// 
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.key_SEND_Btn.Appearance = appearance2;
			this.key_SEND_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_SEND_Btn.Enabled = false;
			this.key_SEND_Btn.ImageList = this.buttonImageList;
			this.key_SEND_Btn.Location = new System.Drawing.Point(59, 128);
			this.key_SEND_Btn.Name = "key_SEND_Btn";
			this.key_SEND_Btn.ShowFocusRect = false;
			this.key_SEND_Btn.ShowOutline = false;
			this.key_SEND_Btn.Size = new System.Drawing.Size(48, 21);
			this.key_SEND_Btn.TabIndex = 96;
			this.key_SEND_Btn.Text = "send";
			this.key_SEND_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_SEND_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_SEND_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_3_Btn
			// 
			this.key_3_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_3_Btn.Enabled = false;
			this.key_3_Btn.ImageList = this.buttonImageList;
			this.key_3_Btn.Location = new System.Drawing.Point(150, 154);
			this.key_3_Btn.Name = "key_3_Btn";
			this.key_3_Btn.ShowFocusRect = false;
			this.key_3_Btn.ShowOutline = false;
			this.key_3_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_3_Btn.TabIndex = 101;
			this.key_3_Btn.Text = "3";
			this.key_3_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_3_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_3_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_2_Btn
			// 
			this.key_2_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_2_Btn.Enabled = false;
			this.key_2_Btn.ImageList = this.buttonImageList;
			this.key_2_Btn.Location = new System.Drawing.Point(110, 154);
			this.key_2_Btn.Name = "key_2_Btn";
			this.key_2_Btn.ShowFocusRect = false;
			this.key_2_Btn.ShowOutline = false;
			this.key_2_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_2_Btn.TabIndex = 100;
			this.key_2_Btn.Text = "2";
			this.key_2_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_2_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_2_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_1_Btn
			// 
			this.key_1_Btn.BackColorInternal = System.Drawing.SystemColors.Control;
			this.key_1_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_1_Btn.Enabled = false;
			this.key_1_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_1_Btn.ImageList = this.buttonImageList;
			this.key_1_Btn.Location = new System.Drawing.Point(70, 154);
			this.key_1_Btn.Name = "key_1_Btn";
			this.key_1_Btn.ShowFocusRect = false;
			this.key_1_Btn.ShowOutline = false;
			this.key_1_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_1_Btn.TabIndex = 99;
			this.key_1_Btn.Text = "1";
			this.key_1_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_1_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_1_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_M_Btn
			// 
			this.key_M_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_M_Btn.Enabled = false;
			this.key_M_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_M_Btn.ImageList = this.buttonImageList;
			this.key_M_Btn.Location = new System.Drawing.Point(176, 295);
			this.key_M_Btn.Name = "key_M_Btn";
			this.key_M_Btn.ShowFocusRect = false;
			this.key_M_Btn.ShowOutline = false;
			this.key_M_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_M_Btn.TabIndex = 158;
			this.key_M_Btn.Text = "M";
			this.key_M_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_M_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_M_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_B_Btn
			// 
			this.key_B_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_B_Btn.Enabled = false;
			this.key_B_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_B_Btn.ImageList = this.buttonImageList;
			this.key_B_Btn.Location = new System.Drawing.Point(138, 295);
			this.key_B_Btn.Name = "key_B_Btn";
			this.key_B_Btn.ShowFocusRect = false;
			this.key_B_Btn.ShowOutline = false;
			this.key_B_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_B_Btn.TabIndex = 156;
			this.key_B_Btn.Text = "B";
			this.key_B_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_B_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_B_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_V_Btn
			// 
			this.key_V_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_V_Btn.Enabled = false;
			this.key_V_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_V_Btn.ImageList = this.buttonImageList;
			this.key_V_Btn.Location = new System.Drawing.Point(119, 295);
			this.key_V_Btn.Name = "key_V_Btn";
			this.key_V_Btn.ShowFocusRect = false;
			this.key_V_Btn.ShowOutline = false;
			this.key_V_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_V_Btn.TabIndex = 155;
			this.key_V_Btn.Text = "V";
			this.key_V_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_V_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_V_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_C_Btn
			// 
			this.key_C_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_C_Btn.Enabled = false;
			this.key_C_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_C_Btn.ImageList = this.buttonImageList;
			this.key_C_Btn.Location = new System.Drawing.Point(100, 295);
			this.key_C_Btn.Name = "key_C_Btn";
			this.key_C_Btn.ShowFocusRect = false;
			this.key_C_Btn.ShowOutline = false;
			this.key_C_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_C_Btn.TabIndex = 154;
			this.key_C_Btn.Text = "C";
			this.key_C_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_C_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_C_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_X_Btn
			// 
			this.key_X_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_X_Btn.Enabled = false;
			this.key_X_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_X_Btn.ImageList = this.buttonImageList;
			this.key_X_Btn.Location = new System.Drawing.Point(81, 295);
			this.key_X_Btn.Name = "key_X_Btn";
			this.key_X_Btn.ShowFocusRect = false;
			this.key_X_Btn.ShowOutline = false;
			this.key_X_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_X_Btn.TabIndex = 153;
			this.key_X_Btn.Text = "X";
			this.key_X_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_X_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_X_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_Z_Btn
			// 
			this.key_Z_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_Z_Btn.Enabled = false;
			this.key_Z_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_Z_Btn.ImageList = this.buttonImageList;
			this.key_Z_Btn.Location = new System.Drawing.Point(62, 295);
			this.key_Z_Btn.Name = "key_Z_Btn";
			this.key_Z_Btn.ShowFocusRect = false;
			this.key_Z_Btn.ShowOutline = false;
			this.key_Z_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_Z_Btn.TabIndex = 152;
			this.key_Z_Btn.Text = "Z";
			this.key_Z_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_Z_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_Z_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_N_Btn
			// 
			this.key_N_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_N_Btn.Enabled = false;
			this.key_N_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_N_Btn.ImageList = this.buttonImageList;
			this.key_N_Btn.Location = new System.Drawing.Point(157, 295);
			this.key_N_Btn.Name = "key_N_Btn";
			this.key_N_Btn.ShowFocusRect = false;
			this.key_N_Btn.ShowOutline = false;
			this.key_N_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_N_Btn.TabIndex = 157;
			this.key_N_Btn.Text = "N";
			this.key_N_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_N_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_N_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_L_Btn
			// 
			this.key_L_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_L_Btn.Enabled = false;
			this.key_L_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_L_Btn.ImageList = this.buttonImageList;
			this.key_L_Btn.Location = new System.Drawing.Point(195, 273);
			this.key_L_Btn.Name = "key_L_Btn";
			this.key_L_Btn.ShowFocusRect = false;
			this.key_L_Btn.ShowOutline = false;
			this.key_L_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_L_Btn.TabIndex = 151;
			this.key_L_Btn.Text = "L";
			this.key_L_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_L_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_L_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_K_Btn
			// 
			this.key_K_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_K_Btn.Enabled = false;
			this.key_K_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_K_Btn.ImageList = this.buttonImageList;
			this.key_K_Btn.Location = new System.Drawing.Point(176, 273);
			this.key_K_Btn.Name = "key_K_Btn";
			this.key_K_Btn.ShowFocusRect = false;
			this.key_K_Btn.ShowOutline = false;
			this.key_K_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_K_Btn.TabIndex = 150;
			this.key_K_Btn.Text = "K";
			this.key_K_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_K_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_K_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_H_Btn
			// 
			this.key_H_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_H_Btn.Enabled = false;
			this.key_H_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_H_Btn.ImageList = this.buttonImageList;
			this.key_H_Btn.Location = new System.Drawing.Point(138, 273);
			this.key_H_Btn.Name = "key_H_Btn";
			this.key_H_Btn.ShowFocusRect = false;
			this.key_H_Btn.ShowOutline = false;
			this.key_H_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_H_Btn.TabIndex = 148;
			this.key_H_Btn.Text = "H";
			this.key_H_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_H_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_H_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_G_Btn
			// 
			this.key_G_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_G_Btn.Enabled = false;
			this.key_G_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_G_Btn.ImageList = this.buttonImageList;
			this.key_G_Btn.Location = new System.Drawing.Point(119, 273);
			this.key_G_Btn.Name = "key_G_Btn";
			this.key_G_Btn.ShowFocusRect = false;
			this.key_G_Btn.ShowOutline = false;
			this.key_G_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_G_Btn.TabIndex = 147;
			this.key_G_Btn.Text = "G";
			this.key_G_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_G_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_G_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_F_Btn
			// 
			this.key_F_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_F_Btn.Enabled = false;
			this.key_F_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_F_Btn.ImageList = this.buttonImageList;
			this.key_F_Btn.Location = new System.Drawing.Point(100, 273);
			this.key_F_Btn.Name = "key_F_Btn";
			this.key_F_Btn.ShowFocusRect = false;
			this.key_F_Btn.ShowOutline = false;
			this.key_F_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_F_Btn.TabIndex = 146;
			this.key_F_Btn.Text = "F";
			this.key_F_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_F_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_F_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_D_Btn
			// 
			this.key_D_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_D_Btn.Enabled = false;
			this.key_D_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_D_Btn.ImageList = this.buttonImageList;
			this.key_D_Btn.Location = new System.Drawing.Point(81, 273);
			this.key_D_Btn.Name = "key_D_Btn";
			this.key_D_Btn.ShowFocusRect = false;
			this.key_D_Btn.ShowOutline = false;
			this.key_D_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_D_Btn.TabIndex = 145;
			this.key_D_Btn.Text = "D";
			this.key_D_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_D_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_D_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_S_Btn
			// 
			this.key_S_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_S_Btn.Enabled = false;
			this.key_S_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_S_Btn.ImageList = this.buttonImageList;
			this.key_S_Btn.Location = new System.Drawing.Point(62, 273);
			this.key_S_Btn.Name = "key_S_Btn";
			this.key_S_Btn.ShowFocusRect = false;
			this.key_S_Btn.ShowOutline = false;
			this.key_S_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_S_Btn.TabIndex = 144;
			this.key_S_Btn.Text = "S";
			this.key_S_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_S_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_S_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_A_Btn
			// 
			this.key_A_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_A_Btn.Enabled = false;
			this.key_A_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_A_Btn.ImageList = this.buttonImageList;
			this.key_A_Btn.Location = new System.Drawing.Point(43, 273);
			this.key_A_Btn.Name = "key_A_Btn";
			this.key_A_Btn.ShowFocusRect = false;
			this.key_A_Btn.ShowOutline = false;
			this.key_A_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_A_Btn.TabIndex = 143;
			this.key_A_Btn.Text = "A";
			this.key_A_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_A_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_A_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_J_Btn
			// 
			this.key_J_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_J_Btn.Enabled = false;
			this.key_J_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_J_Btn.ImageList = this.buttonImageList;
			this.key_J_Btn.Location = new System.Drawing.Point(157, 273);
			this.key_J_Btn.Name = "key_J_Btn";
			this.key_J_Btn.ShowFocusRect = false;
			this.key_J_Btn.ShowOutline = false;
			this.key_J_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_J_Btn.TabIndex = 149;
			this.key_J_Btn.Text = "J";
			this.key_J_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_J_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_J_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_P_Btn
			// 
			this.key_P_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_P_Btn.Enabled = false;
			this.key_P_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_P_Btn.ImageList = this.buttonImageList;
			this.key_P_Btn.Location = new System.Drawing.Point(204, 251);
			this.key_P_Btn.Name = "key_P_Btn";
			this.key_P_Btn.ShowFocusRect = false;
			this.key_P_Btn.ShowOutline = false;
			this.key_P_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_P_Btn.TabIndex = 142;
			this.key_P_Btn.Text = "P";
			this.key_P_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_P_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_P_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_O_Btn
			// 
			this.key_O_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_O_Btn.Enabled = false;
			this.key_O_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_O_Btn.ImageList = this.buttonImageList;
			this.key_O_Btn.Location = new System.Drawing.Point(185, 251);
			this.key_O_Btn.Name = "key_O_Btn";
			this.key_O_Btn.ShowFocusRect = false;
			this.key_O_Btn.ShowOutline = false;
			this.key_O_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_O_Btn.TabIndex = 141;
			this.key_O_Btn.Text = "O";
			this.key_O_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_O_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_O_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_U_Btn
			// 
			this.key_U_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_U_Btn.Enabled = false;
			this.key_U_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_U_Btn.ImageList = this.buttonImageList;
			this.key_U_Btn.Location = new System.Drawing.Point(147, 251);
			this.key_U_Btn.Name = "key_U_Btn";
			this.key_U_Btn.ShowFocusRect = false;
			this.key_U_Btn.ShowOutline = false;
			this.key_U_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_U_Btn.TabIndex = 139;
			this.key_U_Btn.Text = "U";
			this.key_U_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_U_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_U_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_Y_Btn
			// 
			this.key_Y_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_Y_Btn.Enabled = false;
			this.key_Y_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_Y_Btn.ImageList = this.buttonImageList;
			this.key_Y_Btn.Location = new System.Drawing.Point(128, 251);
			this.key_Y_Btn.Name = "key_Y_Btn";
			this.key_Y_Btn.ShowFocusRect = false;
			this.key_Y_Btn.ShowOutline = false;
			this.key_Y_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_Y_Btn.TabIndex = 138;
			this.key_Y_Btn.Text = "Y";
			this.key_Y_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_Y_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_Y_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_T_Btn
			// 
			this.key_T_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_T_Btn.Enabled = false;
			this.key_T_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_T_Btn.ImageList = this.buttonImageList;
			this.key_T_Btn.Location = new System.Drawing.Point(109, 251);
			this.key_T_Btn.Name = "key_T_Btn";
			this.key_T_Btn.ShowFocusRect = false;
			this.key_T_Btn.ShowOutline = false;
			this.key_T_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_T_Btn.TabIndex = 137;
			this.key_T_Btn.Text = "T";
			this.key_T_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_T_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_T_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_R_Btn
			// 
			this.key_R_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_R_Btn.Enabled = false;
			this.key_R_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_R_Btn.ImageList = this.buttonImageList;
			this.key_R_Btn.Location = new System.Drawing.Point(90, 251);
			this.key_R_Btn.Name = "key_R_Btn";
			this.key_R_Btn.ShowFocusRect = false;
			this.key_R_Btn.ShowOutline = false;
			this.key_R_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_R_Btn.TabIndex = 136;
			this.key_R_Btn.Text = "R";
			this.key_R_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_R_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_R_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_E_Btn
			// 
			this.key_E_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_E_Btn.Enabled = false;
			this.key_E_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_E_Btn.ImageList = this.buttonImageList;
			this.key_E_Btn.Location = new System.Drawing.Point(71, 251);
			this.key_E_Btn.Name = "key_E_Btn";
			this.key_E_Btn.ShowFocusRect = false;
			this.key_E_Btn.ShowOutline = false;
			this.key_E_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_E_Btn.TabIndex = 135;
			this.key_E_Btn.Text = "E";
			this.key_E_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_E_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_E_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_W_Btn
			// 
			this.key_W_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_W_Btn.Enabled = false;
			this.key_W_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_W_Btn.ImageList = this.buttonImageList;
			this.key_W_Btn.Location = new System.Drawing.Point(52, 251);
			this.key_W_Btn.Name = "key_W_Btn";
			this.key_W_Btn.ShowFocusRect = false;
			this.key_W_Btn.ShowOutline = false;
			this.key_W_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_W_Btn.TabIndex = 134;
			this.key_W_Btn.Text = "W";
			this.key_W_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_W_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_W_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_Q_Btn
			// 
			this.key_Q_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_Q_Btn.Enabled = false;
			this.key_Q_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_Q_Btn.ImageList = this.buttonImageList;
			this.key_Q_Btn.Location = new System.Drawing.Point(33, 251);
			this.key_Q_Btn.Name = "key_Q_Btn";
			this.key_Q_Btn.ShowFocusRect = false;
			this.key_Q_Btn.ShowOutline = false;
			this.key_Q_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_Q_Btn.TabIndex = 133;
			this.key_Q_Btn.Text = "Q";
			this.key_Q_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_Q_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_Q_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_I_Btn
			// 
			this.key_I_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_I_Btn.Enabled = false;
			this.key_I_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_I_Btn.ImageList = this.buttonImageList;
			this.key_I_Btn.Location = new System.Drawing.Point(166, 251);
			this.key_I_Btn.Name = "key_I_Btn";
			this.key_I_Btn.ShowFocusRect = false;
			this.key_I_Btn.ShowOutline = false;
			this.key_I_Btn.Size = new System.Drawing.Size(19, 21);
			this.key_I_Btn.TabIndex = 140;
			this.key_I_Btn.Text = "I";
			this.key_I_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_I_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_I_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// keypadPanel
			// 
			this.keypadPanel.Controls.Add(this.key_ENTER_Btn);
			this.keypadPanel.Controls.Add(this.key_SPACE_Btn);
			this.keypadPanel.Controls.Add(this.key_DELETE_Btn);
			this.keypadPanel.Controls.Add(this.key_SYM_Btn);
			this.keypadPanel.Controls.Add(this.key_SHIFT_Btn);
			this.keypadPanel.Controls.Add(this.key_FUNC_Btn);
			this.keypadPanel.Controls.Add(this.key_USER21_Btn);
			this.keypadPanel.Controls.Add(this.key_USER20_Btn);
			this.keypadPanel.Controls.Add(this.key_USER19_Btn);
			this.keypadPanel.Controls.Add(this.key_USER18_Btn);
			this.keypadPanel.Controls.Add(this.key_USER17_Btn);
			this.keypadPanel.Controls.Add(this.key_USER16_Btn);
			this.keypadPanel.Controls.Add(this.key_USER15_Btn);
			this.keypadPanel.Controls.Add(this.key_USER14_Btn);
			this.keypadPanel.Controls.Add(this.key_USER13_Btn);
			this.keypadPanel.Controls.Add(this.key_USER12_Btn);
			this.keypadPanel.Controls.Add(this.key_USER11_Btn);
			this.keypadPanel.Controls.Add(this.key_USER0_Btn);
			this.keypadPanel.Controls.Add(this.key_FLIP_CLOSE_Btn);
			this.keypadPanel.Controls.Add(this.key_FLIP_OPEN_Btn);
			this.keypadPanel.Controls.Add(this.key_POUND_Btn);
			this.keypadPanel.Controls.Add(this.key_0_Btn);
			this.keypadPanel.Controls.Add(this.key_STAR_Btn);
			this.keypadPanel.Controls.Add(this.key_F5_Btn);
			this.keypadPanel.Controls.Add(this.key_F2_Btn);
			this.keypadPanel.Controls.Add(this.key_9_Btn);
			this.keypadPanel.Controls.Add(this.key_8_Btn);
			this.keypadPanel.Controls.Add(this.key_7_Btn);
			this.keypadPanel.Controls.Add(this.key_6_Btn);
			this.keypadPanel.Controls.Add(this.key_5_Btn);
			this.keypadPanel.Controls.Add(this.key_4_Btn);
			this.keypadPanel.Controls.Add(this.key_F1_Btn);
			this.keypadPanel.Controls.Add(this.key_F6_Btn);
			this.keypadPanel.Controls.Add(this.key_F3_Btn);
			this.keypadPanel.Controls.Add(this.key_F4_Btn);
			this.keypadPanel.Controls.Add(this.key_CLR_Btn);
			this.keypadPanel.Controls.Add(this.key_LEFT_Btn);
			this.keypadPanel.Controls.Add(this.key_UP_Btn);
			this.keypadPanel.Controls.Add(this.key_DOWN_Btn);
			this.keypadPanel.Controls.Add(this.key_RIGHT_Btn);
			this.keypadPanel.Controls.Add(this.key_CENTER_Btn);
			this.keypadPanel.Controls.Add(this.key_END_Btn);
			this.keypadPanel.Controls.Add(this.key_SEND_Btn);
			this.keypadPanel.Controls.Add(this.key_3_Btn);
			this.keypadPanel.Controls.Add(this.key_2_Btn);
			this.keypadPanel.Controls.Add(this.key_1_Btn);
			this.keypadPanel.Controls.Add(this.key_M_Btn);
			this.keypadPanel.Controls.Add(this.key_B_Btn);
			this.keypadPanel.Controls.Add(this.key_V_Btn);
			this.keypadPanel.Controls.Add(this.key_C_Btn);
			this.keypadPanel.Controls.Add(this.key_X_Btn);
			this.keypadPanel.Controls.Add(this.key_Z_Btn);
			this.keypadPanel.Controls.Add(this.key_N_Btn);
			this.keypadPanel.Controls.Add(this.key_L_Btn);
			this.keypadPanel.Controls.Add(this.key_K_Btn);
			this.keypadPanel.Controls.Add(this.key_H_Btn);
			this.keypadPanel.Controls.Add(this.key_G_Btn);
			this.keypadPanel.Controls.Add(this.key_F_Btn);
			this.keypadPanel.Controls.Add(this.key_D_Btn);
			this.keypadPanel.Controls.Add(this.key_S_Btn);
			this.keypadPanel.Controls.Add(this.key_A_Btn);
			this.keypadPanel.Controls.Add(this.key_J_Btn);
			this.keypadPanel.Controls.Add(this.key_P_Btn);
			this.keypadPanel.Controls.Add(this.key_O_Btn);
			this.keypadPanel.Controls.Add(this.key_U_Btn);
			this.keypadPanel.Controls.Add(this.key_Y_Btn);
			this.keypadPanel.Controls.Add(this.key_T_Btn);
			this.keypadPanel.Controls.Add(this.key_R_Btn);
			this.keypadPanel.Controls.Add(this.key_E_Btn);
			this.keypadPanel.Controls.Add(this.key_W_Btn);
			this.keypadPanel.Controls.Add(this.key_Q_Btn);
			this.keypadPanel.Controls.Add(this.key_USER10_Btn);
			this.keypadPanel.Controls.Add(this.key_I_Btn);
			this.keypadPanel.Controls.Add(this.key_USER9_Btn);
			this.keypadPanel.Controls.Add(this.key_USER8_Btn);
			this.keypadPanel.Controls.Add(this.key_USER7_Btn);
			this.keypadPanel.Controls.Add(this.key_USER6_Btn);
			this.keypadPanel.Controls.Add(this.key_USER5_Btn);
			this.keypadPanel.Controls.Add(this.key_USER4_Btn);
			this.keypadPanel.Controls.Add(this.key_USER3_Btn);
			this.keypadPanel.Controls.Add(this.key_USER2_Btn);
			this.keypadPanel.Controls.Add(this.key_USER1_Btn);
			this.keypadPanel.Location = new System.Drawing.Point(12, 34);
			this.keypadPanel.Name = "keypadPanel";
			this.keypadPanel.Size = new System.Drawing.Size(255, 349);
			this.keypadPanel.TabIndex = 168;
			// 
			// key_ENTER_Btn
			// 
			this.key_ENTER_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_ENTER_Btn.Enabled = false;
			this.key_ENTER_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_ENTER_Btn.ImageList = this.buttonImageList;
			this.key_ENTER_Btn.Location = new System.Drawing.Point(202, 322);
			this.key_ENTER_Btn.Name = "key_ENTER_Btn";
			this.key_ENTER_Btn.ShowFocusRect = false;
			this.key_ENTER_Btn.ShowOutline = false;
			this.key_ENTER_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_ENTER_Btn.TabIndex = 164;
			this.key_ENTER_Btn.Text = "Enter";
			this.key_ENTER_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_ENTER_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_ENTER_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_SPACE_Btn
			// 
			this.key_SPACE_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_SPACE_Btn.Enabled = false;
			this.key_SPACE_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_SPACE_Btn.ImageList = this.buttonImageList;
			this.key_SPACE_Btn.Location = new System.Drawing.Point(165, 322);
			this.key_SPACE_Btn.Name = "key_SPACE_Btn";
			this.key_SPACE_Btn.ShowFocusRect = false;
			this.key_SPACE_Btn.ShowOutline = false;
			this.key_SPACE_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_SPACE_Btn.TabIndex = 181;
			this.key_SPACE_Btn.Text = "Space";
			this.key_SPACE_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_SPACE_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_SPACE_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_DELETE_Btn
			// 
			this.key_DELETE_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_DELETE_Btn.Enabled = false;
			this.key_DELETE_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_DELETE_Btn.ImageList = this.buttonImageList;
			this.key_DELETE_Btn.Location = new System.Drawing.Point(128, 322);
			this.key_DELETE_Btn.Name = "key_DELETE_Btn";
			this.key_DELETE_Btn.ShowFocusRect = false;
			this.key_DELETE_Btn.ShowOutline = false;
			this.key_DELETE_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_DELETE_Btn.TabIndex = 180;
			this.key_DELETE_Btn.Text = "Del";
			this.key_DELETE_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_DELETE_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_DELETE_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_SYM_Btn
			// 
			this.key_SYM_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_SYM_Btn.Enabled = false;
			this.key_SYM_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_SYM_Btn.ImageList = this.buttonImageList;
			this.key_SYM_Btn.Location = new System.Drawing.Point(91, 322);
			this.key_SYM_Btn.Name = "key_SYM_Btn";
			this.key_SYM_Btn.ShowFocusRect = false;
			this.key_SYM_Btn.ShowOutline = false;
			this.key_SYM_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_SYM_Btn.TabIndex = 179;
			this.key_SYM_Btn.Text = "Sym";
			this.key_SYM_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_SYM_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_SYM_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_SHIFT_Btn
			// 
			this.key_SHIFT_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_SHIFT_Btn.Enabled = false;
			this.key_SHIFT_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_SHIFT_Btn.ImageList = this.buttonImageList;
			this.key_SHIFT_Btn.Location = new System.Drawing.Point(54, 322);
			this.key_SHIFT_Btn.Name = "key_SHIFT_Btn";
			this.key_SHIFT_Btn.ShowFocusRect = false;
			this.key_SHIFT_Btn.ShowOutline = false;
			this.key_SHIFT_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_SHIFT_Btn.TabIndex = 178;
			this.key_SHIFT_Btn.Text = "Shift";
			this.key_SHIFT_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_SHIFT_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_SHIFT_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// key_FUNC_Btn
			// 
			this.key_FUNC_Btn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
			this.key_FUNC_Btn.Enabled = false;
			this.key_FUNC_Btn.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.key_FUNC_Btn.ImageList = this.buttonImageList;
			this.key_FUNC_Btn.Location = new System.Drawing.Point(17, 322);
			this.key_FUNC_Btn.Name = "key_FUNC_Btn";
			this.key_FUNC_Btn.ShowFocusRect = false;
			this.key_FUNC_Btn.ShowOutline = false;
			this.key_FUNC_Btn.Size = new System.Drawing.Size(37, 21);
			this.key_FUNC_Btn.TabIndex = 177;
			this.key_FUNC_Btn.Text = "Fn";
			this.key_FUNC_Btn.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
			this.key_FUNC_Btn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseDown);
			this.key_FUNC_Btn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.keyButton_MouseUp);
			// 
			// saveEventsDialog
			// 
			this.saveEventsDialog.DefaultExt = "csv";
			this.saveEventsDialog.Filter = "CSV (Comma delimited) (*.csv)|*.csv|All files (*.*)|*.*";
			this.saveEventsDialog.RestoreDirectory = true;
			this.saveEventsDialog.Title = "Save Events As...";
			// 
			// saveBindingsDialog
			// 
			this.saveBindingsDialog.DefaultExt = "xml";
			this.saveBindingsDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
			this.saveBindingsDialog.RestoreDirectory = true;
			this.saveBindingsDialog.Title = "Save Bindings As...";
			// 
			// openBindingsDialog
			// 
			this.openBindingsDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
			this.openBindingsDialog.RestoreDirectory = true;
			this.openBindingsDialog.ShowReadOnly = true;
			this.openBindingsDialog.Title = "Open Bindings";
			// 
			// testTimer
			// 
			this.testTimer.Interval = 1000;
			this.testTimer.Tick += new System.EventHandler(this.testTimer_Tick);
			// 
			// VirtualKeypadTool
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(540, 413);
			this.Controls.Add(this.ultraListView);
			this.Controls.Add(this.keypadPanel);
			this.Controls.Add(this._PhonePad_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._PhonePad_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._PhonePad_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._PhonePad_Toolbars_Dock_Area_Bottom);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.helpProvider.SetHelpKeyword(this, "");
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "VirtualKeypadTool";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.helpProvider.SetShowHelp(this, true);
			this.Text = "Virtual Keypad";
			this.Controls.SetChildIndex(this.usbMain, 0);
			this.Controls.SetChildIndex(this._PhonePad_Toolbars_Dock_Area_Bottom, 0);
			this.Controls.SetChildIndex(this._PhonePad_Toolbars_Dock_Area_Top, 0);
			this.Controls.SetChildIndex(this._PhonePad_Toolbars_Dock_Area_Right, 0);
			this.Controls.SetChildIndex(this._PhonePad_Toolbars_Dock_Area_Left, 0);
			this.Controls.SetChildIndex(this.keypadPanel, 0);
			this.Controls.SetChildIndex(this.ultraListView, 0);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraListView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.scrPaneModeGbx)).EndInit();
			this.keypadPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
