/*
 * Small control showing a centered wait message over a raised-border background label.
 */
using System.Windows.Forms;

namespace BELNEZO.DeviceManager.Forms.Tools.Update
{
	public partial class WaitPanel : UserControl
	{
		public WaitPanel()
		{
			InitializeComponent();
		}
	}
}
