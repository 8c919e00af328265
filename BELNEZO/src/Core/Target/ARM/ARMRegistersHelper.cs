/*
 * Reads and writes ARM core registers held in a dcp_registers_info_msg snapshot. It picks the
 * banked copy that matches the processor mode in the low five bits of cur_cpsr. GetRegisterValue
 * and SetRegisterValue hold the mapping from register numbers 0 to 15 to fields, and the SP, LR
 * and PC helpers wrap them. The CPSR helpers test or change single bits and the mode field through
 * the CPSRControlMask values. Every banked lookup reads cur_cpsr at call time, so changing the
 * mode with SetCPSR or SetCPSR_MODE first redirects later SP, LR, SPSR and r8 to r12 accesses to
 * that mode's fields.
 */
using System;
using BELNEZO.Communication;

namespace BELNEZO.Core.Target.ARM
{
    public enum CPSRControlMask : uint
    {
        Mode_Mask = 0x0000001f,
        T_Mask = 0x00000020,
        F_Mask = 0x00000040,
        I_Mask = 0x00000080,
        Q_Mask = 0x08000000,
        V_Mask = 0x10000000,
        C_Mask = 0x20000000,
        Z_Mask = 0x40000000,
        N_Mask = 0x80000000
    }

    /// <summary>
    /// Five-bit mode codes as they appear under Mode_Mask; Thumb instead equals T_Mask, so a value
    /// masked with Mode_Mask never compares equal to it.
    /// </summary>
    public enum ProcessorMode
    {
        User = 0x10,
        Fiq = 0x11,
        Irq = 0x12,
        Supervisor = 0x13,
        Abort = 0x17,
        Undef = 0x1B,
        System = 0x1F,
        Thumb = 0x20
    }

    /// <summary>
    /// Static helpers only; all state lives in the message object passed in, and the setters change
    /// that object in place.
    /// </summary>
    public class ARMRegistersHelper
    {
        /// <summary>
        /// Maps register numbers 0 to 15 to fields. r0 to r7 are never banked. r8 to r12 use the
        /// fiq_ copies only in FIQ mode and the plain ones in every other mode, even an
        /// unrecognised one. SP (13) and LR (14) pick one of six banks, with User and System
        /// sharing the sys_ fields, and throw for any other mode value. Example: cur_cpsr
        /// 0x600000D1 masks to 0x11 (Fiq), so register 13 returns fiq_sp. Numbers outside 0 to 15
        /// throw.
        /// </summary>
        public static uint GetRegisterValue(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers, int RegisterNumber)
        {
            // Null returns 0 before the mode is read, so callers cannot tell a null message from a
            // register that holds 0.
            if (Registers == null) return 0;

            // Extract processor mode:
            byte Mode = (byte)(Registers.cur_cpsr & (uint)CPSRControlMask.Mode_Mask);

            switch (RegisterNumber)
            {
                // The mode computed above is ignored for r0 to r7.
                case 0:
                    return Registers.r0;
                case 1:
                    return Registers.r1;
                case 2:
                    return Registers.r2;
                case 3:
                    return Registers.r3;
                case 4:
                    return Registers.r4;
                case 5:
                    return Registers.r5;
                case 6:
                    return Registers.r6;
                case 7:
                    return Registers.r7;

                case 8:
                    if (Mode == (byte)ProcessorMode.Fiq)
                        return Registers.fiq_r8;
                    else return Registers.r8;
                case 9:
                    if (Mode == (byte)ProcessorMode.Fiq)
                        return Registers.fiq_r9;
                    else return Registers.r9;
                case 10:
                    if (Mode == (byte)ProcessorMode.Fiq)
                        return Registers.fiq_r10;
                    else return Registers.r10;
                case 11:
                    if (Mode == (byte)ProcessorMode.Fiq)
                        return Registers.fiq_r11;
                    else return Registers.r11;
                case 12:
                    if (Mode == (byte)ProcessorMode.Fiq)
                        return Registers.fiq_r12;
                    else return Registers.r12;
                case 13: // SP
                    // Need to handle special calculations
                    // with SP, LR, SPSR of certain processor modes.
                    switch (Mode)
                    {
                        // User (0x10) and System (0x1F) reach the same stack pointer field.
                        case (byte)ProcessorMode.User:
                        case (byte)ProcessorMode.System:
                            return Registers.sys_sp;

                        case (byte)ProcessorMode.Fiq:
                            return Registers.fiq_sp;
                        case (byte)ProcessorMode.Irq:
                            return Registers.irq_sp;
                        case (byte)ProcessorMode.Supervisor:
                            return Registers.svc_sp;
                        case (byte)ProcessorMode.Abort:
                            return Registers.abt_sp;
                        case (byte)ProcessorMode.Undef:
                            return Registers.udf_sp;

                        // Reached for mode codes with no bank here, such as 0x00 or 0x1A; the
                        // exception does not say which register was asked for.
                        default: throw new Exception("Unknown processor mode.");
                    }
                case 14: // LR
                    // Need to handle special calculations
                    // with SP, LR, SPSR of certain processor modes.
                    switch (Mode)
                    {
                        case (byte)ProcessorMode.User:
                        case (byte)ProcessorMode.System:
                            return Registers.sys_lr;

                        case (byte)ProcessorMode.Fiq:
                            return Registers.fiq_lr;
                        case (byte)ProcessorMode.Irq:
                            return Registers.irq_lr;
                        case (byte)ProcessorMode.Supervisor:
                            return Registers.svc_lr;
                        case (byte)ProcessorMode.Abort:
                            return Registers.abt_lr;
                        case (byte)ProcessorMode.Undef:
                            return Registers.udf_lr;

                        default: throw new Exception("Unknown processor mode.");
                    }

                // cur_pc is returned raw; GetPC is the variant that clears bit 0.
                case 15: // PC
                    return Registers.cur_pc;

                default: 
                    throw new Exception("Unknown register number.");
            }
        }

