/*
 * Edits a single KeyAction through a modal Windows Forms dialog with four editors: key code,
 * action type, argument and description. When the form loads, it puts the KeyAction into edit mode
 * and binds each editor to one of its properties, so changes flow into the object as the user
 * types. Each editor's Validating handler asks the KeyAction to check the value, shows the
 * returned message through the ErrorProvider and cancels on failure. Each Validated handler clears
 * that message. The Map Key and Browse buttons write directly to the KeyAction and then force the
 * matching editor to revalidate. On closing, OK commits the edit only after all child controls
 * validate, and any other result rolls it back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace BELNEZO.Forms.Dialogs
{
	/// <summary>
	/// Summary description for KeyActionDialog.
	/// </summary>
	public class KeyActionDialog : System.Windows.Forms.Form
	{
    #region Variables for the Class
    /// <summary>
    /// Owns the ErrorProvider, which is created with this container, so disposing the form also
    /// disposes it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private UltraLabel informationUltraLabel;
    private PictureBox logoPictureBox;
    private UltraButton okUltraButton;
    private UltraButton cancelUltraButton;
    private UltraLabel keyCodeUltraLabel;
    private UltraLabel actionUltraLabel;
    private UltraLabel argumentUltraLabel;
    private UltraLabel descriptionUltraLabel;
    private UltraButton browseUltraButton;
    private ErrorProvider errorProvider;
    /// <summary>
    /// A drop-down list with no free text; its three items are added in AdditionalInitialize, not
    /// by the designer.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraComboEditor actionUltraComboEditor;
    private UltraButton mapKeyUltraButton;
    private OpenFileDialog openFileDialog;
    /// <summary>
    /// Read-only and out of the tab order, so the key code changes only through the Map Key button.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraTextEditor keyCodeUltraTextEditor;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor argumentUltraTextEditor;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor descriptionUltraTextEditor;
    private HelpProvider helpProvider;
    private Label lCentre;

    /// <summary>
    /// Set once in the constructor and edited in place, so after the dialog closes the caller reads
    /// the committed or rolled-back state through the KeyAction property.
    /// </summary>
    private readonly BELNEZO.Core.Terminal.KeyAction keyAction;
    #endregion

    #region Finalization
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs only on an explicit Dispose, not from the finalizer, so managed components are
			// released only when it is still valid to touch them.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

    #region Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeyActionDialog));
      this.informationUltraLabel = new Infragistics.Win.Misc.UltraLabel();
      this.logoPictureBox = new System.Windows.Forms.PictureBox();
      this.okUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.cancelUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.keyCodeUltraTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.keyCodeUltraLabel = new Infragistics.Win.Misc.UltraLabel();
      this.actionUltraLabel = new Infragistics.Win.Misc.UltraLabel();
      this.argumentUltraTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.argumentUltraLabel = new Infragistics.Win.Misc.UltraLabel();
      this.descriptionUltraTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.descriptionUltraLabel = new Infragistics.Win.Misc.UltraLabel();
      this.browseUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.actionUltraComboEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
      this.mapKeyUltraButton = new Infragistics.Win.Misc.UltraButton();
      this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.helpProvider = new System.Windows.Forms.HelpProvider();
      this.lCentre = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.keyCodeUltraTextEditor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.argumentUltraTextEditor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.descriptionUltraTextEditor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.actionUltraComboEditor)).BeginInit();
      this.SuspendLayout();
      // 
      // informationUltraLabel
      // 
      this.informationUltraLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
      this.informationUltraLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.informationUltraLabel.Location = new System.Drawing.Point(66, 12);
      this.informationUltraLabel.Name = "informationUltraLabel";
      this.informationUltraLabel.Size = new System.Drawing.Size(263, 16);
      this.informationUltraLabel.TabIndex = 0;
      this.informationUltraLabel.Text = "Specify an action to be applied for the selected key.";
      // 
      // logoPictureBox
      // 
      this.logoPictureBox.BackColor = System.Drawing.SystemColors.Control;
      this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
      this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
      this.logoPictureBox.Name = "logoPictureBox";
      this.logoPictureBox.Size = new System.Drawing.Size(48, 48);
      this.logoPictureBox.TabIndex = 30;
      this.logoPictureBox.TabStop = false;
      // 
      // okUltraButton
      // 
      this.okUltraButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.okUltraButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okUltraButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.helpProvider.SetHelpString(this.okUltraButton, "Creates new action");
      this.okUltraButton.Location = new System.Drawing.Point(252, 152);
      this.okUltraButton.Name = "okUltraButton";
      this.helpProvider.SetShowHelp(this.okUltraButton, true);
      this.okUltraButton.Size = new System.Drawing.Size(72, 24);
      this.okUltraButton.TabIndex = 12;
      this.okUltraButton.Text = "OK";
      // 
      // cancelUltraButton
      // 
      this.cancelUltraButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
      this.cancelUltraButton.CausesValidation = false;
      this.cancelUltraButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelUltraButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.helpProvider.SetHelpString(this.cancelUltraButton, "Cancels action creation");
      this.cancelUltraButton.Location = new System.Drawing.Point(330, 152);
      this.cancelUltraButton.Name = "cancelUltraButton";
      this.helpProvider.SetShowHelp(this.cancelUltraButton, true);
      this.cancelUltraButton.Size = new System.Drawing.Size(72, 24);
      this.cancelUltraButton.TabIndex = 13;
      this.cancelUltraButton.Text = "Cancel";
      // 
      // keyCodeUltraTextEditor
      // 
      this.keyCodeUltraTextEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.helpProvider.SetHelpString(this.keyCodeUltraTextEditor, "Selected key combination");
      this.keyCodeUltraTextEditor.Location = new System.Drawing.Point(140, 34);
      this.keyCodeUltraTextEditor.Name = "keyCodeUltraTextEditor";
      this.keyCodeUltraTextEditor.Nullable = false;
      this.keyCodeUltraTextEditor.ReadOnly = true;
      this.helpProvider.SetShowHelp(this.keyCodeUltraTextEditor, true);
      this.keyCodeUltraTextEditor.Size = new System.Drawing.Size(184, 22);
      this.keyCodeUltraTextEditor.TabIndex = 2;
      this.keyCodeUltraTextEditor.TabStop = false;
      this.keyCodeUltraTextEditor.Text = "keyCodeUltraTextEditor";
      this.keyCodeUltraTextEditor.Validating += new System.ComponentModel.CancelEventHandler(this.keyCodeUltraTextEditor_Validating);
      this.keyCodeUltraTextEditor.Validated += new System.EventHandler(this.keyCodeUltraTextEditor_Validated);
      // 
      // keyCodeUltraLabel
      // 
      this.keyCodeUltraLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
      this.keyCodeUltraLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.keyCodeUltraLabel.Location = new System.Drawing.Point(66, 37);
      this.keyCodeUltraLabel.Name = "keyCodeUltraLabel";
      this.keyCodeUltraLabel.Size = new System.Drawing.Size(59, 16);
      this.keyCodeUltraLabel.TabIndex = 1;
      this.keyCodeUltraLabel.Text = "Key Code";
      // 
      // actionUltraLabel
      // 
      this.actionUltraLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
      this.actionUltraLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.actionUltraLabel.Location = new System.Drawing.Point(66, 64);
      this.actionUltraLabel.Name = "actionUltraLabel";
      this.actionUltraLabel.Size = new System.Drawing.Size(59, 16);
      this.actionUltraLabel.TabIndex = 4;
      this.actionUltraLabel.Text = "Action";
      // 
      // argumentUltraTextEditor
      // 
      this.argumentUltraTextEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.helpProvider.SetHelpString(this.argumentUltraTextEditor, "Specify action argument (AT-command with parameters or the path to a script file)");
      this.argumentUltraTextEditor.Location = new System.Drawing.Point(140, 88);
      this.argumentUltraTextEditor.Name = "argumentUltraTextEditor";
      this.argumentUltraTextEditor.Nullable = false;
      this.helpProvider.SetShowHelp(this.argumentUltraTextEditor, true);
      this.argumentUltraTextEditor.Size = new System.Drawing.Size(184, 22);
      this.argumentUltraTextEditor.TabIndex = 7;
      this.argumentUltraTextEditor.Text = "argumentUltraTextEditor";
      this.argumentUltraTextEditor.Validating += new System.ComponentModel.CancelEventHandler(this.argumentUltraTextEditor_Validating);
      this.argumentUltraTextEditor.Validated += new System.EventHandler(this.argumentUltraTextEditor_Validated);
      // 
      // argumentUltraLabel
      // 
      this.argumentUltraLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
      this.argumentUltraLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.argumentUltraLabel.Location = new System.Drawing.Point(66, 91);
      this.argumentUltraLabel.Name = "argumentUltraLabel";
      this.argumentUltraLabel.Size = new System.Drawing.Size(59, 16);
      this.argumentUltraLabel.TabIndex = 6;
      this.argumentUltraLabel.Text = "Argument";
      // 
      // descriptionUltraTextEditor
      // 
      this.descriptionUltraTextEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.helpProvider.SetHelpString(this.descriptionUltraTextEditor, "Specify decription gor the action");
      this.descriptionUltraTextEditor.Location = new System.Drawing.Point(140, 115);
      this.descriptionUltraTextEditor.Name = "descriptionUltraTextEditor";
      this.descriptionUltraTextEditor.Nullable = false;
      this.helpProvider.SetShowHelp(this.descriptionUltraTextEditor, true);
      this.descriptionUltraTextEditor.Size = new System.Drawing.Size(184, 22);
      this.descriptionUltraTextEditor.TabIndex = 10;
      this.descriptionUltraTextEditor.Text = "descriptionUltraTextEditor";
      this.descriptionUltraTextEditor.Validating += new System.ComponentModel.CancelEventHandler(this.descriptionUltraTextEditor_Validating);
      this.descriptionUltraTextEditor.Validated += new System.EventHandler(this.descriptionUltraTextEditor_Validated);
      // 
      // descriptionUltraLabel
      // 
      this.descriptionUltraLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
      this.descriptionUltraLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.descriptionUltraLabel.Location = new System.Drawing.Point(66, 118);
      this.descriptionUltraLabel.Name = "descriptionUltraLabel";
      this.descriptionUltraLabel.Size = new System.Drawing.Size(68, 16);
      this.descriptionUltraLabel.TabIndex = 9;
      this.descriptionUltraLabel.Text = "Description";
      // 
      // browseUltraButton
      // 
      this.browseUltraButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.browseUltraButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.helpProvider.SetHelpString(this.browseUltraButton, "Opens Browse For File dialog box");
      this.browseUltraButton.Location = new System.Drawing.Point(330, 86);
      this.browseUltraButton.Name = "browseUltraButton";
      this.helpProvider.SetShowHelp(this.browseUltraButton, true);
      this.browseUltraButton.Size = new System.Drawing.Size(72, 24);
      this.browseUltraButton.TabIndex = 8;
      this.browseUltraButton.Text = "Browse...";
      this.browseUltraButton.Click += new System.EventHandler(this.browseUltraButton_Click);
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // actionUltraComboEditor
      // 
      this.actionUltraComboEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
      this.actionUltraComboEditor.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
      this.helpProvider.SetHelpString(this.actionUltraComboEditor, "Select action type from the actions list");
      this.actionUltraComboEditor.Location = new System.Drawing.Point(140, 61);
      this.actionUltraComboEditor.Name = "actionUltraComboEditor";
      this.actionUltraComboEditor.Nullable = false;
      this.helpProvider.SetShowHelp(this.actionUltraComboEditor, true);
      this.actionUltraComboEditor.Size = new System.Drawing.Size(184, 22);
      this.actionUltraComboEditor.TabIndex = 5;
      this.actionUltraComboEditor.Validating += new System.ComponentModel.CancelEventHandler(this.actionUltraComboEditor_Validating);
      this.actionUltraComboEditor.Validated += new System.EventHandler(this.actionUltraComboEditor_Validated);
      this.actionUltraComboEditor.ValueChanged += new System.EventHandler(this.actionUltraComboEditor_ValueChanged);
      // 
      // mapKeyUltraButton
      // 
      this.mapKeyUltraButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.mapKeyUltraButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
      this.helpProvider.SetHelpString(this.mapKeyUltraButton, "Opens  Key Map dialog box");
      this.mapKeyUltraButton.Location = new System.Drawing.Point(330, 32);
      this.mapKeyUltraButton.Name = "mapKeyUltraButton";
      this.helpProvider.SetShowHelp(this.mapKeyUltraButton, true);
      this.mapKeyUltraButton.Size = new System.Drawing.Size(72, 24);
      this.mapKeyUltraButton.TabIndex = 3;
      this.mapKeyUltraButton.Text = "Map Key...";
      this.mapKeyUltraButton.Click += new System.EventHandler(this.mapKeyUltraButton_Click);
      // 
      // openFileDialog
      // 
      this.openFileDialog.DefaultExt = "at";
      this.openFileDialog.Filter = "Script files (*.at)|*.at|All files (*.*)|*.*";
      this.openFileDialog.Title = "Choose a script file";
      // 
      // lCentre
      // 
      this.lCentre.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lCentre.Location = new System.Drawing.Point(12, 142);
      this.lCentre.Name = "lCentre";
      this.lCentre.Size = new System.Drawing.Size(390, 2);
      this.lCentre.TabIndex = 31;
      // 
      // KeyActionDialog
      // 
      this.AcceptButton = this.okUltraButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
      this.CancelButton = this.cancelUltraButton;
      this.ClientSize = new System.Drawing.Size(414, 188);
      this.Controls.Add(this.lCentre);
      this.Controls.Add(this.mapKeyUltraButton);
      this.Controls.Add(this.actionUltraComboEditor);
      this.Controls.Add(this.browseUltraButton);
      this.Controls.Add(this.descriptionUltraTextEditor);
      this.Controls.Add(this.descriptionUltraLabel);
      this.Controls.Add(this.argumentUltraTextEditor);
      this.Controls.Add(this.argumentUltraLabel);
      this.Controls.Add(this.actionUltraLabel);
      this.Controls.Add(this.keyCodeUltraTextEditor);
      this.Controls.Add(this.keyCodeUltraLabel);
      this.Controls.Add(this.informationUltraLabel);
      this.Controls.Add(this.logoPictureBox);
      this.Controls.Add(this.okUltraButton);
      this.Controls.Add(this.cancelUltraButton);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "KeyActionDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Action";
      ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.keyCodeUltraTextEditor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.argumentUltraTextEditor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.descriptionUltraTextEditor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.actionUltraComboEditor)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion

    #region Dialog Constructor
    /// <summary>
    /// Without an argument, the dialog edits a new KeyAction, which the caller can read back
    /// through KeyAction after ShowDialog.
    /// </summary>
    public KeyActionDialog() : this(new BELNEZO.Core.Terminal.KeyAction())
    {
    }

    /// <summary>
    /// Nothing reads keyAction until OnLoad adds the bindings, so assigning it after
    /// AdditionalInitialize still works; any call that reads KeyAction must not move above that
    /// assignment.
    /// </summary>
    public KeyActionDialog(BELNEZO.Core.Terminal.KeyAction keyAction)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent(); 
      //
      // Additional constructor logic
      //
      AdditionalInitialize();      
      //
      // Set the keyAction
      //
      this.keyAction = keyAction;
    }

    /// <summary>
    /// The key action associated with this dialog
    /// </summary>
    public BELNEZO.Core.Terminal.KeyAction KeyAction
    {
      get { return keyAction; }
    }
    #endregion

    #region Convenience Methods
    /// <summary>
    /// Performs additional initialization such as populating combox box editor 
    /// list, etc.
    /// </summary>
    protected void AdditionalInitialize()
    {
      //
      // Clear out the key code editor
      //
      this.keyCodeUltraTextEditor.Text = string.Empty;

      //
      // Populate combox editor with items
      //
      this.actionUltraComboEditor.Items.Clear();
      //
      // No action selected
      //
      Infragistics.Win.ValueListItem item1 = new Infragistics.Win.ValueListItem();
      // The blank item carries KeyActionType.None; whether None is acceptable is left to
      // KeyAction.ValidateAction.
      item1.DisplayText = " ";
      item1.DataValue = BELNEZO.Core.Terminal.KeyActionType.None;
      this.actionUltraComboEditor.Items.Add(item1);

      //
      // AT command
      //
      Infragistics.Win.ValueListItem item2 = new Infragistics.Win.ValueListItem();
      item2.DisplayText = "Send Command";
      item2.DataValue = BELNEZO.Core.Terminal.KeyActionType.SendCommand;
      this.actionUltraComboEditor.Items.Add(item2);

      //
      // Script file
      //
      Infragistics.Win.ValueListItem item3 = new Infragistics.Win.ValueListItem();
      item3.DisplayText = "Run Script File";
      item3.DataValue = BELNEZO.Core.Terminal.KeyActionType.RunScriptFile;
      this.actionUltraComboEditor.Items.Add(item3);

      //
      // Clear the ultra text editors, set to empty text
      //
      this.argumentUltraTextEditor.Text = string.Empty;

      //
      // Clear the description editor, set to empty text
      //
      this.descriptionUltraTextEditor.Text = string.Empty;
    }

    /// <summary>
    /// Performs data bindings for all UI elements.
    /// </summary>
    protected void DoBindings()
    {
      //
      // Key code
      //
      this.keyCodeUltraTextEditor.DataBindings.Add("Value", KeyAction, "KeyCodeAsString", false, DataSourceUpdateMode.OnPropertyChanged);

      //
      // Key action
      //      
      this.actionUltraComboEditor.DataBindings.Add("Value", KeyAction, "Action", false, DataSourceUpdateMode.OnPropertyChanged);

      //
      // Action argument
      //      
      this.argumentUltraTextEditor.DataBindings.Add("Value", KeyAction, "Argument", false, DataSourceUpdateMode.OnPropertyChanged);

      //
      // Key descripton
      //
      this.descriptionUltraTextEditor.DataBindings.Add("Value", KeyAction, "Description", false, DataSourceUpdateMode.OnPropertyChanged);

      //
      // Set the default control (focus on key action combo box editor
      //
      if (this.actionUltraComboEditor.CanSelect)
      {
        // Select runs only when the combo can take focus, but Focus is called either way.
        this.actionUltraComboEditor.Select();
      }
      this.actionUltraComboEditor.Focus();
    }

    /// <summary>
    /// Remove all data bindings for the given control
    /// </summary>
    protected void DoUnBindings()
    {
      //
      // Remove all bindings
      //
      this.DataBindings.Clear();
      // Clearing the bindings stops the editors from reading or writing the KeyAction before
      // OnClosing calls EndEdit or CancelEdit on it.
      this.keyCodeUltraTextEditor.DataBindings.Clear();
      this.actionUltraComboEditor.DataBindings.Clear();
      this.argumentUltraTextEditor.DataBindings.Clear();
      this.descriptionUltraTextEditor.DataBindings.Clear();
    }

    /// <summary>
    /// Performs control validation for a given parent control
    /// </summary>
    /// <param name="control">Contol to perform validation on</param>
    protected void PerformControlValidation(Control control)
    {
      // Looks up a non-public instance method named PerformControlValidation on the control's
      // runtime type and calls it with true. The type must declare exactly one such method taking
      // a single bool, or the lookup or the call fails.
      Type controlType = control.GetType();
      System.Reflection.MethodInfo controlMethod = controlType.GetMethod("PerformControlValidation",
                                                                         System.Reflection.BindingFlags.NonPublic |
                                                                         System.Reflection.BindingFlags.Instance);
      controlMethod.Invoke(control, new object[] {true});
    }
    #endregion

    #region Event Handlers
    private void mapKeyUltraButton_Click(object sender, System.EventArgs e)
    {
      // The key dialog starts from the current key code and is disposed when the block ends,
      // whatever the user chooses.
      using (MapKeyDialog mapKeyDialog = new MapKeyDialog(KeyAction.KeyCode))
      {
        if (mapKeyDialog.ShowDialog() == DialogResult.OK)
        {
          // The new key is written to the KeyAction rather than to the read-only editor, and the
          // editor is then revalidated so its error icon matches the new value.
          KeyAction.KeyCode = mapKeyDialog.MappedKey;
          PerformControlValidation(this.keyCodeUltraTextEditor);
        }
      }
    }

    private void browseUltraButton_Click(object sender, System.EventArgs e)
    {      
      bool success = true;
      string extension = string.Empty;
      try
      {
        // GetExtension can throw on a malformed path; any exception just marks the argument as
        // unusable as a file name.
        extension = System.IO.Path.GetExtension(KeyAction.Argument);
      }
      catch
      {
        success = false;
      }
      this.openFileDialog.FileName = success ? KeyAction.Argument : string.Empty;
      // FilterIndex is 1-based: 1 is the *.at filter and 2 is all files. For example, "run.at"
      // gives ".at", which equals "." + "at", so the index is 1; "cmd.txt" gives 2; an empty or
      // malformed argument gives 1. The comparison is case-sensitive, so "RUN.AT" gives 2.
      this.openFileDialog.FilterIndex = (!success || (extension.Equals(string.Empty)) || (extension.Equals("." + this.openFileDialog.DefaultExt))) ? 1 : 2;
      DialogResult dialogResult = this.openFileDialog.ShowDialog();
      if (dialogResult == DialogResult.OK)
      {
        KeyAction.Argument = this.openFileDialog.FileName;
        PerformControlValidation(this.argumentUltraTextEditor);
      }
    }

    private void helpUltraButton_Click(object sender, System.EventArgs e)
    {
    }

    private void keyCodeUltraTextEditor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      string key;
      // The form's AutoValidate is EnableAllowFocusChange, so setting e.Cancel flags the editor as
      // invalid but still lets focus move on; the error icon stays until the Validated handler
      // clears it.
      if (KeyAction.ValidateKeyCode((string)this.keyCodeUltraTextEditor.Value, out key))
      {
        return;
      }
      errorProvider.SetError(this.keyCodeUltraTextEditor, key);
      e.Cancel = true;
    }

    private void keyCodeUltraTextEditor_Validated(object sender, System.EventArgs e)
    {
      string key;
      // Validated fires only when Validating was not cancelled, and it clears the error only after
      // rechecking the value.
      if (KeyAction.ValidateKeyCode((string)this.keyCodeUltraTextEditor.Value, out key))
      {
        errorProvider.SetError(this.keyCodeUltraTextEditor, string.Empty);
      }
    }

    private void actionUltraComboEditor_ValueChanged(object sender, System.EventArgs e)
    {
      // Value can be null before a selection or binding exists; the Browse button is enabled only
      // for RunScriptFile.
      if (this.actionUltraComboEditor.Value != null)
      {
        this.browseUltraButton.Enabled = (BELNEZO.Core.Terminal.KeyActionType)this.actionUltraComboEditor.Value == BELNEZO.Core.Terminal.KeyActionType.RunScriptFile;
      }
    }

    private void actionUltraComboEditor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      string message;
      // Follows the same pattern as the key code handlers, but the message comes from
      // ValidateAction for the selected KeyActionType.
      if (KeyAction.ValidateAction((BELNEZO.Core.Terminal.KeyActionType)this.actionUltraComboEditor.Value, out message))
      {
        return;
      }
      errorProvider.SetError(this.actionUltraComboEditor, message);
      e.Cancel = true;
    }

    private void actionUltraComboEditor_Validated(object sender, System.EventArgs e)
    {
      string message;
      if (KeyAction.ValidateAction((BELNEZO.Core.Terminal.KeyActionType)this.actionUltraComboEditor.Value, out message))
      {
        errorProvider.SetError(this.actionUltraComboEditor, string.Empty);
      }
    }

    private void argumentUltraTextEditor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      string message;
      // The argument is checked against the KeyAction's rules, which may depend on the action
      // chosen in the combo.
      if (KeyAction.ValidateArgument((string)this.argumentUltraTextEditor.Value, out message))
      {
        return;
      }
      errorProvider.SetError(this.argumentUltraTextEditor, message);
      e.Cancel = true;
    }

    private void argumentUltraTextEditor_Validated(object sender, System.EventArgs e)
    {
      string message;
      if (KeyAction.ValidateArgument((string)this.argumentUltraTextEditor.Value, out message))
      {
        errorProvider.SetError(this.argumentUltraTextEditor, string.Empty);
      }
    }

    private void descriptionUltraTextEditor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      string message;
      // Applies the same validate, show-error and cancel pattern to the description text.
      if (KeyAction.ValidateDescription((string)this.descriptionUltraTextEditor.Value, out message))
      {
        return;
      }
      errorProvider.SetError(this.descriptionUltraTextEditor, message);
      e.Cancel = true;
    }

    private void descriptionUltraTextEditor_Validated(object sender, System.EventArgs e)
    {
      string message;
      if (KeyAction.ValidateDescription((string)this.descriptionUltraTextEditor.Value, out message))
      {
        errorProvider.SetError(this.descriptionUltraTextEditor, string.Empty);
      }
    }

    /// <summary>
    /// Overridden. Raises the Load event.
    /// </summary>
    /// <param name="e">The event data</param>
    protected override void OnLoad(System.EventArgs e)
    {
      // The base call raises the Load event to subscribers before the edit begins and the bindings
      // exist.
      base.OnLoad(e);

      // BeginEdit runs before DoBindings, so values the bindings push fall inside the edit that
      // closing later ends or cancels. The finally block resets the wait cursor even if either
      // call throws.
      try
      {
        //
        // Wait cursor
        //
        Application.UseWaitCursor = true;

        //
        // Put the key action into edit mode
        //
        KeyAction.BeginEdit();

        //
        // Perform data bindings for this dialog
        //
        DoBindings();
      }
      finally
      {
        //
        // Restore cursor
        //
        Application.UseWaitCursor = false;
      }
    }

    /// <summary>
    /// Overridden. Raises the Closing event.
    /// </summary>
    /// <param name="e">The event data</param>
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      // With OK, ValidateChildren runs every child's Validating handler. On failure e.Cancel
      // becomes true, the form stays open and the bindings and edit stay alive. Any other result
      // skips validation and goes straight to rollback. The Cancel button has CausesValidation
      // off, so clicking it is not blocked by an invalid editor.
      try
      {
        //
        // Wait cursor
        //
        Application.UseWaitCursor = true;

        //
        // Clear all error provider errors
        //
        errorProvider.Clear();

        //
        // Proceed if the dialog was not accepted, or it was accepted and the child controls validate
        //
        if ((DialogResult != DialogResult.OK) || ((DialogResult == DialogResult.OK) && (!(e.Cancel = !this.ValidateChildren()))))
        {
          //
          // Remove all data bindings
          //
          DoUnBindings();

          //
          // Apply the edits to the key action
          //
          if (DialogResult == DialogResult.OK)
          {
            // Commits the values the bindings wrote during the edit.
            KeyAction.EndEdit();
          }
          else
          {
            // Any result other than OK discards the changes made since BeginEdit in OnLoad.
            KeyAction.CancelEdit();
          }
        }
      }
      finally
      {
        //
        // Restore cursor
        //
        Application.UseWaitCursor = false;
      }
      // The base call comes last, so Closing subscribers see e.Cancel as already set by a failed
      // validation.
      base.OnClosing(e);
    }
    #endregion
  }
}
