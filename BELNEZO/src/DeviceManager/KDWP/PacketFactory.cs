/*
 * Keeps static lookup tables that map a (command set, command) byte pair to the processors that
 * parse that packet's data and to readable command set and command names. The static constructor
 * fills both tables once, before first use. No other code writes to them, so GetProcessors and
 * GetDescriptions only read. Both methods take the same key, and a pair missing from a table
 * yields a fallback instead of an exception. A new command has to be added to both tables. Without
 * a processors entry it shows its names but parses nothing, and without a descriptions entry it
 * parses but shows as "Unknown".
 */
using System.Collections.Generic;
using BELNEZO.DeviceManager.KDWP.Processor;

namespace BELNEZO.DeviceManager.KDWP
{
    public static class PacketFactory
    {
        /// <summary>
        /// Key is (command set, command), and the value's Key and Value hold the command and reply
        /// processors for that pair; Value is null where no reply processor is registered. Each
        /// entry holds one processor instance, and GetProcessors hands out those same instances on
        /// every call. A processor that stores parsed fields, such as ArrayReferenceGetValues,
        /// therefore has an earlier parse replaced by a later one.
        /// </summary>
        private static readonly Dictionary<KeyValuePair<byte, byte>, KeyValuePair<IProcessor, IProcessor>> processors = new Dictionary<KeyValuePair<byte, byte>, KeyValuePair<IProcessor, IProcessor>>();

        /// <summary>
        /// Uses the same keys as processors; the value holds the command set name as Key and the
        /// command name as Value.
        /// </summary>
        private static readonly Dictionary<KeyValuePair<byte, byte>, KeyValuePair<string, string>> descriptions = new Dictionary<KeyValuePair<byte, byte>, KeyValuePair<string, string>>();

