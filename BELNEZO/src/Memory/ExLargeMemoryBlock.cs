/*
 * Reads a range of target memory over a connection and keeps it as an address plus a byte buffer,
 * which can be saved to and loaded from XML or binary serialization. ReceiveFromTarget checks the
 * range, allocates the buffer, subscribes the reusable request message and sends a block-split
 * memory-list request. getMemoryListMsg_MessageChanged copies each returned block into place,
 * reports progress and, after a reply's last message, finishes or requests the remaining bytes.
 * Requests and replies are matched by this object's hash code.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using BELNEZO.Communication;
using BELNEZO.Communication.Messages;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.Memory
{
    [Serializable]
    public class ExLargeMemoryBlock
    {
        private uint address;
        private byte[] buffer;
        /// <summary>
        /// Running total of data bytes copied in the current transfer. It drives progress and
        /// decides whether a follow-up request is needed.
        /// </summary>
        [NonSerialized] private uint bytesReceived;
        /// <summary>
        /// Previous contents, kept only while re-reading the same address and length, and compared
        /// with the new buffer on completion.
        /// </summary>
        [NonSerialized] private byte[] oldBuffer;
        [NonSerialized] private bool changed;
        /// <summary>
        /// Single request message reused for every request. Its Connection is non-null only while a
        /// transfer is active, which is what Filling reports.
        /// </summary>
        [NonSerialized] private MemListGetMessage getMemoryListMsg;

        /// <summary>
        /// The field target keeps subscribers out of serialization.
        /// </summary>
        [field: NonSerialized] public event EventHandler ReceiveStarted;
        [field: NonSerialized] public event ProgressChangedEventHandler ProgressChanged;
        [field: NonSerialized] public event EventHandler ReceiveCompleted;
        [field: NonSerialized] public event ErrorEventHandler ReceiveFailed;

        public ExLargeMemoryBlock()
        {
            address = default;
            buffer = default;
            bytesReceived = default;
            oldBuffer = default;
            changed = default;
            // The message object exists from construction; after deserialization it is recreated
            // in InitializeNonSerializedValues.
            getMemoryListMsg = new MemListGetMessage();
        }

        ~ExLargeMemoryBlock()
        {
            // Revokes any pending request and detaches this object's handlers from the message and
            // the connection.
            Unsubscribe();
        }

        #region XML Members

        /// <summary>
        /// Document node path.
        /// </summary>
        public string NodePath
        {
            get { return "ExLargeMemoryBlock"; }
        }

        /// <summary>
        /// Converts object to an XML element.
        /// </summary>
        /// <param name="doc">Target XML document.</param>
        /// <returns>XML element.</returns>
        public XmlElement ToXMLElement(XmlDocument doc)
        {
            XmlElement node = doc.CreateElement(NodePath);
            try
            {
                XmlElement addressNode = doc.CreateElement("Address");
                addressNode.InnerText = address.ToString();
                node.AppendChild(addressNode);
                XmlElement contentNode = doc.CreateElement("Content");
                // Convert.ToBase64String throws on a null buffer, so a block that was never filled
                // returns null from the catch instead of an element.
                contentNode.InnerText = System.Convert.ToBase64String(buffer);
                node.AppendChild(contentNode);
            }
            catch
            {
                node = null;
            }
            return node;
        }

        /// <summary>
        /// Gets object configuration from XML element.
        /// </summary>
        /// <param name="node">XML element.</param>
        /// <returns>True if element is valid or else otherwise.</returns>
        public bool FromXMLElement(XmlElement node)
        {
            bool result = false;
            if (node != null && node.Name == NodePath)
            {
                // Reset runs first so a missing Address or Content child leaves 0 or null rather
                // than stale data. Unknown children are ignored, and a repeated child overwrites
                // the earlier one.
                Reset();
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    XmlNode child = node.ChildNodes[i];
                    switch (child.Name)
                    {
                        case "Address":
                            // Parse errors from ToUInt32 or FromBase64String are not caught and
                            // propagate to the caller.
                            address = System.Convert.ToUInt32(child.InnerText);
                            break;
                        case "Content":
                            buffer = System.Convert.FromBase64String(child.InnerText);
                            break;
                    }
                }
                // Returns true whenever the element name matches, even when no child is
                // recognised.
                result = true;
            }
            return result;
        }

        #endregion

        #region ExLargeMemoryBlock methods and properties

        /// <summary>
        /// Gets address of memory block.
        /// </summary>
        public uint Address
        {
            get { return address; }
        }

        /// <summary>
        /// Gets buffer of memory block.
        /// </summary>
        public byte[] Buffer
        {
            get { return buffer; }
        }

        /// <summary>
        /// Gets if downloading
        /// </summary>
        public bool Filling
        {
            get { return getMemoryListMsg != null && getMemoryListMsg.Connection != null; }
        }

        /// <summary>
        /// Gets whether or not the last receive operation changed the data of memory block.
        /// </summary>
        public bool Changed
        {
            get { return changed; }
        }

        /// <summary>
        /// Initialize memory block data.
        /// </summary>
        public void Reset()
        {
            // Clears data only; subscriptions and any in-flight request are left untouched.
            address = 0;
            buffer = null;
            bytesReceived = 0;
            oldBuffer = null;
            changed = false;
        }

        /// <summary>
        /// Subscribes events for processing of messages.
        /// </summary>
        protected void Subscribe()
        {
            if (getMemoryListMsg != null)
            {
                getMemoryListMsg.MessageChanged += new EventHandler<MessageEventArgs>(getMemoryListMsg_MessageChanged);
                // The Closed handler can only be attached when Connection is already set, so the
                // connection must be assigned before Subscribe is called.
                if (getMemoryListMsg.Connection != null)
                {
                    getMemoryListMsg.Connection.Closed += new EventHandler<CtxEventArgs>(getMemoryListMsg_ConnectionClosed);
                }
            }
        }

        /// <summary>
        /// Unsubscribes events.
        /// </summary>
        protected void Unsubscribe()
        {
            if (getMemoryListMsg != null)
            {
                // Removing a newly created delegate works because delegates compare by target and
                // method.
                getMemoryListMsg.MessageChanged -= new EventHandler<MessageEventArgs>(getMemoryListMsg_MessageChanged);
                if (getMemoryListMsg.Connection != null)
                {
                    // Revokes the outstanding request, then clears Connection, which makes Filling
                    // false.
                    getMemoryListMsg.Connection.RevokeMessage(getMemoryListMsg);
                    getMemoryListMsg.Connection.Closed -= new EventHandler<CtxEventArgs>(getMemoryListMsg_ConnectionClosed);
                    getMemoryListMsg.Connection = default;
                }
            }
        }

        /// <summary>
        /// Initiates the asynchronous receive data of memory block using the specified connection, address and size.
        /// </summary>
        /// <param name="connection">Connection that will be used to receive.</param>
        /// <param name="address">Address memory block.</param>
        /// <param name="size">Size memory block.</param>
        /// <returns>True if the request was successfully sent.</returns>
        public bool ReceiveFromTarget(IConnectionCtx connection, uint address, uint size)
        {
            bool result = false;
            if (connection == null) throw new ArgumentNullException("connection");
            // Ensures address + size fits in a uint, which the block arithmetic relies on. For
            // example, address 4294967040 with size 512 gives uint.MaxValue - 512 = 4294966783,
            // which is smaller than the address, so the call throws.
            if (address > uint.MaxValue - size) throw new ArgumentOutOfRangeException("size");
            // The previous buffer is kept only for a re-read of the identical range. Otherwise
            // oldBuffer is null and the completed read always reports Changed.
            oldBuffer = this.address == address && buffer != null && buffer.Length == size ? buffer : null;
            this.address = address;
            buffer = new byte[size];
            Array.Clear(buffer, 0, buffer.Length);
            bytesReceived = 0;
            // Detaches from any earlier transfer before switching connections, so handlers are
            // never attached twice and a stale request is revoked.
            Unsubscribe();
            getMemoryListMsg.Connection = connection;
            Subscribe();
            RaiseReceiveStarted();
            // A zero-size read completes synchronously with 100% progress and still returns false,
            // since result is never set on this path.
            if (buffer.Length <= 0)
            {
                RaiseProgressChanged(100);
                Unsubscribe();
                RaiseReceiveCompleted();
            }
            else if (!(result = getMemoryListMsg.Connection.IsConnected))
            {
                RaiseReceiveFailed(new Exception("Connection is not opened."));
                Unsubscribe();
            }
            else
            {
                // Only the first request is sent here; the rest of a large range is requested from
                // the message handler.
                getMemoryListMsg.Message = CreateMemoryListRequestMessage(this.address, (uint)buffer.Length);
                if (!(result = getMemoryListMsg.Connection.SendMessage(getMemoryListMsg)))
                {
                    RaiseReceiveFailed(new Exception("Message not sent."));
                    Unsubscribe();
                }
            }
            return result;
        }

        private dcp_mem_list_req CreateMemoryListRequestMessage(uint address, uint size)
        {
            dcp_mem_list_req message = new dcp_mem_list_req();
            // The hash code, as a uint, is the handle the response handler uses to recognise
            // replies meant for this block.
            message.list_info.handle = (uint)GetHashCode();
            // Computes the number of blocks needed, capped per message. A size of 2.5 times
            // MAX_MEMBLOCK_SIZE gives ceil(2.5) = 3 blocks. If the count exceeds
            // MAX_MEM_ADDR_LIST_BLOCKS, only that many full blocks are requested and the handler
            // asks for the remainder later.
            message.list_info.num = Math.Min((uint)Math.Ceiling((double)size / MAX_MEMBLOCK_SIZE), MAX_MEM_ADDR_LIST_BLOCKS);
            message.mem_d = new dcp_mem_block_descr[message.list_info.num];
            for (int i = 0; i < message.mem_d.Length; i++)
            {
                dcp_mem_block_descr block = message.mem_d[i] = new dcp_mem_block_descr();
                block.addr = address + (uint)(i * MAX_MEMBLOCK_SIZE);
                // Each block is full size except a final partial one, which gets the remainder:
                // for 2.5 blocks' worth, the lengths are MAX, MAX and half of MAX. The earlier
                // range check keeps address + size from wrapping.
                block.len = Math.Min((address + size) - block.addr, MAX_MEMBLOCK_SIZE);
            }
            return message;
        }

        /// <summary>
        /// NonSerialized fields are default after deserialization, so the message object must be
        /// recreated here. Otherwise ReceiveFromTarget would fail on a null getMemoryListMsg.
        /// </summary>
        [OnDeserialized]
        void InitializeNonSerializedValues(StreamingContext context)
        {
            getMemoryListMsg = new MemListGetMessage();
            bytesReceived = 0;
            oldBuffer = null;
            changed = false;
        }

        #endregion

        #region Event Invocators

        /// <summary>
        /// Raises the ReceiveStarted event.
        /// </summary>
        protected void RaiseReceiveStarted()
        {
            OnReceiveStarted(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the ProgressChanged event.
        /// </summary>
        /// <param name="progressPercentage">The percentage of an asynchronous operation that has been completed.</param>
        protected void RaiseProgressChanged(int progressPercentage)
        {
            OnProgressChanged(new ProgressChangedEventArgs(progressPercentage, null));
        }

        /// <summary>
        /// Raises the ReceiveCompleted event.
        /// </summary>
        protected void RaiseReceiveCompleted()
        {
            OnReceiveCompleted(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the ReceiveFailed event.
        /// </summary>
        /// <param name="exception">A Exception that represents the error that occurred.</param>
        protected void RaiseReceiveFailed(Exception exception)
        {
            OnReceiveFailed(new ErrorEventArgs(exception));
        }

        /// <summary>
        /// Raises the ReceiveStarted event.
        /// </summary>
        /// <param name="e">A EventArgs that contains the event data.</param>
        private void OnReceiveStarted(EventArgs e)
        {
            // Each invocator does nothing when its event has no subscribers.
            if (ReceiveStarted != null)
            {
                ReceiveStarted(this, e);
            }
        }

        /// <summary>
        /// Raises the ProgressChanged event.
        /// </summary>
        /// <param name="e">A ProgressChangedEventArgs that contains the event data.</param>
        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the ReceiveCompleted event.
        /// </summary>
        /// <param name="e">A EventArgs that contains the event data.</param>
        private void OnReceiveCompleted(EventArgs e)
        {
            if (ReceiveCompleted != null)
            {
                ReceiveCompleted(this, e);
            }
        }

        /// <summary>
        /// Raises the ReceiveFailed event.
        /// </summary>
        /// <param name="e">A ErrorEventArgs that contains the event data.</param>
        private void OnReceiveFailed(ErrorEventArgs e)
        {
            if (ReceiveFailed != null)
            {
                ReceiveFailed(this, e);
            }
        }

        #endregion

        #region Handlers

        private void getMemoryListMsg_MessageChanged(object sender, MessageEventArgs e)
        {
            if (e.Message != null)
            {
                dcp_mem_list_res msg = e.Message.Message as dcp_mem_list_res;
                // Ignores other message types and replies whose handle belongs to a different
                // block.
                if (msg != null && msg.msg_info.handle == (uint)GetHashCode())
                {
                    // Processes no more entries than both the declared count and the array hold. A
                    // null content array means there is nothing to copy.
                    long count = msg.mem_c != null ? Math.Min((long)msg.msg_info.num, msg.mem_c.LongLength) : 0;
                    for (long i = 0; i < count; i++)
                    {
                        dcp_mem_block_content content = msg.mem_c[i];
                        // Gives the block's offset in the buffer, or -1 if the block, its data or
                        // the buffer is missing. A block must lie fully inside the buffer. With
                        // address 4096 and a 1024-byte buffer, 256 bytes at 4864 give offset 768,
                        // the last valid start, while 4992 gives 896 and fails the transfer.
                        long offset = content != null && content.data != null && buffer != null ? (long)content.block_info.addr - address : -1;
                        if (offset < 0 || offset > buffer.LongLength - content.data.LongLength)
                        {
                            Unsubscribe();
                            RaiseReceiveFailed(new Exception("Invalid memory block received."));
                            oldBuffer = null;
                            return;
                        }
                        content.data.CopyTo(buffer, offset);
                        // bytesReceived is updated before the division, so 256 of 1024 bytes
                        // reports 25%.
                        RaiseProgressChanged((int)((bytesReceived += (uint)content.data.LongLength) * 100 / buffer.LongLength));
                    }
                    // Only the last message of a reply decides whether the transfer is done or
                    // must continue.
                    if (msg.msg_info.msg_no == DCP_MSG_LAST)
                    {
                        if (bytesReceived >= buffer.LongLength)
                        {
                            // Changed is true when there was no previous buffer for the same range
                            // or when the bytes differ.
                            changed = oldBuffer == null || !buffer.SequenceEqual(oldBuffer);
                            oldBuffer = null;
                            Unsubscribe();
                            RaiseReceiveCompleted();
                        }
                        else
                        {
                            if (!getMemoryListMsg.Connection.IsConnected)
                            {
                                Unsubscribe();
                                RaiseReceiveFailed(new Exception("Connection is not opened."));
                                return;
                            }
                            // Requests what remains, starting right after the bytes counted so
                            // far, which treats the received data as the leading part of the
                            // range. For example, 768 of 1024 bytes at 4096 continues at 4864 for
                            // 256 bytes.
                            getMemoryListMsg.Message = CreateMemoryListRequestMessage(address + bytesReceived, (uint)buffer.Length - bytesReceived);
                            if (!getMemoryListMsg.Connection.SendMessage(getMemoryListMsg))
                            {
                                Unsubscribe();
                                RaiseReceiveFailed(new Exception("Message not sent."));
                            }
                        }
                    }
                }
            }
        }

        private void getMemoryListMsg_ConnectionClosing(object sender, CtxEventArgs e)
        {
            Unsubscribe();
            RaiseReceiveFailed(new Exception("Connection is not opened."));
            oldBuffer = null;
        }

        private void getMemoryListMsg_ConnectionClosed(object sender, CtxEventArgs e)
        {
        }

        #endregion

    }
}
