using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace System.Windows.Forms {
    /// <summary>
    /// A data object that a drop target may extract asynchronously through IAsyncOperation, so
    /// that slow data does not hold up the drag source.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AsyncDataObject : DataObject, IAsyncOperation {
        private bool isAsync;
        private bool inOperation;

        /// <summary>
        /// Raised when the drop target ends the asynchronous operation.
        /// </summary>
        public event EventHandler StopAsynchOperation;

        public AsyncDataObject() {
        }

        public AsyncDataObject(System.Runtime.InteropServices.ComTypes.IDataObject data)
            : base(data) {
        }

        public AsyncDataObject(string format, object data)
            : base(format, data) {
        }

        public int SetAsyncMode(bool doOpAsync) {
            isAsync = doOpAsync;
            return 0;
        }

        public int GetAsyncMode(out bool isOpAsync) {
            isOpAsync = isAsync;
            return 0;
        }

        public int StartOperation(IBindCtx bcReserved) {
            inOperation = true;
            return 0;
        }

        public int InOperation(out bool inAsyncOp) {
            inAsyncOp = inOperation;
            return 0;
        }

        public int EndOperation(uint hResult, IBindCtx bcReserved, DragDropEffects effects) {
            inOperation = false;
            OnStopAsynchOperation(EventArgs.Empty);
            return 0;
        }

        protected virtual void OnStopAsynchOperation(EventArgs e) {
            if (StopAsynchOperation != null) {
                StopAsynchOperation(this, e);
            }
        }
    }
}
