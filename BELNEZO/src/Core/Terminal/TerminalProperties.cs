/*
 * Holds the settings of a terminal view: splitter position, scrolling and line limits, screen
 * clearing on handset connect and disconnect, log file location and limits, terminal style, window
 * colors and a key action list. Each property setter ignores an equal value and otherwise raises
 * BeforeChanged, then its own change event, then AfterChanged. BeginEdit pushes a clone onto a
 * per-instance stack, and each BeginEdit must later be matched by CancelEdit, which restores that
 * snapshot, or by EndEdit, which drops it. Validate runs one checker per property and joins their
 * messages. LoadToolSettingsInternal and SaveToolSettingsInternal move the values to and from an
 * XmlSetting, writing colors as Color.ToString text that ColorFromString parses back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

using BELNEZO.Configaration;


namespace BELNEZO.Core.Terminal
{
  /// <summary>
  /// Implements ICloneable so that BeginEdit can take a snapshot. The snapshot holds the eighteen
  /// plain values only: it does not copy the key action list, event subscribers or the edit stack.
  /// </summary>
  public class TerminalProperties : ICloneable
  {
    #region private constants

    /// <summary>
    /// LogFilePostfix returns this pattern unchanged, whatever IsLogFilePostfixUsed holds.
    /// </summary>
    private const string FilePostfixName = "_yyMMdd_HHmmss";

    /// <summary>
    /// These texts come back through the out message of the Validate* methods. Validate joins every
    /// failing text with "\n", so one call can report several problems together.
    /// </summary>
    private const string TheAllowableSizeOfLogFileShouldBeInAnIintervalFrom1UpTo10 = "The allowable size of log file should be in an interval from 1 up to 10.";
    private const string NumberOfDisplayedCommandsShouldBeInAnIntervalFrom50UpTo5000 = "Number of displayed commands should be in an interval from 50 up to 5000.";
    private const string YouMustChooseTheDefaultLogFileName = "You must choose the default log file name.";
    private const string YouMustChooseTheInputWndBackColor = "You must choose the back color of the input window.";
    private const string TheInputWindowDoesNotSupportTransparentBackgroundColors = "The input window does not support transparent background colors.";
    private const string YouMustChooseTheInputWndForeColor = "You must choose the fore color of the input window.";
    private const string YouMustChooseTheOutputFolder = "You must choose the output folder.";
    private const string YouMustChooseTheOutputWndBackColor = "You must choose the back color of the output window.";
    private const string TheOutputWindowDoesNotSupportTransparentBackgroundColors = "The output window does not support transparent background colors.";
    private const string YouMustChooseTheOutputWndCmdForeColor = "You must choose the fore color of the output window.";
    private const string YouMustChooseTheOutputWndResForeColor = "You must choose the fore color of the output window.";

    #endregion private constants


    #region private fields

    /// <summary>
    /// These defaults are used in three places: the parameterless constructor, the fallbacks in
    /// LoadToolSettingsInternal and the SetDefault* color methods. Changing a value here changes
    /// all three. The value 2 lies inside the 1 to 10 range that ValidateAllowableLogFileSize
    /// enforces when the size limit is on.
    /// </summary>
    readonly int defaultAllowableLogFileSize = 2;
    readonly bool defaultIsClsOnHandsetCon = true;
    readonly bool defaultIsClsOnHandsetDiscon = false;
    readonly bool defaultIsLogFileSizeLimited = false;
    readonly bool defaultIsLogFilePostfixUsed = true;
    readonly bool defaultIsNumberOfViewLinesLimited = false;
    readonly bool defaultIsScrollEnabled = true;
    readonly Color defaultInputWndBackColor = Color.Black;
    readonly Color defaultInputWndForeColor = Color.Lime;
    /// <summary>
    /// The default folder and file name are non-empty, so they pass ValidateLogDirectory and
    /// ValidateLogFile.
    /// </summary>
    readonly string defaultLogDirectory = @"C:\TEMP";
    readonly string defaultLogFile = @"belnezo_term.log";
    /// <summary>
    /// 5000 is the inclusive upper bound that ValidateNumberOfViewLines checks, so switching the
    /// limit on with this default still validates.
    /// </summary>
    readonly int defaultNumberOfViewLines = 5000;
    readonly Color defaultOutputWndBackColor = Color.White;
    readonly Color defaultOutputWndCmdForeColor = Color.Gray;
    readonly Color defaultOutputWndResForeColor = Color.Black;
    /// <summary>
    /// No range applies to this value, because ValidateSplitterDistance accepts any number.
    /// </summary>
    readonly double defaultSplitterDistance = 25;
    readonly bool defaultTruncateLogFile = true;
    readonly TerminalStyle defaultStyle = TerminalStyle.VT100;

    /// <summary>
    /// Backing fields. The setters write them only after a change check and raise events around the
    /// write. The constructors and CancelEdit write them directly and raise no per-property events.
    /// </summary>
    int allowableLogFileSize;
    bool isClsOnHandsetCon;
    bool isClsOnHandsetDiscon;
    bool isLogFilePostfixUsed;
    bool isLogFileSizeLimited;
    bool isNumberOfViewLinesLimited;
    bool isScrollEnabled;
    bool truncateLogFile;
    double splitterDistance;
    int numberOfViewLines;
    Color inputWndBackColor;
    Color inputWndForeColor;
    Color outputWndBackColor;
    Color outputWndCmdForeColor;
    Color outputWndResForeColor;
    string logDirectory;
    string logFile;

    TerminalStyle style;

    /// <summary>
    /// Stays null until the KeyActionList getter creates it or LoadToolSettingsInternal assigns it.
    /// It lies outside Clone, so CancelEdit does not roll it back.
    /// </summary>
    KeyActionList keyActionList;

    /// <summary>
    /// Holds one snapshot for each BeginEdit still open. Every instance, including each clone,
    /// starts with its own empty stack.
    /// </summary>
    Stack<TerminalProperties> bufferStack = new Stack<TerminalProperties>();
    #endregion private fields

    #region ctors

    /// <summary>
    /// Assigns the fields directly, so no events fire and keyActionList stays null. The defaults
    /// pass every validator.
    /// </summary>
    public TerminalProperties()
    {
      this.splitterDistance          = defaultSplitterDistance;
      this.isScrollEnabled           = defaultIsScrollEnabled;
      this.isNumberOfViewLinesLimited= defaultIsNumberOfViewLinesLimited;
      this.numberOfViewLines         = defaultNumberOfViewLines;
      this.isClsOnHandsetCon         = defaultIsClsOnHandsetCon;
      this.isClsOnHandsetDiscon      = defaultIsClsOnHandsetDiscon;
      this.logDirectory              = defaultLogDirectory;
      this.logFile                   = defaultLogFile;
      this.isLogFilePostfixUsed      = defaultIsLogFilePostfixUsed;
      this.truncateLogFile           = defaultTruncateLogFile;
      this.isLogFileSizeLimited      = defaultIsLogFileSizeLimited;
      this.allowableLogFileSize      = defaultAllowableLogFileSize;
      this.style                     = defaultStyle;
      this.inputWndBackColor         = defaultInputWndBackColor;
      this.inputWndForeColor         = defaultInputWndForeColor;
      this.outputWndBackColor        = defaultOutputWndBackColor;
      this.outputWndCmdForeColor     = defaultOutputWndCmdForeColor;
      this.outputWndResForeColor     = defaultOutputWndResForeColor;
    }

    /// <summary>
    /// Clone uses this constructor. Each argument is stored as given, with no validation and no
    /// events, so an out-of-range or null value is only caught by a later Validate call.
    /// </summary>
    public TerminalProperties(
      double splitterDistance,
      bool   isScrollEnabled,
      bool   isNumberOfViewLinesLimited,
      int    numberOfViewLines,
      bool   isClsOnHandsetCon,
      bool   isClsOnHandsetDiscon,
      string logDirectory,
      string logFile,
      bool   isLogFilePostfixUsed,
      bool   truncateLogFile,
      bool   isLogFileSizeLimited,
      int    allowableLogFileSize,
      TerminalStyle style,
      Color  inputWndBackColor,
      Color  inputWndForeColor,
      Color  outputWndBackColor,
      Color  outputWndCmdForeColor,
      Color  outputWndResForeColor )
    {
      this.splitterDistance           = splitterDistance;
      this.isScrollEnabled            = isScrollEnabled;
      this.isNumberOfViewLinesLimited = isNumberOfViewLinesLimited;
      this.numberOfViewLines          = numberOfViewLines;
      this.isClsOnHandsetCon          = isClsOnHandsetCon;
      this.isClsOnHandsetDiscon       = isClsOnHandsetDiscon;
      this.logDirectory               = logDirectory;
      this.logFile                    = logFile;
      this.isLogFilePostfixUsed       = isLogFilePostfixUsed;
      this.truncateLogFile            = truncateLogFile;
      this.isLogFileSizeLimited       = isLogFileSizeLimited;
      this.allowableLogFileSize       = allowableLogFileSize;
      this.style                      = style;
      this.inputWndBackColor          = inputWndBackColor;
      this.inputWndForeColor          = inputWndForeColor;
      this.outputWndBackColor         = outputWndBackColor;
      this.outputWndCmdForeColor      = outputWndCmdForeColor;
      this.outputWndResForeColor      = outputWndResForeColor;
    }

    #endregion ctors


    #region public properties

    /// <summary>
    /// Creates the list lazily, so callers and SaveToolSettingsInternal never get null from this
    /// getter. If LoadToolSettingsInternal stores null in the field, the next read replaces it with
    /// a new, empty list.
    /// </summary>
    public KeyActionList KeyActionList 
    { 
      get 
      {
        if (keyActionList == null)
        {
          keyActionList = new KeyActionList();
        }
        return keyActionList;
      } 
    }
    /// <summary>
    /// Raised once per effective change, before the field is written. A handler can still read the
    /// old value through the getters.
    /// </summary>
    [Category("Property Changed"), Description("Occurs before the TerminalProperties is changed.")]
    public event EventHandler BeforeChanged;


    /// <summary>
    /// Raised last in every setter, after the new value is stored. CancelEdit also raises it,
    /// alone, after restoring a snapshot.
    /// </summary>
    [Category("Property Changed"), Description("Occurs after the TerminalProperties is changed.")]
    public event EventHandler AfterChanged;


    /// <summary>
    /// Each per-property event fires between BeforeChanged and AfterChanged, once the new value is
    /// already stored.
    /// </summary>
    [Category("Property Changed"), Description("Occurs when the SplitterDistance property value is changed.")]
    public event EventHandler SplitterDistanceChanged;

    [Category("Property Changed"), Description("Occurs when the IsScrollEnabled property value is changed.")]
    public event EventHandler IsScrollEnabledChanged;
    [Category("Property Changed"), Description("Occurs when the IsNumberOfViewLinesLimited property value is changed.")]
    public event EventHandler IsNumberOfViewLinesLimitedChanged;
    [Category("Property Changed"), Description("Occurs when the NumberOfViewLines property value is changed.")]
    public event EventHandler NumberOfViewLinesChanged;
    [Category("Property Changed"), Description("Occurs when the IsClsOnHandsetCon property value is changed.")]
    public event EventHandler IsClsOnHandsetConChanged;
    [Category("Property Changed"), Description("Occurs when the IsClsOnHandsetDiscon property value is changed.")]
    public event EventHandler IsClsOnHandsetDisconChanged;
    [Category("Property Changed"), Description("Occurs when the LogDirectory property value is changed.")]
    public event EventHandler LogDirectoryChanged;
    [Category("Property Changed"), Description("Occurs when the LogFile property value is changed.")]
    public event EventHandler LogFileChanged;
    [Category("Property Changed"), Description("Occurs when the IsLogFilePostfixUsed property value is changed.")]
    public event EventHandler IsLogFilePostfixUsedChanged;
    [Category("Property Changed"), Description("Occurs when the TruncateLogFile property value is changed.")]
    public event EventHandler TruncateLogFileChanged;
    [Category("Property Changed"), Description("Occurs when the IsLogFileSizeLimited property value is changed.")]
    public event EventHandler IsLogFileSizeLimitedChanged;
    [Category("Property Changed"), Description("Occurs when the AllowableLogFileSize property value is changed.")]
    public event EventHandler AllowableLogFileSizeChanged;
    [Category("Property Changed"), Description("Occurs when the Style property value is changed.")]
    public event EventHandler StyleChanged;
    [Category("Property Changed"), Description("Occurs when the InputWndBackColor property value is changed.")]
    public event EventHandler InputWndBackColorChanged;
    [Category("Property Changed"), Description("Occurs when the InputWndForeColor property value is changed.")]
    public event EventHandler InputWndForeColorChanged;
    [Category("Property Changed"), Description("Occurs when the OutputWndBackColor property value is changed.")]
    public event EventHandler OutputWndBackColorChanged;
    [Category("Property Changed"), Description("Occurs when the OutputWndCmdForeColor property value is changed.")]
    public event EventHandler OutputWndCmdForeColorChanged;
    [Category("Property Changed"), Description("Occurs when the OutputWndResForeColor property value is changed.")]
    public event EventHandler OutputWndResForeColorChanged;

    /// <summary>
    /// When a value is assigned, nothing happens if it equals the current one. Otherwise the
    /// notifications run in a fixed order. For example, setting 25 on a new instance fires no
    /// event, while setting 30 raises BeforeChanged, then SplitterDistanceChanged, then
    /// AfterChanged.
    /// </summary>
    public double SplitterDistance
    {
      get { return splitterDistance; }
      set
      {
        if (this.splitterDistance != value)
        {
          this.NotifyBeforeChanged();
          this.splitterDistance = value;
          this.NotifySplitterDistanceChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    public bool IsScrollEnabled
    {
      get { return isScrollEnabled; }
      set
      {
        if (this.isScrollEnabled != value)
        {
          NotifyBeforeChanged();
          this.isScrollEnabled = value;
          this.NotifyIsScrollEnabledChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    public bool IsNumberOfViewLinesLimited
    {
      get { return isNumberOfViewLinesLimited; }
      set
      {
        if (this.isNumberOfViewLinesLimited != value)
        {
          this.NotifyBeforeChanged();
          this.isNumberOfViewLinesLimited = value;
          this.NotifyIsNumberOfViewLinesLimitedChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    /// <summary>
    /// The setter stores any int, even while IsNumberOfViewLinesLimited is true. The 50 to 5000
    /// range is only enforced by ValidateNumberOfViewLines.
    /// </summary>
    public int NumberOfViewLines
    {
      get { return numberOfViewLines; }
      set
      {
        if (this.numberOfViewLines != value)
        {
          this.NotifyBeforeChanged();
          this.numberOfViewLines = value;
          this.NotifyNumberOfViewLinesChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    public bool IsClsOnHandsetCon
    {
      get { return isClsOnHandsetCon; }
      set
      {
        if (this.isClsOnHandsetCon != value)
        {
          this.NotifyBeforeChanged();
          this.isClsOnHandsetCon = value;
          this.NotifyIsClsOnHandsetConChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    public bool IsClsOnHandsetDiscon
    {
      get { return isClsOnHandsetDiscon; }
      set
      {
        if (this.isClsOnHandsetDiscon != value)
        {
          this.NotifyBeforeChanged();
          this.isClsOnHandsetDiscon = value;
          this.NotifyIsClsOnHandsetDisconChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    /// <summary>
    /// String != compares contents, so assigning an equal string held in a different object fires
    /// no events. The setter accepts null and the empty string, and only ValidateLogDirectory
    /// rejects them.
    /// </summary>
    public string LogDirectory
    {
      get { return logDirectory; }
      set
      {
        if (this.logDirectory != value)
        {
          this.NotifyBeforeChanged();
          this.logDirectory = value;
          this.NotifyLogDirectoryChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    /// <summary>
    /// Like LogDirectory, the setter accepts null or an empty name. ValidateLogFile reports them.
    /// </summary>
    public string LogFile
    {
      get { return logFile; }
      set
      {
        if (this.logFile != value)
        {
          this.NotifyBeforeChanged();
          this.logFile = value;
          this.NotifyLogFileChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    public bool IsLogFilePostfixUsed
    {
      get { return isLogFilePostfixUsed; }
      set
      {
        if (this.isLogFilePostfixUsed != value)
        {
          this.NotifyBeforeChanged();
          this.isLogFilePostfixUsed = value;
          this.NotifyIsLogFilePostfixUsedChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    /// <summary>
    /// Read-only, with no field or event behind it.
    /// </summary>
    public string LogFilePostfix
    {
      get { return FilePostfixName; }
    }
     
    public bool TruncateLogFile
    {
      get { return truncateLogFile; }
      set
      {
        if (this.truncateLogFile != value)
        {
          this.NotifyBeforeChanged();
          this.truncateLogFile = value;
          this.NotifyTruncateLogFileChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    public bool IsLogFileSizeLimited
    {
      get { return isLogFileSizeLimited; }
      set
      {
        if (this.isLogFileSizeLimited != value)
        {
          this.NotifyBeforeChanged();
          this.isLogFileSizeLimited = value;
          this.NotifyIsLogFileSizeLimitedChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    /// <summary>
    /// The setter accepts any int. The 1 to 10 range is checked only by
    /// ValidateAllowableLogFileSize, and only while IsLogFileSizeLimited is true.
    /// </summary>
    public int AllowableLogFileSize
    {
      get { return allowableLogFileSize; }
      set
      {
        if (this.allowableLogFileSize != value)
        {
          this.NotifyBeforeChanged();
          this.allowableLogFileSize = value;
          this.NotifyAllowableLogFileSizeChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    /// <summary>
    /// The enum value is compared directly, so assigning the current style fires nothing.
    /// </summary>
    public TerminalStyle Style
    {
      get { return style; }
      set
      {
        if (this.style != value)
        {
          this.NotifyBeforeChanged();
          this.style = value;
          this.NotifyStyleChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    /// <summary>
    /// Color != compares more than the ARGB numbers: a named color and a FromArgb color with the
    /// same components count as different. So loading a color in the other form raises the change
    /// events.
    /// </summary>
    public Color InputWndBackColor
    {
      get { return inputWndBackColor; }
      set
      {
        if (this.inputWndBackColor != value)
        {
          this.NotifyBeforeChanged();
          this.inputWndBackColor = value;
          this.NotifyInputWndBackColorChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    public Color InputWndForeColor
    {
      get { return inputWndForeColor; }
      set
      {
        if (this.inputWndForeColor != value)
        {
          this.NotifyBeforeChanged();
          this.inputWndForeColor = value;
          this.NotifyInputWndForeColorChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    public Color OutputWndBackColor
    {
      get { return outputWndBackColor; }
      set
      {
        if (this.outputWndBackColor != value)
        {
          this.NotifyBeforeChanged();
          this.outputWndBackColor = value;
          this.NotifyOutputWndBackColorChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    public Color OutputWndCmdForeColor
    {
      get { return outputWndCmdForeColor; }
      set
      {
        if (this.outputWndCmdForeColor != value)
        {
          this.NotifyBeforeChanged();
          this.outputWndCmdForeColor = value;
          this.NotifyOutputWndCmdForeColorChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    public Color OutputWndResForeColor
    {
      get { return outputWndResForeColor; }
      set
      {
        if (this.outputWndResForeColor != value)
        {
          this.NotifyBeforeChanged();
          this.outputWndResForeColor = value;
          this.NotifyOutputWndResForeColorChanged();
          this.NotifyAfterChanged();
        }
      }
    }

    #endregion public properties

    #region public methods

    /// <summary>
    /// Calls can nest: each one pushes a separate snapshot, and a later CancelEdit or EndEdit
    /// consumes the most recent one.
    /// </summary>
    public void BeginEdit()
    {
      this.bufferStack.Push((TerminalProperties)Clone());
    }

    public void CancelEdit()
    {
      // Stack.Pop throws InvalidOperationException when no BeginEdit is open, so CancelEdit must
      // follow a matching BeginEdit.
      TerminalProperties clone = this.bufferStack.Pop();
      // Writing fields instead of properties skips BeforeChanged and the per-property events.
      // Listeners get only the single AfterChanged at the end and must reread every value. The key
      // action list is not restored.
      this.splitterDistance           = clone.SplitterDistance;
      this.isScrollEnabled            = clone.IsScrollEnabled;
      this.isNumberOfViewLinesLimited = clone.IsNumberOfViewLinesLimited;
      this.numberOfViewLines          = clone.NumberOfViewLines;
      this.isClsOnHandsetCon          = clone.IsClsOnHandsetCon;
      this.isClsOnHandsetDiscon       = clone.IsClsOnHandsetDiscon;
      this.logDirectory               = clone.LogDirectory;
      this.logFile                    = clone.LogFile;
      this.isLogFilePostfixUsed       = clone.IsLogFilePostfixUsed;
      this.truncateLogFile            = clone.TruncateLogFile;
      this.isLogFileSizeLimited       = clone.IsLogFileSizeLimited;
      this.allowableLogFileSize       = clone.AllowableLogFileSize;
      this.style                      = clone.Style;
      this.inputWndBackColor          = clone.InputWndBackColor;
      this.inputWndForeColor          = clone.InputWndForeColor;
      this.outputWndBackColor         = clone.OutputWndBackColor;
      this.outputWndCmdForeColor      = clone.OutputWndCmdForeColor;
      this.outputWndResForeColor      = clone.OutputWndResForeColor;
      // Raised even when the snapshot equals the current values.
      this.NotifyAfterChanged();
    }
    
    /// <summary>
    /// Keeps the current values and discards the newest snapshot. Like CancelEdit, it throws if no
    /// BeginEdit is open.
    /// </summary>
    public void EndEdit()
    {
      this.bufferStack.Pop();
    }

    /// <summary>
    /// Runs every property checker in a fixed order and appends each failing text plus "\n". For
    /// example, with LogFile "" and IsLogFileSizeLimited true with size 12, the message is the log
    /// file name text and then the size range text, and the result is false.
    /// </summary>
    public bool Validate(out string message)
    {
      message = string.Empty;

      string currentMessage;

      message += ValidateSplitterDistance(SplitterDistance, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateIsScrollEnabled(IsScrollEnabled, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateIsNumberOfViewLinesLimited(IsNumberOfViewLinesLimited, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateNumberOfViewLines(NumberOfViewLines, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateIsClsOnHandsetCon(IsClsOnHandsetCon, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateIsClsOnHandsetDiscon(IsClsOnHandsetDiscon, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateLogDirectory(LogDirectory, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateLogFile(LogFile, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateIsLogFilePostfixUsed(IsLogFilePostfixUsed, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateTruncateLogFile(TruncateLogFile, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateIsLogFileSizeLimited(IsLogFileSizeLimited, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateAllowableLogFileSize(AllowableLogFileSize, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateStyle(Style, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateInputWndBackColor(InputWndBackColor, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateInputWndForeColor(InputWndForeColor, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateOutputWndBackColor(OutputWndBackColor, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateOutputWndCmdForeColor(OutputWndCmdForeColor, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateOutputWndResForeColor(OutputWndResForeColor, out currentMessage) ? string.Empty : currentMessage + "\n";

      // Success is judged only by the joined message being empty, so a checker that failed with an
      // empty text would still count as success.
      bool result = message.Equals(string.Empty);

      return result;
    }

    /// <summary>
    /// The checkers for SplitterDistance, the boolean flags and Style accept every value and return
    /// an empty message. They give Validate one uniform call per property.
    /// </summary>
    public bool ValidateSplitterDistance(double value, out string message)
    {
      bool result = true;
      message = string.Empty;

      return result;
    }
    
    public bool ValidateIsScrollEnabled(bool value, out string message)
    {
      bool result = true;
      message = string.Empty;

      return result;
    }
    
    public bool ValidateIsNumberOfViewLinesLimited(bool value, out string message)
    {
      bool result = true;
      message = string.Empty;

      return result;
    }
    
    /// <summary>
    /// The range check depends on this instance's current IsNumberOfViewLinesLimited, not on any
    /// argument. A candidate value checked before the flag is switched on passes unchecked.
    /// </summary>
    public bool ValidateNumberOfViewLines(int value, out string message)
    {
      bool result = true;
      message = string.Empty;
        
      if (IsNumberOfViewLinesLimited)
      {
        // Both bounds are inclusive. For example, 50 and 5000 pass, while 49 or 5001 fail, but
        // only when limiting is on.
        if (value < 50 || value > 5000)
        {
          result = false;
          message = NumberOfDisplayedCommandsShouldBeInAnIntervalFrom50UpTo5000;
        }
      }

      return result;
    }

    public bool ValidateIsClsOnHandsetCon(bool value, out string message)
    {
      bool result = true;
      message = string.Empty;

      return result;
    }

    public bool ValidateIsClsOnHandsetDiscon(bool value, out string message)
    {
      bool result = true;
      message = string.Empty;

      return result;
    }
    
    /// <summary>
    /// Only null and the empty string fail. A name made of spaces passes, and the folder's
    /// existence is not checked.
    /// </summary>
    public bool ValidateLogDirectory(string value, out string message)
    {
      bool result = true;
      message = string.Empty;
        
      if (value == null || value.Equals(string.Empty))
      {
        result = false;
        message = YouMustChooseTheOutputFolder;
      }

      return result;
    }
    
    /// <summary>
    /// Same rule as the directory: only null or the empty string fail.
    /// </summary>
    public bool ValidateLogFile(string value, out string message)
    {
      bool result = true;
      message = string.Empty;
        
      if (value == null || value.Equals(string.Empty))
      {
        result = false;
        message = YouMustChooseTheDefaultLogFileName;
      }

      return result;
    }

    public bool ValidateIsLogFilePostfixUsed(bool value, out string message)
    {
      bool result = true;
      message = string.Empty;

      return result;
    }

    public bool ValidateTruncateLogFile(bool value, out string message)
    {
      bool result = true;
      message = string.Empty;

      return result;
    }

    public bool ValidateIsLogFileSizeLimited(bool value, out string message)
    {
      bool result = true;
      message = string.Empty;

      return result;
    }

    /// <summary>
    /// As with the view lines, the check runs only while this instance's IsLogFileSizeLimited is
    /// true. Both bounds are inclusive, so 1 and 10 pass and 0 or 11 fail.
    /// </summary>
    public bool ValidateAllowableLogFileSize(int value, out string message)
    {
      bool result = true;
      message = string.Empty;
        
      if (IsLogFileSizeLimited)
      {
        if (value < 1 || value > 10)
        {
          result = false;
          message = TheAllowableSizeOfLogFileShouldBeInAnIintervalFrom1UpTo10;
        }
      }

      return result;
    }

    public bool ValidateStyle(TerminalStyle value, out string message)
    {
      bool result = true;
      message = string.Empty;

      return result;
    }

    /// <summary>
    /// Runs only the two background color checks and joins them the same way Validate does. The
    /// initial true is always overwritten by the empty-message test.
    /// </summary>
    public bool ValidateWndBackColor(out string message)
    {
      bool result = true;

      string currentMessage = string.Empty;
      message = string.Empty;

      message += ValidateInputWndBackColor(InputWndBackColor, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateOutputWndBackColor(OutputWndBackColor, out currentMessage) ? string.Empty : currentMessage + "\n";

      result = message.Equals(string.Empty);

      return result;
    }

    /// <summary>
    /// Runs the three foreground color checks and joins their messages in the same way.
    /// </summary>
    public bool ValidateWndForeColor(out string message)
    {
      bool result = true;

      string currentMessage = string.Empty;
      message = string.Empty;

      message += ValidateInputWndForeColor(InputWndForeColor, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateOutputWndCmdForeColor(OutputWndCmdForeColor, out currentMessage) ? string.Empty : currentMessage + "\n";
      message += ValidateOutputWndResForeColor(OutputWndResForeColor, out currentMessage) ? string.Empty : currentMessage + "\n";

      result = message.Equals(string.Empty);

      return result;
    }

    /// <summary>
    /// Empty is tested first, so a color gets at most one message. Transparent is rejected only for
    /// the background colors.
    /// </summary>
    public bool ValidateInputWndBackColor(Color value, out string message)
    {
      bool result = true;
      message = string.Empty;
        
      if (value == Color.Empty)
      {
        result = false;
        message = YouMustChooseTheInputWndBackColor;
      }
      else if (value == Color.Transparent)
      {
        result = false;
        message = TheInputWindowDoesNotSupportTransparentBackgroundColors;
      }

      return result;
    }

    /// <summary>
    /// Foreground colors reject only Color.Empty, so Transparent passes here.
    /// </summary>
    public bool ValidateInputWndForeColor(Color value, out string message)
    {
      bool result = true;
      message = string.Empty;
        
      if (value == Color.Empty)
      {
        result = false;
        message = YouMustChooseTheInputWndForeColor;
      }

      return result;
    }

    public bool ValidateOutputWndBackColor(Color value, out string message)
    {
      bool result = true;
      message = string.Empty;
        
      if (value == Color.Empty)
      {
        result = false;
        message = YouMustChooseTheOutputWndBackColor;
      }
      else if (value == Color.Transparent)
      {
        result = false;
        message = TheOutputWindowDoesNotSupportTransparentBackgroundColors;
      }

      return result;
    }

    public bool ValidateOutputWndCmdForeColor(Color value, out string message)
    {
      bool result = true;
      message = string.Empty;
        
      if (value == Color.Empty)
      {
        result = false;
        message = YouMustChooseTheOutputWndCmdForeColor;
      }

      return result;
    }

    /// <summary>
    /// Same rule as the other foreground checks: only Color.Empty fails.
    /// </summary>
    public bool ValidateOutputWndResForeColor(Color value, out string message)
    {
      bool result = true;
      message = string.Empty;
        
      if (value == Color.Empty)
      {
        result = false;
        message = YouMustChooseTheOutputWndResForeColor;
      }

      return result;
    }

    #endregion public methods

    #region protected methods

    /// <summary>
    /// Each Notify* wrapper calls its On* trigger with EventArgs.Empty, since none of these events
    /// carry data.
    /// </summary>
    protected void NotifyBeforeChanged()
    {
      this.OnBeforeChanged(EventArgs.Empty);
    }

    protected void NotifyAfterChanged()
    {
      this.OnAfterChanged(EventArgs.Empty);
    }

    protected void NotifySplitterDistanceChanged()
    {
      this.OnSplitterDistanceChanged(EventArgs.Empty);
    }

    protected void NotifyIsScrollEnabledChanged()
    {
      this.OnIsScrollEnabledChanged(EventArgs.Empty);
    }

    protected void NotifyIsNumberOfViewLinesLimitedChanged()
    {
      this.OnIsNumberOfViewLinesLimitedChanged(EventArgs.Empty);
    }

    protected void NotifyNumberOfViewLinesChanged()
    {
      this.OnNumberOfViewLinesChanged(EventArgs.Empty);
    }

    protected void NotifyIsClsOnHandsetConChanged()
    {
      this.OnIsClsOnHandsetConChanged(EventArgs.Empty);
    }

    protected void NotifyIsClsOnHandsetDisconChanged()
    {
      this.OnIsClsOnHandsetDisconChanged(EventArgs.Empty);
    }

    protected void NotifyLogDirectoryChanged()
    {
      this.OnLogDirectoryChanged(EventArgs.Empty);
    }

    protected void NotifyLogFileChanged()
    {
      this.OnLogFileChanged(EventArgs.Empty);
    }

    protected void NotifyIsLogFilePostfixUsedChanged()
    {
      this.OnIsLogFilePostfixUsedChanged(EventArgs.Empty);
    }

    protected void NotifyTruncateLogFileChanged()
    {
      this.OnTruncateLogFileChanged(EventArgs.Empty);
    }

    protected void NotifyIsLogFileSizeLimitedChanged()
    {
      this.OnIsLogFileSizeLimitedChanged(EventArgs.Empty);
    }

    protected void NotifyAllowableLogFileSizeChanged()
    {
      this.OnAllowableLogFileSizeChanged(EventArgs.Empty);
    }

    protected void NotifyStyleChanged()
    {
      this.OnStyleChanged(EventArgs.Empty);
    }

    protected void NotifyInputWndBackColorChanged()
    {
      this.OnInputWndBackColorChanged(EventArgs.Empty);
    }

    protected void NotifyInputWndForeColorChanged()
    {
      this.OnInputWndForeColorChanged(EventArgs.Empty);
    }

    protected void NotifyOutputWndBackColorChanged()
    {
      this.OnOutputWndBackColorChanged(EventArgs.Empty);
    }

    protected void NotifyOutputWndCmdForeColorChanged()
    {
      this.OnOutputWndCmdForeColorChanged(EventArgs.Empty);
    }

    protected void NotifyOutputWndResForeColorChanged()
    {
      this.OnOutputWndResForeColorChanged(EventArgs.Empty);
    }

    /// <summary>
    /// These methods go through the property setters, so they raise events only when the current
    /// color differs from the default. They are public even though they sit in the protected
    /// region.
    /// </summary>
    public void SetDefaultInputWndBackColor()
    {
      this.InputWndBackColor = defaultInputWndBackColor;
    }

    public void SetDefaultInputWndForeColor()
    {
      this.InputWndForeColor = defaultInputWndForeColor;
    }

    public void SetDefaultOutputWndBackColor()
    {
      this.OutputWndBackColor = defaultOutputWndBackColor;
    }

    public void SetDefaultOutputWndCmdForeColor()
    {
      this.OutputWndCmdForeColor = defaultOutputWndCmdForeColor;
    }

    public void SetDefaultOutputWndResForeColor()
    {
      this.OutputWndResForeColor = defaultOutputWndResForeColor;
    }


    #endregion protected methods

    #region events triggers

    /// <summary>
    /// Each trigger invokes its event only when at least one handler is attached, so with no
    /// subscribers a change is silent.
    /// </summary>
    protected void OnBeforeChanged(EventArgs e)
    {
      if (this.BeforeChanged != null) this.BeforeChanged(this, e);
    }

    protected void OnAfterChanged(EventArgs e)
    {
      if (this.AfterChanged != null) this.AfterChanged(this, e);
    }

    protected void OnSplitterDistanceChanged(EventArgs e)
    {
      if (this.SplitterDistanceChanged != null) this.SplitterDistanceChanged(this, e);
    }

    protected void OnIsScrollEnabledChanged(EventArgs e)
    {
      if (this.IsScrollEnabledChanged != null) this.IsScrollEnabledChanged(this, e);
    }

    protected void OnIsNumberOfViewLinesLimitedChanged(EventArgs e)
    { 
      if (this.IsNumberOfViewLinesLimitedChanged != null) 
        IsNumberOfViewLinesLimitedChanged(this, e);
    }

    protected void OnNumberOfViewLinesChanged(EventArgs e)
    {
      if (this.NumberOfViewLinesChanged != null) 
        NumberOfViewLinesChanged(this, e);
    }

    protected void OnIsClsOnHandsetConChanged(EventArgs e)
    {
      if (this.IsClsOnHandsetConChanged != null) 
        this.IsClsOnHandsetConChanged(this, e);
    }

    protected void OnIsClsOnHandsetDisconChanged(EventArgs e)
    {
      if (this.IsClsOnHandsetDisconChanged != null) 
        this.IsClsOnHandsetDisconChanged(this, e);
    }

    protected void OnLogDirectoryChanged(EventArgs e)
    {
      if (this.LogDirectoryChanged != null) 
        this.LogDirectoryChanged(this, e);
    }

    protected void OnLogFileChanged(EventArgs e)
    {
      if (this.LogFileChanged != null) 
        this.LogFileChanged(this, e);
    }

    protected void OnIsLogFilePostfixUsedChanged(EventArgs e)
    {
      if (this.IsLogFilePostfixUsedChanged != null) 
        this.IsLogFilePostfixUsedChanged(this, e);
    }

    protected void OnTruncateLogFileChanged(EventArgs e)
    {
      if (this.TruncateLogFileChanged != null) 
        this.TruncateLogFileChanged(this, e);
    }

    protected void OnIsLogFileSizeLimitedChanged(EventArgs e)
    {
      if (this.IsLogFileSizeLimitedChanged != null) 
        this.IsLogFileSizeLimitedChanged(this, e);
    }

    protected void OnAllowableLogFileSizeChanged(EventArgs e)
    {
      if (this.AllowableLogFileSizeChanged != null) 
        this.AllowableLogFileSizeChanged(this, e);
    }

    protected void OnStyleChanged(EventArgs e)
    {
      if (this.StyleChanged != null) 
        this.StyleChanged(this, e);
    }

    protected void OnInputWndBackColorChanged(EventArgs e)
    {
      if (this.InputWndBackColorChanged != null) 
        this.InputWndBackColorChanged(this, e);
    }

    protected void OnInputWndForeColorChanged(EventArgs e)
    {
      if (this.InputWndForeColorChanged != null) 
        this.InputWndForeColorChanged(this, e);
    }

    protected void OnOutputWndBackColorChanged(EventArgs e)
    {
      if (this.OutputWndBackColorChanged != null) 
        this.OutputWndBackColorChanged(this, e);
    }

    protected void OnOutputWndCmdForeColorChanged(EventArgs e)
    {
      if (this.OutputWndCmdForeColorChanged != null) 
        this.OutputWndCmdForeColorChanged(this, e);
    }

    protected void OnOutputWndResForeColorChanged(EventArgs e)
    {
      if (this.OutputWndResForeColorChanged != null) 
        this.OutputWndResForeColorChanged(this, e);
    }


    #endregion events triggers

    /// <summary>
    /// Reads each value through its getter into the full constructor. Colors and the style are
    /// structs and strings are immutable, so edits to the original do not reach the clone.
    /// Subscribers, keyActionList and the edit stack are left behind.
    /// </summary>
    public object Clone()
    {
      return new TerminalProperties(
        SplitterDistance,
        IsScrollEnabled,
        IsNumberOfViewLinesLimited,
        NumberOfViewLines,
        IsClsOnHandsetCon,
        IsClsOnHandsetDiscon,
        LogDirectory,
        LogFile,
        IsLogFilePostfixUsed,
        TruncateLogFile,
        IsLogFileSizeLimited,
        AllowableLogFileSize,
        Style,
        InputWndBackColor,
        InputWndForeColor,
        OutputWndBackColor,
        OutputWndCmdForeColor,
        OutputWndResForeColor);
    }

    /// <summary>
    /// Reverses Color.ToString, which yields "Color [Empty]", "Color [Name]" or "Color [A=.., R=..,
    /// G=.., B=..]". Null text, a missing "Color" prefix, or a missing "[" or "]" returns
    /// defaultColor. Malformed numbers inside the brackets throw instead.
    /// </summary>
    static Color ColorFromString(string text, Color defaultColor)
    {
      if (text == null) return defaultColor;
      Color loadedColor;
      int startIndex;
      int terminateIndex;

      // The || chain short-circuits, so each index is assigned only if the earlier tests passed.
      // Both IndexOf calls find the first bracket.
      if (!text.StartsWith(typeof (Color).Name) ||
           (startIndex = text.IndexOf("[")) == -1 ||
           (terminateIndex = text.IndexOf("]")) == -1)
        return defaultColor;

      // This moves past the "[". For "Color [Lime]", "[" is at 6 and "]" at 11, so the start
      // becomes 7 and the length 4, which gives "Lime".
      startIndex++;
      string colorString = text.Substring(startIndex, terminateIndex - startIndex);

      // Color.Empty prints as "Color [Empty]", so that text is mapped back here. Any other text
      // without "=" goes to Color.FromName.
      if (colorString.Equals("Empty"))
        loadedColor = Color.Empty;
      else if (colorString.IndexOf("=") == -1)
            loadedColor = Color.FromName(colorString);
      else
      {
        // The four IndexOf calls expect A, R, G and B in the order Color.ToString writes them. If
        // a component is missing or misplaced, Substring or Int32.Parse throws, and the exception
        // leaves LoadToolSettingsInternal.
        int Aind = colorString.IndexOf("A=") + 2;
        int Rind = colorString.IndexOf("R=") + 2;
        int Gind = colorString.IndexOf("G=") + 2;
        int Bind = colorString.IndexOf("B=") + 2;
        // Subtracting 4 skips back over ", X=" before the next component, so each end marks
        // where the previous number ends. With "A=255, R=10, G=20, B=30": Aind=2 and Rind=9, so A
        // ends at 5 and reads "255". R spans 9 to 11 and reads "10". G spans 15 to 17 and reads
        // "20". B runs from 21 to the end and reads "30".
        int alphaEnd = Rind - 4;
        int redEnd = Gind - 4;
        int greenEnd = Bind - 4;
        int blueEnd = colorString.Length;
        // Each component is read as a decimal int. With the example above, the four reads give
        // 255, 10, 20 and 30.
        int Acolor = Int32.Parse(colorString.Substring(Aind, alphaEnd - Aind));
        int Rcolor = Int32.Parse(colorString.Substring(Rind, redEnd - Rind));
        int Gcolor = Int32.Parse(colorString.Substring(Gind, greenEnd - Gind));
        int Bcolor = Int32.Parse(colorString.Substring(Bind, blueEnd - Bind));
        
        // Color.FromArgb throws ArgumentException if any component lies outside 0 to 255.
        loadedColor = Color.FromArgb(Acolor, Rcolor, Gcolor, Bcolor);
      }

      return loadedColor;
    }

    /// <summary>
    /// Null input returns at once and leaves every value unchanged. The key list goes straight into
    /// the field with no events. Every other value goes through its setter, so each value that
    /// differs raises its events, one property at a time, and no validation runs.
    /// </summary>
    public void LoadToolSettingsInternal(XmlSetting xmlsTool)
    {
      if (xmlsTool == null) return;

      this.keyActionList               = xmlsTool.GetSettingValue<KeyActionList>("KeyboardMap");
      // Each call passes the matching default as the second argument. The type of that default
      // also picks which GetSettingValue overload runs.
      this.IsScrollEnabled             = xmlsTool.GetSettingValue("IsScrollEnabled",            defaultIsScrollEnabled);
      this.SplitterDistance            = xmlsTool.GetSettingValue("SplitterDistance",           defaultSplitterDistance);
      // IsNumberOfViewLinesLimited is loaded before NumberOfViewLines. Handlers of
      // NumberOfViewLinesChanged therefore already see the loaded limit flag.
      this.IsNumberOfViewLinesLimited  = xmlsTool.GetSettingValue("IsNumberOfViewLinesLimited", defaultIsNumberOfViewLinesLimited);
      this.NumberOfViewLines           = xmlsTool.GetSettingValue("NumberOfViewLines",          defaultNumberOfViewLines);
      this.IsClsOnHandsetCon           = xmlsTool.GetSettingValue("IsClsOnHandsetCon",          defaultIsClsOnHandsetCon);
      this.IsClsOnHandsetDiscon        = xmlsTool.GetSettingValue("IsClsOnHandsetDiscon",       defaultIsClsOnHandsetDiscon);
      this.LogDirectory                = xmlsTool.GetSettingValue("LogDirectory",               defaultLogDirectory);
      this.LogFile                     = xmlsTool.GetSettingValue("LogFile",                    defaultLogFile);
      this.IsLogFilePostfixUsed        = xmlsTool.GetSettingValue("IsLogFilePostfixUsed",       defaultIsLogFilePostfixUsed);
      this.TruncateLogFile             = xmlsTool.GetSettingValue("TruncateLogFile",            defaultTruncateLogFile);
      this.IsLogFileSizeLimited        = xmlsTool.GetSettingValue("IsLogFileSizeLimited",       defaultIsLogFileSizeLimited);
      this.AllowableLogFileSize        = xmlsTool.GetSettingValue("AllowableLogFileSize",       defaultAllowableLogFileSize);
      // The default is boxed as Enum to match the overload, and the result is cast back to
      // TerminalStyle.
      this.Style                       = (TerminalStyle)xmlsTool.GetSettingValue("Style",       (Enum)defaultStyle);
      // Colors are read as text, with the default's ToString form as the fallback. The default is
      // passed again to ColorFromString, which returns it for null or unrecognized text.
      this.InputWndBackColor           = TerminalProperties.ColorFromString(xmlsTool.GetSettingValue("InputWndBackColor", defaultInputWndBackColor.ToString()), defaultInputWndBackColor);
      this.InputWndForeColor           = TerminalProperties.ColorFromString(xmlsTool.GetSettingValue("InputWndForeColor", defaultInputWndForeColor.ToString()), defaultInputWndForeColor);
      this.OutputWndBackColor          = TerminalProperties.ColorFromString(xmlsTool.GetSettingValue("OutputWndBackColor", defaultOutputWndBackColor.ToString()), defaultOutputWndBackColor);
      this.OutputWndCmdForeColor       = TerminalProperties.ColorFromString(xmlsTool.GetSettingValue("OutputWndCmdForeColor", defaultOutputWndCmdForeColor.ToString()), defaultOutputWndCmdForeColor);
      this.OutputWndResForeColor       = TerminalProperties.ColorFromString(xmlsTool.GetSettingValue("OutputWndResForeColor", defaultOutputWndResForeColor.ToString()), defaultOutputWndResForeColor);
    }

    /// <summary>
    /// Null input returns with nothing written. Every value is written as text under the same key
    /// that LoadToolSettingsInternal reads.
    /// </summary>
    public void SaveToolSettingsInternal(XmlSetting xmlsTool)
    {
      if (xmlsTool == null)
        return;

      // Going through the property creates an empty list if none exists yet. The cast selects the
      // IXmlSerializable overload of AddSetting.
      xmlsTool.AddSetting("KeyboardMap", (IXmlSerializable)this.KeyActionList);

      xmlsTool.AddSetting("IsScrollEnabled", IsScrollEnabled.ToString());
      xmlsTool.AddSetting("SplitterDistance", SplitterDistance.ToString());
      xmlsTool.AddSetting("IsNumberOfViewLinesLimited", IsNumberOfViewLinesLimited.ToString());
      xmlsTool.AddSetting("NumberOfViewLines", NumberOfViewLines.ToString());
      xmlsTool.AddSetting("IsClsOnHandsetCon", IsClsOnHandsetCon.ToString());
      xmlsTool.AddSetting("IsClsOnHandsetDiscon", IsClsOnHandsetDiscon.ToString());
      xmlsTool.AddSetting("LogDirectory", LogDirectory);
      xmlsTool.AddSetting("LogFile", LogFile);
      xmlsTool.AddSetting("IsLogFilePostfixUsed", IsLogFilePostfixUsed.ToString());
      xmlsTool.AddSetting("TruncateLogFile", TruncateLogFile.ToString());
      xmlsTool.AddSetting("IsLogFileSizeLimited", IsLogFileSizeLimited.ToString());
      xmlsTool.AddSetting("AllowableLogFileSize", AllowableLogFileSize.ToString());
      xmlsTool.AddSetting("Style", Style.ToString()); 
      // Color.ToString writes the forms ColorFromString parses. For example, Color.Lime becomes
      // "Color [Lime]" and loads back as Color.FromName("Lime").
      xmlsTool.AddSetting("InputWndBackColor", InputWndBackColor.ToString());
      xmlsTool.AddSetting("InputWndForeColor", InputWndForeColor.ToString());
      xmlsTool.AddSetting("OutputWndBackColor", OutputWndBackColor.ToString());
      xmlsTool.AddSetting("OutputWndCmdForeColor", OutputWndCmdForeColor.ToString());
      xmlsTool.AddSetting("OutputWndResForeColor", OutputWndResForeColor.ToString());
    }
  }
}