        /// <summary>
        /// Uses the same number-to-field mapping and banking rules as GetRegisterValue to decide
        /// which field receives NewValue. A null message is ignored without an exception. An
        /// unknown register number, or an unrecognised mode for 13 and 14, throws before anything
        /// is written.
        /// </summary>
        public static void SetRegisterValue(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers, int RegisterNumber, uint NewValue)
        {
            if (Registers == null) return;

            // Extract processor mode:
            byte Mode = (byte)(Registers.cur_cpsr & (uint)CPSRControlMask.Mode_Mask);

            switch (RegisterNumber)
            {
                case 0:
                    Registers.r0 = NewValue;
                    break;
                case 1:
                    Registers.r1 = NewValue;
                    break;
                case 2:
                    Registers.r2 = NewValue;
                    break;
                case 3:
                    Registers.r3 = NewValue;
                    break;
                case 4:
                    Registers.r4 = NewValue;
                    break;
                case 5:
                    Registers.r5 = NewValue;
                    break;
                case 6:
                    Registers.r6 = NewValue;
                    break;
                case 7:
                    Registers.r7 = NewValue;
                    break;

                case 8:
                    // Outside FIQ mode the write lands in the shared r8, leaving fiq_r8 unchanged.
                    if (Mode == (byte)ProcessorMode.Fiq)
                        Registers.fiq_r8 = NewValue;
                    else Registers.r8 = NewValue;
                    break;
                case 9:
                    if (Mode == (byte)ProcessorMode.Fiq)
                        Registers.fiq_r9 = NewValue;
                    else Registers.r9 = NewValue;
                    break;
                case 10:
                    if (Mode == (byte)ProcessorMode.Fiq)
                        Registers.fiq_r10 = NewValue;
                    else Registers.r10 = NewValue;
                    break;
                case 11:
                    if (Mode == (byte)ProcessorMode.Fiq)
                        Registers.fiq_r11 = NewValue;
                    else Registers.r11 = NewValue;
                    break;
                case 12:
                    if (Mode == (byte)ProcessorMode.Fiq)
                        Registers.fiq_r12 = NewValue;
                    else Registers.r12 = NewValue;
                    break;
                case 13: // SP
                    // Need to handle special calculations
                    // with SP, LR, SPSR of certain processor modes.
                    switch (Mode)
                    {
                        // User and System write the same sys_sp, so a value set in one mode is
                        // seen from the other.
                        case (byte)ProcessorMode.User:
                        case (byte)ProcessorMode.System:
                            Registers.sys_sp = NewValue;
                            break;

                        case (byte)ProcessorMode.Fiq:
                            Registers.fiq_sp = NewValue;
                            break;
                        case (byte)ProcessorMode.Irq:
                            Registers.irq_sp = NewValue;
                            break;
                        case (byte)ProcessorMode.Supervisor:
                            Registers.svc_sp = NewValue;
                            break;
                        case (byte)ProcessorMode.Abort:
                            Registers.abt_sp = NewValue;
                            break;
                        case (byte)ProcessorMode.Undef:
                            Registers.udf_sp = NewValue;
                            break;

                        // Throwing here leaves every SP field as it was.
                        default: throw new Exception("Unknown processor mode.");
                    }
                    break;
                case 14: // LR
                    // Need to handle special calculations
                    // with SP, LR, SPSR of certain processor modes.
                    switch (Mode)
                    {
                        case (byte)ProcessorMode.User:
                        case (byte)ProcessorMode.System:
                            Registers.sys_lr = NewValue;
                            break;

                        case (byte)ProcessorMode.Fiq:
                            Registers.fiq_lr = NewValue;
                            break;
                        case (byte)ProcessorMode.Irq:
                            Registers.irq_lr = NewValue;
                            break;
                        case (byte)ProcessorMode.Supervisor:
                            Registers.svc_lr = NewValue;
                            break;
                        case (byte)ProcessorMode.Abort:
                            Registers.abt_lr = NewValue;
                            break;
                        case (byte)ProcessorMode.Undef:
                            Registers.udf_lr = NewValue;
                            break;

                        default: throw new Exception("Unknown processor mode.");
                    }
                    break;

                case 15: // PC
                    Registers.cur_pc = NewValue;
                    break;

                default:
                    throw new Exception("Unknown register number.");
            }
        }


