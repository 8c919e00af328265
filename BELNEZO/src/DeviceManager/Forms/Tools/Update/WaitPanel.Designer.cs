namespace BELNEZO.DeviceManager.Forms.Tools.Update
{
	partial class WaitPanel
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Misc.UltraLabel ultraLabel1;
			this.messageLabel = new Infragistics.Win.Misc.UltraLabel();
			ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			ultraLabel1.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.None;
			ultraLabel1.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Raised;
			ultraLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
			ultraLabel1.Location = new System.Drawing.Point(0, 0);
			ultraLabel1.Name = "ultraLabel1";
			ultraLabel1.Size = new System.Drawing.Size(306, 54);
			ultraLabel1.TabIndex = 2;
			// 
			// messageLabel
			// 
			this.messageLabel.Appearance.TextHAlignAsString = "Center";
			this.messageLabel.Appearance.TextVAlignAsString = "Middle";
			this.messageLabel.Location = new System.Drawing.Point(12, 3);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(282, 48);
			this.messageLabel.TabIndex = 3;
			this.messageLabel.Text = "Querying. Please wait...";
			// 
			// WaitPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(ultraLabel1);
			this.MinimumSize = new System.Drawing.Size(100, 54);
			this.Name = "WaitPanel";
			this.Size = new System.Drawing.Size(306, 54);
			this.ResumeLayout(false);
		}

		#endregion

		private Infragistics.Win.Misc.UltraLabel messageLabel;
	}
}
