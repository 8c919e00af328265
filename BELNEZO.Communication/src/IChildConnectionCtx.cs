/*
 * Contract for a connection created under a parent IConnectionCtx. It repeats the parent's send,
 * invoke and revoke calls and raises DataReceived, with OnMessageReceived taking incoming
 * CtxMessage data.
 */
using BELNEZO.Communication.Messages;

namespace BELNEZO.Communication
{
    public interface IChildConnectionCtx
    {
        event ChildEventHandler<CtxEventArgs> DataReceived;
        IConnectionCtx ParentConnection { get; }
        /// <summary>
        /// Closes the child connection
        /// </summary>
        /// <returns>true</returns>
        bool Close();
        void OnMessageReceived(CtxMessage data);
        void FireMessageChangedEvent();
        bool SendMessage(IMessage message);
        bool SendMessage(IMessage message, bool performInvoke);
        bool InvokeMessage(IMessage message);
        bool RevokeMessage(IMessage message);

    }
}
