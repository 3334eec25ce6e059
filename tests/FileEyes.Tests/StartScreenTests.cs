/*
 * Drives the start-screen MDI child of frmMain, opening a fresh main form per fact, waiting for
 * its frmBlank child, then setting controls and invoking handlers by name through Ui helpers. Both
 * facts share notes.fey and favourite.fey beside the executable, so the constructor and Dispose
 * delete them and every run starts without them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileEyes.Tests
{
    public class StartScreenTests : IDisposable
    {
        readonly string exeFolder = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// The "N" Guid gives each test instance its own sample folder for the files that
        /// favourites point at.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "fe-start-" + Guid.NewGuid().ToString("N"));
        frmMain main;

        public StartScreenTests()
        {
            Directory.CreateDirectory(folder);
            File.Delete(Path.Combine(exeFolder, "notes.fey"));
            File.Delete(Path.Combine(exeFolder, "favourite.fey"));
        }

        public void Dispose()
        {
            main.Close();
            main.Dispose();
            Directory.Delete(folder, true);
            File.Delete(Path.Combine(exeFolder, "notes.fey"));
            File.Delete(Path.Combine(exeFolder, "favourite.fey"));
        }

        frmBlank Start()
        {
            main = new frmMain();
            main.Show();
            // Poll until the child exists rather than checking once after Show; Single then fails
            // if more than one start screen opened.
            Ui.WaitFor(() => main.MdiChildren.OfType<frmBlank>().Any());
            return main.MdiChildren.OfType<frmBlank>().Single();
        }

        [Fact]
        public void NotesAreSavedBesideTheExecutableAndReadBack()
        {
            frmBlank start = Start();
            RichTextBox notes = Ui.Get<RichTextBox>(start, "txtNotes");
            Assert.Equal("", notes.Text);
            // An empty box with notes.fey already present shows the start screen creates the file
            // when it is absent.
            Assert.True(File.Exists(Path.Combine(exeFolder, "notes.fey")));

            notes.Text = "buy milk\ncall Ann";
            Ui.Click(start, "butSaveNotes_Click");
            // Overwriting the box before clicking update proves the text is reloaded from the
            // file, not kept from the save.
            notes.Text = "not saved";
            Ui.Click(start, "butUpdateNotes_Click");

            Assert.Equal("buy milk\ncall Ann", File.ReadAllText(Path.Combine(exeFolder, "notes.fey")));
            Assert.Equal("buy milk\ncall Ann", notes.Text);
        }

        [Fact]
        public void FavouritesListWithIconsAndRemovingOneRewritesTheFile()
        {
            string text = Path.Combine(folder, "a.txt");
            string gone = Path.Combine(folder, "gone.zip");
            File.WriteAllText(text, "x");
            File.WriteAllLines(Path.Combine(exeFolder, "favourite.fey"), new[] { text, gone, "" });

            frmBlank start = Start();
            ListView favourites = Ui.Get<ListView>(start, "listViewFiles");
            // The missing zip and the blank line are still listed as items.
            Assert.Equal(new[] { text, gone, "" }, favourites.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.All(favourites.Items.Cast<ListViewItem>(), i => Assert.InRange(i.ImageIndex, 0, favourites.SmallImageList.Images.Count - 1));
            Assert.NotEqual(favourites.Items[0].ImageIndex, favourites.Items[1].ImageIndex);

            favourites.Items[1].Selected = true;
            // Removing items 1 and 2 must rewrite favourite.fey with only the remaining text path.
            favourites.Items[2].Selected = true;
            Ui.Click(start, "butRemFile_Click");
            Assert.Equal(new[] { text }, File.ReadAllLines(Path.Combine(exeFolder, "favourite.fey")));

            File.AppendAllText(Path.Combine(exeFolder, "favourite.fey"), gone + Environment.NewLine);
            // Raising Activated after an outside append shows the list is reread from disk.
            Ui.Click(start, "frmBlank_Activated");
            Assert.Equal(new[] { text, gone }, favourites.Items.Cast<ListViewItem>().Select(i => i.Text));
        }
    }
}
