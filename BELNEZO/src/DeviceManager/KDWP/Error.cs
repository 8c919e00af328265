namespace BELNEZO.DeviceManager.KDWP
{
  /// <summary>
  /// Error codes from debugger replies, held as a 16-bit short to match the reply field. Zero means
  /// success. The values follow the JDWP error numbering, with gaps where codes are left out, so
  /// new members must keep their wire numbers and not be renumbered. Values of 500 and above cover
  /// tag, index, length, string, array and transport failures. Casting a code missing from this
  /// list still gives a value, but no named member matches it.
  /// </summary>
  internal enum Error : short
  {
    NONE = 0,
    INVALID_THREAD = 10,       /* passed thread is null, or doesn't support this command */
    INVALID_THREAD_GROUP = 11, /* passed thread group is null, or doesn't support this command */
    INVALID_PRIORITY = 12,     /* thread priority out of bounds */
    THREAD_NOT_SUSPENDED = 13,     /* thread not suspended */
    THREAD_SUSPENDED = 14,     /* thread already suspended */
    INVALID_OBJECT = 20,       /* ObjectID is invalid */
    INVALID_CLASS = 21,        /* classID is invalid */
    CLASS_NOT_PREPARED = 22,   /* class has not been prepared */
    INVALID_METHODID = 23,     /* methodID is invalid */
    INVALID_LOCATION = 24, /* invalid location */
    INVALID_FIELDID = 25,      /* fieldID is invalid */
    INVALID_FRAMEID = 30,      /* frameID is invalid */
    NO_MORE_FRAMES = 31,       /* there are no more Java or JNI frames on the call stack */
    OPAQUE_FRAME = 32,     /* information about the frame is not available */
    NOT_CURRENT_FRAME = 33,    /* operation can only be performed on current frame */
    TYPE_MISMATCH = 34,        /* the variable is not an appropriate type for the function used */
    INVALID_SLOT = 35,     /* invalid slot */
    DUPLICATE = 40,        /* item already set */
    NOT_FOUND = 41,        /* desired element not found */
    INVALID_MONITOR = 50,      /* monitor is invalid */
    NOT_MONITOR_OWNER = 51,    /* must own the monitor */
    INTERRUPT = 52,        /* waiting thread has been interrupted */
    INVALID_CLASS_FORMAT = 60, /* invalid binary format */
    CIRCULAR_CLASS_DEFINITION = 61,/* circular definition */
    FAILS_VERIFICATION = 62,   /* verification failed, see the verbose output for the reason */
    ADD_METHOD_NOT_IMPLEMENTED = 63,   /* adding methods has not been implemented */
    SCHEMA_CHANGE_NOT_IMPLEMENTED = 64,    /* schema change has not been implemented */
    INVALID_TYPESTATE = 65,    /* during VERIFY, invalid dataflow across JSR */
    HIERARCHY_CHANGE_NOT_IMPLEMENTED = 66, /* cannot change the class hierarchy */
    DELETE_METHOD_NOT_IMPLEMENTED = 67,    /* deleting methods has not been implemented */
    UNSUPPORTED_VERSION = 68,  /* class file version number not supported */
    NAMES_DONT_MATCH = 69, /* class name defined in this one not matching the previous def */
    CLASS_MODIFIERS_CHANGE_NOT_IMPLEMENTED = 70,/* modifiers of class changed, not implemented */
    METHOD_MODIFIERS_CHANGE_NOT_IMPLEMENTED = 71,
    NOT_IMPLEMENTED = 99,      /* something not implemented */
    NULL_POINTER = 100,        /* null pointer (NULL_POINTER is correctly spelled) */
    ABSENT_INFORMATION = 101,  /* something absent */
    INVALID_EVENT_TYPE = 102,  /* eventType doesn't fit with expectations */
    ILLEGAL_ARGUMENT = 103,    /* illegal arguments */
    OUT_OF_MEMORY = 110,       /* out of memory */
    ACCESS_DENIED = 111,       /* held operation for lack of permission */
    VM_DEAD = 112,         /* vm has been destroyed */
    INTERNAL = 113,        /* unexpected internal condition */
    UNATTACHED_THREAD = 115,   /* thread is not attached */
    INVALID_TAG = 500,         /* tag needs to be the same in the pair */
    ALREADY_INVOKING = 502,    /* can already invoke a method */
    INVALID_INDEX = 503,       /* index is out of array bounds */
    INVALID_LENGTH = 504,      /* checked lenght is negative, or above the upper limit */
    INVALID_STRING = 506,      /* string is invalid somehow */
    INVALID_CLASS_LOADER = 507,    /* class loader is invalid */
    INVALID_ARRAY = 508,       /* array is invalid */
    TRANSPORT_LOAD = 509,      /* unable to load the transport */
    TRANSPORT_INIT = 510,      /* unable to initialize the transport */
    NATIVE_METHOD = 511, /* operation has not been performed because of reaching a native executed method */
    INVALID_COUNT = 512       /* count doesn't fit with expectations */
  }
}
