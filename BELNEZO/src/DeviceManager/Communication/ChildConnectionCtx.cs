using System;
using System.Collections.Generic;
using System.ComponentModel;

using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.DeviceManager.Communication
{
	/// <summary>
	/// Child connection that dispatches data received by its parent connection to the subscribed messages.
	/// </summary>
	[ToolboxItem(false)]
	public class ChildConnectionCtx : System.Windows.Forms.Control, BELNEZO.Communication.IChildConnectionCtx
	{
		#region Private variables

		private IConnectionCtx			parent;
		private	bool					inCycle;
		private List<IMessage>		    messages;
		private Queue<IMessage>		    addMessageQueue;
		private Queue<IMessage>		    removeMessageQueue;
		/// <summary>
		/// Received data waits here until FireMessageChangedEvent drains it, so delivery to
		/// messages happens on the caller of that method, not on the receiving side.
		/// </summary>
		private Queue<CtxMessage>		queuedData;

		# endregion

		#region Delegate Method

		private event ChildEventHandler<CtxEventArgs>	dataReceived;

		#endregion
		
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the ChildConnectionCtx.
		/// </summary>
		public ChildConnectionCtx(IConnectionCtx parent) :
			base()
		{
			this.parent		    	= parent;
			this.inCycle		    = false;
			this.messages    	    = new List<IMessage>();
			this.addMessageQueue 	= new Queue<IMessage>();
			this.removeMessageQueue = new Queue<IMessage>();
			this.queuedData	    	= new Queue<CtxMessage>();

			// Forces the window handle to exist at construction so the control can be used for
			// marshalling before it is ever shown.
			CreateControl();
		}

		#endregion

		#region IChildConnectionCtx Members
		
		/// <summary>
		/// Marked event informing about data arrival.
		/// </summary>
		public event ChildEventHandler<CtxEventArgs>	DataReceived
		{
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
                dataReceived = (ChildEventHandler<CtxEventArgs>)Delegate.Combine(dataReceived, value);
			}
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
                dataReceived = (ChildEventHandler<CtxEventArgs>)Delegate.Remove(dataReceived, value);
			}
		}

		/// <summary>
		/// Gets the parent connection.
		/// </summary>
		public IConnectionCtx	ParentConnection
		{
			get { return this.parent; }
		}

		/// <summary>
		/// Close this connection. Removes all subscribed messages.
		/// </summary>
		public bool			Close()
		{
			// While messages are being iterated the list cannot be cleared, so each one is queued
			// for removal after the current dispatch pass.
			if (inCycle)
			{
				foreach (IMessage message in messages)
					removeMessageQueue.Enqueue(message);
			}
			else messages.Clear();

			return true;
		}

		/// <summary>
		/// Method for firing event.
		/// </summary>
		public void		FireMessageChangedEvent()
		{
			CtxMessage val;
			lock(this)
			{
                while (queuedData.Count > 0)
                {
                    val = queuedData.Dequeue();
                    
                    if (val != null)
                    {
                        #region Update the data in the matching messages

                        // While inCycle is set, subscribe and revoke calls made from message
                        // handlers are deferred to the queues below, because the list is being
                        // enumerated.
                        inCycle = true;

                        foreach (IMessage message in messages)
                            if ((int)message.MessageCode == val.code)
                                message.SetData(val.data, val.len);

                        inCycle = false;
                        #endregion

                        #region Update the messages structure

                        #region Add messages
                        // Additions are applied before removals, so a message queued for both in
                        // one pass ends up removed.
                        while (addMessageQueue.Count > 0)
                        {
                            IMessage message = addMessageQueue.Dequeue();

                            InvokeMessage(message);
                        }
                        #endregion

                        #region Remove messages
                        while (removeMessageQueue.Count > 0)
                        {
                            IMessage message = removeMessageQueue.Dequeue();

                            RevokeMessage(message);
                        }
                        #endregion

                        #endregion
                    }
                }
            }
		}

		/// <summary>
		/// Send message to the requested connection.
		/// </summary>
		public bool	SendMessage(IMessage message)
		{
			if (this.parent != null && message != null)
			{
				InvokeMessage(message);

				// The message is subscribed before sending so a fast reply is not missed; the
				// parent is always asked not to invoke it again.
				return parent.SendMessage(message, false);
			}
			else return false;
		}

		/// <summary>
		/// Send message to the requested connection.
		/// </summary>
		public bool	SendMessage(IMessage message, bool performInvoke)
		{
			if (this.parent != null && message != null)
			{
				if (performInvoke) InvokeMessage(message);

				return parent.SendMessage(message, false);
			}
			else
				return false;
		}

		/// <summary>
		/// Subscribe a new message in the messages collection.
		/// </summary>
		/// <param name="message">A new message.</param>
		/// <returns>If a new message is successfully added, return <c>true</c>, in any other case - <c>false</c>.</returns>
		public bool	InvokeMessage(IMessage message)
		{
            if (!messages.Contains(message))
            {
                // During a dispatch pass a duplicate request returns false instead of queueing the
                // message twice.
                if (inCycle && !addMessageQueue.Contains(message)) //locked when sending telegram to the device 
                {
                    addMessageQueue.Enqueue(message);

                    return true;
                }
                else
                {
                    // This false branch is reached only when inCycle is set and the message is
                    // already queued.
                    if (!inCycle)
                    {
                        messages.Add(message);

                        return true;
                    }
                }
            }

			return false;
		}

		/// <summary>
		/// Revoke a message in the messages collection.
		/// </summary>
		/// <param name="message">A message in the messages collection.</param>
		public bool	RevokeMessage(IMessage message)
		{
            if (messages.Contains(message))
            {
                if (inCycle && !removeMessageQueue.Contains(message)) //locked when sending telegram to the device 
                {
                    removeMessageQueue.Enqueue(message);

                    return true;
                }
                else
                {
                    if (!inCycle)
                    {
                        messages.Remove(message);

                        return true;
                    }
                }
            }

			return false;
		}

		/// <summary>
		/// Method implementing the Received data event.
		/// </summary>
		public void	OnMessageReceived(CtxMessage data)
		{
			// Null data, a zero pointer or a zero length are dropped without raising DataReceived.
			if (data != null && data.data != IntPtr.Zero && data.len != 0 && queuedData != null)
			{
				lock(this)
					queuedData.Enqueue(data);

				OnDataReceived();
			}
		}

		/// <summary>
		/// Raises the DataReceived event.
		/// </summary>
		private void		OnDataReceived()
		{
			if (dataReceived != null)
				dataReceived(this, new ChildCtxEventArgs(this));
        }

		#endregion
    }
}
