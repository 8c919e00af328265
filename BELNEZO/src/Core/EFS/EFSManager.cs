/*
 * Builds EFS request payloads and sends them over a connection: fetching a file, reading a file's
 * properties, reading a folder tree, acknowledging a received chunk and aborting a transfer. Each
 * operation has a public pair of overloads, one for each connection kind. Each overload rejects
 * null arguments, fills the message's Connection when it is empty and hands off to a protected
 * worker. The worker creates the native payload, stores it in message.Message and sends it through
 * whichever interface the connection object implements. Except for the acknowledgment, it also
 * writes a line to the log pad. The class holds no state, so calls may come in any order.
 */
using System;
using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Communication.Messages;
using BELNEZO.Forms.Pads;

namespace BELNEZO.Core.EFS {
    /// <summary>Class for managing EFS module.</summary>
    public class EFSManager {

        /// IConnectionCtx overload.
        /// <summary>Sends a file get message.</summary>
        public static void SendFileGetMsg(IConnectionCtx connection, EFSFileGetMessage message, uint handle, string path) {

            // The public overloads throw on a null connection or message, while the protected
            // workers silently do nothing for the same input, so these checks are what surface a
            // caller's mistake.
            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            if (message == null) {
                throw new ArgumentNullException("message");
            }

            // A Connection the caller already set is kept; only an empty one is filled, here with
            // the direct connection itself.
            if (message.Connection == null) {
                message.Connection = connection;
            }

            // Both overloads funnel into one worker that takes an object and inspects its runtime
            // type again to choose which SendMessage to call.
            SendFileGetMsgInternal(connection, message, handle, path);
        }

        /// IChildConnectionCtx overload.
        /// <summary>Sends a file get message.</summary>
        public static void SendFileGetMsg(IChildConnectionCtx connection, EFSFileGetMessage message, uint handle, string path) {

            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            if (message == null) {
                throw new ArgumentNullException("message");
            }

            // For a child connection the message records the parent connection, yet the send in
            // the worker still goes through the child's own SendMessage.
            if (message.Connection == null) {
                message.Connection = connection.ParentConnection;
            }

            SendFileGetMsgInternal(connection, message, handle, path);
        }

        /// <summary>Sends a file get message.</summary>
        protected static void SendFileGetMsgInternal(object connection, EFSFileGetMessage message, uint handle, string path) {

            if (connection != null && message != null) {

                // The payload carries the caller's handle and path, and the length field is the
                // path's count of UTF-16 chars, e.g. "/sys/log.txt" gives 12. A null path fails
                // with NullReferenceException at .Length before anything is sent.
                dcp_efs_file_get dcp = new dcp_efs_file_get();
                dcp.info.handle = handle;
                dcp.f_name.name = path;
                dcp.f_name.info.name_len = (uint)dcp.f_name.name.Length;

                // The payload must be attached before sending, since SendMessage receives only the
                // message object.
                message.Message = dcp;

                // IConnectionCtx is tested first, so an object implementing both interfaces takes
                // the first branch; an object implementing neither sends nothing, yet the log line
                // below is still written.
                if (connection is IConnectionCtx) {

                    ((IConnectionCtx)connection).SendMessage(message);
                }
                else if (connection is IChildConnectionCtx) {

                    ((IChildConnectionCtx)connection).SendMessage(message);
                }

                // Logged only after the send call returns, so an exception thrown by SendMessage
                // leaves no log entry.
                LogViewerPad.AddInternalInformationEvent(
                                    typeof(EFSManager).Name, "Get file: " + path);
            }
        }

        /// IConnectionCtx overload.
        /// <summary>Sends message to get information about a file.</summary>
        public static void SendGetFileInfoMsg(IConnectionCtx connection, EFSFileInfoMessage message, uint handle, string path) {

            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            if (message == null) {
                throw new ArgumentNullException("message");
            }

            if (message.Connection == null) {
                message.Connection = connection;
            }

            SendGetFileInfoMsgInternal(connection, message, handle, path);
        }

