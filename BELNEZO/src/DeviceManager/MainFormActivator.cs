using System;
using System.Windows.Forms;
using System.Runtime.Remoting.Lifetime;
using BELNEZO.DeviceManager.Forms;
using CommonInterfaces;

namespace BELNEZO.DeviceManager
{
	/// <summary>
	/// Remoting object that lets a second start of the tool bring this instance's main window to
	/// the front and read its port and debug settings.
	/// </summary>
	public class MainFormActivator : MarshalByRefObject, IMainFormActivator
	{
		private readonly ApplicationContext context;

		public MainFormActivator(ApplicationContext context)
		{
			this.context = context;
		}

		// Override the Initialize method.
		public override Object InitializeLifetimeService()
		{
			ILease lease = (ILease)base.InitializeLifetimeService();
			// In .NET Remoting a zero initial lease time means the lease never expires, so the
			// object stays reachable for as long as the process runs.
			lease.InitialLeaseTime = TimeSpan.Zero;
			return lease;
		}

		public void OnOtherInstance()
		{
			Control mainForm = (Control)context.MainForm;
			// Remoting calls arrive on a worker thread, so the window is touched only on the
			// thread that owns it.
			if (mainForm.InvokeRequired)
			{
				mainForm.Invoke(new MethodInvoker(Activate));
			}
			else
			{
				Activate();
			}
		}

		public int Port
		{
			get
			{
				SettingsTool st = ApplicationManager.Tools.GetTool<SettingsTool>();
				// Falls back to 0 when the settings tool is not loaded yet.
				return (st == null) ? 0 : st.KdpPort;
			}
		}

		public int KdpVerboseLevel
		{
			get
			{
				SettingsTool st = ApplicationManager.Tools.GetTool<SettingsTool>();
				return (st == null) ? 3 : st.KdpVerboseLevel;
			}
		}

		public bool MVMMode
		{
			get
			{
				SettingsTool st = ApplicationManager.Tools.GetTool<SettingsTool>();
				return (st == null) ? true : st.MVMMode;
			}
		}

		private void Activate()
		{	
			// A minimized window stays minimized when activated, so the state is restored first.
			// Mono learns the new state from the window manager a little later; shown before that,
			// the window is hidden again by MainForm.OnResize.
			context.MainForm.WindowState = FormWindowState.Normal;
			while (context.MainForm.WindowState == FormWindowState.Minimized)
			{
				Application.DoEvents();
			}
			((Control)context.MainForm).Show();
			context.MainForm.Activate();
		}
	}
}
