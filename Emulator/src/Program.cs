/*
 * Parses emulator-style command-line arguments into static fields, then prints usage, version or
 * device information, or, with -Xdebug, checks the -Xrunjdwp settings and launches a debugging
 * agent. ParseCommandLine must run first, because Main acts only on the static options it sets.
 * For debugging, Main asks a remoting service on localhost for the agent port, verbosity and MVM
 * mode. It then reads the device's .properties file and the descriptor's MIDlet-Jar-URL, builds a
 * java.exe command line from them and waits for that process to exit. Main returns 0 for success
 * or an informational command and 1 for any syntax, lookup or startup error.
 */
using System;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using CommonInterfaces;

namespace Emulator {
  /// <summary>
  /// A command-line tool implementing the UEI specification for debugging
  /// applications on a SELSALIO handset.
  /// </summary>
  internal class Program {
    #region Member Variables
    private const string JamArg = "-Xjam";
    private const string Xrunjdwp = "-Xrunjdwp";
    private const string DeviceArg = "-Xdevice";
    private const string XdeviceArg = "-Xdevice";
    private const string DescriptorArg = "-Xdescriptor";
    private const string JadExtension = "jad";
    private const string optionCharacter = "-";
    /// <summary>
    /// Placeholders in order: agent classpath, agent class, verbose level, debugging port,
    /// debugging host, agent port, MIDlet classpath; the MVM variant differs only by the added -m
    /// flag.
    /// </summary>
    private const string KdpJvmArgs = "-classpath \"{0}\" {1} -v {2} -l {3} -p -r {4} {5} -cp \"{6}\"";
    private const string KdpJvmArgsWithMvm = "-classpath \"{0}\" {1} -v {2} -l {3} -m -p -r {4} {5} -cp \"{6}\"";

    // The lists of valid keys have to be
    // sorted for Array.BinarySearch methods to work.
    private static readonly string[] AllDebugPropertyKeys = new string[]{"address", "server", "suspend", "transport"};
    /// <summary>
    /// "force" is handled before this lookup, so it needs no entry here.
    /// </summary>
    private static readonly string[] OtaPropertyKeys = new string[]{"install", "list", "remove", "run", "storageNames", "transient"};

    // Options set by command line arguments.
    private static bool isServerMode  = false;
    private static bool isSuspendMode = false;
    private static bool VersionOption = false;
    private static bool HelpOption    = false;
    private static bool QueryOption   = false;
    private static bool DebugMode     = false;
    private static bool JamOption     = false;
    private static string DeviceName  = string.Empty;

    // Identifies the jad file of the MIDlet(s).
    private static bool ShowChooser = false;
    private static string JadPath   = string.Empty;

    // Any debugging.
    private static readonly Dictionary<string,string> DebugProperties = new Dictionary<string,string>();

    // OTA.
    private static bool OtaForceInstall = false;

    /// <summary>
    /// Set only for run or transient values that contain a comma, to the text after the first
    /// comma: run=Suite,Game gives Game and leaves OtaVal as Suite.
    /// </summary>
    private static string OtaMiDletName = null;
    private static string OtaCmd        = null;
    private static string OtaVal        = null;

    // Debugging settings.
    private static string transport;
    /// <summary>
    /// These hold the raw -Xrunjdwp values; debuggingHost and debuggingPort hold the checked host
    /// and the port string that Main puts on the agent command line.
    /// </summary>
    private static string address;
    private static string server;
    private static string suspend;
    private static string debuggingHost;
    private static string debuggingPort;

    // devices found in the Devices directory
    private static string[] devices;
    #endregion

    #region Private Methods
    /// <summary>
    /// Lists device names once and caches them in the static field, so later calls return the same
    /// array without scanning the disk again.
    /// </summary>
    private static string[] GetDevices() {
      if(devices == null) {
        string exeDir = Path.GetDirectoryName(Application.ExecutablePath);
        Uri hostUri = new Uri(exeDir);
        // The base URI has no trailing separator, so "./Devices" replaces its last segment: an
        // executable directory of C:\sdk\bin resolves to C:\sdk\Devices, the same folder Main
        // builds from profilerHome.
        Uri devicesDirectoryUri = new Uri(hostUri, "./Devices");
        string [] directories = Directory.GetDirectories(devicesDirectoryUri.LocalPath);
        devices = new string[directories.Length];
        for(int i = 0; i < directories.Length; i++) {
          // Each subdirectory name becomes a device name, with any text after its last dot
          // dropped.
          devices[i] = Path.GetFileNameWithoutExtension(directories[i]);
        }
      }
      return devices;
    }
    #endregion

