namespace BELNEZO.Forms.Dialogs
{
  partial class MapKeyDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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
      this.informationUltraLabel = new Infragistics.Win.Misc.UltraLabel();
      this.keyUltraLabel = new Infragistics.Win.Misc.UltraLabel();
      this.keyUltraTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.okUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.cancelUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.helpProvider = new System.Windows.Forms.HelpProvider();
      this.lCentre = new System.Windows.Forms.Label();
      ( (System.ComponentModel.ISupportInitialize)( this.keyUltraTextEditor ) ).BeginInit();
      this.SuspendLayout();
      // 
      // informationUltraLabel
      // 
      this.informationUltraLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
      this.informationUltraLabel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.informationUltraLabel.Location = new System.Drawing.Point( 12, 12 );
      this.informationUltraLabel.Name = "informationUltraLabel";
      this.informationUltraLabel.Size = new System.Drawing.Size( 290, 28 );
      this.informationUltraLabel.TabIndex = 0;
      this.informationUltraLabel.Text = "Press the key combination to be mapped.\r\nHold Ctrl, Alt or Shift with the key.";
      // 
      // keyUltraLabel
      // 
      this.keyUltraLabel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.keyUltraLabel.Location = new System.Drawing.Point( 12, 51 );
      this.keyUltraLabel.Name = "keyUltraLabel";
      this.keyUltraLabel.Size = new System.Drawing.Size( 60, 16 );
      this.keyUltraLabel.TabIndex = 1;
      this.keyUltraLabel.Text = "Key Code:";
      // 
      // keyUltraTextEditor
      // 
      this.keyUltraTextEditor.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.helpProvider.SetHelpString( this.keyUltraTextEditor, "Shows the pressed key combination" );
      this.keyUltraTextEditor.Location = new System.Drawing.Point( 78, 48 );
      this.keyUltraTextEditor.Name = "keyUltraTextEditor";
      this.keyUltraTextEditor.Nullable = false;
      this.keyUltraTextEditor.ReadOnly = true;
      this.helpProvider.SetShowHelp( this.keyUltraTextEditor, true );
      this.keyUltraTextEditor.Size = new System.Drawing.Size( 224, 22 );
      this.keyUltraTextEditor.TabIndex = 2;
      this.keyUltraTextEditor.TabStop = false;
      // 
      // okUltraButton
      // 
      this.okUltraButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.okUltraButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okUltraButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.helpProvider.SetHelpString( this.okUltraButton, "Maps the pressed key combination" );
      this.okUltraButton.Location = new System.Drawing.Point( 152, 94 );
      this.okUltraButton.Name = "okUltraButton";
      this.helpProvider.SetShowHelp( this.okUltraButton, true );
      this.okUltraButton.Size = new System.Drawing.Size( 72, 24 );
      this.okUltraButton.TabIndex = 3;
      this.okUltraButton.Text = "OK";
      // 
      // cancelUltraButton
      // 
      this.cancelUltraButton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.cancelUltraButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelUltraButton.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
      this.helpProvider.SetHelpString( this.cancelUltraButton, "Closes the dialog box" );
      this.cancelUltraButton.Location = new System.Drawing.Point( 230, 94 );
      this.cancelUltraButton.Name = "cancelUltraButton";
      this.helpProvider.SetShowHelp( this.cancelUltraButton, true );
      this.cancelUltraButton.Size = new System.Drawing.Size( 72, 24 );
      this.cancelUltraButton.TabIndex = 4;
      this.cancelUltraButton.Text = "Cancel";
      // 
      // lCentre
      // 
      this.lCentre.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.lCentre.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lCentre.Location = new System.Drawing.Point( 12, 84 );
      this.lCentre.Name = "lCentre";
      this.lCentre.Size = new System.Drawing.Size( 290, 2 );
      this.lCentre.TabIndex = 5;
      // 
      // MapKeyDialog
      // 
      this.AcceptButton = this.okUltraButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cancelUltraButton;
      this.ClientSize = new System.Drawing.Size( 314, 130 );
      this.Controls.Add( this.lCentre );
      this.Controls.Add( this.okUltraButton );
      this.Controls.Add( this.cancelUltraButton );
      this.Controls.Add( this.keyUltraTextEditor );
      this.Controls.Add( this.keyUltraLabel );
      this.Controls.Add( this.informationUltraLabel );
      this.Font = new System.Drawing.Font( "Tahoma", 8.25F );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MapKeyDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Map Key";
      ( (System.ComponentModel.ISupportInitialize)( this.keyUltraTextEditor ) ).EndInit();
      this.ResumeLayout( false );
    }

    #endregion

    private Infragistics.Win.Misc.UltraLabel informationUltraLabel;
    private Infragistics.Win.Misc.UltraLabel keyUltraLabel;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor keyUltraTextEditor;
    private Infragistics.Win.Misc.UltraButton okUltraButton;
    private Infragistics.Win.Misc.UltraButton cancelUltraButton;
    private System.Windows.Forms.HelpProvider helpProvider;
    private System.Windows.Forms.Label lCentre;
  }
}
