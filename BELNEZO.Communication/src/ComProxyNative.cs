namespace BELNEZO.Communication
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using System.Text;
	using System.Runtime.CompilerServices;
    using System.Reflection;
    using System.Xml.Serialization;

	/// <summary>
	/// ComProxyNative class implements declaration of external functions & structures from COMPROXY.DLL.
	/// </summary>
	public static class ComProxyNative
	{
        #region Methods

        private const String DllName = "comproxy.dll";

        /// <summary>
        /// Opens communication with device specified by its address.
        /// </summary>
        /// <param name="addr">The structure specifies device details.</param>
        /// <returns><b>true</b> if the function has been successfully processed or <b>false</b> otherwise.</returns>
        [DllImport(DllName)]
        public static extern Boolean CP_OpenDevice(cp_addr addr);

        /// <summary>
        /// Closes communication previously opened with device specified by its address.
        /// </summary>
        /// <param name="addr">The structure specifies device details.</param>
        /// <returns><b>true</b> if the function has been successfully processed or <b>false</b> otherwise.</returns>
        [DllImport(DllName)]
        public static extern Boolean CP_CloseDevice(cp_addr addr);

        /// <summary>
        /// Queries performance of Enumeration Device subroutine.
        /// </summary>
        /// <param name="addr">The structure specifies device details.</param>
        /// <returns><b>true</b>, if the subroutine has been successfully processed; <b>false</b> otherwise.</returns>
        [DllImport(DllName)]
        public static extern Boolean CP_EnumDevice(cp_addr addr);

        /// <summary>
        /// Queries performance of Probe Device subroutine.
        /// </summary>
        /// <param name="addr">The structure specifies device details.</param>
        /// <returns><b>true</b>, if the subroutine has been successfully processed; <b>false</b> otherwise.</returns>
        [DllImport(DllName)]
        public static extern Boolean CP_ProbeDevice(cp_addr addr);

        /// <summary>
        /// Queries performance of Connect Device subroutine.
        /// </summary>
        /// <param name="addr">The structure specifies device details.</param>
        /// <returns><b>true</b>, if the subroutine has been successfully processed; <b>false</b> otherwise.</returns>
        [DllImport(DllName)]
        public static extern Boolean CP_ConnectDevice(cp_addr addr);

        /// <summary>
        /// Queries performance of Restart Device subroutine.
        /// </summary>
        /// <param name="addr">The structure specifies device details.</param>
        /// <returns><b>true</b>, if the subroutine has been successfully processed; <b>false</b> otherwise.</returns>
        [DllImport(DllName)]
        public static extern Boolean CP_RestartDevice(cp_addr addr);

        /// <summary>
        /// Sends new message to device.
        /// </summary>
        /// <param name="addr">The structure specifies device details.</param>
        /// <param name="code">The message code that is being sent.</param>
        /// <param name="data">A <see cref="T:byte[length]"/> data buffer for sending. <b>Can be <see cref="NULL"/>.</b></param>
        /// <param name="length">The number of bytes to send.</param>
        /// <returns><b>true</b>, if the subroutine has been successfully processed; <b>false</b> otherwise.</returns>
        [DllImport(DllName)]
        public static extern Boolean CP_SendMessage(cp_addr addr, Int32 code, IntPtr data, Int32 length);

        /// <summary>
        /// Queries performance of Test Device subroutine.
        /// </summary>
        /// <param name="addr">The structure specifies device details.</param>
        /// <param name="test">A null-terminated comand string under specified format. <b>Can be <see cref="NULL"/>.</b></param>
        /// <returns><b>true</b>, if the subroutine has been successfully processed; <b>false</b> otherwise.</returns>
        [DllImport(DllName)]
        public static extern Boolean CP_TestDevice(cp_addr addr, [MarshalAs(UnmanagedType.LPStr)] String test);

        /// <summary>
        /// Initializes ComProxy module.
        /// The function loads and initializes ComProxy module. It enumerates all available ports of the system.
        /// </summary>
        /// <param name="data">The structure specifies the user callback.</param>
        /// <param name="pInfo">The pointer to <see cref="cp_prot"/> structure that receives protocol configuration. <b>Can be <see cref="NULL"/></b> if optional.</param>
        /// <returns><b>true</b>, if the subroutine has been successfully processed; <b>false</b> otherwise.</returns>
        [DllImport(DllName)]
        public static extern Boolean CP_InitModule(ref cp_data data, [Out] cp_prot pInfo);

        /// <summary>
        /// Unload ComProxy module.
        /// </summary>
        /// <returns><b>true</b>, if the subroutine has been successfully processed; <b>false</b> otherwise.</returns>
        [DllImport(DllName)]
        public static extern Boolean CP_DoneModule();
        #endregion

        #region Structures

        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_rex_task_list {
            public UInt16 msg_no;
            public UInt16 num;
            public dcp_rex_task_descr[] task;

        }

        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_mem_block_descr {
            public UInt32 addr;
            public UInt32 len;
            public dcp_mem_block_descr() : this(0, 0) { }
            public dcp_mem_block_descr(UInt32 address, UInt32 length) {
                this.addr = address;
                this.len = length;
            }
        }

        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_mem_block_data {
            public UInt32 type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string name;
            public UInt32 v_addr;
            public UInt32 p_addr;
            public UInt32 size;
            public UInt32 access;
        }

        /// <summary>
        /// EFS file system object information (4.44)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class dcp_efs_file_info {
            /// <summary>
            /// Only managed_part has a fixed size. The name follows it with the length given in
            /// name_len.
            /// </summary>
            public managed_part info = new managed_part();
            public String name = String.Empty;

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class managed_part {
                public UInt32 handle;
                public UInt32 size;
                public Byte attributes;
                public Byte bufferable;
                public Byte cleanup;
                public Byte num_links;
                public UInt32 mode;
                public UInt32 create_time;
                public UInt32 modify_time;
                public UInt32 access_time;
                public UInt32 name_len;
            }

        }

        /// <summary>
        /// EFS double entry data (4.36)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class dcp_efs_double_entry {
            public dcp_efs_entry_descr old_entry = new dcp_efs_entry_descr();
            public dcp_efs_entry_descr new_entry = new dcp_efs_entry_descr();
        }

        /// <summary>
        /// Device parameters (4.1)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_dev_info {
            public UInt32 hw_capability_mask;

            public UInt32 hw_sys_mode;

            public UInt32 hw_ver;

            /* Platform information (variable strings) */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string cpu_name;

            public UInt32 cpu_mclk_khz;

            public UInt32 ram_size;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string nand_name;

            public UInt32 nand_page_size;

            public UInt32 nand_block_size;

            public UInt32 nand_block_cnt;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string nor_name;

            public UInt32 nor_page_size;

            public UInt32 nor_block_size;

            public UInt32 nor_block_cnt;

            /* OS information */

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string os_name;

            public UInt16 os_ver;

            public UInt16 fw_ver;

            public UInt32 pdk_ver;

            /* Application identification */

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string model;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string sw_ver;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string build_ver;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string build_date;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string build_time;

            public UInt32 esn;

            /// <summary>
            /// A fixed char array, not a string, so any embedded NULs are kept as they are.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] number;

            public UInt32 eda_func_mask;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string app_path;

            #region DCP_HW Masks
             /// <summary>
            /// Checks whether TV is available.
            /// (hw_capability_mask & 0x20) == 0x20
            /// </summary>
            [XmlIgnore]
            public bool TV {
                get {
                    // Each capability flag is a single-bit test on hw_capability_mask. The enum
                    // values must stay in step with the device's bit assignments.
                    return (this.hw_capability_mask & (uint)ComProxyNative.DCP_HW.TV) == (uint)ComProxyNative.DCP_HW.TV;
                }
            }

            /// <summary>
            /// Checks whether secondary screen is available.
            /// (hw_capability_mask & 0x80) == 0x80
            /// </summary>
            [XmlIgnore]
            public bool SECONDARY_SCREEN {
                get {
                    return (this.hw_capability_mask & (uint)ComProxyNative.DCP_HW.SECONDARY_SCREEN) == (uint)ComProxyNative.DCP_HW.SECONDARY_SCREEN;
                }
            }

            /// <summary>
            /// Checks whether device's memory is represented by a NOR FLASH.
            /// (hw_capability_mask & 0x01) == 0x01
            /// </summary>
            [XmlIgnore]
            public bool NOR_FLASH {
                get {
                    return (this.hw_capability_mask & (uint)ComProxyNative.DCP_HW.NOR_FLASH) == (uint)ComProxyNative.DCP_HW.NOR_FLASH;
                }
            }

            /// <summary>
            /// Checks whether device's memory is represented by a NAND FLASH.
            /// (hw_capability_mask & 0x02) == 0x02
            /// </summary>
            [XmlIgnore]
            public bool NAND_FLASH {
                get {
                    return (this.hw_capability_mask & (uint)ComProxyNative.DCP_HW.NAND_FLASH) == (uint)ComProxyNative.DCP_HW.NAND_FLASH;
                }
            }

            /// <summary>
            /// INTERNAL USE ONLY!!! NOT IN USE!!!
            /// (hw_capability_mask & 0x100) == 0x100
            /// </summary>
            [XmlIgnore]
            public bool FLIP {
                get {
                    return (this.hw_capability_mask & (uint)ComProxyNative.DCP_HW.FLIP) == (uint)ComProxyNative.DCP_HW.FLIP;
                }
            }

            /// <summary>
            /// Checks whether device has camera.
            /// (hw_capability_mask & 0x10) == 0x10
            /// </summary>
            [XmlIgnore]
            public bool CAMERA {
                get {
                    return (this.hw_capability_mask & (uint)ComProxyNative.DCP_HW.CAMERA) == (uint)ComProxyNative.DCP_HW.CAMERA;
                }
            }

            /// <summary>
            /// INTERNAL USE ONLY!!! NOT IN USE!!!
            /// (hw_capability_mask & 0x40) == 0x40
            /// </summary>
            [XmlIgnore]
            public bool BT {
                get {
                    return (this.hw_capability_mask & (uint)ComProxyNative.DCP_HW.BT) == (uint)ComProxyNative.DCP_HW.BT;
                }
            }
            #endregion

            #region DCP_FUNC Masks
            [XmlIgnore]
            public bool ISR {
                get {
                    // These flags are read from eda_func_mask, not from hw_capability_mask.
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.ISR) == (uint)ComProxyNative.DCP_FUNC.ISR;
                }
            }

            [XmlIgnore]
            public bool BKPT {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.BKPT) == (uint)ComProxyNative.DCP_FUNC.BKPT;
                }
            }

            [XmlIgnore]
            public bool EXEC {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.EXEC) == (uint)ComProxyNative.DCP_FUNC.EXEC;
                }
            }

            [XmlIgnore]
            public bool MODULE {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.MODULE) == (uint)ComProxyNative.DCP_FUNC.MODULE;
                }
            }

            [XmlIgnore]
            public bool TASK {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.TASK) == (uint)ComProxyNative.DCP_FUNC.TASK;
                }
            }

            [XmlIgnore]
            public bool TIMER {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.TIMER) == (uint)ComProxyNative.DCP_FUNC.TIMER;
                }
            }

            [XmlIgnore]
            public bool HEAP {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.HEAP) == (uint)ComProxyNative.DCP_FUNC.HEAP;
                }
            }

            [XmlIgnore]
            public bool MEM {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.MEM) == (uint)ComProxyNative.DCP_FUNC.MEM;
                }
            }

            [XmlIgnore]
            public bool TIME {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.TIME) == (uint)ComProxyNative.DCP_FUNC.TIME;
                }
            }

            [XmlIgnore]
            public bool KEY {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.KEY) == (uint)ComProxyNative.DCP_FUNC.KEY;
                }
            }

            [XmlIgnore]
            public bool EFS {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.EFS) == (uint)ComProxyNative.DCP_FUNC.EFS;
                }
            }

            [XmlIgnore]
            public bool LCD {
                get {
                    return (this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.LCD) == (uint)ComProxyNative.DCP_FUNC.LCD;
                }
            }

            /// <summary>
            /// Gets <see cref="CharSet"/> enumerated value used for encoding strings (depending on the value of the UCS2 of the <see cref="T:fCapability"/> bit mask).
            /// </summary>
            [XmlIgnore]
            public System.Runtime.InteropServices.CharSet Encoding {
                // The UCS2 bit (0x1000) of eda_func_mask selects UTF-16 strings. Without it,
                // device strings are ANSI.
                get {
                    return ((this.eda_func_mask & (uint)ComProxyNative.DCP_FUNC.UCS2) == (uint)ComProxyNative.DCP_FUNC.UCS2) ? System.Runtime.InteropServices.CharSet.Unicode : System.Runtime.InteropServices.CharSet.Ansi;
                }
            }
            #endregion
            }

        /// <summary>
        /// Convert EDA structure
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_lcd_setregion {
            /// <summary>
            /// Get size of data in bytes to allocate an unmanaged memory block (buffer).
            /// </summary>
            /// <returns>The amount of required memory to allocate unmanaged memory block.</returns>
            public Int32 GetSize() {
                // The wire size is the 8-byte header (ID + num) plus 12 bytes per dcp_lcd_region
                // (four UInt16 and a UInt32). For example, num = 2 gives 8 + 24 = 32. It uses
                // info.num, not region.Length, so the two must agree.
                return Marshal.SizeOf(this.info) + (Int32)this.info.num * Marshal.SizeOf(typeof(dcp_lcd_region));
            }

            public managed_part info = new managed_part();
            public dcp_lcd_region[] region;

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public class managed_part {
                public UInt32 ID;
                public UInt32 num;
            }
        }

        /// <summary>
        /// EFS entry named descriptor, 4.33
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class dcp_efs_entry_descr {
            /// <summary>
            /// name_len gives the byte length of name as sent.
            /// </summary>
            public managed_part info = new managed_part();
            public String name = String.Empty;

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class managed_part {
                public UInt32 name_len;
            }
        }

        /// <summary>
        /// Rex task info
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_rex_task_info {
            /// <summary>
            /// 0 asks the agent to assign the identifier.
            /// </summary>
            public UInt32 task_id;/*< unique task identifier
						 specified by a user or set to
						 0 if the identifier should be
						 assigned by the agent */
            public UInt16 priority;/*< task priority 0-255 (lower
						    value means higher priority)
                                    < see also dcp_rex_suspp.suspp */
            public byte state_flags;/*< combination of DCP_RTSTAT
							    values describing the
							    current state of the task */
            public byte reserved;
            public UInt32 mode;/*< task mode (USER | MSM |
					       IRQ_MASK……) see
                                    also L4+REX dcp_rex_protocol.mode */
            public UInt32 addr;/*< task entry address (the
					       instruction address of the
					       first instruction that the
					       task would execute) program
					       counter register R15 value; */
            public UInt32 task_time_slices;/*< # of time slices the task
							   has accumulated*/
            public UInt32 total_time_slices;
            public UInt32 current_sp;  /*< current task stack pointer
					     register - R13 value; */
            public UInt32 set_sig;/*< the task’s set signals */
            public UInt32 awaited_sig;/*< the task’s wait mask - the
					     signals for which the task is
					     waiting */
        }

        /// <summary>
        /// Log message
        /// </summary>
        [Serializable]
        public class dcp_log_msg_data {
            /// <summary>
            /// String to log
            /// </summary>
            public String data;
            public managed_part info = new managed_part();

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public class managed_part {
                public UInt16 code; ///< message code (SSID for diag messages)
                public UInt16 sysid;   ///< EDA module identity
                public UInt32 sysmask;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
                public string fname;   ///< file name
                public UInt16 line;    ///< line number
                public UInt16 size; ///< number of arguments passed in a diag message
            }
        }

        /// <summary>
        /// EFS entry get/put/abort descriptor, 4.38
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class dcp_efs_file_get {
            public managed_part info = new managed_part();
            public dcp_efs_entry_descr f_name = new dcp_efs_entry_descr();

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class managed_part {
                public UInt32 handle;
            }
        }

        /// <summary>
        /// EFS file data (4.43)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_efs_file_data {
            public managed_part info = new managed_part();
            public byte[] data;

            /// <summary>
            /// Get size of data in bytes to allocate an unmanaged memory block (buffer).
            /// </summary>
            /// <returns>The amount of required memory to allocate unmanaged memory block.</returns>
            public Int32 GetSize() {
                // The 12-byte header (handle, offset, length) plus the payload. A null data array
                // counts as an empty payload.
                Int32 size = Marshal.SizeOf(this.info);

                if (this.data != null)
                    size += this.data.Length;

                return size;
            }

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class managed_part {
                public UInt32 handle;
                public UInt32 offset;
                public UInt32 length;
            }

        }

        /// <summary>
        /// Keyboard mapping information in system (4.16)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_sys_keymap {
            public UInt32 standard;
            public UInt32 extended;
            /// <summary>
            /// user_num counts the user-defined entries in keymap.
            /// </summary>
            public UInt32 user_num;
            public dcp_sys_userkey[] keymap;
        }

        /// <summary>
        /// Task stop data 0x46(4.26)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_rex_task_stopdata {
            public UInt32 task_id;
            /// <summary>
            /// These references start as null. A stop record may carry none, some or all of the
            /// event, code and stack parts.
            /// </summary>
            public dcp_exec_event task_exec_event = null;
            public dcp_mem_info_msg task_code = null;
            public dcp_mem_info_msg task_stack = null;

            public dcp_rex_task_stopdata(UInt32 task_id) {
                this.task_id = task_id;
            }
        }

        /// <summary>
        /// Enable log stream (setup) message(4.3)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_log_setup {
            public UInt16 stream_id;
            public UInt16 level_mask;
        }

        /// <summary>
        /// Call port control information. Represents an abstraction to the real port.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class cp_addr {

            /// <summary>
            /// Enum fields are forced to 4-byte integers so the layout matches the native structure
            /// regardless of the enum's declared base type.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public CP_PORT type;
            [MarshalAs(UnmanagedType.I4)]
            public CP_COMM ctype;
            public cp_conf modemPort;
            public cp_conf dataPort;
            public UInt32 remoteAddr;
            public UInt16 remotePort;

            /// <summary>
            /// Defaults to a local link with QCT communication and zeroed remote address and port,
            /// so remote fields are ignored unless type is changed.
            /// </summary>
            public cp_addr() {
                type = CP_PORT.Local;
                ctype = CP_COMM.QCT;
                modemPort = new cp_conf();
                dataPort = new cp_conf();
                remoteAddr = 0;
                remotePort = 0;
            }
        }

        /// <summary>
        /// Timer list protocol
        /// ( 5.16)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_sys_timer_list {
            public UInt16 msg_no;
            public UInt16 num;
            public dcp_sys_timer_descr[] timer_d;
        }

        /// <summary>
        /// 4.26 Application list (0x14)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_app_list {
            public UInt16 msg_no;
            public UInt16 num;
            /// <summary>
            /// num gives the number of module entries that follow.
            /// </summary>
            public dcp_app_info[] module;
        }

        /// <summary>
        /// Timer specification(5.13)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_sys_timer_spec {
            public UInt32 timer_id;
            public UInt32 timeout_ms;
        }

        /// <summary>
        /// Change task priority (4.24)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_rex_task_prio {
            public UInt32 task_id;
            public UInt32 prio;
        }

        /// <summary>
        /// Execution event(4.12)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_exec_event {
            public UInt16 reason;
            /// <summary>
            /// reason and type use the DCP_MODE and breakpoint codes, and the context registers
            /// follow as a block.
            /// </summary>
            public UInt16 is_debug;
            public UInt32 task_id;
            public UInt32 addr;
            public UInt32 len;
            public byte type;
            public byte reserved1;
            public UInt16 reserved2;
            public dcp_registers_info_msg context;
        }

        /// <summary>
        /// Cellular device information.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class cp_dinf {
            public UInt32 seqn;
            public Guid guid;
            public UInt32 inst;

            /// <summary>
            /// size and data describe the same list of options.
            /// </summary>
            public Int32 size;
            public cp_opt[] data;

            /// <summary>
            /// Returns the first option whose prop matches, decoded to text. It returns an empty
            /// string when data is null, when there is no match, when the matching option has no
            /// bytes, for unhandled REG types, or when decoding throws, because exceptions are
            /// swallowed. Later duplicates of the same prop are never looked at.
            /// </summary>
            public String GetData(ComProxyNative.CPDI_PROP prop) {
                string result = String.Empty;

                if (this.data != null) {
                    foreach (ComProxyNative.cp_opt node in this.data) {
                        if (node.prop == prop) {
                            if (node.data == null)
                                break;

                            try {
                                switch (node.type) {
                                    case ComProxyNative.REG.BINARY:
                                        result = BitConverter.ToString(node.data);
                                        break;
                                    case ComProxyNative.REG.DWORD_LITTLE_ENDIAN:
                                        // A value shorter than 4 bytes renders as 0x00000000
                                        // instead of throwing. BitConverter reads in host order.
                                        result = String.Format("0x{0}", (node.data.Length >= 4 ? BitConverter.ToUInt32(node.data, 0).ToString("X8") : 0.ToString("X8")));
                                        break;
                                    case ComProxyNative.REG.DWORD_BIG_ENDIAN:
                                    case ComProxyNative.REG.QWORD:
                                        // DWORD_BIG_ENDIAN shares the 64-bit path. It needs at
                                        // least 8 bytes, or it renders as 0x0000000000000000.
                                        result = String.Format("0x{0}", (node.data.Length >= 8 ? BitConverter.ToUInt64(node.data, 0).ToString("X16") : 0.ToString("X16")));
                                        break;
                                    case ComProxyNative.REG.SZ:
                                        // Decoded with the process ANSI code page, and trailing
                                        // NUL padding is removed.
                                        result = Encoding.Default.GetString(node.data).TrimEnd(new Char[] { '\0' });
                                        break;
                                    case ComProxyNative.REG.EXPAND_SZ:
                                        result = Encoding.Default.GetString(node.data).TrimEnd(new Char[] { '\0' });
                                        break;
                                    case ComProxyNative.REG.MULTI_SZ:
                                        // Trailing NULs are trimmed first, so the final terminator
                                        // pair does not leave a trailing separator. For example,
                                        // "A\0B\0\0" becomes "A; B".
                                        result = Encoding.Default.GetString(node.data).TrimEnd(new Char[] { '\0' }).Replace("\0", "; "); ;
                                        break;
                                    case ComProxyNative.REG.LINK:
                                        // Decoded as UTF-16LE, with no NUL trimming.
                                        result = Encoding.Unicode.GetString(node.data);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            catch { }
                            break;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Send key event(5.19)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_sys_event {
            public byte key_event;
            public byte key;
            public UInt16 delay;
        }

        /// <summary>
        /// DCP data base structures
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public abstract class dcp_data {
            /// <summary>
            /// Gets the number of bytes required from the unmanaged memory for the structure.
            /// </summary>
            public virtual Int32 GetUnmanagedSize() {
                return Marshal.SizeOf(this);
            }
        }

        /// <summary>
        /// Log message filter data(5.12)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_msg_filter_data : dcp_data {
            public UInt16 sysid;
            public UInt16 reserved;
            public UInt32 sysmask;

            internal dcp_msg_filter_data() : this(0, 0u) { }

            /// <summary>
            /// Starts from an empty mask and sets only the bit for the given level.
            /// </summary>
            public dcp_msg_filter_data(UInt16 sysid, UInt16 level) : this(sysid, 0u) {
                this.UpdateSysMask(level);
            }

            public dcp_msg_filter_data(UInt16 sysid, UInt32 sysmask) {
                this.sysid = sysid;
                this.reserved = 0;
                this.sysmask = sysmask;
            }

            /// <summary>
            /// Sets the bit for one severity level, and earlier bits stay set. For example, level 3
            /// ORs in 0x8. C# masks the shift count to 5 bits, so level 32 sets bit 0 again.
            /// </summary>
            public void UpdateSysMask(UInt16 level) {
                this.sysmask |= (UInt32)(1 << level);
            }
        }

        /// <summary>
        /// Clear convert image (4.22)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_lcd_clear {
            public UInt32 ID;
            public UInt32 rgb;
        }

        /// <summary>
        /// Java security information (4.25)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_java_kdwppkt {
            public managed_part info = new managed_part();
            public byte[] data;

            /// <summary>
            /// Get size of data in bytes to allocate an unmanaged memory block (buffer).
            /// </summary>
            /// <returns>The amount of required memory to allocate unmanaged memory block.</returns>
            public Int32 GetSize() {
                Int32 size = Marshal.SizeOf(this.info);

                // The payload counts only when plen is above zero. With plen 0, any bytes in data
                // are left out of the size.
                if (this.info.plen > 0 && this.data != null)
                    size += this.data.Length;

                return size;
            }

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class managed_part {
                public UInt32 pktn;
                /// <summary>
                /// With Pack 4 the header is 4 + 4 + 2 + 2 = 12 bytes and has no padding.
                /// </summary>
                public UInt32 size;
                public UInt16 seqn;
                public UInt16 plen;
            }
        }

        /// <summary>
        /// Execute (at) address 0x26(4.10)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_exec_cmd {
            public UInt32 addr;
            public UInt32 len;
            public byte type;
        }

        /// <summary>
        /// Set breakpoint(5.19)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_bkpt_cmd {
            public UInt32 addr;
            public UInt32 len;
            public byte type;
            public byte flags;
        }

        /// <summary>
        /// An information about application (2.5.4)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_app_info {
            public UInt32 handle;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string name;
            public UInt32 code_area;
            public UInt32 code_size;
            public UInt32 data_area;
            public UInt32 data_size;
            public UInt32 init_area;
            public UInt32 init_size;
            public UInt32 run_addr;
            public byte access;
            public byte type;
            public byte ver;
            public byte status;
            public UInt32 priority;
            public UInt32 parent;
            public UInt32 child;
            public UInt32 sibling;
        }

        /// <summary>
        /// Read memory protocol(5.22)
        /// </summary>
        [Serializable]
        public class dcp_mem_list_res {

            public dcp_mem_block_content[] mem_c;
            public managed_part msg_info = new managed_part();

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public class managed_part {
                public UInt32 handle;
                public UInt16 msg_no;
                public UInt16 num;
            }
        }

        /// <summary>
        /// Convert structure to binary
        /// </summary>
        [Serializable]
        public class dcp_mem_block_set {
            public byte[] value;
            public Int32 GetUnmanagedSize() {
                // With Pack 1 the header is 4 + 4 + 4 + 1 = 13 bytes, and block_info.size bytes of
                // value follow. The byte type limits the pattern to 255 bytes.
                return Marshal.SizeOf(this.block_info) + this.block_info.size;
            }
            public managed_part block_info = new managed_part();

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public class managed_part {
                public UInt32 handle;
                public UInt32 addr;
                public UInt32 len;
                /// <summary>
                /// Bytes of value that are sent are taken from this count, not from value.Length.
                /// </summary>
                public byte size;
            }
        }

        /// <summary>
        /// 4.32 Read memory block
        /// </summary>
        [Serializable]
        public class dcp_mem_block_content {
            public byte[] data;
            public managed_part block_info = new managed_part();

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public class managed_part {
                public UInt32 addr;
                public UInt32 len;
            }
        }

        /// <summary>
        /// Device display capabilities (1.14)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_lcd_info {
            [MarshalAs(UnmanagedType.U4)]
            public DCP_LCD_CAPTURE codecs;
            //Capability Mask:
            //	DCP_LCD_CRCONLY
            //	DCP_LCD_RLEDATA
            //	DCP_LCD_PNGDATA
            //	DCP_LCD_JPGDATA
            //	DCP_LCD_LZWDATA
            public UInt32 num;
            /// <summary>
            /// num counts the displays in disp_lst.
            /// </summary>
            public dcp_lcd_descr[] disp_lst;
        }

        /// <summary>
        /// Application specific message (5.21)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_app_msg {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string name;
            public UInt32 param1;
            public UInt32 param2;
            public UInt32 param3;
        }

        /// <summary>
        /// CoolProxy user callback.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct cp_data {
            public IntPtr user;
            public CP_NOTIFY notify;

            /// <summary>
            /// Creates a new instance of <see cref="cp_data"/> structure.
            /// </summary>
            /// <param name="user">Data to be transferred to callback.</param>
            /// <param name="notify">User defined callback.</param>
            public cp_data(IntPtr user, CP_NOTIFY notify) {
                this.user = user;
                this.notify = notify;
            }
        }

        /// <summary>
        /// Timer information (5.14)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_sys_timer_descr {
            public UInt32 timer_id;/* timer identifier */
            public UInt32 timeout_ms;/* timeout value (ms) */
            public UInt32 countdown_ms;/* time remaining (ms) */
            public UInt32 task_id;/* requester task identifier */
            public UInt32 sig;/* timer signal */
            public UInt32 descr_addr; /* timer_descriptor location on target */
            public UInt32 handler_addr; /* timer event handler address */
            /// <summary>
            /// Fixed 8-byte field, which holds at most 7 characters plus the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)] //(8 bytes)
            public string group;
        }

        /// <summary>
        /// Log message filter data(5.5)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_log_filter_data : dcp_data {
            public UInt16 code;
            internal dcp_log_filter_data() : this(0) { }
            public dcp_log_filter_data(UInt16 code) {
                this.code = code;
            }
        }

        /// <summary>
        /// Convert image list (4.14)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_lcd_data_list {
            public UInt16 msg_no;
            public UInt16 num;
            public dcp_lcd_data[] lcd_data;
        }

        /// <summary>
        /// EFS status/error code response (4.32)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_efs_status {
            /// <summary>
            /// cmd echoes the command code, and status holds a DCP_EFS_CMDEXEC_STATUS value.
            /// </summary>
            public byte cmd;
            public byte status;
        }

        /// <summary>
        /// EFS file system information (4.45)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_efs_info {
            public UInt32 type;
            public UInt32 block_size;/*this is the block size of the filesystem.as compared to the blocksz of Flashtech dcp_flashtech_block_size.*/
            public UInt32 blocks_total; /* Total number of blocks */
            public UInt32 blocks_free;  /* Number of free blocks */
            public UInt32 blocks_avail; /* Number of available blocks for allocation.Full path to the file entry */
            public UInt32 files_total;  /* Number of files   */
            public UInt32 files_free;   /* Number of free nodes     */
            public UInt32 filesys_id;   /* File system identifier */
            public UInt32 name_len;     /* file name length */
        }

        /// <summary>
        /// Connect protocol
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class cp_prot {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string username;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string hwid;
            public Int32 tdtotal;
            public Int32 tdleft;
            public Int32 txtotal;
            public Int32 txleft;
            public Int16 teday;
            public Int16 temonth;
            public Int16 teyear;
            public Int16 keday;
            public Int16 kemonth;
            public Int16 keyear;
            public Int32 permit;
        }

        /// <summary>
        /// Rex task info list
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_rex_task_info_list {
            public UInt16 msg_no;
            /// <summary>
            /// num gives the number of entries in the trailing array and must agree with
            /// task_i.Length.
            /// </summary>
            public UInt16 num;
            public dcp_rex_task_info[] task_i;
        }

        /// <summary>
        /// Read or write memory blocks (5.23)
        /// </summary>
        [Serializable]
        public class dcp_mem_list_req {
            public dcp_mem_block_descr[] mem_d;
            public managed_part list_info = new managed_part();

            /// <summary>
            /// An empty request with zero descriptors. The handle comes from GetHashCode, so it is
            /// not guaranteed to be unique across instances.
            /// </summary>
            public dcp_mem_list_req() {
                this.list_info.handle = (UInt32)this.GetHashCode();
                this.list_info.num    = 0;
                this.mem_d            = new dcp_mem_block_descr[this.list_info.num];
            }

            /// <summary>
            /// Accepts 1 to 5120 bytes, which is MAX_MEM_ADDR_LIST_BLOCKS (10) times
            /// MAX_MEMBLOCK_SIZE (512); zero or anything larger throws, so one request never holds
            /// more than 10 sub-blocks.
            /// </summary>
            public dcp_mem_list_req(UInt32 handle, UInt32 address, UInt32 length) {
                if (length == 0 || length > (MAX_MEM_ADDR_LIST_BLOCKS * MAX_MEMBLOCK_SIZE))
                    throw new ArgumentOutOfRangeException(String.Format("Value '{0}' is not a valid value for length. Length must be greater than {1} and less than {2}.", length, 0, (MAX_MEM_ADDR_LIST_BLOCKS * MAX_MEMBLOCK_SIZE)));

                this.list_info.handle = handle;
                // Rounds up to whole 512-byte blocks. For example, a length of 1300 gives
                // ceil(2.54) = 3 blocks, and the Min caps the count at 10.
                this.list_info.num = (UInt32)Math.Min(Math.Ceiling(length / (Double)MAX_MEMBLOCK_SIZE), MAX_MEM_ADDR_LIST_BLOCKS);
                this.mem_d = new dcp_mem_block_descr[this.list_info.num];

                for (UInt32 i = 0; i < this.list_info.num; i++) {
                    // Each sub-block starts 512 bytes after the one before it. For example, with
                    // address 0x1000 the blocks start at 0x1000, 0x1200 and 0x1400.
                    UInt32 addr = address  + i * MAX_MEMBLOCK_SIZE;
                    // Only the last block can be short. For length 1300 the blocks are 512, 512
                    // and 1300 - 1024 = 276 bytes.
                    UInt32 len  = Math.Min(length - (addr - address), MAX_MEMBLOCK_SIZE);

                    this.mem_d[i] = new dcp_mem_block_descr(addr, len);
                }
            }

            public Int32 GetUnmanagedSize() {
                // The wire size is the 8-byte header (handle + num) plus 8 bytes per descriptor.
                // For example, 3 blocks give 8 + 3 * 8 = 32 bytes.
                return Marshal.SizeOf(this.list_info) + (Int32)this.list_info.num * Marshal.SizeOf(typeof(dcp_mem_block_descr));
            }

            /// <summary>
            /// Creates a new instance of <see cref="dcp_mem_list_req"/> class.
            /// </summary>
            /// <returns>An instance of <see cref="dcp_mem_list_req"/> class.</returns>
            public static dcp_mem_list_req Create(UInt32 handle, UInt32 address, UInt32 length) {
                UInt32 l = 0;
                return dcp_mem_list_req.Create(handle, address, length, out l);
            }

            /// <summary>
            /// Creates a new instance of <see cref="dcp_mem_list_req"/> class.
            /// </summary>
            /// <param name="processed">The number of bytes that will be actually read.</param>
            /// <returns>An instance of <see cref="dcp_mem_list_req"/> class.</returns>
            public static dcp_mem_list_req Create(UInt32 handle, UInt32 address, UInt32 length, out UInt32 processed) {
                // The parameterless constructor assigns a hash-based handle, which is then
                // overwritten with the caller's handle.
                dcp_mem_list_req request = new dcp_mem_list_req();
                processed = 0;

                request.list_info.handle = handle;
                request.list_info.num    = (UInt32)Math.Min(Math.Ceiling(length / (Double)ComProxyNative.MAX_MEMBLOCK_SIZE), ComProxyNative.MAX_MEM_ADDR_LIST_BLOCKS);
                request.mem_d            = new dcp_mem_block_descr[request.list_info.num];

                for (Int32 i = 0; i < request.mem_d.Length; i++) {
                    dcp_mem_block_descr descriptor = request.mem_d[i] = new dcp_mem_block_descr();
                    descriptor.addr = (UInt32)(address + (i * MAX_MEMBLOCK_SIZE));
                    // The last block takes the remainder. Every other block is a full
                    // MAX_MEMBLOCK_SIZE.
                    descriptor.len = Math.Min(length -  (descriptor.addr - address), MAX_MEMBLOCK_SIZE);

                    // The sum of all block lengths equals min(length, 5120).
                    processed += descriptor.len;
                }

                return request;
            }

            /// <summary>
            /// Creates an array of dcp_mem_list_req for specified memory block partitioning into smaller ones with one or more sub-blocks as required.
            /// </summary>
            /// <returns>An array of <see cref="dcp_mem_list_req"/> with specified memory block partitioning into smaller ones.</returns>
            public static dcp_mem_list_req[] CreateArrayOf(UInt32 handle, UInt32 address, UInt32 length) {
                List<dcp_mem_list_req> list = new List<dcp_mem_list_req>();

                if (length > 0) {
                    // The division is done in Double so that the ceiling sees the fraction.
                    // Integer division would drop a final partial chunk.
                    Int32 blocks = (Int32)Math.Ceiling(length / (Double)ComProxyNative.MAX_MEMBLOCK_SIZE / (Double)ComProxyNative.MAX_MEM_ADDR_LIST_BLOCKS);
                    for (UInt32 i = 0; i < blocks; i++) {
                        // Each request starts 512 * 10 = 5120 bytes after the previous one. The
                        // arithmetic is UInt32, so it wraps past 0xFFFFFFFF without an exception
                        // under the default unchecked context.
                        UInt32 addr = address + i * ComProxyNative.MAX_MEMBLOCK_SIZE * ComProxyNative.MAX_MEM_ADDR_LIST_BLOCKS;
                        // Every chunk length stays
                        // within 1..5120, so the checked constructor below never throws here.
                        UInt32 len  = Math.Min(length - (addr - address), ComProxyNative.MAX_MEMBLOCK_SIZE * ComProxyNative.MAX_MEM_ADDR_LIST_BLOCKS);

                        list.Add(new dcp_mem_list_req(handle, addr, len));
                    }
                }

                return list.ToArray();
            }

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public class managed_part {
                public UInt32 handle;
                public UInt32 num;
            }
        }

        /// <summary>
        /// Read/Write memory protocol(5.24)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_mem_info_msg {

            public UInt32 handle;  /* memory block handle */
            public UInt32 addr;    /* address of memory */
            public UInt32 len;     /* length of the block */
            public byte[] data;

            /// <summary>
            /// data starts as null and is sized by len when the block is filled.
            /// </summary>
            public dcp_mem_info_msg() : this(0, 0, 0) {}

            public dcp_mem_info_msg(UInt32 handle, UInt32 addr, UInt32 len) {
                this.handle = handle;
                this.addr = addr;
                this.len = len;
                this.data = null;
            }
        }

        /// <summary>
        /// Log message filter(5.7)
        /// </summary>
        [Serializable]
        public class dcp_log_filter : dcp_data {
            /// <summary>
            /// Array of <see cref="dcp_log_filter_data"/> or of <see cref="dcp_msg_filter_data"/> class.
            /// </summary>
            public Object[] data;
            public managed_part info = new managed_part();

            /// <summary>
            /// Used by CreateArrayOf, which fills info and data itself.
            /// </summary>
            internal dcp_log_filter() {
                this.data = null;
            }

            /// <summary>
            /// Creates a new instance of <see cref="dcp_log_filter"/> class.
            /// </summary>
            public dcp_log_filter(dcp_log_filter_data[] data) : this(DCP_LFCMD.RESET, data) { }

            /// <summary>
            /// Creates a new instance of <see cref="dcp_log_filter"/> class.
            /// </summary>
            public dcp_log_filter(DCP_LFCMD cmd, dcp_log_filter_data[] data) {
                // cmd defaults to RESET through the shorter overloads, which replaces any filters
                // already on the device.
                this.info.cmd = cmd;
                this.info.type = ComProxyNative.DCP_LOGFILTER_TYPE.LOG;
                // The count is stored in a byte, so more than 255 entries wrap. For example, 256
                // entries store 0. Use CreateArrayOf for longer lists.
                this.info.num = (Byte)(data != null ? data.Length : 0);
                this.info.reserved = 0;
                this.data = data;
            }

            /// <summary>
            /// Creates a new instance of <see cref="dcp_log_filter"/> class.
            /// </summary>
            public dcp_log_filter(dcp_msg_filter_data[] data) : this(DCP_LFCMD.RESET, data) { }

            /// <summary>
            /// Creates a new instance of <see cref="dcp_log_filter"/> class.
            /// </summary>
            public dcp_log_filter(DCP_LFCMD cmd, dcp_msg_filter_data[] data) {
                this.info.cmd = cmd;
                this.info.type = ComProxyNative.DCP_LOGFILTER_TYPE.MESSAGE;
                this.info.num = (Byte)(data != null ? data.Length : 0);
                this.info.reserved = 0;
                this.data = data;
            }

            /// <summary>
            /// Gets the number of bytes required from the unmanaged memory for the structure.
            /// </summary>
            public override Int32 GetUnmanagedSize() {
                Int32 size = 0;

                if (this.info != null) {
                    size += Marshal.SizeOf(this.info);

                    if (this.data != null) {
                        for (int i = 0; i < this.info.num; i++) {
                            if (this.info.type == DCP_LOGFILTER_TYPE.LOG) {
                                dcp_log_filter_data the_data = this.data[i] as dcp_log_filter_data;

                                if (the_data != null)
                                    size += the_data.GetUnmanagedSize();
                            }
                            else if (this.info.type == DCP_LOGFILTER_TYPE.MESSAGE) {
                                dcp_msg_filter_data the_data = this.data[i] as dcp_msg_filter_data;

                                if (the_data != null)
                                    size += the_data.GetUnmanagedSize();
                            }
                        }
                    }
                }

                return size;
            }

            /// <summary>
            /// Creates array of <see cref="dcp_log_filter"/> which satisfy flash specification.
            /// </summary>
            /// <param name="data">Array of filter data.</param>
            /// <returns>Array of <see cref="dcp_log_filter"/>.</returns>
            public static dcp_log_filter[] CreateArrayOf(params dcp_log_filter_data[] data) {
                List<dcp_log_filter> result = new List<dcp_log_filter>();

                if (data != null) {
                    // An empty array still produces one RESET message with zero entries. Sending
                    // it clears every log filter on the device.
                    if (data.Length == 0) {
                        dcp_log_filter filter = new dcp_log_filter();

                        filter.info.cmd = DCP_LFCMD.RESET;
                        filter.info.type = ComProxyNative.DCP_LOGFILTER_TYPE.LOG;
                        filter.info.num = 0;
                        filter.info.reserved = 0;
                        filter.data = new dcp_log_filter_data[filter.info.num];
                        result.Add(filter);
                    }
                    else {
                        Int32 len = 0;
                        Int32 beg = 0;

                        for (int i = 0; i < data.Length; i++) {
                            // Each dcp_log_filter_data marshals to 2 bytes, the UInt16 code, so
                            // the byte limit allows about 256 entries per message.
                            Int32 size = data[i].GetUnmanagedSize();

                            // A batch is closed when the next entry would overflow the size limit,
                            // when 254 entries have gathered since beg, or when the last element
                            // is reached.
                            if (len + size > ComProxyNative.MAX_MEMBLOCK_SIZE || i - beg >= 254 || i == (data.Length - 1)) {
                                dcp_log_filter filter = new dcp_log_filter();

                                // Only the very first batch resets. The order of the resulting
                                // array must be kept when sending, or an ADD could be wiped out by
                                // a later RESET.
                                filter.info.cmd = result.Count == 0 ? DCP_LFCMD.RESET : DCP_LFCMD.ADD;
                                filter.info.type = ComProxyNative.DCP_LOGFILTER_TYPE.LOG;
                                // On the last element the batch runs to the end of the array.
                                // Otherwise it runs up to, but not including, index i.
                                filter.info.num = (byte)((i == (data.Length - 1) ? data.Length : i) - beg);
                                filter.info.reserved = 0;
                                filter.data = new dcp_log_filter_data[filter.info.num];

                                // Copies the element references by reference. The filter objects
                                // are shared with the caller's array.
                                Array.Copy(data, beg, filter.data, 0, filter.info.num);
                                result.Add(filter);

                                len = 0;
                                // The next batch starts right after the entries just taken.
                                beg += filter.info.num;
                            }

                            len += size;
                        }
                    }
                }

                return result.ToArray();
            }

            /// <summary>
            /// Creates array of <see cref="dcp_log_filter"/> which satisfy flash specification.
            /// </summary>
            /// <param name="data">Array of filter data.</param>
            /// <returns>Array of <see cref="dcp_log_filter"/>.</returns>
            public static dcp_log_filter[] CreateArrayOf(params dcp_msg_filter_data[] data) {
                List<dcp_log_filter> result = new List<dcp_log_filter>();

                if (data != null) {
                    // An empty array gives a single RESET of type MESSAGE, which clears the
                    // message filters.
                    if (data.Length == 0) {
                        dcp_log_filter filter = new dcp_log_filter();

                        filter.info.cmd = DCP_LFCMD.RESET;
                        filter.info.type = ComProxyNative.DCP_LOGFILTER_TYPE.MESSAGE;
                        filter.info.num = 0;
                        filter.info.reserved = 0;
                        filter.data = new dcp_msg_filter_data[filter.info.num];
                        result.Add(filter);
                    }
                    else {
                        Int32 len = 0;
                        Int32 beg = 0;

                        for (int i = 0; i < data.Length; i++) {
                            Int32 size = data[i].GetUnmanagedSize();

                            if (len + size > ComProxyNative.MAX_MEMBLOCK_SIZE || i - beg >= 255 || i == (data.Length - 1)) {
                                dcp_log_filter filter = new dcp_log_filter();

                                // RESET goes only on the first batch. The rest are ADD, so the
                                // order of sending matters.
                                filter.info.cmd = result.Count == 0 ? DCP_LFCMD.RESET : DCP_LFCMD.ADD;
                                filter.info.type = ComProxyNative.DCP_LOGFILTER_TYPE.MESSAGE;
                                filter.info.num = (byte)((i == (data.Length - 1) ? data.Length : i) - beg);
                                filter.info.reserved = 0;
                                filter.data = new dcp_msg_filter_data[filter.info.num];

                                Array.Copy(data, beg, filter.data, 0, filter.info.num);
                                result.Add(filter);

                                len = 0;
                                beg += filter.info.num;
                            }

                            len += size;
                        }
                    }
                }

                return result.ToArray();
            }

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public class managed_part {
                public DCP_LFCMD cmd;
                public DCP_LOGFILTER_TYPE type;
                public Byte num;
                public Byte reserved;
            }
        }

        /// <summary>
        /// Region for capture(5.15)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_lcd_region {
            public UInt16 x;
            public UInt16 y;
            public UInt16 w;
            public UInt16 h;
            public UInt32 t;
        }

        /// <summary>
        /// Capture image (5.17)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_lcd_capture {
            public UInt32 ID;
            public UInt32 mode;
            public UInt32 crc;
            public UInt32 addr;
            public UInt32 size;
        }

        public static class Convert {
            public static String ToString(CP_COMM value) {
                string result = "Unknown";

                switch (value) {
                    case CP_COMM.QCT: result = "Qualcomm (REX/L4)"; break;
                    case CP_COMM.TI: result = "TI Neptune"; break;
                    case CP_COMM.IFX: result = "Infineon A/S-Gold"; break;
                    case CP_COMM.MTK: result = "MediaTek (MTK)"; break;
                    case CP_COMM.EMP: result = "Ericsson (EMP)"; break;
                    default: break;
                }

                return result;
            }

            public static String ToString(CP_PARITY value) {
                String result = "Unknown";

                switch (value) {
                    case CP_PARITY.NONE: result = "None"; break;
                    case CP_PARITY.EVEN: result = "Even"; break;
                    case CP_PARITY.MARK: result = "Mark"; break;
                    case CP_PARITY.ODD: result = "Odd"; break;
                    case CP_PARITY.SPACE: result = "Space"; break;
                    default: break;
                }

                return result;
            }

            public static String ToString(CP_STOPBITS value) {
                String result = "Unknown";

                switch (value) {
                    case CP_STOPBITS.ONE: result = "1"; break;
                    case CP_STOPBITS.ONEANDHALF: result = "1.5"; break;
                    case CP_STOPBITS.TWO: result = "2"; break;
                    default: break;
                }

                return result;
            }

            public static System.Net.IPAddress ToIPAddress(UInt32 remoteAddr) {
                return new System.Net.IPAddress((Int64)(UInt32)System.Net.IPAddress.NetworkToHostOrder((Int32)remoteAddr));
            }

            public static UInt32 ToRemoteAddress(System.Net.IPAddress ipAddress) {
                Byte[] ipBits = ipAddress.GetAddressBytes();
                return (UInt32)(
                    ipBits[0] << 24 |
                    ipBits[1] << 16 |
                    ipBits[2] << 8 |
                    ipBits[3]);
            }
        }

        /// <summary>
        /// Rex task command
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_rex_task_cmd {
            public UInt32 task_id;


            public dcp_rex_task_cmd() : this(0) { }
            public dcp_rex_task_cmd(UInt32 task_id) {
                this.task_id = task_id;
            }
        }

        /// <summary>
        /// Registers info message(4.4)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_registers_info_msg {
            public UInt32 r0;
            public UInt32 r1;
            public UInt32 r2;
            public UInt32 r3;
            public UInt32 r4;
            public UInt32 r5;
            public UInt32 r6;
            public UInt32 r7;
            public UInt32 r8;
            public UInt32 r9;
            public UInt32 r10;
            public UInt32 r11;
            public UInt32 r12;
            public UInt32 svc_sp;
            public UInt32 svc_lr;
            public UInt32 svc_spsr;
            public UInt32 sys_sp;
            public UInt32 sys_lr;
            public UInt32 sys_spsr;
            public UInt32 irq_sp;
            public UInt32 irq_lr;
            public UInt32 irq_spsr;
            public UInt32 abt_sp;
            public UInt32 abt_lr;
            public UInt32 abt_spsr;
            public UInt32 udf_sp;
            public UInt32 udf_lr;
            public UInt32 udf_spsr;
            public UInt32 fiq_r8;
            public UInt32 fiq_r9;
            public UInt32 fiq_r10;
            public UInt32 fiq_r11;
            public UInt32 fiq_r12;
            public UInt32 fiq_sp;
            public UInt32 fiq_lr;
            public UInt32 fiq_spsr;
            public UInt32 jva_sp;
            public UInt32 jva_lr;
            public UInt32 jva_spsr;
            public UInt32 cur_cpsr;
            public UInt32 cur_pc;
        }

        /// <summary>
        /// Convert image (4.17)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_lcd_data {
            public uint lcd_id;
            public dcp_lcd_descr lcd_descr;
            [MarshalAs(UnmanagedType.U4)]
            public DCP_LCD_CAPTURE lcd_codec;
            public dcp_lcd_capture lcd_capture;
            public dcp_mem_info_msg lcd_image;

            public dcp_lcd_data() : this(0) {}
            /// <summary>
            /// The codec defaults to PNG. Display, capture and image parts stay null until they are
            /// filled in.
            /// </summary>
            public dcp_lcd_data(UInt32 lcd_id) {
                this.lcd_id = lcd_id;
                this.lcd_descr = null;
                this.lcd_codec = DCP_LCD_CAPTURE.PNGDATA;
                this.lcd_capture = null;
                this.lcd_image = null;
            }
        }

        /// <summary>
        /// Heap info
        /// </summary>
        [Serializable]
        public class dcp_heap_info {

            public dcp_heap_data[] heap_c;
            public managed_part info = new managed_part();

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public class managed_part {
                public UInt16 msg_no;  /* message number for request, reply or confirm (0 the first message).  */
                /// <summary>
                /// This count and msg_no describe one page of a list reply that spans several
                /// messages.
                /// </summary>
                public UInt16 num;     /* network byte order */
            }
        }

        /// <summary>
        /// Message for log stream.
        /// </summary>
        [Serializable]
        public class dcp_log_msg {
            public managed_part info = new managed_part();
            public dcp_log_msg_data data = new dcp_log_msg_data();

            public Int32 GetUnmanagedSize() {
                // The 12-byte header (2-byte stream id, 2-byte level, time, data_len) plus
                // data_len payload bytes.
                return Marshal.SizeOf(this.info) + (Int32)this.info.data_len;
            }

            /// <summary>
            /// Gets a value indicating if current message is related to extended data stream.
            /// </summary>
            public Boolean HasExtendedData() {
                // Only the DIAGEXT stream carries extended data.
                return this.info.stream_id == DCP_LOG_STREAM.DIAGEXT;
            }

            /// <summary>
            /// Get creation date and time of this log message.
            /// </summary>
            public DateTime GetDateTime() {
                // info.time is a UInt32, which limits timestamps to the years 1970 through 2106.
                return this.GetDateTime(info.time);
            }

            /// <summary>
            /// Get date and time from specified data.
            /// </summary>
            /// <param name="dateTime">Seconds elapsed since 01.01.1970.</param>
            /// <returns>The corresponding date and time.</returns>
            protected DateTime GetDateTime(Int64 dateTime) {
                DateTime dateTime01010001 = new DateTime(1, 1, 1, 0, 0, 0);
                DateTime dateTime01011970 = new DateTime(1970, 1, 1, 0, 0, 0);

                TimeSpan timeShift;
                timeShift = dateTime01011970 - dateTime01010001;

                // The cast to Int64 happens before the multiply, so any fraction of a second is
                // dropped.
                DateTime result = new DateTime((Int64)(timeShift.TotalSeconds + dateTime) * 10000000);
                return result;
            }

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public class managed_part {
                public DCP_LOG_STREAM stream_id; /* log stream id */
                public DCP_LOG_SEVERITY_LEVEL level; /* severity level see above */
                public UInt32 time; /* message timestamp / update with new data*/
                public UInt32 data_len; /* length of data*/
            }
        }

        /// <summary>
        /// Capture image (5.18)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_lcd_getcapture {
            public UInt32 ID;
            public UInt32 mode;

            public dcp_lcd_getcapture() : this(0, 0) { }
            public dcp_lcd_getcapture(uint id, uint mode) {
                this.ID = id;
                this.mode = mode;
            }
        }

        /// <summary>
        /// EFS dir entry content descriptor, 4.34
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class dcp_efs_dir_list {
            public managed_part info = new managed_part();
            public dcp_efs_entry_descr parent = new dcp_efs_entry_descr();
            public dcp_efs_dir_info[] dirs;

            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class managed_part {
                public UInt16 msg_no;
                public UInt16 num;
            }
        }

        /// <summary>
        /// Command ignored by agent(5.3)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_ignored_cmd {
            public byte cmd;
        }

        /// <summary>
        /// User defined key mapping(5.20)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_sys_userkey {
            public byte keycode;
            /// <summary>
            /// Occupies a 31-byte field, and the name can hold at most 30 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string keyname;// is BYTE[31]
        }

        /// <summary>
        /// Register info message(5.31)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_registers_msg {
            public uint taskID;
            public dcp_registers_info_msg context = new dcp_registers_info_msg();
        }

        /// <summary>
        /// Display information
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_lcd_descr {
            public UInt32 ID;
            public UInt16 type;
            /*
                        0x00 DCP_LCD_UNKNOWN
                        0x01 DCP_LCD_PRIMARY
                        0x02 DCP_LCD_SECONDARY
                        type & 0xFF:
                        type & 0xFF:bit8:touch screen;0 not support; 1 support
                        */
            public UInt16 color;
            public UInt16 width;
            public UInt16 height;
            public UInt32 buf_addr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string name;

            /// <summary>
            /// The low byte holds the display kind and bit 8 holds the touch flag. For example,
            /// type 0x0101 is a touch-capable primary display.
            /// </summary>
            public DCP_LCD_TYPE GetDisplayType() {
                return (DCP_LCD_TYPE)(this.type & 0xFF);
            }

            public Boolean IsPrimary() {
                // Tests the PRIMARY bit instead of comparing for equality, so a low byte of 0x03
                // counts as both primary and secondary.
                return ((this.type & 0xFF & (UInt16)ComProxyNative.DCP_LCD_TYPE.PRIMARY) != 0);
            }

            public Boolean IsSecondary() {
                return ((this.type & 0xFF & (UInt16)ComProxyNative.DCP_LCD_TYPE.SECONDARY) != 0);
            }

            public Boolean IsTouchable {
                get {
                    // Bit 8 set means a touch screen.
                    return ((this.type >> 8) & 1) == 1;
                }
            }
        }

        /// <summary>
        /// Tell agent to report execution position (4.9)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_exec_point {
            public UInt32 addr;       /* data range address */
            /// <summary>
            /// The range length is 16 bits here, while other messages use 32 bits.
            /// </summary>
            public UInt16 len;        /* length of the range */
            public UInt16 is_debug;   /* task is debugged */
            public UInt32 task_id;    /* task identifier */
            /// <summary>
            /// time_low and time_high together form a 64-bit timestamp split into two 32-bit
            /// halves.
            /// </summary>
            public UInt32 time_low;
            public UInt32 time_high;
            public dcp_registers_info_msg context; /* task context */
        }

        /// <summary>
        /// Execution event list
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        [Serializable]
        public class dcp_exec_event_list {
            //The lowest debug level (TQL level zero) always returns a single 38h reply
            //encapsulating a #21 response (task context with most recent timestamp).
            public UInt16 msg_no;
            /// <summary>
            /// num must match exec_event.Length when the list is sent.
            /// </summary>
            public UInt16 num;
            public dcp_exec_event[] exec_event;
        }

        /// <summary>
        /// 4.23 Convert image pointing
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_lcd_pointing {
            public UInt32 ID;
            public UInt32 action;
            public UInt16 x;
            public UInt16 y;
        }

        /// <summary>
        /// Dir entry info
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class dcp_efs_dir_info {
            /// <summary>
            /// num_dirs and num_files count the children, and name_len gives the name length.
            /// </summary>
            public managed_part info = new managed_part();
            public String name = String.Empty;

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class managed_part {
                public UInt16 num_dirs;
                public UInt16 num_files;
                public UInt32 name_len;
            }
        }

        /// <summary>
        /// 0x52    Remove application breakpoint(5.10)
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_bkpt_task {
            /// <summary>
            /// A value of 0 applies to every task.
            /// </summary>
            public UInt32 task_id; /*< task identifier (0 for all task)*/
        }

        /// <summary>
        /// Channel configuration.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class cp_opt {
            [MarshalAs(UnmanagedType.U4)]
            public CPDI_PROP prop;
            [MarshalAs(UnmanagedType.U4)]
            public SPDRP code;
            [MarshalAs(UnmanagedType.U4)]
            public REG type;
            /// <summary>
            /// size is the byte count of data.
            /// </summary>
            public UInt32 size;
            public byte[] data;
        }

        /// <summary>
        /// Rex task stop data list
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_rex_task_stopdata_list {
            public UInt16 msg_no;
            public UInt16 num;
            public dcp_rex_task_stopdata[] task_stopdata;
        }

        /// <summary>
        /// Memory info
        /// </summary>
        [Serializable]
        public class dcp_mem_info {
            public dcp_mem_block_data[] mem_c;
            public managed_part info = new managed_part();

            [Serializable]
            [StructLayout(LayoutKind.Sequential, Pack = 1)]
            public class managed_part {
                public UInt16 msg_no;
                public UInt16 num;
            }
        }

        /// <summary>
        /// Heap info
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_heap_data {
            public UInt32 type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string name;
            public UInt32 addr;
            public UInt32 size;
            public UInt32 free_bytes;
            public UInt32 largest_free_block;
        }

        /// <summary>
        /// EFS entry content descriptor, 4.35
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class dcp_efs_file_list {
            public managed_part info = new managed_part();
            public dcp_efs_entry_descr parent = new dcp_efs_entry_descr();
            public dcp_efs_file_info[] files;

            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public class managed_part {
                public UInt16 msg_no;
                public UInt16 num;
            }
        }

        /// <summary>
        /// Control command
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_sys_timer_cmd {
            public UInt32 timer_id;/* timer identifier */
        }

        /// <summary>
        /// Task description info
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class dcp_rex_task_descr {
            public UInt32 task_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string name;
            public UInt32 func_addr;
            public UInt32 descr_addr;
            public UInt32 stack_addr;
            public UInt32 stack_size;
        }

        /// <summary>
        /// File status acknowledge
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public class dcp_efs_file_ack {
            /// <summary>
            /// handle ties the acknowledgement to an open file transfer.
            /// </summary>
            public UInt32 handle;
            public UInt32 param;
        }

        /// <summary>
        /// Call port configuration
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class cp_conf {
            /// <summary>
            /// line is the port number. 0 means no port has been chosen yet.
            /// </summary>
            public int line;

            [MarshalAs(UnmanagedType.I4)]
            public CP_CTRLBITS controlBits;

            [MarshalAs(UnmanagedType.I4)]
            public CP_STOPBITS stopBits;

            [MarshalAs(UnmanagedType.I4)]
            public CP_DATABITS dataBits;

            [MarshalAs(UnmanagedType.I4)]
            public CP_PARITY parity;

            [MarshalAs(UnmanagedType.I4)]
            public CP_BAUDRATE baudrate;

            public int inQueueSize;
            public int outQueueSize;

            public int readIntervalTimeout;
            public int readTotalTimeoutMultiplier;
            public int readTotalTimeoutConstant;

            public int writeTotalTimeoutMultiplier;
            public int writeTotalTimeoutConstant;

            /// <summary>
            /// Creates a new instance of <see cref="cp_conf"/> class.
            /// </summary>
            public cp_conf() {
                this.line = 0;
                this.controlBits = CP_CTRLBITS.NONE;
                this.stopBits = CP_STOPBITS.ONE;
                this.dataBits = CP_DATABITS.EIGHT;
                this.parity = CP_PARITY.NONE;
                this.baudrate = CP_BAUDRATE.BAUDRATE_115200;
                this.inQueueSize = 4096;
                this.outQueueSize = 4096;

                this.readIntervalTimeout = 4;
                this.readTotalTimeoutMultiplier = 0;
                this.readTotalTimeoutConstant = 0;

                this.writeTotalTimeoutMultiplier = 0;
                this.writeTotalTimeoutConstant = 5000;
            }
        }

        #endregion

        #region Enumerations

        /**
         * @brief Determines attribute of dcp_sys_keycode
         */
        [Serializable]
        public enum DCP_KEY
        : int {
            DCP_KEY_0 = 0x00,
            DCP_KEY_1 = 0x01,
            DCP_KEY_2 = 0x02,
            DCP_KEY_3 = 0x03,
            DCP_KEY_4 = 0x04,
            DCP_KEY_5 = 0x05,
            DCP_KEY_6 = 0x06,
            DCP_KEY_7 = 0x07,
            DCP_KEY_8 = 0x08,
            DCP_KEY_9 = 0x09,
            DCP_KEY_F1 = 0x0A,
            DCP_KEY_F2 = 0x0B,
            DCP_KEY_F3 = 0x0C,
            DCP_KEY_F4 = 0x0D,
            DCP_KEY_F5 = 0x0E,
            DCP_KEY_F6 = 0x0F,
            DCP_KEY_STAR = 0x10,
            DCP_KEY_POUND = 0x11,
            DCP_KEY_SEND = 0x12,
            DCP_KEY_END = 0x13,
            DCP_KEY_CLR = 0x14,
            DCP_KEY_UP = 0x15,
            DCP_KEY_DOWN = 0x16,
            DCP_KEY_LEFT = 0x17,
            DCP_KEY_RIGHT = 0x18,
            DCP_KEY_CENTER = 0x19,
            DCP_KEY_FLIP_OPEN = 0x1A,
            DCP_KEY_FLIP_CLOSE = 0x1B,
            DCP_KEY_A = 0x20,
            DCP_KEY_B = 0x21,
            DCP_KEY_C = 0x22,
            DCP_KEY_D = 0x23,
            DCP_KEY_E = 0x24,
            DCP_KEY_F = 0x25,
            DCP_KEY_G = 0x26,
            DCP_KEY_H = 0x27,
            DCP_KEY_I = 0x28,
            DCP_KEY_J = 0x29,
            DCP_KEY_K = 0x2A,
            DCP_KEY_L = 0x2B,
            DCP_KEY_M = 0x2C,
            DCP_KEY_N = 0x2D,
            DCP_KEY_O = 0x2E,
            DCP_KEY_P = 0x2F,
            DCP_KEY_Q = 0x30,
            DCP_KEY_R = 0x31,
            DCP_KEY_S = 0x32,
            DCP_KEY_T = 0x33,
            DCP_KEY_U = 0x34,
            DCP_KEY_V = 0x35,
            DCP_KEY_W = 0x36,
            DCP_KEY_X = 0x37,
            DCP_KEY_Y = 0x38,
            DCP_KEY_Z = 0x39,
            /// <summary>
            /// DCP_KEY_FUNC, DCP_KEY_SHIFT and DCP_KEY_SYM are 0x3A, 0x3B and 0x3C, and DCP_KEY_DELETE is 0x3D.
            /// Together they fill the gap up to DCP_KEY_SPACE (0x3E).
            /// </summary>
            DCP_KEY_FUNC = (DCP_KEY_Z + 0x01),
            DCP_KEY_SHIFT = (DCP_KEY_Z + 0x02),
            DCP_KEY_SYM = (DCP_KEY_Z + 0x03),
            DCP_KEY_DELETE = (0x3e - 0x01),
            DCP_KEY_SPACE = 0x3e,
            DCP_KEY_RETURN = (DCP_KEY_SPACE + 0x01),
            /// <summary>
            /// Key codes from 0x40 up are left for user-defined keys in dcp_sys_keymap.
            /// </summary>
            DCP_KEY_USER_BASE = 0x40,
            DCP_KEY_USER0 = DCP_KEY_USER_BASE,
            DCP_KEY_USER1,
            DCP_KEY_USER2,
            DCP_KEY_USER3,
            DCP_KEY_USER4,
            DCP_KEY_USER5,
            DCP_KEY_USER6,
            DCP_KEY_USER7,
            DCP_KEY_USER8,
            DCP_KEY_USER9,
            DCP_KEY_USER10,
            DCP_KEY_USER11,
            DCP_KEY_USER12,
            DCP_KEY_USER13,
            DCP_KEY_USER14,
            DCP_KEY_USER15,
            DCP_KEY_USER16,
            DCP_KEY_USER17,
            DCP_KEY_USER18,
            DCP_KEY_USER19,
            DCP_KEY_USER20,
            DCP_KEY_USER21,

            /// <summary>
            /// 0xFF means no key.
            /// </summary>
            DCP_KEY_NONE = 0xFF
        }

        /// <summary>
        /// Determines key event type.
        /// </summary>
        public enum DCP_KEY_EVENT {
            KEYPRESS = 1,
            KEYLONG = 2,
            KEYDOWN = 3,
            KEYUP = 4
        }

        /// <summary>
        /// Determines bit masks of flags() attribute of dcp_lcd_region.
        /// </summary>
        [Flags]
        public enum DCP_LCD_FLAG : byte {
            /// <summary>
            /// Bit 0 marks a touch region.
            /// </summary>
            TOUCH = 1 << 0
        }

        public enum DCP_FILE_CO {
            CLOSE = 1, //close the file
            DISCARD, //close the file and discard the pivilege
            TRUNC, //close, truncate and then remove
            REVERT  //string in revert cleanup flag
        }

        /// <summary>
        /// Determines attribute of dcp_rex_task_info.
        /// </summary>
        [Flags]
        public enum DCP_TASK_IS : int {
            /// <summary>
            /// Task is blocked by running task
            /// </summary>
            BLOCKED = 1 << 0,
            SUSPENDED = 1 << 1,
            /// <summary>
            /// Task is running in debag mode
            /// </summary>
            DEBUG = 1 << 2,
            /// <summary>
            /// Task is executed in application member
            /// </summary>
            APP = 1 << 3,
        }

        /// <summary>
        /// Determines current module operation (UI : IPixelTelephone))
        /// </summary>
        [Serializable]
        public enum CP_PROC
        : Int32 {
            Open = 1,
            Test = 2,
            Probe = 3,
            Connect = 4,
            Close = 5,
            Restart = 6,
            Send = 7,
            Receive = 8,
            Async = 9,
            Error = 10,
            Access = 11,
            Enum = 12,
            /// <summary>
            /// Names the callers use. NULL (no operation) and CHECK (link check) have no number above.
            /// </summary>
            CP_PROC_NULL = 0,
            CP_PROC_CHECK = 13,
            CP_PROC_OPEN = Open,
            CP_PROC_TEST = Test,
            CP_PROC_PROBE = Probe,
            CP_PROC_CONNECT = Connect,
            CP_PROC_CLOSE = Close,
            CP_PROC_RESTART = Restart,
            CP_PROC_ENUM = Enum,
            CP_PROC_INIT = Access,
            CP_PROC_ACCEPT = Connect,
            CP_PROC_REOPEN = Restart,
        }

        /// <summary>
        /// Describes device communication details
        /// </summary>
        [Serializable]
        public enum CP_COMM
        : Int32 {
            NONE = 0,
            QCT = 1,
            TI = 2,
            IFX = 3,
            MTK = 4,
            EMP = 5,
            /// <summary>
            /// Link and network kinds the callers use. They have no counterpart above and take numbers of their own.
            /// </summary>
            CP_COMM_UNKNOWN = NONE,
            CP_COMM_GSM = 0x10,
            CP_COMM_IS95 = 0x11,
            CP_COMM_EVDO = 0x12,
            CP_COMM_WCDMA = 0x13,
            CP_COMM_CDMA1X = 0x14,
            CP_COMM_USB = 0x20,
            CP_COMM_TCP = 0x21,
            CPC_LOCAL = 0x22,
        }

        /// <summary>
        /// Determines device details
        /// </summary>
        [Serializable]
        public enum CP_DEVINFO
        : int {
            DEVICEADDED = 1,
            DEVICEREMOVED = 2,
            CPDI_NEW = DEVICEADDED,
            CP_DEVINFO_INSERT = DEVICEADDED,
            CPDI_DELETE = DEVICEREMOVED,
            CP_DEVINFO_DELETE = DEVICEREMOVED,
        }

        /// <summary>
        /// Determines incoming device events
        /// </summary>
        [Serializable]
        public enum CP_EVENT
        : int {
            None = 0,
            Error = 1,
            ModuleLog = 2,
            OnStateChanged = 3,
            DeviceMessage = 4,
            DevInfoUpdated = 5,
            ET_STAT = OnStateChanged,
            ET_MESS = DeviceMessage,
            ET_DEVINFO = DevInfoUpdated,
        }

        #region PortInfo

        /// <summary>
        /// If this attribute is specified, the CP_OpenDevice( ) function re-initializes any previously opened communication resources. Otherwise, if the call port is already open, the function simply updates the configuration
        /// </summary>
        [Serializable]
        [Flags]
        public enum CP_CTRLBITS
        : int {
            NONE = 0,

            DTRDSR = 0x0001,
            RTSCTS = 0x0002,
            XONXOFF = 0x0004,
            /// <summary>
            /// QUEUES and TIMEOUTS are flags for the protocol only and do not choose a handshake.
            /// </summary>
            QUEUES = 0x0008, // Protocol ONLY
            TIMEOUTS = 0x0010, // Protocol ONLY
            CP_CTRLBITS_NONE = NONE,
            CP_CTRLBITS_DTRorDSR = DTRDSR,
            CP_CTRLBITS_TRSorCTS = RTSCTS,
            CP_CTRLBITS_XONorXOFF = XONXOFF,
            /// <summary>
            /// Set for every normal COM port; no counterpart above.
            /// </summary>
            CP_CTRLBITS_ASCII = 0x0020,
            CP_CTRLBITS_RAW = 0x0040,
        }

        /// <summary>
        /// Describes the number of bits in the bytes transmitted and received for call port communication
        /// </summary>
        [Serializable]
        public enum CP_DATABITS
        : Int32 {
            /// <summary>
            /// These are ordinal codes, not bit counts. EIGHT is 3.
            /// </summary>
            FIVE = 0,
            SIX = 1,
            SEVEN = 2,
            EIGHT = 3,
            CP_DATABITS_5 = FIVE,
            CP_DATABITS_6 = SIX,
            CP_DATABITS_7 = SEVEN,
            CP_DATABITS_8 = EIGHT,
        }

        /// <summary>
        /// Describes the number of stop bits to be used for call port communication
        /// </summary>
        [Serializable]
        public enum CP_STOPBITS
        : Int32 {
            ONE = 0,
            ONEANDHALF = 1,
            TWO = 2,
            CP_STOPBITS_1 = ONE,
            CP_STOPBITS_15 = ONEANDHALF,
            CP_STOPBITS_2 = TWO,
        }

        /// <summary>
        /// Describes the parity scheme to be used for call port communication.
        /// </summary>
        [Serializable]
        public enum CP_PARITY
        : Int32 {
            NONE = 0,
            EVEN = 1,
            MARK = 2,
            ODD = 3,
            SPACE = 4,
            CP_PARITY_NONE = NONE,
            CP_PARITY_EVEN = EVEN,
            CP_PARITY_MARK = MARK,
            CP_PARITY_ODD = ODD,
            CP_PARITY_SPACE = SPACE,
        }

        /// <summary>
        /// Describes the speed (in bits per second) to used for call port communication.
        /// </summary>
        [Serializable]
        public enum CP_BAUDRATE
        : Int32 {
            BAUDRATE_NONE = 0,
            /// <summary>
            /// These members are ordinal codes. Their numeric values are not baud rates, so they
            /// must be passed as the enum and not as a number.
            /// </summary>
            BAUDRATE_110,
            BAUDRATE_300,
            BAUDRATE_600,
            BAUDRATE_1200,
            BAUDRATE_2400,
            BAUDRATE_4800,
            BAUDRATE_9600,
            BAUDRATE_14400,
            BAUDRATE_19200,
            BAUDRATE_38400,
            BAUDRATE_57600,
            BAUDRATE_115200,
            BAUDRATE_230400,
            BAUDRATE_460800,
            BAUDRATE_921600,
            CP_BAUDRATE_AUTO = BAUDRATE_NONE,
            CP_BAUDRATE_MA = BAUDRATE_NONE,
            CP_BAUDRATE_110 = BAUDRATE_110,
            CP_BAUDRATE_300 = BAUDRATE_300,
            CP_BAUDRATE_600 = BAUDRATE_600,
            CP_BAUDRATE_1200 = BAUDRATE_1200,
            CP_BAUDRATE_2400 = BAUDRATE_2400,
            CP_BAUDRATE_4800 = BAUDRATE_4800,
            CP_BAUDRATE_9600 = BAUDRATE_9600,
            CP_BAUDRATE_14400 = BAUDRATE_14400,
            CP_BAUDRATE_19200 = BAUDRATE_19200,
            CP_BAUDRATE_38400 = BAUDRATE_38400,
            CP_BAUDRATE_57600 = BAUDRATE_57600,
            CP_BAUDRATE_115200 = BAUDRATE_115200,
            CP_BAUDRATE_230400 = BAUDRATE_230400,
            CP_BAUDRATE_460800 = BAUDRATE_460800,
            CP_BAUDRATE_921600 = BAUDRATE_921600,
        }
        #endregion

        #region Android

        /// <summary>
        /// The structure of the CPDI_PROPERTIES tag used by SPDRP_* registry properties to retrieve and set registry properties.
        /// </summary>
        [Serializable]
        public enum CPDI_PROP
        : uint {
            ServiceName        = 0,
            Class              = 1,
            ClassGUID          = 2,
            Description        = 3,
            Driver             = 4,
            HardwareID         = 5,
            HWLocation         = 6,  
            Enumerator         = 7,
            DevObjName         = 8,
            Manufacturer       = 9,
            FriendlyName       = 10, 
            PortName           = 11, 
            DeviceName         = 12, 
            InstanceID         = 13, 
            CPDI_Class = Class,
            CPDI_EnumeratorName = Enumerator,
            CPDI_PortName = PortName,
            CPDI_MFG = Manufacturer,
            CPDI_DEVDESC = Description,
            PN_SERVICE = ServiceName,
            PN_CLASSNAME = Class,
            PN_CLASSGUID = ClassGUID,
            PN_DEV_DESC = Description,
            PN_DRIVER = Driver,
            PN_HARDWAREID = HardwareID,
            PN_LOCATION = HWLocation,
            PN_ENUMERATOR = Enumerator,
            PN_DEVOBJ_NAME = DevObjName,
            PN_MFG = Manufacturer,
            PN_FRIENDLYNAME = FriendlyName,
            PN_PORT_NAME = PortName,
            PN_DEVICE_NAME = DeviceName,
            PN_INSTALL = InstanceID,
        }

        [Serializable]
        public enum SPDRP
        : uint {
            /// <summary>
            /// CUSTOMPROPERTY and PORTNAME share one value. Enum.ToString and parsing cannot tell
            /// them apart.
            /// </summary>
            CUSTOMPROPERTY = 0xFFFF0000,
            PORTNAME       = 0xFFFF0000,
            LASTPROPERTY   = 0xFFFFFFFF,
        }

        [Serializable]
        public enum REG
        : uint {
            NONE,
            SZ,
            EXPAND_SZ,
            BINARY,             // Free form binary
            DWORD_LITTLE_ENDIAN,// 32-bit number
            DWORD_BIG_ENDIAN,   // 32-bit number
            LINK,               // Symbolic Link (unicode)
            MULTI_SZ,           // Multiple Unicode strings
            RESOURCE_LIST,      // Resource list in the resource map
            FULL_RESOURCE_DESCRIPTOR,// Resource list in the hardware description
            RESOURCE_REQUIREMENTS_LIST,
            QWORD,              // 64-bit number
        }
        #endregion

        #region Network IP v4 + backward compatibility

        /// <summary>
        /// Host/Protocol type
        /// </summary>
        [Serializable]
        public enum CP_PORT
        : int {
            Local = 0x01,
            Remote = 0x02,
            Proxy = 0x03,
            CP_PORT_COM = Local,
            CP_PORT_SERIAL = Local,
            COM_PORT = Local,
            PH_MDM = Local,
            CP_PORT_IL = Local,
            CP_PORT_REMOTE = Remote,
            CP_PORT_TCP = Remote,
            SOCKET_PORT = Remote,
            PH_USB = Remote,
            CP_PORT_IE = Remote,
            CPP_ANY = Remote,
            CP_PORT_TS = Proxy
        }

        /// <summary>
        /// Determines state of the call port.
        /// <remarks>
        /// Is retrieved by both => CP_EnumHost & CP_ProbeHost
        /// </remarks>
        /// </summary>
        [Serializable]
        public enum CP_COND
        : Int32 {
            Ok = 1,
            Error = 2,
            Failed = 3,
            Disconnected = 4,
            /// <summary>
            /// Names the callers use. NONE (no condition pending) has no number above.
            /// </summary>
            CP_COND_NONE = 0,
            CP_COND_OK = Ok,
            CP_COND_DONE = Ok,
            CP_COND_ANSWER_ERROR = Error,
            CP_COND_END = Disconnected,
            CP_COND_KILL = Disconnected,
        }
        #endregion

        #region DCP specification
        /// <summary>
        /// Target hardware capabilities 
        /// </summary>
        public enum DCP_HW {
            NOR_FLASH = 0x01,
            NAND_FLASH = 0x02,
            CAMERA = 0x10,
            TV = 0x20,
            BT = 0x40,
            SECONDARY_SCREEN = 0x80,
            FLIP = 0x100
        }

        /// <summary>
        /// Target module capabilities
        /// </summary>
        public enum DCP_FUNC {
            ISR = 0x0001,
            BKPT = 0x0002,
            EXEC = 0x0004,
            MODULE = 0x0008,
            TASK = 0x0010,
            TIMER = 0x0020,
            HEAP = 0x0040,
            MEM = 0x0080,
            TIME = 0x0100,
            KEY = 0x0200,
            EFS = 0x0400,
            LCD = 0x0800,
            UCS2 = 0x1000,
        }

        #endregion

        #region DCP_LCD_...

        /// <summary>
        /// Determines display type.
        /// </summary>
        [Serializable]
        public enum DCP_LCD_TYPE : byte {
            UNKNOWN = 0,
            PRIMARY = 0x01,
            SECONDARY = 0x02
        }

        /// <summary>
        /// Determines display region attributes.
        /// <remarks>
        /// Used for capture device display's image.
        /// </remarks>
        /// </summary>
        public enum DCP_LCD_REGION {
            INCLUDE = 0,
            EXCLUDE = 1
        }

        /// <summary>
        /// Determines display capture attributes.
        /// </summary>
        [Serializable]
        [Flags]
        public enum DCP_LCD_CAPTURE : uint {
            /// <summary>
            /// CRCONLY is 0. A flags test for it with HasFlag or an AND is always true, so check it
            /// by equality.
            /// </summary>
            CRCONLY = 0x00,
            RLEDATA = 0x01,
            PNGDATA = 0x02,
            JPGDATA = 0x04,
            LZWDATA = 0x08
        }

        /// <summary>
        /// Determines pointing operation to be performed on capture image.
        /// </summary>
        public enum DCP_LCD_POINTING : uint {
            DOWN = 0x00,
            UP = 0x01,
            MOVE = 0x02,
            LONG = 0x03,
            DCP_LCD_POINTING_TOUCH_DOWN = DOWN,
            DCP_LCD_POINTING_TOUCH_UP = UP,
            DCP_LCD_POINTING_TOUCH_MOVE = MOVE
        }
        #endregion

        #region DCP_LFCMD & DCP_LOGFILTER_TYPE
        /// <summary>
        /// Determines operation perfomed by the protocol.
        /// </summary>
        public enum DCP_LFCMD : byte {
            /// <summary>
            /// RESET replaces the device's filter set and ADD appends to it.
            /// </summary>
            RESET = 0x00,
            ADD = 0x01
        }

        public enum DCP_LOGFILTER_TYPE : byte {
            LOG = 0,
            MESSAGE = 1
        }
        #endregion

        /// <summary>
        /// Log message type
        /// </summary>
        public enum DCP_LOGMSG_TYPE : uint {
            STRING = 0x00000000,
            /// <summary>
            /// The message kinds use values with all bits set for SIMPLE and all bits minus one for
            /// EXTENDED. Any other value is treated as a string message.
            /// </summary>
            SIMPLE = 0xFFFFFFFF,
            EXTENDED = 0xFFFFFFFE
        }

        /// <summary>
        /// Execution mode
        /// </summary>
        public enum DCP_MODE {
            EXEC = 0x00,			     /* run mode */
            STOP_FORCE = 0x01,		     /* stop by a command */
            STOP_BKPT = 0x02,		     /* stop by the breakpoint */
            STOP_EXCEPT = 0x03,		     /* stop by the exception */
            STOP_ABORT = 0x04		     /* stop by an error */
        }

        /// <summary>
        /// Log severity level bit mask
        /// </summary>
        [Serializable]
        [Flags]
        public enum DCP_LOG_SEVERITY_LEVEL : short {
            NONE = 0x0000,
            FAILURE = 0x0001, //fatal error with unrecoverable consequences
            ERROR = 0x0002,  /*< unexpected error, but software continues    */
            WARNING = 0x0004,  /*< less severe situations            */
            NOTICE = 0x0008,   /*< normal but significant situations */
            INFO = 0x0010,    /*< significant information circumstances         */
            DEBUG = 0x0020,    /*< debugging messages                */
            TRACE = 0x0040,    /*< call/event tracing messages       */
            CUSTOM = 0x0080
        }

        /// <summary>
        /// EDA log stream (channel) id
        /// </summary>
        [Serializable]
        public enum DCP_LOG_STREAM : short {
            DEFAULT,
            EDA,
            DIAG,
            DIAGEXT
        }

        /// <summary>
        /// Memory types
        /// </summary>
        public enum DCP_MEM_TYPE : int {
            UNKNOWN = 0,
            RAM = 1,
            ROM = 2,
            FLASH = 3,
            GP = 4,
            LCD = 5,
            OTHER = 6,
        }

        /// <summary>
        /// Memory block attributes
        /// </summary>
        public enum DCP_MEM_ATTR {
            SVC_R = 0x01,
            SVC_W = 0x02,
            USR_R = 0x04,
            USR_W = 0x08,
            CACHABLE = 0x10,
        }

        #region EFS attributes

        public enum DCP_EFS_CHARSET : UInt32 {
            /// <summary>
            /// Only Ansi is accepted here.
            /// </summary>
            Ansi = 0x01,//don't allow other value
            Unicode = 0x02
        }

        //EFS Type
        public enum DCP_EFS_TYPE {
            FLASH = 0x01,
            SFAT
        }
        //EFS status
        public enum DCP_EFS_CMDEXEC_STATUS {
            OK,
            FAILED
        }

        public enum DCP_EFS_OPERATION {
            GET_INFO = 0x01,
            SET_INFO = 0x02
        }

        //File attribute
        public enum DCP_FILE_ATTR {
            RW = 0x01,    //read and write permission
            R = 0x02,     //only allow read
            PERM = 0x03,
            SYS_PERM,  //sys permission
            REMOTE
        }

        public enum DCP_FILE_BO {
            BUFFERABLE = 0x01,
            NOBUF
        }

        public enum DCP_FILE_ACCESS {
            /// <summary>
            /// C# has no octal literals, so the octal permission bits are written in hexadecimal.
            /// For example, octal 0400 is 0x100.
            /// </summary>
            IRUSR = 0x100,	/* read by owner */
            IWUSR = 0x080,	/* write by owner */
            IXUSR = 0x040,	/* execute/search by owner */
            IRGRP = 0x020,	/* read by group of the owner*/
            IWGRP = 0x010,	/* write by group of the owner*/
            IXGRP = 0x008,	/* execute/search by group of the owner  */
            IROTH = 0x004,	/* read others*/
            IWOTH = 0x002,	/* write others*/
            IXOTH = 0x001	/* execute/search by others */
        }

        public enum DCP_EFS_COMMON : UInt32 {
            NO_CARE = 0x00
        }

        //File handle type
        public enum DCP_FENTRY_TYPE {
            /// <summary>
            /// As above, the octal type bits are written in hexadecimal.
            /// </summary>
            REG = 0x8000,// regular file
            DIR = 0x4000, // directory
            LNK = 0xA000 // symbolic link
        }

        #endregion

        #region MessageType

        /// <summary>
        /// Indicates type of message to process by DCP
        /// </summary>
        [Serializable]
        public enum DCP_MESSAGES
        : int {
            DEV_KEEPALIVE = 0x00,
            DEV_INFO = 0x01,
            DEV_RESTART = 0x02,
            CMD_IGNORED = 0x03,
            CMD_READY = 0x04,

            LOG_SETUP = 0x0A,
            LOG_MESSAGE = 0x0B,
            LOG_DUMP = 0x0C,
            LOG_FILTER = 0x0D,

            APP_START = 0x10,
            APP_TERMINATE = 0x11,
            APP_SUSPEND = 0x12,
            APP_RESUME = 0x13,
            APP_LIST = 0x14,

            BKPT_SET = 0x20,
            BKPT_CLR = 0x21,
            BKPT_CLR_ALL = 0x22,

            EXEC_POINT = 0x26,
            EXEC_STOP = 0x27,
            EXEC_RESUME = 0x28,
            EXEC_SETTASK = 0x29,

            REG_GET = 0x31,
            REG_SET = 0x32,

            MEM_MAP = 0x33,
            MEM_GETBLOCK = 0x34,
            MEM_PUTBLOCK = 0x35,
            MEM_SETBLOCK = 0x36,
            MEM_ADDRLIST = 0x37,
            MEM_HEAPLIST = 0x38,

            REX_TASKLIST = 0x40,
            REX_TASKINFO = 0x41,
            REX_TASKSUSPEND = 0x42,
            REX_TASKRESUME = 0x43,
            REX_TASKPRIO = 0x44,
            REX_TASKKILL = 0x45,
            REX_SIGGET = 0x46,
            REX_SIGSET = 0x47,
            REX_SIGCLR = 0x48,
            REX_TASKDATA = 0x4A,

            /// <summary>
            /// All REX_INT codes share 0xFF. A switch on the value cannot tell them apart, and
            /// ToString can return any of these names.
            /// </summary>
            REX_INTLIST = 0xFF,
            REX_INTENABLE = 0xFF,
            REX_INTDISABLE = 0xFF,
            REX_INTGETMASK = 0xFF,
            REX_INTSETMASK = 0xFF,

            SYS_TIMERLIST = 0x50,
            SYS_TIMERPAUSE = 0x51,
            SYS_TIMERRESUME = 0x52,
            SYS_TIMERSTOP = 0x53,
            SYS_TIMERRESTART = 0x54,

            SYS_TIME = 0x61,
            SYS_KEY = 0x62,
            SYS_KEYMAP = 0x63,


            EFS_INFO = 0x70,
            EFS_STATUS = 0x71,
            EFS_DIRLIST = 0x72,
            EFS_DIRCREATE = 0x73,
            EFS_DIRDELETE = 0x74,
            EFS_DIRRENAME = 0x75,
            EFS_FILELIST = 0x76,
            EFS_FILEINFO = 0x77,
            EFS_FILEDELETE = 0x78,
            EFS_FILEMOVE = 0x79,
            EFS_FILECOPY = 0x7A,
            EFS_FILEGET = 0x7B,
            EFS_FILEPUT = 0x7C,
            EFS_FILEACK = 0x7D,
            EFS_FILEDATA = 0x7E,
            EFS_FILEABORT = 0x7F,

            DCP_EFS_DIRENTRY = 0x90,
            DCP_EFS_FILEENTRY = 0x91,

            LCD_INFO = 0x81,
            LCD_CLEAR = 0x82,
            LCD_SETREGION = 0x83,
            LCD_CAPTURE = 0x84,
            LCD_POINTING = 0x85,

            JAVA_KDWPPKT = 0xA0,

            DCP_EFS_INFO = EFS_INFO,
            DCP_EFS_STATUS = EFS_STATUS,
            DCP_EFS_GET_DIR_LIST = EFS_DIRLIST,
            DCP_EFS_MKDIR = EFS_DIRCREATE,
            DCP_EFS_RMDIR = EFS_DIRDELETE,
            DCP_EFS_RENAME_DIR = EFS_DIRRENAME,
            DCP_EFS_GET_FILE_LIST = EFS_FILELIST,
            DCP_EFS_GET_FILE_INFO = EFS_FILEINFO,
            DCP_EFS_RM_FILE = EFS_FILEDELETE,
            DCP_EFS_RENAME_FILE = EFS_FILEMOVE,
            DCP_EFS_COPY_FILE = EFS_FILECOPY,
            DCP_EFS_GET_FILE = EFS_FILEGET,
            DCP_EFS_PUT_FILE = EFS_FILEPUT,
            DCP_EFS_ACK_FILE = EFS_FILEACK,
            DCP_EFS_FILE_DATA = EFS_FILEDATA,
            DCP_EFS_ABORT_FILE = EFS_FILEABORT,
            DCP_EFS_GET_DIR_ENTRY = DCP_EFS_DIRENTRY,
            DCP_EFS_GET_DIR_FILE_ENTRY = DCP_EFS_FILEENTRY,
        }
        #endregion

        /// <summary>
        /// Heap types
        /// </summary>
        public enum DCP_HEAP_TYPE {
            UNKNOWN = 0,
            REX = 1,
            BREW = 2,
            WISE = 3
        }

        /// <summary>
        /// Platform system mode
        /// </summary>
        public enum DCP_SYS_MODE {
            UNKNOWN = 0,
            AMPS = 1,
            CDMA = 2,
            GSM = 3,
            HDR = 4,
            WCDMA = 5
        }

        /// <summary>
        /// application states
        /// </summary>
        public enum DCP_APP_STATUS {
            UNKNOWN = 0,
            ACTIVE = 1,
            NONACTIVE = 2,
            BACKGROUND = 3
        }
        public enum DCP_APP_TYPE {
            UNKNOWN = 0,
            PXE = 1,
            PXO = 2,
            PXS = 3,
            SPO = 4
        }
        public enum DCP_APP_ACCESSLEVEL {
            UNKNOWN = 0,
            PUBLIC = 1,
            DEVELOPER = 2,
            SYSTEM = 3
        }

        /// <summary>
        /// Enables or disables breakpoint
        /// </summary>
        [Flags]
        public enum DCP_BKPT_FLAG {
            ENABLED = 1 << 0,
            SYSTEMWIDE = 1 << 1,
            PERMANENT = 1 << 2,
            VIEWPOINT = 1 << 3
        }

        /// <summary>
        /// Determines type of breakpoint
        /// </summary>
        [Obfuscation(Exclude = true)]
        public enum DCP_BKPT_TYPE {
            PROGRAM = 1,
            READ = 2,
            WRITE = 3,
            READWRITE = 4
        }

        public enum DCP_BKPT_INSTR {
            THUMB = 1,
            ARM = 2
        }

        /// <summary>
        /// Determines how execution continues.
        /// </summary>
        public enum DCP_GO {
            GO_RUN = 0,
            GO_RUN_TO = 1,
            GO_STEP_IN = 2,
            GO_STEP_OVER = 3
        }

        /// <summary>
        /// Values of all bits set and all bits minus one are reserved markers, so they cannot be
        /// used as real device indices.
        /// </summary>
        public const UInt32 CP_DEVINFO_LAST = UInt32.MaxValue;//(DWORD)-1;
        public const UInt32 CP_DEVINFO_ONCE = UInt32.MaxValue - 1;//(DWORD)-2;
        public const UInt32 CP_MAX_COMPORT_NUM = 254;
        public const UInt16 DCP_MSG_MAX_LENGTH = 1024;
        /// <summary>
        /// The largest msg_no value marks the last page of a list reply that spans several
        /// messages.
        /// </summary>
        public const UInt16 DCP_MSG_LAST = 65535;
        public const UInt32 DCP_EFS_PATH_NAME_LEN = 256;
        public const UInt32 DCP_EFS_ENTRY_NAME_LEN = 80;
        /// <summary>
        /// Every memory request splits its range into blocks of this size. Changing it also changes
        /// the 5120-byte request limit used by dcp_mem_list_req.
        /// </summary>
        public const UInt32 MAX_MEMBLOCK_SIZE = 512;
        /// <summary>
        /// Caps the number of descriptors in one memory list request.
        /// </summary>
        public const UInt32 MAX_MEM_ADDR_LIST_BLOCKS = 10;

        /// <summary>
        /// These all-bits-set markers select the entry's instruction set and are not real
        /// addresses.
        /// </summary>
        public const UInt32 APP_DBG_ARM_ENTRY = UInt32.MaxValue - 1;
        public const UInt32 APP_DBG_THUMB_ENTRY = UInt32.MaxValue;

        [Serializable]
        [Flags]
        public enum CP_DEVICE {
            /// <summary>
            /// These are state bits, and more than one can be set at a time. Probed (0x4000) sits
            /// apart from the sequence of lower bits.
            /// </summary>
            Closing       = 0x0001,
            Closed        = 0x0002,
            Opening       = 0x0004,
            Opened        = 0x0008,
            Testing       = 0x0010,
            Probing       = 0x0020,
            Connecting    = 0x0040,
            Connected     = 0x0080,
            Restarting    = 0x0100,
            Enuming       = 0x0200,
            Probed        = 0x4000,
            /// <summary>
            /// Names the callers use for the bits above.
            /// </summary>
            CP_DEVICE_CLOSING = Closing,
            CP_DEVICE_CLOSED = Closed,
            CP_DISCONNECTED = Closed,
            CPD_CLOSED = Closed,
            CPD_IDLE = Closed,
            CPDEVICE_CLOSED = Closed,
            CPS_INITIALIZED = Closed,
            CP_STATE_NOT_INITED = Closed,
            CP_DEVICE_OPENING = Opening,
            CP_OPENING = Opening,
            CPD_OPENING = Opening,
            CPDEVICE_OPENNING = Opening,
            CPS_CONNECTING = Opening,
            CP_DEVICE_OPENED = Opened,
            CP_OPEN = Opened,
            CPD_OPENED = Opened,
            CPDEVICE_OPENED = Opened,
            CP_STATE_OPENED = Opened,
            CP_DEVICE_PROBING = Probing,
            CP_PROBING = Probing,
            CP_PINGED = Probed,
            CP_DEVICE_CONNECTING = Connecting,
            CPD_CONNECTING = Connecting,
            CPDEVICE_CONNECTING = Connecting,
            CP_DEVICE_CONNECTED = Connected,
            CP_CONNECTED = Connected,
            CPD_CONNECTED = Connected,
            CPDEVICE_CONNECTED = Connected,
            CPS_EXISTED_ACTIVE = Connected,
            CP_ON_OR_READY = Connected,
            CP_DEVICE_ENUM = Enuming,
            CPD_ENUMERATING = Enuming,
            /// <summary>
            /// State bits of the remote access server, seen in its CP_PORT_TS reports.
            /// </summary>
            CP_STATE_EXEC = 0x0400,
            CP_STATE_CPOK = 0x0800,
            CP_STATE_EXLD = 0x1000,
            /// <summary>
            /// Phone states of the user interface that comproxy never reports.
            /// </summary>
            CPDEVICE_BLOCK = 0x10000,
            CPD_FAILED = 0x20000,
            CPS_EXISTED_SLEEP = 0x40000,
            CPS_DEADCOMP = 0x80000
        }

        [Serializable]
        [Flags]
        public enum PSR_MODE {
            /// <summary>
            /// Thumb is the T bit, which is separate from the mode field.
            /// </summary>
            Thumb       = 0x20,
            User        = 0x10,                  // User Mode
            /// <summary>
            /// The ARM mode numbers come out as Fiq 0x11, Irq 0x12, Supervisor 0x13, Abort 0x17,
            /// Undef 0x1B and System 0x1F. User 0x10 is a subset of each of them, so test modes by
            /// equality on the low five bits, not by HasFlag.
            /// </summary>
            Fiq         = User   | 0x01, // Fast Interrupt Mode
            Irq         = User   | 0x02, // Interrupt Mode
            Supervisor  = User   | 0x03, // Supervisor Mode
            Abort       = User   | 0x07, // Abort Mode
            Undef       = User   | 0x0B, // Undef Mode
            System      = User   | 0x0F, // System Mode
        }


        /// <summary>
        /// The callback function on IPixelPhone interface registered as implementation of this delegate.
        /// </summary>
        /// <param name="user">The userdata pointer passed by CP_InitModule function.</param>
        /// <param name="port">Describes call port information.</param>
        /// <param name="event">Describes occurred event.</param>
        /// <param name="data">The data associated with specified event. <b>Can be <see cref="NULL"/></b></param>
        /// <param name="length">The size of specified data.</param>
        [Serializable]
        public delegate void CP_NOTIFY(IntPtr user, cp_addr port, [MarshalAs(UnmanagedType.I4)] CP_EVENT _event, Int32 code, IntPtr data, Int32 length);

        #region DCP definition

        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct cp_stat {
            [MarshalAs(UnmanagedType.I4)]
            public CP_DEVICE state;
            [MarshalAs(UnmanagedType.I4)]
            public CP_PROC proc;
            [MarshalAs(UnmanagedType.I4)]
            public CP_COND cond;
            /// <summary>
            /// Marshaled as a pointer to an ANSI string, so the struct is not blittable.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string text;
        }
        #endregion

        #endregion
    }
}
