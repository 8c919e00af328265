/*
 * Keeps four lookup tables of log categories, log items, message categories and message levels,
 * each row held in a dictionary keyed by an integer ID. Rows come from one caret-separated line
 * each, matched by a regex in the row type's static Parse, and ToString writes the same layout
 * back. Import reads four text files from one folder, and ReadXml reads element text from XML.
 * Both hand complete arrays to LoadQXDMDatabase, which clears and refills all four dictionaries at
 * once, so a parse failure before that point leaves the old contents in place. WriteXml emits the
 * rows as XML that ReadXml can read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BELNEZO.Log
{
    /// <summary>
    /// Implements IXmlSerializable, so it can be read and written as XML without public setters;
    /// the lookup methods return null for unknown keys instead of throwing.
    /// </summary>
    public class QXDMDatabase : IXmlSerializable
    {
        /// <summary>
        /// One row of the log category table: an ID, a name and a parent ID, where -1 marks a root.
        /// Instances cannot be changed after they are built.
        /// </summary>
        public class LogCategory
        {
            /// <summary>
            /// The static regex is built from the const pattern declared below it, which is valid
            /// because consts are fixed at compile time. RegexOptions.Compiled trades a slower
            /// first use for faster matching of many lines.
            /// </summary>
            private static System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(REGEX_PATTERN, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            private const string STRING_PATTERN = "{0}^\"{1}\"^{2}^{3}";
            /// <summary>
            /// The pattern is not anchored, so Matches finds it anywhere in the line and any text
            /// around it is ignored. The Name group is greedy, so a name that contains quotes runs
            /// up to the last quote that is still followed by the rest of the pattern. For example,
            /// 12^"Foo"^-1^3 gives ID 12, Name Foo and ParentID 3; the Reserved value is matched
            /// but never kept.
            /// </summary>
            private const string REGEX_PATTERN = @"(?<ID>\d+)\^""(?<Name>.*)""\^(?<Reserved>-?\d+)\^(?<ParentID>-?\d+)";
            private const string REGEX_GROUP_ID = "ID";
            private const string REGEX_GROUP_NAME = "Name";
            private const string REGEX_GROUP_PARENT_ID = "ParentID";
            private const string REGEX_GROUP_RESERVED = "Reserved";

            private int id;
            private string name;
            private int parentID;

            public LogCategory(int id, string name, int parentID)
            {
                this.id = id;
                this.parentID = parentID;
                this.name = name;
            }

            public int ID
            {
                get
                {
                    return id;
                }
            }

            public string Name
            {
                get
                {
                    return name;
                }
            }

            public int ParentID
            {
                get
                {
                    return parentID;
                }
            }

            /// <summary>
            /// A category counts as a root only when its parent ID is exactly -1; any other value,
            /// including a negative one, is a child.
            /// </summary>
            public Boolean IsRoot
            {
                get
                {
                    return parentID == -1;
                }
            }

            /// <summary>
            /// Always writes -1 in the third field because the parsed Reserved value is discarded,
            /// so a line such as 12^"Foo"^7^3 comes back as 12^"Foo"^-1^3.
            /// </summary>
            public override string ToString()
            {
                return String.Format(STRING_PATTERN, id, name, -1, parentID);
            }

            public static LogCategory Parse(string value)
            {
                // Both a null and an empty string raise ArgumentNullException here, outside the
                // try, so callers see it unwrapped rather than as a FormatException.
                if (String.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
                LogCategory category = null;
                try
                {

                    // Only the first match is used; later matches in the same string are ignored.
                    MatchCollection matches = regex.Matches(value);
                    if ((null == matches) || (matches.Count == 0) || (null == matches[0])) 
                    {
                        throw new Exception(String.Format(NoMatchesFoundForPattern, REGEX_PATTERN));
                    }
                    // The regex guarantees digits, but a number too large for Int32 makes
                    // Int32.Parse throw, and that error is wrapped by the catch below.
                    int id = Int32.Parse(matches[0].Groups[REGEX_GROUP_ID].Value);
                    string name = matches[0].Groups[REGEX_GROUP_NAME].Value;
                    int parentID = Int32.Parse(matches[0].Groups[REGEX_GROUP_PARENT_ID].Value);
                    category = new LogCategory(id, name, parentID);
                }
                catch (Exception ex)
                {
                    // Every failure inside the try, whether no match, overflow or anything else,
                    // becomes a FormatException that keeps the cause as its inner exception.
                    // ReadQXDMDatabaseTable relies on this type to add the file name and line
                    // number.
                    throw new FormatException(String.Format(StringCouldNotBeParsed, value, typeof(LogCategory).Name), ex);
                }
                return category;
            }
        }

        /// <summary>
        /// Matches the signature of the static Parse methods, so ReadQXDMDatabaseTable can be
        /// handed any of them to read a table of that row type.
        /// </summary>
        [Serializable]
        public delegate T Parser<T>(string value);

        /// <summary>
        /// Base for rows with an edit session. Begin, Cancel and End call their protected hooks
        /// only on a real change of state, so repeated calls are no-ops. The flag is tested once
        /// without the lock and again inside it, so two threads cannot both run a hook.
        /// </summary>
        public abstract class Entity
        {
            private object lockObject;
            private bool isInEditMode;

            public Entity()
            {
                lockObject = new object();
                isInEditMode = false;
            }

            public bool IsInEditMode
            {
                get
                {
                    return isInEditMode;
                }
            }

            /// <summary>
            /// The flag is set only after BeginEditInternal returns, so if the hook throws the
            /// entity stays out of edit mode.
            /// </summary>
            public void BeginEdit()
            {
                if (!isInEditMode)
                {
                    lock (lockObject)
                    {
                        if (!isInEditMode)
                        {
                            BeginEditInternal();
                            isInEditMode = true;
                        }
                    }
                }
            }

            protected virtual void BeginEditInternal()
            {
            }

            /// <summary>
            /// Does nothing when no edit is open. Otherwise it runs the subclass rollback and then
            /// leaves edit mode.
            /// </summary>
            public void CancelEdit()
            {
                if (isInEditMode)
                {
                    lock (lockObject)
                    {
                        if (isInEditMode)
                        {
                            CancelEditInternal();
                            isInEditMode = false;
                        }
                    }
                }
            }

            protected virtual void CancelEditInternal()
            {
            }

            /// <summary>
            /// Does nothing when no edit is open. Otherwise it runs the commit hook and leaves edit
            /// mode, keeping whatever values were set during the edit.
            /// </summary>
            public void EndEdit()
            {
                if (isInEditMode)
                {
                    lock (lockObject)
                    {
                        if (isInEditMode)
                        {
                            EndEditInternal();
                            isInEditMode = false;
                        }
                    }
                }
            }

            protected virtual void EndEditInternal()
            {
            }
        }

        /// <summary>
        /// One row of the log item table: a 16-bit code, a name, the IDs of the categories it
        /// belongs to, and an InUse flag that can be edited and raises InUseChanged.
        /// </summary>
        public class LogItem : Entity
        {
            private static System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(REGEX_PATTERN, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            private const string STRING_PATTERN = "0x{0}^\"{1}\"^\"{2}\"^{3}";
            /// <summary>
            /// IgnoreCase lets the hex digits be lower case as well. The quoted list needs at least
            /// one digit, so a line with an empty list does not match. Commas may repeat or trail,
            /// because empty entries are dropped when the list is split.
            /// </summary>
            private const string REGEX_PATTERN = @"(?<CODE>0x[\dABCDEF]+)\^""(?<Name>.*)""\^""(?<CategoryIDs>(\d+,*)+)""\^(?<InUse>[01])";
            private const string REGEX_GROUP_CODE = "CODE";
            private const string REGEX_GROUP_NAME = "Name";
            private const string REGEX_GROUP_CATEGORY_IDs = "CategoryIDs";
            private const string REGEX_GROUP_IN_USE = "InUse";
            private const string CATEGORY_ID_SEPARATOR = ",";

            private ushort code;
            private string name;
            private int[] categoryIDs;
            private bool inUse;
            private bool oldInUseValue;

            public event EventHandler InUseChanged;

            /// <summary>
            /// A null category array is replaced by an empty one, so CategoryIDs and ToString never
            /// see null. A non-null array is stored as given, not copied.
            /// </summary>
            public LogItem(ushort code, string name, bool use, int[] categoryIDs)
            {
                this.code = code;
                this.name = name;
                this.categoryIDs = (null != categoryIDs) ? (categoryIDs) : (new int[0]);
                this.inUse = use;
            }

            /// <summary>
            /// The code widened to int; LoadQXDMDatabase uses it as the dictionary key and
            /// GetLogItemByCode builds the same key from a code.
            /// </summary>
            public int ID
            {
                get
                {
                    return code;
                }
            }

            public ushort Code
            {
                get
                {
                    return code;
                }
            }

            public string Name
            {
                get
                {
                    return name;
                }
            }

            /// <summary>
            /// Returns the stored array itself, so changes a caller makes to its elements change
            /// this item.
            /// </summary>
            public int[] CategoryIDs
            {
                get
                {
                    return categoryIDs;
                }
            }

            public bool InUse
            {
                get
                {
                    return this.inUse;
                }
                // The event fires only when the value actually changes, so setting the same value
                // twice raises it at most once.
                set
                {
                    if (inUse != value)
                    {
                        inUse = value;
                        if (InUseChanged != null)
                        {
                            InUseChanged(this, EventArgs.Empty);
                        }
                    }
                }
            }

            /// <summary>
            /// Saves the flag when the edit begins so that CancelEditInternal can put it back.
            /// </summary>
            protected override void BeginEditInternal()
            {
                oldInUseValue = inUse;
            }

            /// <summary>
            /// Restores the field directly rather than through the setter, so cancelling an edit
            /// does not raise InUseChanged even though the value may change.
            /// </summary>
            protected override void CancelEditInternal()
            {
                inUse = oldInUseValue;
            }

            protected override void EndEditInternal()
            {

            }

            /// <summary>
            /// Writes the code through HexConvert behind a literal 0x prefix, the categories joined
            /// by commas, and InUse as 1 or 0, which is the field layout Parse expects.
            /// </summary>
            public override string ToString()
            {
                return String.Format(STRING_PATTERN, HexConvert.ToString(code), name, String.Join(CATEGORY_ID_SEPARATOR, Array.ConvertAll<int, string>(categoryIDs, Convert.ToString)), inUse ? 1 : 0);
            }

            /// <summary>
            /// Follows the same steps as LogCategory.Parse: null or empty input throws
            /// ArgumentNullException, and any later failure, including a code HexConvert rejects,
            /// is wrapped in a FormatException.
            /// </summary>
            public static LogItem Parse(string value)
            {
                if (string.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
                LogItem item = null;
                try
                {
                    System.Text.RegularExpressions.MatchCollection matches = regex.Matches(value);
                    if ((null == matches) || (matches.Count == 0) || (null == matches[0]))
                    {
                        throw new Exception(String.Format(NoMatchesFoundForPattern, REGEX_PATTERN));
                    }
                    ushort code = HexConvert.ToUInt16(matches[0].Groups[REGEX_GROUP_CODE].Value);
                    string name = matches[0].Groups[REGEX_GROUP_NAME].Value;
                    // The regex allows only 0 or 1 in this field, so the flag is true only for 1.
                    bool use = (Byte.Parse(matches[0].Groups[REGEX_GROUP_IN_USE].Value) == 1) ? true : false;
                    // Splitting on the comma with RemoveEmptyEntries turns "3,,7," into [3, 7]. A
                    // number too large for Int32 makes Convert.ToInt32 throw, and that is wrapped
                    // below.
                    int[] categoryIDs = Array.ConvertAll<string, int>(matches[0].Groups[REGEX_GROUP_CATEGORY_IDs].Value.Split(new string[] { CATEGORY_ID_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32);
                    item = new LogItem(code, name, use, categoryIDs);
                }
                catch (Exception ex)
                {
                    throw new FormatException(String.Format(StringCouldNotBeParsed, value, typeof(LogItem).Name), ex);
                }
                return item;
            }
        }

        /// <summary>
        /// The same row shape and parsing as LogCategory, kept as its own type for the message
        /// category table.
        /// </summary>
        public class MessageCategory
        {
            private static Regex regex = new Regex(REGEX_PATTERN, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            private const string REGEX_GROUP_ID = "ID";
            private const string REGEX_GROUP_NAME = "Name";
            private const string REGEX_GROUP_PARENT_ID = "ParentID";
            private const string REGEX_GROUP_RESERVED = "Reserved";
            /// <summary>
            /// Unlike LogCategory, the Reserved field accepts any number of leading minus signs
            /// (-*), so --5 still matches. The value is discarded either way.
            /// </summary>
            private const string REGEX_PATTERN = @"(?<ID>\d+)\^""(?<Name>.*)""\^(?<Reserved>-*\d+)\^(?<ParentID>-?\d+)";
            private const string STRING_PATTERN = "{0}^\"{1}\"^{2}^{3}";

            private int id;
            private string name;
            private int parentID;

            public MessageCategory(int id, string name, int parentID)
            {
                this.id = id;
                this.parentID = parentID;
                this.name = name;
            }

            public int ID
            {
                get
                {
                    return id;
                }
            }

            public string Name
            {
                get
                {
                    return name;
                }
            }

            public int ParentID
            {
                get
                {
                    return parentID;
                }
            }

            public Boolean IsRoot
            {
                get
                {
                    return parentID == -1;
                }
            }

            public override string ToString()
            {
                // Always writes -1 as the Reserved field, whatever the source line held.
                return String.Format(STRING_PATTERN, id, name, -1, parentID);
            }

            public static MessageCategory Parse(string value)
            {
                if (String.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
                MessageCategory category = null;
                try
                {

                    MatchCollection matches = regex.Matches(value);
                    if ((null == matches) || (matches.Count == 0) || (null == matches[0]))
                    {
                        throw new Exception(String.Format(NoMatchesFoundForPattern, REGEX_PATTERN));
                    }
                    int id = Int32.Parse(matches[0].Groups[REGEX_GROUP_ID].Value);
                    string name = matches[0].Groups[REGEX_GROUP_NAME].Value;
                    int parentID = Int32.Parse(matches[0].Groups[REGEX_GROUP_PARENT_ID].Value);
                    category = new MessageCategory(id, name, parentID);
                }
                catch (Exception ex)
                {
                    throw new FormatException(String.Format(StringCouldNotBeParsed, value, typeof(MessageCategory).Name), ex);
                }
                return category;
            }
        }

        /// <summary>
        /// One row of the message level table, identified by a subsystem ID and a level packed into
        /// one int by ToID. It carries the same InUse edit and event behaviour as LogItem.
        /// </summary>
        public class MessageLevel : Entity
        {
            private static System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(REGEX_PATTERN, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            private const string STRING_PATTERN = "{0}^{1}^\"{2}\"^\"{3}\"^{4}";
            /// <summary>
            /// The trailing ^InUse part is optional, so four-field lines match too. As with
            /// LogItem, the quoted category list needs at least one digit.
            /// </summary>
            private const string REGEX_PATTERN = @"(?<SSID>\d+)\^(?<Level>\d+)\^""(?<Name>.*)""\^""(?<CategoryIDs>(\d+,*)+)""(\^(?<InUse>[01]))?";
            private const string REGEX_GROUP_SSID = "SSID";
            private const string REGEX_GROUP_LEVEL = "Level";
            private const string REGEX_GROUP_NAME = "Name";
            private const string REGEX_GROUP_CATEGORY_IDs = "CategoryIDs";
            private const string REGEX_GROUP_IN_USE = "InUse";
            private const string CATEGORY_ID_SEPARATOR = ",";

            private ushort ssid;
            private ushort level;
            private string name;
            private int[] categoryIDs;
            private bool inUse;
            private bool oldInUseValue;

            public event EventHandler InUseChanged;

            public MessageLevel(ushort ssid, ushort level, string name, bool use, int[] categoryIDs)
            {
                this.ssid = ssid;
                this.level = level;
                this.name = name;
                this.inUse = use;
                this.categoryIDs = (null != categoryIDs) ? (categoryIDs) : (new int[0]);
            }

            /// <summary>
            /// The packed key used by the dictionary; it is recomputed on each read from ssid and
            /// level, which do not change after construction.
            /// </summary>
            public int ID
            {
                get
                {
                    return ToID(ssid, level);
                }
            }

            public ushort SSID
            {
                get
                {
                    return ssid;
                }
            }

            public ushort Level
            {
                get
                {
                    return level;
                }
            }

            public string Name
            {
                get
                {
                    return name;
                }
            }

            public int[] CategoryIDs
            {
                get
                {
                    return categoryIDs;
                }
            }

            public bool InUse
            {
                get
                {
                    return this.inUse;
                }
                set
                {
                    if (inUse != value)
                    {
                        inUse = value;
                        if (InUseChanged != null)
                        {
                            InUseChanged(this, EventArgs.Empty);
                        }
                    }
                }
            }

            protected override void BeginEditInternal()
            {
                oldInUseValue = inUse;
            }

            protected override void CancelEditInternal()
            {
                inUse = oldInUseValue;
            }

            protected override void EndEditInternal()
            {

            }

            /// <summary>
            /// Puts ssid in the high 16 bits and level in the low 16 bits, so every pair gives a
            /// distinct int. For example, ssid 5 and level 2 give 5 × 65536 + 2 = 327682. An ssid
            /// of 32768 or more sets the sign bit and gives a negative key.
            /// </summary>
            public static int ToID(ushort ssid, ushort level)
            {
                return (ssid << 16) | level;
            }

            public override string ToString()
            {
                // Always writes the fifth InUse field, so output parsed back keeps the flag even
                // if the source line left it out.
                return String.Format(STRING_PATTERN, ssid, level, name, String.Join(CATEGORY_ID_SEPARATOR, Array.ConvertAll<int, string>(categoryIDs, Convert.ToString)), inUse ? 1 : 0);
            }

            public static MessageLevel Parse(string value)
            {
                if (String.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
                MessageLevel level = null;
                try
                {
                    System.Text.RegularExpressions.MatchCollection matches = regex.Matches(value);
                    if ((null == matches) || (matches.Count == 0) || (null == matches[0]))
                    {
                        throw new Exception(String.Format(NoMatchesFoundForPattern, REGEX_PATTERN));
                    }
                    // UInt16.Parse throws for values above 65535; the catch wraps that as a
                    // FormatException.
                    ushort ssid = UInt16.Parse(matches[0].Groups[REGEX_GROUP_SSID].Value);
                    ushort _level = UInt16.Parse(matches[0].Groups[REGEX_GROUP_LEVEL].Value);
                    string name = matches[0].Groups[REGEX_GROUP_NAME].Value;
                    // When the optional InUse part is absent the group's Value is an empty string,
                    // so the flag falls back to false.
                    bool use = (matches[0].Groups[REGEX_GROUP_IN_USE].Value == "1") ? true : false;
                    int[] categoryIDs = Array.ConvertAll<string, int>(matches[0].Groups[REGEX_GROUP_CATEGORY_IDs].Value.Split(new char[] { CATEGORY_ID_SEPARATOR[0] }, StringSplitOptions.RemoveEmptyEntries), Convert.ToInt32);
                    level = new MessageLevel(ssid, _level, name, use, categoryIDs);
                }
                catch (Exception ex)
                {
                    throw new FormatException(String.Format(StringCouldNotBeParsed, value, typeof(MessageLevel).Name), ex);
                }
                return level;
            }
        }

        /// <summary>
        /// Message texts shared by the row parsers and the loaders; the placeholders are filled in
        /// with String.Format.
        /// </summary>
        public const string AllreadyLoading = "Allready loading.";
        public const string CouldNotFindFile = "Could not find file '{0}'.";
        public const string InvalidSyntaxInFileAtLine = "Invalid syntax in '{0}' file at line {1}.";
        public const string UnableToParseString = "Unable to parse string '{0}' as {1}.";
        public const string NoMatchesFoundForPattern = "No Matches Found for pattern {0}.";
        public const string StringCouldNotBeParsed = "The string '{0}' could not be parsed as {1} because it is formatted incorrectly.";

        /// <summary>
        /// File names that Import looks for inside the folder it is given.
        /// </summary>
        private const string LogCategoryFileName = "LogCategory.txt";
        private const string LogItemFileName = "LogItem.txt";
        private const string MessageCategoryFileName = "MessageCategory.txt";
        private const string MessageLevelFileName = "MessageLevel.txt";

        /// <summary>
        /// Set only while LoadQXDMDatabase runs, so a second load that starts during a load is
        /// refused.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Keyed by each row's ID property. The constructor creates all four dictionaries and the
        /// loaders only clear and refill them.
        /// </summary>
        private Dictionary<int, LogCategory> logCategories;
        private Dictionary<int, LogItem> logItems;
        private Dictionary<int, MessageCategory> messageCategories;
        private Dictionary<int, MessageLevel> messageLevels;

        public QXDMDatabase()
        {
            logCategories = new Dictionary<int, LogCategory>();
            logItems = new Dictionary<int, LogItem>();
            messageCategories = new Dictionary<int, MessageCategory>();
            messageLevels = new Dictionary<int, MessageLevel>();
            isLoading = false;
        }

        /// <summary>
        /// Returns the dictionary's live Values collection, not a copy, so it reflects later loads.
        /// Enumerating it while a load changes the dictionary throws InvalidOperationException.
        /// </summary>
        public IEnumerable<LogCategory> LogCategories
        {
            get
            {
                if (null == logCategories) return null;
                return logCategories.Values;
            }
        }

        public IEnumerable<LogItem> LogItems
        {
            get
            {
                if (null == logItems) return null;
                return logItems.Values;
            }
        }

        public IEnumerable<MessageCategory> MessageCategories
        {
            get
            {
                if (null == messageCategories) return null;
                return messageCategories.Values;
            }
        }

        public IEnumerable<MessageLevel> MessageLevels
        {
            get
            {
                if (null == messageLevels) return null;
                return messageLevels.Values;
            }
        }

        /// <summary>
        /// Categories alone do not count: at least one log item or message level must be loaded.
        /// </summary>
        public Boolean HasData
        {
            get
            {
                return
                    (null != logCategories) &&
                    (null != logItems) &&
                    (null != messageCategories) &&
                    (null != messageLevels) &&
                    ((logItems.Count > 0) || (messageLevels.Count > 0));
            }
        }

        /// <summary>
        /// Returns null for an unknown ID instead of throwing; the other Get methods below behave
        /// the same way.
        /// </summary>
        public LogCategory GetLogCategoryByID(int id)
        {
            LogCategory info = null;
            if ((null != logCategories) && (logCategories.ContainsKey(id)))
            {
                info = logCategories[id];
            }
            return info;
        }

        /// <summary>
        /// Widens the code to int in the same way LogItem.ID does, so the lookup key matches the
        /// stored key.
        /// </summary>
        public LogItem GetLogItemByCode(ushort code)
        {
            LogItem info = null;
            int id = code;
            if ((null != logItems) && (logItems.ContainsKey(id)))
            {
                info = logItems[id];
            }
            return info;
        }

        public MessageCategory GetMessageCategoryByID(int id)
        {
            MessageCategory category = null;
            if ((null != messageCategories) && (messageCategories.ContainsKey(id)))
            {
                category = messageCategories[id];
            }
            return category;
        }

        /// <summary>
        /// Packs the pair with MessageLevel.ToID, the same function that produced the stored key.
        /// </summary>
        public MessageLevel GetMsgLevelBySSIDAndLevel(ushort ssid, ushort level)
        {
            MessageLevel dbMsgLevel = null;
            int id = MessageLevel.ToID(ssid, level);
            if ((null != messageLevels) && (messageLevels.ContainsKey(id)))
            {
                dbMsgLevel = messageLevels[id];
            }
            return dbMsgLevel;
        }

        /// <summary>
        /// path is a folder holding the four table files. All four files are read and parsed before
        /// anything is loaded, so a missing file or a bad line throws without touching the current
        /// contents.
        /// </summary>
        public void Import(string path)
        {
            if (null == path) throw new ArgumentNullException("path");
            LogCategory[] lCategories = ReadQXDMDatabaseTable<LogCategory>(Path.Combine(path, LogCategoryFileName), LogCategory.Parse);
            LogItem[] lItems = ReadQXDMDatabaseTable <LogItem>(Path.Combine(path, LogItemFileName), LogItem.Parse);
            // Every imported log item starts switched off, whatever its file says. These objects
            // were just created and have no InUseChanged handlers yet, so no events are raised.
            for (int i = 0; i < lItems.Length; i++)
            {
                lItems[i].InUse = false;
            }
            MessageCategory[] mCategories = ReadQXDMDatabaseTable<MessageCategory>(Path.Combine(path, MessageCategoryFileName), MessageCategory.Parse);
            MessageLevel[] mLevels = ReadQXDMDatabaseTable<MessageLevel>(Path.Combine(path, MessageLevelFileName), MessageLevel.Parse);
            // Message levels are switched off in the same way, so after Import nothing is in use
            // until a caller enables it.
            for (int i = 0; i < mLevels.Length; i++)
            {
                mLevels[i].InUse = false;
            }
            // Loading happens only after all four tables have parsed, which keeps the old tables
            // intact when any file fails.
            LoadQXDMDatabase(lCategories, lItems, mCategories, mLevels);
        }

        /// <summary>
        /// Replaces all four tables as one step: it clears them and adds each row under its ID. A
        /// duplicate ID makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private void LoadQXDMDatabase(LogCategory[] logCategories, LogItem[] logItems, MessageCategory[] messageCategories, MessageLevel[] messageLevels)
        {
            // The flag is a plain bool, not a lock; it only rejects a load that starts while
            // another is still running.
            if (isLoading) throw new InvalidOperationException(AllreadyLoading);
            isLoading = true;
            try
            {
                this.logCategories.Clear();
                this.logItems.Clear();
                this.messageCategories.Clear();
                this.messageLevels.Clear();
                foreach (LogCategory logCategory in logCategories)
                {
                    this.logCategories.Add(logCategory.ID, logCategory);
                }
                foreach (LogItem logItem in logItems)
                {
                    this.logItems.Add(logItem.ID, logItem);
                }
                foreach (MessageCategory messageCategory in messageCategories)
                {
                    this.messageCategories.Add(messageCategory.ID, messageCategory);
                }
                foreach (MessageLevel messageLevel in messageLevels)
                {
                    this.messageLevels.Add(messageLevel.ID, messageLevel);
                }
            }
            catch (Exception ex)
            {
                // On any failure all four tables are emptied rather than restored, so a failed
                // load leaves an empty database, and HasData returns false, before the exception
                // is rethrown.
                this.logCategories.Clear();
                this.logItems.Clear();
                this.messageCategories.Clear();
                this.messageLevels.Clear();
                throw ex;
            }
            finally
            {
                // Reset in finally so that a failed load does not block every later load.
                isLoading = false;
            }
        }

        /// <summary>
        /// Reads a text file with one row per line, in file order, and parses each line with the
        /// given parser. File.OpenText throws FileNotFoundException if the file is missing.
        /// </summary>
        private static T[] ReadQXDMDatabaseTable<T>(string path, Parser<T> parser)
        {
            if (null == path) throw new ArgumentNullException("path");
            if (null == parser) throw new ArgumentNullException("parser");
            List<T> table = new List<T>();
            using (TextReader reader = File.OpenText(path))
            {
                try
                {
                    int i = 0;
                    string line = null;
                    while ((line = reader.ReadLine()) != null)
                    {
                        i++;
                        try
                        {
                            // An empty line makes the parser throw ArgumentNullException, which is
                            // not caught here, so that error carries no file name or line number.
                            table.Add(parser(line));
                        }
                        catch (FormatException ex)
                        {
                            // Only FormatException is wrapped, adding the file path and line
                            // number and keeping the parser's exception as the inner one.
                            throw new Exception(String.Format(InvalidSyntaxInFileAtLine, path, i), ex);
                        }
                    }
                }
                finally
                {
                    reader.Close();
                }
            }
            return table.ToArray();
        }

        #region -- IXmlSerializable Members --

        /// <summary>
        /// Returning null is the usual IXmlSerializable answer when no schema is supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads to the end of its own element and collects elements by name only, so the wrapper
        /// elements written by WriteXml fall through the default branch. Nothing is loaded until
        /// every element has parsed, so a parse failure keeps the previous contents.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (null == reader) throw new ArgumentNullException("reader");
            List<LogCategory> lCategories = new List<LogCategory>();
            List<LogItem> lItems = new List<LogItem>();
            List<MessageCategory> mCategories = new List<MessageCategory>();
            List<MessageLevel> mLevels = new List<MessageLevel>();
            // Skips whitespace, comments and declarations so the reader sits on this object's own
            // start element before its depth is taken.
            reader.MoveToContent();
            int depth = reader.Depth;
            // A self-closing element has no children and no end tag, so the loop must not run;
            // otherwise Read would move into the elements that follow.
            bool isEmpty = reader.IsEmptyElement;
            // The loop ends as soon as the reader comes back to the recorded depth, which is this
            // element's end tag, so sibling elements after it are not consumed.
            while (!isEmpty && reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "LogCategory":
                            // ReadString returns the element's text and leaves the reader on its
                            // end tag. A parse failure throws out of ReadXml before anything is
                            // loaded.
                            lCategories.Add(LogCategory.Parse(reader.ReadString()));
                            break;
                        case "LogItem":
                            lItems.Add(LogItem.Parse(reader.ReadString()));
                            break;
                        case "MessageCategory":
                            mCategories.Add(MessageCategory.Parse(reader.ReadString()));
                            break;
                        case "MessageLevel":
                            mLevels.Add(MessageLevel.Parse(reader.ReadString()));
                            break;
                        default:
                            break;
                    }
                }
            }
            // Moves past this element's end tag, or past the self-closing element, so the caller's
            // reader continues with the next node.
            reader.Read();
            // Rows are loaded only after the whole element has been read, which is why a bad row
            // leaves the earlier contents as they were.
            LoadQXDMDatabase(lCategories.ToArray(), lItems.ToArray(), mCategories.ToArray(), mLevels.ToArray());
        }

        /// <summary>
        /// Writes only child elements; the enclosing element is written by whoever calls WriteXml,
        /// as IXmlSerializable expects. Rows appear in dictionary enumeration order and InUse is
        /// saved, unlike Import, which clears it.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            if (null == writer) throw new ArgumentNullException("writer");
            // Each table gets its own wrapper element. ReadXml ignores these wrappers and picks up
            // only the row elements inside them by name.
            writer.WriteStartElement("LogCategories");
            if ((null != logCategories) && (null != logCategories.Values))
            {
                foreach (LogCategory logCategory in logCategories.Values)
                {
                    writer.WriteElementString("LogCategory", logCategory.ToString());
                }
            }
            writer.WriteEndElement();
            writer.WriteStartElement("LogItems");
            if ((null != logItems) && (null != logItems.Values))
            {
                foreach (LogItem logItem in logItems.Values)
                {
                    writer.WriteElementString("LogItem", logItem.ToString());
                }
            }
            writer.WriteEndElement();
            writer.WriteStartElement("MessageCategories");
            if ((null != messageCategories) && (null != messageCategories.Values))
            {
                foreach (MessageCategory messageCategory in messageCategories.Values)
                {
                    writer.WriteElementString("MessageCategory", messageCategory.ToString());
                }
            }
            writer.WriteEndElement();
            writer.WriteStartElement("MessageLevels");
            if ((null != messageLevels) && (null != messageLevels.Values))
            {
                foreach (MessageLevel messageLevel in messageLevels.Values)
                {
                    writer.WriteElementString("MessageLevel", messageLevel.ToString());
                }
            }
            writer.WriteEndElement();
        }

        #endregion
    }
}
