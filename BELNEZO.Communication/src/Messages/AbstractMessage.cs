/*
 * Base for protocol messages. It holds an optional connection context and raises MessageChanged
 * through OnMessageChanged. Each subclass supplies the message code, the length, the payload
 * object, and the conversion to and from a native buffer (GetData and SetData).
 */
using System;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.Communication.Messages
{
    public abstract class AbstractMessage : IMessage
	{
        public event EventHandler<MessageEventArgs> MessageChanged;
        protected IConnectionCtx connection;

		public AbstractMessage()
		{
            this.connection = null;
        }

        public AbstractMessage(IConnectionCtx connection)
        {
            this.connection = connection;
        }

        public virtual IConnectionCtx Connection
        {
            get
            {
                return this.connection;
            }
            set
            {
                // Only an actual change is stored, and no event is raised here; MessageChanged
                // reflects payload changes, not connection changes.
                if (this.connection != value)
                {
                    connection = value;
                }
            }
        }

        abstract public DCP_MESSAGES MessageCode
        {
            get;
        }
        abstract public int MessageLength
        {
            get;
        }
        abstract public object Message
        {
            get;
            set;
        }
        abstract public MessageData GetData();
        abstract public void SetData(IntPtr Data, int length);

        /// <summary>
        /// The SetData overrides that parse an incoming buffer call this; with no handlers attached
        /// it does nothing.
        /// </summary>
        protected void OnMessageChanged()
        {
            if (MessageChanged != null)
            {
                MessageChanged(this, new MessageEventArgs(this));
            }
        }
	}
}
