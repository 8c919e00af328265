using System;
using BELNEZO.Communication.NativeProxy;

namespace BELNEZO.Communication.Messages
{
    public class MessageEventArgs : EventArgs
    {
        IMessage message;

        public MessageEventArgs(IMessage message)
        {
            this.message = message;
        }

        public IMessage Message
        {
            get { return message; }
        }
 
    }

}
