/*
 * Holds keypad key tables keyed by byte code (standard, extended and user keys), a string-keyed
 * key map and a dcp_sys_keymap. AssignedKeys lazily yields the user keys whose isAssigned flag is
 * set, checked again on each enumeration.
 */
using System.Collections.Generic;
using static BELNEZO.Communication.ComProxyNative;

namespace BELNEZO.Forms.Pads
{
    public class KeyPad
    {
        public IEnumerable<Key> AssignedKeys
        {
            get
            {
                foreach (Key key in userKeys.Values)
                {
                    if (key.isAssigned)
                    {
                        yield return key;
                    }
                }
            }
        }

        public Dictionary<byte, Key> extendedKeys = new Dictionary<byte, Key>();

        public Dictionary<string, Key> mEventMap = new Dictionary<string, Key>();
        public dcp_sys_keymap mKeyPad = new dcp_sys_keymap();
		public Dictionary<byte, Key> standardKeys = new Dictionary<byte, Key>();
        public Dictionary<byte, Key> userKeys = new Dictionary<byte, Key>();
    }
}
