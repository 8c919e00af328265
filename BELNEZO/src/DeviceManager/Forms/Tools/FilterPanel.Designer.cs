namespace BELNEZO.DeviceManager.Forms.Tools
{
    partial class FilterPanel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            this.checkDebugDebug = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkErrorDebug = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkFailureDebug = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkInformationDebug = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkNoticeDebug = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkTraceDebug = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkWarningDebug = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkAllDebug = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkFailureInternal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkAllInternal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkDebugInternal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkWarningInternal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkErrorInternal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkTraceInternal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkInformationInternal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkNoticeInternal = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkFailureKernel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkAllKernel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkDebugKernel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkWarningKernel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkErrorKernel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkTraceKernel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkInformationKernel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkNoticeKernel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.checkExtKernel = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraExpandableGroupBox3 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBox5 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel8 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ultraExpandableGroupBox2 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox3)).BeginInit();
            this.ultraExpandableGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox5)).BeginInit();
            this.ultraExpandableGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox2)).BeginInit();
            this.ultraExpandableGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkDebugDebug
            // 
            this.checkDebugDebug.Location = new System.Drawing.Point(181, 30);
            this.checkDebugDebug.Name = "checkDebugDebug";
            this.checkDebugDebug.Size = new System.Drawing.Size(20, 20);
            this.checkDebugDebug.TabIndex = 0;
            // 
            // checkErrorDebug
            // 
            this.checkErrorDebug.Location = new System.Drawing.Point(77, 30);
            this.checkErrorDebug.Name = "checkErrorDebug";
            this.checkErrorDebug.Size = new System.Drawing.Size(20, 20);
            this.checkErrorDebug.TabIndex = 0;
            // 
            // checkFailureDebug
            // 
            this.checkFailureDebug.Location = new System.Drawing.Point(53, 30);
            this.checkFailureDebug.Name = "checkFailureDebug";
            this.checkFailureDebug.Size = new System.Drawing.Size(20, 20);
            this.checkFailureDebug.TabIndex = 0;
            // 
            // checkInformationDebug
            // 
            this.checkInformationDebug.Location = new System.Drawing.Point(155, 30);
            this.checkInformationDebug.Name = "checkInformationDebug";
            this.checkInformationDebug.Size = new System.Drawing.Size(20, 20);
            this.checkInformationDebug.TabIndex = 0;
            // 
            // checkNoticeDebug
            // 
            this.checkNoticeDebug.Location = new System.Drawing.Point(129, 30);
            this.checkNoticeDebug.Name = "checkNoticeDebug";
            this.checkNoticeDebug.Size = new System.Drawing.Size(20, 20);
            this.checkNoticeDebug.TabIndex = 0;
            // 
            // checkTraceDebug
            // 
            this.checkTraceDebug.Location = new System.Drawing.Point(207, 30);
            this.checkTraceDebug.Name = "checkTraceDebug";
            this.checkTraceDebug.Size = new System.Drawing.Size(20, 20);
            this.checkTraceDebug.TabIndex = 0;
            // 
            // checkWarningDebug
            // 
            this.checkWarningDebug.Location = new System.Drawing.Point(103, 30);
            this.checkWarningDebug.Name = "checkWarningDebug";
            this.checkWarningDebug.Size = new System.Drawing.Size(20, 20);
            this.checkWarningDebug.StyleLibraryName = " ";
            this.checkWarningDebug.TabIndex = 0;
            // 
            // checkAllDebug
            // 
            this.checkAllDebug.Location = new System.Drawing.Point(263, 30);
            this.checkAllDebug.Name = "checkAllDebug";
            this.checkAllDebug.Size = new System.Drawing.Size(20, 20);
            this.checkAllDebug.TabIndex = 0;
            this.checkAllDebug.CheckedChanged += new System.EventHandler(this.checkAllDebug_CheckedChanged);
            // 
            // checkFailureInternal
            // 
            this.checkFailureInternal.Location = new System.Drawing.Point(53, 56);
            this.checkFailureInternal.Name = "checkFailureInternal";
            this.checkFailureInternal.Size = new System.Drawing.Size(20, 20);
            this.checkFailureInternal.TabIndex = 0;
            // 
            // checkAllInternal
            // 
            this.checkAllInternal.Location = new System.Drawing.Point(263, 56);
            this.checkAllInternal.Name = "checkAllInternal";
            this.checkAllInternal.Size = new System.Drawing.Size(20, 20);
            this.checkAllInternal.TabIndex = 0;
            this.checkAllInternal.CheckedChanged += new System.EventHandler(this.checkAllInternal_CheckedChanged);
            // 
            // checkDebugInternal
            // 
            this.checkDebugInternal.Location = new System.Drawing.Point(181, 56);
            this.checkDebugInternal.Name = "checkDebugInternal";
            this.checkDebugInternal.Size = new System.Drawing.Size(20, 20);
            this.checkDebugInternal.TabIndex = 0;
            // 
            // checkWarningInternal
            // 
            this.checkWarningInternal.Location = new System.Drawing.Point(103, 56);
            this.checkWarningInternal.Name = "checkWarningInternal";
            this.checkWarningInternal.Size = new System.Drawing.Size(20, 20);
            this.checkWarningInternal.StyleLibraryName = " ";
            this.checkWarningInternal.TabIndex = 0;
            // 
            // checkErrorInternal
            // 
            this.checkErrorInternal.Location = new System.Drawing.Point(77, 56);
            this.checkErrorInternal.Name = "checkErrorInternal";
            this.checkErrorInternal.Size = new System.Drawing.Size(20, 20);
            this.checkErrorInternal.TabIndex = 0;
            // 
            // checkTraceInternal
            // 
            this.checkTraceInternal.Location = new System.Drawing.Point(207, 56);
            this.checkTraceInternal.Name = "checkTraceInternal";
            this.checkTraceInternal.Size = new System.Drawing.Size(20, 20);
            this.checkTraceInternal.TabIndex = 0;
            // 
            // checkInformationInternal
            // 
            this.checkInformationInternal.Location = new System.Drawing.Point(155, 56);
            this.checkInformationInternal.Name = "checkInformationInternal";
            this.checkInformationInternal.Size = new System.Drawing.Size(20, 20);
            this.checkInformationInternal.TabIndex = 0;
            // 
            // checkNoticeInternal
            // 
            this.checkNoticeInternal.Location = new System.Drawing.Point(129, 56);
            this.checkNoticeInternal.Name = "checkNoticeInternal";
            this.checkNoticeInternal.Size = new System.Drawing.Size(20, 20);
            this.checkNoticeInternal.TabIndex = 0;
            // 
            // checkFailureKernel
            // 
            this.checkFailureKernel.Location = new System.Drawing.Point(53, 82);
            this.checkFailureKernel.Name = "checkFailureKernel";
            this.checkFailureKernel.Size = new System.Drawing.Size(20, 20);
            this.checkFailureKernel.TabIndex = 0;
            // 
            // checkAllKernel
            // 
            this.checkAllKernel.Location = new System.Drawing.Point(263, 82);
            this.checkAllKernel.Name = "checkAllKernel";
            this.checkAllKernel.Size = new System.Drawing.Size(20, 20);
            this.checkAllKernel.TabIndex = 0;
            this.checkAllKernel.CheckedChanged += new System.EventHandler(this.checkAllKernel_CheckedChanged);
            // 
            // checkDebugKernel
            // 
            this.checkDebugKernel.Location = new System.Drawing.Point(181, 82);
            this.checkDebugKernel.Name = "checkDebugKernel";
            this.checkDebugKernel.Size = new System.Drawing.Size(20, 20);
            this.checkDebugKernel.TabIndex = 0;
            // 
            // checkWarningKernel
            // 
            this.checkWarningKernel.Location = new System.Drawing.Point(103, 82);
            this.checkWarningKernel.Name = "checkWarningKernel";
            this.checkWarningKernel.Size = new System.Drawing.Size(20, 20);
            this.checkWarningKernel.StyleLibraryName = " ";
            this.checkWarningKernel.TabIndex = 0;
            // 
            // checkErrorKernel
            // 
            this.checkErrorKernel.Location = new System.Drawing.Point(77, 82);
            this.checkErrorKernel.Name = "checkErrorKernel";
            this.checkErrorKernel.Size = new System.Drawing.Size(20, 20);
            this.checkErrorKernel.TabIndex = 0;
            // 
            // checkTraceKernel
            // 
            this.checkTraceKernel.Location = new System.Drawing.Point(207, 82);
            this.checkTraceKernel.Name = "checkTraceKernel";
            this.checkTraceKernel.Size = new System.Drawing.Size(20, 20);
            this.checkTraceKernel.TabIndex = 0;
            // 
            // checkInformationKernel
            // 
            this.checkInformationKernel.Location = new System.Drawing.Point(155, 82);
            this.checkInformationKernel.Name = "checkInformationKernel";
            this.checkInformationKernel.Size = new System.Drawing.Size(20, 20);
            this.checkInformationKernel.TabIndex = 0;
            // 
            // checkNoticeKernel
            // 
            this.checkNoticeKernel.Location = new System.Drawing.Point(129, 82);
            this.checkNoticeKernel.Name = "checkNoticeKernel";
            this.checkNoticeKernel.Size = new System.Drawing.Size(20, 20);
            this.checkNoticeKernel.TabIndex = 0;
            // 
            // checkExtKernel
            // 
            this.checkExtKernel.Location = new System.Drawing.Point(233, 107);
            this.checkExtKernel.Name = "checkExtKernel";
            this.checkExtKernel.Size = new System.Drawing.Size(20, 20);
            this.checkExtKernel.TabIndex = 0;
            // 
            // ultraLabel1
            // 
            appearance5.TextVAlignAsString = "Middle";
            this.ultraLabel1.Appearance = appearance5;
            this.ultraLabel1.Location = new System.Drawing.Point(2, 30);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(45, 20);
            this.ultraLabel1.TabIndex = 2;
            this.ultraLabel1.Text = "Debug";
            // 
            // ultraLabel2
            // 
            appearance1.TextVAlignAsString = "Middle";
            this.ultraLabel2.Appearance = appearance1;
            this.ultraLabel2.Location = new System.Drawing.Point(2, 56);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(45, 20);
            this.ultraLabel2.TabIndex = 2;
            this.ultraLabel2.Text = "Internal";
            // 
            // ultraLabel3
            // 
            appearance2.TextVAlignAsString = "Middle";
            this.ultraLabel3.Appearance = appearance2;
            this.ultraLabel3.Location = new System.Drawing.Point(2, 82);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(45, 20);
            this.ultraLabel3.TabIndex = 2;
            this.ultraLabel3.Text = "Kernel";
            // 
            // ultraLabel4
            // 
            appearance3.TextVAlignAsString = "Middle";
            this.ultraLabel4.Appearance = appearance3;
            this.ultraLabel4.Location = new System.Drawing.Point(2, 108);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(45, 20);
            this.ultraLabel4.TabIndex = 2;
            this.ultraLabel4.Text = "Custom";
            // 
            // ultraLabel5
            // 
            appearance4.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_Error;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel5.Appearance = appearance4;
            this.ultraLabel5.Location = new System.Drawing.Point(77, 4);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(20, 20);
            this.ultraLabel5.TabIndex = 2;
            // 
            // ultraLabel6
            // 
            appearance6.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_Failure;
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel6.Appearance = appearance6;
            this.ultraLabel6.Location = new System.Drawing.Point(51, 4);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(20, 20);
            this.ultraLabel6.TabIndex = 2;
            // 
            // ultraLabel7
            // 
            appearance7.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_Information;
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance7.ImageVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel7.Appearance = appearance7;
            this.ultraLabel7.Location = new System.Drawing.Point(155, 4);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(20, 20);
            this.ultraLabel7.TabIndex = 2;
            // 
            // ultraLabel8
            // 
            appearance8.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_Notice;
            appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance8.ImageVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel8.Appearance = appearance8;
            this.ultraLabel8.Location = new System.Drawing.Point(129, 4);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(20, 20);
            this.ultraLabel8.TabIndex = 2;
            // 
            // ultraLabel9
            // 
            appearance9.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_Trace;
            appearance9.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance9.ImageVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel9.Appearance = appearance9;
            this.ultraLabel9.Location = new System.Drawing.Point(207, 4);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(20, 20);
            this.ultraLabel9.TabIndex = 2;
            // 
            // ultraLabel10
            // 
            appearance10.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_Warning;
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance10.ImageVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel10.Appearance = appearance10;
            this.ultraLabel10.Location = new System.Drawing.Point(103, 4);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(20, 20);
            this.ultraLabel10.TabIndex = 2;
            // 
            // ultraLabel11
            // 
            appearance11.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_Debug;
            appearance11.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance11.ImageVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel11.Appearance = appearance11;
            this.ultraLabel11.Location = new System.Drawing.Point(181, 4);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(20, 20);
            this.ultraLabel11.TabIndex = 2;
            // 
            // ultraLabel12
            // 
            appearance12.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_Custom;
            appearance12.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance12.ImageVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel12.Appearance = appearance12;
            this.ultraLabel12.Location = new System.Drawing.Point(233, 4);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(20, 20);
            this.ultraLabel12.TabIndex = 2;
            // 
            // ultraLabel13
            // 
            appearance13.Image = global::BELNEZO.DeviceManager.Properties.Resources.Log_All;
            appearance13.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance13.ImageVAlign = Infragistics.Win.VAlign.Bottom;
            this.ultraLabel13.Appearance = appearance13;
            this.ultraLabel13.Location = new System.Drawing.Point(259, 4);
            this.ultraLabel13.Name = "ultraLabel13";
            this.ultraLabel13.Size = new System.Drawing.Size(20, 20);
            this.ultraLabel13.TabIndex = 2;
            // 
            // ultraExpandableGroupBox3
            // 
            this.ultraExpandableGroupBox3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.GroupBox;
            this.ultraExpandableGroupBox3.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            this.ultraExpandableGroupBox3.Expanded = false;
            this.ultraExpandableGroupBox3.ExpandedSize = new System.Drawing.Size(312, 185);
            this.ultraExpandableGroupBox3.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.CheckBox;
            this.ultraExpandableGroupBox3.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.ultraExpandableGroupBox3.Location = new System.Drawing.Point(2, 26);
            this.ultraExpandableGroupBox3.Name = "ultraExpandableGroupBox3";
            this.ultraExpandableGroupBox3.Size = new System.Drawing.Size(312, 4);
            this.ultraExpandableGroupBox3.TabIndex = 23;
            this.ultraExpandableGroupBox3.TabStop = false;
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.ultraExpandableGroupBoxPanel3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            this.ultraExpandableGroupBoxPanel3.Size = new System.Drawing.Size(200, 100);
            this.ultraExpandableGroupBoxPanel3.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel3.Visible = false;
            // 
            // ultraExpandableGroupBox5
            // 
            this.ultraExpandableGroupBox5.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.GroupBox;
            this.ultraExpandableGroupBox5.Controls.Add(this.ultraExpandableGroupBoxPanel8);
            this.ultraExpandableGroupBox5.Expanded = false;
            this.ultraExpandableGroupBox5.ExpandedSize = new System.Drawing.Size(312, 185);
            this.ultraExpandableGroupBox5.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.CheckBox;
            this.ultraExpandableGroupBox5.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.ultraExpandableGroupBox5.Location = new System.Drawing.Point(2, 50);
            this.ultraExpandableGroupBox5.Name = "ultraExpandableGroupBox5";
            this.ultraExpandableGroupBox5.Size = new System.Drawing.Size(312, 4);
            this.ultraExpandableGroupBox5.TabIndex = 23;
            this.ultraExpandableGroupBox5.TabStop = false;
            // 
            // ultraExpandableGroupBoxPanel8
            // 
            this.ultraExpandableGroupBoxPanel8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel8.Name = "ultraExpandableGroupBoxPanel8";
            this.ultraExpandableGroupBoxPanel8.Size = new System.Drawing.Size(200, 100);
            this.ultraExpandableGroupBoxPanel8.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel8.Visible = false;
            // 
            // ultraExpandableGroupBox1
            // 
            this.ultraExpandableGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.GroupBox;
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBox1.Expanded = false;
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(312, 185);
            this.ultraExpandableGroupBox1.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.CheckBox;
            this.ultraExpandableGroupBox1.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.ultraExpandableGroupBox1.Location = new System.Drawing.Point(2, 77);
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            this.ultraExpandableGroupBox1.Size = new System.Drawing.Size(312, 4);
            this.ultraExpandableGroupBox1.TabIndex = 23;
            this.ultraExpandableGroupBox1.TabStop = false;
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            this.ultraExpandableGroupBoxPanel1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            this.ultraExpandableGroupBoxPanel1.Size = new System.Drawing.Size(200, 100);
            this.ultraExpandableGroupBoxPanel1.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel1.Visible = false;
            // 
            // ultraExpandableGroupBox2
            // 
            this.ultraExpandableGroupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.GroupBox;
            this.ultraExpandableGroupBox2.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            this.ultraExpandableGroupBox2.Expanded = false;
            this.ultraExpandableGroupBox2.ExpandedSize = new System.Drawing.Size(312, 185);
            this.ultraExpandableGroupBox2.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.CheckBox;
            this.ultraExpandableGroupBox2.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.ultraExpandableGroupBox2.Location = new System.Drawing.Point(2, 104);
            this.ultraExpandableGroupBox2.Name = "ultraExpandableGroupBox2";
            this.ultraExpandableGroupBox2.Size = new System.Drawing.Size(312, 4);
            this.ultraExpandableGroupBox2.TabIndex = 23;
            this.ultraExpandableGroupBox2.TabStop = false;
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            this.ultraExpandableGroupBoxPanel2.Size = new System.Drawing.Size(200, 100);
            this.ultraExpandableGroupBoxPanel2.TabIndex = 0;
            this.ultraExpandableGroupBoxPanel2.Visible = false;
            // 
            // FilterPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraExpandableGroupBox2);
            this.Controls.Add(this.ultraExpandableGroupBox1);
            this.Controls.Add(this.ultraExpandableGroupBox3);
            this.Controls.Add(this.ultraExpandableGroupBox5);
            this.Controls.Add(this.checkAllDebug);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel13);
            this.Controls.Add(this.ultraLabel12);
            this.Controls.Add(this.ultraLabel11);
            this.Controls.Add(this.ultraLabel10);
            this.Controls.Add(this.ultraLabel9);
            this.Controls.Add(this.ultraLabel8);
            this.Controls.Add(this.ultraLabel7);
            this.Controls.Add(this.ultraLabel6);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.checkExtKernel);
            this.Controls.Add(this.checkAllKernel);
            this.Controls.Add(this.checkFailureKernel);
            this.Controls.Add(this.checkTraceKernel);
            this.Controls.Add(this.checkDebugKernel);
            this.Controls.Add(this.checkAllInternal);
            this.Controls.Add(this.checkWarningKernel);
            this.Controls.Add(this.checkInformationKernel);
            this.Controls.Add(this.checkFailureInternal);
            this.Controls.Add(this.checkNoticeKernel);
            this.Controls.Add(this.checkErrorKernel);
            this.Controls.Add(this.checkTraceInternal);
            this.Controls.Add(this.checkDebugInternal);
            this.Controls.Add(this.checkFailureDebug);
            this.Controls.Add(this.checkWarningInternal);
            this.Controls.Add(this.checkInformationInternal);
            this.Controls.Add(this.checkNoticeInternal);
            this.Controls.Add(this.checkErrorInternal);
            this.Controls.Add(this.checkDebugDebug);
            this.Controls.Add(this.checkWarningDebug);
            this.Controls.Add(this.checkErrorDebug);
            this.Controls.Add(this.checkTraceDebug);
            this.Controls.Add(this.checkNoticeDebug);
            this.Controls.Add(this.checkInformationDebug);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.ultraLabel1);
            this.Name = "FilterPanel";
            this.Size = new System.Drawing.Size(279, 130);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox3)).EndInit();
            this.ultraExpandableGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox5)).EndInit();
            this.ultraExpandableGroupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox2)).EndInit();
            this.ultraExpandableGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkDebugDebug;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkErrorDebug;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkFailureDebug;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkInformationDebug;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkNoticeDebug;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkTraceDebug;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkWarningDebug;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkAllDebug;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkFailureInternal;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkAllInternal;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkDebugInternal;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkWarningInternal;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkErrorInternal;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkTraceInternal;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkInformationInternal;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkNoticeInternal;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkFailureKernel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkAllKernel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkDebugKernel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkWarningKernel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkErrorKernel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkTraceKernel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkInformationKernel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkNoticeKernel;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkExtKernel;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox5;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel8;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox2;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox3;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;

    }
}
