/*
 * Holds the settings for a log view and its log file: how many lines the view keeps and when it is
 * cleared, where the file goes and what it is named, when it auto-saves, and how file size is
 * handled. Each property setter compares the new value with the stored one and returns early when
 * nothing changed. Otherwise it stores the value and raises one or more change events through
 * protected invocator pairs, so listeners can follow single settings. Several bool properties are
 * views over one enum field, and changing any of them raises the events for all related views.
 * Validate combines the two static checks, and Clone copies every field into a fresh instance
 * through the full constructor.
 */
using System;

namespace BELNEZO.DeviceManager.Core.Log
{
    /// <summary>
    /// Plain settings holder with no locking, so reads and writes are expected on one thread;
    /// ICloneable gives callers an editable copy that does not disturb this instance or its
    /// listeners.
    /// </summary>
    public class LogProperties : ICloneable
    {
        /// <summary>
        /// By default the view is cleared on handset connection only, so
        /// IsClearViewLinesOnHandsetConnection starts true and
        /// IsClearViewLinesOnHandsetDesconnection starts false.
        /// </summary>
        const ClearViewLinesEvent DefaultClearViewLines = ClearViewLinesEvent.HandsetConnection;
        const bool DefaultLimitViewLines = true;
        /// <summary>
        /// Cap applied only while LimitViewLines is true, which it is by default.
        /// </summary>
        const int DefaultMaxViewLinesCount = 1000;

        const string DefaultFileName = "dm_msg.log";
        /// <summary>
        /// Stored and compared as a plain string; nothing in this class interprets its contents.
        /// </summary>
        const string DefaultFilePostfixName = "_yyMMdd_HHmmss";
        /// <summary>
        /// static readonly rather than const because GetTempPath is only known at run time; it is
        /// read once, when the type is first initialised, and later changes to the temp path are
        /// not picked up.
        /// </summary>
        static readonly string DefaultOutputFolder = System.IO.Path.GetTempPath();
        const bool DefaultUseFilePostfixName = true;
        /// <summary>
        /// Default trigger only; auto-save itself starts disabled, so this value has no effect
        /// until AutoSaveEnabled is set.
        /// </summary>
        const AutoSaveEvent DefaultAutoSave = AutoSaveEvent.HandsetConnectionDisconnection;
        const bool DefaultAutoSaveEnabled = false;
        const bool DefaultLimitFileSize = false;
        /// <summary>
        /// Inert by default because LimitFileSize starts false.
        /// </summary>
        const int DefaultMaxFileSize = 2;
        const bool DefaultTruncateFile = true;

        #region Fields

        /// <summary>
        /// Used as a bit set: ClearViewLines replaces it whole, while the two IsClearViewLinesOn
        /// properties set or clear single bits with | and &amp;.
        /// </summary>
        ClearViewLinesEvent clearViewLines;
        bool limitViewLines;
        int maxViewLinesCount;

        string fileName;
        string filePostfixName;
        string outputFolder;
        bool useFilePostfixName;

        /// <summary>
        /// Holds one trigger at a time; the IsAutoSaveOn getters test it with ==, so exactly one of
        /// them can be true for a single-valued trigger.
        /// </summary>
        AutoSaveEvent autoSave;
        bool autoSaveEnabled;

        bool limitFileSize;
        int maxFileSize;
        bool truncateFile;
        #endregion

        #region Event Handlers
        /// <summary>
        /// Every event is raised with EventArgs.Empty, so handlers must read the new value back
        /// from the matching property.
        /// </summary>
        public event EventHandler LimitViewLinesChanged;
        public event EventHandler MaxViewLinesCountChanged;
        public event EventHandler ClearViewLinesChanged;
        /// <summary>
        /// Raised on every change to clearViewLines, including changes made through ClearViewLines
        /// or the disconnection property, not only when this bit flips.
        /// </summary>
        public event EventHandler IsClearViewLinesOnHandsetConnectionChanged;
        public event EventHandler IsClearViewLinesOnHandsetDesconnectionChanged;
        public event EventHandler OutputFolderChanged;
        public event EventHandler FileNameChanged;
        public event EventHandler UseFilePostfixNameChanged;
        public event EventHandler FilePostfixNameChanged;
        public event EventHandler AutoSaveEnabledChanged;
        public event EventHandler AutoSaveChanged;
        /// <summary>
        /// This event and the next two are raised together with AutoSaveChanged whenever the
        /// trigger is written, whichever trigger was chosen.
        /// </summary>
        public event EventHandler IsAutoSaveOnApplicationStartFinishChanged;
        public event EventHandler IsAutoSaveOnProjectOpenCloseChanged;
        public event EventHandler IsAutoSaveOnHandsetConnectionDisconnectionChanged;
        public event EventHandler TruncateFileChanged;
        public event EventHandler LimitFileSizeChanged;
        public event EventHandler MaxFileSizeChanged;
        #endregion
        
