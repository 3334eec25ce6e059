/*
 * Drives the main window through its start screen, opening files of several kinds and checking
 * which child window each one gets. Each test gets a fresh main window and its own temporary
 * folder, both made by the constructor and removed by Dispose. Private handlers such as OpenFiles
 * and butExplore_Click are invoked by name through Ui, so the tests depend on those member names.
 * The start screen is disposed when a file window opens, and a new one is expected once that
 * window closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileEyes.Tests
{
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test keeps runs from sharing files; Dispose deletes the folder with
        /// everything in it.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "fe-main-" + Guid.NewGuid().ToString("N"));
        readonly frmMain main = new frmMain();

        public MainWindowTests()
        {
            Directory.CreateDirectory(folder);
            // The start screen is not there the moment Show returns, so messages are pumped until
            // it appears; every test starts from it.
            main.Show();
            Ui.WaitFor(() => StartScreen() != null);
        }

        public void Dispose()
        {
            main.Close();
            main.Dispose();
            // The delete is recursive because tests leave their files and the explorer's subfolder
            // behind.
            Directory.Delete(folder, true);
        }

        frmBlank StartScreen()
        {
            // Disposed forms are skipped, so a start screen that was closed does not count; the
            // result is null when none is live.
            return main.MdiChildren.OfType<frmBlank>().FirstOrDefault(f => !f.IsDisposed);
        }

        Form Window(string title)
        {
            // Single fails the test if no live child has this title, or if more than one does.
            return main.MdiChildren.Single(f => f.Text == title && !f.IsDisposed);
        }

        string Write(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void StartsWithTheStartScreenMaximizedInTheMainWindow()
        {
            Assert.True(main.IsMdiContainer);
            Assert.StartsWith("FileEyes", main.Text);
            frmBlank start = StartScreen();
            Assert.Equal(FormWindowState.Maximized, start.WindowState);
            Assert.True(Ui.Get<Control>(start, "theClock").Visible);
            Assert.True(Ui.Get<Control>(start, "panelNotes").Visible);
            Assert.True(Ui.Get<Control>(start, "panelFavourites").Visible);
        }

        [Fact]
        public void ImageOpensInItsWindowAndTheStartScreenComesBackWhenItCloses()
        {
            string path = Path.Combine(folder, "picture.png");
            using (Bitmap bitmap = new Bitmap(3, 2))
                bitmap.Save(path, ImageFormat.Png);
            frmBlank start = StartScreen();

            Ui.Call(start, "OpenFiles", path);

            // Opening a file replaces the start screen rather than hiding it.
            Assert.True(start.IsDisposed);
            Form window = Window("picture.png");
            PictureBox picture = window.Controls.OfType<PictureBox>().Single();
            Assert.Equal(new Size(3, 2), picture.Image.Size);
            Assert.Equal(PictureBoxSizeMode.Zoom, picture.SizeMode);
            Assert.Null(StartScreen());

            // Closing the only file window is expected to bring a new start screen.
            window.Close();
            Assert.NotNull(StartScreen());
        }

        [Fact]
        public void TargaAndPpmOpenInTheImageWindowWithTheirSizeAndColours()
        {
            // 3 x 2 pixels, red at the top left and blue elsewhere. The Targa keeps its bottom row
            // first, in BGR; the PPM keeps its top row first, in RGB.
            List<byte> targa = new List<byte> { 0, 0, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3, 0, 2, 0, 24, 0 };
            // File order is bottom row first, so index 3 starts the top row and is the top-left
            // pixel. Its bytes 0,0,255 are red in BGR, and the rest, 255,0,0, are blue.
            for (int i = 0; i < 6; i++)
                targa.AddRange(i == 3 ? new byte[] { 0, 0, 255 } : new byte[] { 255, 0, 0 });
            File.WriteAllBytes(Path.Combine(folder, "pic.tga"), targa.ToArray());
            List<byte> ppm = new List<byte>(System.Text.Encoding.ASCII.GetBytes("P6\n3 2\n255\n"));
            // Rows run top first in RGB, so index 0 is the top-left pixel and the only red one.
            for (int i = 0; i < 6; i++)
                ppm.AddRange(i == 0 ? new byte[] { 255, 0, 0 } : new byte[] { 0, 0, 255 });
            File.WriteAllBytes(Path.Combine(folder, "pic.ppm"), ppm.ToArray());

            foreach (string name in new[] { "pic.tga", "pic.ppm" })
            {
                Ui.OpenFromStartScreen(main, Path.Combine(folder, name));

                Bitmap image = (Bitmap)Window(name).Controls.OfType<PictureBox>().Single().Image;
                Assert.Equal(new Size(3, 2), image.Size);
                // (0,0) is top-left and (2,1) is bottom-right, so both row orders are checked.
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(2, 1).ToArgb());
                // Closing brings the start screen back, which OpenFromStartScreen needs for the
                // next file.
                Window(name).Close();
            }
        }

        [Fact]
        public void TextFileShowsItsText()
        {
            string path = Write("code.cs", "class A { }\r\n// second line");

            Ui.Call(StartScreen(), "OpenFiles", path);

            TextBox text = Window("code.cs").Controls.OfType<TextBox>().Single();
            // The text is shown exactly as written, line break included, and cannot be edited.
            Assert.Equal("class A { }\r\n// second line", text.Text);
            Assert.True(text.ReadOnly);
        }

        [Fact]
        public void UnknownTypeAndWebPageAreRefusedAndTheStartScreenStays()
        {
            List<string> shown = new List<string>();
            // The refusal messages would hold up the synchronous calls below; this timer closes
            // each one and keeps its text.
            Timer closer = Ui.CloseMessageBoxes(shown);

            Ui.Call(StartScreen(), "OpenFiles", Write("data.unknownext", "x"));
            Ui.Call(StartScreen(), "OpenFiles", Write("page.html", "<p>x</p>"));
            closer.Stop();

            Assert.Equal(2, shown.Count(text => text.Contains("not yet supported")));
            // Only the start screen is left among the live children.
            Assert.Single(main.MdiChildren, f => !f.IsDisposed);
            Assert.NotNull(StartScreen());
        }

        [Fact]
        public void PdfAndChmReachTheSystemViewerAndTheStartScreenComesBack()
        {
            string record = Path.Combine(folder, "viewer.log");
            // The script appends its arguments as one line to viewer.log, so each launch leaves
            // the path it was given.
            string viewer = Write("viewer.sh", "#!/bin/sh\necho \"$@\" >> " + record + "\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            // The test points MONO_HELP_VIEWER at the script and expects both files to be handed
            // to it.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            string pdf = Write("manual.pdf", "%PDF-1.4");
            string chm = Write("help.chm", "ITSF");

            Ui.Call(StartScreen(), "OpenFiles", pdf);
            // After the PDF is passed on, the start screen has to come back before the second file
            // can be opened from it.
            Ui.WaitFor(() => StartScreen() != null);
            Ui.Call(StartScreen(), "OpenFiles", chm);

            // The viewer runs as a separate process, so the log is polled until the later file
            // appears in it.
            Ui.WaitFor(() => File.Exists(record) && File.ReadAllText(record).Contains("help.chm"));
            Assert.Contains(pdf, File.ReadAllText(record));
            Assert.Contains(chm, File.ReadAllText(record));
        }

        [Fact]
        public void FileExplorerListsTheFilesOfAFolder()
        {
            Write("b.txt", "12345");
            Write("a.txt", "1");
            Directory.CreateDirectory(Path.Combine(folder, "inner"));

            Ui.Click(StartScreen(), "butExplore_Click");

            Form window = Window("File Explorer");
            TreeView tree = window.Controls.OfType<TreeView>().Single();
            // The tree starts from a root node tagged "/". Each part of the temporary folder's
            // path is then found by its text below the node before it.
            TreeNode node = tree.Nodes.Cast<TreeNode>().Single(n => (string)n.Tag == "/");
            foreach (string part in folder.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Children are looked up only after Expand, which the test expects to fill them
                // in.
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == part);
            }
            node.Expand();
            // Only the subfolder appears in the tree; files go to the list.
            Assert.Equal(new[] { "inner" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
            tree.SelectedNode = node;

            ListView files = window.Controls.OfType<ListView>().Single();
            // Selecting the node lists its files by name, a.txt before b.txt even though it was
            // written second. b.txt's size of five bytes shows as "5" in the next column.
            Assert.Equal(new[] { "a.txt", "b.txt" }, files.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("5", files.Items[1].SubItems[1].Text);
        }
    }
}