        /// IChildConnectionCtx overload.
        /// <summary>Sends message to get information about a file.</summary>
        public static void SendGetFileInfoMsg(IChildConnectionCtx connection, EFSFileInfoMessage message, uint handle, string path) {

            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            if (message == null) {
                throw new ArgumentNullException("message");
            }

            if (message.Connection == null) {
                message.Connection = connection.ParentConnection;
            }

            SendGetFileInfoMsgInternal(connection, message, handle, path);
        }

        /// <summary>Sends message to get information about a file.</summary>
        protected static void SendGetFileInfoMsgInternal(object connection, EFSFileInfoMessage message, uint handle, string path) {

            if (connection != null && message != null) {

                dcp_efs_file_info dcp = new dcp_efs_file_info();
                //Default values because we need only file name that's specified below
                dcp.info.handle = 1;
                dcp.info.size = 0;
                dcp.info.attributes = 0;
                dcp.info.bufferable = 0;
                dcp.info.cleanup = 0;
                dcp.info.num_links = 0;
                dcp.info.mode = 0;
                dcp.info.create_time = 0;
                dcp.info.modify_time = 0;
                dcp.info.access_time = 0;
                dcp.name = path;
                // name_len is taken from the same path just stored in name; a null path throws
                // here before the message is touched.
                dcp.info.name_len = (uint)dcp.name.Length;

                message.Message = dcp;

                if (connection is IConnectionCtx) {

                    ((IConnectionCtx)connection).SendMessage(message);
                }
                else if (connection is IChildConnectionCtx) {

                    ((IChildConnectionCtx)connection).SendMessage(message);
                }

                LogViewerPad.AddInternalInformationEvent(
                                    typeof(EFSManager).Name, "Get file properties: " + path);
            }
        }

        /// IConnectionCtx overload.
        /// <summary>Sends message to get folder tree with full information.</summary>
        public static void SendGetDirEntryMsg(IConnectionCtx connection, EFSDirEntryGetMessage message, uint handle, string path) {

            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            if (message == null) {
                throw new ArgumentNullException("message");
            }

            if (message.Connection == null) {
                message.Connection = connection;
            }

            SendGetDirEntryMsgInternal(connection, message, handle, path);
        }

        /// IChildConnectionCtx overload.
        /// <summary>Sends message to get folder tree with full information. </summary>
        public static void SendGetDirEntryMsg(IChildConnectionCtx connection, EFSDirEntryGetMessage message, uint handle, string path) {

            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            if (message == null) {
                throw new ArgumentNullException("message");
            }

            if (message.Connection == null) {
                message.Connection = connection.ParentConnection;
            }

            SendGetDirEntryMsgInternal(connection, message, handle, path);
        }

        /// <summary>Sends message to get folder tree with full information.</summary>
        protected static void SendGetDirEntryMsgInternal(object connection, EFSDirEntryGetMessage message, uint handle, string path) {

            if (connection != null && message != null) {

                // The folder-tree request uses the same payload type and fields as the file get
                // request; only the message object passed by the caller and the log text differ.
                dcp_efs_file_get dcp = new dcp_efs_file_get();
                dcp.info.handle = handle;
                dcp.f_name.name = path;
                dcp.f_name.info.name_len = (uint)dcp.f_name.name.Length;

                message.Message = dcp;

                if (connection is IConnectionCtx) {

                    ((IConnectionCtx)connection).SendMessage(message);
                }
                else if (connection is IChildConnectionCtx) {

                    ((IChildConnectionCtx)connection).SendMessage(message);
                }

                LogViewerPad.AddInternalInformationEvent(
                                    typeof(EFSManager).Name, "Get folder tree: " + path);
            }
        }

