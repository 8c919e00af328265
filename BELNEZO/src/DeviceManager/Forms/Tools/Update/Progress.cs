using System.Windows.Forms;

namespace BELNEZO.DeviceManager.Forms.Tools.Update
{
	/// <summary>
	/// Progress overlay of the update page in SettingsTool: a progress bar, the step being done and
	/// a Cancel button. SettingsTool drives the bar and the button itself.
	/// </summary>
	public partial class Progress : UserControl
	{
		public Progress()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True while the update list is being checked, false while the updates are downloaded and
		/// installed.
		/// </summary>
		public void SetMode(bool checking)
		{
			messageLabel.Text = checking ? "Checking for updates. Please wait..." : "Downloading updates. Please wait...";
			ultraProgressBar.Value = 0;
		}
	}
}
