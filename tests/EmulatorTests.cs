/*
 * Tests for the Emulator command-line tool, run as a separate Mono process. Each EmulatorTests
 * instance builds its own throwaway SDK-like tree under the temp folder. The tree holds copies of
 * the built Emulator.exe and its DLL, an empty optional jar, one device properties file and a JAD.
 * Run starts the tool in bin and returns its exit code with both output streams, and Dispose
 * deletes the tree. EmulatorDebugTests reuses EmulatorTests as a plain helper inside the "Device
 * Manager" collection, so its debug run can get past the Device Manager check.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace DeviceManager.Tests
{
    /// <summary>
    /// Runs a copy of the Emulator under Mono in a folder laid out as the SDK is:
    /// bin/Emulator.exe, lib/*.jar and Devices/&lt;device&gt;/&lt;device&gt;.properties.
    /// </summary>
    public class EmulatorTests : IDisposable
    {
        // A space in the path, as in "Program Files".
        internal readonly string home = Path.Combine(Path.GetTempPath(), "emulator home-" + Guid.NewGuid().ToString("N"));
        private readonly string bin;

        /// <summary>
        /// Builds the tree before each test. Every path below derives from home, so tests never
        /// share files.
        /// </summary>
        public EmulatorTests()
        {
            bin = Directory.CreateDirectory(Path.Combine(home, "bin")).FullName;
            string built = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in new[] { "Emulator.exe", "BELNEZO.System.dll" })
            {
                // Copies from the folder the test assembly was built into, so both files must be
                // in the test output.
                File.Copy(Path.Combine(built, name), Path.Combine(bin, name));
            }
            Directory.CreateDirectory(Path.Combine(home, "lib"));
            // Only the file name matters: VersionListsTheOptionalJars expects "jsr75" from it.
            File.WriteAllText(Path.Combine(home, "lib", "jsr75.jar"), "");
            string device = Directory.CreateDirectory(Path.Combine(home, "Devices", "dd660")).FullName;
            // Mixes " = ", ":" and "=" separators, a "#" comment and a backslash line
            // continuation. QueryListsDevicesAndTheirProperties expects all of them as name:value,
            // with the continued list joined by ", ".
            File.WriteAllText(Path.Combine(device, "dd660.properties"),
                "# device\ndd660.kdpclasspath = kdp.jar\ndd660.kdpclass: kdp.Main\n" +
                "dd660.bootclasspath=lib/cldc.jar,\\\n    lib/midp.jar\n");
            // Its MIDlet-Jar-URL is relative, so the debug test expects it resolved against this
            // file's folder as home/app.jar.
            File.WriteAllText(Path.Combine(home, "app.jad"), "MIDlet-Name: App\nMIDlet-Jar-URL: app.jar\n");
        }

        public void Dispose()
        {
            // Recursive delete of the whole tree, including anything a test added such as
            // agent/java.exe or a second device.
            Directory.Delete(home, true);
        }

        /// <summary>Runs the Emulator; as a user, one who can read the folder but not write it.</summary>
        internal int Run(string arguments, out string stdout, out string stderr, bool asUser = false)
        {
            // "Emulator.exe" is relative and resolves against WorkingDirectory, which is set to
            // bin below.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "Emulator.exe " + arguments);
            if (asUser)
            {
                // Only files get the ReadOnly attribute; directories are left as they are.
                foreach (string file in Directory.GetFiles(home, "*", SearchOption.AllDirectories))
                    File.SetAttributes(file, FileAttributes.ReadOnly);
                // Root writes whatever the modes say, so the run drops to nobody.
                if (Environment.UserName == "root")
                    psi = new ProcessStartInfo("setpriv", "--reuid=65534 --regid=65534 --clear-groups mono Emulator.exe " + arguments);
            }
            psi.WorkingDirectory = bin;
            // Puts home/agent first on PATH, so a java.exe written there later is found before any
            // other. Until a test creates that folder, the entry finds nothing.
            psi.EnvironmentVariables["PATH"] = Path.Combine(home, "agent") + ":" + Environment.GetEnvironmentVariable("PATH");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process process = Process.Start(psi))
            {
                // Stderr is drained asynchronously while stdout is read to the end. This way
                // neither pipe can fill up and stall the child while the other is being read.
                var error = process.StandardError.ReadToEndAsync();
                stdout = process.StandardOutput.ReadToEnd();
                stderr = error.Result;
                // Waits for exit before reading ExitCode, which is only available once the process
                // has ended.
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void HelpPrintsUsageOnStdout()
        {
            string stdout, stderr;
            Assert.Equal(0, Run("-help", out stdout, out stderr));
            Assert.StartsWith("EMULATOR: a command-line tool", stdout);
            Assert.Equal("", stderr);
        }

        [Fact]
        public void NoArgumentsPrintsUsageOnStderr()
        {
            string stdout, stderr;
            // With no arguments the usage text goes to stderr with exit code 1, while -help prints
            // it to stdout with exit code 0.
            Assert.Equal(1, Run("", out stdout, out stderr));
            Assert.StartsWith("EMULATOR: a command-line tool", stderr);
            Assert.Equal("", stdout);
        }

        [Fact]
        public void VersionListsTheOptionalJars()
        {
            string stdout, stderr;
            Assert.Equal(0, Run("-version", out stdout, out stderr));
            Assert.Contains("Configuration: CLDC-1.0, CLDC-1.1", stdout);
            Assert.EndsWith("Optional: jsr75", stdout);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void QueryListsDevicesAndTheirProperties(bool asUser)
        {
            string stdout, stderr;
            // Also run as a user with read-only files, to check that a query needs no write access
            // to the SDK tree.
            Assert.Equal(0, Run("-Xquery", out stdout, out stderr, asUser));
            string deviceDir = Path.Combine(home, "Devices", "dd660") + "/";
            Assert.Contains("device.list:dd660\n", stdout);
            Assert.Contains("dd660.kdpclasspath:kdp.jar\n", stdout);
            Assert.Contains("dd660.kdpclass:kdp.Main\n", stdout);
            // Each bootclasspath entry is prefixed with the device's folder plus "/", and the two
            // lines of the continuation come out as one value.
            Assert.Contains("dd660.bootclasspath:" + deviceDir + "lib/cldc.jar, " + deviceDir + "lib/midp.jar\n", stdout);
        }

        [Fact]
        public void QueryWithADeviceListsOnlyItsProperties()
        {
            // A second device is added only for this test; the constructor's tree holds just
            // dd660.
            string other = Directory.CreateDirectory(Path.Combine(home, "Devices", "dd770")).FullName;
            File.WriteAllText(Path.Combine(other, "dd770.properties"), "dd770.kdpclass: kdp.Other\n");
            string stdout, stderr;
            Assert.Equal(0, Run("-Xquery -Xdevice:dd770", out stdout, out stderr));
            Assert.Contains("dd770.kdpclass:kdp.Other\n", stdout);
            Assert.DoesNotContain("dd660.", stdout);
        }

        [Theory]
        [InlineData("transport=dt_shmem,address=8000", "The debugging transport \"dt_shmem\" is not supported.")]
        [InlineData("server=yes,address=8000", "Debugging parameter 'server=yes' not recognized")]
        [InlineData("server=y,suspend=maybe,address=8000", "Debugging parameter 'suspend=maybe' not recognized")]
        [InlineData("transport=dt_socket,server=y", "Debugging address not specified")]
        [InlineData("server=y,address=80", "Debugging port value 80 is out of range.")]
        [InlineData("server=y,address=192.0.2.1:8000", "You can only specify the local host for debugging in server mode")]
        [InlineData("server=y,adress=8000", "\"adress=8000\" is not a valid option for -Xrunjdwp")]
        public void DebugRejectsAWrongOption(string options, string message)
        {
            string stdout, stderr;
            // The descriptor path is relative to bin, the working directory. Each InlineData case
            // pairs one bad -Xrunjdwp value with the stderr text it must produce, and every case
            // exits with 1.
            Assert.Equal(1, Run("-Xdebug -Xdevice:dd660 -Xrunjdwp:" + options + " -Xdescriptor:../app.jad", out stdout, out stderr));
            Assert.Contains(message, stderr);
        }

        [Fact]
        public void DebugWithoutDeviceManagerAsksToRunIt()
        {
            string stdout, stderr;
            // The options are valid, so the only failure left is reaching the Device Manager; no
            // collection fixture runs it in this class.
            Assert.Equal(1, Run("-Xdebug -Xdevice:dd660 -Xrunjdwp:transport=dt_socket,server=y,address=localhost:8000 -Xdescriptor:../app.jad", out stdout, out stderr));
            Assert.Contains("Unable to communicate with Device Manager. Run Device Manager first.", stderr);
        }
    }

    /// <summary>Emulator -Xdebug while the Device Manager runs.</summary>
    [Collection("Device Manager")]
    public class EmulatorDebugTests
    {
        /// <summary>
        /// The fixture parameter is unused. Taking it ties these tests to the "Device Manager"
        /// collection's shared fixture.
        /// </summary>
        public EmulatorDebugTests(DeviceManagerFixture dm)
        {
        }

        [Fact]
        public void DebugByAUserReadsTheProfileAndJadThenStartsTheAgent()
        {
            using (EmulatorTests emulator = new EmulatorTests())
            {
                string stdout, stderr;
                // No java.exe is on PATH here, so the agent is the step that fails.
                Assert.Equal(1, emulator.Run("-Xdebug -Xdevice:dd660 -Xrunjdwp:transport=dt_socket,server=y,address=localhost:8000 -Xdescriptor:../app.jad", out stdout, out stderr, true));
                Assert.Equal("Cannot start kdp.\n", stderr);
                // A java.exe that prints each argument it gets on a line of its own.
                string agent = Directory.CreateDirectory(Path.Combine(emulator.home, "agent")).FullName;
                // A shell script named java.exe that echoes each argument on its own line, so
                // stdout shows exactly what the Emulator passed to the agent.
                File.WriteAllText(Path.Combine(agent, "java.exe"), "#!/bin/sh\nprintf '%s\\n' \"$@\"\n");
                Process.Start("chmod", "+x \"" + Path.Combine(agent, "java.exe") + "\"").WaitForExit();
                // The descriptor is absolute and quoted because home contains a space.
                Assert.Equal(0, emulator.Run("-Xdebug -Xdevice:dd660 -Xrunjdwp:transport=dt_socket,server=y,address=localhost:8000 \"-Xdescriptor:" + emulator.home + "/app.jad\"", out stdout, out stderr, true));
                // kdp.jar and kdp.Main come from dd660's kdpclasspath and kdpclass properties.
                Assert.StartsWith("-classpath\nkdp.jar\nkdp.Main\n", stdout);
                Assert.EndsWith("\n-cp\n" + emulator.home + "/app.jar\n", stdout);
            }
        }
    }
}
