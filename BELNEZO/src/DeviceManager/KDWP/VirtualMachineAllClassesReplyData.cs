/*
 * Decodes the reply to a VirtualMachine AllClasses request: a 32-bit count followed by that many
 * reference-type records, collected into an array for read-only display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;

using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP
{
 [ReadOnly( true )]
 class VirtualMachineAllClassesReplyData : BELNEZO.DeviceManager.KDWP.Processor.IProcessor
 {
  [DisplayName( "Classes count" )]
  [Description( "Number of reference types that follow." )]
  [ReadOnly( true )]
  [Category( "" )]
  public Int32 ClassesCount { get; private set; }

  [DisplayName( "Classes" )]
  [Description( "Classes." )]
  [ReadOnly( true )]
  [Category( "" )]
  public ReferenceTypeData[] ReferenceTypes { get; private set; }

  public void Parse( BigEndianReader reader )
  {
   ClassesCount = reader.ReadInt32();
   // A negative count is rejected before the loop runs. Zero is accepted and yields an empty
   // ReferenceTypes array. After a successful parse, ClassesCount equals the array length.
   if( ClassesCount < 0 )
    throw new FormatException( "Invalid classes count." );
   List<ReferenceTypeData> referenceTypes = new List<ReferenceTypeData>();
   for( int i = 0; i < ClassesCount; ++i )
   {
    referenceTypes.Add( reader.ReadReferenceTypeData() );
   }
   ReferenceTypes = referenceTypes.ToArray();
  }

  public override string ToString()
  {
   return String.Format( "Command Set: {0}, Command: {1}",
    "VirtualMachine",
    "AllClasses" );
  }
 }
}
