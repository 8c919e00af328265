/*
 * Carries one IMessage to event handlers; the message is set once in the constructor and exposed
 * read-only.
 */
using System;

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
