/*
 * Lets the user choose background and text colors for three terminal display items on a private
 * clone of the terminal settings. Five colors are written back to the shared settings only when
 * the dialog closes with OK. The constructor clones the settings and builds the item list, and
 * OnLoad opens an edit on the clone and binds the list box, preview panels and labels to it.
 * Picking an item, directly or by clicking its preview label, rebinds the two color pickers to
 * that item's properties, and the Default buttons reset the matching property by item ID.
 * OnClosing validates, unbinds, then either copies the colors back and ends the edit or cancels
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using BELNEZO.Core;
using BELNEZO.Core.Terminal;
using BELNEZO.Forms;

namespace BELNEZO.DeviceManager.Forms.Tools
{
	public class TerminalWindowColorsDialog : System.Windows.Forms.Form
	{
		#region Inner Classes

		/// <summary>
		/// List entry that pairs a shown name with an ID. The ID, not the name, selects the
		/// property pair in every switch of the dialog. Both events fire only when a setter
		/// receives a different value.
		/// </summary>
		public class DisplayItem
		{
			#region Fields

			private int id;
			private string name;

			#endregion

			#region Events

            public event EventHandler NameChanged;
            public event EventHandler IDChanged;

			#endregion

			#region Construction and Destruction

			public DisplayItem( string name, int id )
			{
				this.name = name;
				this.id = id;
			}

			#endregion

			#region Properties

			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					// An equal value returns early, so no NameChanged event is raised for a no-op
					// assignment.
					if( value == name )
						return;
					name = value;
					if( NameChanged != null )
						NameChanged( this, EventArgs.Empty );
				}
			}

			public int ID
			{
				get
				{
					return id;
				}
				set
				{
					if( value == id )
						return;
					id = value;
					if( IDChanged != null )
						IDChanged( this, EventArgs.Empty );
				}
			}

			#endregion
		}

		#endregion

		#region Fields - Components, Controls and ToolTips

        /// <summary>
        /// The items are in ID order 0, 1, 2. The ID switches and the SelectedIndex values set by
        /// the preview-label click handlers both depend on this order.
        /// </summary>
        private readonly List<DisplayItem> displayItems;
        /// <summary>
        /// Clone of the shared terminal settings. All bindings and Default buttons act on this
        /// copy, never on the live settings.
        /// </summary>
        private readonly TerminalProperties properties;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox displayItemsLB;
        private Infragistics.Win.Misc.UltraButton defaultBackColorUB;
        private Infragistics.Win.Misc.UltraButton defaultForeColorUB;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker itemBackUCP;
        private Infragistics.Win.Misc.UltraLabel itemBackgroundUL;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker itemForeUCP;
        private Infragistics.Win.Misc.UltraLabel itemForegroundUL;
        private Infragistics.Win.Misc.UltraLabel displayItemsUL;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel outputPanel;
        private System.Windows.Forms.Label outputResLabel;
        private System.Windows.Forms.Label outputCmdLabel;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel inputPanel;
        private System.Windows.Forms.Label inputCmdLabel;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private Infragistics.Win.Misc.UltraLabel informationUltraLabel;
        private Infragistics.Win.Misc.UltraButton okUltraButton;
        private Infragistics.Win.Misc.UltraButton cancelUltraButton;
        private System.Windows.Forms.Label lCentre;

		#endregion

		#region Construction and Destruction

		public TerminalWindowColorsDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Create a copy of the terminal properties.
			SettingsTool settings = ApplicationManager.GetTool<SettingsTool>();
			if( settings == null )
				throw new ApplicationException( "ApplicationManager.GetTool<SettingsTool> return null." );
			// Working on a clone means that changes made while the dialog is open leave the shared
			// settings untouched until OnClosing copies them on OK.
			properties = ( TerminalProperties )settings.TerminalProperties.Clone();

			// Removes the three placeholder strings added in InitializeComponent, because
			// DoBindings fills the list through DataSource instead.
			displayItemsLB.Items.Clear();
			displayItems = new List<BELNEZO.DeviceManager.Forms.Tools.TerminalWindowColorsDialog.DisplayItem>()
			{
				new DisplayItem( "Unselected user input", 0 ),
				new DisplayItem( "User input", 1 ),
				new DisplayItem( "Modem responses", 2 ),
			};
		}

		#endregion

		#region Overrides

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			try
			{
				// The finally block restores the cursor even if BeginEdit or the binding calls
				// throw.
				Application.UseWaitCursor = true;

                // Setting a user interface (UI) control to the bound value, then
                // change the UI control value, the bound value has not been
                // modified until the EndEdit method is called.
                properties.BeginEdit();

                // Binds a data source to settings controls
				DoBindings();
			}
			finally
			{
				Application.UseWaitCursor = false;
			}
		}

		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			try
			{
				Application.UseWaitCursor = true;

				errorProvider.Clear();
				// Trace: on Cancel or any other non-OK close, the block runs, unbinds and cancels
				// the edit. On OK, e.Cancel is set to the negation of ValidateChildren(). If a
				// picker fails validation, e.Cancel becomes true, the block is skipped, and the
				// form stays open with its bindings intact.
				if( DialogResult != DialogResult.OK || ( DialogResult == DialogResult.OK && !( e.Cancel = !ValidateChildren() ) ) )
				{
					DoUnBindings();
					if( DialogResult == DialogResult.OK )
					{
                        // Commits the current value.
						SettingsTool settings = ApplicationManager.GetTool<SettingsTool>();
						if( settings == null )
							throw new ApplicationException( "ApplicationManager.GetTool<SettingsTool> return null." );

						// Only these five colors are copied back. Any other change on the clone is
						// dropped along with it.
						settings.TerminalProperties.OutputWndBackColor = properties.OutputWndBackColor;
						settings.TerminalProperties.OutputWndCmdForeColor = properties.OutputWndCmdForeColor;
						settings.TerminalProperties.OutputWndResForeColor = properties.OutputWndResForeColor;
						settings.TerminalProperties.InputWndBackColor = properties.InputWndBackColor;
						settings.TerminalProperties.InputWndForeColor = properties.InputWndForeColor;

						properties.EndEdit();
					}
					// Reverts changes made to the properties which were not committed.
					else
					{
						properties.CancelEdit();
					}
				}
			}
			finally
			{
				Application.UseWaitCursor = false;
			}

			base.OnClosing( e );
		}

		#endregion

		#region Methods

		private void DoBindings()
		{
            // Bind list box.
            displayItemsLB.DataSource = displayItems;
            // DisplayMember and ValueMember name the Name and ID properties of DisplayItem.
            displayItemsLB.DisplayMember = "Name";
            displayItemsLB.ValueMember = "ID";

            // Bind settings.
            inputPanel.DataBindings.Add("BackColor", properties, "InputWndBackColor", false, DataSourceUpdateMode.OnPropertyChanged);
            inputCmdLabel.DataBindings.Add("BackColor", properties, "InputWndBackColor", false, DataSourceUpdateMode.OnPropertyChanged);
            inputCmdLabel.DataBindings.Add("ForeColor", properties, "InputWndForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
            outputPanel.DataBindings.Add("BackColor", properties, "OutputWndBackColor", false, DataSourceUpdateMode.OnPropertyChanged);
            outputCmdLabel.DataBindings.Add("BackColor", properties, "OutputWndBackColor", false, DataSourceUpdateMode.OnPropertyChanged);
            outputCmdLabel.DataBindings.Add("ForeColor", properties, "OutputWndCmdForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
            outputResLabel.DataBindings.Add("BackColor", properties, "OutputWndBackColor", false, DataSourceUpdateMode.OnPropertyChanged);
            outputResLabel.DataBindings.Add("ForeColor", properties, "OutputWndResForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
		}

		private void DoUnBindings()
		{
			// Clears the form's own bindings and detaches the list source before each preview
			// control's bindings are removed. This runs on both the OK and cancel paths.
			DataBindings.Clear();
			displayItemsLB.DataSource = null;
			inputPanel.DataBindings.Clear();
			inputCmdLabel.DataBindings.Clear();
			inputCmdLabel.DataBindings.Clear();
			outputPanel.DataBindings.Clear();
			outputCmdLabel.DataBindings.Clear();
			outputResLabel.DataBindings.Clear();
		}

		#endregion

		#region Event Handler

		private void defaultForeColorUB_Click( object sender, EventArgs e )
		{
			// SelectedItem is null when nothing is selected, and then there is nothing to reset.
			if( displayItemsLB.SelectedItem == null )
				return;

			// Restore default
			switch( ( ( DisplayItem )displayItemsLB.SelectedItem ).ID )
			{
			// ID 0, "Unselected user input", maps to the input window, and IDs 1 and 2 map to the
			// command and response text of the output window.
			case 0:
				properties.SetDefaultInputWndForeColor();
				break;
			case 1:
				properties.SetDefaultOutputWndCmdForeColor();
				break;
			case 2:
				properties.SetDefaultOutputWndResForeColor();
				break;
			}
		}

		private void defaultBackColorUB_Click( object sender, EventArgs e )
		{
			if( displayItemsLB.SelectedItem == null )
				return;

			// Restore default
			switch( ( ( DisplayItem )displayItemsLB.SelectedItem ).ID )
			{
			// IDs 1 and 2 share the output window background, so both reset the same property.
			case 0:
				properties.SetDefaultInputWndBackColor();
				break;
			case 1:
				properties.SetDefaultOutputWndBackColor();
				break;
			case 2:
				properties.SetDefaultOutputWndBackColor();
				break;
			}
		}

		private void displayItemsLB_SelectedValueChanged( object sender, EventArgs e )
		{
			if( displayItemsLB.SelectedItem == null )
				return;

            // Existing bindings must be cleared first. Adding a second binding for "Color" on the
            // same control throws an ArgumentException in WinForms.
            itemBackUCP.DataBindings.Clear();
            itemForeUCP.DataBindings.Clear();
			switch( ( ( DisplayItem )displayItemsLB.SelectedItem ).ID )
			{
			// Each case binds the pickers to the same properties that DoBindings ties to the
			// matching preview control, so a picker edit shows in the preview immediately.
			case 0:
                itemBackUCP.DataBindings.Add("Color", properties, "InputWndBackColor", false, DataSourceUpdateMode.OnPropertyChanged);
                itemForeUCP.DataBindings.Add("Color", properties, "InputWndForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
				break;
			case 1:
                itemBackUCP.DataBindings.Add("Color", properties, "OutputWndBackColor", false, DataSourceUpdateMode.OnPropertyChanged);
                itemForeUCP.DataBindings.Add("Color", properties, "OutputWndCmdForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
				break;
			case 2:
                itemBackUCP.DataBindings.Add("Color", properties, "OutputWndBackColor", false, DataSourceUpdateMode.OnPropertyChanged);
                itemForeUCP.DataBindings.Add("Color", properties, "OutputWndResForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
				break;
			}
		}

		private void inputCmdLabel_Click( object sender, EventArgs e )
		{
			// Setting SelectedIndex raises SelectedValueChanged, which rebinds the pickers to the
			// item that was clicked. The index equals the ID because of the list order.
			displayItemsLB.SelectedIndex = 0;
		}
		
		private void outputCmdLabel_Click( object sender, EventArgs e )
		{
			displayItemsLB.SelectedIndex = 1;
		}

		private void outputResLabel_Click( object sender, EventArgs e )
		{
			displayItemsLB.SelectedIndex = 2;
		}

		private void itemForeUCP_Validating( object sender, CancelEventArgs e )
		{
			// Cancelling Validating keeps focus on the picker while the color is rejected. The
			// returned message is shown next to the picker.
			e.Cancel = !properties.ValidateWndForeColor( out string message );
			errorProvider.SetError( itemForeUCP, message );
		}

		private void itemForeUCP_Validated( object sender, EventArgs e )
		{
			// Runs the same check again only to refresh the error text for the picker after it
			// passes validation. The result is ignored.
			properties.ValidateWndForeColor( out string message );
			errorProvider.SetError( itemForeUCP, message );
		}

		private void itemBackUCP_Validating( object sender, CancelEventArgs e )
		{
			// Same pattern as the foreground picker, but uses the background-color check.
			e.Cancel = !properties.ValidateWndBackColor( out string message );
			errorProvider.SetError( itemBackUCP, message );
		}

		private void itemBackUCP_Validated( object sender, EventArgs e )
		{
			properties.ValidateWndBackColor( out string message );
			errorProvider.SetError( itemBackUCP, message );
		}

		#endregion

		#region Designer generated

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns the ErrorProvider created in InitializeComponent, so
			// disposing the container releases it.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalWindowColorsDialog));
            this.displayItemsLB = new System.Windows.Forms.ListBox();
            this.defaultBackColorUB = new Infragistics.Win.Misc.UltraButton();
            this.defaultForeColorUB = new Infragistics.Win.Misc.UltraButton();
            this.itemBackUCP = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.itemBackgroundUL = new Infragistics.Win.Misc.UltraLabel();
            this.itemForeUCP = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.itemForegroundUL = new Infragistics.Win.Misc.UltraLabel();
            this.displayItemsUL = new Infragistics.Win.Misc.UltraLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.outputPanel = new System.Windows.Forms.Panel();
            this.outputResLabel = new System.Windows.Forms.Label();
            this.outputCmdLabel = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.inputPanel = new System.Windows.Forms.Panel();
            this.inputCmdLabel = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.okUltraButton = new Infragistics.Win.Misc.UltraButton();
            this.cancelUltraButton = new Infragistics.Win.Misc.UltraButton();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.informationUltraLabel = new Infragistics.Win.Misc.UltraLabel();
            this.lCentre = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.itemBackUCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemForeUCP)).BeginInit();
            this.panel1.SuspendLayout();
            this.outputPanel.SuspendLayout();
            this.inputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // displayItemsLB
            // 
            this.displayItemsLB.FormattingEnabled = true;
            this.displayItemsLB.IntegralHeight = false;
            this.displayItemsLB.Items.AddRange(new object[] {
            "Unselected user input",
            "User input",
            "Modem responses"});
            this.displayItemsLB.Location = new System.Drawing.Point(66, 87);
            this.displayItemsLB.Name = "displayItemsLB";
            this.displayItemsLB.ScrollAlwaysVisible = true;
            this.displayItemsLB.Size = new System.Drawing.Size(175, 130);
            this.displayItemsLB.TabIndex = 16;
            this.displayItemsLB.SelectedValueChanged += new System.EventHandler(this.displayItemsLB_SelectedValueChanged);
            // 
            // defaultBackColorUB
            // 
            this.defaultBackColorUB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.defaultBackColorUB.Location = new System.Drawing.Point(410, 135);
            this.defaultBackColorUB.Name = "defaultBackColorUB";
            this.defaultBackColorUB.Size = new System.Drawing.Size(72, 22);
            this.defaultBackColorUB.TabIndex = 22;
            this.defaultBackColorUB.Text = "Default";
            this.defaultBackColorUB.Click += new System.EventHandler(this.defaultBackColorUB_Click);
            // 
            // defaultForeColorUB
            // 
            this.defaultForeColorUB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.defaultForeColorUB.Location = new System.Drawing.Point(410, 87);
            this.defaultForeColorUB.Name = "defaultForeColorUB";
            this.defaultForeColorUB.Size = new System.Drawing.Size(72, 22);
            this.defaultForeColorUB.TabIndex = 19;
            this.defaultForeColorUB.Text = "Default";
            this.defaultForeColorUB.Click += new System.EventHandler(this.defaultForeColorUB_Click);
            // 
            // itemBackUCP
            // 
            this.itemBackUCP.Location = new System.Drawing.Point(247, 136);
            this.itemBackUCP.Name = "itemBackUCP";
            this.itemBackUCP.Nullable = false;
            this.itemBackUCP.Size = new System.Drawing.Size(157, 22);
            this.itemBackUCP.TabIndex = 21;
            this.itemBackUCP.Text = "Control";
            this.itemBackUCP.Validating += new System.ComponentModel.CancelEventHandler(this.itemBackUCP_Validating);
            this.itemBackUCP.Validated += new System.EventHandler(this.itemBackUCP_Validated);
            // 
            // itemBackgroundUL
            // 
            this.itemBackgroundUL.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.itemBackgroundUL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.itemBackgroundUL.Location = new System.Drawing.Point(247, 115);
            this.itemBackgroundUL.Name = "itemBackgroundUL";
            this.itemBackgroundUL.Size = new System.Drawing.Size(142, 15);
            this.itemBackgroundUL.TabIndex = 20;
            this.itemBackgroundUL.Text = "Background color";
            // 
            // itemForeUCP
            // 
            this.itemForeUCP.Location = new System.Drawing.Point(247, 87);
            this.itemForeUCP.Name = "itemForeUCP";
            this.itemForeUCP.Nullable = false;
            this.itemForeUCP.Size = new System.Drawing.Size(157, 22);
            this.itemForeUCP.TabIndex = 18;
            this.itemForeUCP.Text = "Control";
            this.itemForeUCP.Validating += new System.ComponentModel.CancelEventHandler(this.itemForeUCP_Validating);
            this.itemForeUCP.Validated += new System.EventHandler(this.itemForeUCP_Validated);
            // 
            // itemForegroundUL
            // 
            this.itemForegroundUL.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.itemForegroundUL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.itemForegroundUL.Location = new System.Drawing.Point(247, 66);
            this.itemForegroundUL.Name = "itemForegroundUL";
            this.itemForegroundUL.Size = new System.Drawing.Size(142, 15);
            this.itemForegroundUL.TabIndex = 17;
            this.itemForegroundUL.Text = "Text color";
            // 
            // displayItemsUL
            // 
            this.displayItemsUL.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.displayItemsUL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.displayItemsUL.Location = new System.Drawing.Point(66, 66);
            this.displayItemsUL.Name = "displayItemsUL";
            this.displayItemsUL.Size = new System.Drawing.Size(108, 15);
            this.displayItemsUL.TabIndex = 15;
            this.displayItemsUL.Text = "Display items";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.outputPanel);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.inputPanel);
            this.panel1.Location = new System.Drawing.Point(247, 164);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 53);
            this.panel1.TabIndex = 23;
            // 
            // outputPanel
            // 
            this.outputPanel.BackColor = System.Drawing.Color.White;
            this.outputPanel.Controls.Add(this.outputResLabel);
            this.outputPanel.Controls.Add(this.outputCmdLabel);
            this.outputPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputPanel.ForeColor = System.Drawing.Color.Black;
            this.outputPanel.Location = new System.Drawing.Point(0, 19);
            this.outputPanel.Name = "outputPanel";
            this.outputPanel.Size = new System.Drawing.Size(232, 32);
            this.outputPanel.TabIndex = 2;
            // 
            // outputResLabel
            // 
            this.outputResLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputResLabel.ForeColor = System.Drawing.Color.Black;
            this.outputResLabel.Location = new System.Drawing.Point(0, 16);
            this.outputResLabel.Name = "outputResLabel";
            this.outputResLabel.Size = new System.Drawing.Size(232, 16);
            this.outputResLabel.TabIndex = 1;
            this.outputResLabel.Text = "Manufacturer: LG Electronics Inc.";
            this.outputResLabel.Click += new System.EventHandler(this.outputResLabel_Click);
            // 
            // outputCmdLabel
            // 
            this.outputCmdLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.outputCmdLabel.ForeColor = System.Drawing.Color.Gray;
            this.outputCmdLabel.Location = new System.Drawing.Point(0, 0);
            this.outputCmdLabel.Name = "outputCmdLabel";
            this.outputCmdLabel.Size = new System.Drawing.Size(232, 16);
            this.outputCmdLabel.TabIndex = 0;
            this.outputCmdLabel.Text = "ati";
            this.outputCmdLabel.Click += new System.EventHandler(this.outputCmdLabel_Click);
            // 
            // splitter1
            // 
            this.splitter1.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 16);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(232, 3);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // inputPanel
            // 
            this.inputPanel.BackColor = System.Drawing.Color.Black;
            this.inputPanel.Controls.Add(this.inputCmdLabel);
            this.inputPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.inputPanel.ForeColor = System.Drawing.Color.Lime;
            this.inputPanel.Location = new System.Drawing.Point(0, 0);
            this.inputPanel.Name = "inputPanel";
            this.inputPanel.Size = new System.Drawing.Size(232, 16);
            this.inputPanel.TabIndex = 0;
            // 
            // inputCmdLabel
            // 
            this.inputCmdLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputCmdLabel.Location = new System.Drawing.Point(0, 0);
            this.inputCmdLabel.Name = "inputCmdLabel";
            this.inputCmdLabel.Size = new System.Drawing.Size(232, 16);
            this.inputCmdLabel.TabIndex = 0;
            this.inputCmdLabel.Text = "ati";
            this.inputCmdLabel.Click += new System.EventHandler(this.inputCmdLabel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // okUltraButton
            // 
            this.okUltraButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okUltraButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okUltraButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.helpProvider.SetHelpString(this.okUltraButton, "Closes the dialog box");
            this.okUltraButton.Location = new System.Drawing.Point(410, 232);
            this.okUltraButton.Name = "okUltraButton";
            this.helpProvider.SetShowHelp(this.okUltraButton, true);
            this.okUltraButton.Size = new System.Drawing.Size(72, 24);
            this.okUltraButton.TabIndex = 39;
            this.okUltraButton.Text = "OK";
            // 
            // cancelUltraButton
            // 
            this.cancelUltraButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelUltraButton.CausesValidation = false;
            this.cancelUltraButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelUltraButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.helpProvider.SetHelpString(this.cancelUltraButton, "Closes the dialog box");
            this.cancelUltraButton.Location = new System.Drawing.Point(332, 232);
            this.cancelUltraButton.Name = "cancelUltraButton";
            this.helpProvider.SetShowHelp(this.cancelUltraButton, true);
            this.cancelUltraButton.Size = new System.Drawing.Size(72, 24);
            this.cancelUltraButton.TabIndex = 40;
            this.cancelUltraButton.Text = "Cancel";
            this.cancelUltraButton.Visible = false;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
            this.logoPictureBox.Location = new System.Drawing.Point(12, 12);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(48, 48);
            this.logoPictureBox.TabIndex = 37;
            this.logoPictureBox.TabStop = false;
            // 
            // informationUltraLabel
            // 
            this.informationUltraLabel.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
            this.informationUltraLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.informationUltraLabel.Location = new System.Drawing.Point(66, 12);
            this.informationUltraLabel.Name = "informationUltraLabel";
            this.informationUltraLabel.Size = new System.Drawing.Size(415, 28);
            this.informationUltraLabel.TabIndex = 38;
            this.informationUltraLabel.Text = "Specify key combinations and corresponding actions to be applied.\r\nUse an action" +
                " to automatically send the terminal command or run script.";
            // 
            // lCentre
            // 
            this.lCentre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lCentre.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lCentre.Location = new System.Drawing.Point(12, 224);
            this.lCentre.Name = "lCentre";
            this.lCentre.Size = new System.Drawing.Size(470, 2);
            this.lCentre.TabIndex = 41;
            // 
            // TerminalWindowColorsDialog
            // 
            this.AcceptButton = this.okUltraButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelUltraButton;
            this.ClientSize = new System.Drawing.Size(494, 268);
            this.Controls.Add(this.lCentre);
            this.Controls.Add(this.okUltraButton);
            this.Controls.Add(this.cancelUltraButton);
            this.Controls.Add(this.informationUltraLabel);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.displayItemsLB);
            this.Controls.Add(this.defaultBackColorUB);
            this.Controls.Add(this.defaultForeColorUB);
            this.Controls.Add(this.itemBackUCP);
            this.Controls.Add(this.itemBackgroundUL);
            this.Controls.Add(this.itemForeUCP);
            this.Controls.Add(this.itemForegroundUL);
            this.Controls.Add(this.displayItemsUL);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TerminalWindowColorsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Terminal Window Colors";
            ((System.ComponentModel.ISupportInitialize)(this.itemBackUCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemForeUCP)).EndInit();
            this.panel1.ResumeLayout(false);
            this.outputPanel.ResumeLayout(false);
            this.inputPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion
	}
}
