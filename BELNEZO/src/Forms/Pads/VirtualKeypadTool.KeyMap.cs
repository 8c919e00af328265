/*
 * Runs a virtual phone keypad and logs the phone's key events. When a connection comes up, the
 * state is reset, the phone's key map is requested and key events are listened for. The key-map
 * reply fills the user-key table and binds every on-screen button, enabling a standard or extended
 * key only when its bit is set in the phone's mask. Incoming key events are resolved to the bound
 * Key objects and appended to the list view with the gap since the previous entry. On disconnect,
 * assigned user buttons are remembered by button name so the next key-map reply can restore them.
 * The toolbar handler dispatches to clearing the log, saving it as text, saving bindings as XML,
 * and replay commands.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win.UltraWinToolbars;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;

using BELNEZO.DeviceManager;
using BELNEZO.DeviceManager.Forms;

using BELNEZO.Communication;
using static BELNEZO.Communication.ComProxyNative;
using BELNEZO.Communication.Messages;

using Messages = BELNEZO.Communication.Messages;

using System.Xml;

using BELNEZO.Forms.Dialogs;
namespace BELNEZO.Forms.Pads
{
    /// <summary>
    /// 가상 키패드 입/출력 도구 클래스
    /// </summary>
    public partial class VirtualKeypadTool : BaseTool
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public VirtualKeypadTool()
        {
            // The designer controls must exist before AdditionalInitialize and the toolbar lookups
            // below, because both touch fields that InitializeComponent creates.
            InitializeComponent();

            // 추가 초기화
            AdditionalInitialize();

            // 툴바 툴 설정
            buttonClearEvents = toolbarsManager.Tools["TOOL_CLEAR_EVENT"];

            // The toolbar tools are fetched once by their string keys and kept in fields; the keys
            // must match the keys defined in the designer.
            buttonReplayStart = toolbarsManager.Tools["TOOL_REPLAY_START"];
            buttonReplayStop = toolbarsManager.Tools["TOOL_REPLAY_STOP"];
            buttonReplayPause = toolbarsManager.Tools["TOOL_REPLAY_PAUSE"];
            // The loop tool is cast to StateButtonTool because it has an on/off state; a tool of
            // any other type under this key would make the cast throw.
            buttonReplayLoop = (StateButtonTool)toolbarsManager.Tools["TOOL_REPLAY_LOOP"];
        }

        /// <summary>
        /// 핸드폰 연결시 이베늩ㄴ 설정
        /// </summary>
        /// <param name="connection"></param>
        public void HookConnectionEvents(IConnectionCtx connection)
        {
            // A null connection is ignored, so callers need not check before hooking.
            if (connection == null)
                return;

            // Connected starts a session: OnConnectionConnected resets the tables and requests the
            // key map.
            connection.Connected += OnConnectionConnected;

            // Closed and Lost both end the session through the same handler, so user-button
            // assignments are saved and message handlers are released in either case.
            connection.Closed += OnConnectionLost;
            connection.Lost += OnConnectionLost;
        }

        /// <summary>
        /// 핸드폰 연결시 이벤트 해제
        /// </summary>
        /// <param name="connection"></param>
        public void UnhookConnectionEvents(IConnectionCtx connection)
        {
            // 핸드폰 연결이 되지 않으면..
            if (connection == null)
                return;

            // The unsubscriptions mirror HookConnectionEvents and must be done on the same
            // connection object that was hooked.
            connection.Connected -= OnConnectionConnected;

            connection.Closed -= OnConnectionLost;
            connection.Lost -= OnConnectionLost;
        }

        #region Implementation

        /// <summary>
        /// 추가 초기화
        /// </summary>
        private void AdditionalInitialize()
        {
            // 메세지 초기화
            getKeyMapInfoMessage = null;
            // Both message objects exist only while connected: OnConnectionConnected creates them
            // and OnConnectionLost sets them back to null.
            sysKeyEventMessage = null;

            // 키 패드 관련 초기화
            keyPad = new KeyPad();

            // 다이얼로그 인스턴스 생성
            assignButtonDialog = new AssignButtonDialog();

            // 동적 할당된 유저 버튼 초기화
            assignedUserButtons = new Dictionary<string, Key>();
        }

        /// <summary>
        /// 핸드폰의 키 맵 설정
        /// </summary>
        private void InitializeKeyMap()
        {
            // Every button is bound in three groups. Standard and extended keys are enabled only
            // if the phone's mask reports them. User keys reuse entries already placed in
            // keyPad.userKeys by the key-map reply, so that table must be filled before this runs.
            // The tables are filled with Dictionary.Add, which throws on a duplicate code, so they
            // must have been cleared by Reset before a second run.
            BindKey(DCP_KEY.DCP_KEY_0, key_0_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_1, key_1_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_2, key_2_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_3, key_3_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_4, key_4_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_5, key_5_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_6, key_6_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_7, key_7_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_8, key_8_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_9, key_9_Btn, KeyPadType.Standard);

            BindKey(DCP_KEY.DCP_KEY_F1, key_F1_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_F2, key_F2_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_F3, key_F3_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_F4, key_F4_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_F5, key_F5_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_F6, key_F6_Btn, KeyPadType.Standard);

            BindKey(DCP_KEY.DCP_KEY_STAR, key_STAR_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_POUND, key_POUND_Btn, KeyPadType.Standard);

            BindKey(DCP_KEY.DCP_KEY_SEND, key_SEND_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_END, key_END_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_CLR, key_CLR_Btn, KeyPadType.Standard);

            BindKey(DCP_KEY.DCP_KEY_UP, key_UP_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_DOWN, key_DOWN_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_LEFT, key_LEFT_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_RIGHT, key_RIGHT_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_CENTER, key_CENTER_Btn, KeyPadType.Standard);

            BindKey(DCP_KEY.DCP_KEY_FLIP_OPEN, key_FLIP_OPEN_Btn, KeyPadType.Standard);
            BindKey(DCP_KEY.DCP_KEY_FLIP_CLOSE, key_FLIP_CLOSE_Btn, KeyPadType.Standard);

            // Extended keys are checked against the extended mask, whose bit index is the key code
            // minus 32.
            BindKey(DCP_KEY.DCP_KEY_A, key_A_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_B, key_B_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_C, key_C_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_D, key_D_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_E, key_E_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_F, key_F_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_G, key_G_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_H, key_H_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_I, key_I_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_J, key_J_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_K, key_K_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_L, key_L_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_M, key_M_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_N, key_N_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_O, key_O_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_P, key_P_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_Q, key_Q_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_R, key_R_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_S, key_S_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_T, key_T_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_U, key_U_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_V, key_V_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_W, key_W_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_X, key_X_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_Y, key_Y_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_Z, key_Z_Btn, KeyPadType.Extended);

            BindKey(DCP_KEY.DCP_KEY_FUNC, key_FUNC_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_SHIFT, key_SHIFT_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_SYM, key_SYM_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_DELETE, key_DELETE_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_SPACE, key_SPACE_Btn, KeyPadType.Extended);
            BindKey(DCP_KEY.DCP_KEY_RETURN, key_ENTER_Btn, KeyPadType.Extended);

            // User buttons are enabled unconditionally; whether they carry a Key depends on a
            // saved assignment being found in BindKey.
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

        /// <summary>
        /// 데이터 초기화
        /// </summary>
        private void Reset()
        {
            // 사용자 버튼 초기화
            OnResetAllUserButton();

            // 키 패드 초기화
            keyPad.extendedKeys.Clear();
            // OnResetAllUserButton has to run before userKeys is cleared, because it finds the
            // buttons to blank through that table. assignedUserButtons is not cleared here, so
            // assignments saved on disconnect survive until the next key-map reply rebinds them.
            keyPad.standardKeys.Clear();
            keyPad.userKeys.Clear();
            // Clearing mEventMap drops any pending "HU"/"HD" markers, so no later phone event can
            // be matched to a press from an earlier session.
            keyPad.mEventMap.Clear();

            // 이벤트 리스트 초기화
            ultraListView.BeginUpdate();
            // BeginUpdate/EndUpdate batch the clear into a single redraw.
            ultraListView.Items.Clear();
            ultraListView.EndUpdate();
        }
        /// <summary>
        /// 키바인딩
        /// </summary>
        /// <param name="keyCode">키코드</param>
        /// <param name="button">버튼 핸들</param>
        /// <param name="padType">패드 타입</param>
        private void BindKey(DCP_KEY keyCode, UltraButton button, KeyPadType padType)
        {
            // A null button is skipped, so no table entry is made for it.
            if (button == null)
                return;

            // 버튼 태그 설정
            Key key = new Key
            {
                keyCode = (byte)keyCode,
                keyName = Enum.GetName(typeof(DCP_KEY), keyCode),
                keyText = button.Text,
                keyDescription = button.Text
            };

            // The enum's ToString name, for example DCP_KEY_5, is the text used later in the event
            // log and in the saved XML.
            key.keyName = keyCode.ToString();
            // 버튼 핸들 연결
            key.button = button;

            // 키의 서포트 정보를 [가젯 키맵] 에서 가져옴
            uint keyMap_s = keyPad.mKeyPad.standard;
            uint keyMap_ex = keyPad.mKeyPad.extended;
            // Support is read from the key map held in keyPad.mKeyPad. Before the first key-map
            // reply, that value is whatever KeyPad was constructed with.
            uint bit = 0x01;

            switch (padType)
            {
                // For a standard key, bit keyCode of the standard mask is tested. For example,
                // code 3 tests 0x01 << 3 = 0x08, and the key is bound only if that bit is set. An
                // unsupported key is left untouched, with no Tag and no table entry, so phone
                // events for it are dropped in OnSysKeyEventMessageChanged.
                case KeyPadType.Standard:
                    // 키가 유효하면
                    if ((keyMap_s & (bit << key.keyCode)) != 0)
                    {
                        button.Enabled = true;
                        key.isAssigned = true; // 앱이 자동으로 할당
                        SetToolTip(button, key.toolTip, key.keyDescription, true);

                        // 표준 키 테이블에 삽입
                        keyPad.standardKeys.Add(key.keyCode, key);

                        // The Tag holds the same Key object stored in standardKeys.
                        // OnSysKeyEventMessageChanged reads the key back through button.Tag, so
                        // both views stay in sync.
                        button.Tag = key;
                    }
                    break;

                // The extended mask is indexed from code 32, so a key with code 40 tests bit 8
                // (0x100).
                case KeyPadType.Extended:
                    // 키가 유효하면
                    if ((keyMap_ex & (bit << (key.keyCode - 32))) != 0)
                    {
                        button.Enabled = true;
                        key.isAssigned = true; // 앱이 자동으로 할당
                        SetToolTip(button, key.toolTip, key.keyDescription, true);

                        // 확장키 테이블에 삽입
                        keyPad.extendedKeys.Add(key.keyCode, key);

                        button.Tag = key;
                    }
                    break;

                // User keys are not checked against any mask. The key built above is discarded
                // when TryGetValue writes the saved Key into the same variable. A binding is
                // restored only if the button's name was saved on disconnect and the saved key
                // code also appears in the new userKeys table. Otherwise the button stays enabled
                // with no Tag.
                case KeyPadType.User:
                    // 버튼이 이미 할당 됐으면 (동적 할당이면)
                    button.Enabled = true;
                    Key userKeyTable;
                    // The first lookup uses the button name as the key, matching how
                    // OnConnectionLost filled assignedUserButtons. The second uses the saved key
                    // code against the fresh table built from the current key-map reply.
                    if (assignedUserButtons.TryGetValue(button.Name, out key)
                        && keyPad.userKeys.TryGetValue(key.keyCode, out userKeyTable))
                    {
                        // 유저 키 테이블에 삽입
                        userKeyTable.button = button;
                        userKeyTable.isAssigned = true;
                        userKeyTable.isUserKey = true;

                        // The saved code, name, text and description are copied onto the fresh
                        // table entry, so the new entry, not the old saved object, becomes the
                        // live binding.
                        userKeyTable.keyCode = key.keyCode;
                        userKeyTable.keyDescription = key.keyDescription;
                        userKeyTable.keyName = key.keyName;
                        userKeyTable.keyText = key.keyText;

                        SetToolTip(button, userKeyTable.toolTip, key.keyDescription, true);
                        button.Tag = userKeyTable;
                        // The button caption is restored from the saved keyText, because
                        // OnResetUserButton blanked it during Reset.
                        button.Text = userKeyTable.keyText;
                    }
                    break;

            }
        }

        /// <summary>
        /// 툴티프 설정
        /// </summary>
        /// <param name="control">툴팁이 할당될 컨트롤</param>
        /// <param name="toolTip">설정할 툴팁</param>
        /// <param name="text">툴팁 텍스트</param>
        /// <param name="isEnable">툴팁 활성화 여부</param>
        public void SetToolTip(Control control, ToolTip toolTip, string text, bool isEnable)
        {
            // A null control is ignored without creating a tooltip.
            if (control == null)
                return;

            // 툴팁 초기화
            if (toolTip == null)
            {
                // When no ToolTip is supplied, one is created with a 100-second display time, no
                // initial or reshow delay, and ShowAlways, so it also appears when the form is not
                // active.
                toolTip = new ToolTip
                {
                    AutoPopDelay = 100000,
                    InitialDelay = 0,
                    ReshowDelay = 0,
                    ShowAlways = true
                };
            }

            // The text is attached to the control. Active then turns the whole ToolTip component
            // on or off, not only this control's entry.
            toolTip.SetToolTip(control, text);
            toolTip.Active = isEnable;
        }

        /// <summary>
        /// 사용자 버튼 할당 처리
        /// </summary>
        /// <param name="button">할당할 버튼</param>
        private void AssignUserButton(UltraButton button)
        {
            // A null button is ignored and no dialog is shown.
            if (button == null)
                return;

            // 할당할 버튼 정보 전송
            assignButtonDialog.assigningButton = button;
            // ShowDialog with this as owner is modal, so this call returns only after the
            // assignment dialog is closed.
            assignButtonDialog.ShowDialog(this);
        }

        /// <summary>
        /// 사용자 버튼 초기화
        /// </summary>
        /// <param name="button">선택된 사용자 버튼</param>
        private void OnResetUserButton(Control button)
        {
            // Only a button whose Tag holds a Key is reset; an untagged button, including one
            // already reset, is left alone.
            if (button == null || button.Tag == null)
                return;

            // 키 리스트 갱신
            Key key = (Key)button.Tag;
            // The Key keeps a reference to its button, so its caption is blanked through that
            // reference before the link is cut.
            key.button.Text = string.Empty;
            key.button = null;
            key.isAssigned = false;

            // Removing the Tag makes later events and resets treat the button as unassigned. The
            // Key stays in userKeys with isAssigned false.
            button.Tag = null;
        }

        /// <summary>
        /// 모든 사용자 버튼 초기화
        /// </summary>
        private void OnResetAllUserButton()
        {
            // 할당된 모든 사용자 버튼 초기화 (할당 여부 검사는 onResetUserButton 메소드에서 체크)
            foreach (Key key in keyPad.userKeys.Values)
            {
                // The loop changes Key fields but not the dictionary itself, so enumerating Values
                // stays valid. Keys whose button is already null fall through the null check in
                // OnResetUserButton.
                OnResetUserButton(key.button);
            }
        }

        /// <summary>
        /// 이벤트 삭제 처리
        /// </summary>
        private void OnClearEvents()
        {
            // 이벤트 리스뚜 초기화
            ultraListView.BeginUpdate();
            // Clearing the log also resets the timing chain: the next event has no previous item,
            // so its gap starts at 0 and is then raised to 10 ms.
            ultraListView.Items.Clear();
            ultraListView.EndUpdate();
        }

        /// <summary>
        /// 새로운 이벤트 추가
        /// </summary>
        /// <param name="newEventData">새로운 이벤트 정보</param>
        private void AddEventData(EventData newEventData)
        {
            // While a stop is pending, the next incoming event completes it through OnReplayStop
            // and is not logged. Events are logged only in the Stop state, so nothing is recorded
            // while disconnected or replaying.
            if (state == State.Stoping)
            {
                OnReplayStop();
                return;
            }

            // 이벤트 생성이 허용되지 않으면...
            if (state != State.Stop)
                return;

            // offset 설정 
            string keyString = string.Empty;

            // eventSource stays empty for events that are neither key up nor key down, so their
            // third column is blank.
            string eventSource = string.Empty; // VIRTUAL or MANUAL

            // 핸드폰에서 진행된 버튼 이벤트 검출
            if (newEventData.eventType == EventType.KeyUp || newEventData.eventType == EventType.KeyDown)
            {
                // 가상 키패드 입/출력 버튼 이벤트에 따른 핸드폰 동작일 경우
                if (keyPad.mEventMap.ContainsKey(newEventData.mKey.keyCode + "HU"))
                {
                    // The map key is the byte code joined with a suffix, so code 5 gives "5HU".
                    // Removing it consumes the marker, so each pending marker matches exactly one
                    // phone event. All three branches set source to Source.Host, replacing the
                    // Target value set by OnSysKeyEventMessageChanged.
                    newEventData.source = Source.Host;

                    eventSource = FORMAT_VIRTUAL_STRING;
                    keyPad.mEventMap.Remove(newEventData.mKey.keyCode + "HU");
                }
                // 가상 키패드 입/출력 버튼 이벤트에 따른 핸드폰 동작일 경우
                else if (keyPad.mEventMap.ContainsKey(newEventData.mKey.keyCode + "HD"))
                {
                    newEventData.source = Source.Host;

                    eventSource = FORMAT_VIRTUAL_STRING;
                    keyPad.mEventMap.Remove(newEventData.mKey.keyCode + "HD");
                }
                // 키 누른 버튼에 의한 동작일 경우
                else
                {
                    // An event with no pending marker is logged with the manual label, and its
                    // button is highlighted to mirror the physical key.
                    newEventData.source = Source.Host;

                    eventSource = FORMAT_MANUAL_STRING;
                    if (newEventData.mKey.button != null)
                    {
                        // Key down turns off OS theming so the LightGreen back colour is visible.
                        if (newEventData.eventType == EventType.KeyDown)
                        {
                            newEventData.mKey.button.UseOsThemes = DefaultableBoolean.False;
                            newEventData.mKey.button.Appearance.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            // Key up restores theming and the default back colour, undoing the
                            // key-down highlight.
                            newEventData.mKey.button.UseOsThemes = DefaultableBoolean.True;
                            newEventData.mKey.button.Appearance.ResetBackColor();
                        }
                        // Invalidate followed by Update repaints the button at once rather than on
                        // a later paint cycle.
                        newEventData.mKey.button.Invalidate();
                        newEventData.mKey.button.Update();
                    }
                }
            }

            // 이벤트 타입 string 형태로 변경
            switch (newEventData.eventType)
            {
                case EventType.KeyUp:
                    // For example, a key named DCP_KEY_5 gives "DCP_KEY_5 (up)". Other event types
                    // keep an empty string.
                    keyString = string.Format("{0} (up)", newEventData.mKey.keyName);
                    break;

                case EventType.KeyDown:
                    keyString = string.Format("{0} (down)", newEventData.mKey.keyName);
                    break;

            }

            // The time is stored in milliseconds, computed from DateTime.Now ticks, so only
            // differences between entries are meaningful.
            newEventData.mTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            if (0 < ultraListView.Items.Count)
            {
                // The gap is measured against the last logged item. If that item's mTime is 0, its
                // mTimeout is reused instead. For example, a previous time of 1000 and a current
                // time of 1250 give 250.
                if (((EventData)ultraListView.Items[ultraListView.Items.Count - 1].Tag).mTime != 0)
                    newEventData.mTimeout = newEventData.mTime - ((EventData)ultraListView.Items[ultraListView.Items.Count - 1].Tag).mTime;
                else
                    newEventData.mTimeout = ((EventData)ultraListView.Items[ultraListView.Items.Count - 1].Tag).mTimeout;
            }
            else
            {
                newEventData.mTimeout = 0;
            }

            // The gap never goes below 10 ms, so a burst 3 ms apart is logged as 10 ms, and the
            // first event after an empty list also becomes 10.
            newEventData.mTimeout = Math.Max(newEventData.mTimeout, 10);

            double timeout = newEventData.mTimeout;
            string strTimeout;
            // Gaps of a second or more are shown in seconds. For example, 2500 becomes "2.5 sec",
            // while 250 stays "250 ms".
            if (timeout >= 1000)
            {
                timeout = timeout / 1000f;
                strTimeout = " sec";
            }
            else
            {
                strTimeout = " ms";
            }

            // 이벤트 리스트에 추가
            ultraListView.BeginUpdate();
            // The item's Tag keeps the EventData, which the timing code above reads from the
            // previous item when the next event arrives.
            UltraListViewItem item = new UltraListViewItem(keyString, new UltraListViewSubItem[]
            {
                new UltraListViewSubItem((timeout + strTimeout), null),
                new UltraListViewSubItem(eventSource, null)
            }, newEventData);
            ultraListView.Items.Add(item);
            ultraListView.EndUpdate();

            // 마지막 이벤트 선택
            ultraListView.ActiveItem = item;

            // In the "On Event" capture mode, a screen capture is taken after every key release that
            // is logged, including releases from host presses.
            if (newEventData.eventType == EventType.KeyUp)
                ApplicationManager.Tools.GetTool<VirtualScreenTool>().GetCapture();
        }

        /// <summary>
        /// 핸드폰이 연결됐을 때 핸들러
        /// </summary>
        /// <param name="sender">Message event sender</param>
        /// <param name="e">Connection Status 변경 메세지 정보</param>
        private void OnConnectionConnected(object sender, CtxEventArgs e)
        {
            // Without a phone connection, nothing is reset or requested and the tool stays in its
            // previous state.
            if (e.Context.Phone.Connection == null)
                return;

            // 데이터 리셋
            Reset();

            // 메세지 리스너 등록
            getKeyMapInfoMessage = new KeyMapInfoGetMessage(e.Context.Phone.Connection);
            // Reset has already cleared the tables, so the key-map reply handled by
            // OnGetKeymapInfoMessageChanged can fill them again with Add.
            getKeyMapInfoMessage.MessageChanged += OnGetKeymapInfoMessageChanged;
            e.Context.Phone.Connection.InvokeMessage(getKeyMapInfoMessage);
            // Only the key-map message is also passed to SendMessage; the key-event message is
            // only passed to InvokeMessage.
            e.Context.Phone.Connection.SendMessage(getKeyMapInfoMessage);

            sysKeyEventMessage = new SysKeyEventMessage(e.Context.Phone.Connection);
            sysKeyEventMessage.MessageChanged += OnSysKeyEventMessageChanged;
            // The key-event handler is attached before the keypad is enabled, so phone key events
            // can be resolved as soon as the key map arrives.
            e.Context.Phone.Connection.InvokeMessage(sysKeyEventMessage);

            // 키 할당 다이얼로그에 SysKeyEvent 메세지 핸들러를 전달
            assignButtonDialog.AttachMessageEvents(sysKeyEventMessage);

            // 키 패드 활성화
            keypadPanel.Enabled = true;

            // 가상 키패드 입/출력 툴 정지 상태 설정
            state = State.Stop;
            // Entering Stop is what lets AddEventData start logging.
            SetState();
        }

        /// <summary>
        /// 핸드폰 연결이 끊어졌을 때 핸들러
        /// </summary>
        /// <param name="sender">Message event sender</param>
        /// <param name="e">Connection Status 변경 메세지 정보</param>
        private void OnConnectionLost(object sender, CtxEventArgs e)
        {
            // 할당된 키에 사용자 버튼 유지
            assignedUserButtons.Clear();

            // Only user keys that are assigned and still have a button are saved, keyed by button
            // name. Dictionary.Add would throw if two keys pointed at the same button.
            foreach (Key key in keyPad.userKeys.Values)
            {
                if (key.isAssigned && key.button != null)
                {
                    // The saved Key objects are the same instances held in userKeys; Reset on the
                    // next connection blanks their button but does not remove them from this
                    // dictionary.
                    assignedUserButtons.Add(key.button.Name, key);
                }
            }

            // 메세지 해제
            if (getKeyMapInfoMessage != null)
            {
                // Unsubscribing before dropping the reference means the old message object no
                // longer calls into this tool.
                getKeyMapInfoMessage.MessageChanged -= OnGetKeymapInfoMessageChanged;
                getKeyMapInfoMessage = null;
            }

            if (sysKeyEventMessage != null)
            {
                sysKeyEventMessage.MessageChanged -= OnSysKeyEventMessageChanged;
                sysKeyEventMessage = null;
            }

            // 키 할당 다이얼로그 메세지 핸들러 해제
            assignButtonDialog.DetachMessageEvents(sysKeyEventMessage);

            // 키 패드 비활성화
            keypadPanel.Enabled = false;

            // 가상 키패드 입/출력 툴 비연결 상태 설정
            state = State.Disconnected;
            // The Disconnected state makes AddEventData ignore any late key events.
            SetState();

            // The timer is stopped last, after the state has been switched to Disconnected.
            testTimer.Stop();

        }

        /// <summary>
        /// 핸드폰의 키 정보가 변경됐을 때 핸들러
        /// </summary>
        /// <param name="sender">Message event sender</param>
        /// <param name="e">KeyMapInfoGetMessage 정보</param>
        private void OnGetKeymapInfoMessageChanged(object sender, MessageEventArgs e)
        {
            // A change with no message is ignored and the key map is left unchanged.
            if (e.Message == null)
                return;

            // 키매핑 정보 업데이트
            lock (this)
            {
                // Replacing the key-map structure is done under a lock on this instance.
                keyPad.mKeyPad = (dcp_sys_keymap)e.Message.Message;
            }

            // One user Key per entry in keymap[0..user_num-1] is created unassigned. A user_num of
            // 0 creates none, and every user button then stays untagged.
            for (int i = 0; i < keyPad.mKeyPad.user_num; i++)
            {
                Key key = new Key
                {
                    keyCode = keyPad.mKeyPad.keymap[i].keycode,
                    keyName = keyPad.mKeyPad.keymap[i].keyname,
                    isUserKey = true,
                    isAssigned = false
                };

                // Add throws if the key map lists the same user keycode twice or if userKeys was
                // not cleared beforehand.
                keyPad.userKeys.Add(key.keyCode, key);
            }

            // Binding runs after userKeys is filled, because the User case in BindKey looks up
            // saved assignments in that table.
            InitializeKeyMap();
        }

        /// <summary>
        /// 변경된 SysKeyEvent 수신
        /// </summary>
        /// <param name="sender">Message event sender</param>
        /// <param name="e">SyskeyEventMessage 정보</param>
        private void OnSysKeyEventMessageChanged(object sender, MessageEventArgs e)
        {
            // A change with no message is ignored, so no event is logged.
            if (e.Message == null)
                return;

            // 키 관련 이벤트 정보 패킷 추출
            dcp_sys_event message = (dcp_sys_event)e.Message.Message;

            // Only the KEYUP code maps to KeyUp; any other key_event value is treated as KeyDown.
            // The source starts as Target and may be replaced in AddEventData.
            EventData newEvent = new EventData
            {
                eventType = (message.key_event == (byte)DCP_KEY_EVENT.KEYUP) ? EventType.KeyUp : EventType.KeyDown,
                source = Source.Target
            };

            if (message.key == (byte)DCP_KEY.DCP_KEY_NONE)
            {
                // DCP_KEY_NONE gets a placeholder key named "UNKNOWN" with no button, so it is
                // logged but nothing is highlighted.
                newEvent.mKey = new Key() { keyName = "UNKNOWN", keyCode = message.key };
            }
            else
            {
                // 표준 키이면...
                if (keyPad.standardKeys.ContainsKey(message.key))
                {
                    // The button's Tag is the same Key stored in the table by BindKey, so the
                    // event refers to the bound key itself.
                    UltraButton button = keyPad.standardKeys[message.key].button;
                    newEvent.mKey = (Key)button.Tag;
                    newEvent.mKey.button = button;
                }
                else if (keyPad.extendedKeys.ContainsKey(message.key))
                {
                    UltraButton button = keyPad.extendedKeys[message.key].button;
                    newEvent.mKey = (Key)button.Tag;
                    newEvent.mKey.button = button;
                }
                else
                {
                    // Codes found in neither table are looked up among user keys. TryGetValue
                    // leaves mKey null when absent, so codes unknown to every table are dropped
                    // below.
                    newEvent.mKey = null;
                    keyPad.userKeys.TryGetValue(message.key, out newEvent.mKey);

                }

            }

            // 새로운 이벤트 추가
            if (newEvent.mKey != null)
            {
                // Only events resolved to a Key reach the log.
                AddEventData(newEvent);
            }
        }

        /// <summary>
        /// 툴바에서 툴 클릭됨 
        /// </summary>
        private void utbmPhone_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Clicks without a tool or tool key are ignored. Keys not listed below fall through
            // the switch and do nothing.
            if (e.Tool == null || e.Tool.Key == null)
                return;

            // Dispatch is by the tool's string key, so these cases must match the keys set in the
            // toolbar designer.
            switch (e.Tool.Key)
            {


                // 사용자 버튼 할당
                case "TOOL_ASSIGN_USER_BUTTON":
                    OnAssignUserButton();
                    break;

                // 사용자 버튼 초기화
                case "TOOL_RESET_USER_BUTTON":
                    OnResetUserButton();
                    break;

                // 사용자 버튼 모두 초기화
                case "TOOL_RESET_ALL_USER_BUTTON":
                    OnResetAllUserButton();
                    break;

                // 키 이벤트 로그 삭제
                case "TOOL_CLEAR_EVENT":
                    OnClearEvents();
                    break;

                // 키 이벤트 로그를 escp 스트립트 파일로 저장
                case "TOOL_EVENT_SAVE":
                    OnSaveEvents();
                    break;

                // 키 바인딩 로그를 XML 파일로 저장
                case "TOOL_SAVE_BINDINGS_AS":
                    OnSaveBindings();
                    break;

                // 키 바인딩 로그를 다시 불러옴
                case "TOOL_OPEN_BINDINGS":
                    OnOpenBindings();
                    break;

                // 키 매크로 실행 시작
                case "TOOL_REPLAY_START":
                    OnReplayStart();
                    break;

                // 키 매크로 실행 정지
                case "TOOL_REPLAY_STOP":
                    OnReplayStop();
                    break;

                // 키 매크로 실행 일시 정지
                case "TOOL_REPLAY_PAUSE":
                    OnReplayPause();
                    break;
            }
        }

        /// <summary>
        /// 이벤트 저자앟기
        /// </summary>
        private void OnSaveEvents()
        {
            // 저장할 스크립트 파일 경로 설정
            if (saveEventsDialog.ShowDialog() != DialogResult.OK)
                return;

            // 파일 경로에 스크립트 저장
            SaveEvents(saveEventsDialog.FileName);
        }

        /// <summary>
        /// 최종 이벤트를 주어진 경로에 저장
        /// </summary>
        /// <param name="fileName">저장할 스크립트 파일 경로</param>
        private void SaveEvents(string fileName)
        {
            string seperator = ";";

            // The StreamWriter creates the file, or overwrites an existing one, and writes the
            // list in display order.
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                // Each list item becomes one line of "name; gap; source", for example "DCP_KEY_5
                // (down); 250 ms; " followed by the source label. An empty list produces an empty
                // file.
                foreach (UltraListViewItem item in ultraListView.Items)
                {
                    // store them in .tvk format
                    writer.WriteLine("{0}{1} {2}{3} {4}", item.Text, seperator, item.SubItems[0].Text, seperator, item.SubItems[1].Text);
                }
            }
        }

        /// <summary>
        /// 바인딩 정보 저장
        /// </summary>
        private void OnSaveBindings()
        {
            // 저장할 바인딩 파일 경로 설정
            if (saveBindingsDialog.ShowDialog() != DialogResult.OK)
                return;

            // 파일 경로에 바인딩 정보 저장
            SaveBindingsToXml(saveBindingsDialog.FileName);
        }

        /// <summary>
        /// 바인딩 정보를 저장
        /// </summary>
        /// <param name="fileName">저장할 바인딩 파일 경로</param>
        private void SaveBindingsToXml(string fileName)
        {
            // The bindings are written as indented UTF-8 XML, and the using block closes the file
            // even if writing throws.
            using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings() { Indent = true, Encoding = Encoding.UTF8 }))
            {
                // 생성 실패시 리턴
                if (writer == null)
                    return;

                writer.WriteStartDocument();
                {
                    writer.WriteStartElement(XMLKEY_BINDINGS);
                    {
                        // One element is written per key returned by keyPad.AssignedKeys.
                        foreach (Key key in keyPad.AssignedKeys)
                        {
                            writer.WriteStartElement(XMLKEY_KEY);
                            // Each key written must still have a button, because its name is
                            // dereferenced here and is the value later used to reconnect a binding
                            // to a control.
                            writer.WriteAttributeString(XMLKEY_BUTTONNAME, key.button.Name);
                            writer.WriteAttributeString(XMLKEY_NAME, key.keyName);
                            writer.WriteAttributeString(XMLKEY_TEXT, key.keyText);
                            // The code is written as the decimal byte value, for example "5".
                            writer.WriteAttributeString(XMLKEY_CODE, key.keyCode.ToString());
                            writer.WriteAttributeString(XMLKEY_DESCRIPTION, key.keyDescription);
                            writer.WriteEndElement();
                        }
                    }
                    // The end calls close the key-bindings root element and then the document,
                    // matching the start calls above.
                    writer.WriteEndElement();
                }
                writer.WriteEndDocument();
            }
        }
        #endregion
    }
}
