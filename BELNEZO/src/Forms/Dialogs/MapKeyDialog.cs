using System;
using System.Windows.Forms;

namespace BELNEZO.Forms.Dialogs
{
  /// <summary>
  /// Captures one key combination for the terminal key map. Only a key pressed with Ctrl, Alt or
  /// Shift is taken, because the terminal runs mapped keys only with a modifier held; a plain
  /// Enter or Esc still closes the dialog.
  /// </summary>
  public partial class MapKeyDialog : Form
  {
    private readonly KeysConverter keysConverter = new KeysConverter();
    private Keys mappedKey;

    public MapKeyDialog()
      : this( Keys.None )
    {
    }

    public MapKeyDialog( Keys mappedKey )
    {
      InitializeComponent();

      MappedKey = mappedKey;
    }

    /// <summary>
    /// The captured key code with its modifiers; Keys.None until a key is pressed.
    /// </summary>
    public Keys MappedKey
    {
      get { return mappedKey; }
      private set
      {
        mappedKey = value;
        keyUltraTextEditor.Text = ( value == Keys.None ) ? string.Empty : keysConverter.ConvertToString( value );
        okUltraButton.Enabled = ( value != Keys.None );
      }
    }

    protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
    {
      var keyCode = keyData & Keys.KeyCode;
      var hasModifier = ( keyData & Keys.Modifiers ) != Keys.None;
      var isModifierOnly = keyCode == Keys.ShiftKey || keyCode == Keys.ControlKey || keyCode == Keys.Menu;

      if ( hasModifier && !isModifierOnly )
      {
        MappedKey = keyData;
        return true;
      }

      return base.ProcessCmdKey( ref msg, keyData );
    }
  }
}