        #region .ctor
        /// <summary>
        /// Chains to the full constructor with the Default constants, so a new instance matches the
        /// defaults listed above.
        /// </summary>
        public LogProperties() : 
            this(DefaultLimitViewLines, DefaultMaxViewLinesCount, DefaultClearViewLines, 
            DefaultOutputFolder, DefaultFileName, DefaultUseFilePostfixName, DefaultFilePostfixName, 
            DefaultAutoSaveEnabled, DefaultAutoSave, DefaultTruncateFile, DefaultLimitFileSize, DefaultMaxFileSize)
        {}

        /// <summary>
        /// Assigns fields directly, without raising events or checking values; call Validate before
        /// relying on the folder and file name.
        /// </summary>
        public LogProperties(bool limitViewLines, int maxViewLinesCount, ClearViewLinesEvent clearViewLines, 
            string outputFolder, string fileName, 
            bool useFilePostfixName, string filePostfixName, 
            bool autoSaveEnabled, AutoSaveEvent autoSave,
            bool truncateFile, bool limitFileSize, int maxFileSize)
        {
            this.limitViewLines = limitViewLines;
            this.maxViewLinesCount = maxViewLinesCount;
            this.clearViewLines = clearViewLines;

            this.outputFolder = outputFolder;
            this.fileName = fileName;

            this.useFilePostfixName = useFilePostfixName;
            this.filePostfixName = filePostfixName;

            this.autoSaveEnabled = autoSaveEnabled;
            this.autoSave = autoSave;

            this.truncateFile = truncateFile;
            this.limitFileSize = limitFileSize;
            this.maxFileSize = maxFileSize;
        }
        #endregion
        
        #region Public Properties
        public bool LimitViewLines 
        { 
            get { return limitViewLines; }
            set
            {
                // Equality guard: assigning the current value raises nothing, which also stops a
                // handler that writes the same value back from looping.
                if (limitViewLines == value) return;
                
                limitViewLines = value;
                OnLimitViewLinesChanged();
            }
        }

        public int MaxViewLinesCount
        { 
            get { return maxViewLinesCount; }
            set
            {
                if (maxViewLinesCount == value) return;

                maxViewLinesCount = value;
                OnMaxViewLinesCountChanged();
            }
        }

        /// <summary>
        /// Replaces the whole bit set; for example, changing it from HandsetConnection to
        /// HandsetDisconnection flips both bool views at once.
        /// </summary>
        public ClearViewLinesEvent ClearViewLines 
        { 
            get { return clearViewLines; }
            set
            {
                if (clearViewLines == value) return;

                clearViewLines = value;
                // All three events are raised because either bit may have changed, and listeners
                // of the bool views would otherwise miss the update.
                OnClearViewLinesChanged();
                OnIsClearViewLinesOnHandsetConnectionChanged();
                OnIsClearViewLinesOnHandsetDesconnectionChanged();
            }
        }

        public bool IsClearViewLinesOnHandsetConnection 
        { 
            get { return (clearViewLines & ClearViewLinesEvent.HandsetConnection) != 0; }
            set
            {
                // Compares the current state of the bit with the requested one; if clearViewLines
                // is HandsetConnection and value is true, nothing happens.
                if (((clearViewLines & ClearViewLinesEvent.HandsetConnection) != 0) == value) return;

                // Touches only this bit: with HandsetDisconnection already set, setting true gives
                // HandsetConnection | HandsetDisconnection, and setting false later leaves
                // HandsetDisconnection alone.
                if (value) clearViewLines |= ClearViewLinesEvent.HandsetConnection;
                else clearViewLines &= ~ClearViewLinesEvent.HandsetConnection;
                
                // Raises all three events even though one bit changed, matching ClearViewLines so
                // that every view stays in step.
                OnClearViewLinesChanged();
                OnIsClearViewLinesOnHandsetConnectionChanged();
                OnIsClearViewLinesOnHandsetDesconnectionChanged();
            }
        }