        /// <summary>
        /// Runs once, before the first use of either table. Entries are added through the indexer,
        /// so assigning the same pair twice does not throw and the later assignment silently
        /// replaces the earlier one.
        /// </summary>
        static PacketFactory()
        {
            // Example: commandSet 1 with command 3 maps to a VirtualMachineAllClassesCommand
            // paired with a VirtualMachineAllClassesReplyData.
            processors[new KeyValuePair<byte, byte>(1, 3)] =
                new KeyValuePair<IProcessor, IProcessor>(new VirtualMachineAllClassesCommand(), new VirtualMachineAllClassesReplyData());

            processors[new KeyValuePair<byte, byte>(1, 4)] =
                new KeyValuePair<IProcessor, IProcessor>(new VirtualMachineAllThreads(), new VirtualMachineAllThreadsReplyData());

            // A null reply processor is stored as it is. Because the pair exists, GetProcessors
            // returns it unchanged, so callers get null and not UnknownProcessor on the reply side
            // of such commands.
            processors[new KeyValuePair<byte, byte>(1, 8)] =
                new KeyValuePair<IProcessor, IProcessor>(new VirtualMachineSuspend(), null);

            processors[new KeyValuePair<byte, byte>(1, 9)] =
                new KeyValuePair<IProcessor, IProcessor>(new VirtualMachineResume(), null);

            processors[new KeyValuePair<byte, byte>(1, 10)] =
                new KeyValuePair<IProcessor, IProcessor>(new VirtualMachineExit(), null);

            processors[new KeyValuePair<byte, byte>(2, 6)] =
                new KeyValuePair<IProcessor, IProcessor>(new ReferenceTypeGetValues(), new ReferenceTypeGetValuesReplyData());

            processors[new KeyValuePair<byte, byte>(3, 1)] =
                new KeyValuePair<IProcessor, IProcessor>(new ClassTypeSuperclass(), new ClassTypeSuperclassReplyData());

            processors[new KeyValuePair<byte, byte>(3, 2)] =
                new KeyValuePair<IProcessor, IProcessor>(new ClassTypeSetValues(), null);

            processors[new KeyValuePair<byte, byte>(9, 1)] =
                new KeyValuePair<IProcessor, IProcessor>(new ObjectReferenceReferenceType(), new ObjectReferenceReferenceTypeReplyData());

            processors[new KeyValuePair<byte, byte>(9, 2)] =
                new KeyValuePair<IProcessor, IProcessor>(new ObjectReferenceGetValues(), new ObjectReferenceGetValuesReplyData());

            processors[new KeyValuePair<byte, byte>(9, 3)] =
                new KeyValuePair<IProcessor, IProcessor>(new ObjectReferenceSetValues(), null);

            processors[new KeyValuePair<byte, byte>(10, 1)] =
                new KeyValuePair<IProcessor, IProcessor>(new StringReferenceValue(), new StringReferenceValueReplyData());

            processors[new KeyValuePair<byte, byte>(11, 1)] =
                new KeyValuePair<IProcessor, IProcessor>(new ThreadReferenceName(), new ThreadReferenceNameReplyData());

            processors[new KeyValuePair<byte, byte>(11, 2)] =
                new KeyValuePair<IProcessor, IProcessor>(new ThreadReferenceSuspend(), null);

            processors[new KeyValuePair<byte, byte>(11, 3)] =
                new KeyValuePair<IProcessor, IProcessor>(new ThreadReferenceResume(), null);

            processors[new KeyValuePair<byte, byte>(11, 4)] =
                new KeyValuePair<IProcessor, IProcessor>(new ThreadReferenceStatus(), new ThreadReferenceStatusReplyData());

            processors[new KeyValuePair<byte, byte>(11, 6)] =
                new KeyValuePair<IProcessor, IProcessor>(new ThreadReferenceFrames(), new ThreadReferenceFramesReplyData());

            processors[new KeyValuePair<byte, byte>(11, 7)] =
                new KeyValuePair<IProcessor, IProcessor>(new ThreadReferenceFrameCount(), new ThreadReferenceFrameCountReplyData());

            processors[new KeyValuePair<byte, byte>(11, 10)] =
                new KeyValuePair<IProcessor, IProcessor>(new ThreadReferenceStop(), null);

            processors[new KeyValuePair<byte, byte>(11, 12)] =
                new KeyValuePair<IProcessor, IProcessor>(new ThreadReferenceSuspendCount(), new ThreadReferenceSuspendCountReplyData());

            processors[new KeyValuePair<byte, byte>(13, 1)] =
                new KeyValuePair<IProcessor, IProcessor>(new ArrayReferenceLength(), new ArrayReferenceLengthReplyData());

            processors[new KeyValuePair<byte, byte>(13, 2)] =
                new KeyValuePair<IProcessor, IProcessor>(new ArrayReferenceGetValues(), new ArrayReferenceGetValuesReplyData());

            processors[new KeyValuePair<byte, byte>(13, 3)] =
                new KeyValuePair<IProcessor, IProcessor>(new ArrayReferenceSetValues(), null);

            processors[new KeyValuePair<byte, byte>(15, 1)] =
                new KeyValuePair<IProcessor, IProcessor>(new EventRequestSet(), new EventRequestSetReplyData());

            processors[new KeyValuePair<byte, byte>(15, 2)] =
                new KeyValuePair<IProcessor, IProcessor>(new EventRequestClear(), null);

            processors[new KeyValuePair<byte, byte>(15, 3)] =
                new KeyValuePair<IProcessor, IProcessor>(new EventRequestClearAllBreakpoints(), null);

            processors[new KeyValuePair<byte, byte>(16, 1)] =
                new KeyValuePair<IProcessor, IProcessor>(new StackFrameGetValues(), null);

            processors[new KeyValuePair<byte, byte>(16, 2)] =
                new KeyValuePair<IProcessor, IProcessor>(new StackFrameSetValues(), null);

            // The key bytes need not be small or sequential; any pair of byte values works as long
            // as it matches what the caller passes in.
            processors[new KeyValuePair<byte, byte>(64, 100)] =
                new KeyValuePair<IProcessor, IProcessor>(new EventComposite(), new EventCompositeReplyData());

            processors[new KeyValuePair<byte, byte>(128, 1)] =
                new KeyValuePair<IProcessor, IProcessor>(new VendorSpecificHandshake(), new VendorSpecificHandshakeReplyData());

            processors[new KeyValuePair<byte, byte>(128, 21)] =
                new KeyValuePair<IProcessor, IProcessor>(new VendorSpecificSystemOut(), null);

            // Names are keyed the same way as the processors above, so for (1, 3) GetDescriptions
            // returns ("VirtualMachine", "AllClasses").
            descriptions[new KeyValuePair<byte, byte>(1, 3)] =
                new KeyValuePair<string, string>("VirtualMachine", "AllClasses");

            descriptions[new KeyValuePair<byte, byte>(1, 4)] =
                new KeyValuePair<string, string>("VirtualMachine", "AllThreads");

            descriptions[new KeyValuePair<byte, byte>(1, 8)] =
                new KeyValuePair<string, string>("VirtualMachine", "Suspend");

            descriptions[new KeyValuePair<byte, byte>(1, 9)] =
                new KeyValuePair<string, string>("VirtualMachine", "Resume");

            descriptions[new KeyValuePair<byte, byte>(1, 10)] =
                new KeyValuePair<string, string>("VirtualMachine", "Exit");

            descriptions[new KeyValuePair<byte, byte>(2, 6)] =
                new KeyValuePair<string, string>("ReferenceType", "GetValues");

            descriptions[new KeyValuePair<byte, byte>(3, 1)] =
                new KeyValuePair<string, string>("ClassType", "Superclass");

            descriptions[new KeyValuePair<byte, byte>(3, 2)] =
                new KeyValuePair<string, string>("ClassType", "SetValues");

            descriptions[new KeyValuePair<byte, byte>(9, 1)] =
                new KeyValuePair<string, string>("ObjectReference", "ReferenceType");

            descriptions[new KeyValuePair<byte, byte>(9, 2)] =
                new KeyValuePair<string, string>("ObjectReference", "GetValues");

            descriptions[new KeyValuePair<byte, byte>(9, 3)] =
                new KeyValuePair<string, string>("ObjectReference", "SetValues");

            descriptions[new KeyValuePair<byte, byte>(10, 1)] =
                new KeyValuePair<string, string>("StringReference", "Value");

            descriptions[new KeyValuePair<byte, byte>(11, 1)] =
                new KeyValuePair<string, string>("ThreadReference", "Name");

            descriptions[new KeyValuePair<byte, byte>(11, 2)] =
                new KeyValuePair<string, string>("ThreadReference", "Suspend");

            descriptions[new KeyValuePair<byte, byte>(11, 3)] =
                new KeyValuePair<string, string>("ThreadReference", "Resume");

            descriptions[new KeyValuePair<byte, byte>(11, 4)] =
                new KeyValuePair<string, string>("ThreadReference", "Status");

            descriptions[new KeyValuePair<byte, byte>(11, 6)] =
                new KeyValuePair<string, string>("ThreadReference", "Frames");

            descriptions[new KeyValuePair<byte, byte>(11, 7)] =
                new KeyValuePair<string, string>("ThreadReference", "FrameCount");

            descriptions[new KeyValuePair<byte, byte>(11, 10)] =
                new KeyValuePair<string, string>("ThreadReference", "Stop");

            descriptions[new KeyValuePair<byte, byte>(11, 12)] =
                new KeyValuePair<string, string>("ThreadReference", "SuspendCount");

            descriptions[new KeyValuePair<byte, byte>(13, 1)] =
                new KeyValuePair<string, string>("ArrayReference", "Length");

            descriptions[new KeyValuePair<byte, byte>(13, 2)] =
                new KeyValuePair<string, string>("ArrayReference", "GetValues");

            descriptions[new KeyValuePair<byte, byte>(13, 3)] =
                new KeyValuePair<string, string>("ArrayReference", "SetValues");

            descriptions[new KeyValuePair<byte, byte>(15, 1)] =
                new KeyValuePair<string, string>("EventRequest", "Set");

            descriptions[new KeyValuePair<byte, byte>(15, 2)] =
                new KeyValuePair<string, string>("EventRequest", "Clear");

            descriptions[new KeyValuePair<byte, byte>(15, 3)] =
                new KeyValuePair<string, string>("EventRequestClear", "AllBreakpoints");

            descriptions[new KeyValuePair<byte, byte>(16, 1)] =
                new KeyValuePair<string, string>("StackFrame", "GetValues");

            descriptions[new KeyValuePair<byte, byte>(16, 2)] =
                new KeyValuePair<string, string>("StackFrame", "SetValues");

            descriptions[new KeyValuePair<byte, byte>(64, 100)] =
                new KeyValuePair<string, string>("Event", "Composite");

            descriptions[new KeyValuePair<byte, byte>(128, 1)] =
                new KeyValuePair<string, string>("VendorSpecific", "Handshake");

            descriptions[new KeyValuePair<byte, byte>(128, 21)] =
                new KeyValuePair<string, string>("VendorSpecific", "SystemOut");
        }

