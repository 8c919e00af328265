/*
 * Tests the Virtual Keypad and Virtual Screen tool windows end to end, through a shared
 * DeviceManagerFixture that connects a phone and runs code on the UI thread. Each test opens its
 * window from the main menu and acts on it as a user would, through toolbar items, mouse events
 * raised on controls, and file dialogs. It then checks the phone's side by waiting for lines in
 * phone.log under the fixture's PhoneDir. Tests that change the phone's device-info.txt or
 * screen.png restore the file or disconnect afterwards, so that the next connect reads the
 * intended files. All three classes share the "Device Manager" collection and therefore one
 * fixture.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELNEZO.DeviceManager;
using BELNEZO.Forms.Dialogs;
using BELNEZO.Forms.Pads;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static DeviceManager.Tests.DeviceManagerFixture;

namespace DeviceManager.Tests
{
    /// <summary>Drives the tool windows as a user would: their toolbar and context menu items,
    /// mouse presses on their controls, and the common file dialogs (Mono's own dialog, filled in
    /// and confirmed through its file name box and Save/Open button).</summary>
    public abstract class PadTestBase
    {
        protected readonly DeviceManagerFixture dm;

        protected PadTestBase(DeviceManagerFixture dm)
        {
            // Every helper goes through this fixture for UI-thread calls, waits and file
            // locations.
            this.dm = dm;
        }

        protected T Open<T>(string key) where T : Form
        {
            // The window is opened from its menu key only after the phone is connected, then the
            // helper waits for a form of type T to appear.
            dm.Connect();
            dm.Click(key);
            return dm.WaitForForm<T>();
        }

        /// <summary>Clicks the tool window's toolbar item with this tool key (posted, so that a
        /// dialog it opens does not block).</summary>
        protected void Click(Control form, string key)
        {
            ToolStripItem item = Item(form, key);
            // Posting the click returns at once even if it opens a modal dialog; the empty OnUi
            // call after it acts as a barrier queued behind the click.
            dm.MainForm.BeginInvoke(new Action(item.PerformClick));
            dm.OnUi(() => { });
        }

        protected ToolStripItem Item(Control form, string key)
        {
            // Matches on the ToolBase in the item's Tag, not on its text; First throws if no
            // toolbar of the form has that key.
            return dm.OnUi(() => Items(form).First(i => i.Tag is ToolBase && ((ToolBase)i.Tag).Key == key));
        }

        /// <summary>Opens the control's context menu and clicks the item with this tool key.</summary>
        protected void ContextClick(Control control, string key)
        {
            // The right press comes first, as a user's would, before the menu is shown.
            Mouse(control, "OnMouseDown", MouseButtons.Right, 1, 1);
            ToolStripItem item = dm.OnUi(() =>
            {
                control.ContextMenuStrip.Show(control, Point.Empty);
                return control.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Tag is ToolBase && ((ToolBase)i.Tag).Key == key);
            });
            // Closing the menu and clicking the item happen in one posted call, so a dialog opened
            // by the item does not hold up the test.
            dm.MainForm.BeginInvoke(new Action(() => { control.ContextMenuStrip.Close(); item.PerformClick(); }));
            dm.OnUi(() => { });
        }

        /// <summary>Raises a mouse event (OnMouseDown, OnMouseMove, OnMouseUp) on the control.</summary>
        protected void Mouse(Control control, string on, MouseButtons button, int x, int y)
        {
            Raise(control, on, new MouseEventArgs(button, 1, x, y, 0));
        }

        protected void Raise(Control control, string on, EventArgs e)
        {
            // Reflection reaches Control's protected OnXxx method, so the event runs through the
            // control's own handlers as real input would.
            MethodInfo raise = typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance);
            dm.OnUi(() => raise.Invoke(control, new object[] { e }));
        }

        /// <summary>Types the path into the open file dialog's file name box and presses its
        /// Save or Open button.</summary>
        protected void AnswerFileDialog(string path)
        {
            Form dialog = null;
            // Mono's file dialog is found by its form type name, looking only at visible forms.
            DeviceManagerFixture.WaitFor(() => (dialog = dm.OnUi(() => Application.OpenForms.Cast<Form>()
                .FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm"))) != null, "the file dialog");
            dm.OnUi(() =>
            {
                Control[] all = Controls(dialog).ToArray();
                // The file name box is the one combo box with the editable DropDown style; the
                // button is matched by a caption containing Save or Open.
                all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                all.OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open")).PerformClick();
            });
            // Returns only once the dialog has hidden, so the chosen file has been passed back to
            // the tool.
            DeviceManagerFixture.WaitFor(() => !dm.OnUi(() => dialog.Visible), "the file dialog to close");
        }

        protected string[] Log()
        {
            string log = Path.Combine(dm.PhoneDir, "phone.log");
            // Each line loses its first 20 characters so that callers can match on what the phone
            // wrote; while no log exists yet, the result is empty.
            return File.Exists(log) ? File.ReadAllLines(log).Select(l => l.Substring(20)).ToArray() : new string[0];
        }

        /// <summary>Waits until the phone's log, after its first mark lines, holds lines that start
        /// with these, in this order (others may come between), and returns the lines after the
        /// mark.</summary>
        protected string[] WaitForLog(int mark, params string[] lines)
        {
            string[] seen = null;
            DeviceManagerFixture.WaitFor(() =>
            {
                // mark is the log length taken before the action, so older lines cannot satisfy
                // the wait.
                seen = Log().Skip(mark).ToArray();
                int next = 0;
                // Matches in order and allows gaps: for lines ["a","b"] and seen ["a","x","b"],
                // next goes 0→1 at "a", stays at "x" and reaches 2 at "b", which equals the count.
                foreach (string line in seen)
                    if (next < lines.Length && line.StartsWith(lines[next]))
                        next++;
                return next == lines.Length;
            }, "the phone's log to show: " + string.Join(", ", lines));
            return seen;
        }

        /// <summary>A path in a new folder of its own: Mono's file dialog opens in the folder of
        /// the last file chosen and makes thumbnails of the pictures there on a thread that can
        /// deadlock with its Save button, so tests delete the pictures they save.</summary>
        protected string Temp(string name)
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call makes a separate
            // folder under the fixture's Home.
            return Path.Combine(Directory.CreateDirectory(Path.Combine(dm.Home, Guid.NewGuid().ToString("N"))).FullName, name);
        }

        protected void Hide(Form form)
        {
            dm.OnUi(() => form.Close());
        }

        private static System.Collections.Generic.IEnumerable<ToolStripItem> Items(Control form)
        {
            // Yields the items of every ToolStrip among the form's controls, in control order.
            foreach (ToolStrip strip in Controls(form).OfType<ToolStrip>())
                foreach (ToolStripItem item in strip.Items)
                    yield return item;
        }
    }

    [Collection("Device Manager")]
    public class VirtualKeypadTests : PadTestBase
    {
        public VirtualKeypadTests(DeviceManagerFixture dm) : base(dm)
        {
        }

        private string[] History(UltraListView history)
        {
            // Each row becomes "event; time; source", which is also the line format of the saved
            // history file.
            return dm.OnUi(() => history.Items.Cast<UltraListViewItem>()
                .Select(i => i.Text + "; " + i.SubItems[0].Text + "; " + i.SubItems[1].Text).ToArray());
        }

        /// <summary>Opens View → Virtual Keypad once the phone's keymap has bound its keys.</summary>
        private VirtualKeypadTool Pad()
        {
            VirtualKeypadTool pad = Open<VirtualKeypadTool>("TOOL_VIRTUAL_KEYPAD");
            // Both the standard and the user key maps must be filled before any button is pressed.
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => pad.keyPad.standardKeys.Count > 0 && pad.keyPad.userKeys.Count > 0), "the keymap");
            return pad;
        }

        private void Press(VirtualKeypadTool pad, string button)
        {
            UltraButton key = Find<UltraButton>(pad, button);
            // A down and an up at the same point make one full press.
            Mouse(key, "OnMouseDown", MouseButtons.Left, 5, 5);
            Mouse(key, "OnMouseUp", MouseButtons.Left, 5, 5);
        }

        [Fact]
        public void KeyPressReachesThePhoneAndTheHistoryUntilCleared()
        {
            VirtualKeypadTool pad = Pad();
            UltraListView history = Find<UltraListView>(pad, "ultraListView");
            // Clearing first makes the history counts below start from zero.
            Click(pad, "TOOL_CLEAR_EVENT");
            // Index 1 of the screen tool's capture mode list is the "On Event" mode; it is reset
            // to 0 once the capture is seen.
            ToolStripComboBox mode = (ToolStripComboBox)Item(ApplicationManager.GetTool<VirtualScreenTool>(), "TOOL_CAPTURE_MODE");
            dm.OnUi(() => mode.SelectedIndex = 1);
            int mark = Log().Length;

            Press(pad, "key_5_Btn");

            // The phone logs the key down and up, and in the "On Event" mode a key release takes a
            // capture.
            WaitForLog(mark, "key down KEY_5 (0x05)", "key up KEY_5 (0x05)", "screen capture display 1");
            dm.OnUi(() => mode.SelectedIndex = 0);
            DeviceManagerFixture.WaitFor(() => History(history).Length == 2, "the history");
            // The down entry shows a fixed 10 ms, while the up entry may show any whole number of
            // milliseconds.
            Assert.Equal("DCP_KEY_5 (down); 10 ms; Virtual", History(history)[0]);
            Assert.Matches(@"^DCP_KEY_5 \(up\); \d+ ms; Virtual$", History(history)[1]);
            Click(pad, "TOOL_CLEAR_EVENT");
            Assert.Empty(History(history));
            Hide(pad);
        }

        [Fact]
        public void HistoryIsSavedAndReplayedToThePhoneInOrder()
        {
            VirtualKeypadTool pad = Pad();
            UltraListView history = Find<UltraListView>(pad, "ultraListView");
            Click(pad, "TOOL_CLEAR_EVENT");
            Press(pad, "key_1_Btn");
            Press(pad, "key_STAR_Btn");
            // Two presses give four entries, a down and an up for each key.
            DeviceManagerFixture.WaitFor(() => History(history).Length == 4, "the history");
            string file = Temp("events.csv");

            Click(pad, "TOOL_EVENT_SAVE");
            AnswerFileDialog(file);

            // The saved file holds exactly the rows shown in the history, in the same order.
            Assert.Equal(History(history), File.ReadAllLines(file));
            string[] round = { "key down KEY_1 (0x01)", "key up KEY_1 (0x01)", "key down KEY_STAR (0x10)", "key up KEY_STAR (0x10)" };
            int mark = Log().Length;
            Click(pad, "TOOL_REPLAY_START");
            // Keeping only the "key" lines proves that replay sent these four events and nothing
            // else to the phone.
            Assert.Equal(round, WaitForLog(mark, round).Where(l => l.StartsWith("key")));
            // The Start item is enabled again when the replay has ended.
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Item(pad, "TOOL_REPLAY_START").Enabled), "the replay to end");
            // Replaying does not add entries to the history.
            Assert.Equal(4, History(history).Length);

            // Looping repeats the events until Pause holds them and Stop ends the replay.
            Click(pad, "TOOL_REPLAY_LOOP");
            mark = Log().Length;
            Click(pad, "TOOL_REPLAY_START");
            // With looping on, the events are seen twice in a row.
            WaitForLog(mark, round.Concat(round).ToArray());
            Click(pad, "TOOL_REPLAY_PAUSE");
            System.Threading.Thread.Sleep(300);
            // The log length stays the same over 300 ms while paused, which shows that no event
            // was sent.
            int paused = Log().Length;
            System.Threading.Thread.Sleep(300);
            Assert.Equal(paused, Log().Length);
            Click(pad, "TOOL_REPLAY_STOP");
            Assert.True(dm.OnUi(() => Item(pad, "TOOL_REPLAY_START").Enabled && !Item(pad, "TOOL_REPLAY_STOP").Enabled));
            // Looping is turned off again and the history is cleared, so the next test starts from
            // the default state.
            Click(pad, "TOOL_REPLAY_LOOP");
            Click(pad, "TOOL_CLEAR_EVENT");
            Hide(pad);
        }

        [Fact]
        public void UserButtonIsAssignedSavedResetAndReopened()
        {
            string info = Path.Combine(dm.PhoneDir, "device-info.txt");
            string original = File.ReadAllText(info);
            // The added user_keys line is read only at the next connect, hence the disconnect
            // before the pad is opened.
            File.WriteAllText(info, original + "user_keys = FOCUS, ZOOM_IN\n");
            try
            {
                dm.Disconnect();
                VirtualKeypadTool pad = Pad();
                DeviceManagerFixture.WaitFor(() => dm.OnUi(() => pad.keyPad.userKeys.Count) == 2, "the phone's user keys");
                UltraButton user = Find<UltraButton>(pad, "key_USER0_Btn");
                // Resetting all the user buttons first leaves USER0 unassigned, whatever an
                // earlier run left on it.
                ContextClick(user, "TOOL_RESET_ALL_USER_BUTTON");

                // A left press on an unassigned button opens the dialog, which offers the phone's user keys.
                dm.MainForm.BeginInvoke(new Action(() => Mouse(user, "OnMouseDown", MouseButtons.Left, 5, 5)));
                AssignButtonDialog dialog = dm.WaitForForm<AssignButtonDialog>();
                UltraComboEditor keys = Find<UltraComboEditor>(dialog, "keyComboBox");
                string[] offered = dm.OnUi(() => keys.Items.Cast<object>().Select(i => i.ToString()).ToArray());
                dm.OnUi(() =>
                {
                    Find<UltraTextEditor>(dialog, "symbolTextEditor").Text = "Foc";
                    Find<UltraTextEditor>(dialog, "descriptionTextEditor").Text = "Focus key";
                    // Index 0 is FOCUS, the first of the phone's user keys.
                    keys.SelectedIndex = 0;
                    Find<UltraButton>(dialog, "assignButton").PerformClick();
                });
                Assert.Equal(new[] { "FOCUS", "ZOOM_IN" }, offered);
                Assert.Equal("Foc", dm.OnUi(() => user.Text));
                int mark = Log().Length;
                Press(pad, "key_USER0_Btn");
                // FOCUS is sent to the phone with code 0x40.
                WaitForLog(mark, "key down FOCUS (0x40)", "key up FOCUS (0x40)");

                string file = Temp("bindings.xml");
                ContextClick(user, "TOOL_SAVE_BINDINGS_AS");
                AnswerFileDialog(file);
                // The code attribute is 64 in decimal, which is the 0x40 seen in the log.
                Assert.Contains("<key button=\"key_USER0_Btn\" name=\"FOCUS\" text=\"Foc\" code=\"64\" description=\"Focus key\" />",
                    File.ReadAllText(file));
                ContextClick(user, "TOOL_RESET_USER_BUTTON");
                Assert.Equal("", dm.OnUi(() => user.Text));
                ContextClick(user, "TOOL_OPEN_BINDINGS");
                AnswerFileDialog(file);
                // Opening the bindings restores both the key held in the Tag and the button text.
                Assert.Equal(0x40, dm.OnUi(() => ((Key)user.Tag).keyCode));
                Assert.Equal("Foc", dm.OnUi(() => user.Text));

                // Giving the button the other key frees the first one, which is offered again.
                ContextClick(user, "TOOL_ASSIGN_USER_BUTTON");
                dialog = dm.WaitForForm<AssignButtonDialog>();
                keys = Find<UltraComboEditor>(dialog, "keyComboBox");
                dm.OnUi(() =>
                {
                    keys.SelectedIndex = 1;
                    Find<UltraButton>(dialog, "assignButton").PerformClick();
                });
                ContextClick(user, "TOOL_ASSIGN_USER_BUTTON");
                dialog = dm.WaitForForm<AssignButtonDialog>();
                keys = Find<UltraComboEditor>(dialog, "keyComboBox");
                // Both keys are offered again: after ZOOM_IN replaced it on the button, FOCUS is
                // free.
                Assert.Equal(new[] { "FOCUS", "ZOOM_IN" }, dm.OnUi(() => keys.Items.Cast<object>().Select(i => i.ToString()).ToArray()));
                dm.OnUi(() => Find<UltraButton>(dialog, "cancelButton").PerformClick());
                ContextClick(user, "TOOL_RESET_ALL_USER_BUTTON");
                // After a full reset the button holds no Key at all.
                Assert.Null(dm.OnUi(() => user.Tag));
                Hide(pad);
            }
            finally
            {
                // Restoring the file and disconnecting makes the next test connect with the
                // original keymap.
                File.WriteAllText(info, original);
                dm.Disconnect();
            }
        }

        [Fact]
        public void KeypadFollowsThePhonesKeymap()
        {
            string info = Path.Combine(dm.PhoneDir, "device-info.txt");
            string original = File.ReadAllText(info);
            // The pad is opened under the original keymap and must then follow the change made on
            // reconnect.
            VirtualKeypadTool pad = Pad();
            // The asserts below show how these values map to keys. 0x0FFFFFDF sets 27 of the low
            // 28 bits and leaves bit 5 clear, giving 27 standard keys with no code 5. 0x3 gives
            // extended codes 0x20 and 0x21. SHUTTER, as the first user key, gets 0x40.
            File.WriteAllText(info, original + "keys_standard = 0x0FFFFFDF\nkeys_extended = 0x3\nuser_keys = SHUTTER\n");
            try
            {
                dm.Disconnect();
                dm.Connect();
                DeviceManagerFixture.WaitFor(() => dm.OnUi(() => pad.keyPad.userKeys.Count) == 1, "the new keymap");
                dm.OnUi(() =>
                {
                    Assert.Equal(27, pad.keyPad.standardKeys.Count);
                    Assert.False(pad.keyPad.standardKeys.ContainsKey(5));
                    Assert.Equal(new byte[] { 0x20, 0x21 }, pad.keyPad.extendedKeys.Keys.OrderBy(k => k));
                    Assert.Equal("SHUTTER", pad.keyPad.userKeys[0x40].keyName);
                });
            }
            finally
            {
                File.WriteAllText(info, original);
                dm.Disconnect();
                dm.Connect();
            }
            // After the original file is reconnected, key 5 comes back.
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => pad.keyPad.standardKeys.ContainsKey(5)), "the keymap again");
            Hide(pad);
        }
    }

    [Collection("Device Manager")]
    public class VirtualScreenTests : PadTestBase
    {
        /// <summary>
        /// The PNG that the phone serves as its display; tests overwrite it to change what a
        /// capture returns.
        /// </summary>
        private readonly string screen;

        public VirtualScreenTests(DeviceManagerFixture dm) : base(dm)
        {
            screen = Path.Combine(dm.PhoneDir, "screen.png");
            // xUnit builds the class anew for each test, so the picture is written only when
            // missing and the phone is disconnected only then.
            if (File.Exists(screen))
                return;
            // The phone reports its display's size in LCD_INFO when it connects.
            Picture(Color.Red).Save(screen, ImageFormat.Png);
            dm.Disconnect();
        }

        /// <summary>The phone's display, 20 x 30: a colour block top left, blue bottom right.</summary>
        private static Bitmap Picture(Color block)
        {
            // The picture has a 10 x 15 colour block at the top left, a 10 x 15 blue block at the
            // bottom right, and white elsewhere.
            Bitmap picture = new Bitmap(20, 30);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.White);
                g.FillRectangle(new SolidBrush(block), 0, 0, 10, 15);
                g.FillRectangle(Brushes.Blue, 10, 15, 10, 15);
            }
            return picture;
        }

        private static bool Same(Bitmap shown, Bitmap picture, int zoom, int tolerance = 0)
        {
            // The size must match exactly at the given zoom, for example 40 x 60 for the 20 x 30
            // picture at zoom 2.
            if (shown.Width != picture.Width * zoom || shown.Height != picture.Height * zoom)
                return false;
            // Only four points are compared, at the quarter and three-quarter marks of each side.
            // For 20 x 30 these are (5,7) in the colour block, (5,22) and (15,7) in white, and
            // (15,22) in blue.
            for (int qx = 1; qx < 4; qx += 2)
                for (int qy = 1; qy < 4; qy += 2)
                {
                    Color a = shown.GetPixel(qx * shown.Width / 4, qy * shown.Height / 4);
                    Color b = picture.GetPixel(qx * picture.Width / 4, qy * picture.Height / 4);
                    // tolerance limits the summed R, G and B difference at each point; 0 demands
                    // an exact match.
                    if (Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) > tolerance)
                        return false;
                }
            return true;
        }

        /// <summary>Opens View → Virtual Screen once LCD_INFO has described the display, at 100%
        /// and not rotated.</summary>
        private VirtualScreenTool Screen()
        {
            VirtualScreenTool tool = Open<VirtualScreenTool>("TOOL_VIRTUAL_SCREEN");
            // The width label reads "20" once LCD_INFO has given the display size.
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Find<Control>(tool, "widthLabel").Text) == "20", "LCD_INFO");
            dm.OnUi(() => tool.Activate());
            // Zoom index 3 is 100% and rotation index 0 is unrotated; elsewhere zoom index 1 is
            // 200%.
            Choose(tool, "TOOL_SCREEN_ZOOM_FACTOR", 3);
            Choose(tool, "TOOL_SCREEN_ROTATE_TYPE", 0);
            return tool;
        }

        private void Capture(VirtualScreenTool tool, string mode)
        {
            // The Start item is Available only when no capture is under way.
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Item(tool, "TOOL_SCREEN_CAPTURE_START").Available), "no capture under way");
            int mark = Log().Length;
            Click(tool, "TOOL_SCREEN_CAPTURE_START");
            // An empty mode matches any capture line, because WaitForLog compares by prefix.
            WaitForLog(mark, "screen capture display 1 mode " + mode);
            // Copy is enabled once the captured picture has arrived.
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Item(tool, "TOOL_COPY_SCREEN").Enabled), "the capture");
        }

        private void Choose(VirtualScreenTool tool, string key, int index)
        {
            dm.OnUi(() => ((ToolStripComboBox)Item(tool, key)).SelectedIndex = index);
        }

        /// <summary>Waits until the screen shows this picture in the tool's image panel.</summary>
        private void WaitShown(VirtualScreenTool tool, Bitmap picture, int zoom)
        {
            Control panel = Find<Control>(tool, "imagePanel");
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() =>
            {
                // Grabs the panel's pixels from the screen, so the check covers what is really
                // drawn, including zoom and rotation.
                Bitmap shown = new Bitmap(panel.ClientSize.Width, panel.ClientSize.Height);
                using (Graphics g = Graphics.FromImage(shown))
                    g.CopyFromScreen(panel.PointToScreen(Point.Empty), Point.Empty, panel.ClientSize);
                return Same(shown, picture, zoom);
            }), "the picture on the screen");
        }

        [Fact]
        public void CaptureShowsThePhonesScreenAndItsChanges()
        {
            VirtualScreenTool tool = Screen();
            ToolStripComboBox formats = (ToolStripComboBox)Item(tool, "TOOL_CAPTURE_FORMAT");
            Assert.Equal(new[] { "PNG", "JPG" }, dm.OnUi(() => formats.Items.Cast<object>().Select(i => i.ToString()).ToArray()));
            // With PNG chosen the phone logs mode "2"; with JPG, at index 1, it logs mode "4".
            Capture(tool, "2");
            WaitShown(tool, Picture(Color.Red), 1);

            // A green block makes the next capture differ from the first.
            Picture(Color.Green).Save(screen, ImageFormat.Png);
            Choose(tool, "TOOL_CAPTURE_FORMAT", 1);
            Capture(tool, "4");
            WaitShown(tool, Picture(Color.Green), 1);

            Picture(Color.Red).Save(screen, ImageFormat.Png);
            Choose(tool, "TOOL_CAPTURE_FORMAT", 0);

            // "After 1 sec." captures again a second after each capture, until another mode is chosen.
            Choose(tool, "TOOL_CAPTURE_MODE", 2);
            int mark = Log().Length;
            Click(tool, "TOOL_SCREEN_CAPTURE_START");
            // Two captures from a single click show the repeat.
            WaitForLog(mark, "screen capture display 1 mode 2", "screen capture display 1 mode 2");
            // Going back to mode 0 stops the repeating captures before the window is closed.
            Choose(tool, "TOOL_CAPTURE_MODE", 0);
            Hide(tool);
        }

        [Fact]
        public void PictureFollowsZoomRotationAndOrientation()
        {
            VirtualScreenTool tool = Screen();
            Capture(tool, "");
            dm.OnUi(() => Find<UltraComboEditor>(tool, "screenUltraComboEditor").SelectedIndex = 0);
            Choose(tool, "TOOL_SCREEN_ZOOM_FACTOR", 1);
            WaitShown(tool, Picture(Color.Red), 2);
            Choose(tool, "TOOL_SCREEN_ROTATE_TYPE", 1);
            Bitmap turned = Picture(Color.Red);
            // Turning the picture clockwise gives 30 x 20, which is 60 x 40 at zoom 2.
            turned.RotateFlip(RotateFlipType.Rotate90FlipNone);
            WaitShown(tool, turned, 2);

            // Landscape swaps the display's sides and drops the portrait capture, which can then
            // no longer be copied.
            UltraCheckEditor portrait = Find<UltraCheckEditor>(tool, "orientationCheckEditor");
            Control panel = Find<Control>(tool, "imagePanel");
            Raise(portrait, "OnClick", EventArgs.Empty);
            // The width and height labels swap to 30 and 20.
            Assert.Equal("W 30, H 20, 40 x 60", dm.OnUi(() => string.Format("W {0}, H {1}, {2} x {3}", Find<Control>(tool, "widthLabel").Text,
                Find<Control>(tool, "heightLabel").Text, panel.ClientSize.Width, panel.ClientSize.Height)));
            Assert.False(dm.OnUi(() => Item(tool, "TOOL_COPY_SCREEN").Enabled));
            // A second click returns the display to portrait for the later tests.
            Raise(portrait, "OnClick", EventArgs.Empty);
            Hide(tool);
        }

        [Fact]
        public void CopyAndSaveAsTakeTheCapturedPicture()
        {
            VirtualScreenTool tool = Screen();
            Capture(tool, "");
            foreach (string name in new[] { "shot.bmp", "shot.png", "shot.jpg" })
            {
                string file = Temp(name);
                if (name.EndsWith(".bmp"))
                    File.WriteAllText(file, "an older file");
                Click(tool, "TOOL_SAVE_SCREEN_AS");
                AnswerFileDialog(file);
                if (name.EndsWith(".bmp"))
                {
                    // Replacing a file asks first.
                    Form ask = null;
                    DeviceManagerFixture.WaitFor(() => (ask = dm.OnUi(() => Application.OpenForms.Cast<Form>()
                        .FirstOrDefault(f => f.Visible && f.Text == "Confirm File Replace"))) != null, "the question");
                    dm.OnUi(() => ask.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick());
                }
                // The length check tells the saved picture apart from the 13-byte text file it
                // replaces.
                DeviceManagerFixture.WaitFor(() => File.Exists(file) && new FileInfo(file).Length > 100, name);
                dm.OnUi(() => { });
                // The Bitmap keeps the file open until it is disposed, so it is read inside the
                // using block and deleted after it.
                using (Bitmap saved = new Bitmap(file))
                {
                    ImageFormat format = name.EndsWith(".png") ? ImageFormat.Png : name.EndsWith(".bmp") ? ImageFormat.Bmp : ImageFormat.Jpeg;
                    Assert.Equal(format.Guid, saved.RawFormat.Guid);
                    // JPEG is lossy, so its check allows a summed difference of 30; BMP and PNG
                    // must match exactly.
                    Assert.True(Same(saved, Picture(Color.Red), 1, name.EndsWith(".jpg") ? 30 : 0), name);
                }
                File.Delete(file);
            }
            Hide(tool);
        }

        [Fact]
        public void TouchSendsTheDisplayCoordinatesToThePhone()
        {
            VirtualScreenTool tool = Screen();
            Capture(tool, "");
            Control panel = Find<Control>(tool, "imagePanel");
            int mark = Log().Length;
            Mouse(panel, "OnMouseDown", MouseButtons.Left, 3, 4);
            Mouse(panel, "OnMouseMove", MouseButtons.Left, 6, 8);
            Mouse(panel, "OnMouseUp", MouseButtons.Left, 6, 8);
            // At 100% the panel and the display share the same coordinates.
            WaitForLog(mark, "touch down x=3 y=4 display 1", "touch move x=6 y=8 display 1", "touch up x=6 y=8 display 1");

            // At 200% a point of the picture is half as far on the display.
            Choose(tool, "TOOL_SCREEN_ZOOM_FACTOR", 1);
            mark = Log().Length;
            Mouse(panel, "OnMouseDown", MouseButtons.Left, 10, 20);
            Mouse(panel, "OnMouseUp", MouseButtons.Left, 10, 20);
            // At 200%, the panel point (10,20) is halved to the display point (5,10).
            WaitForLog(mark, "touch down x=5 y=10 display 1", "touch up x=5 y=10 display 1");
            Hide(tool);
        }
    }
}
