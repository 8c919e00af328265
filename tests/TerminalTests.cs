/*
 * Tests the AT command script runner and the terminal's keyboard map. The test class stands in for
 * the device on both sides: it records each command the script sends and answers each one with
 * "OK".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BELNEZO.Configaration;
using BELNEZO.Core.Terminal;
using BELNEZO.Core.Terminal.Script;
using Xunit;

namespace DeviceManager.Tests
{
    public class TerminalTests : IATCommandExecutor, IATResponseReceiver
    {
        private readonly List<string> sent = new List<string>();

        public void SendATCommand(string atCommand)
        {
            // The list is locked because the executer may call this from its own thread; the test
            // reads it only after ExecutionStopped has fired.
            lock (sent) sent.Add(atCommand);
        }

        public bool ReceiveATResponse(out string atResponse)
        {
            // Every reply is "OK" and is reported as available, so the script never waits for a
            // response.
            atResponse = "OK";
            return true;
        }

        [Fact]
        public void ScriptRunsItsCommandsAndReportsABadLine()
        {
            string script = Path.GetTempFileName();
            // The expected list below shows what this script must do: ati and at+cgmi are sent,
            // !r2 sends at+cgsn twice, the !x line is rejected, and atz after !s is never sent.
            File.WriteAllText(script, "ati\r\n!w1=at+cgmi\r\n!x=atd\r\n!r2=at+cgsn\r\n!s\r\natz\r\n");
            var errors = new List<Exception>();
            var stopped = new ManualResetEvent(false);
            using (var executer = new ScriptExecuter())
            {
                executer.ExecutionError += (s, e) => errors.Add(e.GetException());
                executer.ExecutionStopped += (s, e) => stopped.Set();
                executer.Execute(script, this, this);
                // The test fails if the script has not stopped within ten seconds.
                Assert.True(stopped.WaitOne(10000));
            }
            File.Delete(script);
            Assert.Equal(new[] { "ati", "at+cgmi", "at+cgsn", "at+cgsn" }, sent);
            Assert.IsType<InvalidScriptLineException>(Assert.Single(errors));
        }

        [Fact]
        public void KeyMapRoundTripsThroughTheSettingsAndFindsAKey()
        {
            var list = new KeyActionList();
            list.Add(new KeyAction(Keys.F2, KeyActionType.SendCommand, "ati", "identify"));
            list.Add(new KeyAction(Keys.Control | Keys.F5, KeyActionType.RunScriptFile, "run.txt", "script"));
            var document = new System.Xml.XmlDocument();
            document.LoadXml("<Terminal/>");
            var setting = new XmlSetting(document.DocumentElement);
            setting.AddSetting("KeyboardMap", list);

            KeyActionList read = setting.GetSettingValue<KeyActionList>("KeyboardMap");

            Assert.Equal(2, read.Count);
            KeyAction found = read.GetItemByKeyCode(Keys.Control | Keys.F5);
            Assert.Equal("run.txt", found.Argument);
            // Items read back belong to the list that was read, not to the one that was saved.
            Assert.Same(read, found.ParentCollection);
            Assert.Null(read.GetItemByKeyCode(Keys.F3));
            string message;
            // read[0] is the F2 action, so moving it to Ctrl+F5 clashes with the other item that
            // already uses that key.
            Assert.False(read[0].ValidateKeyCode(Keys.Control | Keys.F5, out message));
            Assert.Equal("Action associated with this key code allready exists.", message);
        }
    }
}
