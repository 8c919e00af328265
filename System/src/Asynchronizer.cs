namespace System
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// Provides the ability to execute methods asynchronously and notify the result.
    /// </summary>
    public class Asynchronizer
    {
        
        /// <summary>
        /// Initializes a new instance of the Asynchronizer class.
        /// </summary>
        /// <param name="owner">The control to which the methods outcome are applied.</param>
        internal Asynchronizer(object owner)
        {
            // doEvents starts true, so Invoke keeps the message loop running while it waits
            // whenever it is called on a thread that has one.
            this.doEvents = true;
            this.cancel = false;
            this.synchronizingObject = null;
            this.busy = false;
            this.owner = owner;

        }

        /// <summary>
        /// The control to which the methods outcome are applied.
        /// </summary>
        private object owner;

        /// <summary>
        /// The busy flag.
        /// </summary>
        private volatile bool busy;

        /// <summary>
        /// Indicates whether the executor has to DoEvents on waiting.
        /// </summary>
        private volatile bool doEvents;

        /// <summary>
        /// Indicates operation should be aborted whenever possible.
        /// </summary>
        private bool cancel;

        /// <summary>
        /// The callback to return to after an asynchronous call is completed.
        /// </summary>
        private Delegate callback;

        /// <summary>
        /// Occurs when the Busy Property has changed.
        /// </summary>
        internal event EventHandler BusyChanged;

        /// <summary>
        /// Gets a bool indicating whether the owner is busy.
        /// </summary>
        internal bool Busy
        {
            get { return this.busy; }
        }

        /// <summary>
        /// Gets or sets a bool value indicating whether an ongoing synchronous execution should be aborted whenever possible.
        /// </summary>
        public bool Cancel
        {
            set { this.cancel = value; }
            get { return this.cancel; }
        }

        /// <summary>
        /// Gets or sets a bool value indicating whether the executing thread should execute events on waiting.
        /// </summary>
        internal bool DoEvents
        {
            set { this.doEvents = value; }
            get { return this.doEvents; }
        }

        /// <summary>
        /// The System.ComponentModel.ISynchronizeInvoke object to use for marshaling calls.
        /// </summary>
        private ISynchronizeInvoke synchronizingObject;
        
        /// <summary>
        /// Define a delegate with signature matching the non-generic versions of the members BeginInvoke, EndInvoke and Invoke.
        /// </summary>
        /// <param name="method">The delegate to invoke.</param>
        /// <returns>The result of the invocation.</returns>
        private delegate object DynamicInvokeDelegate(Delegate method, params object[] args);

        /// <summary>
        /// Gets or sets the object used to marshal event-handler calls.
        /// </summary>
        /// <value>An System.ComponentModel.ISynchronizeInvoke.</value>
        [Category("Behavior")]
        [DefaultValue((string)null)]
        [Description("Gets or sets the object used to marshal event-handler calls when they are raised.")]
        internal ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                return synchronizingObject;
            }
            set
            {
                synchronizingObject = value;
            }
        }

        /// <summary>
        /// Wrap arguments in an array of arguments.
        /// </summary>
        /// <param name="args">Arguments to be wrapped.</param>
        /// <returns>An array of arguments.</returns>
        internal static object[] WrapAgs(params object[] args)
        {
            return args;
        }

        /// <summary>
        /// Throws an Exception exception if the busy flag is already set and sets it otherwise.
        /// Resets the abort flag and fires the BusyChanged event. See also UnsetBusy(). 
        /// </summary>
        private void SetBusy()
        {
            // Only one call may run at a time. A second Invoke or BeginInvoke before the first
            // ends throws, and this includes calls from UI handlers run by DoEvents during a wait.
            if (this.busy)
            {
                throw new Exception();
            }
            this.busy = true; // Set the busy flag.
            // Cancel is reset for each new call, so a request aimed at an earlier call does not
            // stop this one.
            this.cancel = false; // Reset the abort flag.
            this.Notify(BusyChanged);
        }

        /// <summary>
        /// Unsets the busy flag and notifies the finish. See also SetBusy().
        /// </summary>
        private void UnsetBusy()
        {
            this.busy = false; // Reset the busy flag.
            this.Notify(BusyChanged);
        }

        /// <summary>
        /// Acts on behalf of a delegate accessing it dynamically.
        /// </summary>
        /// <param name="method">A delegate wrapping the method supposed to be nvokable.</param>
        /// <param name="args">The arguments to be invoked.</param>
        /// <returns>The value returned by the invokation.</returns>
        private object DynamicInvoke(Delegate method, params object[] args)
        {
            return method.DynamicInvoke(args);
        }

        /// <summary>
        /// Executes a method of an object in the thread of the object.
        /// </summary>
        /// <param name="method">A delegate wrapping the method to be executed.</param>
        /// <param name="args">An array of objects that are the arguments to pass to method..</param>
        /// <returns>An System.Object representing the return value of the executed method.</returns>
        internal object Invoke(Delegate method, params object[] args)
        {
            this.SetBusy();
            try
            {
                // Application.MessageLoop is true only on a thread with a message loop. There the
                // method runs on a pool thread while this thread keeps processing messages.
                // Elsewhere it runs directly on the calling thread.
                if (this.doEvents && Windows.Forms.Application.MessageLoop)
                {
                    // blocks the thread asynchronously but doesn't aborts it if an Abort exception is thrown in the main thread while waiting
                    DynamicInvokeDelegate invoker = new DynamicInvokeDelegate(DynamicInvoke);
                    IAsyncResult asyncResult = invoker.BeginInvoke(method, args, null, null);
                    // Setting Cancel ends the message pumping, but EndInvoke below still waits
                    // until the method finishes. The method itself is not stopped.
                    while (!asyncResult.IsCompleted && !this.cancel)
                    {
                        Windows.Forms.Application.DoEvents();
                    }
                    return invoker.EndInvoke(asyncResult);
                }
                // blocks the thread synchronously but aborts if an Abort exception is thrown in the main thread while waiting
                return method.DynamicInvoke(args);
            }
            catch (Exception exception)
            {
                // DynamicInvoke wraps the method's exception in TargetInvocationException, so the
                // inner one is rethrown to give callers the original type. Its stack trace starts
                // again here.
                throw exception.InnerException;
            }
            finally
            {
                // Busy is cleared whether the method returned or threw.
                this.UnsetBusy();
            }
        }

        /// <summary>
        /// General-purpose call to doing an asynchronous method call.
        /// </summary>
        /// <param name="method">A delegate wrapping the method to be called.</param>
        /// <param name="args">The method parameters.</param>
        /// <returns>Any State object passed to it when it's called.</returns>
        internal IAsyncResult BeginInvoke(Delegate method, object[] args, Delegate callback, object state)
        {
            // Busy is set here and cleared in MethodCallback on a pool thread, so the second
            // BusyChanged comes from that thread unless SynchronizingObject marshals it.
            this.SetBusy();
            DynamicInvokeDelegate invoker = new DynamicInvokeDelegate(DynamicInvoke);
            // A single stored callback is enough because the busy flag allows only one call at a
            // time.
            this.callback = callback;
            // The delegate's BeginInvoke runs DynamicInvoke on a thread pool thread and calls
            // MethodCallback when it ends.
            return invoker.BeginInvoke(method, args, new AsyncCallback(MethodCallback), state);
        }

        /// <summary>
        /// Retrieves the results of the asynchronous method call.
        /// </summary>
        /// <param name="asyncResult">The AsyncResult that was returned when asynchronously called method.</param>
        /// <returns>The result of the method called in the BeginInvoke call.</returns>
        internal object EndInvoke(IAsyncResult asyncResult)
        {
            // EndInvoke calls will block until the asynchronous call has finished    
            AsyncResult result = (AsyncResult)asyncResult;
            // The cast succeeds only for results returned by this class's BeginInvoke, whose
            // AsyncDelegate is a DynamicInvokeDelegate.
            DynamicInvokeDelegate del = (DynamicInvokeDelegate)result.AsyncDelegate;
            return del.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Called when the method call has finished.
        /// Combines all results with pertinent values and invokes the closing call to a good-practice-concerned caller with it.
        /// </summary>
        /// <param name="asyncResult">The call status information.</param>
        private void MethodCallback(IAsyncResult asyncResult)
        {
            // The callback gets three arguments in this order: the return value, the caller's
            // state, and the exception, which is null on success.
            object[] sendingArgs = new object[3];
            try
            {
                // Busy is cleared before the result is read, so BusyChanged handlers run before
                // the callback and may already start a new call.
                this.UnsetBusy();
                // EndInvoke calls will block until the asynchronous call has finished    
                AsyncResult result = (AsyncResult)asyncResult;
                DynamicInvokeDelegate del = (DynamicInvokeDelegate)result.AsyncDelegate;

                sendingArgs[0] = del.EndInvoke(asyncResult);
                sendingArgs[1] = asyncResult.AsyncState;
                sendingArgs[2] = null;
            }
            catch (Exception exception)
            {
                sendingArgs[0] = null;
                sendingArgs[1] = asyncResult.AsyncState;
                // The inner exception is the method's own exception, unwrapped from the
                // TargetInvocationException raised by DynamicInvoke.
                sendingArgs[2] = exception.InnerException;
            }
            // An object[] passed to a params parameter is used as the array itself, so its three
            // elements become three separate arguments.
            callback.DynamicInvoke(WrapAgs(sendingArgs));
        }

        /// <summary>
        /// Raises a specific event in a thread-safe way and in the executing thread.
        /// </summary>
        /// <param name="method">A delegate wrapping the event to raise.</param>
        internal void Notify(Delegate method)
        {
            // The short form always raises the event synchronously with empty EventArgs.
            this.Notify(method, new EventArgs(), true);
        }

        /// <summary>
        /// Raises a specific event in a thread-safe way and in the executing thread.
        /// </summary>
        /// <param name="method">A delegate wrapping the event to raise.</param>
        /// <param name="e">The event arguments to pass to the event.</param>
        /// <param name="synchronously">true to execute the event synchronously, false asynchronously.</param>
        internal void Notify(Delegate method, EventArgs e, bool synchronously)
        {
            if (method != null)
            {
                // Without a SynchronizingObject, handlers run on the raising thread, which after
                // BeginInvoke is a pool thread. The sender is the owner, not this object.
                if (this.synchronizingObject == null)
                {
                    method.DynamicInvoke(WrapAgs(this.owner, e));
                }
                else
                {
                    if (synchronously)
                    {
                        // Invoke blocks until the target thread has run the handler. On that
                        // thread already, the handler is called directly.
                        if (this.synchronizingObject.InvokeRequired)
                        {
                            this.synchronizingObject.Invoke(method, WrapAgs(this.owner, e));
                        }
                        else
                        {
                            method.DynamicInvoke(WrapAgs(this.owner, e));
                        }
                    }
                    else
                    {
                        // BeginInvoke queues the handler and returns at once, so exceptions from
                        // the handler do not reach this method.
                        this.synchronizingObject.BeginInvoke(method, WrapAgs(this.owner, e));
                    }
                }
            }
        }
    }
}
