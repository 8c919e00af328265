using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;

namespace BELNEZO.Forms.Dialogs
{
	partial class LogFilterPreferencesDialog
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.Override utLogsOverride = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override utMessagesOverride = new Infragistics.Win.UltraWinTree.Override();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogFilterPreferencesDialog));
            Infragistics.Win.UltraWinTabControl.UltraTab utbLogsTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab utbMessagesTab = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.utpcLogFilter = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utLogs = new Infragistics.Win.UltraWinTree.UltraTree();
            this.utpcMessages = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utMessages = new Infragistics.Win.UltraWinTree.UltraTree();
            this.okUltraButton = new Infragistics.Win.Misc.UltraButton();
            this.cancelUltraButton = new Infragistics.Win.Misc.UltraButton();
            this.upbDialogLogo = new System.Windows.Forms.PictureBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.helpUltraButton = new Infragistics.Win.Misc.UltraButton();
            this.utbFilters = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.utscpFilter = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.lBottomLine = new System.Windows.Forms.Label();
            this.utpcLogFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utLogs)).BeginInit();
            this.utpcMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upbDialogLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbFilters)).BeginInit();
            this.utbFilters.SuspendLayout();
            this.SuspendLayout();
            // 
            // utpcLogFilter
            // 
            this.utpcLogFilter.Controls.Add(this.utLogs);
            this.utpcLogFilter.Location = new System.Drawing.Point(1, 23);
            this.utpcLogFilter.Name = "utpcLogFilter";
            this.utpcLogFilter.Size = new System.Drawing.Size(362, 280);
            // 
            // utLogs
            // 
            this.utLogs.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utLogs.Location = new System.Drawing.Point(0, 0);
            this.utLogs.Name = "utLogs";
            utLogsOverride.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
            utLogsOverride.AllowCut = Infragistics.Win.DefaultableBoolean.False;
            utLogsOverride.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            utLogsOverride.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
            utLogsOverride.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            utLogsOverride.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.utLogs.Override = utLogsOverride;
            this.utLogs.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToFill;
            this.utLogs.Size = new System.Drawing.Size(362, 280);
            this.utLogs.TabIndex = 0;
            this.utLogs.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utLogs_AfterCheck);
            // 
            // utpcMessages
            // 
            this.utpcMessages.Controls.Add(this.utMessages);
            this.utpcMessages.Location = new System.Drawing.Point(-10000, -10000);
            this.utpcMessages.Name = "utpcMessages";
            this.utpcMessages.Size = new System.Drawing.Size(362, 280);
            // 
            // utMessages
            // 
            this.utMessages.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.utMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utMessages.Location = new System.Drawing.Point(0, 0);
            this.utMessages.Name = "utMessages";
            utMessagesOverride.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
            utMessagesOverride.AllowCut = Infragistics.Win.DefaultableBoolean.False;
            utMessagesOverride.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            utMessagesOverride.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
            utMessagesOverride.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            utMessagesOverride.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
            this.utMessages.Override = utMessagesOverride;
            this.utMessages.ScrollBounds = Infragistics.Win.UltraWinTree.ScrollBounds.ScrollToFill;
            this.utMessages.Size = new System.Drawing.Size(362, 280);
            this.utMessages.TabIndex = 1;
            this.utMessages.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.utMessages_AfterCheck);
            // 
            // okUltraButton
            // 
            this.okUltraButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okUltraButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okUltraButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.helpProvider.SetHelpString(this.okUltraButton, "Sets new log properties");
            this.okUltraButton.Location = new System.Drawing.Point(192, 334);
            this.okUltraButton.Name = "okUltraButton";
            this.helpProvider.SetShowHelp(this.okUltraButton, true);
            this.okUltraButton.Size = new System.Drawing.Size(72, 24);
            this.okUltraButton.TabIndex = 23;
            this.okUltraButton.Text = "OK";
            this.okUltraButton.Click += new System.EventHandler(this.okUltraButton_Click);
            // 
            // cancelUltraButton
            // 
            this.cancelUltraButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelUltraButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelUltraButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.helpProvider.SetHelpString(this.cancelUltraButton, "Cancels setting log properties");
            this.cancelUltraButton.Location = new System.Drawing.Point(276, 334);
            this.cancelUltraButton.Name = "cancelUltraButton";
            this.helpProvider.SetShowHelp(this.cancelUltraButton, true);
            this.cancelUltraButton.Size = new System.Drawing.Size(72, 24);
            this.cancelUltraButton.TabIndex = 24;
            this.cancelUltraButton.Text = "Cancel";
            this.cancelUltraButton.Click += new System.EventHandler(this.cancelUltraButton_Click);
            // 
            // upbDialogLogo
            // 
            this.upbDialogLogo.BackColor = System.Drawing.SystemColors.Control;
            this.upbDialogLogo.Image = ((System.Drawing.Image)(resources.GetObject("upbDialogLogo.Image")));
            this.upbDialogLogo.Location = new System.Drawing.Point(12, 12);
            this.upbDialogLogo.Name = "upbDialogLogo";
            this.upbDialogLogo.Size = new System.Drawing.Size(48, 48);
            this.upbDialogLogo.TabIndex = 12;
            this.upbDialogLogo.TabStop = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // helpUltraButton
            // 
            this.helpUltraButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpUltraButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.helpProvider.SetHelpString(this.helpUltraButton, "Help");
            this.helpUltraButton.Location = new System.Drawing.Point(360, 334);
            this.helpUltraButton.Name = "helpUltraButton";
            this.helpProvider.SetShowHelp(this.helpUltraButton, true);
            this.helpUltraButton.Size = new System.Drawing.Size(72, 24);
            this.helpUltraButton.TabIndex = 36;
            this.helpUltraButton.Text = "Help";
            this.helpUltraButton.Click += new System.EventHandler(this.helpUltraButton_Click);
            // 
            // utbFilters
            // 
            this.utbFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.utbFilters.Controls.Add(this.utscpFilter);
            this.utbFilters.Controls.Add(this.utpcLogFilter);
            this.utbFilters.Controls.Add(this.utpcMessages);
            this.utbFilters.Location = new System.Drawing.Point(66, 12);
            this.utbFilters.Name = "utbFilters";
            this.utbFilters.SharedControlsPage = this.utscpFilter;
            this.utbFilters.Size = new System.Drawing.Size(366, 306);
            this.utbFilters.TabIndex = 37;
            utbLogsTab.Key = "LOGS";
            utbLogsTab.TabPage = this.utpcLogFilter;
            utbLogsTab.Text = "Log Packets";
            utbMessagesTab.Key = "MESSAGES";
            utbMessagesTab.TabPage = this.utpcMessages;
            utbMessagesTab.Text = "Message Packets";
            this.utbFilters.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            utbLogsTab,
            utbMessagesTab});
            // 
            // utscpFilter
            // 
            this.utscpFilter.Location = new System.Drawing.Point(-10000, -10000);
            this.utscpFilter.Name = "utscpFilter";
            this.utscpFilter.Size = new System.Drawing.Size(362, 280);
            // 
            // lBottomLine
            // 
            this.lBottomLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lBottomLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lBottomLine.Location = new System.Drawing.Point(12, 324);
            this.lBottomLine.Name = "lBottomLine";
            this.lBottomLine.Size = new System.Drawing.Size(420, 2);
            this.lBottomLine.TabIndex = 38;
            // 
            // LogFilterPreferencesDialog
            // 
            this.AcceptButton = this.okUltraButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelUltraButton;
            this.ClientSize = new System.Drawing.Size(444, 370);
            this.Controls.Add(this.lBottomLine);
            this.Controls.Add(this.utbFilters);
            this.Controls.Add(this.helpUltraButton);
            this.Controls.Add(this.upbDialogLogo);
            this.Controls.Add(this.okUltraButton);
            this.Controls.Add(this.cancelUltraButton);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogFilterPreferencesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log Filter Preferences";
            this.utpcLogFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utLogs)).EndInit();
            this.utpcMessages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upbDialogLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utbFilters)).EndInit();
            this.utbFilters.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        private Label lBottomLine;

        private PictureBox upbDialogLogo;

        private ErrorProvider errorProvider;

        private HelpProvider helpProvider;

        private Infragistics.Win.Misc.UltraButton okUltraButton;
        private Infragistics.Win.Misc.UltraButton cancelUltraButton;
        private Infragistics.Win.Misc.UltraButton helpUltraButton;
        private UltraTabControl utbFilters;
        private UltraTabSharedControlsPage utscpFilter;
        private UltraTabPageControl utpcLogFilter;
        private UltraTree utLogs;
        private UltraTabPageControl utpcMessages;
        private UltraTree utMessages;

        private BELNEZO.Log.QXDMDatabase qxdmDatabase;
	}
}
