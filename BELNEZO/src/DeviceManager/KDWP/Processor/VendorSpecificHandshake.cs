/*
 * Decodes a vendor-specific handshake into an identifier string and a two-part agent version,
 * shown as read-only properties under "Command Data". ToString returns a fixed command-set and
 * command label.
 */
using System;
using System.ComponentModel;

using BELNEZO.DeviceManager.KDWP.Utilites;

namespace BELNEZO.DeviceManager.KDWP.Processor
{
 [ReadOnly( true )]
 public class VendorSpecificHandshake : IProcessor
 {
  [DisplayName( "Identifier" )]
  [Description( "Vendor specific ID string." )]
  [ReadOnly( true )]
  [Category( "Command Data" )]
  public String Identifier { get; private set; }
 
  [DisplayName( "Major Version" )]
  [Description( "The major version of the Debug Agent." )]
  [ReadOnly( true )]
  [Category( "Command Data" )]
  public Byte MajorVersion { get; private set; }

  [DisplayName( "Minor Version" )]
  [Description( "The minor version of the Debug Agent." )]
  [ReadOnly( true )]
  [Category( "Command Data" )]
  public Byte MinorVersion { get; private set; }

  public void Parse( BigEndianReader reader )
  {
   // Fields are read in wire order: the string first, then major and minor as single bytes.
   // Reordering these calls would assign every value to the wrong property.
   Identifier = reader.ReadKDWPString();
   MajorVersion = reader.ReadByte();
   MinorVersion = reader.ReadByte();
  }

  public override string ToString()
  {
   return String.Format( "Command Set: {0}, Command: {1}",
    "VendorSpecific",
    "Handshake" );
  }
 }
}
