using System;

namespace BELNEZO.Communication
{
	/// <summary>
	/// This is a event argument class for Communication State Changed event
	/// Passes as a second param to Context OnStateChanged event
	/// </summary>
	public class CtxStateChangedEventArgs : EventArgs
	{
		#region Data

		private CtxStates prev;						// prev value of state code
		private CtxStates current;					// current value of state code

		#endregion // Data

		#region ctor/dtor

		/// <param name="prev">previous value of state code</param>
		/// <param name="current">current valie of state code</param>
		public CtxStateChangedEventArgs(CtxStates prev, CtxStates current)
		{
			// Set only here and exposed through read-only properties, so every handler of one
			// event sees the same pair of states.
			this.prev = prev;
			this.current = current;
		}
		#endregion // ctor/dtor

		#region Properties

		/// <summary>
		/// Gets a previous value of state code
		/// </summary>
		public CtxStates PreviousState { get { return prev; } }

		/// <summary>
		/// Gets a current value of state code
		/// </summary>
		public CtxStates CurrentState { get { return current; } }
		#endregion // Properties
	}
}
