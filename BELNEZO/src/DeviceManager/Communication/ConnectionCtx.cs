/*
 * Drives one phone's connection through the ComProxyNative calls and turns the status reports
 * passed to OnStateChanged into Opening, Opened, Connected, Closed and similar events. Received
 * messages are only queued by OnMessageReceived. FireMessageChangedEvent later hands each one to
 * the registered IMessage handlers with a matching code and to every child connection. While those
 * lists are being enumerated, the inCycle and inChildCycle flags divert additions and removals
 * into queues, which are applied after the loop. A connect requested before the device is open is
 * remembered in pendingState and carried out when Opened arrives.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using BELNEZO.DeviceManager.Services;
using CP_DEVICE = BELNEZO.Communication.ComProxyNative.CP_DEVICE;
using CP_PROC = BELNEZO.Communication.ComProxyNative.CP_PROC;
using CP_COND = BELNEZO.Communication.ComProxyNative.CP_COND;
using CP_DEVINFO = BELNEZO.Communication.ComProxyNative.CP_DEVINFO;
using DCP_MESSAGES = BELNEZO.Communication.ComProxyNative.DCP_MESSAGES;
using dcp_dev_info = BELNEZO.Communication.ComProxyNative.dcp_dev_info;
using cp_stat = BELNEZO.Communication.ComProxyNative.cp_stat;
using cp_dinf = BELNEZO.Communication.ComProxyNative.cp_dinf;

namespace BELNEZO.DeviceManager.Communication
{
	public class ConnectionCtx : Control, IConnectionCtx
	{
		private IPhone phone;
		private CP_DEVICE state;
		private CP_PROC proc;
		private CP_COND cond;
		/// <summary>
		/// Target state requested before the device was open. Only ConnectDevice sets it, to
		/// CP_DEVICE_CONNECTED, and OnOpened acts on it and then resets it to 0.
		/// </summary>
		private CP_DEVICE pendingState;
		private List<IMessage> messages;
		private List<IChildConnectionCtx> childConnections;
		
		/// <summary>
		/// Handler additions and removals requested while inCycle is true wait here until
		/// FireMessageChangedEvent finishes its handler loop.
		/// </summary>
		private Queue<IMessage> addMessageQueue;
		private Queue<IMessage> removeMessageQueue;
		/// <summary>
		/// Received messages waiting to be dispatched; filled by OnMessageReceived and drained by
		/// FireMessageChangedEvent.
		/// </summary>
		private Queue<CtxMessage> queuedData;
		/// <summary>
		/// Child additions and removals requested while inChildCycle is true wait here until the
		/// child loop ends.
		/// </summary>
		private Queue<IChildConnectionCtx> addChildConnectionsQueue;
		private Queue<IChildConnectionCtx> removeChildConnectionsQueue;
		/// <summary>
		/// Set once CloseDevice issues a close. It blocks repeated closes and makes OnOpened close
		/// the device instead of announcing it; OnClosed, OpenDevice and EnumDevice clear it.
		/// </summary>
		private bool closing;
		private bool inCycle;
		private bool inChildCycle;
		/// <summary>
		/// Records a ClearMessages request made during the handler loop so the clear can run after
		/// the loop.
		/// </summary>
		private bool clearMessages;
		private dcp_dev_info devInfo;
		
		#region Ctor
		public ConnectionCtx(IPhone phone)
		{
			this.phone = phone;
			this.state = CP_DEVICE.CP_DEVICE_CLOSED;
			this.cond = CP_COND.CP_COND_OK;
			this.proc = CP_PROC.CP_PROC_NULL;
			this.pendingState = CP_DEVICE.CP_DEVICE_CLOSED;
			this.messages = new List<IMessage>();
			this.childConnections = new List<IChildConnectionCtx>();
			this.addMessageQueue = new Queue<IMessage>();
			this.removeMessageQueue = new Queue<IMessage>();
			this.queuedData = new Queue<CtxMessage>();
			this.addChildConnectionsQueue = new Queue<IChildConnectionCtx>();
			this.removeChildConnectionsQueue = new Queue<IChildConnectionCtx>();
			this.closing = false;
			this.inCycle = false;
			this.inChildCycle = false;
			this.clearMessages = false;
			this.devInfo = null;

			CreateControl();
		}
		#endregion

		#region IConnectionCtx members
		public event EventHandler<CtxEventArgs> Opening;
		public event EventHandler<CtxEventArgs> Opened;
		public event EventHandler<CtxEventArgs> Connecting;
		public event EventHandler<CtxEventArgs> Connected;
		public event EventHandler<CtxEventArgs> Lost;
		public event EventHandler<CtxEventArgs> Closing;
		public event EventHandler<CtxEventArgs> Closed;
		public event EventHandler<CtxEventArgs> Probing;
		public event EventHandler<CtxEventArgs> Probed;
		public event EventHandler<CtxEventArgs> Restart;
		public event EventHandler<CtxTestEventArgs> TestReplyReceived;
		public event EventHandler<CtxDevicesListChangedEventArgs> DeviceInfoReceived;

		public IPhone Phone
		{
			get { return phone; }
		}

		public CP_COND Condition
		{
			get { return cond; }
		}
		public CP_DEVICE CurrentState
		{
			get { return state; }
		}

		/// <summary>
		/// The checks run in priority order, so a state with both the probing and connected bits
		/// reads "probing".
		/// </summary>
		public string CurrentStateString
		{
			get 
			{ 
				if (this.IsClosed) return "no device";
				if (this.IsProbing) return "probing";
				if (this.IsConnected) return "connected";
				if (this.IsOpened) return "opened";
				return "not initialized"; 
			}
		}

		public dcp_dev_info DeviceInfo
		{
			get { return devInfo; }
			set { devInfo = value; }
		}
		public bool IsOpened
		{
			// A connected state counts as opened even without the OPENED bit, so operations gated
			// on IsOpened also run on a connected device.
			get { return ((state & CP_DEVICE.CP_DEVICE_OPENED) == CP_DEVICE.CP_DEVICE_OPENED || IsConnected); }
		}
		public bool IsClosed
		{
			get { return ((state & CP_DEVICE.CP_DEVICE_CLOSED) == CP_DEVICE.CP_DEVICE_CLOSED); }
		}
		public bool IsConnected
		{
			get { return ((state & CP_DEVICE.CP_DEVICE_CONNECTED) == CP_DEVICE.CP_DEVICE_CONNECTED); }
		}
		public bool IsEnuming
		{
			get { return ((state & CP_DEVICE.CP_DEVICE_ENUM) == CP_DEVICE.CP_DEVICE_ENUM); }
		}
		public bool IsProbing
		{
			get { return ((state & CP_DEVICE.CP_DEVICE_PROBING) == CP_DEVICE.CP_DEVICE_PROBING); }
		}
		public List<IChildConnectionCtx> ChildConnections
		{
			get { return childConnections; }
		}

		/// <summary>
		/// Only starts from exactly CP_DEVICE_CLOSED and returns the native call's result; state is
		/// not changed here but arrives later through OnStateChanged.
		/// </summary>
		public bool OpenDevice()
		{
			bool ret = false;
			if (state == CP_DEVICE.CP_DEVICE_CLOSED)
			{
				LogService.WriteInternalTraceEvent(this.GetType().Name, string.Format("Opening phone '{0} ({1})'.", phone.Id, phone.PhoneAddressString));
				closing = false;
				if (!(ret = ComProxyNative.CP_OpenDevice(phone.PhoneAddress)))
				{
					LogService.WriteInternalErrorEvent(this.GetType().Name, string.Format("Open phone '{0} ({1})' FAILURE.", phone.Id, phone.PhoneAddressString));
				}
			}
			return ret;
		}

		public bool EnumDevice()
		{
			bool ret = false;
			if (state == CP_DEVICE.CP_DEVICE_CLOSED)
			{
				LogService.WriteInternalTraceEvent(this.GetType().Name, string.Format("Enumerating phone '{0} ({1})'.", phone.Id, phone.PhoneAddressString));
				closing = false;
				if (!(ret = ComProxyNative.CP_EnumDevice(phone.PhoneAddress)))
				{
					LogService.WriteInternalErrorEvent(this.GetType().Name, string.Format("Enum phone '{0} ({1})' FAILURE.", phone.Id, phone.PhoneAddressString));
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Does nothing and returns false when already closed or when a close is pending. closing
		/// is set even if the native call fails, so later calls stay no-ops until the flag is
		/// reset.
		/// </summary>
		public bool CloseDevice()
		{
			bool ret = false;
			if (state != CP_DEVICE.CP_DEVICE_CLOSED && !closing)
			{
				LogService.WriteInternalTraceEvent(this.GetType().Name, string.Format("Closing phone '{0} ({1})'.", phone.Id, phone.PhoneAddressString));
				if (!(ret = ComProxyNative.CP_CloseDevice(phone.PhoneAddress)))
				{
					LogService.WriteInternalErrorEvent(this.GetType().Name, string.Format("Close phone '{0} ({1})' FAILURE.", phone.Id, phone.PhoneAddressString));
				}
				closing = true;
			}
			return ret;
		}

		/// <summary>
		/// The PROBING bit is set and Probing is raised whatever the native call returns;
		/// OnStateChanged clears the bit when a CP_PROC_PROBE report arrives.
		/// </summary>
		public bool ProbeDevice()
		{
			bool ret = false;
			if (IsOpened)
			{
				LogService.WriteInternalTraceEvent(this.GetType().Name, string.Format("Probing phone '{0} ({1})'.", phone.Id, phone.PhoneAddressString));
				if (!(ret = ComProxyNative.CP_ProbeDevice(phone.PhoneAddress)))
				{
					LogService.WriteInternalErrorEvent(this.GetType().Name, string.Format("Probe phone '{0} ({1})' FAILURE.", phone.Id, phone.PhoneAddressString));
				}
				state |= CP_DEVICE.CP_DEVICE_PROBING;
				OnProbing();
			}
			return ret;
		}

		/// <summary>
		/// On a device that is not open, this records a pending connect and opens it instead,
		/// returning OpenDevice's result. OnOpened then calls back here, and the connect goes
		/// through the native call.
		/// </summary>
		public bool ConnectDevice()
		{
			bool ret = false;
			if (IsOpened)
			{
				LogService.WriteInternalTraceEvent(this.GetType().Name + this.GetHashCode().ToString("0x"), string.Format("Connecting phone '{0} ({1})'.", phone.Id, phone.PhoneAddressString));
				if (!(ret = ComProxyNative.CP_ConnectDevice(phone.PhoneAddress)))
				{
					LogService.WriteInternalErrorEvent(this.GetType().Name, string.Format("Connect phone '{0} ({1})' FAILURE.", phone.Id, phone.PhoneAddressString));
				}
			}
			else
			{
				pendingState = CP_DEVICE.CP_DEVICE_CONNECTED;
				ret = OpenDevice();
			}
			return ret;
		}

		public bool ResetDevice()
		{
			bool ret = false;
			if (IsOpened)
			{
				LogService.WriteInternalTraceEvent(this.GetType().Name, string.Format("Restarting phone '{0} ({1})'.", phone.Id, phone.PhoneAddressString));
				if (!(ret = ComProxyNative.CP_RestartDevice(phone.PhoneAddress)))
				{
					LogService.WriteInternalErrorEvent(this.GetType().Name, string.Format("Restart phone '{0} ({1})' FAILURE.", phone.Id, phone.PhoneAddressString));
				}
			}
			return ret;
		}

		/// <summary>
		/// The reply text arrives through OnStateChanged with CP_PROC_TEST and is raised as
		/// TestReplyReceived.
		/// </summary>
		public bool TestDevice(string test)
		{
			bool ret = false;
			if (IsOpened)
			{
				LogService.WriteInternalTraceEvent(this.GetType().Name, string.Format("Testing phone '{0} ({1})'.", phone.Id, phone.PhoneAddressString));
				if (!ComProxyNative.CP_TestDevice(phone.PhoneAddress, test))
				{
					LogService.WriteInternalErrorEvent(this.GetType().Name, string.Format("Test phone '{0} ({1})' FAILURE.", phone.Id, phone.PhoneAddressString));
				}
			}
			return ret;
		}

		/// <summary>
		/// Drains every queued message under lock(this). Each message goes to all handlers whose
		/// code matches and then to every child connection. Deferred handler and child changes are
		/// applied after each respective loop, so the lists are never modified while being
		/// enumerated.
		/// </summary>
		public void FireMessageChangedEvent()
		{
			lock (this)
			{
				CtxMessage ctxMessage;
				IMessage message;
				while (queuedData.Count > 0)
				{
					ctxMessage = queuedData.Dequeue();
					if (ctxMessage != null)
					{
						// The code is shown by its DCP_MESSAGES name when defined, otherwise as a
						// number.
						LogService.WriteInternalTraceEvent(this.GetType().Name, string.Format("Received message '{0}' for phone '{1} ({2})'.", (Enum.IsDefined(typeof(DCP_MESSAGES), ctxMessage.code) ?    ((DCP_MESSAGES)ctxMessage.code).ToString() : ctxMessage.code.ToString()), phone.Id, phone.PhoneAddressString));
						inCycle = true;
						foreach (IMessage msg in messages)
						{
							if ((int)msg.MessageCode == ctxMessage.code)
							{
								// Each handler's failure is logged and caught, so the remaining
								// handlers with the same code still receive the data.
								try
								{
									msg.SetData(ctxMessage.data, ctxMessage.len);
								}
								catch(Exception ex)
								{
									LogService.WriteInternalErrorEvent(this.GetType().Name, string.Format("Set data for message (code = {0}) failed. Exception : {1}", (Enum.IsDefined(typeof(DCP_MESSAGES), ctxMessage.code)? ((DCP_MESSAGES)ctxMessage.code).ToString() : ctxMessage.code.ToString()), ex.Message));
								}
							}
						}
						inCycle = false;

						// A pending clear wins over the queued additions and removals. Those stay
						// queued and are applied after the next dispatched message.
						if (clearMessages)
							ClearMessages();
						else
						{
							while (addMessageQueue.Count > 0)
							{
								message = addMessageQueue.Dequeue();
								InvokeMessage(message);
							}
							while (removeMessageQueue.Count > 0)
							{
								message = removeMessageQueue.Dequeue();
								RevokeMessage(message);
							}
						}

						inChildCycle = true;
						foreach (IChildConnectionCtx childConnection in this.childConnections)
						{
							childConnection.OnMessageReceived(ctxMessage);
						}
						inChildCycle = false;

						// DestroyChildConnection now runs with inChildCycle false, so it really
						// closes and removes the child. It takes the same lock again, which
						// Monitor allows on the same thread.
						while (addChildConnectionsQueue.Count > 0)
						{
							childConnections.Add(addChildConnectionsQueue.Dequeue());
						}
						while (removeChildConnectionsQueue.Count > 0)
						{
							DestroyChildConnection(removeChildConnectionsQueue.Dequeue());
						}
					}
				}
			}
		}

		/// <summary>
		/// Handlers are registered only while connected. The method returns true whenever
		/// connected, even if the handler was already registered or only queued, and duplicates are
		/// skipped in both the list and the queue.
		/// </summary>
		public bool InvokeMessage(IMessage message)
		{
			if (IsConnected)
			{
				if (!messages.Contains(message))
				{
					if ((inCycle) && (!addMessageQueue.Contains(message)))
					{
						addMessageQueue.Enqueue(message);
					}
					else if (!inCycle)
					{
						messages.Add(message);
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true only on immediate removal. During the handler loop it queues the removal
		/// and returns false.
		/// </summary>
		public bool RevokeMessage(IMessage message)
		{
			if (messages.Contains(message))
			{
				if (inCycle)
				{
					removeMessageQueue.Enqueue(message);
					return false;
				}
				else
				{
					messages.Remove(message);
					return true;
				}
			}
			return false;
		}

		public bool SendMessage(IMessage message)
		{
			return SendMessage(message, true);
		}

		/// <summary>
		/// By default the message is first registered as a handler, so an incoming message with the
		/// same code is passed to it. A zero-length message sends IntPtr.Zero without calling
		/// GetData.
		/// </summary>
		public bool SendMessage(IMessage message, bool performInvoke)
		{
			bool ret = false;
			if (IsConnected)
			{
				if (performInvoke)
				{
					InvokeMessage(message);
				}
				LogService.WriteInternalTraceEvent(this.GetType().Name, string.Format("Sending message '{0}' for phone '{1} ({2})'.", message.MessageCode.ToString(), phone.Id, phone.PhoneAddressString));
				if (!(ret = ComProxyNative.CP_SendMessage(phone.PhoneAddress, (int)message.MessageCode, (message.MessageLength == 0) ? IntPtr.Zero : message.GetData(), message.MessageLength)))
				{
					LogService.WriteInternalErrorEvent(this.GetType().Name, string.Format("Send message '{0}' for phone '{1}' FAILURE.", message.MessageCode.ToString(), phone.PhoneAddressString));
				}
			}
			return ret;
		}

		/// <summary>
		/// Inside the child loop the new child is queued and joins the list after that loop; it is
		/// returned either way.
		/// </summary>
		public IChildConnectionCtx CreateChildConnection()
		{
			IChildConnectionCtx ret = new ChildConnectionCtx(this);
			if (!inChildCycle)
			{
				childConnections.Add(ret);
			}
			else
			{
				addChildConnectionsQueue.Enqueue(ret);
			}
			return ret;
		}

		/// <summary>
		/// A child is removed only if its Close() returns true. During the child loop the request
		/// is queued and false is returned.
		/// </summary>
		public bool DestroyChildConnection(IChildConnectionCtx childConnection)
		{
			lock (this)
			{
				if (!inChildCycle)
				{
					if (childConnections.Contains(childConnection))
					{
						if (childConnection.Close())
						{
							childConnections.Remove(childConnection);
							return true;
						}
					}
					return false;
				}
				removeChildConnectionsQueue.Enqueue(childConnection);
				return false;
			}		
		}
		#endregion

		#region Helper methods
		/// <summary>
		/// During the handler loop this only sets the flag, and FireMessageChangedEvent does the
		/// clear afterwards.
		/// </summary>
		private void ClearMessages()
		{
			if (inCycle)
				clearMessages = true;
			else
			{
				messages.Clear();
				clearMessages = false;
			}
		}

		/// <summary>
		/// State and condition are always stored. Transition events and the proc update happen only
		/// when the state value changed, and CP_COND_ANSWER_ERROR suppresses the opening, closing,
		/// closed, connecting and probing events. The lost, probe, test and restart checks after
		/// the block run on every report.
		/// </summary>
		public void OnStateChanged(cp_stat stat)
		{
			CP_DEVICE oldState = this.state;
			// The new state is stored before any event fires, so handlers and OnOpened's
			// ConnectDevice call see it.
			this.state = stat.state;
			this.cond= stat.cond;
			if (this.state != oldState)
			{
				string str = string.Empty;
				this.proc = stat.proc;
				if (((stat.state & CP_DEVICE.CP_DEVICE_OPENING) == CP_DEVICE.CP_DEVICE_OPENING) && (stat.cond != CP_COND.CP_COND_ANSWER_ERROR))
				{
					str = " OPENING";
					if((stat.state & CP_DEVICE.CP_DEVICE_ENUM) == CP_DEVICE.CP_DEVICE_ENUM)
						str += "+ENUMING";
					OnOpening();
				}
				// Opened requires OPENED without CONNECTED, from an open or enum procedure with an
				// OK condition. Handlers are cleared only if the old state was not connected, so
				// dropping back from connected keeps registrations.
				if (((stat.state & CP_DEVICE.CP_DEVICE_OPENED) == CP_DEVICE.CP_DEVICE_OPENED) && ((stat.state & CP_DEVICE.CP_DEVICE_CONNECTED) != CP_DEVICE.CP_DEVICE_CONNECTED))
				{
					if ((stat.proc == CP_PROC.CP_PROC_OPEN) || (stat.proc == CP_PROC.CP_PROC_ENUM))
					{
						if (stat.cond == CP_COND.CP_COND_OK)
						{
							str = " OPENED";
							if((stat.state & CP_DEVICE.CP_DEVICE_ENUM) == CP_DEVICE.CP_DEVICE_ENUM)
								str += "+ENUMING";
							if((oldState & CP_DEVICE.CP_DEVICE_CONNECTED) == 0)
								this.ClearMessages();
							OnOpened();
						}
					}
				}
				if (((stat.state & CP_DEVICE.CP_DEVICE_CLOSING) == CP_DEVICE.CP_DEVICE_CLOSING) && (stat.cond != CP_COND.CP_COND_ANSWER_ERROR))
				{
					str = " CLOSING";
					OnClosing();
				}
				// This is an exact comparison, not a bit test, so CLOSED combined with any other
				// bit does not raise Closed.
				if ((stat.state == CP_DEVICE.CP_DEVICE_CLOSED) && (stat.cond != CP_COND.CP_COND_ANSWER_ERROR))
				{
					str = " CLOSED";
					OnClosed();
				}
				if (((stat.state & CP_DEVICE.CP_DEVICE_CONNECTING) == CP_DEVICE.CP_DEVICE_CONNECTING) && (stat.cond != CP_COND.CP_COND_ANSWER_ERROR))
				{
					OnConnecting();
					str = " CONNECTING";
				}
				if ((((stat.state & CP_DEVICE.CP_DEVICE_OPENED) != 0) && ((stat.state & CP_DEVICE.CP_DEVICE_CONNECTED) != 0)) && ((stat.proc == CP_PROC.CP_PROC_CONNECT) && (stat.cond == CP_COND.CP_COND_OK)))
				{
					str = " CONNECTED";
					OnConnected();
				}
				if (((stat.state & CP_DEVICE.CP_DEVICE_PROBING) == CP_DEVICE.CP_DEVICE_PROBING)  && (stat.cond != CP_COND.CP_COND_ANSWER_ERROR))
				{
					str = " PROBING";
					OnProbing();
				}
			}
			// Lost is raised on every opened report whose CHECK procedure ends with CP_COND_END,
			// even when the state is unchanged.
			if (((stat.state & CP_DEVICE.CP_DEVICE_OPENED) == CP_DEVICE.CP_DEVICE_OPENED) && ((stat.proc == CP_PROC.CP_PROC_CHECK) && (stat.cond == CP_COND.CP_COND_END)))
			{
				this.OnLost();
			}
			// This clears the bit set by ProbeDevice and flattens the reply: "A\r\nB" loses the CR
			// and becomes "A B".
			if (stat.proc == CP_PROC.CP_PROC_PROBE)
			{
				this.state = this.state & ~CP_DEVICE.CP_DEVICE_PROBING;
				string output = stat.text.Replace("\r", "");
				Phone.PhoneDescription = output.Replace("\n", " ");
				this.OnProbed();
			}
			if (stat.proc == CP_PROC.CP_PROC_TEST)
			{
				this.OnTest(stat.text);
			}
			if (stat.proc == CP_PROC.CP_PROC_RESTART)
			{
				this.OnRestart();
			}
		}

		/// <summary>
		/// This only queues the message; nothing reaches handlers until FireMessageChangedEvent
		/// runs.
		/// </summary>
		public void OnMessageReceived(int code, IntPtr data, int length)
		{
			if (queuedData != null)
				queuedData.Enqueue(new CtxMessage(code, data, length));
		}
		
		public void OnDeviceInfoReceived(CP_DEVINFO changeType, cp_dinf changedItem)
		{
			if (DeviceInfoReceived != null)
			{
				DeviceInfoReceived(this, new CtxDevicesListChangedEventArgs(changeType, changedItem));
			}
		}

		private void OnOpening()
		{
			if (this.Opening != null)
			{
				this.Opening(this, new CtxEventArgs(this));
			}
		}

		/// <summary>
		/// If a close was requested while opening, closing is reset first so CloseDevice's guard
		/// lets the close through. A pending connect runs after the Opened handlers.
		/// </summary>
		private void OnOpened()
		{
			if (this.closing)
			{
				this.closing = false;
				this.CloseDevice();
			}
			else
			{
				if (this.Opened != null)
				{
					this.Opened(this, new CtxEventArgs(this));
				}
				if (this.pendingState == CP_DEVICE.CP_DEVICE_CONNECTED)
				{
					this.ConnectDevice();
					this.pendingState = 0;
				}
			}
		}

		/// <summary>
		/// Handlers are cleared before Lost is raised.
		/// </summary>
		private void OnLost()
		{
			this.ClearMessages();
			if (this.Lost != null)
			{
				this.Lost(this, new CtxEventArgs(this));
			}
		}

		private void OnClosing()
		{
			if (this.Closing != null)
			{
				this.Closing(this, new CtxEventArgs(this));
			}
		}

		/// <summary>
		/// Clearing closing here lets a later CloseDevice act on a newly opened device.
		/// </summary>
		private void OnClosed()
		{
			this.ClearMessages();
			this.closing = false;
			if (this.Closed != null)
			{
				this.Closed(this, new CtxEventArgs(this));
			}
		}

		private void OnConnected()
		{
			if (this.Connected != null)
			{
				this.Connected(this, new CtxEventArgs(this));
			}
		}

		private void OnConnecting()
		{
			if (this.Connecting != null)
			{
				this.Connecting(this, new CtxEventArgs(this));
			}
		}

		private void OnProbing()
		{
			if (this.Probing != null)
			{
				this.Probing(this, new CtxEventArgs(this));
			}
		}

		private void OnProbed()
		{
			if (this.Probed != null)
			{
				this.Probed(this, new CtxEventArgs(this));
			}
		}

		private void OnTest(string test)
		{
			if (this.TestReplyReceived != null)
			{
				this.TestReplyReceived(this, new CtxTestEventArgs(test));
			}
		}

		private void OnRestart()
		{
			if (this.Restart != null)
			{
				this.Restart(this, new CtxEventArgs(this));
			}
		}
		#endregion
	}
}
