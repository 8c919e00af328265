/*
 * Mutable holder for one pad key: its code, name, text, description, assignment and user-key
 * flags, and the button and tooltip that show it.
 */
using Infragistics.Win.Misc;
using System.Windows.Forms;

namespace BELNEZO.Forms.Pads
{
    public class Key
    {
        public byte keyCode = 0;
        public string keyName;
        public string keyText;
        public bool isAssigned = false;
        public bool isUserKey = false;
        public UltraButton button = null;
        public string keyDescription;
        public ToolTip toolTip = null;

        public Key()
        {
        }
    }
}