        /// <summary>
        /// Looks up the pair and, when it is absent, builds a pair of UnknownProcessor objects, so
        /// the result's Key is never null and an unregistered packet is read as nothing instead of
        /// failing. For (1, 3) it returns the registered instances, and for (200, 0) it returns two
        /// fresh UnknownProcessor objects.
        /// </summary>
        public static KeyValuePair<IProcessor, IProcessor> GetProcessors(byte commandSet, byte command)
        {
            KeyValuePair<IProcessor, IProcessor> processors;

            // A freshly built KeyValuePair finds the stored entry because struct equality compares
            // both bytes.
            bool isExist = PacketFactory.processors.TryGetValue(new KeyValuePair<byte, byte>(commandSet, command), out processors);

            if (!isExist)
            {
                // A new pair is created on each miss, so these fallback objects are not shared
                // between calls, unlike the registered ones.
                processors = new KeyValuePair<IProcessor, IProcessor>(new UnknownProcessor(), new UnknownProcessor());
            }

            return processors;
        }

        /// <summary>
        /// Does the same lookup over the names table. Every registered name is a non-null literal
        /// and a missing pair gives ("Unknown", "Unknown"), so neither string in the result is
        /// null.
        /// </summary>
        public static KeyValuePair<string, string> GetDescriptions(byte commandSet, byte command)
        {
            KeyValuePair<string, string> descriptions;

            bool isExist = PacketFactory.descriptions.TryGetValue(new KeyValuePair<byte, byte>(commandSet, command), out descriptions);

            if (!isExist)
            {
                descriptions = new KeyValuePair<string, string>("Unknown", "Unknown");
            }

            return descriptions;
        }
    }
}
