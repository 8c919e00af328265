/*
 * Handles the virtual keypad's mouse presses, user-button bindings loaded from an XML file, and
 * timed replay of recorded key events to the connected phone. Each manual or replayed press or
 * release builds a dcp_sys_event, sends it through Phone.Connection, and records its key code with
 * an "HD" or "HU" suffix in keyPad.mEventMap. Replay walks the ultraListView items in order, using
 * currentStep as the shared cursor and each item's Tag as an EventData. DoNextTestStep sends one
 * step and arms testTimer with the next item's timeout, and testTimer_Tick calls it again until
 * the list ends or the user stops or pauses. The state field drives SetState, which enables or
 * hides the toolbar buttons and the keypad panel.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.Xml;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using BELNEZO;
using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Communication.Messages;
using BELNEZO.DeviceManager.Services;
#endregion

namespace BELNEZO.Forms.Pads
{
    public partial class VirtualKeypadTool : BELNEZO.DeviceManager.Forms.BaseTool
    {
        #region Private members
        /// <summary>
        /// Replay state kept in the state field; SetState handles every value except Stoping, which
        /// reaches its default branch and throws.
        /// </summary>
        private enum State
        {
            Stop,
            /// <summary>
            /// Set by DoNextTestStep when a non-looping replay passes its last item; SetState is
            /// not called for it.
            /// </summary>
            Stoping,
            Play,
            Pause,
            Disconnected
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Replaces every user binding with the chosen file's contents; nothing changes if the
        /// dialog is cancelled.
        /// </summary>
        private void OnOpenBindings()
        {
            if (openBindingsDialog.ShowDialog() == DialogResult.OK)
            {
                // The buttons are reset before the maps and event list are cleared, and the file
                // is loaded before any BindKey call, so the 22 user keys (USER0 to USER21) are
                // rebound after assignedUserButtons has been refilled.
                OnResetAllUserButton();

                assignedUserButtons.Clear();
                keyPad.mEventMap.Clear();
                ultraListView.BeginUpdate();
                ultraListView.Items.Clear();
                ultraListView.EndUpdate();

                LoadBindingFromXml(openBindingsDialog.FileName);

                BindKey(DCP_KEY.DCP_KEY_USER0, key_USER0_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER1, key_USER1_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER2, key_USER2_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER3, key_USER3_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER4, key_USER4_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER5, key_USER5_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER6, key_USER6_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER7, key_USER7_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER8, key_USER8_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER9, key_USER9_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER10, key_USER10_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER11, key_USER11_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER12, key_USER12_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER13, key_USER13_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER14, key_USER14_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER15, key_USER15_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER16, key_USER16_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER17, key_USER17_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER18, key_USER18_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER19, key_USER19_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER20, key_USER20_Btn, KeyPadType.User);
                BindKey(DCP_KEY.DCP_KEY_USER21, key_USER21_Btn, KeyPadType.User);
            }
        }

        /// <summary>
        /// Reads the file as a stream and picks out each element named XMLKEY_KEY at any depth,
        /// turning its attributes into a Key stored under the button name.
        /// </summary>
        private void LoadBindingFromXml(string fileName)
        {
            using (var textReader = XmlReader.Create(fileName, new XmlReaderSettings() { IgnoreComments = true, IgnoreProcessingInstructions = true }))
            {
                while (textReader.Read())
                {
                    if (textReader.NodeType == XmlNodeType.Element && textReader.Name == XMLKEY_KEY)
                    {
                        string buttonName = textReader.GetAttribute(XMLKEY_BUTTONNAME);
                        Key key = new Key();

                        key.keyName = textReader.GetAttribute(XMLKEY_NAME);
                        key.keyText = textReader.GetAttribute(XMLKEY_TEXT);
                        key.keyDescription = textReader.GetAttribute(XMLKEY_DESCRIPTION);

                        // TryParse accepts only 0 to 255; a missing or out-of-range code such as
                        // "300" leaves keyCode at 0 and raises no error.
                        byte.TryParse(textReader.GetAttribute(XMLKEY_CODE), out key.keyCode);
                        assignedUserButtons.Add(buttonName, key);
                    }
                }
            }
        }

        /// <summary>
        /// Acts on the button last right-clicked, as recorded by the mouse handlers; nothing
        /// happens before any right-click.
        /// </summary>
        private void OnResetUserButton()
        {
            if (selectedButton != null)
            {
                OnResetUserButton(selectedButton);
            }
        }

        private void OnAssignUserButton()
        {
            if (selectedButton != null)
            {
                AssignUserButton(selectedButton);
            }
        }

        /// <summary>
        /// A right-click only records the button for the reset and assign commands; a left press on
        /// a keyed button sends KEYDOWN, and a press on a button without a Tag starts assignment
        /// instead.
        /// </summary>
        private void keyButton_MouseDown(object sender, MouseEventArgs e)
        {
            UltraButton button = sender as UltraButton;

            if (button == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                selectedButton = button;
                return;
            }

            if (button.Tag != null)
            {
                Key key = (Key)button.Tag;
                // A user key that is not assigned sends no press.
                if (key.isUserKey && !key.isAssigned)
                {
                    return;
                }

                // With no connection or no prepared message the press is dropped and nothing is
                // recorded.
                if (Phone.Connection != null && sysKeyEventMessage != null)
                {
                    var eventMessageKey = new dcp_sys_event();

                    eventMessageKey.key_event = (Byte)BELNEZO.Communication.ComProxyNative.DCP_KEY_EVENT.KEYDOWN;
                    eventMessageKey.key = key.keyCode;
                    eventMessageKey.delay = 0;
                    sysKeyEventMessage.Message = eventMessageKey;
                    Phone.Connection.SendMessage(sysKeyEventMessage);
                    // Concatenation turns the byte into decimal text, so key code 12 gives "12HD";
                    // only the first press of each code is added to the map.
                    string keyID = key.keyCode + "HD";
                    if(!keyPad.mEventMap.ContainsKey(keyID))
                    {
                        keyPad.mEventMap.Add(keyID, key);
                    }
                }
            }
            else
            {
                AssignUserButton(button);
            }
        }

        /// <summary>
        /// Mirrors the press handler with KEYUP and an "HU" suffix, but a button without a Tag does
        /// nothing here.
        /// </summary>
        private void keyButton_MouseUp(object sender, MouseEventArgs e)
        {
            UltraButton button = sender as UltraButton;

            if (button == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                selectedButton = button;
                return;
            }

            if (button.Tag != null)
            {
                Key key = (Key)button.Tag;
                // A user key that is not assigned sends no release, as its press sends nothing
                // either.
                if (key.isUserKey && !key.isAssigned)
                {
                    return;
                }

                if (Phone.Connection != null && sysKeyEventMessage != null)
                {
                    var eventMessageKey = new dcp_sys_event();

                    eventMessageKey.key_event = (Byte)BELNEZO.Communication.ComProxyNative.DCP_KEY_EVENT.KEYUP;
                    eventMessageKey.key = key.keyCode;
                    eventMessageKey.delay = 0;
                    sysKeyEventMessage.Message = eventMessageKey;
                    Phone.Connection.SendMessage(sysKeyEventMessage);
                    string keyID = key.keyCode + "HU";
                    if (!keyPad.mEventMap.ContainsKey(keyID))
                    {
                        keyPad.mEventMap.Add(keyID, key);
                    }
                }
            }
        }

        /// <summary>
        /// An empty event list makes start a no-op, so the state and buttons stay as they are.
        /// </summary>
        private void OnReplayStart()
        {
            if (ultraListView.Items.Count == 0)
            {
                return;
            }

            // Only a start from Stop rewinds to the first item; a start from Pause resumes at the
            // saved currentStep.
            if (state == State.Stop)
            {
                currentStep = 0;
            }

            state = State.Play;
            SetState();
            DoNextTestStep();
        }

        /// <summary>
        /// Stop clears keyPad.mEventMap, while pause keeps it; the step cursor is left alone and
        /// reset by the next start.
        /// </summary>
        private void OnReplayStop()
        {
            state = State.Stop;
            SetState();
            testTimer.Stop();
            keyPad.mEventMap.Clear();
        }

        private void OnReplayPause()
        {
            state = State.Pause;
            SetState();
            testTimer.Stop();
        }

        /// <summary>
        /// Maps each state to the enabled and visible flags of the replay buttons and to whether
        /// the keypad can be pressed, so manual presses are blocked while replay is playing or
        /// paused.
        /// </summary>
        private void SetState()
        {
            switch (state)
            {
                case State.Stop:
                    buttonReplayStart.SharedProps.Enabled = true;
                    buttonReplayStart.SharedProps.Visible = true;
                    buttonReplayStop.SharedProps.Enabled = false;
                    buttonReplayStop.SharedProps.Visible = true;
                    buttonReplayPause.SharedProps.Enabled = false;
                    buttonReplayPause.SharedProps.Visible = false;
                    buttonClearEvents.SharedProps.Enabled = true;
                    keypadPanel.Enabled = true;
                    break;
                case State.Play:
                    buttonReplayStart.SharedProps.Enabled = false;
                    buttonReplayStart.SharedProps.Visible = false;
                    buttonReplayStop.SharedProps.Enabled = true;
                    buttonReplayStop.SharedProps.Visible = true;
                    buttonReplayPause.SharedProps.Enabled = true;
                    buttonReplayPause.SharedProps.Visible = true;
                    buttonClearEvents.SharedProps.Enabled = false;
                    keypadPanel.Enabled = false;
                    break;
                case State.Pause:
                    buttonReplayStart.SharedProps.Enabled = true;
                    buttonReplayStart.SharedProps.Visible = true;
                    buttonReplayStop.SharedProps.Enabled = true;
                    buttonReplayStop.SharedProps.Visible = true;
                    buttonReplayPause.SharedProps.Enabled = false;
                    buttonReplayPause.SharedProps.Visible = false;
                    buttonClearEvents.SharedProps.Enabled = false;
                    keypadPanel.Enabled = false;
                    break;
                case State.Disconnected:
                    buttonReplayStart.SharedProps.Enabled = false;
                    buttonReplayStart.SharedProps.Visible = true;
                    buttonReplayStop.SharedProps.Enabled = false;
                    buttonReplayStop.SharedProps.Visible = true;
                    buttonReplayPause.SharedProps.Enabled = false;
                    buttonReplayPause.SharedProps.Visible = false;
                    buttonClearEvents.SharedProps.Enabled = true;
                    keypadPanel.Enabled = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Sends the item at currentStep, advances the cursor, then schedules the following item or
        /// ends the run.
        /// </summary>
        private void DoNextTestStep()
        {
            // Guards against indexing past the list; with loop checked the cursor has already been
            // wrapped to 0 by the previous call.
            if (currentStep == ultraListView.Items.Count && !buttonReplayLoop.Checked)
            {
                return;
            }

            // Highlights the item about to be sent so the user can follow the replay.
            ultraListView.ActiveItem = ultraListView.Items[currentStep];
            ultraListView.PerformAction(UltraListViewAction.SelectFirstItem, false, false);

            // The post-increment reads the current item's data and moves the cursor in one step;
            // with 3 items and currentStep 2, item 2 is sent and the cursor becomes 3.
            EventData eventData = (EventData)ultraListView.Items[currentStep++].Tag;

            // Only key events are sent; any other event type is stepped over but still keeps its
            // slot in the timing.
            switch (eventData.eventType)
            {
                case EventType.KeyDown:
                case EventType.KeyUp:
                    DoKeyStep(eventData);
                    break;
            }

            // At the end of a non-looping run the timer is not restarted, so replay stops after
            // this last event.
            if (currentStep == ultraListView.Items.Count && !buttonReplayLoop.Checked)
            {
                state = State.Stoping;
                return;
            }

            if (currentStep == ultraListView.Items.Count && buttonReplayLoop.Checked)
            {
                currentStep = 0;
            }

            // The wait before an item is taken from that item's own mTimeout, clamped to at least
            // 10 ms: a timeout of 0 gives 10, and 250 gives 250.
            EventData nextEvent = (EventData)ultraListView.Items[currentStep].Tag;
            int timeOut = (int)nextEvent.mTimeout;
            timeOut = Math.Max(timeOut, 10);
            testTimer.Interval = timeOut;
            testTimer.Start();
        }

        /// <summary>
        /// Turns a recorded event back into a device message; any type other than KeyDown is sent
        /// as KEYUP.
        /// </summary>
        private void DoKeyStep(EventData eventData)
        {
            if (Phone.Connection != null && sysKeyEventMessage != null)
            {
                var eventMessageKey = new dcp_sys_event();

                eventMessageKey.key_event = eventData.eventType == EventType.KeyDown
                    ? (Byte)BELNEZO.Communication.ComProxyNative.DCP_KEY_EVENT.KEYDOWN
                    : (Byte)BELNEZO.Communication.ComProxyNative.DCP_KEY_EVENT.KEYUP;
                eventMessageKey.key = eventData.mKey.keyCode;
                eventMessageKey.delay = 0;
                // Unlike the manual handlers, the key is recorded in the map before the message is
                // sent; with no connection the step is skipped but replay timing goes on.
                string keyID = eventData.mKey.keyCode + (eventData.eventType == EventType.KeyDown ? "HD" : "HU");
                if (!keyPad.mEventMap.ContainsKey(keyID))
                {
                    keyPad.mEventMap.Add(keyID, eventData.mKey);
                }

                sysKeyEventMessage.Message = eventMessageKey;
                Phone.Connection.SendMessage(sysKeyEventMessage);
            }
        }

        /// <summary>
        /// Stops the timer before the step so it cannot tick again while the step runs;
        /// DoNextTestStep restarts it only if more steps remain.
        /// </summary>
        private void testTimer_Tick(object sender, EventArgs e)
        {
            testTimer.Stop();
            DoNextTestStep();
        }
        #endregion

        /// <summary>
        /// Stopping the replay first halts the timer and clears the event map before the form goes
        /// on to close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            OnReplayStop();

            base.OnFormClosing(e);
        }

        protected override string HelpKeyWord
        {
            get { return "Virtual Keypad tool"; }
        }
    }
}
