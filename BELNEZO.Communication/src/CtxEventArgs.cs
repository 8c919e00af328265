/*
 * Event argument carrying the connection context an event concerns; IConnectionCtx's lifecycle
 * events, such as Opened and Closed, use it.
 */
using System;

namespace BELNEZO.Communication
{
    public class CtxEventArgs:EventArgs
    {
        private IConnectionCtx ctx;

        public IConnectionCtx Context
        {
            get
            {
                return this.ctx;
            }
        }

        public CtxEventArgs(IConnectionCtx ctx)
        {
            this.ctx = ctx;
        }
    }
}
