/*
 * Holds string identifiers as compile-time constants, one for a progress panel and the rest for
 * tools. The class is public but every member is internal, so only this assembly can read them.
 * Because each is const, its value is copied into each use when that code compiles.
 */
using System;

namespace BELNEZO.DeviceManager.Forms
{
  public static class LiteralConstants
  {
    internal const String PANEL_PROGRESS = "PANEL_PROGRESS";

    /// <summary>
    /// Some values drop the TOOL_ prefix of their constant name, as ABOUT here, while others such
    /// as TOOL_ASSIGN_USER_BUTTON keep it, so a value cannot be worked out from its name by rule.
    /// </summary>
    internal const String TOOL_ABOUT = "ABOUT";
    internal const String TOOL_ASSIGN_USER_BUTTON = "TOOL_ASSIGN_USER_BUTTON";
    internal const String TOOL_CANCEL_CONNECT = "CANCEL_CONNECT";
    internal const String TOOL_CAPTURE_FORMAT = "TOOL_CAPTURE_FORMAT";
    internal const String TOOL_CAPTURE_MODE = "TOOL_CAPTURE_MODE";
    internal const String TOOL_CLEAR_EVENT = "TOOL_CLEAR_EVENT";
    internal const String TOOL_CONNECT = "CONNECT";
    internal const String TOOL_COPY_SCREEN = "TOOL_COPY_SCREEN";
    internal const String TOOL_DEVICE_INFO = "DEVICE_INFO";
    internal const String TOOL_REMOTE_ACCESS = "TOOL_REMOTE_ACCESS";
    internal const String TOOL_DEVICEINFO_REFRESH = "TOOL_DEVICEINFO_REFRESH";
    internal const String TOOL_DISCONNECT = "DISCONNECT";
    internal const String TOOL_EVENT_SAVE = "TOOL_EVENT_SAVE";
    internal const String TOOL_EXIT = "EXIT";
    internal const String TOOL_FS_EXPLORER = "FS_EXPLORER";
    /// <summary>
    /// HELP and the four HELP_ entries below keep the same text as their names minus the TOOL_
    /// prefix, and HELP differs from each of them.
    /// </summary>
    internal const String TOOL_HELP = "HELP";
    internal const String TOOL_HELP_CONTENTS = "HELP_CONTENTS";
    internal const String TOOL_HELP_FAVORITES = "HELP_FAVORITES";
    internal const String TOOL_HELP_INDEX = "HELP_INDEX";
    internal const String TOOL_HELP_SEARCH = "HELP_SEARCH";
    internal const String TOOL_LOG = "LOG";
    internal const String TOOL_TERMINAL = "TOOL_TERMINAL";
    internal const String TOOL_OPEN_BINDINGS = "TOOL_OPEN_BINDINGS";
    /// <summary>
    /// The four replay values keep the TOOL_ prefix in their text.
    /// </summary>
    internal const String TOOL_REPLAY_LOOP = "TOOL_REPLAY_LOOP";
    internal const String TOOL_REPLAY_PAUSE = "TOOL_REPLAY_PAUSE";
    internal const String TOOL_REPLAY_START = "TOOL_REPLAY_START";
    internal const String TOOL_REPLAY_STOP = "TOOL_REPLAY_STOP";
    internal const String TOOL_RESET_ALL_USER_BUTTON = "TOOL_RESET_ALL_USER_BUTTON";
    internal const String TOOL_RESET_USER_BUTTON = "TOOL_RESET_USER_BUTTON";
    internal const String TOOL_RESTART = "TOOL_RESTART";
    internal const String TOOL_SAVE_BINDINGS_AS = "TOOL_SAVE_BINDINGS_AS";
    internal const String TOOL_SAVE_SCREEN_AS = "TOOL_SAVE_SCREEN_AS";
    internal const String TOOL_SCREEN_CAPTURE_START = "TOOL_SCREEN_CAPTURE_START";
    internal const String TOOL_SCREEN_CAPTURE_STOP = "TOOL_SCREEN_CAPTURE_STOP";
    internal const String TOOL_SCREEN_ROTATE_TYPE = "TOOL_SCREEN_ROTATE_TYPE";
    internal const String TOOL_SCREEN_ZOOM_FACTOR = "TOOL_SCREEN_ZOOM_FACTOR";
    internal const String TOOL_SEND_FEEDBACK = "SEND_FEEDBACK";
    internal const String TOOL_SETTINGS = "SETTINGS";
    internal const String TOOL_SHOW_MAIN_WINDOW = "SHOW_MAIN_WINDOW";
    internal const String TOOL_VIRTUAL_KEYPAD = "TOOL_VIRTUAL_KEYPAD";
    internal const String TOOL_VIRTUAL_SCREEN = "TOOL_VIRTUAL_SCREEN";
    /// <summary>
    /// These two entries sit outside the otherwise roughly alphabetical order; every value in this
    /// class, these included, differs from all the others.
    /// </summary>
    internal const String TOOL_REMOTE_SCROLLTO = "TOOL_REMOTE_SCROLLTO";
    internal const String TOOL_REMOTE_CLEAR = "TOOL_REMOTE_CLEAR";
  }
}
