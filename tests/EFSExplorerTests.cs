using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BELNEZO.DeviceManager.Forms;
using BELNEZO.Forms.Dialogs;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Xunit;
using static DeviceManager.Tests.DeviceManagerFixture;

namespace DeviceManager.Tests
{
    /// <summary>
    /// The file-system explorer's jobs, run from View → FS Explorer against the simulated phone.
    /// Each test works in a folder of its own under the phone's efs/.
    /// </summary>
    [Collection("Device Manager")]
    public class EFSExplorerTests
    {
        private readonly DeviceManagerFixture dm;

        public EFSExplorerTests(DeviceManagerFixture dm)
        {
            this.dm = dm;
        }

        [Fact]
        public void BrowseExpandLevelUpRefreshAndViewStyle()
        {
            string dir = PhoneFolder("browse");
            Directory.CreateDirectory(Path.Combine(dir, "inner", "deep"));
            File.WriteAllBytes(Path.Combine(dir, "data.bin"), new byte[1234]);
            EFSExplorerTool efs = Explorer();
            ListView list = Field<ListView>(efs, "ulvList");
            UltraTree tree = Field<UltraTree>(efs, "utTree");

            Enter(efs, "browse");
            WaitForNames(list, "inner", "data.bin");
            UltraTreeNode node = dm.OnUi(() => tree.ActiveNode);
            Assert.Equal("//browse", node.Key);
            // Expanding "inner" in the tree asks the phone for its folders.
            dm.OnUi(() => tree.GetNodeByKey("//browse/inner").Expanded = true);
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => tree.GetNodeByKey("//browse/inner/deep") != null), "inner to expand");

            Tool(efs, "LIST_VIEW_STYLE_DETAIL");
            Assert.Equal(View.Details, dm.OnUi(() => list.View));
            Assert.Equal(new[] { "File", "1,234" }, dm.OnUi(() => Row(list, "data.bin").Skip(1).Take(2).ToArray()));
            Assert.Equal("Size", dm.OnUi(() => list.Columns[2].Text));
            Tool(efs, "LIST_VIEW_STYLE_LIST");
            Assert.Equal(View.List, dm.OnUi(() => list.View));

