using System;

namespace BELNEZO.Communication
{
    /// <summary>
    /// EventHandler delegate that takes <see cref="BELNEZO.Communication.CtxStateChangedEventArgs"/>
    /// as parameter. Used to subscribe to <see cref="BELNEZO.Communication.IDCP.StateChanged"/> event
    /// </summary>
    public delegate void CtxStateChangedEventHandler(object sender, CtxStateChangedEventArgs e);
}
