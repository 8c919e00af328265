/*
 * Event kind codes stored in one byte; values are spaced in groups rather than numbered
 * consecutively.
 */
namespace BELNEZO.DeviceManager.KDWP
{
  public enum EventKind : byte
  {
    SINGLE_STEP = 1,
    BREAKPOINT = 2,
    FRAME_POP = 3,

    EXCEPTION = 4,
    USER_DEFINED = 5,
    THREAD_START = 6,
    THREAD_END = 7,
    CLASS_PREPARE = 8,
    CLASS_UNLOAD = 9,
    CLASS_LOAD = 10,

    FIELD_ACCESS = 20,
    FIELD_MODIFICATION = 21,
    EXCEPTION_CATCH = 30,

    METHOD_ENTRY = 40,
    METHOD_EXIT = 41,

    VM_INIT = 90,

    VM_DEATH = 99,

    VM_DISCONNECTED = 100,    /* Never sent by the VM */

    /// <summary>
    /// These aliases share the values of earlier members, so a received 90 cannot tell VM_START
    /// from VM_INIT.
    /// </summary>
    VM_START = VM_INIT,
    THREAD_DEATH = THREAD_END,
    MIDLET_DEATH = VM_DISCONNECTED
  }
}
