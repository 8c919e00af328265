using System.Windows.Forms;

namespace BELNEZO.DeviceManager.Services
{
	#region HelpService

	/// <summary>
	/// Help Service implementation.
	/// </summary>
	public class HelpService : AbstractService
	{
		private string helpFileName;

		#region Construction
		public HelpService()
		{
			helpFileName = string.Empty;
		}
		#endregion

		#region Access methods
		/// <summary>
		/// Gets path to help file.
		/// </summary>
		/// <value>The name of the help file.</value>
		public string HelpFileName
		{
			get { return helpFileName; }
		}
		#endregion

		#region Overriden methods

		protected override void LoadServiceSettingsInternal()
		{
			base.LoadServiceSettingsInternal();
			helpFileName = SS.AppSettings.HelpFileName;
		}

		#endregion

		#region HelpProvider helpers
		/// <summary>
		/// Initializes help provider for specified control and sub controls.
		/// </summary>
		/// <param name="helpProvider">The help provider instance.</param>
		/// <param name="control">The control.</param>
		/// <param name="helpKeyWord">The help key word.</param>
		/// <param name="helpNavigator">The help navigator.</param>
		public void InitHelpProvider(HelpProvider helpProvider, Control control, string helpKeyWord, HelpNavigator helpNavigator)
		{
			// A null provider or control makes the whole call do nothing.
			if (helpProvider != null && control != null)
			{ 
				// Forms always get the keyword. Child controls get it only if they already have a
				// help string. Otherwise help is switched off for them.
				if (control is Form)
				{
					helpProvider.SetHelpNavigator(control, helpNavigator);
					helpProvider.SetHelpKeyword(control, helpKeyWord);
					helpProvider.SetShowHelp(control, true);
				}
				else if (!string.IsNullOrEmpty(helpProvider.GetHelpString(control)))
				{
					helpProvider.SetHelpNavigator(control, helpNavigator);
					helpProvider.SetHelpKeyword(control, helpKeyWord);
					helpProvider.SetShowHelp(control, true);
				}
				else
				{
					helpProvider.SetHelpNavigator(control, HelpNavigator.AssociateIndex);
					helpProvider.SetHelpKeyword(control, string.Empty);
					helpProvider.SetShowHelp(control, false);
				}

				// This recurses through the whole control tree, using the same keyword and
				// navigator for each control.
				foreach (Control page in control.Controls)
				{
					InitHelpProvider(helpProvider, page, helpKeyWord, helpNavigator);
				}

				// This is set on every recursive call. The last value wins, and it is always the
				// same file.
				helpProvider.HelpNamespace = HelpFileName;
			}
		}

		#endregion
	}
	#endregion
}
