using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using FreeImageAPI;

namespace FileEyes
{
    /// <summary>
    /// The MDI main window. It shows the start screen (frmBlank), and opens each file that the start
    /// screen hands over in a maximized child window for its type.
    /// </summary>
    public class frmMain : Form
    {
        private bool closing = false;

        public frmMain()
        {
            this.IsMdiContainer = true;
            this.Text = "FileEyes";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(frmMain_Load);
            this.FormClosing += new FormClosingEventHandler(frmMain_FormClosing);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            ShowChild(new frmBlank(this));
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            closing = true;
        }

        private void ShowChild(Form child)
        {
            child.MdiParent = this;
            child.FormClosed += new FormClosedEventHandler(Child_FormClosed);
            child.Show();
            // Maximized only once shown: Mono activates a child that is maximized before it
            // shows ahead of its Load, and frmBlank reads its files on activation.
            child.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// The start screen comes back when no child window is left: after the last window
        /// closes, or after the start screen handed a file to the system's viewer. Mono raises no
        /// MdiChildActivate then, so each child's FormClosed does it.
        /// </summary>
        private void Child_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (closing)
                return;
            foreach (Form child in this.MdiChildren)
            {
                if (child != sender && !child.IsDisposed)
                    return;
            }
            ShowChild(new frmBlank(this));
        }

        private Form NewWindow(string title, Control content)
        {
            Form window = new Form();
            window.Text = title;
            content.Dock = DockStyle.Fill;
            window.Controls.Add(content);
            return window;
        }

        public void OpenArchiveWindow(string filePath)
        {
            ShowChild(new frmArchive(filePath));
        }

        /// <param name="fileType">2 video, 3 audio, 9 playlist file.</param>
        public void OpenMediaWindow(string filePath, int fileType)
        {
            ShowChild(new frmMedia(filePath, fileType));
        }

        public void OpenImageWindow(string filePath)
        {
            PictureBox picture = new PictureBox();
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.Image = LoadImage(filePath);
            ShowChild(NewWindow(Path.GetFileName(filePath), picture));
        }

        /// <summary>
        /// FreeImage reads every image type that findExtType sends here; GDI+ reads only a few, and
        /// is left with what FreeImage can't read.
        /// </summary>
        private static Image LoadImage(string filePath)
        {
            int format = FreeImage.GetFileType(filePath, 0);
            if (format < 0)
                format = FreeImage.GetFIFFromFilename(filePath);
            IntPtr loaded = FreeImage.Load(format, filePath, 0);
            if (loaded == IntPtr.Zero)
                return Image.FromFile(filePath);
            IntPtr dib = FreeImage.ConvertTo32Bits(loaded);
            if (dib == IntPtr.Zero)
            {
                // A 16-bit grey picture keeps the high byte of each pixel; a high dynamic range one
                // is tone mapped.
                IntPtr standard = FreeImage.ConvertTo8Bits(loaded);
                if (standard == IntPtr.Zero)
                    standard = FreeImage.ToneMapping(loaded, 0, 0, 0);
                dib = FreeImage.ConvertTo32Bits(standard);
                FreeImage.Unload(standard);
            }
            FreeImage.Unload(loaded);
            try
            {
                // FreeImage keeps the bottom row first, and a Bitmap can't take a negative stride.
                FreeImage.FlipVertical(dib);
                Rectangle area = new Rectangle(0, 0, (int)FreeImage.GetWidth(dib), (int)FreeImage.GetHeight(dib));
                using (Bitmap pixels = new Bitmap(area.Width, area.Height, (int)FreeImage.GetPitch(dib), PixelFormat.Format32bppArgb, FreeImage.GetBits(dib)))
                    return pixels.Clone(area, PixelFormat.Format32bppArgb);
            }
            finally
            {
                FreeImage.Unload(dib);
            }
        }

        public void OpenCodeWindow(string filePath)
        {
            TextBox code = new TextBox();
            code.Multiline = true;
            code.ReadOnly = true;
            code.WordWrap = false;
            code.ScrollBars = ScrollBars.Both;
            code.Text = File.ReadAllText(filePath);
            ShowChild(NewWindow(Path.GetFileName(filePath), code));
        }

        /// <summary>
        /// The system's viewer shows the file: under Mono, the program named in MONO_HELP_VIEWER.
        /// </summary>
        public void OpenPDFWindow(string filePath)
        {
            Help.ShowHelp(this, filePath);
        }

        public void OpenCHMWindow(string filePath)
        {
            Help.ShowHelp(this, filePath);
        }

        /// <summary>
        /// A browse window: the folders from the file-system roots, filled as a node expands, and
        /// the files of the selected folder.
        /// </summary>
        public void OpenBrowseWindow()
        {
            ListView fileList = new ListView();
            fileList.View = View.Details;
            fileList.Columns.Add("Name", 300);
            fileList.Columns.Add("Size", 100, HorizontalAlignment.Right);
            fileList.Columns.Add("Modified", 150);

            TreeView folderTree = new TreeView();
            folderTree.Width = 300;
            folderTree.BeforeExpand += new TreeViewCancelEventHandler(BrowseTree_BeforeExpand);
            folderTree.AfterSelect += delegate(object sender, TreeViewEventArgs e) { ListFolderFiles(fileList, (string)e.Node.Tag); };
            foreach (string drive in Directory.GetLogicalDrives())
                folderTree.Nodes.Add(NewFolderNode(drive, drive));

            Form window = NewWindow("File Explorer", fileList);
            folderTree.Dock = DockStyle.Left;
            window.Controls.Add(folderTree);
            ShowChild(window);
        }

        private TreeNode NewFolderNode(string text, string path)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = path;
            // A placeholder child shows the expand glyph until BeforeExpand reads the folder.
            node.Nodes.Add("Uncached");
            return node;
        }

        private void BrowseTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            e.Node.Nodes.Clear();
            try
            {
                string[] folders = Directory.GetDirectories((string)e.Node.Tag);
                Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
                foreach (string folder in folders)
                    e.Node.Nodes.Add(NewFolderNode(Path.GetFileName(folder), folder));
            }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }
        }

        private void ListFolderFiles(ListView fileList, string path)
        {
            fileList.Items.Clear();
            try
            {
                FileInfo[] files = new DirectoryInfo(path).GetFiles();
                Array.Sort(files, delegate(FileInfo a, FileInfo b) { return string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase); });
                foreach (FileInfo file in files)
                    fileList.Items.Add(new ListViewItem(new string[] { file.Name, file.Length.ToString("N0"), file.LastWriteTime.ToString("g") }));
            }
            catch (UnauthorizedAccessException) { }
            catch (IOException) { }
        }
    }
}
