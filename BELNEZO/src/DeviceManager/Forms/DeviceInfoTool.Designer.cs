namespace BELNEZO.DeviceManager.Forms
{
	partial class DeviceInfoTool
	{
		private global::System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this.lvInfo = new global::System.Windows.Forms.ListView();
			this.columnName = new global::System.Windows.Forms.ColumnHeader();
			this.columnValue = new global::System.Windows.Forms.ColumnHeader();
			((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// usbMain
			// 
			this.usbMain.Location = new global::System.Drawing.Point(0, 343);
			this.usbMain.Size = new global::System.Drawing.Size(432, 23);
			// 
			// lvInfo
			// 
			this.lvInfo.Columns.AddRange(new global::System.Windows.Forms.ColumnHeader[] {
			this.columnName,
			this.columnValue});
			this.lvInfo.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.lvInfo.FullRowSelect = true;
			this.lvInfo.HeaderStyle = global::System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvInfo.HideSelection = false;
			this.lvInfo.Location = new global::System.Drawing.Point(0, 0);
			this.lvInfo.MultiSelect = false;
			this.lvInfo.Name = "lvInfo";
			this.lvInfo.Size = new global::System.Drawing.Size(432, 343);
			this.lvInfo.TabIndex = 0;
			this.lvInfo.UseCompatibleStateImageBehavior = false;
			this.lvInfo.View = global::System.Windows.Forms.View.Details;
			// 
			// columnName
			// 
			this.columnName.Text = "Parameter";
			this.columnName.Width = 180;
			// 
			// columnValue
			// 
			this.columnValue.Text = "Value";
			this.columnValue.Width = 230;
			// 
			// DeviceInfoTool
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(432, 366);
			this.Controls.Add(this.lvInfo);
			this.MaximizeBox = true;
			this.Name = "DeviceInfoTool";
			this.Text = "Device Info";
			this.Controls.SetChildIndex(this.usbMain, 0);
			this.Controls.SetChildIndex(this.lvInfo, 0);
			((global::System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}

		private global::System.Windows.Forms.ListView lvInfo;
		private global::System.Windows.Forms.ColumnHeader columnName;
		private global::System.Windows.Forms.ColumnHeader columnValue;
	}
}
