/*
 * KeyAction binds a key code to an action type, an argument and a description, each stored as an
 * XML attribute. Each data setter does nothing when the value is unchanged; otherwise it raises
 * its own change event and then the general KeyActionChanged. BeginEdit takes a snapshot with
 * Clone, CancelEdit writes the snapshot back through the setters, and EndEdit drops it. The
 * Validate methods return a flag and a message, and duplicate key codes are detected through
 * ParentCollection.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BELNEZO.Core.Terminal
{
    [Serializable]
    public class KeyAction : ICloneable
    {
        private const String ActionAssociatedWithThisKeyCodeAllreadyExists =
            "Action associated with this key code allready exists.";

        private const String BadKeyCode = "Bad key code.";
        private const String FileNotFound = "File not found.";
        private const String YouMustChooseTheKeyCode = "You must choose the key code.";
        private const String YouMustChooseTheTypeOfAction = "You must choose the type of action.";
        private const String YouMustEnterAArgumentOfTheAction = "You must enter a argument of the action.";
        private const String YouMustEnterADescriptionOfTheAction = "You must enter a description of the action.";

        /// <summary>
        /// These readonly defaults have no initialisers, so the key code is Keys.None, the action
        /// is the enum's zero value and the parent collection is null.
        /// </summary>
        private readonly KeyActionType defaultAction;
        private readonly String defaultArgument = String.Empty;
        private readonly String defaultDescription = String.Empty;
        private readonly Keys defaultKeyCode;
        private readonly KeyActionList defaultParentCollection;

        private KeyActionType action;
        /// <summary>
        /// This is a lazy cache for ActionName, filled on the first read. Setting Action clears it.
        /// </summary>
        private String actionName;
        private String argument;
        /// <summary>
        /// Holds the snapshot taken by BeginEdit. It is null at all other times.
        /// </summary>
        private KeyAction buffer;
        private String description;
        private Keys keyCode;
        private KeysConverter keysConverter;
        private KeyActionList parentCollection;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the instance. The
        /// properties are then assigned through their setters.
        /// </summary>
        public KeyAction()
        {
            keyCode = defaultKeyCode;
            action = defaultAction;
            argument = defaultArgument;
            description = defaultDescription;
            keysConverter = new KeysConverter();
            parentCollection = defaultParentCollection;
            buffer = null;
        }

        /// <summary>
        /// Values are stored without validation, and ParentCollection starts as null.
        /// </summary>
        public KeyAction(Keys keyCode, KeyActionType action, String argument, String description)
        {
            this.keyCode = keyCode;
            this.action = action;
            this.argument = argument;
            this.description = description;
            keysConverter = new KeysConverter();
            parentCollection = defaultParentCollection;
            buffer = null;
        }

        [XmlAttribute]
        public Keys KeyCode
        {
            get { return keyCode; }
            set
            {
                // This guard stops events on no-op assignments, so CancelEdit raises events only
                // for the fields that actually differ from the snapshot.
                if (keyCode != value)
                {
                    keyCode = value;
                    NotifyKeyCodeChanged();
                    NotifyKeyActionChanged();
                }
            }
        }

        [XmlIgnore]
        public String KeyCodeAsString
        {
            // The string is derived from KeyCode on every read and is not serialised.
            // OnKeyCodeChanged also raises its change event.
            get { return keysConverter.ConvertToString(KeyCode); }
        }

        [XmlAttribute]
        public KeyActionType Action
        {
            get { return action; }
            set
            {
                if (action != value)
                {
                    action = value;
                    // Clearing the cache makes the next ActionName read recompute the name for the
                    // new type.
                    actionName = String.Empty;
                    NotifyActionChanged();
                    NotifyActionNameChanged();
                    NotifyKeyActionChanged();
                }
            }
        }

        [XmlAttribute]
        public String Argument
        {
            get { return argument; }
            set
            {
                if (argument != value)
                {
                    argument = value;
                    NotifyArgumentChanged();
                    NotifyKeyActionChanged();
                }
            }
        }

        [XmlAttribute]
        public String Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                    NotifyDescriptionChanged();
                    NotifyKeyActionChanged();
                }
            }
        }

        [XmlIgnore]
        public String ActionName
        {
            get
            {
                // If Action has a value the switch does not cover, the cached name stays null or
                // empty and is returned unchanged.
                if (actionName == null || actionName.Equals(String.Empty))
                    switch (Action)
                    {
                        case KeyActionType.None:
                            actionName = "None";
                            break;

                        case KeyActionType.SendCommand:
                            actionName = "Send Command";
                            break;

                        case KeyActionType.RunScriptFile:
                            actionName = "Run Script File";
                            break;
                    }
                return actionName;
            }
        }

        [XmlIgnore]
        public KeyActionList ParentCollection
        {
            get { return parentCollection; }
            set
            {
                // Unlike the data properties, a parent change raises only ParentCollectionChanged
                // and not KeyActionChanged.
                if (parentCollection != value)
                {
                    parentCollection = value;
                    NotifyParentCollectionChanged();
                }
            }
        }

        public void BeginEdit()
        {
            // Clone copies only the four data fields, so the snapshot has no parent and no
            // subscribers.
            buffer = (KeyAction) Clone();
        }

        public void CancelEdit()
        {
            // This requires a prior BeginEdit, because buffer is read without a check. Each setter
            // raises its events only if that field changed during the edit.
            KeyCode = buffer.KeyCode;
            Action = buffer.Action;
            Argument = buffer.Argument;
            Description = buffer.Description;
            buffer = null;
        }

        public void EndEdit()
        {
            buffer = null;
        }

        /// <summary>
        /// A null string fails with the "choose" message, and a string KeysConverter cannot read
        /// fails as a bad key code. Any other string is parsed and checked by the Keys overload, so
        /// duplicates are caught either way.
        /// </summary>
        public Boolean ValidateKeyCode(String value, out String message)
        {
            var result = true;
            message = String.Empty;
            if (value == null)
            {
                result = false;
                message = YouMustChooseTheKeyCode;
            }
            else if (!keysConverter.IsValid(value))
            {
                result = false;
                message = BadKeyCode;
            }
            else result = ValidateKeyCode((Keys) keysConverter.ConvertFromString(value), out message);
            return result;
        }

        public Boolean ValidateKeyCode(Keys value, out String message)
        {
            var result = true;
            message = String.Empty;
            // Keys.None counts as no choice made, which is also the default a new instance starts
            // with.
            if (value == Keys.None)
            {
                result = false;
                message = YouMustChooseTheKeyCode;
            }
            else if (ParentCollection != null)
            {
                // If this item is not in the list yet, ownIndex is negative and duplicates are not
                // reported. For example, if this item is at 2 and the key is reported at 0,
                // validation fails; if the key is reported at 2, it is this item's own key and
                // passes.
                var ownIndex = ParentCollection.IndexOf(this);
                var keyCodeIndex = ParentCollection.IndexOf(value);
                if (ownIndex >= 0 && keyCodeIndex >= 0 && ownIndex != keyCodeIndex)
                {
                    result = false;
                    message = ActionAssociatedWithThisKeyCodeAllreadyExists;
                }
            }
            return result;
        }

        public Boolean ValidateAction(KeyActionType value, out String message)
        {
            var result = true;
            message = String.Empty;
            if (value == KeyActionType.None)
            {
                result = false;
                message = YouMustChooseTheTypeOfAction;
            }
            return result;
        }

        public Boolean ValidateArgument(String value, out String message)
        {
            var result = true;
            message = String.Empty;
            if (value == null || value.Length <= 0)
            {
                result = false;
                message = YouMustEnterAArgumentOfTheAction;
            }
            else if (Action == KeyActionType.RunScriptFile && !File.Exists(value))
            {
                result = false;
                message = FileNotFound;
            }
            return result;
        }

        public Boolean ValidateDescription(String value, out String message)
        {
            var result = true;
            message = String.Empty;
            if (value == null || value.Length <= 0)
            {
                result = false;
                message = YouMustEnterADescriptionOfTheAction;
            }
            return result;
        }

        /// <summary>
        /// Every check runs, even after a failure. Each failure appends its message and a newline,
        /// so an empty argument and description give two lines.
        /// </summary>
        public Boolean Validate(out String message)
        {
            var result = true;
            String temporaryMessage;
            message = String.Empty;
            message += ValidateKeyCode(KeyCode, out temporaryMessage) ? String.Empty : temporaryMessage + "\n";
            message += ValidateAction(Action, out temporaryMessage) ? String.Empty : temporaryMessage + "\n";
            message += ValidateArgument(Argument, out temporaryMessage) ? String.Empty : temporaryMessage + "\n";
            message += ValidateDescription(Description, out temporaryMessage) ? String.Empty : temporaryMessage + "\n";
            // Success is judged only by the combined message being empty, so the initial true is
            // always overwritten.
            result = (message.Equals(String.Empty));
            return result;
        }

        #region Events

        public event EventHandler KeyActionChanged;

        /// <summary>
        /// The Notify helpers pass EventArgs.Empty to the matching On method, which raises the
        /// event only if it has subscribers.
        /// </summary>
        protected void NotifyKeyCodeChanged()
        {
            OnKeyCodeChanged(EventArgs.Empty);
        }

        protected void NotifyActionChanged()
        {
            OnActionChanged(EventArgs.Empty);
        }

        protected void NotifyArgumentChanged()
        {
            OnArgumentChanged(EventArgs.Empty);
        }

        protected void NotifyDescriptionChanged()
        {
            OnDescriptionChanged(EventArgs.Empty);
        }

        protected void NotifyParentCollectionChanged()
        {
            OnParentCollectionChanged(EventArgs.Empty);
        }

        protected void NotifyActionNameChanged()
        {
            OnActionNameChanged(EventArgs.Empty);
        }

        protected void NotifyKeyActionChanged()
        {
            OnKeyActionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// A key code change raises two events, because KeyCodeAsString is derived from KeyCode.
        /// </summary>
        protected void OnKeyCodeChanged(EventArgs e)
        {
            if (KeyCodeChanged != null)
                KeyCodeChanged(this, e);
            if (KeyCodeAsStringChanged != null)
                KeyCodeAsStringChanged(this, e);
        }

        protected void OnActionChanged(EventArgs e)
        {
            if (ActionChanged != null)
                ActionChanged(this, e);
        }

        protected void OnArgumentChanged(EventArgs e)
        {
            if (ArgumentChanged != null)
                ArgumentChanged(this, e);
        }

        protected void OnDescriptionChanged(EventArgs e)
        {
            if (DescriptionChanged != null)
                DescriptionChanged(this, e);
        }

        protected void OnParentCollectionChanged(EventArgs e)
        {
            if (ParentCollectionChanged != null)
                ParentCollectionChanged(this, e);
        }

        protected void OnActionNameChanged(EventArgs e)
        {
            if (ActionNameChanged != null)
                ActionNameChanged(this, e);
        }

        protected void OnKeyActionChanged(EventArgs e)
        {
            if (KeyActionChanged != null)
                KeyActionChanged(this, e);
        }

        #endregion Events

        #region ICloneable Members

        /// <summary>
        /// These events follow the PropertyNameChanged naming that Windows Forms data binding
        /// recognises, so bound controls refresh when a property changes.
        /// </summary>
        public event EventHandler KeyCodeChanged;

        public event EventHandler ActionChanged;

        public event EventHandler ArgumentChanged;

        public event EventHandler DescriptionChanged;

        public event EventHandler KeyCodeAsStringChanged;

        public event EventHandler ActionNameChanged;

        public event EventHandler ParentCollectionChanged;

        public Object Clone()
        {
            // The copy gets a fresh KeysConverter, a null ParentCollection, no buffer and no event
            // subscribers.
            return new KeyAction(KeyCode, Action, Argument, Description);
        }

        #endregion ICloneable Members
    }
}
