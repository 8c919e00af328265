/*
 * Has no payload in either direction: Message always reads null and ignores assignments,
 * MessageLength is 0, GetData returns an empty buffer, and SetData does nothing.
 */
using System;

namespace BELNEZO.Communication.Messages
{
    /// <summary>
    /// Message that corresponds to DCP_MESSAGES.CMD_READY
    /// </summary>
    public class ReadyMessage : AbstractMessage
    {
        public ReadyMessage()
            :
            base()
        { }


        public ReadyMessage(IConnectionCtx connection)
            :
            base(connection)
        { }


        #region IMessage Members

        public override object Message
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public override ComProxyNative.DCP_MESSAGES MessageCode
        {
            get
            {
                return ComProxyNative.DCP_MESSAGES.CMD_READY;
            }
        }

        public override int MessageLength
        {
            get
            {
                return 0;
            }
        }

        public override MessageData GetData()
        {
            return new MessageData(0);
        }

        /// <summary>
        /// Unlike the other message types, receiving data here does not raise MessageChanged.
        /// </summary>
        public override void SetData(IntPtr Data, int length)
        {
        }

        #endregion
    }
}
