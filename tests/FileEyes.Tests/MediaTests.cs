/*
 * Exercises the media window's playback, layout, rate, volume, seek, zoom and playlist controls
 * against small generated WAV and AVI files. Wav and Avi build RIFF files in memory by nesting
 * Bytes inside Chunk, so each chunk's length is known before it is written. Some tests create the
 * window directly with Open and a file-type number; others go through a main window's start
 * screen. Forms made by Open are disposed by Dispose, and the temporary folder goes with them.
 * Controls and handlers are private and reached by name through Ui; state is read from the media
 * player control's playState, settings and URL.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxWMPLib;
using WMPLib;
using Xunit;

namespace FileEyes.Tests
{
    public class MediaTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own folder, which Dispose removes along with all generated media.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "fe-media-" + Guid.NewGuid().ToString("N"));
        readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// This is the area the layout tests expect the media window to fill: the primary screen's
        /// width, and its height less 35 pixels.
        /// </summary>
        readonly int frameWidth = SystemInformation.PrimaryMonitorSize.Width;
        readonly int frameHeight = SystemInformation.PrimaryMonitorSize.Height - 35;

        public MediaTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Only forms made through Open are listed here; windows opened under a main window are
            // left to that window's using block.
            foreach (Form form in forms)
                form.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Writes one RIFF chunk: the four-character id, the data length as a little-endian 32-bit
        /// integer, then the data. A 4000-byte body takes 4008 bytes in all.
        /// </summary>
        static void Chunk(BinaryWriter writer, string id, byte[] data)
        {
            writer.Write(Encoding.ASCII.GetBytes(id));
            writer.Write(data.Length);
            writer.Write(data);
        }

        /// <summary>
        /// Runs the writer callback on a fresh memory stream and returns what it wrote. This lets a
        /// chunk's body be built first, so its length can be taken from the array.
        /// </summary>
        static byte[] Bytes(Action<BinaryWriter> write)
        {
            MemoryStream stream = new MemoryStream();
            write(new BinaryWriter(stream));
            return stream.ToArray();
        }

        /// <summary>A silent 8 kHz, 8-bit mono WAV file.</summary>
        string Wav(string name, int seconds)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, Bytes(w => Chunk(w, "RIFF", Bytes(riff =>
            {
                riff.Write(Encoding.ASCII.GetBytes("WAVE"));
                // PCM format fields in WAV order: format 1, one channel, 8000 samples and 8000
                // bytes a second, one byte a block and eight bits a sample.
                Chunk(riff, "fmt ", Bytes(f => { f.Write((short)1); f.Write((short)1); f.Write(8000); f.Write(8000); f.Write((short)1); f.Write((short)8); }));
                // The silent data runs at 8000 bytes a second, so 5 seconds gives 40000 bytes,
                // matching the 00:00:05 total the tests expect.
                Chunk(riff, "data", new byte[8000 * seconds]);
            }))));
            return path;
        }

        /// <summary>The headers of an AVI file: a width x height picture, ten frames of half a second.</summary>
        string Avi(string name, int width, int height)
        {
            string path = Path.Combine(folder, name);
            // Main AVI header: 500000 microseconds a frame, 10 frames and one stream, then the
            // picture's width and height.
            byte[] avih = Bytes(w => { w.Write(500000); w.Write(new byte[12]); w.Write(10); w.Write(0); w.Write(1); w.Write(0); w.Write(width); w.Write(height); w.Write(new byte[16]); });
            // Video stream header with a rate of 2 over a scale of 1, which is two frames a
            // second, and a length of 10 frames, five seconds in all.
            byte[] strh = Bytes(w => { w.Write(Encoding.ASCII.GetBytes("vidsDIB ")); w.Write(new byte[12]); w.Write(1); w.Write(2); w.Write(0); w.Write(10); w.Write(new byte[20]); });
            // Bitmap header of 40 bytes: width, height, one plane and 24 bits a pixel.
            byte[] strf = Bytes(w => { w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)24); w.Write(new byte[24]); });
            byte[] strl = Bytes(w => { w.Write(Encoding.ASCII.GetBytes("strl")); Chunk(w, "strh", strh); Chunk(w, "strf", strf); });
            byte[] hdrl = Bytes(w => { w.Write(Encoding.ASCII.GetBytes("hdrl")); Chunk(w, "avih", avih); Chunk(w, "LIST", strl); });
            File.WriteAllBytes(path, Bytes(w => Chunk(w, "RIFF", Bytes(riff =>
            {
                riff.Write(Encoding.ASCII.GetBytes("AVI "));
                Chunk(riff, "LIST", hdrl);
                // The movi list holds only its type, so the file carries headers and no frame
                // data.
                Chunk(riff, "LIST", Encoding.ASCII.GetBytes("movi"));
            }))));
            return path;
        }

        frmMedia Open(string path, int fileType)
        {
            // The tests pass 2 for the video file and 3 for audio and unreadable files; the form
            // is kept so that Dispose can free it.
            frmMedia form = new frmMedia(path, fileType);
            forms.Add(form);
            form.Show();
            return form;
        }

        static AxWindowsMediaPlayer Player(frmMedia form)
        {
            return Ui.Get<AxWindowsMediaPlayer>(form, "videoPanel");
        }

        static T Control<T>(frmMedia form, string name)
        {
            return Ui.Get<T>(form, name);
        }

        static bool Shown(frmMedia form, string button)
        {
            return Control<Button>(form, button).Visible;
        }

        /// <summary>
        /// These are the visible names; listPlayListPath holds the full paths at the same indexes,
        /// and the playlist test checks the two stay in step.
        /// </summary>
        static string[] Names(frmMedia form)
        {
            return Control<ListBox>(form, "listPlaylist").Items.Cast<string>().ToArray();
        }

        static string[] Paths(frmMedia form)
        {
            return Control<ListBox>(form, "listPlayListPath").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void AudioFromTheStartScreenPlaysWithThePlaylistPanelAndPausesAndStops()
        {
            string wav = Wav("song.wav", 5);
            using (frmMain main = new frmMain())
            {
                // Opening from the start screen is expected to start playback at once, without a
                // click on play.
                Ui.OpenFromStartScreen(main, wav);
                frmMedia form = main.MdiChildren.OfType<frmMedia>().Single();
                Label time = Control<Label>(form, "labelDuration");

                Ui.WaitFor(() => Player(form).playState == WMPPlayState.wmppsPlaying);
                // The total comes from the 40000-byte data chunk of the 5 s file.
                Assert.Equal("00:00:00 / 00:00:05", time.Text);
                // A tick of the status bar's timer moves the time and lays the window out.
                Ui.WaitFor(() => time.Text != "00:00:00 / 00:00:05");
                // Once laid out, an audio file shows the playlist panel across the full expected
                // width and hides the video area.
                GroupBox playlist = Control<GroupBox>(form, "toolsPlaylist");
                Assert.True(playlist.Visible);
                Assert.Equal(frameWidth, playlist.Width);
                Assert.False(Player(form).Visible);
                Assert.True(Shown(form, "butPause") && !Shown(form, "butPlay"));

                // Pause and play swap which of the two buttons is visible.
                Ui.Click(form, "butPause_Click");
                Assert.Equal(WMPPlayState.wmppsPaused, Player(form).playState);
                Assert.True(Shown(form, "butPlay") && !Shown(form, "butPause"));
                Ui.Click(form, "butPlay_Click");
                Ui.WaitFor(() => Player(form).playState == WMPPlayState.wmppsPlaying);
                Assert.True(Shown(form, "butPause"));
                // Stop also sets the time shown back to zero.
                Ui.Click(form, "butStop_Click");
                Assert.Equal(WMPPlayState.wmppsStopped, Player(form).playState);
                Assert.True(Shown(form, "butPlay"));
                Assert.Equal("00:00:00 / 00:00:05", time.Text);
                main.Close();
            }
        }

        [Fact]
        public void VideoIsCentredAtItsSizeZoomsAndShowsTheToolbarNearTheBottom()
        {
            frmMedia form = Open(Avi("clip.avi", 320, 240), 2);
            AxWindowsMediaPlayer player = Player(form);
            Ui.WaitFor(() => player.Visible);
            // At 100% the 320 x 240 picture keeps its size and is centred in the expected area.
            Assert.Equal(new Rectangle((frameWidth - 320) / 2, (frameHeight - 240) / 2, 320, 240), player.Bounds);

            // The zoom buttons change only the percentage text; butZoom_Click applies it.
            Ui.Click(form, "butZoomUp_Click");
            Assert.Equal("125", Control<TextBox>(form, "txtZoomPer").Text);
            Assert.Equal(320, player.Width);
            Ui.Click(form, "butZoom_Click");
            // 125% of 320 x 240 is 400 x 300, centred again.
            Assert.Equal(new Rectangle((frameWidth - 400) / 2, (frameHeight - 300) / 2, 400, 300), player.Bounds);
            TextBox zoom = Control<TextBox>(form, "txtZoomPer");
            Ui.Click(form, "butZoomDn_Click");
            Assert.Equal("100", zoom.Text);
            // 500 is the top of the range, so a further step up leaves it unchanged; 25 is the
            // bottom, so a step down leaves that unchanged too.
            zoom.Text = "500";
            Ui.Click(form, "butZoomUp_Click");
            Assert.Equal("500", zoom.Text);
            zoom.Text = "25";
            Ui.Click(form, "butZoomDn_Click");
            Assert.Equal("25", zoom.Text);

            // Full screen scales the picture until it touches one edge of the area without going
            // past the other.
            Ui.Click(form, "butFullScreen_Click");
            Assert.True(player.Width == frameWidth || player.Height == frameHeight, player.Bounds.ToString());
            Assert.True(player.Width <= frameWidth && player.Height <= frameHeight, player.Bounds.ToString());

            GroupBox toolbar = Control<GroupBox>(form, "mediaToolbar");
            // With the cursor away from the bottom, the toolbar hides within three seconds; moving
            // the cursor near the screen's bottom edge shows it again.
            Cursor.Position = new Point(10, 10);
            Ui.WaitFor(() => !toolbar.Visible, 3000);
            Cursor.Position = new Point(10, SystemInformation.PrimaryMonitorSize.Height - 10);
            Ui.WaitFor(() => toolbar.Visible, 3000);
        }

        [Fact]
        public void RateMuteVolumeSeekAndAStopAtTheEnd()
        {
            frmMedia form = Open(Wav("long.wav", 8), 3);
            AxWindowsMediaPlayer player = Player(form);
            Label rate = Control<Label>(form, "labelRate");

            // One step slower from normal speed gives 0.75, which is both shown and applied to the
            // player.
            Ui.Click(form, "butSlow_Click");
            Assert.Equal("X 0.75", rate.Text);
            Assert.Equal(0.75, player.settings.rate);
            // Forty steps are more than enough to reach the limits: 10 at the top and 0.25 at the
            // bottom.
            for (int i = 0; i < 40; i++)
                Ui.Click(form, "butFast_Click");
            Assert.Equal("X 10", rate.Text);
            Assert.Equal(10, player.settings.rate);
            for (int i = 0; i < 40; i++)
                Ui.Click(form, "butSlow_Click");
            Assert.Equal("X 0.25", rate.Text);

            // The sound button mutes and swaps in the mute button, which unmutes.
            Ui.Click(form, "butSound_Click");
            Assert.True(player.settings.mute);
            Assert.True(Shown(form, "butSoundMute") && !Shown(form, "butSound"));
            Ui.Click(form, "butSoundMute_Click");
            Assert.False(player.settings.mute);

            TrackBar volume = Control<TrackBar>(form, "trackVolume");
            // The volume track runs on a scale a hundred times the player's: it starts at 5000,
            // and 3099 gives 30 with the remainder dropped.
            Assert.Equal(5000, volume.Value);
            volume.Value = 3099;
            Ui.Click(form, "trackVolume_Scroll");
            Assert.Equal(30, player.settings.volume);

            TrackBar seek = Control<TrackBar>(form, "trackSeek");
            // The seek track counts whole seconds, so an 8 s file gives a maximum of 8.
            Assert.Equal(8, seek.Maximum);
            seek.Value = 7;
            Ui.Click(form, "trackSeek_Scroll");
            Assert.Equal("00:00:07 / 00:00:08", Control<Label>(form, "labelDuration").Text);

            // With the position at 7 of 8 seconds, one tick of the form's timer is expected to
            // reach the end and raise exactly one status change, to stopped.
            List<WMPPlayState> states = new List<WMPPlayState>();
            player.StatusChange += delegate { states.Add(player.playState); };
            Ui.Click(form, "IncrementTimer_Tick");
            Assert.Equal("wmppsStopped", string.Join(" ", states));
        }

        [Fact]
        public void WithRepeatPressedAFileFromTheStartScreenPlaysAgainAndAgain()
        {
            string wav = Wav("again.wav", 2);
            using (frmMain main = new frmMain())
            {
                Ui.OpenFromStartScreen(main, wav);
                frmMedia form = main.MdiChildren.OfType<frmMedia>().Single();
                // Repeat is pressed while the first play is still running.
                Ui.Click(form, "butRepeat_Click");

                // The time shown goes back to 00:00:00 at each start, and moves once in a 2 s play.
                Label time = Control<Label>(form, "labelDuration");
                List<string> shown = new List<string>();
                Ui.WaitFor(delegate
                {
                    // Only a text that differs from the last one recorded is added, so a run of
                    // equal readings counts once.
                    if (shown.LastOrDefault() != time.Text)
                        shown.Add(time.Text);
                    // Each play adds one reading other than the starting text, so three such
                    // readings take three plays; the 20 s limit leaves room for them.
                    return shown.Count(t => t != "00:00:00 / 00:00:02") == 3;
                }, 20000);
                // The same file is still loaded after the repeats.
                Assert.Equal(wav, Player(form).URL);
                main.Close();
            }
        }

        [Fact]
        public void PlaylistAddRemoveClearAndMovesKeepNamesAndPathsInStep()
        {
            string playing = Wav("playing.wav", 3);
            // The window opens with the file playing but with an empty playlist, until the file is
            // added below.
            frmMedia form = Open(playing, 3);
            ListBox names = Control<ListBox>(form, "listPlaylist");
            string music = Path.Combine(folder, "music");
            Directory.CreateDirectory(music);
            File.Copy(playing, Path.Combine(music, "b.wav"));
            File.Copy(playing, Path.Combine(music, "a.mp3"));
            // notes.txt is there to be left out when the audio folder is added.
            File.WriteAllText(Path.Combine(music, "notes.txt"), "");

            Ui.AnswerFileDialog(playing);
            Ui.Click(form, "butPLAddFile_Click");
            Assert.Equal(new[] { playing }, Paths(form));
            Assert.Equal(0, names.SelectedIndex);

            Ui.AnswerFileDialog(music);
            Ui.Click(form, "butPLAddFolAud_Click");
            // Only audio files are added, sorted by name after the existing entry, so a.mp3 comes
            // before b.wav.
            string[] added = { playing, Path.Combine(music, "a.mp3"), Path.Combine(music, "b.wav") };
            Assert.Equal(added, Paths(form));
            // Names are expected to follow the same derivation from each path, so both lists hold
            // the same order.
            Assert.Equal(Paths(form).Select(p => p.Substring(p.LastIndexOf('\\') + 1)), Names(form));

            // The playing entry stays, with a message.
            List<string> messages = new List<string>();
            Timer closer = Ui.CloseMessageBoxes(messages);
            names.SelectedIndex = 0;
            Ui.Click(form, "butPLDelFile_Click");
            closer.Stop();
            // Exactly one message appears, and all three entries are kept.
            Assert.Equal(new[] { "Cannot remove current file." }, messages);
            Assert.Equal(3, Paths(form).Length);

            // With no entry selected, remove and the moves change nothing.
            names.SelectedIndex = -1;
            foreach (string button in new[] { "butPLDelFile_Click", "butPLMoveDown_Click", "butPLMoveStart_Click", "butPLMoveEnd_Click", "butPLMoveUp_Click" })
                Ui.Click(form, button);
            Assert.Equal(added, Paths(form));

            // The current entry is followed as it moves, and as a neighbour moves past it.
            Func<int> current = () => Ui.Get<int>(form, "currentMedia");
            names.SelectedIndex = 0;
            // Trace of currentMedia: moving the playing entry down from 0 takes it to 1, to the
            // end takes it to 2 with the selection following, and back to the start returns it to
            // 0.
            Ui.Click(form, "butPLMoveDown_Click");
            Assert.Equal(new[] { added[1], added[0], added[2] }, Paths(form));
            Assert.Equal(1, current());
            Ui.Click(form, "butPLMoveEnd_Click");
            Assert.Equal(new[] { added[1], added[2], added[0] }, Paths(form));
            Assert.Equal(2, names.SelectedIndex);
            Assert.Equal(2, current());
            Ui.Click(form, "butPLMoveStart_Click");
            Assert.Equal(added, Paths(form));
            Assert.Equal(0, current());
            // Moving the entry at 2 up does not pass the playing entry, so current stays 0. Moving
            // it up again passes it and pushes current to 1, and moving it down restores 0.
            names.SelectedIndex = 2;
            Ui.Click(form, "butPLMoveUp_Click");
            Assert.Equal(new[] { added[0], added[2], added[1] }, Paths(form));
            Assert.Equal(Paths(form).Select(p => p.Substring(p.LastIndexOf('\\') + 1)), Names(form));
            Ui.Click(form, "butPLMoveUp_Click");
            Assert.Equal(1, current());
            Ui.Click(form, "butPLMoveDown_Click");
            Assert.Equal(new[] { added[0], added[2], added[1] }, Paths(form));
            Assert.Equal(0, current());
            // Down then up on the playing entry itself brings it back to 0.
            names.SelectedIndex = 0;
            Ui.Click(form, "butPLMoveDown_Click");
            Ui.Click(form, "butPLMoveUp_Click");
            Assert.Equal(0, current());

            names.SelectedIndex = 1;
            // Index 1 now holds b.wav, added[2], so a.mp3 stays second.
            Ui.Click(form, "butPLDelFile_Click");
            Assert.Equal(new[] { added[0], added[1] }, Paths(form));
            Assert.Equal(new[] { added[0], added[1] }, Names(form));
            names.SelectedIndex = 1;
            // Moving a.mp3 to the start pushes the playing entry to 1; moving a.mp3, still
            // selected, to the end brings the playing entry back to 0.
            Ui.Click(form, "butPLMoveStart_Click");
            Assert.Equal(1, current());
            Ui.Click(form, "butPLMoveEnd_Click");
            Assert.Equal(0, current());

            // Clearing empties both lists.
            Ui.Click(form, "butPLClear_Click");
            Assert.Empty(Names(form));
            Assert.Empty(Paths(form));
            // The playing file has left the list, so nothing in it is current.
            Ui.AnswerFileDialog(music);
            Ui.Click(form, "butPLAddFolAud_Click");
            Ui.AnswerFileDialog(playing);
            Ui.Click(form, "butPLAddFile_Click");
            // Even with the playing file's path back in the list, current stays -1.
            Assert.Equal(-1, current());
        }

        [Fact]
        public void PlaylistFilesSaveAndOpenAndItsEntriesPlayInTurn()
        {
            string[] songs = { Wav("one.wav", 2), Wav("two.wav", 2), Wav("three.wav", 2) };
            string saved = Path.Combine(folder, "list.fepl");
            frmMedia form = Open(songs[0], 3);
            foreach (string song in songs)
            {
                Ui.AnswerFileDialog(song);
                Ui.Click(form, "butPLAddFile_Click");
            }

            Ui.AnswerFileDialog(saved);
            // The saved file holds one full path per line, in list order.
            Ui.Click(form, "butPLSave_Click");
            Assert.Equal(songs, File.ReadAllLines(saved));
            Ui.Click(form, "butPLClear_Click");
            Ui.AnswerFileDialog(saved);
            Ui.Click(form, "butPLOpen_Click");
            Assert.Equal(songs, Paths(form));
            string empty = Path.Combine(folder, "empty.fepl");
            File.WriteAllText(empty, "");
            Ui.AnswerFileDialog(empty);
            // An empty list file leaves an empty playlist and no current entry.
            Ui.Click(form, "butPLOpen_Click");
            Assert.Empty(Paths(form));
            Assert.Equal(-1, Ui.Get<int>(form, "currentMedia"));

            using (frmMain main = new frmMain())
            {
                // A .fepl opened from the start screen loads its paths into a media window, which
                // plays them.
                Ui.OpenFromStartScreen(main, saved);
                frmMedia list = main.MdiChildren.OfType<frmMedia>().Single();
                AxWindowsMediaPlayer player = Player(list);
                Assert.Equal(songs, Paths(list));
                List<string> played = new List<string>();
                // Each URL is recorded when its play starts.
                player.StatusChange += delegate
                {
                    if (player.playState == WMPPlayState.wmppsPlaying)
                        played.Add(player.URL);
                };

                // The three 2 s files play in turn, and the player stops after the last.
                Ui.WaitFor(() => played.Count == 3 && player.playState == WMPPlayState.wmppsStopped, 20000);
                Assert.Equal(songs, played);
                // Play after the list ends restarts the last entry from its beginning, not the
                // first entry.
                Ui.Click(list, "butPlay_Click");
                Ui.WaitFor(() => player.playState == WMPPlayState.wmppsPlaying);
                Assert.Equal(songs[2], player.URL);
                Assert.True(player.Ctlcontrols.currentPosition < 0.5);
                Assert.Equal("00:00:00 / 00:00:02", Control<Label>(list, "labelDuration").Text);

                Control<ListBox>(list, "listPlaylist").SelectedIndex = 2;
                // Double-clicking plays the selected entry; previous and next then step one entry
                // each way.
                Ui.Click(list, "listPlaylist_DoubleClick");
                Assert.Equal(songs[2], player.URL);
                Ui.Click(list, "butPrevious_Click");
                Assert.Equal(songs[1], player.URL);
                Ui.Click(list, "butNext_Click");
                Assert.Equal(songs[2], player.URL);
                main.Close();
            }
        }

        [Fact]
        public void AFileThePlayerCannotReadShowsTheSadPicture()
        {
            string path = Path.Combine(folder, "broken.mp3");
            File.WriteAllText(path, "not audio");

            frmMedia form = Open(path, 3);

            // A file the player cannot read leaves the state undefined and shows the sad picture
            // with the play button.
            Assert.Equal(WMPPlayState.wmppsUndefined, Player(form).playState);
            Assert.True(Control<PictureBox>(form, "picBoxSad").Visible);
            Assert.True(Shown(form, "butPlay") && !Shown(form, "butPause"));
        }

        [Fact]
        public void RemovingTheOnlyEntryThatIsNotPlayingEmptiesThePlaylist()
        {
            frmMedia form = Open(Wav("playing.wav", 3), 3);
            Ui.AnswerFileDialog(Wav("other.wav", 2));
            Ui.Click(form, "butPLAddFile_Click");

            // Index 0 is other.wav, since only it was added. Removing it leaves both lists empty
            // and nothing current.
            Control<ListBox>(form, "listPlaylist").SelectedIndex = 0;
            Ui.Click(form, "butPLDelFile_Click");

            Assert.Empty(Names(form));
            Assert.Empty(Paths(form));
            Assert.Equal(-1, Ui.Get<int>(form, "currentMedia"));
        }
    }
}