    #region Entry Point
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    private static int Main(string[] args) {
      // parse CommandLine
      try {
        // Parsing stops at the first argument that does not start with "-", so a trailing
        // application argument is ignored.
        ParseCommandLine(args);
      }
      catch(EmulatorSyntaxException ex) {
        Console.Error.WriteLine(ex.Message);
        Syntax(Console.Error);
        return 1;
      }
      catch(Exception) {
        // Catches errors that are not syntax exceptions, such as a repeated -Xrunjdwp key rejected
        // by Dictionary.Add or -Xdescriptor given as the last argument with no path after it.
        Syntax(Console.Error);
        return 1;
      }

      // Syntax Error
      if(args.Length == 0) {
        // An empty argument list parses without error, so it is rejected here as a usage error.
        Syntax(Console.Error);
        return 1;
      }

      // EMULATOR -help [--help] [-help] [/help] --> It displays just help.
      if(HelpOption) {
        // Help is tested before version and query, so when several of these flags are given, only
        // the usage text is printed.
        Syntax(Console.Out);
        return 0;
      }

      // EMULATOR -version [--version] [-version] [/version] --> It displays just version.
      if(VersionOption) {
        ProcessVersionOption();
        return 0;
      }

      // EMULATOR -Xquery
      if(QueryOption) {
        ProcessQueryOption();
        return 0;
      }

      // Any debugging
      if(DebugMode) {
        // A missing transport only prints a warning and processing continues; any value other than
        // dt_socket ends the run.
        DebugProperties.TryGetValue("transport", out transport);
        if(string.IsNullOrEmpty(transport)) {
          Console.Error.WriteLine("No debugging transport specified, using dt_socket");
        } 
        else if(transport != "dt_socket") {
          Console.Error.WriteLine(string.Format("The debugging transport \"{0}\" is not supported.\n" + "Use dt_socket instead.", transport));
          return 1;
        }
        // server mode [y/n] to sepecify kdp-server,
        // else run as kdp-client mode to connect device
        DebugProperties.TryGetValue("server", out server);
        // With no server value, server mode is the default, which limits the host below to this
        // machine.
        if(string.IsNullOrEmpty(server)) {
          Console.Error.WriteLine("Debugging mode not specified; running the emulator in server mode");
          isServerMode = true;
        }
        else if(!TryGetYesOrNo(server, out isServerMode)) {
          Console.Error.WriteLine("Debugging parameter 'server=" + server + "' not recognized");
          return 1;
        }
        // suspend mode [y/n], to suspend device when kdp-server established successfully
        DebugProperties.TryGetValue("suspend", out suspend);
        if(string.IsNullOrEmpty(suspend)) {
          // Suspend is parsed and checked here, but only isServerMode influences the checks that
          // follow.
          isSuspendMode = false;
        }
        else if(!TryGetYesOrNo(suspend, out isSuspendMode)) {
          Console.Error.WriteLine("Debugging parameter 'suspend=" + suspend + "' not recognized");
          return 1;
        }
        // Address, host:port pair where kdp-server listens to or kdp-client connects to.
        DebugProperties.TryGetValue("address", out address);
        if(string.IsNullOrEmpty(address)) {
          Console.Error.WriteLine("Debugging address not specified");
          return 1;
        }
        // find colon between host and port
        int index = address.IndexOf(":");
        // address=localhost:8000 splits at the first colon into host "localhost" and port "8000";
        // address=8000 has no colon and is treated wholly as the port.
        string portValue;
        if(index != -1) {
          // validate IP and port accordingly
          string host = address.Substring(0, index);
          portValue = address.Substring(index + 1);
          if(isServerMode) {
            // only local host is acceptable for kdp-server debugging
            try {
              // Dns.GetHostAddresses throws for a name that cannot be resolved, which the catch
              // below reports as a resolution failure.
              if(!IsLocalIpAddress(host)) {
                Console.Error.WriteLine("You can only specify the local host for debugging in server mode");
                return 1;
              }
            }
            catch(Exception) {
              Console.Error.WriteLine(string.Format("Cannot resolve host name: {0}", host));
              return 1;
            }
          }
          // any IP is acceptable for kdp-client connecting to debug host
          debuggingHost = host;
        }
        else {
          // use local host in default (kdp-server mode)
          portValue = address;
          debuggingHost = "127.0.0.1";
        }
        // check port number
        int portNumber;
        // 8000 passes; 80, 65536 or "abc" all produce the same out-of-range message and exit code
        // 1.
        if(int.TryParse(portValue, out portNumber)) {
          if(portNumber < 1024 || portNumber >= 65536) {
            Console.Error.WriteLine(string.Format("Debugging port value {0} is out of range. " + "It should be an integer between 1024 and 65535.", portValue));
            return 1;
          }
          // The port is kept as the validated string, which is inserted unchanged into the agent's
          // command line.
          debuggingPort = portValue;
        }
        else {
          Console.Error.WriteLine(string.Format("Debugging port value {0} is out of range. " + "It should be an integer between 1024 and 65535.", portValue));
          return 1;
        }
      }

      // EMULATOR -Xdebug -Xdevice:dd660 -Xrunjdwp:transport=dt_socket,address=localhost:8000 -Xdescriptor:FileChooser.jad
      //
      if(!DebugMode) {
        // Without -Xdebug there is nothing to launch, so device, descriptor and -Xjam options
        // alone end here with 0.
        return 0;
      }

      string thisExePath = Path.GetDirectoryName(Application.ExecutablePath);
      // The parent of the executable's directory is the root that holds the Devices folder.
      string profilerHome = Path.GetDirectoryName(thisExePath);
      // establish debug connection to Device Manager (kdp-manager)
      // the port number is derived from the hash of the service name, within the range 1024 ~ 32766.
      string kdpManagerUrl;
      string uri = "Test";
      // Halving before Math.Abs keeps int.MinValue from overflowing it; the remainder 0..31742
      // plus 1024 puts the port in 1024..32766.
      int magicPort = (Math.Abs(uri.GetHashCode() / 2) % 31743) + 1024;
      kdpManagerUrl = string.Format(CultureInfo.InvariantCulture, "tcp://localhost:{0}/{1}", magicPort,  uri);
      IMainFormActivator kdpManager;
      int kdpAgentPort;
      int verboseLevel;
      bool qualifiedVM = false; // default is no
      // The proxy makes no contact until its properties are read, so a missing service first shows
      // up as an exception in the try block below.
      kdpManager = (IMainFormActivator)RemotingServices.Connect(typeof(IMainFormActivator), kdpManagerUrl);
      try {
        kdpAgentPort   = kdpManager.Port;
        verboseLevel   = kdpManager.KdpVerboseLevel;
        qualifiedVM    = kdpManager.MVMMode;
      }
      catch(Exception) {
        Console.Error.WriteLine("Unable to communicate with Device Manager. Run Device Manager first.");
        return 1;
      }

      // Construct device directory path
      string devicesDirectoryPath = profilerHome  + Path.DirectorySeparatorChar + "Devices";
      // The device folder name is the -Xdevice value, and its properties file carries the same
      // name, e.g. Devices\dd660\dd660.properties.
      string devicePath = devicesDirectoryPath + Path.DirectorySeparatorChar + DeviceName;
      // Get device property file
      string prop = devicePath + System.IO.Path.DirectorySeparatorChar + DeviceName + ".properties";
      try {
        // A missing file and an invalid path, which makes FileInfo throw, both end with the same
        // message.
        FileInfo fileInfo = new FileInfo(prop);
        if(!fileInfo.Exists) {
          Console.Error.WriteLine(string.Format("Unable to locate properties file for {0}.", DeviceName));
          return 1;
        }
      }
      catch {
        Console.Error.WriteLine(string.Format("Unable to locate properties file for {0}.", DeviceName));
        return 1;
      }
      // Load deice properties
      FileStream devicePropertiesStream = null;
      JavaProperties devProps = new JavaProperties();
      try {
        // The stream is closed in the finally block whether or not Load succeeds.
        devicePropertiesStream = File.Open(prop, FileMode.Open, FileAccess.Read);
        devProps.Load(devicePropertiesStream);
      }
      catch {
        Console.Error.WriteLine(string.Format("Unable to get properties for {0}.", DeviceName));
        return 1;
      }
      finally {
        if(devicePropertiesStream != null) devicePropertiesStream.Close();
      }
      // Get the kdp classpath and class from the device properties
      string kdpClassPath;
      try {
        // Device properties are keyed by the device name as a prefix, e.g. dd660.kdpclasspath; an
        // empty value counts as missing.
        kdpClassPath = devProps.GetProperty(DeviceName + ".kdpclasspath");
        if(string.IsNullOrEmpty(kdpClassPath)) {
          Console.Error.WriteLine(string.Format("Missing {0} property for {1}.", "kdpclasspath", DeviceName));
          return 1;
        }
      }
      catch(Exception) {
        Console.Error.WriteLine(string.Format("Missing {0} property for {1}.", "kdpclasspath", DeviceName));
        return 1;
      }
      string kdpClass;
      try {
        kdpClass = devProps.GetProperty(DeviceName + ".kdpclass");
        if(string.IsNullOrEmpty(kdpClass)) {
          Console.Error.WriteLine(string.Format("Missing {0} property for {1}.", "kdpclass", DeviceName));
          return 1;
        }
      }
      catch(Exception) {
        Console.Error.WriteLine(string.Format("Missing {0} property for {1}.", "kdpclass", DeviceName));
        return 1;
      }
      // Get the Midlet classpath
      FileStream jadStream = null;
      JavaProperties jadProps = new JavaProperties();
      try {
        // Without -Xdescriptor, JadPath is empty, File.Open throws, and the run ends here with
        // exit code 1.
        jadStream = File.Open(JadPath, FileMode.Open, FileAccess.Read);
        jadProps.Load(jadStream);
      }
      catch {
        Console.Error.WriteLine("Unable to get jad properties.");
        return 1;
      }
      finally {
        if(jadStream != null) jadStream.Close();
      }
      string midletClassPath;
      try {
        midletClassPath = jadProps.GetProperty(JadProperties.MIDletJarURL);
        if(string.IsNullOrEmpty(midletClassPath)) {
          Console.Error.WriteLine(string.Format("Missing {0} property.", JadProperties.MIDletJarURL));
          return 1;
        }
      }
      catch(Exception) {
        Console.Error.WriteLine(string.Format("Missing {0} property.", JadProperties.MIDletJarURL));
        return 1;
      }
      string jadDir = Path.GetDirectoryName(JadPath);
      // A MIDlet-Jar-URL of app.jar beside C:\work\app.jad gives C:\work\app.jar; the URL is used
      // as a path relative to the descriptor's folder.
      string midletJar = jadDir  + System.IO.Path.DirectorySeparatorChar + midletClassPath;
      
      // The mode reported by the remote service decides whether the agent gets the extra -m flag.
      string kdpArgs = qualifiedVM ? KdpJvmArgsWithMvm : KdpJvmArgs;
      string deviceDebugCpName = DeviceName + ".debugclasspath";
      string debugDeviceClassPathStr = string.Empty;
      // Get debug classpath specified in device properties file
      try {
        // The debug classpath is optional: a lookup failure prints a message but does not stop the
        // launch.
        debugDeviceClassPathStr = devProps.GetProperty(deviceDebugCpName);
      }
      catch(Exception) {
        Console.Error.WriteLine(string.Format("Missing {0} property.", deviceDebugCpName));
      }
      // Set the debug classpath for vm
      string debugDeviceClassPath = string.Empty;
      if(!string.IsNullOrEmpty(debugDeviceClassPathStr)) {
        // Clean up the debug classpath
        // get the dir [path + File.separator + str] for each element
        string[] cps = debugDeviceClassPathStr.Split(",".ToCharArray());
        string [] newCps = new string[cps.Length];
        for(int i = 0; i < cps.Length; i++) {
          newCps[i] = devicePath + System.IO.Path.DirectorySeparatorChar + cps[i];
        }
        for(int i = 0; i < newCps.Length; i++) {
          if(i != 0) debugDeviceClassPath += ";";
          debugDeviceClassPath += newCps[i];
        }
      }
      // Join the debug classpath and the midlet classpath
      string kdpClassPathForMidlet = string.IsNullOrEmpty(debugDeviceClassPath) ? midletJar : debugDeviceClassPath + ";" + midletJar;
      string progName = "java.exe";
      // The argument order matches the placeholder order of the chosen format string.
      string procArgs = string.Format(kdpArgs, kdpClassPath, kdpClass, verboseLevel, debuggingPort, debuggingHost, kdpAgentPort, kdpClassPathForMidlet);
      ProcessStartInfo psi = new ProcessStartInfo();
      psi.FileName = progName;
      // Running from the device folder lets relative entries in the device's agent classpath
      // resolve against that folder.
      psi.WorkingDirectory = devicePath;
      psi.Arguments = procArgs;
      psi.UseShellExecute = false;
      psi.CreateNoWindow = false;
      Process proc;
      try {
        proc = Process.Start(psi);
      }
      catch(Exception) {
        Console.Error.WriteLine("Cannot start kdp.");
        return 1;
      }
      // Main blocks until the agent exits and then returns 0, whatever exit code the agent
      // produced.
      if(proc != null) proc.WaitForExit();
      return 0;
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Accepts y or n in either case and returns false for anything else, leaving value false;
    /// callers pass only non-empty strings.
    /// </summary>
    public static bool TryGetYesOrNo(string yesOrNo, out bool value) {
      value = false;
      yesOrNo = yesOrNo.ToLower();
      switch(yesOrNo) {
        case "y": value = true; return true;
        case "n": value = false; return true;
        default : return false;
      }
    }

    /// <summary>
    /// True when any address of host is loopback or matches an address of this machine's own host
    /// name; resolution failures propagate as exceptions to the caller.
    /// </summary>
    public static bool IsLocalIpAddress(string host) {
      IPAddress[] hostIPs = Dns.GetHostAddresses(host);
      IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());
      foreach(IPAddress hostIP in hostIPs) {
        if(IPAddress.IsLoopback(hostIP)) return true;
        foreach(IPAddress localIP in localIPs) {
          if(hostIP.Equals(localIP)) return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Writes the query output as key:value lines: the device list, the supported arguments, then
    /// each device's properties, or only those of the -Xdevice one when it is given.
    /// </summary>
    private static void ProcessQueryOption() {
      string thisExePath = Path.GetDirectoryName(Application.ExecutablePath);
      // Devices are read from the folder beside the executable's directory, the same one
      // GetDevices scans.
      string profilerHome = Path.GetDirectoryName(thisExePath);
      string devicesDirectoryPath = profilerHome  + Path.DirectorySeparatorChar + "Devices";
      // UEI commands
      Console.Out.WriteLine("# List of supported devices");
      Console.Out.Write("device.list:");
      string[] validDevices = null;
      try {
        // If the Devices folder cannot be read, the device list line is printed empty and no
        // device properties follow.
        validDevices = GetDevices();
      }
      catch(Exception) {
        Console.Error.WriteLine("Unable to locate devices directory.");
      }
      if(validDevices != null) {
        for(int i = 0; i < validDevices.Length; i++) {
          if(i != 0) Console.Out.Write(", ");
          Console.Out.Write(validDevices[i]);
        }
      }
      Console.Out.WriteLine("");
      Console.Out.WriteLine("# Supported UEI commands:");
      Console.Out.Write("uei.arguments:");
      Console.Out.WriteLine("Xquery, Xdebug, Xrunjdwp, Xdevice, Xdescriptor");
      // Print device properties
      Console.Out.WriteLine("# Properties for devices:");
      if(validDevices != null){
        foreach(string dvname in validDevices){
          // An empty DeviceName means no filter; otherwise only the matching device's properties
          // are printed.
          if(DeviceName != string.Empty && dvname != DeviceName) continue;
          string devicePath = devicesDirectoryPath  + Path.DirectorySeparatorChar + dvname;;
          string prop = devicesDirectoryPath + Path.DirectorySeparatorChar + dvname  + Path.DirectorySeparatorChar + dvname + ".properties";
          FileStream stream = null;
          JavaProperties props = new JavaProperties();
          try {
            stream = File.Open(prop, FileMode.Open, FileAccess.Read);
            props.Load(stream);
          }
          catch {
            Console.Error.WriteLine(string.Format("Unable to get properties for {0}.", dvname));
            // A device whose properties cannot be loaded stops the loop, so devices listed after
            // it are not printed.
            break;
          }
          finally {
            if(stream != null) stream.Close();
          }
          string bcp = dvname + ".bootclasspath";
          string bcpVal = string.Empty;
          // Expand the bootclasspath values
          try {
            bcpVal = props.GetProperty(bcp);
          }
          catch(Exception) {
            Console.Error.WriteLine(string.Format("Missing {0} property.", bcp));
          }
          if(!string.IsNullOrEmpty(bcpVal)){
            string[] paths = bcpVal.Split(",".ToCharArray());
            string[] newPaths = new string[paths.Length];
            // The trailing separator makes relative entries resolve inside the device folder:
            // lib/x.jar becomes <device folder>\lib\x.jar.
            Uri deviceDirUri = new Uri(devicePath + Path.DirectorySeparatorChar);
            for(int i = 0; i < paths.Length; i++){
              Uri file = new Uri(deviceDirUri, paths[i]);
              newPaths[i] = file.LocalPath;
            }
            string newBcpVal = string.Empty;
            for(int i = 0; i < newPaths.Length; i++){
              if(i != 0) newBcpVal += ", ";
              newBcpVal += newPaths[i];
            }
            // The bootclasspath is printed as absolute paths joined by ", ", replacing the
            // relative list from the file.
            props[bcp] = newBcpVal;
          }
          // Write out all of the device properties
          foreach(KeyValuePair<string, string> entry in props) {
            // Each property is printed as key:value on its own line, in the order the properties
            // collection enumerates them.
            Console.Out.Write(entry.Key);
            Console.Out.Write(":");
            Console.Out.WriteLine(entry.Value);
          }
        }
      }
    }

    /// <summary>
    /// Prints fixed version lines, then the names of the JAR files in lib as optional packages.
    /// </summary>
    private static void ProcessVersionOption() {
      string thisExePath = Path.GetDirectoryName(Application.ExecutablePath);
      Uri kvemHome = new Uri(thisExePath);
      // As in GetDevices, the base has no trailing separator, so this resolves to lib beside the
      // executable's directory.
      Uri emuClasses = new Uri(kvemHome, "./lib");

      DirectoryInfo libDir = new DirectoryInfo(emuClasses.LocalPath);
      FileInfo[] libJars = libDir.GetFiles("*.jar");

      Console.Out.WriteLine("SELSALIO SDK 1.5 for the Java(TM) ME Platform (Debug On-Device)");
      Console.Out.WriteLine("Profile: MIDP-1.0, MIDP-2.0, MIDP-2.1");
      Console.Out.WriteLine("Configuration: CLDC-1.0, CLDC-1.1");
      Console.Out.Write("Optional: ");
      // Names are printed without extension and separated by ", "; no newline follows the last
      // one.
      for(int i = 0; i < libJars.Length; i++) {
        if(i != 0) Console.Out.Write(", ");
        Console.Out.Write(Path.GetFileNameWithoutExtension(libJars[i].Name));
      }
    }


    /// <summary>
    /// Matches each argument by prefix and records it in the static fields. It throws
    /// EmulatorSyntaxException for malformed or unknown options and stops at the first argument not
    /// starting with "-".
    /// </summary>
    private static void ParseCommandLine(string[] args) {
      int i;
      for(i = 0; i < args.Length; i++) {
        string arg = args[i];
        // EMULATOR -version [--version] [-version] [/version] --> It displays just version.
        if(arg.StartsWith("-version")) {
          VersionOption = true;
          continue;
        }
        // EMULATOR -help [--help] [-help] [/help] --> It displays just help.
        else if(arg.StartsWith("-help")) {
          HelpOption = true;
          continue;
        }
        // EMULATOR -Xquery  --> It displays properties for available devices in runtime.
        else if(arg.StartsWith("-Xquery")) {
          QueryOption = true;
          continue;
        }
        // EMULATOR -Xdebug
        // -Xdebug argument must be specifed for UEI debug commands.
        else if(arg.StartsWith("-Xdebug")) {
          DebugMode = true;
          continue;
        }
        // EMULATOR [-Xjam[:force|[<jam-command>[=<suit-or-MIDlet-name>]]]]
        else if(arg.StartsWith("-Xjam:")) {
          JamOption = true; // need a -Xjam flag to do OTA
          if(arg.Length > JamArg.Length) {
            if(arg[5] == ':') {
              int ei = arg.IndexOf("=");
              if(ei == -1) {
                // Note: the only commands that don't need a suite name
                // are "list" and "force"; however, the EMULATOR may need to
                // check if the suite has been overwritten.
                string cmd = arg.Substring(JamArg.Length + 1);
                if(cmd == "force") {
                  OtaForceInstall = true;
                }
                else {
                  OtaCmd = cmd;
                  OtaVal = "";

                  // remove and run need a suite name, so either of them with no "=value" part is a
                  // syntax error.
                  if(OtaCmd == "remove" || OtaCmd == "run") {
                    throw new EmulatorSyntaxException("** You must supply a MIDlet suite name");
                  }
                }
              }
              else { // contains a suite or MIDlet name
                // -Xjam:run=Suite,Game gives command "run" and value "Suite,Game"; the split that
                // follows separates the MIDlet name.
                OtaCmd = arg.Substring(JamArg.Length + 1, ei - JamArg.Length - 1);
                OtaVal = arg.Substring(ei + 1);

                // If the suite name contains a MIDlet name, separate them
                int openingIndex = -1;
                // Only transient and run split their value at a comma; for other commands the
                // comma stays part of the value.
                if(OtaCmd == "transient" || OtaCmd == "run") {
                  openingIndex = OtaVal.IndexOf(",");
                }

                if(openingIndex != -1) {
                  OtaMiDletName = OtaVal.Substring(openingIndex + 1);
                  OtaVal = OtaVal.Substring(0, openingIndex);
                }
                else {
                  OtaMiDletName = null;
                }
              }

              if(OtaCmd != null) {
                // The lookup needs OtaPropertyKeys to stay sorted; an empty or unknown command is
                // rejected.
                if(Array.BinarySearch(OtaPropertyKeys, OtaCmd) < 0) {
                  string invalidCmd = OtaCmd;
                  // The command is cleared before throwing so that no invalid value stays in the
                  // static field.
                  OtaCmd = null;
                  throw new EmulatorSyntaxException(string.Format("\"{0}\" is not a valid option for " + JamArg, invalidCmd));
                }
              }
            }
            else {
              // do the error checks for syntax
              Console.Error.WriteLine(string.Format("Unknown option: {0}", arg));
            }
          }
          continue;
        }
        // EMULATOR -Xrunjdwp:<name>=<value>
        else if(arg.StartsWith("-Xrunjdwp:")) {
          string kvlist = arg.Substring("-Xrunjdwp:".Length);
          // transport=dt_socket,address=localhost:8000 yields two pairs, and each value is taken
          // after the first "=", so a colon in the address survives.
          string[] kvpairs = kvlist.Split(",".ToCharArray());
          foreach(string kvpair in kvpairs) {
            int ei = kvpair.IndexOf("=");
            // A pair with no "=" or with "=" as its first character has no key and is rejected.
            if(ei > 0) {
              string key = kvpair.Substring(0, ei);
              string val = kvpair.Substring(ei + 1);
              if(Array.BinarySearch<string>(AllDebugPropertyKeys, key) >= 0) {
                // Add throws on a key given twice, even across separate -Xrunjdwp arguments, and
                // Main then reports a usage error.
                DebugProperties.Add(key, val);
              }
              else {
                // unspecified debugger option found
                throw new EmulatorSyntaxException(string.Format("\"{0}\" is not a valid option for " + Xrunjdwp, kvpair));
              }
            }
            else {
              // incorrect parameter form found
              throw new EmulatorSyntaxException(string.Format("\"{0}\" is not a valid option for " + Xrunjdwp, kvpair));
            }
          }
          continue;
        }
        // EMULATOR -Xdevice:[device-name]
        else if(arg.StartsWith("-Xdevice:")) {
          // -Xdevice:dd660 gives dd660; -Xdevice: with nothing after it leaves the name empty,
          // which -Xquery reads as no filter.
          DeviceName = arg.Substring(DeviceArg.Length + 1);
          continue;
        }
        // EMULATOR -Xdescriptor[:<jad_file>]
        // Install and run an application using the specified Java Application Descriptor file.
        else if(arg.StartsWith("-Xdescriptor:")) {
          string jadPath = arg.Substring(DescriptorArg.Length + 1);
          // The extension check ignores case, so App.JAD passes; an empty path is allowed here.
          if(!string.IsNullOrEmpty(jadPath) && !jadPath.ToLower().EndsWith("." + JadExtension)) {
            throw new EmulatorSyntaxException(string.Format("\"{0}\" does not end with a \".{1}\" extension.", jadPath, JadExtension));
          }
          // An empty descriptor path sets ShowChooser, which Main does not read.
          if(string.IsNullOrEmpty(jadPath)) { // show chooser
            ShowChooser = true;
          }
          else {
            ShowChooser = false;
          }
          JadPath = jadPath;
          continue;
        }
        else if(arg.StartsWith("-Xdescriptor")) {
          // This form takes the next argument as the path and skips it in the loop; with no next
          // argument the index throws.
          string jadPath = args[++i];
          if(!jadPath.ToLower().EndsWith("." + JadExtension)) {
            throw new EmulatorSyntaxException(string.Format("\"{0}\" does not end with a \".{1}\" extension.", jadPath, JadExtension));
          }
          JadPath = jadPath;
          continue;
        }
        // Any other options
        else if(arg.StartsWith(optionCharacter)) {
          // Invalid options
          // Check for commands that need a parameter, but dont have one.   
          string [] syntaxError;
          syntaxError = new string [] { XdeviceArg, Xrunjdwp };
          // A bare -Xdevice or -Xrunjdwp reaches this branch and gets a more specific message; the
          // two-entry array is sorted as BinarySearch requires.
          if(Array.BinarySearch<string>(syntaxError, arg) >= 0) {
            throw new EmulatorSyntaxException(string.Format("{0} needs parameters", arg));
          }

          // Any other argument starting with "-" is rejected, so an unrecognised flag stops
          // processing.
          throw new EmulatorSyntaxException(string.Format("Unknown parameter: {0}", arg));
        }
        else {
          // Not an option, stop parsing
          break;
        }
      }
    } // End of parsing command line parameters

    /// <summary>
    /// Writes the usage text to the given writer: standard output for -help, standard error after a
    /// parsing failure or empty arguments.
    /// </summary>
    private static void Syntax(TextWriter writer) {
      writer.WriteLine(@"EMULATOR: a command-line tool that implements the UEI specification,
for communicating with a SELSALIO handset

USAGE: emulator [args] [application]

valid commands are:

	-version
		shows details about the OnDeviceDebug tools
	-help		
		prints help
	-classpath path
		This flag packages and installs all files in
		the given path. The application will be removed from the device
		after it has finished.
	-Xdescriptor:<jad_file>
		Install and run an application using
		the specified Java Application Descriptor file.
		NOTE: The -Xdescriptor command line option is not valid when
		using the -Xjam command line option.
	-Xquery
		returns information about the emulator.
	-Xdebug
		this flag starts the debugger. The application will
		be removed from the device after it has finished.
		-Xrunjdwp must also be specified.
	-Xrunjdwp
		specifies parameters for the debugger. -Xdebug must
		also be specified.
	-Xdevice:<device-name>
		This option specifies the name of the device on which
		to run the applicaton on. This argument can also be used
		with -Xquery to return just the properties for the
		specified <device-name>.");
    }
    #endregion
  }
}