        // Special registers

        /// <summary>
        /// Returns depending on target core and current mode:
        /// (1) USR/SYS mode:   Registers.sys_sp
        /// (2) FIQ mode:       Registers.fiq_sp
        /// (3) IRQ mode:       Registers.irq_sp
        /// (4) SVC mode:       Registers.svc_sp
        /// (5) ABT mode:       Registers.abt_sp
        /// (6) UDF mode:       Registers.udf_sp
        /// <remarks>
        /// In case of USR and SYS mode, these share SP
        /// </remarks>
        /// </summary>
        public static uint GetSP(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers)
        {
            // Register 13 for the current mode; a null message gives 0 and mode codes not in the
            // list above throw.
            return GetRegisterValue(Registers, 13);
        }
        /// <summary>
        /// Sets depending on target core and current mode:
        /// (1) USR/SYS mode:   Registers.sys_sp
        /// (2) FIQ mode:       Registers.fiq_sp
        /// (3) IRQ mode:       Registers.irq_sp
        /// (4) SVC mode:       Registers.svc_sp
        /// (5) ABT mode:       Registers.abt_sp
        /// (6) UDF mode:       Registers.udf_sp
        /// <remarks>
        /// In case of USR and SYS mode, these share SP
        /// </remarks>
        /// </summary>
        public static void SetSP(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers, uint NewValue)
        {
            // A null message is ignored; unknown modes throw before any SP field is written.
            SetRegisterValue(Registers, 13, NewValue);
        }

        /// <summary>
        /// Returns depending on target core and current mode:
        /// (1) USR/SYS mode:   Registers.sys_lr
        /// (2) FIQ mode:       Registers.fiq_lr
        /// (3) IRQ mode:       Registers.irq_lr
        /// (4) SVC mode:       Registers.svc_lr
        /// (5) ABT mode:       Registers.abt_lr
        /// (6) UDF mode:       Registers.udf_lr
        /// <remarks>
        /// In case of USR and SYS mode, these share LR
        /// </remarks>
        /// </summary>
        public static uint GetLR(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers)
        {
            // Register 14 through GetRegisterValue, so the same null and unknown-mode rules apply.
            return GetRegisterValue(Registers, 14);
        }
        /// <summary>
        /// Sets depending on target core and current mode:
        /// (1) USR/SYS mode:   Registers.sys_lr
        /// (2) FIQ mode:       Registers.fiq_lr
        /// (3) IRQ mode:       Registers.irq_lr
        /// (4) SVC mode:       Registers.svc_lr
        /// (5) ABT mode:       Registers.abt_lr
        /// (6) UDF mode:       Registers.udf_lr
        /// <remarks>
        /// In case of USR and SYS mode, these share LR
        /// </remarks>
        /// </summary>
        public static void SetLR(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers, uint NewValue)
        {
            // Writes LR for the current mode; call SetCPSR_MODE first if a different bank is
            // meant.
            SetRegisterValue(Registers, 14, NewValue);
        }

        /// <summary>
        /// Clears bit 0 of the stored PC: a cur_pc of 0x00008001 reads as 0x00008000. A null
        /// message gives 0.
        /// </summary>
        public static uint GetPC(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers)
        {
            return GetRegisterValue(Registers, 15) & 0xfffffffe;
        }
        /// <summary>
        /// Writes NewValue unmasked, so after SetPC(0x8001) cur_pc holds 0x8001 while GetPC returns
        /// 0x8000.
        /// </summary>
        public static void SetPC(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers, uint NewValue)
        {
            SetRegisterValue(Registers, 15, NewValue);
        }

