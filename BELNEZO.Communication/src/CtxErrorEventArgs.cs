/*
 * Pairs a connection context with an error text for error notifications. Both values are fixed by
 * the constructor and only readable afterwards, and neither is checked for null.
 */
using System;

namespace BELNEZO.Communication
{
    public class CtxErrorEventArgs:EventArgs
    {
        private IConnectionCtx ctx;
        private string error;


        public IConnectionCtx Context
        {
            get
            {
                return this.ctx;
            }
        }

        public string Error
        {
            get
            {
                return this.error;
            }
        }

        public CtxErrorEventArgs(IConnectionCtx ctx, string error)
        {
            this.ctx = ctx;
            this.error = error;
        }
    }
}
