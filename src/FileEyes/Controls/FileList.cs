using System;
using System.Windows.Forms;
using Cake3;

namespace FileEyes.Controls
{
    /// <summary>
    /// The files of an archive's content list, one row an entry, shown in virtual mode. The rows
    /// follow the list as the folder tree changes its folder, mask or sort.
    /// </summary>
    public class FileList : ListView
    {
        private Cakdir3 cakdir = null;
        private ContentList contentList = null;

        public EventHandler OnReloadRequired;

        public FileList()
        {
            this.Columns.Add("Name", 200);
            this.Columns.Add("Size", 90, HorizontalAlignment.Right);
            this.Columns.Add("Modified", 130);
            this.Columns.Add("Folder", 200);
            this.FullRowSelect = true;
            this.AllowDrop = true;

            this.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(FileList_RetrieveVirtualItem);
            this.DragOver += new DragEventHandler(FileList_DragOver);
            this.DragDrop += new DragEventHandler(FileList_DragDrop);
        }

        /// <summary>
        /// The archive paths of the selected rows.
        /// </summary>
        public string[] SelectionList
        {
            get
            {
                string[] selection = new string[this.SelectedIndices.Count];
                for (int i = 0; i < selection.Length; i++)
                    selection[i] = contentList[this.SelectedIndices[i]].fileName;
                return selection;
            }
        }

        public void InitFileList()
        {
            if (contentList != null)
                contentList.Changed -= new EventHandler(contentList_Changed);
            cakdir = null;
            contentList = null;
            this.SelectedIndices.Clear();
            this.VirtualListSize = 0;
        }

        public void InitFileList(Cakdir3 aCakdir)
        {
            InitFileList();

            if (aCakdir == null)
            {
                return;
            }

            cakdir = aCakdir;
            contentList = aCakdir.Archive_Contents;
            contentList.Changed += new EventHandler(contentList_Changed);
            contentList_Changed(contentList, EventArgs.Empty);
        }

        private void contentList_Changed(object sender, EventArgs e)
        {
            this.SelectedIndices.Clear();
            this.VirtualListSize = contentList.Count;
            this.Invalidate();
        }

        private void FileList_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            ContentType file = contentList[e.ItemIndex];
            e.Item = new ListViewItem(new string[] { file.name, file.size.ToString("N0"), file.modified.ToString("g"), file.folder });
        }

        private void FileList_DragOver(object sender, DragEventArgs e)
        {
            // As on the folder tree, a drop needs files and an archive that can take additions.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && cakdir != null && cakdir.CanAdd)
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void FileList_DragDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop) || cakdir == null)
                return;

            // Files dropped on the list go to the folder that it shows.
            FolderTree.AddFiles(cakdir, Utils.RemoveSlash(contentList.Directory), (string[])e.Data.GetData(DataFormats.FileDrop));

            if (OnReloadRequired != null)
                OnReloadRequired(this, new EventArgs());
        }
    }
}