        /// <summary>
        /// Returns the whole cur_cpsr word unchanged; a null message yields 0.
        /// </summary>
        public static uint GetCPSR(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers)
        {
            if (Registers == null)
                return 0;
            return Registers.cur_cpsr;
        }

        /// <summary>
        /// Each flag getter tests one CPSRControlMask bit of cur_cpsr and returns false for a null
        /// message, so false does not separate a clear bit from missing registers. Example:
        /// 0x600000D3 gives N false and Z true.
        /// </summary>
        public static bool GetCPSR_N(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers)
        {
			bool _cpsr_n = false;
			if(registers != null)
			{
				_cpsr_n = (registers.cur_cpsr & (uint)CPSRControlMask.N_Mask) != 0;
			}
			return _cpsr_n;
        }

        public static bool GetCPSR_Z(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers)
        {
			bool _cpsr_z = false;
			if(registers != null)
			{
				_cpsr_z = (registers.cur_cpsr & (uint)CPSRControlMask.Z_Mask) != 0;
			}
			return _cpsr_z;
        }

        public static bool GetCPSR_C(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers)
        {
			bool _cpsr_c = false;
			if(registers != null)
			{
				_cpsr_c = (registers.cur_cpsr & (uint)CPSRControlMask.C_Mask) != 0;
			}
			return _cpsr_c;
        }

        public static bool GetCPSR_V(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers)
        {
			bool _cpsr_v = false;
			if(registers != null)
			{
				_cpsr_v = (registers.cur_cpsr & (uint)CPSRControlMask.V_Mask) != 0;
			}
			return _cpsr_v;
        }

        public static bool GetCPSR_I(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers)
        {
			bool _cpsr_i = false;
			if(registers != null)
			{
				_cpsr_i = (registers.cur_cpsr & (uint)CPSRControlMask.I_Mask) != 0;
			}
			return _cpsr_i;
        }
        public static bool GetCPSR_F(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers)
        {
			bool _cpsr_f = false;
			if(registers != null)
			{
				_cpsr_f = (registers.cur_cpsr & (uint)CPSRControlMask.F_Mask) != 0;
			}
			return _cpsr_f;
        }

        /// <summary>
        /// T is bit 5 (0x20), outside Mode_Mask, so it reads independently of the mode field.
        /// </summary>
        public static bool GetCPSR_T(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers)
        {
			bool _cpsr_t = false;
			if(registers != null)
			{
				_cpsr_t = (registers.cur_cpsr & (uint)CPSRControlMask.T_Mask) != 0;
			}
			return _cpsr_t;
        }

        /// <summary>
        /// Casts the masked five bits straight to ProcessorMode without a check, so a code like
        /// 0x00 yields an enum value with no name rather than an error. The argument must not be
        /// null, since there is no null guard here.
        /// </summary>
        public static ProcessorMode GetCPSR_MODE(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers)
        {
            return (ProcessorMode)(registers.cur_cpsr & (uint)CPSRControlMask.Mode_Mask);
        }


        /// <summary>
        /// Replaces the whole word, mode bits included, so it also changes which banks the register
        /// accessors use; null is ignored.
        /// </summary>
        public static void SetCPSR(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers, uint cpsr)
        {
            if (registers != null)
            {
                registers.cur_cpsr = cpsr;
            }
        }

        /// <summary>
        /// The flag setters OR the mask in for true and AND with its complement for false, leaving
        /// all other bits alone. Example: clearing Z on 0x600000D3 gives 0x200000D3.
        /// </summary>
        public static void SetCPSR_N(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers, bool cpsr_n)
        {
            if (registers != null)
            {
                registers.cur_cpsr = cpsr_n ? registers.cur_cpsr | (uint)CPSRControlMask.N_Mask :
                        registers.cur_cpsr & ~(uint)CPSRControlMask.N_Mask;
            }
        }

        public static void SetCPSR_Z(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers, bool cpsr_z)
        {
            if (registers != null)
            {
                registers.cur_cpsr = cpsr_z ? registers.cur_cpsr | (uint)CPSRControlMask.Z_Mask :
                        registers.cur_cpsr & ~(uint)CPSRControlMask.Z_Mask;
            }
        }

        public static void SetCPSR_C(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers, bool cpsr_c)
        {
            if (registers != null)
            {
                registers.cur_cpsr = cpsr_c ? registers.cur_cpsr | (uint)CPSRControlMask.C_Mask :
                        registers.cur_cpsr & ~(uint)CPSRControlMask.C_Mask;
            }
        }

