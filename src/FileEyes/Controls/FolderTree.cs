/*
 * Shows an archive's folders as a lazily filled tree under one root node, and links that tree to
 * the archive's content list and to shell drag and drop. Selecting or expanding a node points the
 * content list at that folder. Dragging a node out hands the shell a data object built from the
 * archive name, the paths and the extract password. Dropping files on a node adds them to the
 * archive through AddFiles and then raises OnReloadRequired. The isDragging flag, set while an
 * outside file drag is over the tree, stops drag-driven expansion from changing the listed folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cake3;

namespace FileEyes.Controls
{
    public class FolderTree : TreeView
    {
        private Cakdir3 cakdir = null;
        private ContentList contentList = null;
        /// <summary>
        /// True from a file drag entering the tree until it leaves or drops, so that
        /// hover-expansion and selection leave the content list's folder alone.
        /// </summary>
        private bool isDragging = false;
        private TreeNode folderViewNode = null;

        /// <summary>
        /// Text of the root node, and the prefix stripped from every FullPath to turn a node into
        /// an archive folder path.
        /// </summary>
        public string folderView = "{Folders}";
        /// <summary>
        /// Node currently highlighted as the drop target, kept so its colours can be restored when
        /// the pointer moves on or leaves.
        /// </summary>
        private TreeNode lastNode = null;

        private CakDataObject dataObj;

        public EventHandler OnReloadRequired;
        
        public FolderTree()
        {
            this.ImageList = new ImageList();
            this.ImageList.Images.Add("folder", new Bitmap(FileEyes.Properties.Resources.folder));
            this.ImageList.Images.Add("folderOpen", new Bitmap(FileEyes.Properties.Resources.folderOpen));

            // Lets files from the shell be dropped onto folder nodes, which adds them to the
            // archive.
            this.AllowDrop = true;

            this.BeforeExpand += new TreeViewCancelEventHandler(FolderTree_BeforeExpand);
            this.AfterSelect += new TreeViewEventHandler(FolderTree_AfterSelect);
            this.ItemDrag += new ItemDragEventHandler(FolderTree_ItemDrag);
            this.QueryContinueDrag += new QueryContinueDragEventHandler(FolderTree_QueryContinueDrag);
            this.DragEnter += new DragEventHandler(FolderTree_DragEnter);
            this.DragOver += new DragEventHandler(FolderTree_DragOver);
            this.DragDrop += new DragEventHandler(FolderTree_DragDrop);
            this.DragLeave += new EventHandler(FolderTree_DragLeave);
        }

        public void InitFolderTree()
        {
            this.Nodes.Clear();
        }

        /// <summary>
        /// Passing null leaves the tree empty, and the drag and drop handlers then have no archive
        /// to use.
        /// </summary>
        public void InitFolderTree(Cakdir3 aCakdir)
        {
            cakdir = aCakdir;
            InitFolderTree();

            if (aCakdir == null)
            {
                return;
            }

            contentList = aCakdir.Archive_Contents;

            folderViewNode = new TreeNode(folderView);
            folderViewNode.ImageKey = "folder";
            folderViewNode.SelectedImageKey = "folder";

            List<String> subdirList = contentList.GetSubdirectoryList();
            
            // A dummy child makes the node show an expand glyph, and BeforeExpand replaces it with
            // the real folders.
            if (subdirList.Count > 0)
                folderViewNode.Nodes.Add("Uncached");

            this.Nodes.Add(folderViewNode);
        }

        private void FolderTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Clearing first removes the "Uncached" placeholder and any children from an earlier
            // expansion, so each expand rebuilds the list fresh.
            e.Node.Nodes.Clear();

            // Removing the root text from FullPath gives the archive path, for example
            // "{Folders}\docs" becomes "\docs", and then a trailing separator is added.
            string currentDir = Utils.AppendSlash(e.Node.FullPath.Replace(folderView, ""));

            // DragOver expands hovered nodes, and without this check hovering during a drop would
            // switch the listed folder.
            if (!isDragging)
            {
                contentList.Subdir = false;
                contentList.Directory = currentDir;
            }

            List<String> subdirList = contentList.GetSubdirectoryList(currentDir);
            TreeNode subNode;

            foreach (string subDirName in subdirList)
            {
                subNode = new TreeNode(subDirName);
                subNode.ImageKey = "folder";
                subNode.SelectedImageKey = "folderopen";

                // Each child gets a placeholder only if it has subfolders of its own, so leaf
                // folders show no expand glyph.
                if (contentList.GetSubdirectoryList(currentDir + subDirName + @"\").Count > 0)
                    subNode.Nodes.Add("Uncached");

                e.Node.Nodes.Add(subNode);
            }
        }

        private void FolderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
                return;

            // Selecting a node also expands it, which runs BeforeExpand and fills its children.
            if (!e.Node.IsExpanded)
                e.Node.Expand();

            if (isDragging)
                return;

            contentList.Subdir = false;
            string currDir = Utils.AppendSlash(e.Node.FullPath.Replace(folderView, ""));
            contentList.Directory = currDir;
            // Resets the mask and search so the newly selected folder is shown in full rather than
            // filtered.
            contentList.Mask = "*";
            contentList.SearchParam = null;
        }

        private void FolderTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Item == null)
                return;

            string[] tempFiles;

            string currDir = Utils.AppendSlash(((TreeNode)e.Item).FullPath.Replace(folderView, ""));

			// Dragging the root drags everything. Each top-level folder is added as "\name\*",
			// followed by each entry the content list yields once it is set to the root with
			// Subdir on. The listed folder is set back afterwards.
			if (currDir == @"\")
			{
				List<String> contentsList = new List<string>();
				string listedDir = cakdir.Archive_Contents.Directory;
				bool listedSubdir = cakdir.Archive_Contents.Subdir;
				cakdir.Archive_Contents.Directory = @"\";
				cakdir.Archive_Contents.Subdir = true;
				foreach (String subDir in cakdir.Archive_Contents.GetSubdirectoryList("\\"))
				{
					if (subDir != @"\")
					{
						contentsList.Add(@"\" + subDir + @"\*");
					}
				}
				foreach (ContentType aFile in cakdir.Archive_Contents)
				{
					contentsList.Add(aFile.fileName);
				}
				cakdir.Archive_Contents.Directory = listedDir;
				cakdir.Archive_Contents.Subdir = listedSubdir;
                dataObj = new CakDataObject(cakdir.ArchiveName, contentsList.ToArray(), cakdir.ExtractOptions.password);
				tempFiles = dataObj.TempFilenameList();
			}
			else
			{
                dataObj = new CakDataObject(cakdir.ArchiveName, currDir, cakdir.ExtractOptions.password);
				// A single folder is dragged as one temp path: the data object's temp folder
				// joined with the archive folder path, without its trailing separator.
				tempFiles = new string[] { Utils.RemoveSlash(dataObj.tempPath + currDir) };
			}

            dataObj.SetData(DataFormats.FileDrop, tempFiles);
            dataObj.SetData("Preferred DropEffect", DragDropEffects.Move);
            // These shell formats ask for a move and mark the data as still inside the drag loop;
            // QueryContinueDrag clears the second flag at drop time.
            dataObj.SetData("InShellDragLoop", 1);

            // Turned off so the tree cannot accept its own drag, and turned back on when the drag
            // ends in QueryContinueDrag.
            this.AllowDrop = false;
			this.DoDragDrop(dataObj, DragDropEffects.Copy | DragDropEffects.Move);
		}

        private void FolderTree_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
                this.AllowDrop = true;
            }
            else if (e.KeyState == 0)
            {
                dataObj.SetData("InShellDragLoop", 0);
                e.Action = DragAction.Drop;
                this.AllowDrop = true;
            }
            else
            {
                e.Action = DragAction.Continue;
            }
        }

        private void FolderTree_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                isDragging = true;
            }
        }

        private void FolderTree_DragLeave(object sender, EventArgs e)
        {
            isDragging = false;
            if (lastNode != null)
            {
                lastNode.BackColor = Color.Transparent;
                lastNode.ForeColor = SystemColors.ControlText;
                lastNode = null;
            }
        }

        private void FolderTree_DragOver(object sender, DragEventArgs e)
        {
            // The drop is refused unless files are being dragged and an archive is open that can
            // take additions.
            if (!e.Data.GetDataPresent(DataFormats.FileDrop) || cakdir == null
                || cakdir.ArchiveName == "" || !cakdir.CanAdd)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // DragEventArgs gives screen coordinates, so they are converted to client coordinates
            // before the hit test.
            Point p = this.PointToClient(new Point(e.X, e.Y));
            TreeNode node = this.GetNodeAt(p.X, p.Y);

            if (node != null)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // When the pointer stays on the same node, nothing changes and the node is not
            // expanded again.
            if (lastNode == node)
                return;

            if (lastNode != null)
            {
                lastNode.BackColor = Color.Transparent;
                lastNode.ForeColor = SystemColors.ControlText;
            }
            lastNode = node;
            // Expanding the hovered node lets the user open deeper folders during the drag;
            // isDragging keeps this from changing the listed folder.
            lastNode.Expand();
            lastNode.BackColor = SystemColors.Highlight;
            lastNode.ForeColor = SystemColors.HighlightText;
        }

        private void FolderTree_DragDrop(object sender, DragEventArgs e)
        {
            isDragging = false;

            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                return;

            if (lastNode != null)
            {
                lastNode.BackColor = Color.Transparent;
                lastNode.ForeColor = SystemColors.ControlText;
                lastNode = null;
            }

            Point p = this.PointToClient(new Point(e.X, e.Y));
            TreeNode node = this.GetNodeAt(p.X, p.Y);

            // Only nodes under the root folder node count as targets; DestDir is the node path
            // with the root text removed, for example "\docs".
            if (node == null || !node.FullPath.StartsWith(folderView))
                return;

            string DestDir = node.FullPath.Replace(folderView, "");
            
            String[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            AddFiles(cakdir, DestDir, files);

            if (OnReloadRequired != null)
                OnReloadRequired(this, new EventArgs());
        }

        /// <summary>
        /// Adds dropped files and folders to the archive under DestDir, and lists it again. The
        /// file list's drop uses it too.
        /// </summary>
        internal static void AddFiles(Cakdir3 cakdir, string DestDir, String[] files)
        {
            // Listing the archive again in List("*") may move the content list's folder, so it is
            // saved here and put back at the end.
            string tempCurrDir = cakdir.Archive_Contents.Directory;

            // Uses files[0], so the caller must pass at least one path; an empty array throws.
            // Paths are added relative to this folder.
            string baseFolder = Utils.ExtractFilePath(files[0]);

            for (int j = 0; j < files.Length; j++)
            {
                if (Utils.DirectoryExists(files[j]))
                {
                    // Folders are rewritten in the caller's own array to a trailing separator plus
                    // "*", so their whole contents are added.
                    files[j] = Utils.AppendSlash(files[j]) + "*";
                }
            }

            cakdir.AddOptions.addFolder = AddOptions.folderMode.FOLDER_MODE_RESPECTHIERARCHY;
            cakdir.AddOptions.baseFolder = baseFolder;
            cakdir.AddOptions.addFile = files;
            cakdir.AddToFolder(DestDir);

            cakdir.List("*");
            cakdir.Archive_Contents.Directory = tempCurrDir;
        }
    }
}
