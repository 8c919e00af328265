namespace BELNEZO.Forms.Dialogs
{
  partial class KeyboardMapDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( KeyboardMapDialog ) );
      Infragistics.Win.UltraWinToolbars.PopupMenuTool keyActionListPopupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool( "KEYACTIONLIST" );
      Infragistics.Win.UltraWinToolbars.ButtonTool mapKeyButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool( "MAP_KEY" );
      Infragistics.Win.UltraWinToolbars.ButtonTool editButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool( "EDIT" );
      Infragistics.Win.UltraWinToolbars.ButtonTool deleteButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool( "DELETE" );
      Infragistics.Win.UltraWinToolbars.ButtonTool deleteAllButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool( "DELETE_ALL" );
      Infragistics.Win.UltraWinToolbars.ButtonTool mapKeyButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool( "MAP_KEY" );
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool editButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool( "EDIT" );
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool deleteButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool( "DELETE" );
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ButtonTool deleteAllButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool( "DELETE_ALL" );
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      this.informationUltraLabel = new Infragistics.Win.Misc.UltraLabel();
      this.logoPictureBox = new System.Windows.Forms.PictureBox();
      this.okUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.deleteAllUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.deleteUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.editUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.mapKeyUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.keyActionListView = new System.Windows.Forms.ListView();
      this.keyCodeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.actionColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.argumentColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.keyActionImageList = new System.Windows.Forms.ImageList( this.components );
      this.ultraToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager( this.components );
      this.cancelUltraButton = new Infragistics.Win.Misc.UltraButton();
      this._KeyboardMapDialog_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._KeyboardMapDialog_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._KeyboardMapDialog_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._KeyboardMapDialog_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components );
      this.helpProvider = new System.Windows.Forms.HelpProvider();
      this.lCentre = new System.Windows.Forms.Label();
      ( (System.ComponentModel.ISupportInitialize)( this.logoPictureBox ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.ultraToolbarsManager ) ).BeginInit();
      ( (System.ComponentModel.ISupportInitialize)( this.errorProvider ) ).BeginInit();
      this.SuspendLayout();
      // 
      // informationUltraLabel
      // 
      this.informationUltraLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
      this.informationUltraLabel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.informationUltraLabel.Location = new System.Drawing.Point( 66, 12 );
      this.informationUltraLabel.Name = "informationUltraLabel";
      this.informationUltraLabel.Size = new System.Drawing.Size( 415, 28 );
      this.informationUltraLabel.TabIndex = 0;
      this.informationUltraLabel.Text = "Specify key combinations and corresponding actions to be applied.\r\nUse an action" +
          " to automatically send the terminal command or run script.";
      // 
      // logoPictureBox
      // 
      this.logoPictureBox.BackColor = System.Drawing.SystemColors.Control;
      this.logoPictureBox.Image = ( (System.Drawing.Image)( resources.GetObject( "logoPictureBox.Image" ) ) );
      this.logoPictureBox.Location = new System.Drawing.Point( 12, 12 );
      this.logoPictureBox.Name = "logoPictureBox";
      this.logoPictureBox.Size = new System.Drawing.Size( 48, 48 );
      this.logoPictureBox.TabIndex = 34;
      this.logoPictureBox.TabStop = false;
      // 
      // okUltraButton
      // 
      this.okUltraButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.okUltraButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okUltraButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.helpProvider.SetHelpString( this.okUltraButton, "Closes the dialog box" );
      this.okUltraButton.Location = new System.Drawing.Point( 410, 298 );
      this.okUltraButton.Name = "okUltraButton";
      this.helpProvider.SetShowHelp( this.okUltraButton, true );
      this.okUltraButton.Size = new System.Drawing.Size( 72, 24 );
      this.okUltraButton.TabIndex = 7;
      this.okUltraButton.Text = "OK";
      // 
      // deleteAllUltraButton
      // 
      this.deleteAllUltraButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.helpProvider.SetHelpString( this.deleteAllUltraButton, "Clears keys mapping table" );
      this.deleteAllUltraButton.Location = new System.Drawing.Point( 410, 259 );
      this.deleteAllUltraButton.Name = "deleteAllUltraButton";
      this.helpProvider.SetShowHelp( this.deleteAllUltraButton, true );
      this.deleteAllUltraButton.Size = new System.Drawing.Size( 72, 24 );
      this.deleteAllUltraButton.TabIndex = 5;
      this.deleteAllUltraButton.Text = "Delete All";
      this.deleteAllUltraButton.Click += this.deleteAllUltraButton_Click;
      // 
      // deleteUltraButton
      // 
      this.deleteUltraButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.helpProvider.SetHelpString( this.deleteUltraButton, "Deletes selected key mapping" );
      this.deleteUltraButton.Location = new System.Drawing.Point( 332, 259 );
      this.deleteUltraButton.Name = "deleteUltraButton";
      this.helpProvider.SetShowHelp( this.deleteUltraButton, true );
      this.deleteUltraButton.Size = new System.Drawing.Size( 72, 24 );
      this.deleteUltraButton.TabIndex = 4;
      this.deleteUltraButton.Text = "Delete";
      this.deleteUltraButton.Click += this.deleteUltraButton_Click;
      // 
      // editUltraButton
      // 
      this.editUltraButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.helpProvider.SetHelpString( this.editUltraButton, "Edits selected key mapping" );
      this.editUltraButton.Location = new System.Drawing.Point( 254, 259 );
      this.editUltraButton.Name = "editUltraButton";
      this.helpProvider.SetShowHelp( this.editUltraButton, true );
      this.editUltraButton.Size = new System.Drawing.Size( 72, 24 );
      this.editUltraButton.TabIndex = 3;
      this.editUltraButton.Text = "Edit...";
      this.editUltraButton.Click += this.editUltraButton_Click;
      // 
      // mapKeyUltraButton
      // 
      this.mapKeyUltraButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.helpProvider.SetHelpString( this.mapKeyUltraButton, "Creates new key mapping" );
      this.mapKeyUltraButton.Location = new System.Drawing.Point( 176, 259 );
      this.mapKeyUltraButton.Name = "mapKeyUltraButton";
      this.helpProvider.SetShowHelp( this.mapKeyUltraButton, true );
      this.mapKeyUltraButton.Size = new System.Drawing.Size( 72, 24 );
      this.mapKeyUltraButton.TabIndex = 2;
      this.mapKeyUltraButton.Text = "Map Key...";
      this.mapKeyUltraButton.Click += this.mapKeyUltraButton_Click;
      // 
      // keyActionListView
      // 
      this.keyActionListView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.keyCodeColumnHeader,
            this.actionColumnHeader,
            this.argumentColumnHeader,
            this.descriptionColumnHeader} );
      this.ultraToolbarsManager.SetContextMenuUltra( this.keyActionListView, "KEYACTIONLIST" );
      this.keyActionListView.FullRowSelect = true;
      this.keyActionListView.GridLines = true;
      this.helpProvider.SetHelpString( this.keyActionListView, "Keys mapping table" );
      this.keyActionListView.HideSelection = false;
      this.keyActionListView.Location = new System.Drawing.Point( 66, 46 );
      this.keyActionListView.MultiSelect = false;
      this.keyActionListView.Name = "keyActionListView";
      this.helpProvider.SetShowHelp( this.keyActionListView, true );
      this.keyActionListView.Size = new System.Drawing.Size( 416, 207 );
      this.keyActionListView.SmallImageList = this.keyActionImageList;
      this.keyActionListView.TabIndex = 1;
      this.keyActionListView.Tag = "";
      this.keyActionListView.UseCompatibleStateImageBehavior = false;
      this.keyActionListView.View = System.Windows.Forms.View.Details;
      this.keyActionListView.VirtualMode = true;
      this.keyActionListView.Resize += this.keyActionListView_Resize;
      this.keyActionListView.SelectedIndexChanged += this.keyActionListView_SelectedIndexChanged;
      this.keyActionListView.DoubleClick += this.keyActionListView_DoubleClick;
      this.keyActionListView.ColumnClick += this.keyActionListView_ColumnClick;
      this.keyActionListView.RetrieveVirtualItem += this.keyActionListView_RetrieveVirtualItem;
      // 
      // keyCodeColumnHeader
      // 
      this.keyCodeColumnHeader.Tag = "KeyCodeAsString";
      this.keyCodeColumnHeader.Text = "Key Code";
      this.keyCodeColumnHeader.Width = 100;
      // 
      // actionColumnHeader
      // 
      this.actionColumnHeader.Tag = "ActionName";
      this.actionColumnHeader.Text = "Action";
      this.actionColumnHeader.Width = 100;
      // 
      // argumentColumnHeader
      // 
      this.argumentColumnHeader.Tag = "Argument";
      this.argumentColumnHeader.Text = "Argument";
      this.argumentColumnHeader.Width = 80;
      // 
      // descriptionColumnHeader
      // 
      this.descriptionColumnHeader.Tag = "Description";
      this.descriptionColumnHeader.Text = "Description";
      this.descriptionColumnHeader.Width = 114;
      // 
      // keyActionImageList
      // 
      this.keyActionImageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "keyActionImageList.ImageStream" ) ) );
      this.keyActionImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.keyActionImageList.Images.SetKeyName( 0, "Ascending" );
      this.keyActionImageList.Images.SetKeyName( 1, "Descending" );
      this.keyActionImageList.Images.SetKeyName( 2, "None" );
      this.keyActionImageList.Images.SetKeyName( 3, "SendCommand" );
      this.keyActionImageList.Images.SetKeyName( 4, "RunScriptFile" );
      // 
      // ultraToolbarsManager
      // 
      this.ultraToolbarsManager.DesignerFlags = 1;
      this.ultraToolbarsManager.DockWithinContainer = this;
      this.ultraToolbarsManager.DockWithinContainerBaseType = typeof( System.Windows.Forms.Form );
      this.ultraToolbarsManager.ShowFullMenusDelay = 500;
      keyActionListPopupMenuTool.SharedProps.Caption = "keyActionListPopupMenuTool";
      editButtonTool.InstanceProps.IsFirstInGroup = true;
      deleteAllButtonTool.InstanceProps.IsFirstInGroup = true;
      keyActionListPopupMenuTool.Tools.AddRange( new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            mapKeyButtonTool,
            editButtonTool,
            deleteButtonTool,
            deleteAllButtonTool} );
      appearance1.Image = ( (object)( resources.GetObject( "appearance1.Image" ) ) );
      mapKeyButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance1;
      mapKeyButtonTool2.SharedProps.Caption = "Map Key...";
      appearance2.Image = ( (object)( resources.GetObject( "appearance2.Image" ) ) );
      editButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance2;
      editButtonTool2.SharedProps.Caption = "Edit...";
      appearance3.Image = ( (object)( resources.GetObject( "appearance3.Image" ) ) );
      deleteButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance3;
      deleteButtonTool2.SharedProps.Caption = "Delete";
      appearance4.Image = ( (object)( resources.GetObject( "appearance4.Image" ) ) );
      deleteAllButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance4;
      deleteAllButtonTool2.SharedProps.Caption = "Delete All";
      this.ultraToolbarsManager.Tools.AddRange( new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            keyActionListPopupMenuTool,
            mapKeyButtonTool2,
            editButtonTool2,
            deleteButtonTool2,
            deleteAllButtonTool2} );
      this.ultraToolbarsManager.ToolClick += this.ultraToolbarsManager_ToolClick;
      this.ultraToolbarsManager.BeforeToolDropdown += this.ultraToolbarsManager_BeforeToolDropdown;
      // 
      // cancelUltraButton
      // 
      this.cancelUltraButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.cancelUltraButton.CausesValidation = false;
      this.cancelUltraButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelUltraButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.helpProvider.SetHelpString( this.cancelUltraButton, "Closes the dialog box" );
      this.cancelUltraButton.Location = new System.Drawing.Point( 332, 298 );
      this.cancelUltraButton.Name = "cancelUltraButton";
      this.helpProvider.SetShowHelp( this.cancelUltraButton, true );
      this.cancelUltraButton.Size = new System.Drawing.Size( 72, 24 );
      this.cancelUltraButton.TabIndex = 8;
      this.cancelUltraButton.Text = "Cancel";
      this.cancelUltraButton.Visible = false;
      // 
      // _KeyboardMapDialog_Toolbars_Dock_Area_Left
      // 
      this._KeyboardMapDialog_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point( 0, 0 );
      this._KeyboardMapDialog_Toolbars_Dock_Area_Left.Name = "_KeyboardMapDialog_Toolbars_Dock_Area_Left";
      this._KeyboardMapDialog_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size( 0, 334 );
      this._KeyboardMapDialog_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager;
      // 
      // _KeyboardMapDialog_Toolbars_Dock_Area_Right
      // 
      this._KeyboardMapDialog_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point( 494, 0 );
      this._KeyboardMapDialog_Toolbars_Dock_Area_Right.Name = "_KeyboardMapDialog_Toolbars_Dock_Area_Right";
      this._KeyboardMapDialog_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size( 0, 334 );
      this._KeyboardMapDialog_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager;
      // 
      // _KeyboardMapDialog_Toolbars_Dock_Area_Top
      // 
      this._KeyboardMapDialog_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point( 0, 0 );
      this._KeyboardMapDialog_Toolbars_Dock_Area_Top.Name = "_KeyboardMapDialog_Toolbars_Dock_Area_Top";
      this._KeyboardMapDialog_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size( 494, 0 );
      this._KeyboardMapDialog_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager;
      // 
      // _KeyboardMapDialog_Toolbars_Dock_Area_Bottom
      // 
      this._KeyboardMapDialog_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
      this._KeyboardMapDialog_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point( 0, 334 );
      this._KeyboardMapDialog_Toolbars_Dock_Area_Bottom.Name = "_KeyboardMapDialog_Toolbars_Dock_Area_Bottom";
      this._KeyboardMapDialog_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size( 494, 0 );
      this._KeyboardMapDialog_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager;
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // lCentre
      // 
      this.lCentre.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.lCentre.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lCentre.Location = new System.Drawing.Point( 12, 290 );
      this.lCentre.Name = "lCentre";
      this.lCentre.Size = new System.Drawing.Size( 470, 2 );
      this.lCentre.TabIndex = 35;
      // 
      // KeyboardMapDialog
      // 
      this.AcceptButton = this.okUltraButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelUltraButton;
      this.ClientSize = new System.Drawing.Size( 494, 334 );
      this.Controls.Add( this.lCentre );
      this.Controls.Add( this.okUltraButton );
      this.Controls.Add( this.cancelUltraButton );
      this.Controls.Add( this.logoPictureBox );
      this.Controls.Add( this.deleteAllUltraButton );
      this.Controls.Add( this.deleteUltraButton );
      this.Controls.Add( this.editUltraButton );
      this.Controls.Add( this.mapKeyUltraButton );
      this.Controls.Add( this.keyActionListView );
      this.Controls.Add( this.informationUltraLabel );
      this.Controls.Add( this._KeyboardMapDialog_Toolbars_Dock_Area_Left );
      this.Controls.Add( this._KeyboardMapDialog_Toolbars_Dock_Area_Right );
      this.Controls.Add( this._KeyboardMapDialog_Toolbars_Dock_Area_Top );
      this.Controls.Add( this._KeyboardMapDialog_Toolbars_Dock_Area_Bottom );
      this.Font = new System.Drawing.Font( "Tahoma", 8.25F );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "KeyboardMapDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Terminal Keyboard Map";
      this.Load += this.KeyboardMapDialog_Load;
      ( (System.ComponentModel.ISupportInitialize)( this.logoPictureBox ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.ultraToolbarsManager ) ).EndInit();
      ( (System.ComponentModel.ISupportInitialize)( this.errorProvider ) ).EndInit();
      this.ResumeLayout( false );
    }

    #endregion

    private Infragistics.Win.Misc.UltraLabel informationUltraLabel;
    private System.Windows.Forms.PictureBox logoPictureBox;
    private Infragistics.Win.Misc.UltraButton okUltraButton;
    private Infragistics.Win.Misc.UltraButton deleteAllUltraButton;
    private Infragistics.Win.Misc.UltraButton deleteUltraButton;
    private Infragistics.Win.Misc.UltraButton editUltraButton;
    private Infragistics.Win.Misc.UltraButton mapKeyUltraButton;
    private System.Windows.Forms.ListView keyActionListView;
    private System.Windows.Forms.ColumnHeader keyCodeColumnHeader;
    private System.Windows.Forms.ColumnHeader actionColumnHeader;
    private System.Windows.Forms.ColumnHeader argumentColumnHeader;
    private System.Windows.Forms.ColumnHeader descriptionColumnHeader;
    private System.Windows.Forms.ImageList keyActionImageList;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _KeyboardMapDialog_Toolbars_Dock_Area_Left;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _KeyboardMapDialog_Toolbars_Dock_Area_Right;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _KeyboardMapDialog_Toolbars_Dock_Area_Top;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _KeyboardMapDialog_Toolbars_Dock_Area_Bottom;
    private Infragistics.Win.Misc.UltraButton cancelUltraButton;
    private System.Windows.Forms.ErrorProvider errorProvider;
    private System.Windows.Forms.HelpProvider helpProvider;
    private System.Windows.Forms.Label lCentre;
  }
}
