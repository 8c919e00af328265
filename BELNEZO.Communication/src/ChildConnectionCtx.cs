/*
 * Wraps a child connection context in event arguments and defines the handler signature that
 * receives them; IChildConnectionCtx.DataReceived is declared with this delegate.
 */
using System;
using BELNEZO.Communication.Messages;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.Communication
{
    public class ChildCtxEventArgs : EventArgs
    {
        private IChildConnectionCtx childCtx;

        public IChildConnectionCtx ChildConnectionCtx
        {
            get
            {
                return this.childCtx;
            }
        }

        public ChildCtxEventArgs(IChildConnectionCtx childCtx)
        {
            this.childCtx = childCtx;
        }
    }
    public delegate void ChildEventHandler<CtxEventArgs>(object sender,ChildCtxEventArgs e);
}
