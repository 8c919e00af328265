/*
 * Reads the body of a ThreadReference Name command, which carries only the thread's object ID, and
 * exposes it as a read-only property for display.
 */
using System;
using System.ComponentModel;

using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
 [ReadOnly( true )]
 public class ThreadReferenceName : IProcessor
 {
  [DisplayName( "Thread ID" )]
  [Description( "The thread object ID." )]
  [ReadOnly( true )]
  [Category( "" )]
  public ObjectID ThreadID { get; private set; }

  public void Parse( BigEndianReader reader )
  {
   ThreadID = reader.ReadObjectID();
  }

  public override string ToString()
  {
   return String.Format( "Command Set: {0}, Command: {1}",
    "ThreadReference",
    "Name" );
  }
 }
}
