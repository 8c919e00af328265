namespace BELNEZO.DeviceManager.Forms
{
    partial class PortSettingsDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem23 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortSettingsDialog));
            this.uceStopBits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.uneInQueueSize = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uceControlBitsDTRorDSR = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.uceControlBitsXONorXOFF = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.uceControlBitsTRSorCTS = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ulBaudRate = new Infragistics.Win.Misc.UltraLabel();
            this.uceDataBits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.uceParity = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.uceBaudRate = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.lTopLine = new System.Windows.Forms.Label();
            this.uneOutQueueSize = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneReadIntervalTimeout = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneReadTimeoutMultiplier = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneReadTimeoutConstant = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneWriteTimeoutMultiplier = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uneWriteTimeoutConstant = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceStopBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneInQueueSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uceDataBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceParity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceBaudRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneOutQueueSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneReadIntervalTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneReadTimeoutMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneReadTimeoutConstant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneWriteTimeoutMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneWriteTimeoutConstant)).BeginInit();
            this.SuspendLayout();
            // 
            // ubHelp
            // 
            this.ubHelp.Enabled = false;
            this.ubHelp.Location = new System.Drawing.Point(36, 322);
            this.ubHelp.TabIndex = 27;
            this.ubHelp.Visible = false;
            // 
            // ubOk
            // 
            this.helpProvider.SetHelpString(this.ubOk, "Applies changes and closes this dialog");
            this.ubOk.Location = new System.Drawing.Point(114, 322);
            this.helpProvider.SetShowHelp(this.ubOk, true);
            this.ubOk.TabIndex = 25;
            // 
            // ubCancel
            // 
            this.ubCancel.Location = new System.Drawing.Point(192, 322);
            this.ubCancel.TabIndex = 26;
            // 
            // lBottom
            // 
            this.lBottom.Location = new System.Drawing.Point(13, 314);
            this.lBottom.Size = new System.Drawing.Size(252, 2);
            this.lBottom.TabIndex = 24;
            // 
            // upbLogo
            // 
            this.upbLogo.Visible = false;
            // 
            // uceStopBits
            // 
            this.uceStopBits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = 0;
            valueListItem1.DisplayText = "1";
            valueListItem2.DataValue = 1;
            valueListItem2.DisplayText = "1.5";
            valueListItem3.DataValue = 2;
            valueListItem3.DisplayText = "2";
            this.uceStopBits.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
            this.uceStopBits.Location = new System.Drawing.Point(83, 87);
            this.uceStopBits.Name = "uceStopBits";
            this.uceStopBits.Nullable = false;
            this.uceStopBits.Size = new System.Drawing.Size(69, 22);
            this.uceStopBits.SyncWithCurrencyManager = false;
            this.uceStopBits.TabIndex = 7;
            this.uceStopBits.Text = "1";
            this.uceStopBits.Validating += new System.ComponentModel.CancelEventHandler(this.uceStopBits_Validating);
            this.uceStopBits.Validated += new System.EventHandler(this.uceStopBits_Validated);
            this.uceStopBits.ValueChanged += new System.EventHandler(this.uceStopBits_ValueChanged);
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.Location = new System.Drawing.Point(14, 91);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(66, 16);
            this.ultraLabel5.TabIndex = 6;
            this.ultraLabel5.Text = "Stop Bits";
            // 
            // uneInQueueSize
            // 
            this.uneInQueueSize.Location = new System.Drawing.Point(169, 126);
            this.uneInQueueSize.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneInQueueSize.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneInQueueSize.MaskInput = "nnnnnnnnn";
            this.uneInQueueSize.MinValue = 0;
            this.uneInQueueSize.Name = "uneInQueueSize";
            this.uneInQueueSize.Size = new System.Drawing.Size(86, 22);
            this.uneInQueueSize.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneInQueueSize.TabIndex = 11;
            this.uneInQueueSize.Value = 4096;
            this.uneInQueueSize.Validating += new System.ComponentModel.CancelEventHandler(this.uneInQueueSize_Validating);
            this.uneInQueueSize.Validated += new System.EventHandler(this.uneInQueueSize_Validated);
            this.uneInQueueSize.ValueChanged += new System.EventHandler(this.uneInQueueSize_ValueChanged);
            // 
            // uceControlBitsDTRorDSR
            // 
            this.uceControlBitsDTRorDSR.Location = new System.Drawing.Point(11, 19);
            this.uceControlBitsDTRorDSR.Name = "uceControlBitsDTRorDSR";
            this.uceControlBitsDTRorDSR.Size = new System.Drawing.Size(83, 26);
            this.uceControlBitsDTRorDSR.TabIndex = 0;
            this.uceControlBitsDTRorDSR.Text = "DTR/DSR";
            this.uceControlBitsDTRorDSR.Validating += new System.ComponentModel.CancelEventHandler(this.uceControlBitsDTRorDSR_Validating);
            this.uceControlBitsDTRorDSR.CheckedChanged += new System.EventHandler(this.uceControlBitsDTRorDSR_CheckedChanged);
            this.uceControlBitsDTRorDSR.Validated += new System.EventHandler(this.uceControlBitsDTRorDSR_Validated);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.uceControlBitsXONorXOFF);
            this.ultraGroupBox1.Controls.Add(this.uceControlBitsTRSorCTS);
            this.ultraGroupBox1.Controls.Add(this.uceControlBitsDTRorDSR);
            this.ultraGroupBox1.Location = new System.Drawing.Point(169, 7);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(99, 101);
            this.ultraGroupBox1.TabIndex = 8;
            this.ultraGroupBox1.Text = "Flow Control";
            // 
            // uceControlBitsXONorXOFF
            // 
            this.uceControlBitsXONorXOFF.Location = new System.Drawing.Point(11, 71);
            this.uceControlBitsXONorXOFF.Name = "uceControlBitsXONorXOFF";
            this.uceControlBitsXONorXOFF.Size = new System.Drawing.Size(83, 26);
            this.uceControlBitsXONorXOFF.TabIndex = 2;
            this.uceControlBitsXONorXOFF.Text = "XON/XOFF";
            this.uceControlBitsXONorXOFF.Validating += new System.ComponentModel.CancelEventHandler(this.uceControlBitsXONorXOFF_Validating);
            this.uceControlBitsXONorXOFF.CheckedChanged += new System.EventHandler(this.uceControlBitsXONorXOFF_CheckedChanged);
            this.uceControlBitsXONorXOFF.Validated += new System.EventHandler(this.uceControlBitsXONorXOFF_Validated);
            // 
            // uceControlBitsTRSorCTS
            // 
            this.uceControlBitsTRSorCTS.Location = new System.Drawing.Point(11, 45);
            this.uceControlBitsTRSorCTS.Name = "uceControlBitsTRSorCTS";
            this.uceControlBitsTRSorCTS.Size = new System.Drawing.Size(83, 26);
            this.uceControlBitsTRSorCTS.TabIndex = 1;
            this.uceControlBitsTRSorCTS.Text = "RTS/CTS";
            this.uceControlBitsTRSorCTS.Validating += new System.ComponentModel.CancelEventHandler(this.uceControlBitsTRSorCTS_Validating);
            this.uceControlBitsTRSorCTS.CheckedChanged += new System.EventHandler(this.uceControlBitsTRSorCTS_CheckedChanged);
            this.uceControlBitsTRSorCTS.Validated += new System.EventHandler(this.uceControlBitsTRSorCTS_Validated);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(14, 41);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(66, 16);
            this.ultraLabel1.TabIndex = 2;
            this.ultraLabel1.Text = "Data Bits";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Location = new System.Drawing.Point(14, 66);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(66, 16);
            this.ultraLabel2.TabIndex = 4;
            this.ultraLabel2.Text = "Parity";
            // 
            // ulBaudRate
            // 
            this.ulBaudRate.Location = new System.Drawing.Point(14, 16);
            this.ulBaudRate.Name = "ulBaudRate";
            this.ulBaudRate.Size = new System.Drawing.Size(66, 16);
            this.ulBaudRate.TabIndex = 0;
            this.ulBaudRate.Text = "Baud Rate";
            // 
            // uceDataBits
            // 
            this.uceDataBits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem4.DataValue = 0;
            valueListItem4.DisplayText = "5";
            valueListItem5.DataValue = 1;
            valueListItem5.DisplayText = "6";
            valueListItem6.DataValue = 2;
            valueListItem6.DisplayText = "7";
            valueListItem7.DataValue = 3;
            valueListItem7.DisplayText = "8";
            this.uceDataBits.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7});
            this.uceDataBits.Location = new System.Drawing.Point(83, 37);
            this.uceDataBits.Name = "uceDataBits";
            this.uceDataBits.Nullable = false;
            this.uceDataBits.Size = new System.Drawing.Size(69, 22);
            this.uceDataBits.SyncWithCurrencyManager = false;
            this.uceDataBits.TabIndex = 3;
            this.uceDataBits.Text = "8";
            this.uceDataBits.Validating += new System.ComponentModel.CancelEventHandler(this.uceDataBits_Validating);
            this.uceDataBits.Validated += new System.EventHandler(this.uceDataBits_Validated);
            this.uceDataBits.ValueChanged += new System.EventHandler(this.uceDataBits_ValueChanged);
            // 
            // uceParity
            // 
            this.uceParity.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem8.DataValue = 0;
            valueListItem8.DisplayText = "None";
            valueListItem9.DataValue = 1;
            valueListItem9.DisplayText = "Even";
            valueListItem10.DataValue = 2;
            valueListItem10.DisplayText = "Mark";
            valueListItem11.DataValue = 3;
            valueListItem11.DisplayText = "Odd";
            valueListItem12.DataValue = 4;
            valueListItem12.DisplayText = "Space";
            this.uceParity.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12});
            this.uceParity.Location = new System.Drawing.Point(83, 62);
            this.uceParity.Name = "uceParity";
            this.uceParity.Nullable = false;
            this.uceParity.Size = new System.Drawing.Size(69, 22);
            this.uceParity.SyncWithCurrencyManager = false;
            this.uceParity.TabIndex = 5;
            this.uceParity.Text = "None";
            this.uceParity.Validating += new System.ComponentModel.CancelEventHandler(this.uceParity_Validating);
            this.uceParity.Validated += new System.EventHandler(this.uceParity_Validated);
            this.uceParity.ValueChanged += new System.EventHandler(this.uceParity_ValueChanged);
            // 
            // uceBaudRate
            // 
            this.uceBaudRate.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem13.DataValue = 0;
            valueListItem13.DisplayText = "Auto";
            valueListItem14.DataValue = 1;
            valueListItem14.DisplayText = "110";
            valueListItem15.DataValue = 2;
            valueListItem15.DisplayText = "300";
            valueListItem16.DataValue = 3;
            valueListItem16.DisplayText = "600";
            valueListItem17.DataValue = 4;
            valueListItem17.DisplayText = "1200";
            valueListItem18.DataValue = 5;
            valueListItem18.DisplayText = "2400";
            valueListItem19.DataValue = 6;
            valueListItem19.DisplayText = "4800";
            valueListItem20.DataValue = 7;
            valueListItem20.DisplayText = "9600";
            valueListItem21.DataValue = 8;
            valueListItem21.DisplayText = "14400";
            valueListItem22.DataValue = 9;
            valueListItem22.DisplayText = "19200";
            valueListItem23.DataValue = 10;
            valueListItem23.DisplayText = "38400";
            valueListItem24.DataValue = 11;
            valueListItem24.DisplayText = "57600";
            valueListItem25.DataValue = 12;
            valueListItem25.DisplayText = "115200";
            valueListItem26.DataValue = 13;
            valueListItem26.DisplayText = "230400";
            valueListItem27.DataValue = 14;
            valueListItem27.DisplayText = "460800";
            valueListItem28.DataValue = 15;
            valueListItem28.DisplayText = "921600";
            this.uceBaudRate.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem13,
            valueListItem14,
            valueListItem15,
            valueListItem16,
            valueListItem17,
            valueListItem18,
            valueListItem19,
            valueListItem20,
            valueListItem21,
            valueListItem22,
            valueListItem23,
            valueListItem24,
            valueListItem25,
            valueListItem26,
            valueListItem27,
            valueListItem28});
            this.uceBaudRate.Location = new System.Drawing.Point(83, 12);
            this.uceBaudRate.Name = "uceBaudRate";
            this.uceBaudRate.Nullable = false;
            this.uceBaudRate.Size = new System.Drawing.Size(69, 22);
            this.uceBaudRate.SyncWithCurrencyManager = false;
            this.uceBaudRate.TabIndex = 1;
            this.uceBaudRate.Text = "115200";
            this.uceBaudRate.Validating += new System.ComponentModel.CancelEventHandler(this.uceBaudRate_Validating);
            this.uceBaudRate.Validated += new System.EventHandler(this.uceBaudRate_Validated);
            this.uceBaudRate.ValueChanged += new System.EventHandler(this.uceBaudRate_ValueChanged);
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.Location = new System.Drawing.Point(14, 130);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(114, 16);
            this.ultraLabel4.TabIndex = 10;
            this.ultraLabel4.Text = "Inbound Queue Size";
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.Location = new System.Drawing.Point(14, 156);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(114, 16);
            this.ultraLabel6.TabIndex = 12;
            this.ultraLabel6.Text = "Outbound Queue Size";
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.Location = new System.Drawing.Point(14, 182);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(125, 16);
            this.ultraLabel7.TabIndex = 14;
            this.ultraLabel7.Text = "Read Interval Timeout";
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.Location = new System.Drawing.Point(14, 208);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(152, 16);
            this.ultraLabel8.TabIndex = 16;
            this.ultraLabel8.Text = "Read Total Timeout Multiplier";
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.Location = new System.Drawing.Point(14, 235);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(152, 16);
            this.ultraLabel9.TabIndex = 18;
            this.ultraLabel9.Text = "Read Total Timeout Constant";
            // 
            // ultraLabel10
            // 
            this.ultraLabel10.Location = new System.Drawing.Point(14, 261);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(164, 16);
            this.ultraLabel10.TabIndex = 20;
            this.ultraLabel10.Text = "Write Total Timeout Multiplier";
            // 
            // ultraLabel11
            // 
            this.ultraLabel11.Location = new System.Drawing.Point(14, 287);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(155, 16);
            this.ultraLabel11.TabIndex = 22;
            this.ultraLabel11.Text = "Write Total Timeout Constant";
            // 
            // lTopLine
            // 
            this.lTopLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lTopLine.Location = new System.Drawing.Point(13, 116);
            this.lTopLine.Name = "lTopLine";
            this.lTopLine.Size = new System.Drawing.Size(252, 2);
            this.lTopLine.TabIndex = 9;
            // 
            // uneOutQueueSize
            // 
            this.uneOutQueueSize.Location = new System.Drawing.Point(169, 152);
            this.uneOutQueueSize.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneOutQueueSize.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneOutQueueSize.MaskInput = "nnnnnnnnn";
            this.uneOutQueueSize.MinValue = 0;
            this.uneOutQueueSize.Name = "uneOutQueueSize";
            this.uneOutQueueSize.Size = new System.Drawing.Size(86, 22);
            this.uneOutQueueSize.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneOutQueueSize.TabIndex = 13;
            this.uneOutQueueSize.Value = 4096;
            this.uneOutQueueSize.Validating += new System.ComponentModel.CancelEventHandler(this.uneOutQueueSize_Validating);
            this.uneOutQueueSize.Validated += new System.EventHandler(this.uneOutQueueSize_Validated);
            this.uneOutQueueSize.ValueChanged += new System.EventHandler(this.uneOutQueueSize_ValueChanged);
            // 
            // uneReadIntervalTimeout
            // 
            this.uneReadIntervalTimeout.Location = new System.Drawing.Point(169, 178);
            this.uneReadIntervalTimeout.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneReadIntervalTimeout.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneReadIntervalTimeout.MaskInput = "nnnnnnnnn";
            this.uneReadIntervalTimeout.MinValue = 0;
            this.uneReadIntervalTimeout.Name = "uneReadIntervalTimeout";
            this.uneReadIntervalTimeout.Size = new System.Drawing.Size(86, 22);
            this.uneReadIntervalTimeout.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneReadIntervalTimeout.TabIndex = 15;
            this.uneReadIntervalTimeout.Value = 4;
            this.uneReadIntervalTimeout.Validating += new System.ComponentModel.CancelEventHandler(this.uneReadIntervalTimeout_Validating);
            this.uneReadIntervalTimeout.Validated += new System.EventHandler(this.uneReadIntervalTimeout_Validated);
            this.uneReadIntervalTimeout.ValueChanged += new System.EventHandler(this.uneReadIntervalTimeout_ValueChanged);
            // 
            // uneReadTimeoutMultiplier
            // 
            this.uneReadTimeoutMultiplier.Location = new System.Drawing.Point(169, 204);
            this.uneReadTimeoutMultiplier.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneReadTimeoutMultiplier.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneReadTimeoutMultiplier.MaskInput = "nnnnnnnnn";
            this.uneReadTimeoutMultiplier.MinValue = 0;
            this.uneReadTimeoutMultiplier.Name = "uneReadTimeoutMultiplier";
            this.uneReadTimeoutMultiplier.Size = new System.Drawing.Size(86, 22);
            this.uneReadTimeoutMultiplier.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneReadTimeoutMultiplier.TabIndex = 17;
            this.uneReadTimeoutMultiplier.Validating += new System.ComponentModel.CancelEventHandler(this.uneReadTimeoutMultiplier_Validating);
            this.uneReadTimeoutMultiplier.Validated += new System.EventHandler(this.uneReadTimeoutMultiplier_Validated);
            this.uneReadTimeoutMultiplier.ValueChanged += new System.EventHandler(this.uneReadTimeoutMultiplier_ValueChanged);
            // 
            // uneReadTimeoutConstant
            // 
            this.uneReadTimeoutConstant.Location = new System.Drawing.Point(169, 231);
            this.uneReadTimeoutConstant.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneReadTimeoutConstant.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneReadTimeoutConstant.MaskInput = "nnnnnnnnn";
            this.uneReadTimeoutConstant.MinValue = 0;
            this.uneReadTimeoutConstant.Name = "uneReadTimeoutConstant";
            this.uneReadTimeoutConstant.Size = new System.Drawing.Size(86, 22);
            this.uneReadTimeoutConstant.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneReadTimeoutConstant.TabIndex = 19;
            this.uneReadTimeoutConstant.Validating += new System.ComponentModel.CancelEventHandler(this.uneReadTimeoutConstant_Validating);
            this.uneReadTimeoutConstant.Validated += new System.EventHandler(this.uneReadTimeoutConstant_Validated);
            this.uneReadTimeoutConstant.ValueChanged += new System.EventHandler(this.uneReadTimeoutConstant_ValueChanged);
            // 
            // uneWriteTimeoutMultiplier
            // 
            this.uneWriteTimeoutMultiplier.Location = new System.Drawing.Point(169, 257);
            this.uneWriteTimeoutMultiplier.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneWriteTimeoutMultiplier.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneWriteTimeoutMultiplier.MaskInput = "nnnnnnnnn";
            this.uneWriteTimeoutMultiplier.MinValue = 0;
            this.uneWriteTimeoutMultiplier.Name = "uneWriteTimeoutMultiplier";
            this.uneWriteTimeoutMultiplier.Size = new System.Drawing.Size(86, 22);
            this.uneWriteTimeoutMultiplier.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneWriteTimeoutMultiplier.TabIndex = 21;
            this.uneWriteTimeoutMultiplier.Validating += new System.ComponentModel.CancelEventHandler(this.uneWriteTimeoutMultiplier_Validating);
            this.uneWriteTimeoutMultiplier.Validated += new System.EventHandler(this.uneWriteTimeoutMultiplier_Validated);
            this.uneWriteTimeoutMultiplier.ValueChanged += new System.EventHandler(this.uneWriteTimeoutMultiplier_ValueChanged);
            // 
            // uneWriteTimeoutConstant
            // 
            this.uneWriteTimeoutConstant.Location = new System.Drawing.Point(169, 283);
            this.uneWriteTimeoutConstant.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneWriteTimeoutConstant.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            this.uneWriteTimeoutConstant.MaskInput = "nnnnnnnnn";
            this.uneWriteTimeoutConstant.MinValue = 0;
            this.uneWriteTimeoutConstant.Name = "uneWriteTimeoutConstant";
            this.uneWriteTimeoutConstant.Size = new System.Drawing.Size(86, 22);
            this.uneWriteTimeoutConstant.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.uneWriteTimeoutConstant.TabIndex = 23;
            this.uneWriteTimeoutConstant.Value = 5000;
            this.uneWriteTimeoutConstant.Validating += new System.ComponentModel.CancelEventHandler(this.uneWriteTimeoutConstant_Validating);
            this.uneWriteTimeoutConstant.Validated += new System.EventHandler(this.uneWriteTimeoutConstant_Validated);
            this.uneWriteTimeoutConstant.ValueChanged += new System.EventHandler(this.uneWriteTimeoutConstant_ValueChanged);
            // 
            // PortSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 357);
            this.Controls.Add(this.uneWriteTimeoutConstant);
            this.Controls.Add(this.uneWriteTimeoutMultiplier);
            this.Controls.Add(this.uneReadTimeoutConstant);
            this.Controls.Add(this.uneReadTimeoutMultiplier);
            this.Controls.Add(this.uneReadIntervalTimeout);
            this.Controls.Add(this.uneOutQueueSize);
            this.Controls.Add(this.lTopLine);
            this.Controls.Add(this.ultraLabel11);
            this.Controls.Add(this.ultraLabel10);
            this.Controls.Add(this.ultraLabel9);
            this.Controls.Add(this.ultraLabel8);
            this.Controls.Add(this.ultraLabel7);
            this.Controls.Add(this.ultraLabel6);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.uceBaudRate);
            this.Controls.Add(this.uceParity);
            this.Controls.Add(this.uceDataBits);
            this.Controls.Add(this.ulBaudRate);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.uceStopBits);
            this.Controls.Add(this.ultraLabel5);
            this.Controls.Add(this.uneInQueueSize);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PortSettingsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Port Settings";
            this.Controls.SetChildIndex(this.upbLogo, 0);
            this.Controls.SetChildIndex(this.uneInQueueSize, 0);
            this.Controls.SetChildIndex(this.ultraLabel5, 0);
            this.Controls.SetChildIndex(this.uceStopBits, 0);
            this.Controls.SetChildIndex(this.ultraGroupBox1, 0);
            this.Controls.SetChildIndex(this.ultraLabel1, 0);
            this.Controls.SetChildIndex(this.ultraLabel2, 0);
            this.Controls.SetChildIndex(this.ulBaudRate, 0);
            this.Controls.SetChildIndex(this.uceDataBits, 0);
            this.Controls.SetChildIndex(this.uceParity, 0);
            this.Controls.SetChildIndex(this.uceBaudRate, 0);
            this.Controls.SetChildIndex(this.ultraLabel4, 0);
            this.Controls.SetChildIndex(this.ultraLabel6, 0);
            this.Controls.SetChildIndex(this.ultraLabel7, 0);
            this.Controls.SetChildIndex(this.ubHelp, 0);
            this.Controls.SetChildIndex(this.ultraLabel8, 0);
            this.Controls.SetChildIndex(this.ultraLabel9, 0);
            this.Controls.SetChildIndex(this.ultraLabel10, 0);
            this.Controls.SetChildIndex(this.ultraLabel11, 0);
            this.Controls.SetChildIndex(this.lTopLine, 0);
            this.Controls.SetChildIndex(this.uneOutQueueSize, 0);
            this.Controls.SetChildIndex(this.uneReadIntervalTimeout, 0);
            this.Controls.SetChildIndex(this.uneReadTimeoutMultiplier, 0);
            this.Controls.SetChildIndex(this.ubOk, 0);
            this.Controls.SetChildIndex(this.uneReadTimeoutConstant, 0);
            this.Controls.SetChildIndex(this.ubCancel, 0);
            this.Controls.SetChildIndex(this.uneWriteTimeoutMultiplier, 0);
            this.Controls.SetChildIndex(this.uneWriteTimeoutConstant, 0);
            this.Controls.SetChildIndex(this.lBottom, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceStopBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneInQueueSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uceDataBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceParity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uceBaudRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneOutQueueSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneReadIntervalTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneReadTimeoutMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneReadTimeoutConstant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneWriteTimeoutMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uneWriteTimeoutConstant)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Infragistics.Win.UltraWinEditors.UltraComboEditor uceStopBits;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneInQueueSize;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceControlBitsDTRorDSR;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceControlBitsXONorXOFF;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceControlBitsTRSorCTS;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ulBaudRate;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor uceDataBits;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor uceParity;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor uceBaudRate;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private System.Windows.Forms.Label lTopLine;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneOutQueueSize;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneReadIntervalTimeout;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneReadTimeoutMultiplier;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneReadTimeoutConstant;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneWriteTimeoutMultiplier;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor uneWriteTimeoutConstant;
    }
}