            File.WriteAllText(Path.Combine(dir, "new.txt"), "x");
            Tool(efs, "LIST_FOLDER_REFRESH");
            WaitForNames(list, "inner", "data.bin", "new.txt");
            Tool(efs, "TREE_LEVEL_UP");
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Names(list).Contains("browse")), "the root's list");
            Assert.True(dm.OnUi(() => tree.ActiveNode.IsRootLevelNode));
            dm.OnUi(() => efs.Close());
        }

        [Fact]
        public void NewFolderIsMadeOnThePhoneAndListed()
        {
            string dir = PhoneFolder("create");
            EFSExplorerTool efs = Explorer();
            ListView list = Field<ListView>(efs, "ulvList");
            Enter(efs, "create");

            ContextMenu(list, null, "LIST_FOLDER_NEW", () => Commit(list, "made"));

            WaitForNames(list, "made");
            Assert.True(Directory.Exists(Path.Combine(dir, "made")));
            dm.OnUi(() => efs.Close());
        }

        [Fact]
        public void RenameAFileFromTheMenuAndAFolderInPlace()
        {
            string dir = PhoneFolder("rename");
            Directory.CreateDirectory(Path.Combine(dir, "box"));
            File.WriteAllText(Path.Combine(dir, "old.txt"), "text");
            EFSExplorerTool efs = Explorer();
            ListView list = Field<ListView>(efs, "ulvList");
            Enter(efs, "rename");
            WaitForNames(list, "box", "old.txt");

            ContextMenu(list, "old.txt", "LIST_FILE_RENAME", () => Commit(list, "new.txt"));
            WaitForNames(list, "box", "new.txt");
            // The list now edits labels in place: the user clicks the folder's name, types and
            // presses Enter.
            Settle();
            dm.OnUi(() =>
            {
                list.Items["//rename/box"].BeginEdit();
                Commit(list, "crate");
            });
            WaitForNames(list, "crate", "new.txt");
            Assert.Equal("text", File.ReadAllText(Path.Combine(dir, "new.txt")));
            Assert.True(Directory.Exists(Path.Combine(dir, "crate")));
            dm.OnUi(() => efs.Close());
        }

        [Fact]
        public void DeleteAFileASelectionAFolderAndAFolderThePhoneRefuses()
        {
            string dir = PhoneFolder("delete");
            foreach (string name in new[] { "gone", "keep" })
                Directory.CreateDirectory(Path.Combine(dir, name));
            foreach (string name in new[] { "a.txt", "b.txt", "c.txt" })
                File.WriteAllText(Path.Combine(dir, name), name);
            EFSExplorerTool efs = Explorer();
            ListView list = Field<ListView>(efs, "ulvList");
            Enter(efs, "delete");
            WaitForNames(list, "gone", "keep", "a.txt", "b.txt", "c.txt");

            ContextMenu(list, "a.txt", "LIST_FILE_DELETE");
            Assert.Contains("'a.txt'", Answer("Confirm File Delete", "Yes"));
            WaitForNames(list, "gone", "keep", "b.txt", "c.txt");
            // Two files selected, then the Del key.
            dm.OnUi(() =>
            {
                list.Items["//delete/b.txt"].Selected = list.Items["//delete/c.txt"].Selected = true;
                list.BeginInvoke(new Action(() => Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Delete))));
            });
            Assert.Contains("these 2 items", Answer("Confirm Multiple Delete", "Yes"));
            WaitForNames(list, "gone", "keep");
            ContextMenu(list, "keep", "LIST_FOLDER_DELETE");
            Answer("Confirm Delete Folder", "Yes");
            WaitForNames(list, "gone");
            // The phone refuses a folder that is no longer there.
            Directory.Delete(Path.Combine(dir, "gone"));
            ContextMenu(list, "gone", "LIST_FOLDER_DELETE");
            Answer("Confirm Delete Folder", "Yes");

            Assert.Contains("Failed: Delete Directory", Answer("Operation Failed", "OK"));
            Assert.Empty(Directory.GetFileSystemEntries(dir));
            dm.OnUi(() => efs.Close());
        }

        [Fact]
        public void PropertiesShowTheFileAndApplyReadOnly()
        {
            string dir = PhoneFolder("props");
            File.WriteAllText(Path.Combine(dir, "p.txt"), "12345");
            EFSExplorerTool efs = Explorer();
            ListView list = Field<ListView>(efs, "ulvList");
            Enter(efs, "props");
            WaitForNames(list, "p.txt");

            ContextMenu(list, "p.txt", "LIST_FILE_PROPERTIES");
            EFSEntryPropertiesDialog dialog = dm.WaitForForm<EFSEntryPropertiesDialog>();
            dm.OnUi(() =>
            {
                Assert.Equal("p.txt", Field<Control>(dialog, "ulNameValue").Text);
                Assert.Equal("5 bytes", Field<Control>(dialog, "ulSizeValue").Text);
                Assert.True(Field<RadioButton>(dialog, "fullAttrRb").Checked);
                Field<RadioButton>(dialog, "readonlyAttrRb").Checked = true;
                Field<IButtonControl>(dialog, "ubOk").PerformClick();
            });

            // The phone answers with the file's new attributes and mode.
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Row(list, "p.txt")[3].StartsWith("r")), "the read-only attribute");
            Assert.Equal("100444", dm.OnUi(() => Row(list, "p.txt")[5]));
            dm.OnUi(() => efs.Close());
        }

        [Fact]
        public void UploadFromTheFilePickerAndByDroppingFiles()
        {
            string dir = PhoneFolder("upload");
            string local = Directory.CreateDirectory(Path.Combine(dm.Home, "to-phone")).FullName;
            File.WriteAllText(Path.Combine(local, "a.txt"), "alpha");
            byte[] big = new byte[1 << 18];
            new Random(8).NextBytes(big);
            File.WriteAllBytes(Path.Combine(local, "big.bin"), big);
            Directory.CreateDirectory(Path.Combine(local, "dropped"));
            File.WriteAllText(Path.Combine(local, "dropped", "c.txt"), "gamma");
            EFSExplorerTool efs = Explorer();
            ListView list = Field<ListView>(efs, "ulvList");
            Enter(efs, "upload");

            // The user opens the picker at the PC folder, picks two files and clicks Open.
            dm.OnUi(() => Field<OpenFileDialog>(efs, "ofdUpload").InitialDirectory = local);
            ContextMenu(list, null, "LIST_UPLOAD");
            Pick("Upload File", 3, string.Format("\"{0}\" \"{1}\"", Path.Combine(local, "a.txt"), Path.Combine(local, "big.bin")));
            EFSFileCopyProgressDialog progress = dm.WaitForForm<EFSFileCopyProgressDialog>();
            DeviceManagerFixture.WaitFor(() => !dm.OnUi(() => progress.Visible), "the upload to end", 60);
            WaitForNames(list, "a.txt", "big.bin");
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(dir, "a.txt")));
            Assert.Equal(big, File.ReadAllBytes(Path.Combine(dir, "big.bin")));

            // A folder dragged from the PC and dropped on the list's empty space.
            dm.OnUi(() =>
            {
                DataObject data = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(local, "dropped") });
                Point p = list.PointToScreen(new Point(list.ClientSize.Width - 30, list.ClientSize.Height - 30));
                DragEventArgs over = new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.None);
                Raise(list, "OnDragOver", over);
                Assert.Equal(DragDropEffects.Copy, over.Effect);
                Raise(list, "OnDragDrop", new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            });
            DeviceManagerFixture.WaitFor(() => File.Exists(Path.Combine(dir, "dropped", "c.txt")) && File.ReadAllText(Path.Combine(dir, "dropped", "c.txt")) == "gamma", "the dropped folder on the phone");
            WaitForNames(list, "dropped", "a.txt", "big.bin");
            dm.OnUi(() => efs.Close());
        }

        [Fact]
        public void DownloadAFileAndAFolderIntoALocalFolder()
        {
            string dir = PhoneFolder("download");
            byte[] data = new byte[70000];
            new Random(9).NextBytes(data);
            File.WriteAllBytes(Path.Combine(dir, "f.bin"), data);
            Directory.CreateDirectory(Path.Combine(dir, "sub", "deeper"));
            File.WriteAllText(Path.Combine(dir, "sub", "deeper", "g.txt"), "in a folder");
            string local = Path.Combine(dm.Home, "from-phone");
            if (Directory.Exists(local))
                Directory.Delete(local, true);
            // Two of the files can't be made on the PC, as folders stand in their place.
            foreach (string name in new[] { "a.txt", "b.txt" })
            {
                File.WriteAllText(Path.Combine(dir, "sub", name), name);
                Directory.CreateDirectory(Path.Combine(local, "sub", name));
            }
            EFSExplorerTool efs = Explorer();
            ListView list = Field<ListView>(efs, "ulvList");
            Enter(efs, "download");
            WaitForNames(list, "sub", "f.bin");

            dm.OnUi(() => list.Items["//download/sub"].Selected = list.Items["//download/f.bin"].Selected = true);
            ContextMenu(list, "f.bin", "LIST_DOWNLOAD");
            PickFolder(efs, local);
            // Each is reported, and the rest of the download goes on.
            for (int i = 0; i < 2; i++)
                Assert.Contains("Cannot create file", Answer("Operation Failed", "OK"));

            DeviceManagerFixture.WaitFor(() => File.Exists(Path.Combine(local, "sub", "deeper", "g.txt")) && File.Exists(Path.Combine(local, "f.bin")) && new FileInfo(Path.Combine(local, "f.bin")).Length == data.Length, "the files on the PC");
            DeviceManagerFixture.WaitFor(() => !dm.OnUi(() => Application.OpenForms.OfType<EFSFileCopyProgressDialog>().Any(f => f.Visible)), "the download to end");
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(local, "f.bin")));
            Assert.Equal("in a folder", File.ReadAllText(Path.Combine(local, "sub", "deeper", "g.txt")));
            dm.OnUi(() => efs.Close());
        }

        [Fact]
        public void CancelARunningDownload()
        {
            string dir = PhoneFolder("cancel");
            File.WriteAllBytes(Path.Combine(dir, "huge.bin"), new byte[24 << 20]);
            string local = Directory.CreateDirectory(Path.Combine(dm.Home, "cancelled")).FullName;
            string copy = Path.Combine(local, "huge.bin");
            if (File.Exists(copy))
                File.Delete(copy);
            EFSExplorerTool efs = Explorer();
            ListView list = Field<ListView>(efs, "ulvList");
            Enter(efs, "cancel");

            ContextMenu(list, "huge.bin", "LIST_DOWNLOAD");
            PickFolder(efs, local);
            EFSFileCopyProgressDialog progress = dm.WaitForForm<EFSFileCopyProgressDialog>();
            DeviceManagerFixture.WaitFor(() => File.Exists(copy) && new FileInfo(copy).Length > 0, "the download to start");
            dm.OnUi(() => Field<IButtonControl>(progress, "ubCancel").PerformClick());

            string log = Path.Combine(dm.PhoneDir, "phone.log");
            DeviceManagerFixture.WaitFor(() => File.ReadAllText(log).Contains("download //cancel/huge.bin aborted by the program"), "the phone to abort");
            Assert.False(dm.OnUi(() => progress.Visible));
            long length = new FileInfo(copy).Length;
            System.Threading.Thread.Sleep(500);
            Assert.Equal(length, new FileInfo(copy).Length);
            Assert.True(length < 24 << 20);
            // An answer already on its way when the transfer was cancelled may be reported.
            dm.OnUi(() =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Operation Failed").ToArray())
                    box.Close();
                efs.Close();
            });
        }

        // ---- helpers ----

        /// <summary>A fresh folder of this name in the phone's file system.</summary>
        private string PhoneFolder(string name)
        {
            string dir = Path.Combine(dm.PhoneDir, "efs", name);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            return Directory.CreateDirectory(dir).FullName;
        }

        /// <summary>Connects and opens View → FS Explorer.</summary>
        private EFSExplorerTool Explorer()
        {
            dm.Connect();
            dm.Click("FS_EXPLORER");
            EFSExplorerTool efs = dm.WaitForForm<EFSExplorerTool>();
            UltraTree tree = Field<UltraTree>(efs, "utTree");
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => tree.Nodes.Count > 0), "the phone's root in the tree");
            return efs;
        }

        /// <summary>Activates the phone's root in the tree, refreshes it and double-clicks the
        /// folder in the list, as the user would.</summary>
        private void Enter(EFSExplorerTool efs, string folder)
        {
            ListView list = Field<ListView>(efs, "ulvList");
            UltraTree tree = Field<UltraTree>(efs, "utTree");
            // One listing of the root at a time: a late one would rebuild the root's branches.
            if (dm.OnUi(() => tree.ActiveNode == tree.Nodes[0]))
                Tool(efs, "LIST_FOLDER_REFRESH");
            else
                dm.OnUi(() => tree.ActiveNode = tree.Nodes[0]);
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => list.Items.ContainsKey("//" + folder)), folder + " in the root's list");
            Settle();
            dm.OnUi(() =>
            {
                list.FocusedItem = list.Items["//" + folder];
                Raise(list, "OnDoubleClick", EventArgs.Empty);
            });
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => tree.ActiveNode.Key == "//" + folder && !list.Items.ContainsKey("//" + folder)), "the list of " + folder);
            Settle();
        }

        /// <summary>Waits for the file picker with this title to list the folder's entries, types
        /// the file names and clicks Open, as the user would. (Mono's picker fills its list on a
        /// thread of its own; Open while that thread still delivers can hang the picker.)</summary>
        private void Pick(string title, int entries, string fileNames)
        {
            Form form = null;
            DeviceManagerFixture.WaitFor(() => (form = dm.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible))) != null, title);
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Controls(form).OfType<ListView>().Any(l => l.Items.Count == entries)), "the picker's list");
            dm.OnUi(() =>
            {
                Controls(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileNames;
                Controls(form).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
        }

        /// <summary>Waits for the explorer's folder picker, picks the folder (its SelectedPath,
        /// which the picker opens at) and clicks OK.</summary>
        private void PickFolder(EFSExplorerTool efs, string folder)
        {
            Form form = null;
            DeviceManagerFixture.WaitFor(() => (form = dm.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Browse For Folder" && f.Visible))) != null, "the folder picker");
            dm.OnUi(() =>
            {
                Field<FolderBrowserDialog>(efs, "fbdDownload").SelectedPath = folder;
                Controls(form).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
        }

        /// <summary>Types a name into the list's label editor and presses Enter. Runs on the UI
        /// thread in the same turn as the edit began: under Xvfb, with no window manager, a later
        /// turn may see the editor lose its focus, which ends the edit as it was.</summary>
        private static void Commit(ListView list, string text)
        {
            // Mono's ListView keeps its editor in its item area, out of the Controls collection.
            TextBox box = Field<TextBox>(Field<Control>(list, "item_control"), "edit_text_box");
            Assert.True(box.Visible, "the label editor");
            box.Text = text;
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        /// <summary>Waits until the phone has answered what was asked and the answers are
        /// handled: its log stands still, then the UI thread has run what was queued before.
        /// Mono's ListView ends a label edit with Application.DoEvents, so an answer handled there
        /// would empty the list under the edit.</summary>
        private void Settle()
        {
            string log = Path.Combine(dm.PhoneDir, "phone.log");
            long before;
            do
            {
                before = File.Exists(log) ? new FileInfo(log).Length : 0;
                System.Threading.Thread.Sleep(300);
                dm.OnUi(() => { });
            }
            while ((File.Exists(log) ? new FileInfo(log).Length : 0) != before);
        }

        /// <summary>Clicks the explorer's toolbar item for this tool key.</summary>
        private void Tool(EFSExplorerTool efs, string key)
        {
            dm.OnUi(() => Items(efs).First(i => Key(i) == key).PerformClick());
        }

        /// <summary>Right-clicks the list on the named item (null: on its empty space) and
        /// clicks the context menu's item for this key. The click is posted, so a modal window
        /// that it opens does not block the caller; or, given then, it is made at once and then
        /// runs in the same turn of the UI thread.</summary>
        private void ContextMenu(ListView list, string name, string key, Action then = null)
        {
            Settle();
            dm.OnUi(() =>
            {
                ListViewItem target = list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name);
                Rectangle r = target != null ? target.GetBounds(ItemBoundsPortion.Label) : new Rectangle(list.ClientSize.Width - 30, list.ClientSize.Height - 30, 10, 10);
                Point p = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
                Assert.True(name == null || target != null, name);
                Cursor.Position = list.PointToScreen(p);
                if (target != null)
                    list.FocusedItem = target;
                list.ContextMenuStrip.Show(list, p);
                ToolStripItem item = DeviceManagerFixture.Items(list.ContextMenuStrip.Items).First(i => Key(i) == key);
                Assert.True(item.Enabled, key);
                if (then == null)
                {
                    list.BeginInvoke(new Action(item.PerformClick));
                    return;
                }
                item.PerformClick();
                then();
            });
        }

        /// <summary>Waits for a message box with this title, clicks its button and returns its
        /// message.</summary>
        private string Answer(string title, string button)
        {
            Form form = null;
            DeviceManagerFixture.WaitFor(() => (form = dm.OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible))) != null, title);
            return dm.OnUi(() =>
            {
                // Mono's MessageBox draws its message itself; it keeps it in msgbox_text.
                string text = Field<string>(form, "msgbox_text");
                ((IButtonControl)Controls(form).OfType<ButtonBase>().First(b => b.Text.Replace("&", "") == button)).PerformClick();
                return text;
            });
        }

        private void WaitForNames(ListView list, params string[] names)
        {
            DeviceManagerFixture.WaitFor(() => dm.OnUi(() => Names(list).SequenceEqual(names)), string.Join(", ", names));
        }

        private static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private static string[] Row(ListView list, string name)
        {
            return list.Items.Cast<ListViewItem>().First(i => i.Text == name).SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>Raises a control's event through its protected On... method, as the control
        /// does for the mouse or key input it stands for.</summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        private static string Key(ToolStripItem item)
        {
            return item.Tag is ToolBase ? ((ToolBase)item.Tag).Key : null;
        }

        private static IEnumerable<ToolStripItem> Items(Control control)
        {
            return Controls(control).OfType<ToolStrip>().SelectMany(s => DeviceManagerFixture.Items(s.Items));
        }

    }
}
