namespace BELNEZO.DeviceManager.Dialog
{
	partial class UnhandlerExceptionDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.upbLogo = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.ulMessage = new Infragistics.Win.Misc.UltraLabel();
			this.tbReport = new System.Windows.Forms.TextBox();
			this.uceRestart = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ubSend = new Infragistics.Win.Misc.UltraButton();
			this.ubClose = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// upbLogo
			// 
			this.upbLogo.BackColor = System.Drawing.Color.Transparent;
			this.upbLogo.BorderShadowColor = System.Drawing.Color.Empty;
			this.upbLogo.Location = new System.Drawing.Point(12, 12);
			this.upbLogo.Name = "upbLogo";
			this.upbLogo.Size = new System.Drawing.Size(48, 48);
			this.upbLogo.TabIndex = 5;
			// 
			// ulMessage
			// 
			this.ulMessage.Location = new System.Drawing.Point(72, 12);
			this.ulMessage.Name = "ulMessage";
			this.ulMessage.Size = new System.Drawing.Size(360, 48);
			this.ulMessage.TabIndex = 4;
			// 
			// tbReport
			// 
			this.tbReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbReport.Location = new System.Drawing.Point(12, 72);
			this.tbReport.Multiline = true;
			this.tbReport.Name = "tbReport";
			this.tbReport.ReadOnly = true;
			this.tbReport.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbReport.Size = new System.Drawing.Size(420, 260);
			this.tbReport.TabIndex = 3;
			this.tbReport.WordWrap = false;
			// 
			// uceRestart
			// 
			this.uceRestart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.uceRestart.Checked = true;
			this.uceRestart.Location = new System.Drawing.Point(12, 344);
			this.uceRestart.Name = "uceRestart";
			this.uceRestart.Size = new System.Drawing.Size(240, 20);
			this.uceRestart.TabIndex = 2;
			this.uceRestart.Text = "Restart the application";
			// 
			// ubSend
			// 
			this.ubSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ubSend.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ubSend.Location = new System.Drawing.Point(264, 383);
			this.ubSend.Name = "ubSend";
			this.ubSend.Size = new System.Drawing.Size(84, 23);
			this.ubSend.TabIndex = 0;
			this.ubSend.Text = "&Send Report";
			// 
			// ubClose
			// 
			this.ubClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ubClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ubClose.Location = new System.Drawing.Point(360, 383);
			this.ubClose.Name = "ubClose";
			this.ubClose.Size = new System.Drawing.Size(72, 23);
			this.ubClose.TabIndex = 1;
			this.ubClose.Text = "&Don't Send";
			// 
			// UnhandlerExceptionDialog
			// 
			this.AcceptButton = this.ubSend;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.ubClose;
			this.ClientSize = new System.Drawing.Size(444, 418);
			this.Controls.Add(this.upbLogo);
			this.Controls.Add(this.ulMessage);
			this.Controls.Add(this.tbReport);
			this.Controls.Add(this.uceRestart);
			this.Controls.Add(this.ubSend);
			this.Controls.Add(this.ubClose);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UnhandlerExceptionDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Unhandled Exception";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private Infragistics.Win.UltraWinEditors.UltraPictureBox upbLogo;
		private Infragistics.Win.Misc.UltraLabel ulMessage;
		private System.Windows.Forms.TextBox tbReport;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor uceRestart;
		private Infragistics.Win.Misc.UltraButton ubSend;
		private Infragistics.Win.Misc.UltraButton ubClose;
	}
}
