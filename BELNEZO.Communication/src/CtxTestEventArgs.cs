using System;
using System.Net.Sockets;

namespace BELNEZO.Communication
{
  /// <summary>
	/// Used in the ConnectionCtx PingEvent events.
  /// </summary>
  public class CtxTestEventArgs : EventArgs
  {
    private string testReply;

    /// <summary>
    /// Keeps the reply exactly as passed in, so TestReply can be null.
    /// </summary>
    public CtxTestEventArgs(String reply)
    {
      this.testReply = reply;
    }

    public string TestReply
    {
      get
      {
        return testReply;
      }
    }
  }
}