        public bool IsClearViewLinesOnHandsetDesconnection
        { 
            get { return (clearViewLines & ClearViewLinesEvent.HandsetDisconnection) != 0; }
            set
            {
                // Same guard as the connection property, for the HandsetDisconnection bit.
                if (((clearViewLines & ClearViewLinesEvent.HandsetDisconnection) != 0) == value) return;
                
                if (value) clearViewLines |= ClearViewLinesEvent.HandsetDisconnection;
                else clearViewLines &= ~ClearViewLinesEvent.HandsetDisconnection;
                
                OnClearViewLinesChanged();
                OnIsClearViewLinesOnHandsetConnectionChanged();
                OnIsClearViewLinesOnHandsetDesconnectionChanged();
            }
        }

        public string OutputFolder
        { 
            get { return outputFolder; }
            set
            {
                // String == compares contents ordinally, so a change in letter case alone counts
                // as a change and raises OutputFolderChanged; null is accepted here.
                if (outputFolder == value) return;

                outputFolder = value;
                OnOutputFolderChanged();
            }
        }

        public string FileName
        { 
            get { return fileName; }
            set
            {
                if (fileName == value) return;
                
                fileName = value;
                OnFileNameChanged();
            }
        }

        public bool UseFilePostfixName
        { 
            get { return useFilePostfixName; }
            set
            {
                if (useFilePostfixName == value) return;
                
                useFilePostfixName = value;
                OnUseFilePostfixNameChanged();
            }
        }

        public string FilePostfixName
        { 
            get { return filePostfixName; }
            set
            {
                // Content comparison, as for OutputFolder; an equal string from another source
                // raises nothing.
                if (filePostfixName == value) return;
                
                filePostfixName = value;
                OnFilePostfixNameChanged();
            }
        }

        public bool AutoSaveEnabled
        { 
            get { return autoSaveEnabled; }
            set
            {
                if (autoSaveEnabled == value) return;
                
                autoSaveEnabled = value;
                OnAutoSaveEnabledChanged();
            }
        }

        public AutoSaveEvent AutoSave
        { 
            get { return autoSave; }
            set
            {
                // All four auto-save events follow, since any of the single-trigger views may have
                // turned true or false.
                if (autoSave == value) return;
                
                autoSave = value;
                OnAutoSaveChanged();
                OnIsAutoSaveOnApplicationStartFinishChanged();
                OnIsAutoSaveOnProjectOpenCloseChanged();
                OnIsAutoSaveOnHandsetConnectionDisconnectionChanged();
            }
        }

        public bool IsAutoSaveOnApplicationStartFinish
        { 
            get { return autoSave == AutoSaveEvent.ApplicationStartFinish; }
            set
            {
                // Setting false is ignored because the field must hold some trigger; to leave this
                // trigger, select another one. Setting true always raises all four events, even if
                // this trigger was already selected.
                if (!value) return;

                autoSave = AutoSaveEvent.ApplicationStartFinish;
                OnAutoSaveChanged();
                OnIsAutoSaveOnApplicationStartFinishChanged();
                OnIsAutoSaveOnProjectOpenCloseChanged();
                OnIsAutoSaveOnHandsetConnectionDisconnectionChanged();
            }
        }

        public bool IsAutoSaveOnHandsetConnectionDisconnection
        { 
            get { return autoSave == AutoSaveEvent.HandsetConnectionDisconnection; }
            set
            {
                // As above, false is a no-op; setting true replaces whatever trigger was stored,
                // so a previous ApplicationStartFinish selection is dropped.
                if (!value) return;

                autoSave = AutoSaveEvent.HandsetConnectionDisconnection;
                OnAutoSaveChanged();
                OnIsAutoSaveOnApplicationStartFinishChanged();
                OnIsAutoSaveOnProjectOpenCloseChanged();
                OnIsAutoSaveOnHandsetConnectionDisconnectionChanged();
            }
        }

        public bool TruncateFile
        {
            get { return truncateFile; }
            set
            {
                // Stored and announced only; nothing in this class acts on truncation.
                if (truncateFile == value) return;

                truncateFile = value;
                OnTruncateFileChanged();
            }
        }

        public bool LimitFileSize
        {
            get { return limitFileSize; }
            set
            {
                if (limitFileSize == value) return;

                limitFileSize = value;
                OnLimitFileSizeChanged();
            }
        }

