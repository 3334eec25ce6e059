/*
 * Exercises the archive window end to end. Each test gets a fresh temporary folder of five text
 * files in nested folders and packs it into a zip or tar with SharpCompress, or into a gzipped tar
 * with the system tar and gzip tools. It then opens the result in a frmArchive, either shown on
 * its own or through frmMain's start screen, and checks the listed names, the folder tree,
 * extraction, drops and drags. Forms shown through Open are kept so Dispose can dispose them
 * before deleting the folder. Results are read back from disk, or by reopening the archive with
 * SharpCompress, rather than trusted from the window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cake3;
using FileEyes.Controls;
using SharpCompress.Archives;
using SharpCompress.Archives.Tar;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using Xunit;

namespace FileEyes.Tests
{
    public class ArchiveTests : IDisposable
    {
        /// <summary>
        /// A Guid-named folder per instance; xUnit builds the class anew for each test, so no two
        /// tests share archives, extraction targets or dropped files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "fe-archive-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Forms shown through Open, disposed in Dispose; forms opened via frmMain are left to
        /// main.Close and its using block instead.
        /// </summary>
        readonly List<Form> forms = new List<Form>();

        /// <summary>
        /// Writes five files: two at the root and three under docs, docs/deep and src. Each holds
        /// "text of " plus its relative path with forward slashes, which is the text the content
        /// checks expect, e.g. "text of docs/deep/notes.txt". Sorted by name they are guide, main,
        /// notes, readme, zeta, the order the listing asserts expect.
        /// </summary>
        public ArchiveTests()
        {
            string content = Path.Combine(folder, "content");
            foreach (string name in new[] { "zeta.txt", "readme.txt", "docs/guide.txt", "docs/deep/notes.txt", "src/main.cs" })
            {
                // For "docs/deep/notes.txt" this creates content/docs/deep with its parents; for a
                // root file it is content itself.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(content, name)));
                File.WriteAllText(Path.Combine(content, name), "text of " + name);
            }
        }

        /// <summary>
        /// Disposes the forms first, then deletes the whole folder recursively, archives and
        /// outputs included.
        /// </summary>
        public void Dispose()
        {
            foreach (Form form in forms)
                form.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Packs the content folder into folder/name. A name ending in ".tar" gives an uncompressed
        /// tar ("b.tar" gets CompressionType.None); any other name gives a Deflate zip ("a.zip").
        /// Entry keys are relative paths such as "docs/guide.txt", which Entries later reads back.
        /// </summary>
        string MakeArchive(string name)
        {
            string path = Path.Combine(folder, name);
            using (IWritableArchive archive = name.EndsWith(".tar") ? (IWritableArchive)TarArchive.Create() : ZipArchive.Create())
            {
                archive.AddAllFromDirectory(Path.Combine(folder, "content"));
                archive.SaveTo(path, new SharpCompress.Writers.WriterOptions(name.EndsWith(".tar") ? CompressionType.None : CompressionType.Deflate));
            }
            return path;
        }

        /// <summary>
        /// Shows a frmArchive for path at a fixed screen spot, (200, 100), and records it for
        /// disposal.
        /// </summary>
        frmArchive Open(string path)
        {
            frmArchive form = new frmArchive(path);
            forms.Add(form);
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(200, 100);
            form.Show();
            return form;
        }

        /// <summary>
        /// Reads each shown item's text by index up to VirtualListSize, so the result keeps the
        /// list's display order; an empty list gives an empty array.
        /// </summary>
        static string[] Listed(frmArchive form)
        {
            FileList list = Ui.Get<FileList>(form, "lvFileList");
            return Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].Text).ToArray();
        }

        /// <summary>
        /// Expands node before reading its children so that they are filled in; an empty array
        /// means the folder has no subfolders.
        /// </summary>
        static string[] Subfolders(TreeNode node)
        {
            node.Expand();
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Starts at the tree's first root node, "{Folders}" in the first test, and descends by
        /// name, expanding each level before searching it. Single throws if a name is missing or
        /// appears twice, failing the test at that step. With no names it returns the root.
        /// </summary>
        static TreeNode Node(frmArchive form, params string[] path)
        {
            TreeNode node = Ui.Get<FolderTree>(form, "tvFolderTree").Nodes[0];
            foreach (string name in path)
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            }
            return node;
        }

        /// <summary>
        /// Reopens the archive file itself to see what was written, independent of the window: the
        /// sorted keys of non-directory entries, such as "docs/z.txt".
        /// </summary>
        static string[] Entries(string archivePath)
        {
            using (IArchive archive = ArchiveFactory.Open(archivePath))
                return archive.Entries.Where(e => !e.IsDirectory).Select(e => e.Key).OrderBy(k => k).ToArray();
        }

        /// <summary>
        /// Builds a file drop of paths aimed at the centre of bounds, turned into screen
        /// coordinates because DragEventArgs carries screen points. Key state is 0, and both
        /// allowed and current effects are Copy. For bounds (10, 20, 100, 16) the client point is
        /// (60, 28).
        /// </summary>
        static DragEventArgs DropOn(Control target, Rectangle bounds, params string[] paths)
        {
            Point point = target.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            return new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, point.X, point.Y, DragDropEffects.Copy, DragDropEffects.Copy);
        }

        [Fact]
        public void ArchiveFromTheStartScreenListsEveryFileByNameAndItsFolders()
        {
            string path = MakeArchive("a.zip");
            using (frmMain main = new frmMain())
            {
                Ui.OpenFromStartScreen(main, path);

                frmArchive form = main.MdiChildren.OfType<frmArchive>().Single();
                // The root lists files from every depth by name alone; folders appear only in the
                // tree.
                Assert.Equal(new[] { "guide.txt", "main.cs", "notes.txt", "readme.txt", "zeta.txt" }, Listed(form));
                Assert.Equal("{Folders}", Node(form).Text);
                Assert.Equal(new[] { "docs", "src" }, Subfolders(Node(form)));
                Assert.Equal(new[] { "deep" }, Subfolders(Node(form, "docs")));
                Assert.Empty(Subfolders(Node(form, "src")));
                Assert.True(Ui.Get<Button>(form, "btnExtract").Enabled);
                main.Close();
            }
        }

        [Fact]
        public void GzippedTarFromTheStartScreenListsAndExtractsTheTarsFilesWhileAPlainGzipListsItsOne()
        {
            string content = Path.Combine(folder, "content");
            string path = Path.Combine(folder, "box.tar.gz");
            // GNU tar names the entries of "." such as "./docs/guide.txt".
            Process.Start("tar", "czf " + path + " -C " + content + " .").WaitForExit();
            // gzip -k keeps readme.txt and writes readme.txt.gz beside it. This must come after
            // the tar, or the tar would hold six files and the count of five below would fail.
            Process.Start("gzip", "-k " + Path.Combine(content, "readme.txt")).WaitForExit();
            using (frmMain main = new frmMain())
            {
                Ui.OpenFromStartScreen(main, path);

                frmArchive form = main.MdiChildren.OfType<frmArchive>().Single();
                // The "./" prefix of GNU tar's entries does not show: the names and folders match
                // those of the zip.
                Assert.Equal(new[] { "guide.txt", "main.cs", "notes.txt", "readme.txt", "zeta.txt" }, Listed(form));
                Assert.Equal(new[] { "docs", "src" }, Subfolders(Node(form)));
                Assert.Equal(new[] { "deep" }, Subfolders(Node(form, "docs")));
                string target = Path.Combine(folder, "out");
                Ui.Get<TextBox>(form, "tbExtractTo").Text = target;
                Ui.Click(form, "btnExtract_Click");
                Ui.WaitFor(() => Ui.Get<Label>(form, "labelProgress").Text == " DONE ");
                Assert.Equal("text of docs/deep/notes.txt", File.ReadAllText(Path.Combine(target, "docs", "deep", "notes.txt")));
                Assert.Equal(5, Directory.GetFiles(target, "*", SearchOption.AllDirectories).Length);
                Assert.Equal(100, Ui.Get<ProgressBar>(form, "pBar").Value);

                // A plain .gz opens as a list of one entry, the file inside without ".gz".
                Ui.AnswerFileDialog(Path.Combine(content, "readme.txt.gz"));
                Ui.Click(form, "btnOpen_Click");
                Assert.Equal(new[] { "readme.txt" }, Listed(form));
                main.Close();
            }
        }

        [Fact]
        public void SelectingAFolderListsItsFilesAndTheRootListsAllAgain()
        {
            frmArchive form = Open(MakeArchive("a.zip"));
            FolderTree tree = Ui.Get<FolderTree>(form, "tvFolderTree");
            CheckBox subFolders = Ui.Get<CheckBox>(form, "chkSubFolder");
            Assert.False(subFolders.Enabled);

            // With the subfolder box unchecked, docs lists only its own file; checking the box
            // adds deep/notes.txt.
            tree.SelectedNode = Node(form, "docs");
            Assert.Equal(new[] { "guide.txt" }, Listed(form));
            Assert.True(subFolders.Enabled);

            subFolders.Checked = true;
            Assert.Equal(new[] { "guide.txt", "notes.txt" }, Listed(form));
            tree.SelectedNode = Node(form, "docs", "deep");
            Assert.Equal(new[] { "notes.txt" }, Listed(form));

            // Back at the root, all five files show again and the box is disabled.
            tree.SelectedNode = Node(form);
            Assert.Equal(5, Listed(form).Length);
            Assert.False(subFolders.Enabled);
        }

        [Fact]
        public void OpenButtonOpensATarThatListsButTakesNoAdditions()
        {
            frmArchive form = Open(MakeArchive("a.zip"));
            string tar = MakeArchive("b.tar");
            string[] archivers;
            // OpenFilter yields "description|pattern" pairs and, through archivers, the archiver
            // names in the same order. A dialog's filter index is 1-based, so tar's pattern sits
            // at 2 * tarEntry - 1. If tar is the third archiver, tarEntry is 3 and its pattern is
            // filter[5].
            string[] filter = Cakdir3.OpenFilter(out archivers).Split('|');
            int tarEntry = Array.IndexOf(archivers, "tar") + 1;
            Assert.Equal("*.tar", filter[2 * tarEntry - 1]);

            Ui.AnswerFileDialog(tar, tarEntry);
            Ui.Click(form, "btnOpen_Click");

            Assert.EndsWith("b.tar", form.Text);
            Assert.Equal(new[] { "guide.txt", "main.cs", "notes.txt", "readme.txt", "zeta.txt" }, Listed(form));
            Assert.True(form.CanExtract);
            Assert.False(form.CanAdd);
            FolderTree tree = Ui.Get<FolderTree>(form, "tvFolderTree");
            // A drag over the root while a tar is open is refused, matching CanAdd being false;
            // extraction from the tar still works below.
            DragEventArgs drop = DropOn(tree, Node(form).Bounds, Path.Combine(folder, "content", "zeta.txt"));
            Ui.Call(tree, "FolderTree_DragOver", tree, drop);
            Assert.Equal(DragDropEffects.None, drop.Effect);

            Ui.Get<TextBox>(form, "tbExtractTo").Text = Path.Combine(folder, "untarred");
            Ui.Click(form, "btnExtract_Click");
            Ui.WaitFor(() => Ui.Get<Label>(form, "labelProgress").Text == " DONE ");
            Assert.Equal("text of src/main.cs", File.ReadAllText(Path.Combine(folder, "untarred", "src", "main.cs")));
        }

        [Fact]
        public void ExtractWritesEveryFileWithItsFoldersAndShowsDone()
        {
            frmArchive form = Open(MakeArchive("a.zip"));
            TextBox extractTo = Ui.Get<TextBox>(form, "tbExtractTo");
            // The browse dialog's answer becomes the target text; the test then replaces it with a
            // fresh subfolder, out.
            Ui.AnswerFileDialog(folder);
            Ui.Click(form, "butBrowse_Click");
            Assert.Equal(folder, extractTo.Text);
            string target = Path.Combine(folder, "out");
            extractTo.Text = target;

            Ui.Click(form, "btnExtract_Click");

            Ui.WaitFor(() => Ui.Get<Label>(form, "labelProgress").Text == " DONE ");
            Assert.Equal("text of docs/deep/notes.txt", File.ReadAllText(Path.Combine(target, "docs", "deep", "notes.txt")));
            Assert.Equal(5, Directory.GetFiles(target, "*", SearchOption.AllDirectories).Length);
            Assert.True(Ui.Get<Panel>(form, "panelProgress").Visible);
            Assert.Equal(100, Ui.Get<ProgressBar>(form, "pBar").Value);
            string messages = Ui.Get<TextBox>(form, "tbMessage").Text;
            // Log lines use the backslash path with a leading backslash, not the zip's
            // forward-slash key.
            Assert.Contains("Extracting \\docs\\deep\\notes.txt", messages);
            Assert.Contains("Extraction Complete...", messages);
            Assert.True(Ui.Get<Button>(form, "btnExtract").Enabled);
        }

        [Fact]
        public void FilesDroppedOnAFolderOrOnTheListAreAddedThereAndTheViewReloads()
        {
            string archive = MakeArchive("a.zip");
            frmArchive form = Open(archive);
            string drop = Path.Combine(folder, "drop");
            Directory.CreateDirectory(Path.Combine(drop, "sub"));
            File.WriteAllText(Path.Combine(drop, "x.txt"), "x");
            File.WriteAllText(Path.Combine(drop, "sub", "y.txt"), "y");
            File.WriteAllText(Path.Combine(folder, "z.txt"), "z");
            FolderTree tree = Ui.Get<FolderTree>(form, "tvFolderTree");

            // A folder and a file are dropped on docs together: the folder arrives with its tree
            // under docs/drop, and the file straight under docs.
            DragEventArgs onDocs = DropOn(tree, Node(form, "docs").Bounds, drop, Path.Combine(folder, "z.txt"));
            Ui.Call(tree, "FolderTree_DragEnter", tree, onDocs);
            Ui.Call(tree, "FolderTree_DragOver", tree, onDocs);
            Assert.Equal(DragDropEffects.Copy, onDocs.Effect);
            Ui.Call(tree, "FolderTree_DragDrop", tree, onDocs);

            Assert.Contains("docs/drop/sub/y.txt", Entries(archive));
            Assert.Contains("docs/drop/x.txt", Entries(archive));
            Assert.Contains("docs/z.txt", Entries(archive));
            // Eight files: the five originals plus x.txt, y.txt and z.txt, all shown at the root.
            Assert.Equal(8, Listed(form).Length);
            Assert.Equal(new[] { "deep", "drop" }, Subfolders(Node(form, "docs")));

            tree.SelectedNode = Node(form, "src");
            FileList list = Ui.Get<FileList>(form, "lvFileList");
            // A drop on the list, not on a node, goes to the folder selected in the tree, src.
            // z.txt then sits in both docs and src, giving nine entries.
            Ui.Call(list, "FileList_DragDrop", list, DropOn(list, list.ClientRectangle, Path.Combine(folder, "z.txt")));

            Assert.Contains("src/z.txt", Entries(archive));
            Assert.Equal(9, Entries(archive).Length);
            Assert.Contains("z.txt", Listed(form));
        }

        [Fact]
        public void DraggingAFolderOutHandsOverItsFilesExtractedToATemporaryFolder()
        {
            frmArchive form = Open(MakeArchive("a.zip"));
            FolderTree tree = Ui.Get<FolderTree>(form, "tvFolderTree");
            // Under Xvfb no button is held, so the drag drops at once where the pointer is: on a
            // button, which takes no drop.
            Button open = Ui.Get<Button>(form, "btnOpen");
            Cursor.Position = open.PointToScreen(new Point(open.Width / 2, open.Height / 2));

            // The node grabbed is dragged, not the one selected.
            tree.SelectedNode = Node(form, "src");
            Ui.Call(tree, "FolderTree_ItemDrag", tree, new ItemDragEventArgs(MouseButtons.Left, Node(form, "docs")));
            // dataObj is read after ItemDrag returns, since the drag ends at once on the button
            // under the pointer.
            string[] dropped = (string[])Ui.Get<CakDataObject>(tree, "dataObj").GetData(DataFormats.FileDrop);

            Assert.Single(dropped);
            // The one dropped path is the docs folder, extracted with its subfolder: guide.txt and
            // deep/notes.txt, nothing from src.
            Assert.Equal("text of docs/deep/notes.txt", File.ReadAllText(dropped[0] + "/deep/notes.txt"));
            Assert.True(File.Exists(dropped[0] + "/guide.txt"));
            Assert.Equal(2, Directory.GetFiles(dropped[0], "*", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void AnArchiveThatCannotBeReadListsNothingAndCannotBeExtracted()
        {
            string path = Path.Combine(folder, "broken.zip");
            // Plain text under a .zip name: opening it must not throw, the list stays empty and
            // extraction stays off.
            File.WriteAllText(path, "not an archive");

            frmArchive form = Open(path);

            Assert.Empty(Listed(form));
            Assert.False(form.CanExtract);
            Assert.False(Ui.Get<Button>(form, "btnExtract").Enabled);
        }
    }
}