        /// IConnectionCtx overload.
        /// <summary>Sends acknowledgment signal for sending file.</summary>
        public static void SendFileAckMsg(IConnectionCtx connection, EFSFileAckMessage message, uint handle, uint offset) {

            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            if (message == null) {
                throw new ArgumentNullException("message");
            }

            if (message.Connection == null) {
                message.Connection = connection;
            }

            // offset passes through unchanged as the payload's param value, so it is limited to
            // the uint range of 0 to 4,294,967,295.
            SendFileAckMsgInternal(connection, message, handle, offset);
        }

        /// IChildConnectionCtx overload.
        /// <summary>Sends acknowledgment signal for sending file.</summary>
        public static void SendFileAckMsg(IChildConnectionCtx connection, EFSFileAckMessage message, uint handle, uint offset) {

            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            if (message == null) {
                throw new ArgumentNullException("message");
            }

            if (message.Connection == null) {
                message.Connection = connection.ParentConnection;
            }

            SendFileAckMsgInternal(connection, message, handle, offset);
        }

        /// <summary>Sends acknowledgment signal for sending file.</summary>
        protected static void SendFileAckMsgInternal(object connection, EFSFileAckMessage message, uint handle, uint offset) {

            if (connection != null && message != null) {

                // The acknowledgment uses the ack payload: handle names the transfer and param
                // carries the offset. The abort worker sends this same payload with param 0, so an
                // acknowledgment with offset 0 has the same encoding as an abort.
                dcp_efs_file_ack dcp = new dcp_efs_file_ack();

                dcp.handle = handle;
                dcp.param = offset;

                message.Message = dcp;

                // No log entry is written for acknowledgments, unlike the other operations.
                if (connection is IConnectionCtx) {

                    ((IConnectionCtx)connection).SendMessage(message);
                }
                else if (connection is IChildConnectionCtx) {

                    ((IChildConnectionCtx)connection).SendMessage(message);
                }
            }
        }

        /// IConnectionCtx overload.
        /// <summary>Sends abort message to the target.</summary>
        public static void SendFileAbortMsg(IConnectionCtx connection, EFSFileAbortMessage message, uint handle) {

            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            if (message == null) {
                throw new ArgumentNullException("message");
            }

            if (message.Connection == null) {
                message.Connection = connection;
            }

            // The abort overloads take no offset; the worker supplies the zero itself.
            SendFileAbortMsgInternal(connection, message, handle);
        }

        /// IChildConnectionCtx overload.
        /// <summary>Sends abort message to the target.</summary>
        public static void SendFileAbortMsg(IChildConnectionCtx connection, EFSFileAbortMessage message, uint handle) {

            if (connection == null) {
                throw new ArgumentNullException("connection");
            }

            if (message == null) {
                throw new ArgumentNullException("message");
            }

            if (message.Connection == null) {
                message.Connection = connection.ParentConnection;
            }

            SendFileAbortMsgInternal(connection, message, handle);
        }

        /// <summary>Sends abort message to the target.</summary>
        protected static void SendFileAbortMsgInternal(object connection, EFSFileAbortMessage message, uint handle) {
            if (connection != null && message != null) {

                // This is built from the ack payload type, not from a separate abort type, so the
                // target can tell the two apart only by param.
                dcp_efs_file_ack dcp = new dcp_efs_file_ack();

                dcp.handle = handle;
                //Set param equal to zero to inform target about file cancelation.
                dcp.param = 0;

                message.Message = dcp;

                if (connection is IConnectionCtx) {

                    ((IConnectionCtx)connection).SendMessage(message);
                }
                else if (connection is IChildConnectionCtx) {

                    ((IChildConnectionCtx)connection).SendMessage(message);
                }

                // The log line does not include the handle, so the entry does not show which
                // transfer was aborted.
                LogViewerPad.AddInternalInformationEvent(
                                    typeof(EFSManager).Name, "Abort file operation");
            }
        }        
    }
}
