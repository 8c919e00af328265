/*
 * Holds the standard descriptor attribute names and loads a descriptor file into a JavaProperties
 * object, where values are then looked up under those names.
 */
using System;
using System.IO;

namespace Emulator {
  internal class JadProperties {
    public const string MIDlet1 = "MIDlet-1";
    public const string MIDletJarSize = "MIDlet-Jar-Size";
    public const string MIDletJarURL = "MIDlet-Jar-URL";
    public const string MIDletName = "MIDlet-Name";
    public const string MIDletVendor = "MIDlet-Vendor";
    public const string MIDletVersion = "MIDlet-Version";
    public const string MicroEditionConfiguration = "MicroEdition-Configuration";
    public const string MicroEditionProfile = "MicroEdition-Profile";

    public static JavaProperties Load(string path) {
      JavaProperties props = new JavaProperties();
      // FileMode.Open throws if the file is missing, and the using block closes the stream even
      // when Load throws.
      using (FileStream stream = File.Open(path, FileMode.Open)) {
        props.Load(stream);
      }
      return props;
    }
  }
}
