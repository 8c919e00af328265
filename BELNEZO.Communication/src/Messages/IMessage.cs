/*
 * Contract all message types implement: GetData builds the outgoing buffer, SetData parses a
 * received one, and MessageChanged reports updates.
 */
using System;

namespace BELNEZO.Communication.Messages
{
    public interface IMessage
    {
        object Message { get;set; }
        ComProxyNative.DCP_MESSAGES MessageCode { get; }
        int MessageLength { get; }
        IConnectionCtx Connection { get; set; }
        void SetData(IntPtr Data, int length);
        MessageData GetData();
        event EventHandler<MessageEventArgs> MessageChanged;        
    }
}
