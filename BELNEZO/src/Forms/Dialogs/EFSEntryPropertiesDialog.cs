/*
 * Shows one file-system node's properties in a tabbed dialog, and lets a file's attributes,
 * buffering, cleanup option and three timestamps be edited. The constructor only stores the node.
 * OnLoad opens an edit on the node's Properties and fills the controls through DoBindings.
 * OnClosing writes the controls back through DoUnBindings, then commits the edit with EndEdit on
 * OK or drops it with CancelEdit otherwise. The node keeps its times as whole seconds since 1970,
 * so both binding methods convert through the same 0001-to-1970 offset. The radio-button handlers
 * enable or disable each pair of date and time pickers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;

namespace BELNEZO.Forms.Dialogs
{
    /// <summary>
    /// Properties dialog for a file or folder entry of the EFS.
    /// </summary>
    public class EFSEntryPropertiesDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container that owns ilEntryType. Dispose releases it, so the image list lives exactly as
        /// long as the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds three tabs keyed "GENERAL", "ATTRIBUTES" and "TIME". DoBindings finds tabs by
        /// these keys, so renaming a key in InitializeComponent breaks that lookup.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpcGeneral;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpcAttributes;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpcTime;
        private Infragistics.Win.Misc.UltraButton ubHelp;
        /// <summary>
        /// Cancel and OK carry DialogResult values. Clicking either sets the form's DialogResult,
        /// and OnClosing reads that value to choose between CancelEdit and EndEdit.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton ubCancel;
        private Infragistics.Win.Misc.UltraButton ubOk;
        /// <summary>
        /// Each caption label pairs with a ...Value label that DoBindings fills. For folders,
        /// ulSize's caption changes to "Contains:" and the date, links and mode rows are hidden.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel ulName;
        private Infragistics.Win.Misc.UltraLabel ulNameValue;
        private Infragistics.Win.Misc.UltraLabel ulModeValue;
        private Infragistics.Win.Misc.UltraLabel ulMode;
        private Infragistics.Win.Misc.UltraLabel ulLinksValue;
        private Infragistics.Win.Misc.UltraLabel ulLinks;
        private Infragistics.Win.Misc.UltraLabel ulDateValue;
        private Infragistics.Win.Misc.UltraLabel ulDate;
        private Infragistics.Win.Misc.UltraLabel ulSizeValue;
        private Infragistics.Win.Misc.UltraLabel ulSize;
        private System.Windows.Forms.GroupBox attrMaskGbx;
        private System.Windows.Forms.GroupBox bufferingGbx;
        private System.Windows.Forms.GroupBox cleanupGbx;
        /// <summary>
        /// The radio buttons are grouped by their group boxes, so checking one clears only the
        /// others in its own box. No attribute, buffering or cleanup button starts checked, so such
        /// a group stays empty unless DoBindings selects one.
        /// </summary>
        private System.Windows.Forms.RadioButton fullAttrRb;
        private System.Windows.Forms.RadioButton permanentAttrRb;
        private System.Windows.Forms.RadioButton readonlyAttrRb;
        private System.Windows.Forms.RadioButton linkAttrRb;
        private System.Windows.Forms.RadioButton syspermAttrRb;
        private System.Windows.Forms.RadioButton allowBufRb;
        private System.Windows.Forms.RadioButton prohibitBufRb;
        private System.Windows.Forms.RadioButton truncateClnRb;
        private System.Windows.Forms.RadioButton discardClnRb;
        private System.Windows.Forms.RadioButton closeClnRb;
        private System.Windows.Forms.RadioButton revertClnRb;
        private System.Windows.Forms.GroupBox createDateGbx;
        /// <summary>
        /// In each date group the "change" button starts checked from the designer and "Use PC"
        /// starts unchecked. The pair decides in DoUnBindings whether the pickers or the current
        /// clock supply the stored time.
        /// </summary>
        private System.Windows.Forms.RadioButton createUsePCRb;
        private System.Windows.Forms.RadioButton createDateChangeRb;
        private System.Windows.Forms.GroupBox modDateGbx;
        private System.Windows.Forms.DateTimePicker modTimeTP;
        private System.Windows.Forms.DateTimePicker modDateTP;
        private System.Windows.Forms.RadioButton modDateChangeRb;
        private System.Windows.Forms.RadioButton modUsePCRb;
        private System.Windows.Forms.GroupBox accessDateGbx;
        private System.Windows.Forms.DateTimePicker accessTimeTP;
        private System.Windows.Forms.DateTimePicker accessDateTP;
        private System.Windows.Forms.RadioButton accesDateChangeRb;
        private System.Windows.Forms.RadioButton accessUsePCRb;
        /// <summary>
        /// The designer gives the creation pickers fixed starting values. DoBindings overwrites
        /// these whenever the node is not null.
        /// </summary>
        private System.Windows.Forms.DateTimePicker createDateTP;
        private System.Windows.Forms.DateTimePicker createTimeTP;
        /// <summary>
        /// A 2-pixel-high label with a Fixed3D border, drawn as a separator line under the name
        /// row.
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Starts with an image from the resources. DoBindings replaces it with the folder or file
        /// image from ilEntryType.
        /// </summary>
        private System.Windows.Forms.PictureBox pbEntryType;
        /// <summary>
        /// Supplies the text shown when the title-bar help button (HelpButton = true) is used on a
        /// control that has SetShowHelp enabled.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpProvider;
        /// <summary>
        /// Shows "Folder" or "File", as set in DoBindings. ultraLabel2 is its "Type:" caption.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel ulTypeValue;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private System.Windows.Forms.ImageList ilEntryType;
        /// <summary>
        /// Set once in the constructor. DoBindings is the only member that tests it for null;
        /// OnLoad, DoUnBindings and OnClosing use it directly.
        /// </summary>
        private BELNEZO.Core.EFS.EFSNode efsNode;

        /// <summary>
        /// Construct a new EFSEntryPropertiesDialog object.
        /// </summary>
        /// <param name="efsNode">EFSNode object to show and edit properties of</param>
        public EFSEntryPropertiesDialog(BELNEZO.Core.EFS.EFSNode efsNode)
        {
            // Stored before InitializeComponent. The controls are filled from the node only in
            // OnLoad.
            this.efsNode = efsNode;            
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
		}
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call, and only then are the managed
            // components released here.
            if (disposing)
            {
                if (components != null)
                {
                    // Disposes the container that owns ilEntryType.
                    components.Dispose();
                }
            }
            // Runs in both cases, so the base form still releases its own resources.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EFSEntryPropertiesDialog));
            Infragistics.Win.UltraWinTabControl.UltraTab _UltraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab _UltraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab _UltraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.utpcGeneral = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ulTypeValue = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.pbEntryType = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ulModeValue = new Infragistics.Win.Misc.UltraLabel();
            this.ulMode = new Infragistics.Win.Misc.UltraLabel();
            this.ulLinksValue = new Infragistics.Win.Misc.UltraLabel();
            this.ulLinks = new Infragistics.Win.Misc.UltraLabel();
            this.ulDateValue = new Infragistics.Win.Misc.UltraLabel();
            this.ulDate = new Infragistics.Win.Misc.UltraLabel();
            this.ulSizeValue = new Infragistics.Win.Misc.UltraLabel();
            this.ulSize = new Infragistics.Win.Misc.UltraLabel();
            this.ulNameValue = new Infragistics.Win.Misc.UltraLabel();
            this.ulName = new Infragistics.Win.Misc.UltraLabel();
            this.utpcAttributes = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.cleanupGbx = new System.Windows.Forms.GroupBox();
            this.revertClnRb = new System.Windows.Forms.RadioButton();
            this.closeClnRb = new System.Windows.Forms.RadioButton();
            this.discardClnRb = new System.Windows.Forms.RadioButton();
            this.truncateClnRb = new System.Windows.Forms.RadioButton();
            this.bufferingGbx = new System.Windows.Forms.GroupBox();
            this.allowBufRb = new System.Windows.Forms.RadioButton();
            this.prohibitBufRb = new System.Windows.Forms.RadioButton();
            this.attrMaskGbx = new System.Windows.Forms.GroupBox();
            this.linkAttrRb = new System.Windows.Forms.RadioButton();
            this.syspermAttrRb = new System.Windows.Forms.RadioButton();
            this.readonlyAttrRb = new System.Windows.Forms.RadioButton();
            this.permanentAttrRb = new System.Windows.Forms.RadioButton();
            this.fullAttrRb = new System.Windows.Forms.RadioButton();
            this.utpcTime = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.accessDateGbx = new System.Windows.Forms.GroupBox();
            this.accessTimeTP = new System.Windows.Forms.DateTimePicker();
            this.accessDateTP = new System.Windows.Forms.DateTimePicker();
            this.accesDateChangeRb = new System.Windows.Forms.RadioButton();
            this.accessUsePCRb = new System.Windows.Forms.RadioButton();
            this.modDateGbx = new System.Windows.Forms.GroupBox();
            this.modTimeTP = new System.Windows.Forms.DateTimePicker();
            this.modDateTP = new System.Windows.Forms.DateTimePicker();
            this.modDateChangeRb = new System.Windows.Forms.RadioButton();
            this.modUsePCRb = new System.Windows.Forms.RadioButton();
            this.createDateGbx = new System.Windows.Forms.GroupBox();
            this.createTimeTP = new System.Windows.Forms.DateTimePicker();
            this.createDateTP = new System.Windows.Forms.DateTimePicker();
            this.createDateChangeRb = new System.Windows.Forms.RadioButton();
            this.createUsePCRb = new System.Windows.Forms.RadioButton();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ubHelp = new Infragistics.Win.Misc.UltraButton();
            this.ubCancel = new Infragistics.Win.Misc.UltraButton();
            this.ubOk = new Infragistics.Win.Misc.UltraButton();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.ilEntryType = new System.Windows.Forms.ImageList(this.components);
            this.utpcGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbEntryType)).BeginInit();
            this.utpcAttributes.SuspendLayout();
            this.cleanupGbx.SuspendLayout();
            this.bufferingGbx.SuspendLayout();
            this.attrMaskGbx.SuspendLayout();
            this.utpcTime.SuspendLayout();
            this.accessDateGbx.SuspendLayout();
            this.modDateGbx.SuspendLayout();
            this.createDateGbx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // utpcGeneral
            // 
            this.utpcGeneral.Controls.Add(this.ulTypeValue);
            this.utpcGeneral.Controls.Add(this.ultraLabel2);
            this.utpcGeneral.Controls.Add(this.pbEntryType);
            this.utpcGeneral.Controls.Add(this.label1);
            this.utpcGeneral.Controls.Add(this.ulModeValue);
            this.utpcGeneral.Controls.Add(this.ulMode);
            this.utpcGeneral.Controls.Add(this.ulLinksValue);
            this.utpcGeneral.Controls.Add(this.ulLinks);
            this.utpcGeneral.Controls.Add(this.ulDateValue);
            this.utpcGeneral.Controls.Add(this.ulDate);
            this.utpcGeneral.Controls.Add(this.ulSizeValue);
            this.utpcGeneral.Controls.Add(this.ulSize);
            this.utpcGeneral.Controls.Add(this.ulNameValue);
            this.utpcGeneral.Controls.Add(this.ulName);
            this.helpProvider.SetHelpString(this.utpcGeneral, "General");
            this.utpcGeneral.Location = new System.Drawing.Point(1, 23);
            this.utpcGeneral.Name = "utpcGeneral";
            this.helpProvider.SetShowHelp(this.utpcGeneral, true);
            this.utpcGeneral.Size = new System.Drawing.Size(344, 206);
            // 
            // ulTypeValue
            // 
            this.ulTypeValue.BackColorInternal = System.Drawing.Color.Transparent;
            this.ulTypeValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.helpProvider.SetHelpString(this.ulTypeValue, "File size");
            this.ulTypeValue.Location = new System.Drawing.Point(140, 53);
            this.ulTypeValue.Name = "ulTypeValue";
            this.helpProvider.SetShowHelp(this.ulTypeValue, true);
            this.ulTypeValue.Size = new System.Drawing.Size(196, 16);
            this.ulTypeValue.TabIndex = 13;
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.BackColorInternal = System.Drawing.Color.Transparent;
            this.ultraLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ultraLabel2.Location = new System.Drawing.Point(83, 53);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(48, 16);
            this.ultraLabel2.TabIndex = 12;
            this.ultraLabel2.Text = "Type:";
            // 
            // pbEntryType
            // 
            this.pbEntryType.BackColor = System.Drawing.Color.Transparent;
            this.pbEntryType.Image = ((System.Drawing.Image)(resources.GetObject("pbEntryType.Image")));
            this.pbEntryType.Location = new System.Drawing.Point(12, 12);
            this.pbEntryType.Name = "pbEntryType";
            this.pbEntryType.Size = new System.Drawing.Size(48, 48);
            this.pbEntryType.TabIndex = 11;
            this.pbEntryType.TabStop = false;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(83, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(250, 2);
            this.label1.TabIndex = 2;
            // 
            // ulModeValue
            // 
            this.ulModeValue.BackColorInternal = System.Drawing.Color.Transparent;
            this.ulModeValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.helpProvider.SetHelpString(this.ulModeValue, "File mode");
            this.ulModeValue.Location = new System.Drawing.Point(140, 141);
            this.ulModeValue.Name = "ulModeValue";
            this.helpProvider.SetShowHelp(this.ulModeValue, true);
            this.ulModeValue.Size = new System.Drawing.Size(196, 16);
            this.ulModeValue.TabIndex = 10;
            // 
            // ulMode
            // 
            this.ulMode.BackColorInternal = System.Drawing.Color.Transparent;
            this.ulMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ulMode.Location = new System.Drawing.Point(83, 141);
            this.ulMode.Name = "ulMode";
            this.ulMode.Size = new System.Drawing.Size(48, 16);
            this.ulMode.TabIndex = 9;
            this.ulMode.Text = "Mode:";
            // 
            // ulLinksValue
            // 
            this.ulLinksValue.BackColorInternal = System.Drawing.Color.Transparent;
            this.helpProvider.SetHelpString(this.ulLinksValue, "File links counter");
            this.ulLinksValue.Location = new System.Drawing.Point(140, 119);
            this.ulLinksValue.Name = "ulLinksValue";
            this.helpProvider.SetShowHelp(this.ulLinksValue, true);
            this.ulLinksValue.Size = new System.Drawing.Size(196, 16);
            this.ulLinksValue.TabIndex = 8;
            // 
            // ulLinks
            // 
            this.ulLinks.BackColorInternal = System.Drawing.Color.Transparent;
            this.ulLinks.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ulLinks.Location = new System.Drawing.Point(83, 119);
            this.ulLinks.Name = "ulLinks";
            this.ulLinks.Size = new System.Drawing.Size(48, 16);
            this.ulLinks.TabIndex = 7;
            this.ulLinks.Text = "Links:";
            // 
            // ulDateValue
            // 
            this.ulDateValue.BackColorInternal = System.Drawing.Color.Transparent;
            this.ulDateValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.helpProvider.SetHelpString(this.ulDateValue, "File creation date");
            this.ulDateValue.Location = new System.Drawing.Point(140, 97);
            this.ulDateValue.Name = "ulDateValue";
            this.helpProvider.SetShowHelp(this.ulDateValue, true);
            this.ulDateValue.Size = new System.Drawing.Size(196, 16);
            this.ulDateValue.TabIndex = 6;
            // 
            // ulDate
            // 
            this.ulDate.BackColorInternal = System.Drawing.Color.Transparent;
            this.ulDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ulDate.Location = new System.Drawing.Point(83, 97);
            this.ulDate.Name = "ulDate";
            this.ulDate.Size = new System.Drawing.Size(48, 16);
            this.ulDate.TabIndex = 5;
            this.ulDate.Text = "Date:";
            // 
            // ulSizeValue
            // 
            this.ulSizeValue.BackColorInternal = System.Drawing.Color.Transparent;
            this.ulSizeValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.helpProvider.SetHelpString(this.ulSizeValue, "File size");
            this.ulSizeValue.Location = new System.Drawing.Point(140, 75);
            this.ulSizeValue.Name = "ulSizeValue";
            this.helpProvider.SetShowHelp(this.ulSizeValue, true);
            this.ulSizeValue.Size = new System.Drawing.Size(196, 16);
            this.ulSizeValue.TabIndex = 4;
            // 
            // ulSize
            // 
            this.ulSize.BackColorInternal = System.Drawing.Color.Transparent;
            this.ulSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ulSize.Location = new System.Drawing.Point(83, 75);
            this.ulSize.Name = "ulSize";
            this.ulSize.Size = new System.Drawing.Size(48, 16);
            this.ulSize.TabIndex = 3;
            this.ulSize.Text = "Size:";
            // 
            // ulNameValue
            // 
            this.ulNameValue.BackColorInternal = System.Drawing.Color.Transparent;
            this.ulNameValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.helpProvider.SetHelpString(this.ulNameValue, "File name");
            this.ulNameValue.Location = new System.Drawing.Point(140, 23);
            this.ulNameValue.Name = "ulNameValue";
            this.helpProvider.SetShowHelp(this.ulNameValue, true);
            this.ulNameValue.Size = new System.Drawing.Size(196, 16);
            this.ulNameValue.TabIndex = 1;
            // 
            // ulName
            // 
            this.ulName.BackColorInternal = System.Drawing.Color.Transparent;
            this.ulName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Etched;
            this.ulName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.ulName.Location = new System.Drawing.Point(83, 23);
            this.ulName.Name = "ulName";
            this.ulName.Size = new System.Drawing.Size(40, 16);
            this.ulName.TabIndex = 0;
            this.ulName.Text = "Name";
            // 
            // utpcAttributes
            // 
            this.utpcAttributes.Controls.Add(this.cleanupGbx);
            this.utpcAttributes.Controls.Add(this.bufferingGbx);
            this.utpcAttributes.Controls.Add(this.attrMaskGbx);
            this.helpProvider.SetHelpString(this.utpcAttributes, "Attributes");
            this.utpcAttributes.Location = new System.Drawing.Point(-10000, -10000);
            this.utpcAttributes.Name = "utpcAttributes";
            this.helpProvider.SetShowHelp(this.utpcAttributes, true);
            this.utpcAttributes.Size = new System.Drawing.Size(344, 206);
            // 
            // cleanupGbx
            // 
            this.cleanupGbx.BackColor = System.Drawing.Color.Transparent;
            this.cleanupGbx.Controls.Add(this.revertClnRb);
            this.cleanupGbx.Controls.Add(this.closeClnRb);
            this.cleanupGbx.Controls.Add(this.discardClnRb);
            this.cleanupGbx.Controls.Add(this.truncateClnRb);
            this.cleanupGbx.Location = new System.Drawing.Point(12, 152);
            this.cleanupGbx.Name = "cleanupGbx";
            this.cleanupGbx.Size = new System.Drawing.Size(324, 48);
            this.cleanupGbx.TabIndex = 2;
            this.cleanupGbx.TabStop = false;
            this.cleanupGbx.Text = "Cleanup Options";
            // 
            // revertClnRb
            // 
            this.helpProvider.SetHelpString(this.revertClnRb, "Specify file clean up option");
            this.revertClnRb.Location = new System.Drawing.Point(256, 22);
            this.revertClnRb.Name = "revertClnRb";
            this.helpProvider.SetShowHelp(this.revertClnRb, true);
            this.revertClnRb.Size = new System.Drawing.Size(56, 16);
            this.revertClnRb.TabIndex = 3;
            this.revertClnRb.Text = "Revert";
            // 
            // closeClnRb
            // 
            this.helpProvider.SetHelpString(this.closeClnRb, "Specify file clean up option");
            this.closeClnRb.Location = new System.Drawing.Point(176, 22);
            this.closeClnRb.Name = "closeClnRb";
            this.helpProvider.SetShowHelp(this.closeClnRb, true);
            this.closeClnRb.Size = new System.Drawing.Size(52, 16);
            this.closeClnRb.TabIndex = 2;
            this.closeClnRb.Text = "Close";
            // 
            // discardClnRb
            // 
            this.helpProvider.SetHelpString(this.discardClnRb, "Specify file clean up option");
            this.discardClnRb.Location = new System.Drawing.Point(96, 22);
            this.discardClnRb.Name = "discardClnRb";
            this.helpProvider.SetShowHelp(this.discardClnRb, true);
            this.discardClnRb.Size = new System.Drawing.Size(65, 16);
            this.discardClnRb.TabIndex = 1;
            this.discardClnRb.Text = "Discard";
            // 
            // truncateClnRb
            // 
            this.helpProvider.SetHelpString(this.truncateClnRb, "Specify file clean up option");
            this.truncateClnRb.Location = new System.Drawing.Point(16, 22);
            this.truncateClnRb.Name = "truncateClnRb";
            this.helpProvider.SetShowHelp(this.truncateClnRb, true);
            this.truncateClnRb.Size = new System.Drawing.Size(72, 16);
            this.truncateClnRb.TabIndex = 0;
            this.truncateClnRb.Text = "Truncate";
            // 
            // bufferingGbx
            // 
            this.bufferingGbx.BackColor = System.Drawing.Color.Transparent;
            this.bufferingGbx.Controls.Add(this.allowBufRb);
            this.bufferingGbx.Controls.Add(this.prohibitBufRb);
            this.bufferingGbx.Location = new System.Drawing.Point(12, 96);
            this.bufferingGbx.Name = "bufferingGbx";
            this.bufferingGbx.Size = new System.Drawing.Size(324, 48);
            this.bufferingGbx.TabIndex = 1;
            this.bufferingGbx.TabStop = false;
            this.bufferingGbx.Text = "Buffering Options";
            // 
            // allowBufRb
            // 
            this.helpProvider.SetHelpString(this.allowBufRb, "Specify data buffering option");
            this.allowBufRb.Location = new System.Drawing.Point(96, 23);
            this.allowBufRb.Name = "allowBufRb";
            this.helpProvider.SetShowHelp(this.allowBufRb, true);
            this.allowBufRb.Size = new System.Drawing.Size(58, 16);
            this.allowBufRb.TabIndex = 1;
            this.allowBufRb.Text = "Allow";
            // 
            // prohibitBufRb
            // 
            this.helpProvider.SetHelpString(this.prohibitBufRb, "Specify data buffering option");
            this.prohibitBufRb.Location = new System.Drawing.Point(16, 23);
            this.prohibitBufRb.Name = "prohibitBufRb";
            this.helpProvider.SetShowHelp(this.prohibitBufRb, true);
            this.prohibitBufRb.Size = new System.Drawing.Size(64, 16);
            this.prohibitBufRb.TabIndex = 0;
            this.prohibitBufRb.Text = "Prohibit";
            // 
            // attrMaskGbx
            // 
            this.attrMaskGbx.BackColor = System.Drawing.Color.Transparent;
            this.attrMaskGbx.Controls.Add(this.linkAttrRb);
            this.attrMaskGbx.Controls.Add(this.syspermAttrRb);
            this.attrMaskGbx.Controls.Add(this.readonlyAttrRb);
            this.attrMaskGbx.Controls.Add(this.permanentAttrRb);
            this.attrMaskGbx.Controls.Add(this.fullAttrRb);
            this.attrMaskGbx.Location = new System.Drawing.Point(12, 8);
            this.attrMaskGbx.Name = "attrMaskGbx";
            this.attrMaskGbx.Size = new System.Drawing.Size(324, 80);
            this.attrMaskGbx.TabIndex = 0;
            this.attrMaskGbx.TabStop = false;
            this.attrMaskGbx.Text = "Attribute Mask";
            // 
            // linkAttrRb
            // 
            this.helpProvider.SetHelpString(this.linkAttrRb, "Speciy file attributes mask");
            this.linkAttrRb.Location = new System.Drawing.Point(136, 53);
            this.linkAttrRb.Name = "linkAttrRb";
            this.helpProvider.SetShowHelp(this.linkAttrRb, true);
            this.linkAttrRb.Size = new System.Drawing.Size(85, 16);
            this.linkAttrRb.TabIndex = 4;
            this.linkAttrRb.Text = "Remote Link";
            // 
            // syspermAttrRb
            // 
            this.helpProvider.SetHelpString(this.syspermAttrRb, "Speciy file attributes mask");
            this.syspermAttrRb.Location = new System.Drawing.Point(16, 53);
            this.syspermAttrRb.Name = "syspermAttrRb";
            this.helpProvider.SetShowHelp(this.syspermAttrRb, true);
            this.syspermAttrRb.Size = new System.Drawing.Size(120, 16);
            this.syspermAttrRb.TabIndex = 3;
            this.syspermAttrRb.Text = "System Permanent";
            // 
            // readonlyAttrRb
            // 
            this.helpProvider.SetHelpString(this.readonlyAttrRb, "Speciy file attributes mask");
            this.readonlyAttrRb.Location = new System.Drawing.Point(242, 24);
            this.readonlyAttrRb.Name = "readonlyAttrRb";
            this.helpProvider.SetShowHelp(this.readonlyAttrRb, true);
            this.readonlyAttrRb.Size = new System.Drawing.Size(75, 16);
            this.readonlyAttrRb.TabIndex = 2;
            this.readonlyAttrRb.Text = "Read Only";
            // 
            // permanentAttrRb
            // 
            this.helpProvider.SetHelpString(this.permanentAttrRb, "Speciy file attributes mask");
            this.permanentAttrRb.Location = new System.Drawing.Point(136, 24);
            this.permanentAttrRb.Name = "permanentAttrRb";
            this.helpProvider.SetShowHelp(this.permanentAttrRb, true);
            this.permanentAttrRb.Size = new System.Drawing.Size(85, 16);
            this.permanentAttrRb.TabIndex = 1;
            this.permanentAttrRb.Text = "Permanent";
            // 
            // fullAttrRb
            // 
            this.helpProvider.SetHelpString(this.fullAttrRb, "Speciy file attributes mask");
            this.fullAttrRb.Location = new System.Drawing.Point(16, 24);
            this.fullAttrRb.Name = "fullAttrRb";
            this.helpProvider.SetShowHelp(this.fullAttrRb, true);
            this.fullAttrRb.Size = new System.Drawing.Size(120, 16);
            this.fullAttrRb.TabIndex = 0;
            this.fullAttrRb.Text = "Unrestricted";
            // 
            // utpcTime
            // 
            this.utpcTime.Controls.Add(this.accessDateGbx);
            this.utpcTime.Controls.Add(this.modDateGbx);
            this.utpcTime.Controls.Add(this.createDateGbx);
            this.helpProvider.SetHelpString(this.utpcTime, "Time");
            this.utpcTime.Location = new System.Drawing.Point(-10000, -10000);
            this.utpcTime.Name = "utpcTime";
            this.helpProvider.SetShowHelp(this.utpcTime, true);
            this.utpcTime.Size = new System.Drawing.Size(344, 206);
            // 
            // accessDateGbx
            // 
            this.accessDateGbx.BackColor = System.Drawing.Color.Transparent;
            this.accessDateGbx.Controls.Add(this.accessTimeTP);
            this.accessDateGbx.Controls.Add(this.accessDateTP);
            this.accessDateGbx.Controls.Add(this.accesDateChangeRb);
            this.accessDateGbx.Controls.Add(this.accessUsePCRb);
            this.accessDateGbx.Location = new System.Drawing.Point(12, 136);
            this.accessDateGbx.Name = "accessDateGbx";
            this.accessDateGbx.Size = new System.Drawing.Size(322, 64);
            this.accessDateGbx.TabIndex = 2;
            this.accessDateGbx.TabStop = false;
            this.accessDateGbx.Text = "Accessed Date Options";
            // 
            // accessTimeTP
            // 
            this.accessTimeTP.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.helpProvider.SetHelpString(this.accessTimeTP, "hh:mm:ss");
            this.accessTimeTP.Location = new System.Drawing.Point(138, 25);
            this.accessTimeTP.Name = "accessTimeTP";
            this.helpProvider.SetShowHelp(this.accessTimeTP, true);
            this.accessTimeTP.ShowUpDown = true;
            this.accessTimeTP.Size = new System.Drawing.Size(80, 21);
            this.accessTimeTP.TabIndex = 2;
            // 
            // accessDateTP
            // 
            this.accessDateTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.helpProvider.SetHelpString(this.accessDateTP, "dd.mm.yyyy");
            this.accessDateTP.Location = new System.Drawing.Point(44, 25);
            this.accessDateTP.Name = "accessDateTP";
            this.helpProvider.SetShowHelp(this.accessDateTP, true);
            this.accessDateTP.Size = new System.Drawing.Size(88, 21);
            this.accessDateTP.TabIndex = 1;
            // 
            // accesDateChangeRb
            // 
            this.accesDateChangeRb.Checked = true;
            this.helpProvider.SetHelpString(this.accesDateChangeRb, "Specifying date");
            this.accesDateChangeRb.Location = new System.Drawing.Point(16, 25);
            this.accesDateChangeRb.Name = "accesDateChangeRb";
            this.helpProvider.SetShowHelp(this.accesDateChangeRb, true);
            this.accesDateChangeRb.Size = new System.Drawing.Size(16, 20);
            this.accesDateChangeRb.TabIndex = 0;
            this.accesDateChangeRb.TabStop = true;
            this.accesDateChangeRb.CheckedChanged += new System.EventHandler(this.accesDateChangeRb_CheckedChanged);
            // 
            // accessUsePCRb
            // 
            this.helpProvider.SetHelpString(this.accessUsePCRb, "Using current PC date");
            this.accessUsePCRb.Location = new System.Drawing.Point(239, 23);
            this.accessUsePCRb.Name = "accessUsePCRb";
            this.helpProvider.SetShowHelp(this.accessUsePCRb, true);
            this.accessUsePCRb.Size = new System.Drawing.Size(65, 24);
            this.accessUsePCRb.TabIndex = 3;
            this.accessUsePCRb.TabStop = true;
            this.accessUsePCRb.Text = "Use PC";
            this.accessUsePCRb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.accessUsePCRb.CheckedChanged += new System.EventHandler(this.accessUsePCRb_CheckedChanged);
            // 
            // modDateGbx
            // 
            this.modDateGbx.BackColor = System.Drawing.Color.Transparent;
            this.modDateGbx.Controls.Add(this.modTimeTP);
            this.modDateGbx.Controls.Add(this.modDateTP);
            this.modDateGbx.Controls.Add(this.modDateChangeRb);
            this.modDateGbx.Controls.Add(this.modUsePCRb);
            this.modDateGbx.Location = new System.Drawing.Point(12, 72);
            this.modDateGbx.Name = "modDateGbx";
            this.modDateGbx.Size = new System.Drawing.Size(322, 56);
            this.modDateGbx.TabIndex = 1;
            this.modDateGbx.TabStop = false;
            this.modDateGbx.Text = "Modified Date Options";
            // 
            // modTimeTP
            // 
            this.modTimeTP.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.helpProvider.SetHelpString(this.modTimeTP, "hh:mm:ss");
            this.modTimeTP.Location = new System.Drawing.Point(138, 25);
            this.modTimeTP.Name = "modTimeTP";
            this.helpProvider.SetShowHelp(this.modTimeTP, true);
            this.modTimeTP.ShowUpDown = true;
            this.modTimeTP.Size = new System.Drawing.Size(80, 21);
            this.modTimeTP.TabIndex = 2;
            // 
            // modDateTP
            // 
            this.modDateTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.helpProvider.SetHelpString(this.modDateTP, "dd.mm.yyyy");
            this.modDateTP.Location = new System.Drawing.Point(44, 25);
            this.modDateTP.Name = "modDateTP";
            this.helpProvider.SetShowHelp(this.modDateTP, true);
            this.modDateTP.Size = new System.Drawing.Size(88, 21);
            this.modDateTP.TabIndex = 1;
            // 
            // modDateChangeRb
            // 
            this.modDateChangeRb.Checked = true;
            this.helpProvider.SetHelpString(this.modDateChangeRb, "Specifying date");
            this.modDateChangeRb.Location = new System.Drawing.Point(16, 25);
            this.modDateChangeRb.Name = "modDateChangeRb";
            this.helpProvider.SetShowHelp(this.modDateChangeRb, true);
            this.modDateChangeRb.Size = new System.Drawing.Size(16, 20);
            this.modDateChangeRb.TabIndex = 0;
            this.modDateChangeRb.TabStop = true;
            this.modDateChangeRb.CheckedChanged += new System.EventHandler(this.modDateChangeRb_CheckedChanged);
            // 
            // modUsePCRb
            // 
            this.helpProvider.SetHelpString(this.modUsePCRb, "Using current PC date");
            this.modUsePCRb.Location = new System.Drawing.Point(239, 23);
            this.modUsePCRb.Name = "modUsePCRb";
            this.helpProvider.SetShowHelp(this.modUsePCRb, true);
            this.modUsePCRb.Size = new System.Drawing.Size(65, 24);
            this.modUsePCRb.TabIndex = 3;
            this.modUsePCRb.TabStop = true;
            this.modUsePCRb.Text = "Use PC";
            this.modUsePCRb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.modUsePCRb.CheckedChanged += new System.EventHandler(this.modUsePCRb_CheckedChanged);
            // 
            // createDateGbx
            // 
            this.createDateGbx.BackColor = System.Drawing.Color.Transparent;
            this.createDateGbx.Controls.Add(this.createTimeTP);
            this.createDateGbx.Controls.Add(this.createDateTP);
            this.createDateGbx.Controls.Add(this.createDateChangeRb);
            this.createDateGbx.Controls.Add(this.createUsePCRb);
            this.createDateGbx.Location = new System.Drawing.Point(12, 8);
            this.createDateGbx.Name = "createDateGbx";
            this.createDateGbx.Size = new System.Drawing.Size(322, 56);
            this.createDateGbx.TabIndex = 0;
            this.createDateGbx.TabStop = false;
            this.createDateGbx.Text = "Creation Date Options";
            // 
            // createTimeTP
            // 
            this.createTimeTP.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.helpProvider.SetHelpString(this.createTimeTP, "hh:mm:ss");
            this.createTimeTP.Location = new System.Drawing.Point(138, 25);
            this.createTimeTP.Name = "createTimeTP";
            this.helpProvider.SetShowHelp(this.createTimeTP, true);
            this.createTimeTP.ShowUpDown = true;
            this.createTimeTP.Size = new System.Drawing.Size(80, 21);
            this.createTimeTP.TabIndex = 2;
            this.createTimeTP.Value = new System.DateTime(2005, 7, 21, 11, 7, 33, 656);
            // 
            // createDateTP
            // 
            this.createDateTP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.helpProvider.SetHelpString(this.createDateTP, "dd.mm.yyyy");
            this.createDateTP.Location = new System.Drawing.Point(44, 25);
            this.createDateTP.Name = "createDateTP";
            this.helpProvider.SetShowHelp(this.createDateTP, true);
            this.createDateTP.Size = new System.Drawing.Size(88, 21);
            this.createDateTP.TabIndex = 1;
            this.createDateTP.Value = new System.DateTime(2005, 7, 21, 11, 7, 36, 640);
            // 
            // createDateChangeRb
            // 
            this.createDateChangeRb.Checked = true;
            this.helpProvider.SetHelpString(this.createDateChangeRb, "Specifying date");
            this.createDateChangeRb.Location = new System.Drawing.Point(16, 25);
            this.createDateChangeRb.Name = "createDateChangeRb";
            this.helpProvider.SetShowHelp(this.createDateChangeRb, true);
            this.createDateChangeRb.Size = new System.Drawing.Size(16, 20);
            this.createDateChangeRb.TabIndex = 0;
            this.createDateChangeRb.TabStop = true;
            this.createDateChangeRb.CheckedChanged += new System.EventHandler(this.createDateChangeRb_CheckedChanged);
            // 
            // createUsePCRb
            // 
            this.helpProvider.SetHelpString(this.createUsePCRb, "Using current PC date");
            this.createUsePCRb.Location = new System.Drawing.Point(239, 23);
            this.createUsePCRb.Name = "createUsePCRb";
            this.helpProvider.SetShowHelp(this.createUsePCRb, true);
            this.createUsePCRb.Size = new System.Drawing.Size(65, 24);
            this.createUsePCRb.TabIndex = 3;
            this.createUsePCRb.TabStop = true;
            this.createUsePCRb.Text = "Use PC";
            this.createUsePCRb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.createUsePCRb.CheckedChanged += new System.EventHandler(this.createUsePCRb_CheckedChanged);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.utpcGeneral);
            this.ultraTabControl1.Controls.Add(this.utpcAttributes);
            this.ultraTabControl1.Controls.Add(this.utpcTime);
            this.ultraTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.helpProvider.SetHelpString(this.ultraTabControl1, "File Properties");
            this.ultraTabControl1.Location = new System.Drawing.Point(12, 12);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.helpProvider.SetShowHelp(this.ultraTabControl1, true);
            this.ultraTabControl1.Size = new System.Drawing.Size(348, 232);
            this.ultraTabControl1.TabIndex = 3;
            _UltraTab1.Key = "GENERAL";
            _UltraTab1.TabPage = this.utpcGeneral;
            _UltraTab1.Text = "General";
            _UltraTab1.ToolTipText = "General";
            _UltraTab2.Key = "ATTRIBUTES";
            _UltraTab2.TabPage = this.utpcAttributes;
            _UltraTab2.Text = "Attributes";
            _UltraTab2.ToolTipText = "Attributes";
            _UltraTab3.Key = "TIME";
            _UltraTab3.TabPage = this.utpcTime;
            _UltraTab3.Text = "Time";
            _UltraTab3.ToolTipText = "Time";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
                                                                                                       _UltraTab1,
                                                                                                       _UltraTab2,
                                                                                                       _UltraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(344, 206);
            // 
            // ubHelp
            // 
            this.ubHelp.Enabled = false;
            this.ubHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.helpProvider.SetHelpString(this.ubHelp, "Applies current file properties");
            this.ubHelp.Location = new System.Drawing.Point(132, 251);
            this.ubHelp.Name = "ubHelp";
            this.helpProvider.SetShowHelp(this.ubHelp, true);
            this.ubHelp.Size = new System.Drawing.Size(72, 23);
            this.ubHelp.TabIndex = 2;
            this.ubHelp.Text = "Help";
            this.ubHelp.Visible = false;
            this.ubHelp.Click += new System.EventHandler(this.ubHelp_Click);
            // 
            // ubCancel
            // 
            this.ubCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ubCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.helpProvider.SetHelpString(this.ubCancel, "Cancels changing file properties");
            this.ubCancel.Location = new System.Drawing.Point(288, 251);
            this.ubCancel.Name = "ubCancel";
            this.helpProvider.SetShowHelp(this.ubCancel, true);
            this.ubCancel.Size = new System.Drawing.Size(72, 23);
            this.ubCancel.TabIndex = 1;
            this.ubCancel.Text = "Cancel";
            // 
            // ubOk
            // 
            this.ubOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ubOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.helpProvider.SetHelpString(this.ubOk, "Applies current file properties and closes the dialog box");
            this.ubOk.Location = new System.Drawing.Point(210, 251);
            this.ubOk.Name = "ubOk";
            this.helpProvider.SetShowHelp(this.ubOk, true);
            this.ubOk.Size = new System.Drawing.Size(72, 23);
            this.ubOk.TabIndex = 0;
            this.ubOk.Text = "OK";
            // 
            // ilEntryType
            // 
            this.ilEntryType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilEntryType.ImageStream")));
            this.ilEntryType.TransparentColor = System.Drawing.Color.Transparent;
            this.ilEntryType.Images.SetKeyName(0, "EFSEntryPropertiesDlg.Folder.png");
            this.ilEntryType.Images.SetKeyName(1, "EFSEntryPropertiesDlg.File.png");
            // 
            // EFSEntryPropertiesDialog
            // 
            this.AcceptButton = this.ubOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.ubCancel;
            this.ClientSize = new System.Drawing.Size(372, 286);
            this.Controls.Add(this.ubOk);
            this.Controls.Add(this.ubCancel);
            this.Controls.Add(this.ubHelp);
            this.Controls.Add(this.ultraTabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.helpProvider.SetHelpString(this, "File Properties dialog box");
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EFSEntryPropertiesDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Entry Properties";
            this.utpcGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbEntryType)).EndInit();
            this.utpcAttributes.ResumeLayout(false);
            this.cleanupGbx.ResumeLayout(false);
            this.bufferingGbx.ResumeLayout(false);
            this.attrMaskGbx.ResumeLayout(false);
            this.utpcTime.ResumeLayout(false);
            this.accessDateGbx.ResumeLayout(false);
            this.modDateGbx.ResumeLayout(false);
            this.createDateGbx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Return EFSNode object associated with dialog box.
        /// </summary>
        private BELNEZO.Core.EFS.EFSNode FSNode
        {
			get
			{					
				return this.efsNode;
			}
        }
        /// <summary>
        /// Do UI bindings.
        /// </summary>
        private void DoBindings()
        {
            // When no node is given, every control keeps its designer value.
            if(this.efsNode != null)
            {
                // DateTime ticks per second (one tick is 100 ns), so 10,000,000 ticks make one
                // second.
                long ticksPerSecond = 10000000L;
                DateTime zero = new DateTime(1, 1, 1, 0, 0, 0);
                DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0);
                // Seconds from 0001-01-01 to 1970-01-01: 719,162 days × 86,400 = 62,135,596,800.
                // The node stores times as seconds since 1970, and this offset moves them onto the
                // DateTime scale.
                TimeSpan span = epoch - zero;

                // The keys "ATTRIBUTES" and "TIME" must match the tab keys set in
                // InitializeComponent.
                this.ultraTabControl1.Tabs["ATTRIBUTES"].Visible = !this.efsNode.IsFolder;
                // Hiding a tab does not remove its controls. DoUnBindings still reads them, which
                // is why the radio groups left empty for folders matter there.
                this.ultraTabControl1.Tabs["TIME"].Visible = !this.efsNode.IsFolder;
                // The chained assignment hides or shows the caption and its value together.
                this.ulDate.Visible = this.ulDateValue.Visible = !this.efsNode.IsFolder;
                this.ulLinks.Visible = this.ulLinksValue.Visible = !this.efsNode.IsFolder;
                this.ulMode.Visible = this.ulModeValue.Visible = !this.efsNode.IsFolder;
                this.Text = (this.efsNode.IsFolder ? "Folder" : "File") + " Properties";                                
                // Index 0 is the folder image and index 1 is the file image, in the order of
                // SetKeyName in InitializeComponent.
                this.pbEntryType.Image = (this.efsNode.IsFolder ? this.ilEntryType.Images[0] : this.ilEntryType.Images[1]);
                // The Properties object supplies ready-made strings for name, counts, size, date,
                // links and mode. No formatting happens here apart from the size and count
                // wording.
                this.ulNameValue.Text = this.efsNode.Name;
                this.ulTypeValue.Text = (this.efsNode.IsFolder ? "Folder" : "File");
                this.ulSize.Text = (this.efsNode.IsFolder ? "Contains:" : "Size:");
                // For a folder, the size row shows file and subfolder counts instead of a byte
                // count.
                this.ulSizeValue.Text = (this.efsNode.IsFolder ? string.Format("{0} Files, {1} Folders", efsNode.Properties.FilesNumAsString, efsNode.Properties.SubdirsNumAsString) : string.Format("{0} bytes", efsNode.Properties.SizeAsString));
                this.ulDateValue.Text = this.efsNode.Properties.CreationDateAsString;
                this.ulLinksValue.Text = this.efsNode.Properties.LinksNumAsString;
                this.ulModeValue.Text = this.efsNode.Properties.ModeAsString;
                // For a folder none of the three groups below is selected. DoUnBindings therefore
                // writes no attribute, buffering or cleanup value for a folder.
                if(!this.efsNode.IsFolder)
                {
                    // An unlisted value matches no case and selects nothing, so DoUnBindings then
                    // leaves Attributes unchanged.
                    switch(this.efsNode.Properties.Attributes)
                    {
                        // Each listed enum value has exactly one button. Setting Checked on it
                        // clears any other button in attrMaskGbx.
                        case Core.EFS.EFSFileAttributes.Unrestricted:
                            this.fullAttrRb.Checked = true;
                            break;
                        case Core.EFS.EFSFileAttributes.Link:
                            this.linkAttrRb.Checked = true;
                            break;
                        case Core.EFS.EFSFileAttributes.Permanent:
                            this.permanentAttrRb.Checked = true;
                            break;
                        case Core.EFS.EFSFileAttributes.ReadOnly:
                            this.readonlyAttrRb.Checked = true;
                            break;
                        case Core.EFS.EFSFileAttributes.SystemPermanent:
                            this.syspermAttrRb.Checked = true;
                            break;
                        default:
                            break;
                    }
                    // As with attributes, an unlisted cleanup value selects no button and is left
                    // unchanged on close.
                    switch(this.efsNode.Properties.Cleanup)
                    {
                        case Core.EFS.EFSFileCleanup.Close:
                            this.closeClnRb.Checked = true;
                            break;
                        case Core.EFS.EFSFileCleanup.Discard:
                            this.discardClnRb.Checked = true;
                            break;
                        case Core.EFS.EFSFileCleanup.Revert:
                            this.revertClnRb.Checked = true;
                            break;
                        case Core.EFS.EFSFileCleanup.Truncate:
                            this.truncateClnRb.Checked = true;
                            break;
                        default:
                            break;
                    }
                    // As with attributes, an unlisted buffering value selects no button and is
                    // left unchanged on close.
                    switch(this.efsNode.Properties.Buffering)
                    {
                        // Buffering has only two listed values, matching the two buttons in
                        // bufferingGbx.
                        case Core.EFS.EFSFileBuffering.Allow:
                            this.allowBufRb.Checked = true;
                            break;
                        case Core.EFS.EFSFileBuffering.Prohibit:
                            this.prohibitBufRb.Checked = true;
                            break;
                        default:
                            break;
                    }
                }
                // Seconds since 1970 become ticks. For example, CreationTime 86,400 gives (86,400
                // + 62,135,596,800) × 10,000,000 ticks, which is 1970-01-02 00:00:00. No time-zone
                // conversion is done. A value that puts the result outside DateTime's range makes
                // the constructor throw. This runs for folders too, so the pickers always hold the
                // node's own times.
                DateTime createDateTime = new DateTime((this.efsNode.Properties.CreationTime + (long)span.TotalSeconds) * ticksPerSecond);
                // Both pickers get the full DateTime. DoUnBindings later takes only the date part
                // from the date picker and only the time part from the time picker.
                this.createDateTP.Value = createDateTime;
                this.createTimeTP.Value = createDateTime;
                // Same conversion as for the creation time. For example, ModificationTime 0 gives
                // 0 + 62,135,596,800 seconds, which is 1970-01-01 00:00:00.
                DateTime modDateTime = new DateTime((this.efsNode.Properties.ModificationTime + (long)span.TotalSeconds) * ticksPerSecond);
                this.modDateTP.Value = modDateTime;
                this.modTimeTP.Value = modDateTime;
                // Same conversion again, for the last access time.
                DateTime accessTime = new DateTime((this.efsNode.Properties.LastAccessTime + (long)span.TotalSeconds) * ticksPerSecond);
                this.accessDateTP.Value = accessTime;
                this.accessTimeTP.Value = accessTime;
            }
        }
        /// <summary>
        /// Do UI unbindings.
        /// </summary>
        private void DoUnBindings()
        {
            // The offset must equal the one used in DoBindings, 62,135,596,800 seconds, or a time
            // shown and saved unchanged would shift by the difference.
            DateTime zero = new DateTime(1, 1, 1, 0, 0, 0);
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0);
            TimeSpan span = epoch - zero;

            // Runs for folders too and on Cancel. A group with no checked button leaves its
            // property as it was. The date groups start with their "change" button checked, so the
            // times are always written back.
            if(this.fullAttrRb.Checked)
                this.efsNode.Properties.Attributes = BELNEZO.Core.EFS.EFSFileAttributes.Unrestricted;
            else if(this.linkAttrRb.Checked)
                this.efsNode.Properties.Attributes = BELNEZO.Core.EFS.EFSFileAttributes.Link;
            else if(this.permanentAttrRb.Checked)
                this.efsNode.Properties.Attributes = BELNEZO.Core.EFS.EFSFileAttributes.Permanent;
            else if(this.readonlyAttrRb.Checked)
                this.efsNode.Properties.Attributes = BELNEZO.Core.EFS.EFSFileAttributes.ReadOnly;
            else if(this.syspermAttrRb.Checked)
                this.efsNode.Properties.Attributes = BELNEZO.Core.EFS.EFSFileAttributes.SystemPermanent;

            // At most one button per box can be checked, so the order of these tests does not
            // change the result.
            if(this.allowBufRb.Checked)
                this.efsNode.Properties.Buffering = BELNEZO.Core.EFS.EFSFileBuffering.Allow;
            else if(this.prohibitBufRb.Checked)
                this.efsNode.Properties.Buffering = BELNEZO.Core.EFS.EFSFileBuffering.Prohibit;
                
            // Cleanup follows the same pattern: the first checked button wins, and none checked
            // leaves Cleanup as it was.
            if(this.closeClnRb.Checked)
                this.efsNode.Properties.Cleanup = BELNEZO.Core.EFS.EFSFileCleanup.Close;
            else if(this.discardClnRb.Checked)
                this.efsNode.Properties.Cleanup = BELNEZO.Core.EFS.EFSFileCleanup.Discard;
            else if(this.revertClnRb.Checked)
                this.efsNode.Properties.Cleanup = BELNEZO.Core.EFS.EFSFileCleanup.Revert;
            else if(this.truncateClnRb.Checked)
                this.efsNode.Properties.Cleanup = BELNEZO.Core.EFS.EFSFileCleanup.Truncate;

            // Reverses the conversion in DoBindings: ticks / 10,000,000 gives whole seconds since
            // 0001, and subtracting the offset gives seconds since 1970. Integer division drops
            // the fraction of a second. DateTime.Now is the local clock reading.
            if(this.createUsePCRb.Checked)
                this.efsNode.Properties.CreationTime = (DateTime.Now.Ticks / 10000000L) - (long)span.TotalSeconds;
            else if(this.createDateChangeRb.Checked)
            {
                // Builds one value from the date of one picker and the time of the other.
                // Milliseconds are dropped, so an unedited value comes back as the same whole
                // second.
                DateTime date1 = new DateTime(this.createDateTP.Value.Year, this.createDateTP.Value.Month, this.createDateTP.Value.Day, this.createTimeTP.Value.Hour, this.createTimeTP.Value.Minute, this.createTimeTP.Value.Second);
                // Example: the pickers give 1970-01-02 00:00:00, which is 62,135,683,200 seconds
                // since 0001. Subtracting 62,135,596,800 stores 86,400.
                this.efsNode.Properties.CreationTime = (date1.Ticks / 10000000L) - (long)span.TotalSeconds;
            }

            // "Use PC" takes priority over the pickers. The stored modification time is the
            // current local clock in whole seconds since 1970.
            if(this.modUsePCRb.Checked)
                this.efsNode.Properties.ModificationTime = (DateTime.Now.Ticks / 10000000L) - (long)span.TotalSeconds;
            else if(this.modDateChangeRb.Checked)
            {
                // Date from modDateTP and time from modTimeTP, seconds precision, as in the
                // creation branch.
                DateTime date1 = new DateTime(this.modDateTP.Value.Year, this.modDateTP.Value.Month, this.modDateTP.Value.Day, this.modTimeTP.Value.Hour, this.modTimeTP.Value.Minute, this.modTimeTP.Value.Second);
                this.efsNode.Properties.ModificationTime = (date1.Ticks / 10000000L) - (long)span.TotalSeconds;
            }
            // Same choice for the last access time: the current clock if "Use PC" is checked,
            // otherwise the two pickers.
            if(this.accessUsePCRb.Checked)
                this.efsNode.Properties.LastAccessTime = (DateTime.Now.Ticks / 10000000L) - (long)span.TotalSeconds;
            else if(this.accesDateChangeRb.Checked)
            {
                DateTime date1 = new DateTime(this.accessDateTP.Value.Year, this.accessDateTP.Value.Month, this.accessDateTP.Value.Day, this.accessTimeTP.Value.Hour, this.accessTimeTP.Value.Minute, this.accessTimeTP.Value.Second);
                this.efsNode.Properties.LastAccessTime = (date1.Ticks / 10000000L) - (long)span.TotalSeconds;
            }



        }
        /// <summary>
        /// Event handler for Help button
        /// </summary>
        private void ubHelp_Click(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Event handler for date options
        /// </summary>
        private void createDateChangeRb_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs when the button becomes checked and when it becomes unchecked. It sets the same
            // fixed state either way, without reading Checked.
            this.createDateTP.Enabled = this.createTimeTP.Enabled = true;
        }
        /// <summary>
        /// Event handler for date options
        /// </summary>
        private void createUsePCRb_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs on both check and uncheck, and always disables the creation pickers.
            this.createDateTP.Enabled = this.createTimeTP.Enabled= false;
        }
        /// <summary>
        /// Event handler for date options
        /// </summary>
        private void modDateChangeRb_CheckedChanged(object sender, System.EventArgs e)
        {
            // Like the creation handler, sets Enabled to true on both check and uncheck. Its
            // partner handler sets false, so the final state depends on which of the pair runs
            // last.
            this.modDateTP.Enabled = this.modTimeTP.Enabled = true;
        }
        /// <summary>
        /// Event handler for date options
        /// </summary>
        private void modUsePCRb_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs on both check and uncheck, and always disables the modification pickers.
            this.modDateTP.Enabled = this.modTimeTP.Enabled = false;
        }
        /// <summary>
        /// Event handler for date options
        /// </summary>
        private void accesDateChangeRb_CheckedChanged(object sender, System.EventArgs e)
        {
            // Mirrors modDateChangeRb_CheckedChanged for the access pickers.
            this.accessDateTP.Enabled = this.accessTimeTP.Enabled = true;
        }
        /// <summary>
        /// Event handler for date options
        /// </summary>
        private void accessUsePCRb_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs on both check and uncheck, and always disables the access pickers.
            this.accessDateTP.Enabled = this.accessTimeTP.Enabled = false;
        }
        /// <summary>
        /// This event is raised when the Form is loaded.
        /// Starts editing of the entry properties and performs initialization of the dialog.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // The base call raises the Load event before the edit begins and before the controls
            // are filled. Load handlers therefore see the designer values.
            base.OnLoad(e);
            try
            {
                // Reset in finally, so the wait cursor is cleared even if the edit or the binding
                // throws.
                Application.UseWaitCursor = true;
                // Starts the edit that OnClosing ends. Every write made in DoUnBindings falls
                // between this call and the closing EndEdit or CancelEdit.
                this.efsNode.Properties.BeginEdit();
                // Filling happens after BeginEdit, so the values shown are the ones the edit
                // starts from.
                this.DoBindings();
            }
            finally
            {
                // Application.UseWaitCursor applies to all open forms of the application, not just
                // this dialog.
                Application.UseWaitCursor = false;
            }

        }
        /// <summary>
        /// This event is raised before the form is closed.  Unbinds the entries and commits or cancels the edit depending on the DialogResult.
        /// </summary>
        /// <param name="e">Resources for event arguments - can be used to cancel closing of the form.</param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // There is no catch block. An exception from DoUnBindings, EndEdit or CancelEdit
            // leaves this method before base.OnClosing is called.
            try
            {
                Application.UseWaitCursor = true;
                // Unbinding runs before the edit is ended, so the writes belong to the edit that
                // OK commits with EndEdit or other results end with CancelEdit.
                this.DoUnBindings();
                // Only DialogResult.OK, set by the OK button, leads to EndEdit. Cancel, the close
                // box and any other result lead to CancelEdit.
                if(this.DialogResult == DialogResult.OK)
                    this.efsNode.Properties.EndEdit();
                else
                    this.efsNode.Properties.CancelEdit();
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
            // The base is called after the edit is ended, so handlers of the Closing event see the
            // node after EndEdit or CancelEdit.
            base.OnClosing(e);
        }
    }
}
