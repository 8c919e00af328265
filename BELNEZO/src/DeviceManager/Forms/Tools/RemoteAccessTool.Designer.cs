using Infragistics.Win;
using BELNEZO.DeviceManager.Properties;
namespace BELNEZO.DeviceManager.Forms.Tools
{
    partial class RemoteAccessTool
    {
        private global::System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn Port_Name = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn(ColumnPortnameKey);
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn Manufacturer = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn(ColumnManufacturerKey);
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn Description = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn(ColumnDescriptionKey);
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn Allocation = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn(ColumnAllocationKey);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn Devices = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn(ColumnPortsKey);
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn State = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn(ColumnStatusKey);
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn Status = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn(ColumnDescriptionKey);
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn Clients = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn(ColumnClientKey);
            Infragistics.Win.UltraWinToolbars.UltraToolbar MainToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool TOOL_REMOTE_CLEAR = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REMOTE_CLEAR");
            Infragistics.Win.UltraWinToolbars.StateButtonTool TOOL_REMOTE_SCROLLTO = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOL_REMOTE_SCROLLTO", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REMOTE_CLEAR");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TOOL_REMOTE_SCROLLTO", "");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool ConnectionsPopupMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ConnectionsPopupMenu");
            Infragistics.Win.UltraWinToolbars.ButtonTool TOOL_REMOTE_CLEAR1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TOOL_REMOTE_CLEAR");
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(RemoteAccessTool));
            this.splitContainer = new global::System.Windows.Forms.SplitContainer();
            this.ultraLabel1 = new global::Infragistics.Win.Misc.UltraLabel();
            this.portsListView = new global::Infragistics.Win.UltraWinListView.UltraListView();
            this.portsImageList = new global::System.Windows.Forms.ImageList(this.components);
            this.connectionsLabel = new global::Infragistics.Win.Misc.UltraLabel();
            this.connectionsListView = new global::Infragistics.Win.UltraWinListView.UltraListView();
            this.splitContainer_Fill_Panel = new global::System.Windows.Forms.Panel();
            this.toolbarsManager = new global::Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._BaseTool_Toolbars_Dock_Area_Left = new global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseTool_Toolbars_Dock_Area_Right = new global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseTool_Toolbars_Dock_Area_Top = new global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._BaseTool_Toolbars_Dock_Area_Bottom = new global::Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.portsListView)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.connectionsListView)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
            this.SuspendLayout();
            // 
            // usbMain
            // 
            this.usbMain.Location = new global::System.Drawing.Point(0, 420);
            this.usbMain.Size = new global::System.Drawing.Size(635, 23);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new global::System.Drawing.Point(0, 28);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.ultraLabel1);
            this.splitContainer.Panel1.Controls.Add(this.portsListView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.connectionsLabel);
            this.splitContainer.Panel2.Controls.Add(this.connectionsListView);
            this.splitContainer.Size = new global::System.Drawing.Size(635, 392);
            this.splitContainer.SplitterDistance = 197;
            this.splitContainer.TabIndex = 11;
            // 
            // ultraLabel1
            // 
            appearance1.TextVAlignAsString = "Middle";
            this.ultraLabel1.Appearance = appearance1;
            this.ultraLabel1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.ultraLabel1.Location = new global::System.Drawing.Point(0, 0);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new global::System.Drawing.Size(635, 22);
            this.ultraLabel1.TabIndex = 1;
            this.ultraLabel1.Text = "  Local ports";
            // 
            // portsListView
            // 
            this.portsListView.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
                        | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.portsListView.ItemSettings.HideSelection = false;
            this.portsListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.portsListView.Location = new global::System.Drawing.Point(0, 22);
            this.portsListView.MainColumn.VisiblePositionInDetailsView = 0;
            this.portsListView.MainColumn.Width = 16;
            this.portsListView.Name = "portsListView";
            this.portsListView.ShowGroups = false;
            this.portsListView.Size = new global::System.Drawing.Size(635, 173);
            Port_Name.Key = ColumnPortnameKey;
            Port_Name.Text = "Port";
            Port_Name.VisiblePositionInDetailsView = 1;
            Port_Name.Width = 50;
            Manufacturer.Key = ColumnManufacturerKey;
            Manufacturer.Text = "Manufacturer";
            Manufacturer.VisiblePositionInDetailsView = 2;
            Manufacturer.Width = 130;
            Description.Key = ColumnDescriptionKey;
            Description.Text = "Description";
            Description.VisiblePositionInDetailsView = 3;
            Description.Width = 150;
            Allocation.Key = ColumnAllocationKey;
            Allocation.Text = "Allocation";
            Allocation.VisiblePositionInDetailsView = 4;
            Allocation.Width = 250;
            this.portsListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            Port_Name,
            Manufacturer,
            Description,
            Allocation});
            this.portsListView.TabIndex = 0;
            this.portsListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.portsListView.ViewSettingsDetails.AllowColumnMoving = false;
            this.portsListView.ViewSettingsDetails.AllowColumnSorting = false;
            this.portsListView.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            this.portsListView.ViewSettingsDetails.ColumnsShowSortIndicators = false;
            this.portsListView.ViewSettingsDetails.FullRowSelect = true;
            this.portsListView.ViewSettingsDetails.ImageList = this.portsImageList;
            // 
            // portsImageList
            // 
            this.portsImageList.ColorDepth = global::System.Windows.Forms.ColorDepth.Depth32Bit;
            this.portsImageList.ImageSize = new global::System.Drawing.Size(16, 16);
            this.portsImageList.TransparentColor = global::System.Drawing.Color.Transparent;
            // 
            // connectionsLabel
            // 
            appearance2.TextVAlignAsString = "Middle";
            this.connectionsLabel.Appearance = appearance2;
            this.connectionsLabel.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.connectionsLabel.Location = new global::System.Drawing.Point(0, 0);
            this.connectionsLabel.Name = "connectionsLabel";
            this.connectionsLabel.Size = new global::System.Drawing.Size(635, 22);
            this.connectionsLabel.TabIndex = 2;
            this.connectionsLabel.Text = "  Network connections";
            // 
            // connectionsListView
            // 
            this.connectionsListView.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
                        | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.toolbarsManager.SetContextMenuUltra(this.connectionsListView, "ConnectionsPopupMenu");
            this.connectionsListView.ItemSettings.HideSelection = false;
            this.connectionsListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.connectionsListView.Location = new global::System.Drawing.Point(0, 22);
            this.connectionsListView.MainColumn.Key = "COLUMN_TIME";
            this.connectionsListView.MainColumn.Text = "Time";
            this.connectionsListView.MainColumn.VisiblePositionInDetailsView = 0;
            this.connectionsListView.MainColumn.Width = 120;
            this.connectionsListView.Name = "connectionsListView";
            this.connectionsListView.Size = new global::System.Drawing.Size(635, 169);
            Devices.Key = ColumnPortsKey;
            Devices.Text = "Ports";
            Devices.VisiblePositionInDetailsView = 2;
            Devices.Width = 60;
            State.Key = ColumnStatusKey;
            State.Text = "State";
            State.VisiblePositionInDetailsView = 3;
            State.Width = 140;
            Status.Key = ColumnDescriptionKey;
            Status.Text = "Status";
            Status.VisiblePositionInDetailsView = 4;
            Status.Width = 140;
            Clients.Key = ColumnClientKey;
            Clients.Text = "Client";
            Clients.VisiblePositionInDetailsView = 1;
            Clients.Width = 140;
            this.connectionsListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            Devices,
            State,
            Status,
            Clients});
            this.connectionsListView.TabIndex = 0;
            this.connectionsListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.connectionsListView.ViewSettingsDetails.AllowColumnMoving = false;
            this.connectionsListView.ViewSettingsDetails.AllowColumnSorting = false;
            this.connectionsListView.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            this.connectionsListView.ViewSettingsDetails.ColumnsShowSortIndicators = false;
            this.connectionsListView.ViewSettingsDetails.FullRowSelect = true;
            this.connectionsListView.ViewSettingsDetails.ImageSize = new global::System.Drawing.Size(0, 0);
            // 
            // splitContainer_Fill_Panel
            // 
            this.splitContainer_Fill_Panel.Cursor = global::System.Windows.Forms.Cursors.Default;
            this.splitContainer_Fill_Panel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_Fill_Panel.Location = new global::System.Drawing.Point(0, 0);
            this.splitContainer_Fill_Panel.Name = "splitContainer_Fill_Panel";
            this.splitContainer_Fill_Panel.Size = new global::System.Drawing.Size(635, 397);
            this.splitContainer_Fill_Panel.TabIndex = 0;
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
            MainToolbar.DockedColumn = 0;
            MainToolbar.DockedRow = 0;
            MainToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            TOOL_REMOTE_CLEAR,
            TOOL_REMOTE_SCROLLTO});
            MainToolbar.Text = "MainToolbar";
            this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            MainToolbar});
            this.toolbarsManager.ToolbarSettings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            ButtonTool1.SharedProps.AppearancesSmall.Appearance = appearance3;
            ButtonTool1.SharedProps.Caption = "Clear";
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            StateButtonTool1.SharedProps.AppearancesSmall.Appearance = appearance4;
            StateButtonTool1.SharedProps.Caption = "Scroll To";
            ConnectionsPopupMenu.SharedProps.Caption = "ConnectionsPopupMenu";
            ConnectionsPopupMenu.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            TOOL_REMOTE_CLEAR1});
            this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool1,
            StateButtonTool1,
            ConnectionsPopupMenu});
            this.toolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.toolbarsManager_ToolClick);
            // 
            // _BaseTool_Toolbars_Dock_Area_Left
            // 
            this._BaseTool_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseTool_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._BaseTool_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._BaseTool_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseTool_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._BaseTool_Toolbars_Dock_Area_Left.Name = "_BaseTool_Toolbars_Dock_Area_Left";
            this._BaseTool_Toolbars_Dock_Area_Left.Size = new global::System.Drawing.Size(0, 392);
            this._BaseTool_Toolbars_Dock_Area_Left.ToolbarsManager = this.toolbarsManager;
            // 
            // _BaseTool_Toolbars_Dock_Area_Right
            // 
            this._BaseTool_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseTool_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._BaseTool_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._BaseTool_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseTool_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(635, 28);
            this._BaseTool_Toolbars_Dock_Area_Right.Name = "_BaseTool_Toolbars_Dock_Area_Right";
            this._BaseTool_Toolbars_Dock_Area_Right.Size = new global::System.Drawing.Size(0, 392);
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
            this._BaseTool_Toolbars_Dock_Area_Top.Size = new global::System.Drawing.Size(635, 28);
            this._BaseTool_Toolbars_Dock_Area_Top.ToolbarsManager = this.toolbarsManager;
            // 
            // _BaseTool_Toolbars_Dock_Area_Bottom
            // 
            this._BaseTool_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._BaseTool_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this._BaseTool_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._BaseTool_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._BaseTool_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 420);
            this._BaseTool_Toolbars_Dock_Area_Bottom.Name = "_BaseTool_Toolbars_Dock_Area_Bottom";
            this._BaseTool_Toolbars_Dock_Area_Bottom.Size = new global::System.Drawing.Size(635, 0);
            this._BaseTool_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.toolbarsManager;
            // 
            // RemoteAccessTool
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(635, 443);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this._BaseTool_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._BaseTool_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._BaseTool_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._BaseTool_Toolbars_Dock_Area_Bottom);
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.Name = "RemoteAccessTool";
            this.Text = "Remote Access";
            this.Controls.SetChildIndex(this.usbMain, 0);
            this.Controls.SetChildIndex(this._BaseTool_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._BaseTool_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._BaseTool_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._BaseTool_Toolbars_Dock_Area_Left, 0);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            ((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.portsListView)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.connectionsListView)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
            this.ResumeLayout(false);
        }

        private global::System.Windows.Forms.SplitContainer splitContainer;
        private global::Infragistics.Win.UltraWinListView.UltraListView portsListView;
        private global::Infragistics.Win.UltraWinListView.UltraListView connectionsListView;
        private global::Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private global::Infragistics.Win.Misc.UltraLabel connectionsLabel;
        private global::System.Windows.Forms.ImageList portsImageList;
        private global::System.Windows.Forms.Panel splitContainer_Fill_Panel;

        private global::Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseTool_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseTool_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseTool_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _BaseTool_Toolbars_Dock_Area_Bottom;
    }
}
