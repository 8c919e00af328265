using System;
using System.Windows.Forms;

using BELNEZO.DeviceManager.Properties;

namespace BELNEZO.DeviceManager.Dialog
{
	/// <summary>
	/// Tells the user that the program failed and shows the crash report. OK asks to send the
	/// report; RestartApp tells whether the program should be started again.
	/// </summary>
	public partial class UnhandlerExceptionDialog : Form
	{
		public UnhandlerExceptionDialog(CrashReport crashReport)
		{
			InitializeComponent();

			upbLogo.Image = Resources.UnhandlerExceptionDialog_Logo_48x48;
			ulMessage.Text = string.Format(
				"{0} has encountered a problem and needs to close: {1}",
				Application.ProductName, crashReport.Exception.Message);
			tbReport.Text = crashReport.ToString();
		}

		/// <summary>
		/// True when the user asked for the program to be started again.
		/// </summary>
		public bool RestartApp
		{
			get { return uceRestart.Checked; }
		}
	}
}
