/*
 * Keeps a tray-resident window that tracks a phone device and a local socket server and passes
 * bytes between them. Device events arrive through OnPhoneStateChanged and LostConnection, and
 * server events through the server handlers; these only write newState and globalNewState.
 * OnApplicationIdle compares them with the old copies and redraws the phone picture, arrows,
 * buttons and tray icon only when a value changed. Socket-client bytes go to
 * efsExplorerTool.SendToDevice and device bytes go through SendToSocket to the server, each with
 * its own counter. Closing the window minimizes and hides it, so only Exit ends the program.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.DeviceManager.Forms.Tools;
using BELNEZO.DeviceManager.IO;
using BELNEZO.DeviceManager.Properties;
using BELNEZO.DeviceManager.Services;
using BELNEZO.Forms.Pads;

namespace BELNEZO.DeviceManager.Forms
{
	public partial class MainForm : Form
	{
		#region States

		/// <summary>
		/// Link state of the device as the form tracks it. None is only ever the default value of
		/// oldState, which makes the first idle pass see a change.
		/// </summary>
		public enum State
		{
			None,
			Closed,
			Opening,
			Connected,
		}

		/// <summary>
		/// Drives the arrow pictures: Closed shows both red, Connected shows the right green and
		/// the left red, and Accepted shows both green.
		/// </summary>
		public enum GlobalState
		{
			None,
			Closed,
			Connected,
			Accepted,
		}

		/// <summary>
		/// globalOldState starts as None, so the first idle pass draws the arrows for Closed.
		/// </summary>
		private GlobalState globalOldState;
		private GlobalState globalNewState = GlobalState.Closed;
		/// <summary>
		/// Writers set only the "new" field and OnApplicationIdle copies it into the "old" one
		/// after redrawing, so several changes between two idle passes cause a single redraw.
		/// </summary>
		private State oldState;
		private State newState = State.Closed;

		#endregion

		#region Tools

		/// <summary>
		/// Looked up by key in the constructor; OnSettings disables it while the settings dialog is
		/// open.
		/// </summary>
		private readonly ButtonTool buttonSettingsTool;
		/// <summary>
		/// Hidden in the constructor; UpdateButtons changes only its Enabled flag, never its
		/// visibility.
		/// </summary>
		private readonly ButtonTool terminalToolButton;

		/// <summary>
		/// Taken from the shared ApplicationManager.Tools registry in AdditionalInitialize rather
		/// than created by this form.
		/// </summary>
		private DeviceInfoTool deviceInfoTool;
		private EFSExplorerTool efsExplorerTool;
		private LogTool logTool;
		private SettingsTool settingsTool;
		private TerminalTool terminalTool;
		private VirtualKeypadTool virtualKeypadTool;
		private VirtualScreenTool virtualScreenTool;
		private RemoteAccessTool remoteAccessTool;

		#endregion

		/// <summary>
		/// Started when the device becomes active, and stopped on Disconnect and on LostConnection.
		/// </summary>
		private readonly Server server = new Server();

		/// <summary>
		/// bytesRecieved counts device data forwarded to the socket, and bytesSent counts socket
		/// data forwarded to the device. OnConnect resets both to zero.
		/// </summary>
		private int bytesRecieved;
		private int bytesSent;

		/// <summary>
		/// Order matters here: settingsTool is null until AdditionalInitialize runs, so the
		/// settingsTool subscriptions and the RunMinimized check must come after it. The window
		/// starts minimized and is restored only when RunMinimized is false.
		/// </summary>
		public MainForm()
		{
			// A thread's name can be set only once, so the name is given only when none is set
			// yet.
			if (Thread.CurrentThread.Name == null)
			{
				Thread.CurrentThread.Name = "User Interface";
			}

			InitializeComponent();

			buttonSettingsTool = (ButtonTool) toolbarsManager.Tools["SETTINGS"];
			terminalToolButton = (ButtonTool) toolbarsManager.Tools["TOOL_TERMINAL"];
			terminalToolButton.SharedProps.Visible = false;

			AdditionalInitialize();
			WindowState = FormWindowState.Minimized;

			// Every state-driven redraw happens from this idle handler, not from the event
			// handlers themselves.
			Application.Idle += OnApplicationIdle;

			server.Connected += OnServerConnected;
			server.Disconnected += OnServerDisconnected;
			server.DataReceived += OnServerDataReceived;

			// Subscribed after the form's own handlers, so for each server event the form reacts
			// before settingsTool does.
			server.Connected += settingsTool.OnServerConnected;
			server.Disconnected += settingsTool.OnServerDisconnected;

			if (!settingsTool.RunMinimized)
			{
				WindowState = FormWindowState.Normal;
			}
		}

		/// <summary>
		/// The socket client's data is written to the device and counted as sent. The
		/// InvokeRequired check shows this can run off the UI thread.
		/// </summary>
		private void OnServerDataReceived(object sender, IO.DataReceivedEventArgs e)
		{
			efsExplorerTool.SendToDevice(e.Data);

			Interlocked.Add(ref bytesSent, e.Data.Length);
			if (labelBytesSent.InvokeRequired)
			{
				// Invoke blocks until the UI thread has set the label.
				Invoke((MethodInvoker)(() => labelBytesSent.Text = bytesSent.ToString()));
			}
			else
			{
				labelBytesSent.Text = bytesSent.ToString();
			}
		}

		/// <summary>
		/// The state is set before the label is built, because UpdateInterfaceLabel adds the "
		/// &lt;-&gt; " suffix only in Accepted. For example, a client on port 50312 appends "
		/// &lt;-&gt; Port: 50312".
		/// </summary>
		private void OnServerConnected(object sender, ConnectedEventArgs e)
		{
			globalNewState = GlobalState.Accepted;
			// Endpoints that are not IP endpoints carry no port, so "Unknown" is shown instead.
			if (e.Socket.RemoteEndPoint is IPEndPoint)
			{
				var ipEndPoint = (IPEndPoint) e.Socket.RemoteEndPoint;
				UpdateInterfaceLabel(string.Format("Port: {0}", ipEndPoint.Port));
			}
			else
			{
				UpdateInterfaceLabel("Unknown");
			}
		}

		private void OnServerDisconnected(object sender, ServerDisconnectedEventArgs e)
		{
			// A client that leaves drops the state back to Connected, as the server listens on; on
			// a shutdown the state is left to the code that stopped the server.
			if (!e.IsSutdown)
			{
				globalNewState = GlobalState.Connected;
			}
			// Once the state has left Accepted, the label drops its " <-> " suffix.
			UpdateInterfaceLabel(string.Empty);
		}

		/// <summary>
		/// A minimized window is hidden, leaving only the tray icon visible.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (WindowState == FormWindowState.Minimized)
			{
				Hide();
			}
		}

		private void OnNotifyIconDoubleClick(object sender, EventArgs e)
		{
			OnShowMainWindow();
		}

		/// <summary>
		/// When starting minimized, the window is hidden before base.OnLoad raises Load; otherwise
		/// Load runs first.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (settingsTool.RunMinimized)
			{
				WindowState = FormWindowState.Minimized;
				Hide();
				UpdateInterfaceLabel(string.Empty);
				base.OnLoad(e);
			}
			else
			{
				base.OnLoad(e);
				UpdateInterfaceLabel(string.Empty);
			}
		}

		private void OnApplicationIdle(object sender, EventArgs e)
		{
			// This is read before oldState is overwritten, so the first pass (oldState None) shows
			// no balloon, while a later change such as Closed to Opening does.
			bool showBalloon = oldState != State.None;
			if (oldState != newState)
			{
				oldState = newState;

				UpdateButtons();
				UpdateNotifyIcon(showBalloon);
				// None and Closed share the off picture. Values outside the enum throw.
				switch (newState)
				{
					case State.None:
					case State.Closed:
						picturePhone.Image = Resources.Phone_OFF_256x256;
						picturePhone.Visible = true;
						break;
					case State.Connected:
						picturePhone.Image = Resources.Phone_ON_256x256;
						picturePhone.Visible = true;
						break;
					case State.Opening:
						picturePhone.Image = Resources.Phone_Connection_256x256;
						picturePhone.Visible = true;
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			// GlobalState.None has no case and would throw; the code here never assigns None to
			// globalNewState.
			if (globalOldState != globalNewState)
			{
				globalOldState = globalNewState;
				switch (globalNewState)
				{
					case GlobalState.Closed:
						pictureRightRedArrow.Visible = true;
						pictureRightGreenArrow.Visible = false;
						pictureLeftRedArrow.Visible = true;
						pictureLeftGreenArrow.Visible = false;
						break;
					case GlobalState.Connected:
						pictureRightRedArrow.Visible = false;
						pictureRightGreenArrow.Visible = true;
						pictureLeftRedArrow.Visible = true;
						pictureLeftGreenArrow.Visible = false;
						break;
					case GlobalState.Accepted:
						pictureRightRedArrow.Visible = false;
						pictureRightGreenArrow.Visible = true;
						pictureLeftRedArrow.Visible = false;
						pictureLeftGreenArrow.Visible = true;
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Every device command needs both a configured phone and the Connected state. Connect is
		/// visible whenever the state is Closed, but it is enabled only with a phone. For example,
		/// in Opening with a phone, Connect is hidden and Cancel is shown and enabled.
		/// </summary>
		private void UpdateButtons()
		{
			toolbarsManager.Tools["CONNECT"].SharedProps.Enabled = settingsTool.Phone != null && newState == State.Closed;
			toolbarsManager.Tools["CONNECT"].SharedProps.Visible = newState == State.Closed;

			toolbarsManager.Tools["CANCEL_CONNECT"].SharedProps.Enabled = settingsTool.Phone != null && newState == State.Opening;
			toolbarsManager.Tools["CANCEL_CONNECT"].SharedProps.Visible = settingsTool.Phone != null && newState == State.Opening;

			toolbarsManager.Tools["DISCONNECT"].SharedProps.Enabled = settingsTool.Phone != null && newState == State.Connected;
			toolbarsManager.Tools["DISCONNECT"].SharedProps.Visible = settingsTool.Phone != null && newState == State.Connected;

			toolbarsManager.Tools["TOOL_RESTART"].SharedProps.Enabled = settingsTool.Phone != null && newState == State.Connected;
			toolbarsManager.Tools["DEVICE_INFO"].SharedProps.Enabled = settingsTool.Phone != null && newState == State.Connected;
			toolbarsManager.Tools["FS_EXPLORER"].SharedProps.Enabled = settingsTool.Phone != null && newState == State.Connected;

			toolbarsManager.Tools["TOOL_VIRTUAL_KEYPAD"].SharedProps.Enabled = settingsTool.Phone != null && newState == State.Connected;
			toolbarsManager.Tools["TOOL_VIRTUAL_SCREEN"].SharedProps.Enabled = settingsTool.Phone != null && newState == State.Connected;

			toolbarsManager.Tools["LOG"].SharedProps.Enabled = settingsTool.Phone != null && newState == State.Connected;
			toolbarsManager.Tools["TOOL_TERMINAL"].SharedProps.Enabled = settingsTool.Phone != null && newState == State.Connected;
		}

		private void UpdateInterfaceLabel(string param)
		{
			// The text is built on the calling thread and only the assignment is marshalled. A
			// phone with model M and address A gives "M (A)", or "M (A) <-> Port: 50312" while a
			// client is accepted, and "Undefined" when no phone is set.
			string text = settingsTool.Phone != null
			              	? string.Format("{0} ({1}){2}",
			              	                settingsTool.Phone.Model,
			              	                settingsTool.Phone.PhoneAddressString,
			              	                globalNewState == GlobalState.Accepted ? string.Format(" <-> {0}", param) : string.Empty)
			              	: "Undefined";
			if (labelInterface.InvokeRequired)
			{
				Invoke((MethodInvoker) (() => labelInterface.Text = text));
			}
			else
			{
				labelInterface.Text = text;
			}
		}

		/// <summary>
		/// The icon and tooltip follow newState; the port text joins the modem and data port lines
		/// with settingsTool.KdpPort. A balloon appears only when the caller asks for one.
		/// </summary>
		private void UpdateNotifyIcon(bool showBalloon)
		{
			string state;
			Icon icon;
			ToolTipIcon tipIcon;
			switch (newState)
			{
				case State.None:
				case State.Closed:
					state = "Disconnected";
					icon = Resources.Phone_Closed_Icon;
					tipIcon = ToolTipIcon.Warning;
					break;
				case State.Opening:
					state = "Connecting";
					icon = Resources.Phone_Connecting_Icon;
					tipIcon = ToolTipIcon.Warning;
					break;
				case State.Connected:
					state = "Connected";
					icon = Resources.Phone_Connected_Icon;
					tipIcon = ToolTipIcon.Info;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			if (settingsTool.Phone != null)
			{
				notifyIcon.Text = string.Format("Device Manager\nPorts: {0}/{1} <-> {2}\nState: {3}",
				                                settingsTool.Phone.PhoneAddress.modemPort.line,
				                                settingsTool.Phone.PhoneAddress.dataPort.line,
				                                settingsTool.KdpPort,
				                                state);
			}
			else
			{
				notifyIcon.Text = string.Format("Device Manager\nPorts: Undefined\nState: {0}", state);
			}
			notifyIcon.Icon = icon;

			if (showBalloon)
			{
				notifyIcon.BalloonTipIcon = tipIcon;
				notifyIcon.BalloonTipTitle = "Device Manager";
				if (settingsTool.Phone != null)
				{
					notifyIcon.BalloonTipText = string.Format("Ports: {0}/{1} <-> {2}\nState: {3}",
					                                          settingsTool.Phone.PhoneAddress.modemPort.line,
					                                          settingsTool.Phone.PhoneAddress.dataPort.line,
					                                          settingsTool.KdpPort,
					                                          state);
				}
				else
				{
					notifyIcon.BalloonTipText = string.Format("Ports: Undefined\nState: {0}", state);
				}
				notifyIcon.ShowBalloonTip(10);
			}
		}

		#region Tools

		/// <summary>
		/// Besides filling the fields, this sets ParentForm on every tool in the registry,
		/// including tools this form keeps no field for.
		/// </summary>
		private void AdditionalInitialize()
		{
			SuspendLayout();

			virtualKeypadTool = ApplicationManager.Tools.GetTool<VirtualKeypadTool>();
			virtualScreenTool = ApplicationManager.Tools.GetTool<VirtualScreenTool>();
			efsExplorerTool = ApplicationManager.Tools.GetTool<EFSExplorerTool>();
			deviceInfoTool = ApplicationManager.Tools.GetTool<DeviceInfoTool>();
			logTool = ApplicationManager.Tools.GetTool<LogTool>();
			terminalTool = ApplicationManager.Tools.GetTool<TerminalTool>();
			settingsTool = ApplicationManager.Tools.GetTool<SettingsTool>();
			remoteAccessTool = ApplicationManager.Tools.GetTool<RemoteAccessTool>();

			foreach (ITool tool in ApplicationManager.Tools)
			{
				tool.ParentForm = this;
			}

			ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Menu, toolbar and tray-menu copies of a tool share one key, so each case serves all of
		/// them. Clicks with no tool, with an empty key or with an unlisted key do nothing.
		/// </summary>
		private void OnToolClick(object sender, ToolClickEventArgs e)
		{
			if (e.Tool == null || string.IsNullOrEmpty(e.Tool.Key))
			{
				return;
			}

			switch (e.Tool.Key)
			{
				case "SHOW_MAIN_WINDOW":
					OnShowMainWindow();
					break;
				case "CONNECT":
					OnConnect();
					break;
				case "DISCONNECT":
					OnDisconnect();
					break;
				case "CANCEL_CONNECT":
					OnCancelConnect();
					break;
				case "TOOL_RESTART":
					OnRestart();
					break;
				case "SETTINGS":
					OnSettings();
					break;
				case "EXIT":
					OnExit();
					break;
				case "DEVICE_INFO":
					OnDeviceInfo();
					break;
				case "FS_EXPLORER":
					OnFSExplorer();
					break;
				case "TOOL_VIRTUAL_KEYPAD":
					OnVirtualKeypad();
					break;
				case "TOOL_VIRTUAL_SCREEN":
					OnVirtualScreen();
					break;
				case "LOG":
					OnLog();
					break;
				case "TOOL_TERMINAL":
					OnTerminal();
					break;
				case "TOOL_REMOTE_ACCESS":
					OnRemoteAccess();
					break;
				case "HELP":
					OnHelp();
					break;
				case "SEND_FEEDBACK":
					OnSendFeedback();
					break;
				case "ABOUT":
					OnAbout();
					break;
				case "HELP_SEARCH":
					OnHelpSearch();
					break;
				case "HELP_CONTENTS":
					OnHelpContext();
					break;
				case "HELP_INDEX":
					OnHelpIndex();
					break;
				case "HELP_FAVORITES":
					OnHelpFavorites();
					break;
			}
		}

		private void OnRestart()
		{
			if (settingsTool.Phone.Connection == null)
			{
				return;
			}

			settingsTool.Phone.Connection.ResetDevice();
		}

		private void OnShowMainWindow()
		{
			// Restored before it is shown: Mono learns the new state from the window manager a
			// little later, and shown before that, the window is hidden again by OnResize.
			WindowState = FormWindowState.Normal;
			while (WindowState == FormWindowState.Minimized)
			{
				Application.DoEvents();
			}
			Show();
			Activate();
		}

		/// <summary>
		/// The counters are cleared before connecting. The state changes arrive later through
		/// OnPhoneStateChanged, not from this call.
		/// </summary>
		private void OnConnect()
		{
			bytesSent = 0;
			bytesRecieved = 0;
			labelBytesSent.Text = "0";
			labelBytesReceived.Text = "0";
			
			efsExplorerTool.Connect();
		}

		private void OnDisconnect()
		{
			efsExplorerTool.Disconnect();
			server.Stop();
		}

		/// <summary>
		/// The state goes to Closed directly, without waiting for a device callback.
		/// </summary>
		private void OnCancelConnect()
		{
			efsExplorerTool.AbortConnecting();
			newState = State.Closed;
		}

		private void OnSettings()
		{
			try
			{
				buttonSettingsTool.SharedProps.Enabled = false;
				settingsTool.StartPosition = WindowState == FormWindowState.Minimized ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
				// Phone settings can be edited only when no device is connected, and port settings
				// only when no socket client is accepted.
				settingsTool.ShowPhoneSettings = newState != State.Connected;
				settingsTool.ShowPortSettings = globalNewState != GlobalState.Accepted;
				settingsTool.ShowDialog();
				// The phone may have changed without any state change, so the idle handler would
				// not redraw. The refresh is done here, without a balloon.
				UpdateButtons();
				UpdateInterfaceLabel(string.Empty);
				UpdateNotifyIcon(false);
			}
			finally
			{
				// In finally, so the button comes back even if the dialog throws.
				buttonSettingsTool.SharedProps.Enabled = true;
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only a user close is turned into a minimize, which OnResize then hides. Closes for
			// other reasons, such as Application.Exit, go ahead.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				WindowState = FormWindowState.Minimized;
			}
		}

		private void OnExit()
		{
			// The tray icon is taken down while the display is still open: under Mono its
			// finalizer does it otherwise, after the display has closed, and throws.
			notifyIcon.Visible = false;
			Application.Exit();
		}

		private static void ToggleVisibility(Form form)
		{
			if (form.Visible)
			{
				form.Show();
			}
			else
			{
				form.Show();
			}
		}

		private void OnFSExplorer()
		{
			ToggleVisibility(efsExplorerTool);
		}

		private void OnDeviceInfo()
		{
			ToggleVisibility(deviceInfoTool);
		}

		private void OnVirtualKeypad()
		{
			ToggleVisibility(virtualKeypadTool);
		}

		private void OnVirtualScreen()
		{
			ToggleVisibility(virtualScreenTool);
		}

		private void OnLog()
		{
			ToggleVisibility(logTool);
		}

		private void OnTerminal()
		{
			ToggleVisibility(terminalTool);
		}

		private void OnRemoteAccess()
		{
			ToggleVisibility(remoteAccessTool);
		}

		private void OnHelp()
		{
			var helpService = ApplicationManager.GetService<HelpService>();
			string fileName = helpService.HelpFileName;
			// Opens the help file's keyword index at a fixed topic.
			Help.ShowHelp(this, fileName, HelpNavigator.KeywordIndex, "Starting Device Manager");
		}

		private void OnSendFeedback()
		{
			try
			{
				// The product name is used as the title; when it is empty, the executable's file
				// name without its extension is used instead.
				string title = string.IsNullOrEmpty (Application.ProductName)
				               	? Path.GetFileNameWithoutExtension(Application.ExecutablePath)
				               	: Application.ProductName;
				string to = string.Format("{0} Support", title);
				string cc = SS.AppSettings.SupportMail;
				string subject = string.Format("{0} Feedback", title);
				
				// With the title T this opens "mailto:T Support<support address>?subject=T
				// Feedback" in the default mail handler. A failure is logged, not rethrown.
				Process.Start(string.Format("mailto:{0}<{1}>?subject={2}", to, cc, subject));
			}
			catch (Exception x)
			{
				LogService.WriteInternalErrorEvent(GetType().Name, x);
			}
		}

		private void OnAbout()
		{
			using (var dialog = new AboutDialog())
			{
				// A minimized main window gives no visible parent, so the dialog is centered on
				// the screen instead.
				dialog.StartPosition = WindowState == FormWindowState.Minimized ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
				dialog.ShowDialog();
			}
		}

		private void OnHelpSearch()
		{
			var fileName = ApplicationManager.GetService<HelpService>().HelpFileName;
			Help.ShowHelp(this, fileName, HelpNavigator.Find, string.Empty);
		}

		private void OnHelpContext()
		{
			var fileName = ApplicationManager.GetService<HelpService>().HelpFileName;
			Help.ShowHelp(this, fileName, HelpNavigator.TableOfContents);
		}

		private void OnHelpIndex()
		{
			var fileName = ApplicationManager.GetService<HelpService>().HelpFileName;
			Help.ShowHelpIndex(this, fileName);
		}

		private void OnHelpFavorites()
		{
			var fileName = ApplicationManager.GetService<HelpService>().HelpFileName;
			Help.ShowHelp(this, fileName, HelpNavigator.AssociateIndex);
		}

		#region Phone calls
		public void SetDeviceInfo(dcp_dev_info dev_info)
		{
			deviceInfoTool.DeviceInfo = dev_info;
			labelPhone.Text = dev_info.model;
		}

		/// <summary>
		/// Only the "new" state fields and the labels change here, and the visuals follow on the
		/// next idle pass. CPS_EXISTED_SLEEP changes only the text. CPS_DEADCOMP and unlisted
		/// values leave both states alone and set the text to "Disconnected". CPS_EXISTED_ACTIVE
		/// also starts the socket server.
		/// </summary>
		public void OnPhoneStateChanged(CP_DEVICE state)
		{
			string stateString = "Disconnected";
			switch (state)
			{
				case CP_DEVICE.CPS_INITIALIZED:
					newState = State.Closed;
					globalNewState = GlobalState.Closed;
					stateString = "Disconnected";

					labelPhone.Text = string.Empty;
					break;
				case CP_DEVICE.CPS_CONNECTING:
					newState = State.Opening;
					stateString = "Connecting";
					break;
				case CP_DEVICE.CPS_EXISTED_SLEEP:
					stateString = "Connecting";
					break;
				case CP_DEVICE.CPS_EXISTED_ACTIVE:
					newState = State.Connected;
					globalNewState = GlobalState.Connected;
					server.Start();

					stateString = "Connected";
					break;
				case CP_DEVICE.CPS_DEADCOMP:
					break;
			}
			labelStatus.Text = stateString;
		}

		/// <summary>
		/// Device data goes to the socket client and is counted as received.
		/// </summary>
		public void SendToSocket(byte[] data)
		{
			server.Send(data);

			Interlocked.Add(ref bytesRecieved, data.Length);
			labelBytesReceived.Text = bytesRecieved.ToString();
		}

		/// <summary>
		/// Stops the server and returns both states to Closed, so the next idle pass shows the off
		/// picture and red arrows.
		/// </summary>
		internal void LostConnection()
		{
			server.Stop();
			newState = State.Closed;
			globalNewState = GlobalState.Closed;
			labelStatus.Text = "Disconnected";
			labelPhone.Text = string.Empty;
		}

		#endregion

		#region Help

		/// <summary>
		/// A form always gets the keyword and navigator. Any other control gets them only if it
		/// already has a help string, and otherwise has help switched off. All children are handled
		/// recursively, and a null control or provider ends that branch.
		/// </summary>
		public static void InitHelpProvider(HelpProvider helpProvider, Control control, string helpKeyWord, HelpNavigator helpNavigator)
		{
			if (control == null || helpProvider == null)
			{
				return;
			}

			if (control is Form || !string.IsNullOrEmpty(helpProvider.GetHelpString(control)))
			{
				helpProvider.SetHelpNavigator(control, helpNavigator);
				helpProvider.SetHelpKeyword(control, helpKeyWord);
				helpProvider.SetShowHelp(control, true);
			}
			else
			{
				helpProvider.SetShowHelp(control, false);
			}
			foreach (Control ctrl in control.Controls)
			{
				InitHelpProvider(helpProvider, ctrl, helpKeyWord, helpNavigator);
			}
		}

		/// <summary>
		/// Gives the same help string to the control and to all its descendants, depth first.
		/// </summary>
		public static void SetHelpStringRecursively(HelpProvider helpProvider, Control control, string helpString)
		{
			if (helpProvider == null || control == null)
			{
				return;
			}
			helpProvider.SetHelpString(control, helpString);
			foreach (Control ctrl in control.Controls)
			{
				SetHelpStringRecursively(helpProvider, ctrl, helpString);
			}
		}
		#endregion
	}
}
