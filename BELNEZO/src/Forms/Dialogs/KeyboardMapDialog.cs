/*
 * Runs the terminal keyboard map dialog. A virtual-mode list view shows the key actions from the
 * settings tool's KeyActionList and asks for each row through RetrieveVirtualItem, so
 * VirtualListSize must be kept equal to the list's Count after every add, removal or clear. The
 * buttons and the list's context menu lead to the same OnMapKey, OnEdit, OnDelete and OnDeleteAll
 * handlers, which open MapKeyDialog, KeyActionDialog or a confirmation box and then resize or
 * repaint the view. Clicking a header sorts the list itself by the property named in that column's
 * Tag and moves the arrow image. The view is bound in OnLoad and unbound in OnClosing, unless
 * validation fails when OK is chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Win32;
using Infragistics.Win.UltraWinToolbars;
using BELNEZO.Core.Terminal;

namespace BELNEZO.Forms.Dialogs
{
  public partial class KeyboardMapDialog : Form
  {
    private const string AreYouSureYouWantToDeleteTheKeyAction = "Are you sure you want to delete the key action \"{0}\"?";
    private const string AreYouSureYouWantToDeleteAllKeysActions = "Are you sure you want to delete all keys actions?";
    private const string ConfirmDelete = "Confirm Delete";
    /// <summary>
    /// These tool keys match the keys given to the toolbar tools in InitializeComponent; the
    /// map-key tool is matched by its literal key in ultraToolbarsManager_ToolClick.
    /// </summary>
    private const string ToolDelete = "DELETE";
    private const string ToolDeleteAll = "DELETE_ALL";
    private const string ToolEdit = "EDIT";
    private const string ToolKeyactionlist = "KEYACTIONLIST";
    private readonly KeyActionList keyActionList;

    /// <summary>
    /// Throws ApplicationException when GetTool finds no SettingsTool, so the dialog cannot be
    /// built without one.
    /// </summary>
    public KeyboardMapDialog()
    {
      InitializeComponent();

      var settingsTool = DeviceManager.ApplicationManager.GetTool<DeviceManager.Forms.SettingsTool>();
      if ( settingsTool == null )
      {
        throw new ApplicationException( "ApplicationManager.GetTool<SettingsTool> return null." );
      }

      keyActionList = settingsTool.TerminalProperties.KeyActionList;
    }

    /// <summary>
    /// The getter prefers the focused row, then the first selected row, and gives -1 when neither
    /// exists. The setter ignores indexes outside 0 to VirtualListSize - 1 but always repaints the
    /// view.
    /// </summary>
    private int FocusedKeyActionIndex
    {
      get
      {
        var result = -1;
        if ( keyActionListView.FocusedItem != null )
        {
          result = keyActionListView.FocusedItem.Index;
        }
        else if ( keyActionListView.SelectedIndices.Count > 0 )
        {
          result = keyActionListView.SelectedIndices[ 0 ];
        }

        return result;
      }
      set
      {
        if ( ( value >= 0 ) && ( value < keyActionListView.VirtualListSize ) )
        {
          keyActionListView.SelectedIndices.Clear();
          keyActionListView.Items[ value ].Focused = true;
          keyActionListView.Items[ value ].Selected = true;
          keyActionListView.EnsureVisible( value );
        }
        keyActionListView.Invalidate();
      }
    }

    /// <summary>
    /// Null when the focused index is -1 or past the end of the list.
    /// </summary>
    private KeyAction FocusedKeyAction
    {
      get
      {
        if ( ( FocusedKeyActionIndex < 0 ) || ( FocusedKeyActionIndex >= KeyActionList.Count ) )
          return null;

        return KeyActionList[ FocusedKeyActionIndex ];
      }
    }

    public KeyActionList KeyActionList
    {
      get
      {
        return keyActionList;
      }
    }

    /// <summary>
    /// The view holds no data of its own, only a row count, so this count is what makes the list's
    /// entries reachable through RetrieveVirtualItem.
    /// </summary>
    protected void DoBindings()
    {
      keyActionListView.VirtualListSize = KeyActionList.Count;
    }

    protected void DoUnBindings()
    {
      keyActionListView.VirtualListSize = 0;
    }

    private void AlignColumnHeaderImageToRight( ColumnHeader columnHeader )
    {
      // Returns early until the list view has a window handle, because the message below is sent
      // to that handle.
      if ( columnHeader.ListView.IsHandleCreated == false )
        return;

      // The values of HorizontalAlignment (Left 0, Right 1, Center 2) match the LVCFMT alignment
      // values, so the header text alignment can be OR-ed into fmt unchanged before LVM_SETCOLUMN
      // is sent.
      Win32Native.LVCOLUMN column = new Win32Native.LVCOLUMN();
      column.mask |= Win32Native.LVCF_FMT;
      column.mask |= Win32Native.LVCF_IMAGE;

      // Only a header that shows a sort arrow gets the image and image-on-right flags.
      if ( columnHeader.ImageIndex > -1 )
      {
        column.iImage = columnHeader.ImageIndex;
        // The arrows image is on the right of the text
        column.fmt |= Win32Native.LVCFMT_IMAGE;
        column.fmt |= Win32Native.LVCFMT_BITMAP_ON_RIGHT;
      }

      // Keep the header text alignment
      column.fmt |= (uint)columnHeader.TextAlign;

      // Including the alignment (fmt)
      // and the image (mask).
      Win32Native.User32.SendMessage( columnHeader.ListView.Handle, Win32Native.ListViewMessages.LVM_SETCOLUMN, columnHeader.Index, ref column );

      // Redraw columns header
      columnHeader.ListView.Invalidate();
    }

    #region Handle form events

    /// <summary>
    /// base.OnLoad raises this event, so it runs before DoBindings in OnLoad. Calling the click
    /// handler for column 0 sorts by key code, ascending on first show because the header's
    /// ImageIndex starts at -1. The second call sets the buttons' enabled state.
    /// </summary>
    private void KeyboardMapDialog_Load( object sender, EventArgs e )
    {
      keyActionListView_ColumnClick( keyActionListView, new ColumnClickEventArgs( 0 ) );
      keyActionListView_SelectedIndexChanged( keyActionListView, EventArgs.Empty );
    }

    private void keyActionListView_Resize( object sender, EventArgs e )
    {
      var keyCodeWidth = keyCodeColumnHeader.Width;
      // Example with the designer sizes: 416 - 100 - 100 - 80 - 25 = 111, so the description
      // column becomes 111 wide.
      var descriptionWidth = keyActionListView.Width - keyCodeColumnHeader.Width - actionColumnHeader.Width - argumentColumnHeader.Width - 25;

      // The widths change only when the key code column and the new description width both exceed
      // 80.
      if ( ( keyCodeWidth > 80 ) && ( descriptionWidth > 80 ) )
      {
        descriptionColumnHeader.Width = descriptionWidth;
      }
    }

    private void keyActionListView_RetrieveVirtualItem( object sender, RetrieveVirtualItemEventArgs e )
    {
      // Guards against a request past the end of the list while VirtualListSize and Count differ.
      if ( e.ItemIndex >= KeyActionList.Count )
        return;

      var keyAction = KeyActionList[ e.ItemIndex ];
      if ( keyAction == null )
        return;

      // Image keys in keyActionImageList are named after action values such as SendCommand;
      // IndexOfKey gives -1 for any other name, and the row then shows no icon.
      var imageIndex = keyActionImageList.Images.IndexOfKey( keyAction.Action.ToString() );
      e.Item = new ListViewItem( keyAction.KeyCodeAsString, imageIndex );
      // Sub-items are added in column order: action, argument, description.
      e.Item.SubItems.Add( keyAction.ActionName );
      e.Item.SubItems.Add( keyAction.Argument );
      e.Item.SubItems.Add( keyAction.Description );
    }

    private void keyActionListView_ColumnClick( object sender, ColumnClickEventArgs e )
    {
      // Get the new sorting column. 
      ColumnHeader newSortedColumn = keyActionListView.Columns[ e.Column ];
      if ( newSortedColumn == null )
        return;

      // Tag holds the name of the KeyActionList property to sort by, set for each column in the
      // designer.
      String sortPropertyName = ( String )newSortedColumn.Tag;
      // Image 0 is the Ascending arrow and ListSortDirection.Ascending is 0. A column that shows
      // the ascending arrow therefore flips to Descending, and any other state goes to Ascending:
      // -1 gives Ascending (image 0), 0 gives Descending (image 1), 1 gives Ascending again.
      ListSortDirection sortDirection = ( newSortedColumn.ImageIndex == ( int )ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending );

      // Update arrows display.
      newSortedColumn.ImageIndex = newSortedColumn.ImageList.Images.IndexOfKey( sortDirection.ToString() );

      // Sort the list data.
      KeyActionList.Sort( sortPropertyName, sortDirection );
      // On repaint, rows are fetched again in the new order.
      keyActionListView.Invalidate();

      // Clears the arrows of the other columns, so at most one header shows a sort arrow.
      foreach ( ColumnHeader columnHeader in keyActionListView.Columns )
      {
        if ( columnHeader != newSortedColumn )
        {
          columnHeader.ImageIndex = -1;
        }
      }

      // Runs after ImageIndex is set, so the native header takes the new arrow.
      AlignColumnHeaderImageToRight( newSortedColumn );
    }

    private void keyActionListView_DoubleClick( object sender, EventArgs e )
    {
      if ( FocusedKeyAction != null )
      {
        OnEdit( FocusedKeyAction );
      }
    }

    private void keyActionListView_SelectedIndexChanged( object sender, EventArgs e )
    {
      // Edit and Delete need a selected row. Delete All needs at least one row, and in virtual
      // mode Items.Count reports VirtualListSize.
      editUltraButton.Enabled = ( keyActionListView.SelectedIndices.Count > 0 );
      deleteUltraButton.Enabled = ( keyActionListView.SelectedIndices.Count > 0 );
      deleteAllUltraButton.Enabled = ( keyActionListView.Items.Count > 0 );
    }

    private void ultraToolbarsManager_ToolClick( object sender, ToolClickEventArgs e )
    {
      if ( e.Tool == null || e.Tool.Key == null )
        return;

      // Each menu tool runs the same handler as its matching button.
      switch ( e.Tool.Key )
      {

        case "MAP_KEY":
          OnMapKey();
          break;

        case ToolEdit:
          OnEdit( FocusedKeyAction );
          break;

        case ToolDelete:
          OnDelete( FocusedKeyAction );
          break;

        case ToolDeleteAll:
          OnDeleteAll();
          break;

        default:
          // No other tools are used
          break;
      }
    }

    private void ultraToolbarsManager_BeforeToolDropdown( object sender, BeforeToolDropdownEventArgs e )
    {
      if ( e.Tool == null || e.Tool.Key == null )
        return;

      switch ( e.Tool.Key )
      {
        case ToolKeyactionlist:
          {
            PopupMenuTool popupMenu = e.Tool as PopupMenuTool;
            if ( popupMenu != null )
            {
              // Edit and Delete are enabled by whether the cursor is over a row when the menu
              // opens, not by the current selection.
              Point mousePosition = keyActionListView.PointToClient( Cursor.Position );
              ListViewItem currentItem = keyActionListView.GetItemAt( mousePosition.X, mousePosition.Y );

              ButtonTool editTool = ( ButtonTool )popupMenu.Tools[ ToolEdit ];
              ButtonTool deleteTool = ( ButtonTool )popupMenu.Tools[ ToolDelete ];
              ButtonTool deleteAllTool = ( ButtonTool )popupMenu.Tools[ ToolDeleteAll ];

              editTool.SharedProps.Enabled = ( currentItem != null );
              deleteTool.SharedProps.Enabled = ( currentItem != null );
              deleteAllTool.SharedProps.Enabled = ( keyActionListView.Items.Count > 0 );
            }
          }
          break;

        default:
          // No other tools are used
          break;
      }
    }

    #endregion

    #region Handle selected ACTION events

    private void mapKeyUltraButton_Click( object sender, EventArgs e )
    {
      OnMapKey();
    }

    private void editUltraButton_Click( object sender, EventArgs e )
    {
      OnEdit( FocusedKeyAction );
    }

    private void deleteUltraButton_Click( object sender, EventArgs e )
    {
      OnDelete( FocusedKeyAction );
    }

    private void deleteAllUltraButton_Click( object sender, EventArgs e )
    {
      OnDeleteAll();
    }

    #endregion

    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );

      try
      {
        // The wait cursor is shown only while the view is sized; the finally block restores the
        // cursor even if binding throws.
        Application.UseWaitCursor = true;
        DoBindings();
      }
      finally
      {
        Application.UseWaitCursor = false;
      }
    }

    protected override void OnClosing( CancelEventArgs e )
    {
      try
      {
        Application.UseWaitCursor = true;
        errorProvider.Clear();

        // When OK was chosen, e.Cancel is set to whether ValidateChildren failed, which keeps the
        // dialog open. The view is unbound for any other result, or when validation passes. A
        // close that is not OK leaves e.Cancel untouched.
        if ( ( DialogResult != DialogResult.OK ) || ( ( DialogResult == DialogResult.OK ) && ( e.Cancel = ( ValidateChildren() == false ) ) == false ) )
        {
          DoUnBindings();
        }
      }
      finally
      {
        Application.UseWaitCursor = false;
      }

      base.OnClosing( e );
    }

    private void OnMapKey()
    {
      using ( var mapKeyDialog = new MapKeyDialog() )
      {
        if ( mapKeyDialog.ShowDialog() != DialogResult.OK )
          return;

        // When the list already has an entry for the chosen key, that entry is edited instead of a
        // new one being added.
        var index = KeyActionList.IndexOf( mapKeyDialog.MappedKey );
        if ( index >= 0 )
        {
          // Focus is set before the edit dialog opens and again after it closes.
          FocusedKeyActionIndex = index;
          OnEdit( KeyActionList[ index ] );
          FocusedKeyActionIndex = index;
        }
        else
        {
          // The pending item gets defaults (SendCommand, empty argument and description). It is
          // committed with EndNew on OK or dropped with CancelNew otherwise; each call takes the
          // item's current index.
          var keyAction = KeyActionList.AddNew();
          keyAction.KeyCode = mapKeyDialog.MappedKey;
          keyAction.Action = KeyActionType.SendCommand;
          keyAction.Argument = string.Empty;
          keyAction.Description = string.Empty;

          using ( var keyActionDialog = new KeyActionDialog( keyAction ) )
          {
            if ( keyActionDialog.ShowDialog() == DialogResult.OK )
            {
              KeyActionList.EndNew( KeyActionList.IndexOf( keyAction ) );

              // The view grows only after the commit, so a cancelled item never gets a row.
              keyActionListView.VirtualListSize = KeyActionList.Count;
              FocusedKeyActionIndex = KeyActionList.IndexOf( keyAction );
            }
            else
            {
              KeyActionList.CancelNew( KeyActionList.IndexOf( keyAction ) );
            }
          }
        }
      }
    }

    /// <summary>
    /// A null action, as when nothing is focused, is ignored. On OK the view is only repainted, so
    /// its rows are read again from the list.
    /// </summary>
    private void OnEdit( KeyAction keyAction )
    {
      if ( keyAction == null )
        return;

      using ( var keyActionDialog = new KeyActionDialog( keyAction ) )
      {
        if ( keyActionDialog.ShowDialog() == DialogResult.OK )
        {
          keyActionListView.Invalidate();
        }
      }
    }

    private void OnDelete( KeyAction keyAction )
    {
      if ( keyAction == null )
        return;

      // The confirmation text names the key by its KeyCodeAsString.
      var result = MessageBox.Show( this, string.Format( AreYouSureYouWantToDeleteTheKeyAction, keyAction.KeyCodeAsString ), ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
      if ( result != DialogResult.Yes )
        return;

      KeyActionList.Remove( keyAction );

      // The view shrinks to the new Count. The buttons' state is then refreshed, because the
      // removed row may have been the selected one.
      keyActionListView.VirtualListSize = KeyActionList.Count;
      keyActionListView.Invalidate();
      keyActionListView_SelectedIndexChanged( keyActionListView, EventArgs.Empty );
    }

    private void OnDeleteAll()
    {
      // An empty list returns without asking for confirmation.
      if ( KeyActionList.Count <= 0 )
        return;

      var result = MessageBox.Show( this, AreYouSureYouWantToDeleteAllKeysActions, ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question );
      if ( result != DialogResult.Yes )
        return;

      // The view is emptied before the list is cleared, so it never holds more rows than the list
      // has entries.
      keyActionListView.VirtualListSize = 0;
      KeyActionList.Clear();
      keyActionListView_SelectedIndexChanged( keyActionListView, EventArgs.Empty );
    }
  }
}