        public int MaxFileSize
        {
            get { return maxFileSize; }
            set
            {
                // Any int is accepted, including zero or negative values; nothing here checks the
                // range.
                if (maxFileSize == value) return;

                maxFileSize = value;
                OnMaxFileSizeChanged();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Static, so a candidate value can be checked before it is assigned. Only length is
        /// tested: a three-character string passes and a two-character one fails. The folder's
        /// existence is not checked, and a null value throws on the Length access.
        /// </summary>
        public static bool ValidateOutputFolder(string value, out string message)
        {
            bool validationPassed = true;
            // Empty message means the check passed.
            message = string.Empty;

            if (value.Length < 3)
            {
                validationPassed = false;
                message = "Length of a output folder name must be longer then 3.";
            }

            return validationPassed;
        }

        /// <summary>
        /// Only an empty string fails; a name made only of spaces passes, and null throws on
        /// Length.
        /// </summary>
        public static bool ValidateFileName(string value, out string message)
        {
            bool validationPassed = true;
            message = string.Empty;

            if (value.Length <= 0)
            {
                validationPassed = false;
                message = "Length of a file name must be longer then 0.";
            }

            return validationPassed;
        }

        /// <summary>
        /// Runs both checks without stopping at the first failure. Each failing message is prefixed
        /// with a newline, so a folder of "C:" and an empty file name give a newline, the folder
        /// message, another newline, then the file message. On success the message is empty.
        /// </summary>
        public bool Validate(out string message)
        {
            bool validationPassed = true;
            message = string.Empty;

            // Reused as the out target of each check, and appended only when that check fails.
            string tmpMessage;

            // check outputFolder
            if (!ValidateOutputFolder(OutputFolder, out tmpMessage))
            {
                // Messages are appended in a fixed order, folder first and then file name.
                message += "\n" + tmpMessage;
                validationPassed = false;
            }

            // check filename 
            if (!ValidateFileName(FileName, out tmpMessage))
            {
                message += "\n" + tmpMessage;
                validationPassed = false;
            }

            return validationPassed;
        }
        #endregion

        #region Event Invocators

        protected void OnLimitViewLinesChanged()
        {
            // Parameterless overload used by the setters, supplying EventArgs.Empty; the EventArgs
            // overloads exist so a caller can pass other arguments.
            OnLimitViewLinesChanged(EventArgs.Empty);
        }

        protected void OnLimitViewLinesChanged(EventArgs e)
        {
            // The event field is null when no handler is attached, so invoking it without this
            // check would throw.
            if (LimitViewLinesChanged != null)
            {
                LimitViewLinesChanged(this, e);
            }
        }

        protected void OnMaxViewLinesCountChanged()
        {
            OnMaxViewLinesCountChanged(EventArgs.Empty);
        }

        protected void OnMaxViewLinesCountChanged(EventArgs e)
        {
            if (MaxViewLinesCountChanged != null)
            {
                MaxViewLinesCountChanged(this, e);
            }
        }

        protected void OnClearViewLinesChanged()
        {
            OnClearViewLinesChanged(EventArgs.Empty);
        }

        protected void OnClearViewLinesChanged(EventArgs e)
        {
            if (ClearViewLinesChanged != null)
            {
                ClearViewLinesChanged(this, e);
            }
        }

        /// <summary>
        /// Also raised by ClearViewLines and by the disconnection property, because all three share
        /// the clearViewLines field.
        /// </summary>
        protected void OnIsClearViewLinesOnHandsetConnectionChanged()
        {
            OnIsClearViewLinesOnHandsetConnectionChanged(EventArgs.Empty);
        }

        protected void OnIsClearViewLinesOnHandsetConnectionChanged(EventArgs e)
        {
            if (IsClearViewLinesOnHandsetConnectionChanged != null)
            {
                IsClearViewLinesOnHandsetConnectionChanged(this, e);
            }
        }

        protected void OnIsClearViewLinesOnHandsetDesconnectionChanged()
        {
            OnIsClearViewLinesOnHandsetDesconnectionChanged(EventArgs.Empty);
        }

        protected void OnIsClearViewLinesOnHandsetDesconnectionChanged(EventArgs e)
        {
            if (IsClearViewLinesOnHandsetDesconnectionChanged != null)
            {
                IsClearViewLinesOnHandsetDesconnectionChanged(this, e);
            }
        }

        protected void OnOutputFolderChanged()
        {
            OnOutputFolderChanged(EventArgs.Empty);
        }

        protected void OnOutputFolderChanged(EventArgs e)
        {
            if (OutputFolderChanged != null)
            {
                OutputFolderChanged(this, e);
            }
        }

        protected void OnFileNameChanged()
        {
            OnFileNameChanged(EventArgs.Empty);
        }

        protected void OnFileNameChanged(EventArgs e)
        {
            if (FileNameChanged != null)
            {
                FileNameChanged(this, e);
            }
        }

        protected void OnUseFilePostfixNameChanged()
        {
            OnUseFilePostfixNameChanged(EventArgs.Empty);
        }

        protected void OnUseFilePostfixNameChanged(EventArgs e)
        {
            if (UseFilePostfixNameChanged != null)
            {
                UseFilePostfixNameChanged(this, e);
            }
        }

        protected void OnFilePostfixNameChanged()
        {
            OnFilePostfixNameChanged(EventArgs.Empty);
        }

        protected void OnFilePostfixNameChanged(EventArgs e)
        {
            if (FilePostfixNameChanged != null)
            {
                FilePostfixNameChanged(this, e);
            }
        }

        protected void OnAutoSaveEnabledChanged()
        {
            OnAutoSaveEnabledChanged(EventArgs.Empty);
        }

        protected void OnAutoSaveEnabledChanged(EventArgs e)
        {
            if (AutoSaveEnabledChanged != null)
            {
                AutoSaveEnabledChanged(this, e);
            }
        }

        protected void OnAutoSaveChanged()
        {
            OnAutoSaveChanged(EventArgs.Empty);
        }

        protected void OnAutoSaveChanged(EventArgs e)
        {
            if (AutoSaveChanged != null)
            {
                AutoSaveChanged(this, e);
            }
        }

        /// <summary>
        /// Raised by all three trigger setters, whichever trigger they chose.
        /// </summary>
        protected void OnIsAutoSaveOnApplicationStartFinishChanged()
        {
            OnIsAutoSaveOnApplicationStartFinishChanged(EventArgs.Empty);
        }

        protected void OnIsAutoSaveOnApplicationStartFinishChanged(EventArgs e)
        {
            if (IsAutoSaveOnApplicationStartFinishChanged != null)
            {
                IsAutoSaveOnApplicationStartFinishChanged(this, e);
            }
        }

        /// <summary>
        /// Raised alongside the other trigger events, although no property in this class exposes
        /// this trigger by itself.
        /// </summary>
        protected void OnIsAutoSaveOnProjectOpenCloseChanged()
        {
            OnIsAutoSaveOnProjectOpenCloseChanged(EventArgs.Empty);
        }

        protected void OnIsAutoSaveOnProjectOpenCloseChanged(EventArgs e)
        {
            if (IsAutoSaveOnProjectOpenCloseChanged != null)
            {
                IsAutoSaveOnProjectOpenCloseChanged(this, e);
            }
        }

        protected void OnIsAutoSaveOnHandsetConnectionDisconnectionChanged()
        {
            OnIsAutoSaveOnHandsetConnectionDisconnectionChanged(EventArgs.Empty);
        }

        protected void OnIsAutoSaveOnHandsetConnectionDisconnectionChanged(EventArgs e)
        {
            if (IsAutoSaveOnHandsetConnectionDisconnectionChanged != null)
            {
                IsAutoSaveOnHandsetConnectionDisconnectionChanged(this, e);
            }
        }

        protected void OnTruncateFileChanged()
        {
            OnTruncateFileChanged(EventArgs.Empty);
        }

        protected void OnTruncateFileChanged(EventArgs e)
        {
            if (TruncateFileChanged != null)
            {
                TruncateFileChanged(this, e);
            }
        }

        protected void OnLimitFileSizeChanged()
        {
            OnLimitFileSizeChanged(EventArgs.Empty);
        }

        protected void OnLimitFileSizeChanged(EventArgs e)
        {
            if (LimitFileSizeChanged != null)
            {
                LimitFileSizeChanged(this, e);
            }
        }

        protected void OnMaxFileSizeChanged()
        {
            OnMaxFileSizeChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Like every invocator here, it calls handlers synchronously, in the order they
        /// subscribed, on the thread that ran the setter.
        /// </summary>
        protected void OnMaxFileSizeChanged(EventArgs e)
        {
            if (MaxFileSizeChanged != null)
            {
                MaxFileSizeChanged(this, e);
            }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Goes through the full constructor, so the copy starts with no event subscribers and
        /// edits to it notify no one attached to this instance. Strings are shared but immutable,
        /// and the rest are value types, so the two instances cannot affect each other. The result
        /// is typed object and has to be cast back to LogProperties.
        /// </summary>
        public object Clone()
        {
            return new LogProperties(limitViewLines, maxViewLinesCount, clearViewLines,
                outputFolder, fileName,
                useFilePostfixName, filePostfixName,
                autoSaveEnabled, autoSave,
                truncateFile, limitFileSize, maxFileSize);
        }
        #endregion
    }
}