        public static void SetCPSR_V(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers, bool cpsr_v)
        {
            if (registers != null)
            {
                registers.cur_cpsr = cpsr_v ? registers.cur_cpsr | (uint)CPSRControlMask.V_Mask :
                        registers.cur_cpsr & ~(uint)CPSRControlMask.V_Mask;
            }
        }

        public static void SetCPSR_I(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers, bool cpsr_i)
        {
            if (registers != null)
            {
                registers.cur_cpsr = cpsr_i ? registers.cur_cpsr | (uint)CPSRControlMask.I_Mask :
                        registers.cur_cpsr & ~(uint)CPSRControlMask.I_Mask;
            }
        }

        public static void SetCPSR_F(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers, bool cpsr_f)
        {
            if (registers != null)
            {
                registers.cur_cpsr = cpsr_f ? registers.cur_cpsr | (uint)CPSRControlMask.F_Mask :
                        registers.cur_cpsr & ~(uint)CPSRControlMask.F_Mask;
            }
        }

        /// <summary>
        /// Only the T bit changes; the mode field and the PC are left as they are.
        /// </summary>
        public static void SetCPSR_T(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers, bool cpsr_t)
        {
            if (registers != null)
            {
                registers.cur_cpsr = cpsr_t ? registers.cur_cpsr | (uint)CPSRControlMask.T_Mask :
                        registers.cur_cpsr & ~(uint)CPSRControlMask.T_Mask;
            }
        }

        /// <summary>
        /// Clears the five mode bits, then ORs in the enum value. Example: 0x600000D3 with Irq
        /// (0x12) becomes 0x600000D2. The value is not masked, so Thumb (0x20) leaves the mode bits
        /// at 0 and sets the T bit: 0x600000D3 becomes 0x600000E0.
        /// </summary>
        public static void SetCPSR_MODE(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg registers, ProcessorMode cpsr_mode)
        {
            if (registers != null)
            {
                registers.cur_cpsr = (registers.cur_cpsr & ~(uint)CPSRControlMask.Mode_Mask) | (uint)cpsr_mode;
            }
        }




        /// <summary>
        /// Saved status register for the current mode: User and System share sys_spsr, the other
        /// recognised modes use their own field, and anything else throws. A null message gives 0.
        /// </summary>
        public static uint GetSPSR(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers)
        {
            if (Registers == null) return 0;

            // Extract processor mode:
            byte Mode = (byte)(Registers.cur_cpsr & (uint)CPSRControlMask.Mode_Mask);

            switch (Mode)
            {
                case (byte)ProcessorMode.User:
                case (byte)ProcessorMode.System:
                    return Registers.sys_spsr;

                case (byte)ProcessorMode.Fiq:
                    return Registers.fiq_spsr;
                case (byte)ProcessorMode.Irq:
                    return Registers.irq_spsr;
                case (byte)ProcessorMode.Supervisor:
                    return Registers.svc_spsr;
                case (byte)ProcessorMode.Abort:
                    return Registers.abt_spsr;
                case (byte)ProcessorMode.Undef:
                    return Registers.udf_spsr;

                default: throw new Exception("Unknown processor mode.");
            }
        }
        /// <summary>
        /// Same mode-to-field choice as GetSPSR; null is ignored, and unknown modes throw without
        /// writing.
        /// </summary>
        public static void SetSPSR(BELNEZO.Communication.ComProxyNative.dcp_registers_info_msg Registers, uint NewValue)
        {
            if (Registers == null) return;

            // Extract processor mode:
            byte Mode = (byte)(Registers.cur_cpsr & (uint)CPSRControlMask.Mode_Mask);

            switch (Mode)
            {
                case (byte)ProcessorMode.User:
                case (byte)ProcessorMode.System:
                    Registers.sys_spsr = NewValue;
                    break;

                case (byte)ProcessorMode.Fiq:
                    Registers.fiq_spsr = NewValue;
                    break;
                case (byte)ProcessorMode.Irq:
                    Registers.irq_spsr = NewValue;
                    break;
                case (byte)ProcessorMode.Supervisor:
                    Registers.svc_spsr = NewValue;
                    break;
                case (byte)ProcessorMode.Abort:
                    Registers.abt_spsr = NewValue;
                    break;
                case (byte)ProcessorMode.Undef:
                    Registers.udf_spsr = NewValue;
                    break;

                default: throw new Exception("Unknown processor mode.");
            }
        }
    }
}
