/*
 * Plays one media file or a playlist in an embedded Windows Media Player control and drives its
 * black toolbar and playlist panel. Load, playlist actions and the end-of-track step all go
 * through OpenMediaFile, which picks video or audio handling from the file extension and starts
 * playback. ArrangeDisplay then sizes the video to the screen or spreads the playlist over an
 * audio window. Two timers keep things moving: IncrementTimer refreshes the time display and
 * advances or repeats at the end of a track, and GeneralTimer shows the toolbar while the cursor
 * is near the bottom edge during video. Two parallel list boxes hold the playlist: listPlaylist
 * shows file names and the hidden listPlayListPath holds full paths at the same indexes, with
 * currentMedia pointing into both.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace FileEyes
{
    public partial class frmMedia : Form
    {
        /// <summary>
        /// The form's own record of playback, kept apart from the player control's playState. The
        /// status-change event sets Running, pause sets Paused and stop sets Stopped; play, seek
        /// and the tick step read it.
        /// </summary>
        internal enum PlayState { Init = 0, Stopped, Paused, Running };
        internal enum ClipType { None = 0, AudioVideo, VideoOnly, AudioOnly };
        const int stdButSize = 26;
        const int smallButSize = 32;
        const int controlSize = 40;
        const int ctrboxSize = 20;

        /// <summary>
        /// Primary monitor size, read once in Load. Layout code uses these values, not the form's
        /// client size.
        /// </summary>
        int windowHeight;
        int windowWidth;
        /// <summary>
        /// Area available to the video, set by ArrangeDisplay as the monitor height minus 35 and
        /// the full monitor width. butFullScreen_Click reads the values left by the last call.
        /// </summary>
        int frameHeight;
        int frameWidth;
        string filePath;
        /// <summary>
        /// 2 for video and 3 for audio once chkFileType has run. Load also accepts 9 from the
        /// caller, and that value makes the path open as a playlist.
        /// </summary>
        int fileType;

        /// <summary>
        /// Set in Load from whether the player reports a version string; most player calls are
        /// skipped when it is false.
        /// </summary>
        bool playerExists;

        /// <summary>
        /// Index of the playing entry in both playlist boxes, or -1 when nothing from the playlist
        /// is playing.
        /// </summary>
        int currentMedia;
        
        ClipType clipType;
        PlayState playState;
        int videoHeight;
        int videoWidth;
        /// <summary>
        /// Tracks whether the toolbar is currently shown, so the cursor check in GeneralTimer_Tick
        /// changes Visible only when the state flips.
        /// </summary>
        bool insideMediaToolbar;
        /// <summary>
        /// Last accepted playback rate, shown as "X rate" on the toolbar.
        /// </summary>
        double currentMediaRate;
        bool repeatMedia;
        bool muteMedia;

        /// <summary>
        /// Set while the video still needs measuring and placing. The first ticks after play can
        /// find a zero video size, so IncrementTimer_Tick keeps retrying until ArrangeDisplay
        /// clears the flag.
        /// </summary>
        bool renderMediaAgain;

        

        /// <summary>
        /// The path and type are only stored here, and frmMedia_Load reads them once the controls
        /// exist.
        /// </summary>
        public frmMedia(string filePathPass, int fileTypePass)
        {
            filePath = filePathPass;
            fileType = fileTypePass;
            InitializeComponent();
        }

        /// <summary>
        /// Stops playback and both timers so no tick fires against a closing form.
        /// </summary>
        private void frmMedia_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseInterfaces();
        }

        /// <summary>
        /// Sizes the layout from the primary monitor, checks for a usable player, and then opens
        /// either a playlist or a single media file.
        /// </summary>
        private void frmMedia_Load(object sender, EventArgs e)
        {
            // Complete start-up.
            windowHeight = SystemInformation.PrimaryMonitorSize.Height;
            windowWidth = SystemInformation.PrimaryMonitorSize.Width;
            mediaToolbar.Visible = true;
            toolsPlaylist.Visible = false;
            // Hides the player's built-in controls, so the form's own toolbar is the only way to
            // control playback.
            videoPanel.uiMode = "none";
            picBoxSad.Visible = false;

            // Initialise player.
            // Determine player type.
            if (videoPanel.versionInfo != "")
            {
                playerExists = true;
            }
            else
            {
                playerExists = false;
                MessageBox.Show(this, "Windows Media Player is not installed!", "FileEyes", MessageBoxButtons.OK, MessageBoxIcon.Error);
                picBoxSad.Visible = true;
            }

            InitMediaVars();
            videoPanel.fullScreen = false;

            // A playlist loads its entries and plays the first one. Any other type goes straight
            // to the player.
            if (fileType == 9)
            {
                openPlaylist(filePath);
            }
            else
            {
                // Open media file.
                if (playerExists == true)
                {
                    if (OpenMediaFile(filePath) == true)
                    {
                        // The display is arranged now only if playback has already started.
                        // Otherwise the renderMediaAgain flag makes the timer tick arrange it
                        // later.
                        if (videoPanel.playState == WMPLib.WMPPlayState.wmppsPlaying)
                        {
                            // Render display.
                            ArrangeDisplay(windowHeight, windowWidth);
                        }
                    }
                    else
                        picBoxSad.Visible = true;
                }
            }            
        }

        /// <summary>
        /// Puts the toolbar toggles, rate text, repeat and mute flags, and playlist layout back to
        /// their start state. Failure paths call this as well, so a failed open also sets
        /// currentMedia back to -1 and Next then restarts from the first entry.
        /// </summary>
        private void InitMediaVars()
        {
            insideMediaToolbar = false;
            currentMediaRate = 1.0;
            butPause.Visible = false;
            butPlay.Visible = true;
            butSound.Visible = true;
            butSoundMute.Visible = false;
            labelRate.Text = "X 1.0";
            repeatMedia = false;
            butRepeat.Visible = true;
            butRepeat2.Visible = false;
            butPlaylist.Visible = true;
            butPlaylist2.Visible = false;
            muteMedia = false;
            renderMediaAgain = false;

            // The 417-pixel error image is centred by placing its left edge at half the screen
            // width minus 210.
            picBoxSad.Size = new System.Drawing.Size(417, 480);
            picBoxSad.Location = new System.Drawing.Point(windowWidth / 2 - 210, 0);

            // The playlist panel runs down the right edge, 350 wide and starting 355 from the
            // right, with the list box 63 pixels shorter than its panel.
            listPlaylist.Height = windowHeight - 145;
            listPlaylist.Width = 335;
            toolsPlaylist.Width = 350;
            toolsPlaylist.Height = windowHeight - 82;
            toolsPlaylist.Location = new System.Drawing.Point(windowWidth - 355, 0);
            toolsPlaylist.Visible = false;

            currentMedia = -1;
        }

        /// <summary>
        /// Loads a file into the player and starts it, setting the toolbar up for video or audio.
        /// Returns false if the player is left in an undefined state or if any call throws; the
        /// exception's message is shown first.
        /// </summary>
        private bool OpenMediaFile(string filePath)
        {
            bool noErrors = true;
            try
            {
                // Initialise player.
                CloseInterfaces();

                // The control is hidden until ArrangeDisplay knows the video size, so nothing is
                // drawn at the wrong size.
                videoPanel.URL = filePath;
                videoPanel.Visible = false;
                // The type is decided by extension alone. Only a known video extension gives 2
                // (AudioVideo), and any other extension is treated as audio.
                fileType = chkFileType(filePath);

                if (fileType == 2)
                    clipType = ClipType.AudioVideo;
                else
                    clipType = ClipType.AudioOnly;

                if (clipType == ClipType.AudioVideo || clipType == ClipType.VideoOnly)
                {
                    // Render display.
                    InitVideoWindow(100);
                    UpdateStatusBar();
                }
                else
                {
                    UpdateStatusBar();
                }

                // Play media.
                videoPanel.Ctlcontrols.play();
                // Video hides the toolbar and starts GeneralTimer so it shows on hover, and
                // IncrementTimer is started later by the status-change event. Audio keeps the
                // toolbar visible and starts IncrementTimer right away.
                if (clipType == ClipType.AudioVideo || clipType == ClipType.VideoOnly)
                {
                    if (videoPanel.playState != WMPLib.WMPPlayState.wmppsUndefined)
                    {
                        //Interfaces OK.
                        butPlay.Visible = false;
                        butPause.Visible = true;
                        txtZoomPer.Text = "100";
                        labelRate.Text = "X 1";
                        mediaToolbar.Visible = false;
                        insideMediaToolbar = false;
                        // The volume track runs 0 to 10000 while the player's volume runs 0 to
                        // 100, so 50 sets the track to 5000.
                        videoPanel.settings.volume = 50;
                        trackVolume.Value = videoPanel.settings.volume * 100;
                        // Asks the next tick to measure and place the video, because its size may
                        // not be known yet.
                        renderMediaAgain = true;
                        UpdateStatusBar();
                        GeneralTimer.Start();
                    }
                    else
                    {
                        //Play failed.
                        butPlay.Visible = true;
                        butPause.Visible = false;
                        noErrors = false;
                        IncrementTimer.Stop();
                    }
                }
                else //Audio only.
                {
                    if (videoPanel.playState != WMPLib.WMPPlayState.wmppsUndefined)
                    {
                        //Interfaces OK.
                        playState = PlayState.Running;
                        renderMediaAgain = true;
                        butPlay.Visible = false;
                        butPause.Visible = true;
                        labelRate.Text = "X 1";
                        txtZoomPer.Text = "100";
                        mediaToolbar.Visible = true;
                        insideMediaToolbar = true;

                        videoPanel.settings.volume = 50;
                        trackVolume.Value = videoPanel.settings.volume * 100;
                        UpdateStatusBar();
                        GeneralTimer.Stop();
                        IncrementTimer.Start();
                    }
                    else
                    {
                        //Play failed.
                        butPlay.Visible = true;
                        butPause.Visible = false;
                        noErrors = false;
                        IncrementTimer.Stop();
                    }
                }

                // The window title is the text after the last backslash: "C:\Media\clip.mp4" gives
                // "clip.mp4". With no backslash, LastIndexOf returns -1, pos becomes 0 and the
                // whole path is used.
                int pos = filePath.LastIndexOf("\\") + 1;
                this.Text = filePath.Substring(pos, filePath.Length - pos);

                return noErrors;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Could not start player.\r\n" + ex.Message, "FileEyes", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Sets videoWidth and videoHeight to the source image size scaled by zoom percent, for
        /// example 640 x 360 at 150 gives 960 x 540. The size is read only while the player is
        /// playing, and otherwise both values are 0. The result is always true.
        /// </summary>
        private bool InitVideoWindow(int zoom)
        {
            // Initialise window parameters.
            // Get width.
            int intHeight;
            int intWidth;

            intHeight = 0;
            intWidth = 0;
            // Get width per zoom.            
            if (playerExists && videoPanel.playState == WMPLib.WMPPlayState.wmppsPlaying)
            {
                intHeight = videoPanel.currentMedia.imageSourceHeight;
                intWidth = videoPanel.currentMedia.imageSourceWidth;
            }
            videoHeight = (int)(intHeight * zoom / 100.0);

            videoWidth = (int)(intWidth * zoom / 100.0);

            // A zero size means the video could not be measured yet, so a later tick tries again.
            if (videoWidth == 0 || videoHeight == 0)
                renderMediaAgain = true;

            return true;
        }

        /// <summary>
        /// Stops playback and both timers before a new file loads or the form closes. Exceptions
        /// raised while stopping are caught and dropped, so loading or closing goes on.
        /// </summary>
        private void CloseInterfaces()
        {
            try
            {
                butStopFn();
                IncrementTimer.Stop();
                GeneralTimer.Stop();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Adds rateAdjust to the player's rate and rounds down to a multiple of 0.25 by truncating
        /// rate times 4. For example 1.0 + 0.25 gives 5 quarters, so 1.25.
        /// </summary>
        private void ModifyRate(double rateAdjust)
        {
            double ratePassed;

            if (playerExists)
            {
                ratePassed = videoPanel.settings.rate;
                ratePassed = ratePassed + rateAdjust;
                int i = (int)(ratePassed * 4);
                ratePassed = (double)i / 4;

                // Only rates from 0.25 to 10 are applied. At 0.25 a further -0.25 gives 0, so the
                // player's current rate is kept and shown again.
                if (ratePassed >= 0.25 && ratePassed <= 10)
                {
                    videoPanel.settings.rate = (float)ratePassed;
                }
                else
                {
                    ratePassed = videoPanel.settings.rate;
                }
                currentMediaRate = ratePassed;
            }
        }

        /// <summary>
        /// Shows position and duration as hh:mm:ss and moves the seek track to the position in
        /// whole seconds. With no player, or an undefined player state, both times read 0.
        /// </summary>
        private void UpdateStatusBar()
        {
            string strDur;
            string strPos;
            double durInt;
            double posInt;
            if (playerExists)
            {
                if (videoPanel.playState != WMPLib.WMPPlayState.wmppsUndefined)
                {
                    durInt = videoPanel.currentMedia.duration;
                    posInt = videoPanel.Ctlcontrols.currentPosition;
                }
                else
                {
                    durInt = 0;
                    posInt = 0;
                }
            }
            else
            {
                durInt = 0;
                posInt = 0;
            }


            // Splits whole seconds into hours, minutes and seconds. For example 3725 gives 1 hour,
            // leaving 125, which gives 2 minutes and 5 seconds, so "01:02:05".
            int tempVal = (int)durInt;
            int tempHour = tempVal / 3600;
            tempVal = tempVal - (tempHour * 3600);
            int tempMin = tempVal / 60;
            tempVal = tempVal - (tempMin * 60);
            strDur = string.Format("{0:D2}:{1:D2}:{2:D2}", tempHour, tempMin, tempVal);
            // Position.
            tempVal = (int)posInt;
            tempHour = tempVal / 3600;
            tempVal = tempVal - (tempHour * 3600);
            tempMin = tempVal / 60;
            tempVal = tempVal - (tempMin * 60);
            strPos = string.Format("{0:D2}:{1:D2}:{2:D2}", tempHour, tempMin, tempVal);

            // Display Duration and Position.
            if (durInt != 0)
                trackSeek.Maximum = (int)durInt;
            trackSeek.Value = (int)posInt;
            labelDuration.Text = strPos + " / " + strDur;
        }

        /// <summary>
        /// Runs once a second during playback. It first finishes any layout still pending, then
        /// either keeps counting or handles the end of the track by repeating, moving to the next
        /// playlist entry, or stopping.
        /// </summary>
        private void IncrementTimer_Tick(object sender, EventArgs e)
        {
            if (renderMediaAgain)
            {
                // Video is measured again at 100 percent before layout, because the size may only
                // now be available.
                if (fileType == 2)
                    InitVideoWindow(100);

                ArrangeDisplay(windowHeight, windowWidth);
            }

            // The track counts as finished once the position is within one second of the maximum.
            // For example, with a 200-second clip it ends at position 199.
            if (trackSeek.Value + 1 < trackSeek.Maximum)
            {
                Increase();
                return;
            }
            else
            {
                // Track maximum reached.
                butStopFn();
                // Repeat takes priority over the playlist: the same file restarts from the
                // beginning through butPlayFn, which reloads the URL because the state is now
                // Stopped.
                if (repeatMedia == true)
                {
                    butPlayFn();
                }
                else
                {
                    // Moves on only when a playlist entry is playing and is not the last one.
                    // After the last entry, playback stays stopped.
                    if (currentMedia != -1)
                    {
                        if (currentMedia + 1 < listPlaylist.Items.Count)
                        {
                            currentMedia = currentMedia + 1;
                            listPlaylist.SelectedIndex = currentMedia;
                            listPlayListPath.SelectedIndex = listPlaylist.SelectedIndex;

                            filePath = listPlayListPath.Text;

                            if (playerExists == true)
                            {
                                if (OpenMediaFile(filePath) == true)
                                {
                                    if (videoPanel.playState == WMPLib.WMPPlayState.wmppsPlaying)
                                    {
                                        // Render display.
                                        ArrangeDisplay(windowHeight, windowWidth);
                                    }
                                }
                                else
                                {
                                    InitMediaVars();
                                    picBoxSad.Visible = true;
                                }
                            }
                        }
                    }
                }
            }
            // Stops the ticks after the end handling. A new play starts the timer again, through
            // OpenMediaFile for audio or the status-change event.
            IncrementTimer.Stop();
        }

        /// <summary>
        /// Refreshes the display and, while playing or paused, calls Stop then Start so the next
        /// tick comes a full interval later.
        /// </summary>
        private void Increase()
        {
            
            UpdateStatusBar();
            // Check if media still playing.
            if (playState == PlayState.Paused || playState == PlayState.Running)
            {
                IncrementTimer.Stop();
                IncrementTimer.Start();
            }
        }

        /// <summary>
        /// Runs every 1100 ms for video only. The toolbar is shown while the cursor is within the
        /// bottom 50 pixels of the primary monitor and hidden when it leaves. For audio the timer
        /// stops itself.
        /// </summary>
        private void GeneralTimer_Tick(object sender, EventArgs e)
        {
            if (fileType == 2)
            {
                System.Drawing.Point cursorPosition = System.Windows.Forms.Cursor.Position;
                if (cursorPosition.Y > SystemInformation.PrimaryMonitorSize.Height - 50
                    && cursorPosition.Y < SystemInformation.PrimaryMonitorSize.Height)
                {
                    if (insideMediaToolbar == false)
                    {
                        mediaToolbar.Visible = true;
                        insideMediaToolbar = true;
                    }
                }
                else
                {
                    if (insideMediaToolbar == true)
                    {
                        mediaToolbar.Visible = false;
                        insideMediaToolbar = false;
                    }
                }
            }
            else
            {
                GeneralTimer.Stop();
            }
        }

        /// <summary>
        /// Lays out the form for the current file type. Video is centred in the frame and shrunk to
        /// fit when needed. Audio hides the video and zoom controls and stretches the playlist
        /// across the screen.
        /// </summary>
        private void ArrangeDisplay(int windowHeight, int windowWidth)
        {
            // The 35 pixels taken off the monitor height leave room below the video.
            frameHeight = windowHeight - 35;
            frameWidth = windowWidth;

            switch (fileType)
            {
                case 2:
                    {
                        // Layout waits until the video has a size. The pending flag makes the next
                        // timer tick call this again.
                        if (videoWidth == 0 || videoHeight == 0)
                        {
                            renderMediaAgain = true;
                            return;
                        }
                        txtZoomPer.Visible = true;
                        label1.Visible = true;
                        butZoom.Visible = true;
                        butZoomDn.Visible = true;
                        butZoomUp.Visible = true;
                        butFullScreen.Visible = true;

                        toolsPlaylist.Width = 350;
                        toolsPlaylist.Location = new System.Drawing.Point(windowWidth - 355, 0);
                        toolsPlaylist.Visible = false;
                        listPlaylist.Width = 335;

                        butPlaylist.Visible = true;
                        butPlaylist2.Visible = false;

                        // An undefined player state, or no player at all, resets the form and
                        // shows the error image in place of the video.
                        if (playerExists)
                        {
                            if (videoPanel.playState == WMPLib.WMPPlayState.wmppsUndefined)
                            {
                                InitMediaVars();
                                picBoxSad.Visible = true;
                                return;
                            }
                        }
                        else
                        {
                            InitMediaVars();
                            picBoxSad.Visible = true;
                            return;
                        }

                        insideMediaToolbar = false;
                        // Check if video is bigger than the frame.
                        if ((frameWidth > videoWidth) && (frameHeight > videoHeight))
                        {
                            // Video is smaller than frame area, so centre it.
                            // Render video.
                            if (playerExists)
                            {
                                videoPanel.Visible = true;
                                videoPanel.Location = new System.Drawing.Point((frameWidth - videoWidth) / 2, (frameHeight - videoHeight) / 2);
                                videoPanel.Size = new System.Drawing.Size(videoWidth, videoHeight);
                                videoPanel.stretchToFit = true;
                            }
                        }
                        else
                        {
                            // Need to resize video.
                            float Wpercentage;
                            // Both scale factors are worked out and the smaller one is used for
                            // both sides, which keeps the aspect ratio. For example 800 x 800 in a
                            // 1000 x 500 frame gives W 1.25 and H 0.625, so the video becomes 500
                            // x 500 at (250, 0).
                            float Hpercentage = ((float)frameHeight / (float)videoHeight);
                            Wpercentage = ((float)frameWidth / (float)videoWidth);

                            int newHeight;
                            int newWidth;
                            if (Wpercentage > Hpercentage)
                            {
                                newHeight = (int)(videoHeight * Hpercentage);
                                newWidth = (int)(videoWidth * Hpercentage);
                            }
                            else
                            {
                                newHeight = (int)(videoHeight * Wpercentage);
                                newWidth = (int)(videoWidth * Wpercentage);
                            }

                            // Render video.
                            if (playerExists)
                            {
                                videoPanel.Visible = true;
                                videoPanel.Location = new System.Drawing.Point((frameWidth - newWidth) / 2, (frameHeight - newHeight) / 2);
                                videoPanel.Size = new System.Drawing.Size(newWidth, newHeight);
                            }
                        }
                        // Clearing the flag ends the per-tick retries once the video has been
                        // placed.
                        renderMediaAgain = false;
                        break;
                    }
                case 3:
                    {
                        txtZoomPer.Visible = false;
                        label1.Visible = false;
                        butZoom.Visible = false;
                        butZoomDn.Visible = false;
                        butZoomUp.Visible = false;
                        butFullScreen.Visible = false;
                        videoPanel.Visible = false;

                        butPlaylist.Visible = false;
                        butPlaylist2.Visible = false;
                        // For audio the playlist panel fills the frame width from the top-left
                        // corner, with the list 20 pixels narrower. The show and hide playlist
                        // buttons are both hidden because the panel stays open.
                        toolsPlaylist.Width = frameWidth;
                        toolsPlaylist.Location = new System.Drawing.Point(0, 0);
                        toolsPlaylist.Visible = true;
                        listPlaylist.Width = frameWidth - 20;

                        renderMediaAgain = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Toggles playback. When not Running it resumes from Paused, or reloads filePath and plays
        /// from the start after a stop. When Running it pauses. It does nothing without a player or
        /// when the player state is undefined.
        /// </summary>
        private void butPlayFn()
        {
            if (!playerExists || videoPanel.playState == WMPLib.WMPPlayState.wmppsUndefined)
                return;

            if (playState != PlayState.Running)
            {
                if (playerExists)
                {
                    if (playState == PlayState.Paused)
                    {
                        // Resuming keeps the current position, while reloading the URL below
                        // starts the file over.
                        videoPanel.Ctlcontrols.play();
                    }
                    else
                    {
                        // Open again.
                        videoPanel.URL = filePath;
                        videoPanel.Ctlcontrols.play();
                    }
                    butPlay.Visible = false;
                    butPause.Visible = true;
                }
            }
            else
            {
                if (playerExists)
                {
                    videoPanel.Ctlcontrols.pause();
                    // Paused is recorded only when the player is still in a defined state.
                    if (videoPanel.playState != WMPLib.WMPPlayState.wmppsUndefined)
                        playState = PlayState.Paused;
                    butPlay.Visible = true;
                    butPause.Visible = false;
                }
            }
            UpdateStatusBar();
            // The layout is redone because butStopFn hides the video panel, and a later play needs
            // it shown and placed again.
            ArrangeDisplay(windowHeight, windowWidth);
        }
        /// <summary>
        /// Play and Pause sit at the same toolbar position and only one is visible at a time, so
        /// both call the same toggle.
        /// </summary>
        private void butPause_Click(object sender, EventArgs e)
        {
            butPlayFn();
        }

        private void butPlay_Click(object sender, EventArgs e)
        {
            butPlayFn();
        }

        /// <summary>
        /// Stops the player unless it is already stopped, resets the seek track, shows Play and
        /// hides the video. It does nothing when there is no player or the player state is
        /// undefined.
        /// </summary>
        private void butStopFn()
        {
            if (!playerExists || videoPanel.playState == WMPLib.WMPPlayState.wmppsUndefined)
                return;

            if (playerExists)
            {
                if (playState != PlayState.Stopped)
                {
                    videoPanel.Ctlcontrols.stop();
                }
            }
            playState = PlayState.Stopped;

            // The tick loop stops here, so an end-of-track check cannot run on a stopped clip.
            IncrementTimer.Stop();
            trackSeek.Value = 0;
            butPlay.Visible = true;
            butPause.Visible = false;

            videoPanel.Visible = false;
            labelRate.Text = "X 1";
            UpdateStatusBar();
        }
        private void butStop_Click(object sender, EventArgs e)
        {
            butStopFn();
        }

        /// <summary>
        /// Steps the rate down by a quarter and shows the result, which ModifyRate keeps at 0.25 or
        /// above.
        /// </summary>
        private void butSlow_Click(object sender, EventArgs e)
        {
            ModifyRate(-0.25);
            labelRate.Text = "X " + currentMediaRate.ToString();
            UpdateStatusBar();
        }

        private void butFast_Click(object sender, EventArgs e)
        {
            ModifyRate(0.25);
            labelRate.Text = "X " + currentMediaRate.ToString();
            UpdateStatusBar();
        }

        /// <summary>
        /// Steps back one playlist entry, stops the current file, and opens the path stored at the
        /// same index. Nothing happens at the first entry or when no entry is current.
        /// </summary>
        private void butPrevious_Click(object sender, EventArgs e)
        {
            if (currentMedia - 1 >= 0)
            {
                currentMedia = currentMedia - 1;
                listPlaylist.SelectedIndex = currentMedia;
                // The hidden path list is kept in step with the visible names, so reading its Text
                // then gives the full path.
                listPlayListPath.SelectedIndex = listPlaylist.SelectedIndex;

                butStopFn();

                filePath = listPlayListPath.Text;

                if (playerExists == true)
                {
                    if (OpenMediaFile(filePath) == true)
                    {
                        if (videoPanel.playState == WMPLib.WMPPlayState.wmppsPlaying)
                        {
                            // Render display.
                            ArrangeDisplay(windowHeight, windowWidth);
                        }
                    }
                    else
                    {
                        InitMediaVars();
                        picBoxSad.Visible = true;
                    }
                }
            }

        }

        /// <summary>
        /// Steps forward one entry. When currentMedia is -1 this opens the first entry, and at the
        /// last entry nothing happens.
        /// </summary>
        private void butNext_Click(object sender, EventArgs e)
        {
            if (currentMedia + 1 < listPlaylist.Items.Count)
            {
                currentMedia = currentMedia + 1;
                listPlaylist.SelectedIndex = currentMedia;
                listPlayListPath.SelectedIndex = listPlaylist.SelectedIndex;

                butStopFn();

                filePath = listPlayListPath.Text;

                if (playerExists == true)
                {
                    if (OpenMediaFile(filePath) == true)
                    {
                        if (videoPanel.playState == WMPLib.WMPPlayState.wmppsPlaying)
                        {
                            // Render display.
                            ArrangeDisplay(windowHeight, windowWidth);
                        }
                    }
                    else
                    {
                        InitMediaVars();
                        picBoxSad.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets or clears the player's mute and records the choice in muteMedia. The volume setting
        /// itself is left unchanged.
        /// </summary>
        private void butSoundFn(bool mute)
        {
            muteMedia = mute;

            if (playerExists == true)
            {
                if (mute == true)
                {
                    // Mute.
                    videoPanel.settings.mute = true;
                }
                else
                {
                    // Activate.
                    videoPanel.settings.mute = false;
                }
            }
            UpdateStatusBar();
        }
        /// <summary>
        /// Sound and SoundMute share one toolbar position, so each click swaps which one is
        /// visible.
        /// </summary>
        private void butSound_Click(object sender, EventArgs e)
        {
            butSoundFn(true);
            butSound.Visible = false;
            butSoundMute.Visible = true;
        }

        private void butSoundMute_Click(object sender, EventArgs e)
        {
            butSoundFn(false);
            butSound.Visible = true;
            butSoundMute.Visible = false;
        }

        /// <summary>
        /// Divides the track value by 100 with integer division to reach the player's 0 to 100
        /// volume range. For example 5050 gives 50.
        /// </summary>
        private void trackVolume_Scroll(object sender, EventArgs e)
        {
            if (playerExists==true)
            {
                videoPanel.settings.volume = trackVolume.Value / 100;
            }
            UpdateStatusBar();
        }

        /// <summary>
        /// Moves the player to the track value in seconds, the same unit UpdateStatusBar uses. Only
        /// applies while running or paused, so dragging after a stop does nothing.
        /// </summary>
        private void trackSeek_Scroll(object sender, EventArgs e)
        {
            if (playState == PlayState.Running || playState == PlayState.Paused)
            {
                if (playerExists == true)
                {
                    videoPanel.Ctlcontrols.currentPosition = trackSeek.Value;
                }
            }
            UpdateStatusBar();
        }

        /// <summary>
        /// Repeat and Repeat2 overlap on the toolbar and work as one toggle; IncrementTimer_Tick
        /// reads repeatMedia when a track ends.
        /// </summary>
        private void butRepeat2_Click(object sender, EventArgs e)
        {
            butRepeat.Visible = true;
            butRepeat2.Visible = false;
            repeatMedia = false;
        }

        private void butRepeat_Click(object sender, EventArgs e)
        {
            
            butRepeat.Visible = false;
            butRepeat2.Visible = true;
            repeatMedia = true;
        }

        /// <summary>
        /// Rounds the zoom up to the next multiple of 25, capped at 500. For example 100 gives 125
        /// and 110 gives 125. Unparsable text reads as 0 and gives 25. The video is not resized
        /// until Zoom is pressed.
        /// </summary>
        private void butZoomUp_Click(object sender, EventArgs e)
        {
            int zoomPer;
            int.TryParse(txtZoomPer.Text, out zoomPer);
            zoomPer = ((zoomPer + 25) / 25) * 25;
            if (zoomPer > 500)
                zoomPer = 500;
            txtZoomPer.Text = zoomPer.ToString();
        }

        /// <summary>
        /// Rounds the zoom down to the previous multiple of 25, with 25 as the floor. For example
        /// 110 gives 75 and 125 gives 100.
        /// </summary>
        private void butZoomDn_Click(object sender, EventArgs e)
        {
            int zoomPer;
            int.TryParse(txtZoomPer.Text, out zoomPer);
            zoomPer = ((zoomPer - 25) / 25) * 25;
            if (zoomPer < 25)
                zoomPer = 25;
            txtZoomPer.Text = zoomPer.ToString();
        }

        /// <summary>
        /// Applies the typed percent to the video's source size and lays it out again. Text that
        /// does not parse reads as 0, which makes a zero size, so layout waits and the timer
        /// retries at 100 percent.
        /// </summary>
        private void butZoom_Click(object sender, EventArgs e)
        {
            int zoomPer;
            int.TryParse(txtZoomPer.Text, out zoomPer);
            InitVideoWindow(zoomPer);
            ArrangeDisplay(windowHeight, windowWidth);
        }

        private void butFullScreen_Click(object sender, EventArgs e)
        {
            // Picks the zoom percent that makes the video fill the frame. For example, a 640 x 360
            // video in a 1920 x 1045 frame gives W 3.0 and H 2.90, so the zoom is 290. frameWidth
            // and frameHeight come from the last ArrangeDisplay call. The percent is taken from
            // the video's size at 100, as the zoom is applied to that size.
            InitVideoWindow(100);
            var Hpercentage = ((float)frameHeight / (float)videoHeight);
            var Wpercentage = ((float)frameWidth / (float)videoWidth);
            int ratio;
            if (Wpercentage > Hpercentage)
                ratio = (int)(100f * Hpercentage);
            else
                ratio = (int)(100f * Wpercentage);
            txtZoomPer.Text = ratio.ToString();
            InitVideoWindow(ratio);
            ArrangeDisplay(windowHeight, windowWidth);
        }

        /// <summary>
        /// Playlist and Playlist2 overlap on the toolbar, and the visible one shows whether the
        /// panel is open.
        /// </summary>
        private void butPlaylist2_Click(object sender, EventArgs e)
        {
            toolsPlaylist.Visible = false;
            butPlaylist.Visible = true;
            butPlaylist2.Visible = false;
        }

        private void butPlaylist_Click(object sender, EventArgs e)
        {
            toolsPlaylist.Visible = true;
            butPlaylist.Visible = false;
            butPlaylist2.Visible = true;
        }

        /// <summary>
        /// The player's own playing state is what marks the form Running and starts the tick loop.
        /// For video this is the only place IncrementTimer starts.
        /// </summary>
        private void videoPanel_StatusChange(object sender, EventArgs e)
        {
            if (videoPanel.playState == WMPLib.WMPPlayState.wmppsPlaying)
            {
                playState = PlayState.Running;
                IncrementTimer.Start();            
            }
        }

        /// <summary>
        /// Asks for one file and appends its full path to the hidden list and its name to the
        /// visible one. The first entry added becomes current; later additions keep the current
        /// selection.
        /// </summary>
        private void butPLAddFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog opFileDialog = new OpenFileDialog();

            opFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            opFileDialog.Filter = "Video Files | *.avi;*.divx;*.flv;*.mkv;*.mpg;*.mpeg;*.m1v;*.mpe;*.m2v;*.mpv2;*.mp2v;*.m2p;*.vob;*.evo;*.mod;*.ts;*.m2ts;*.m2t;*.mts;*.pva;*.tp;*.tpr;*.mp4;*.m4v;*.mp4v;*.mpv4;*.3gp;*.3gpp;*.3g2;*.3gp2;*.ogm;*.ogv;*.webm;*.mov;*.hdmov;*.qt;*.amv;*.rm;*.rmvb;*.wmv;*.asf;*.ivf;|Audio Files | *.mp3;*.m4a;*.mka;*.oga;*.ogg;*.ac3;*.dts;*.amr;*.alac;*.ape;*.apl;*.aac;*.mpc;*.mpp;*.xm;*.s3m;*.it;*.umx;*.ofr;*.ofs;*.ra;*.ram;*.flac;*.wv;*.wma;*.mid;*.midi;*.rmi;*.wav;*.cda;*.au;*.snd;";

            if (opFileDialog.ShowDialog() == DialogResult.OK)
            {
                listPlayListPath.Items.Add(opFileDialog.FileName);
                int pos = opFileDialog.FileName.LastIndexOf("\\") + 1;
                listPlaylist.Items.Add(opFileDialog.FileName.Substring(pos, opFileDialog.FileName.Length - pos));

                if (listPlaylist.Items.Count > 1)
                    listPlaylist.SelectedIndex = currentMedia;
                else
                {
                    listPlaylist.SelectedIndex = 0;
                    currentMedia = 0;
                }
            }
        }

        private void butPLDelFile_Click(object sender, EventArgs e)
        {
            // Nothing is removed without a selection. The entry whose path equals the player's URL
            // is refused, so the playing file stays in the list.
            int index = listPlaylist.SelectedIndex;
            if (index == -1)
                return;
            listPlayListPath.SelectedIndex = index;
            if (listPlayListPath.Text == videoPanel.URL)
            {
                MessageBox.Show("Cannot remove current file.", "FileEyes", MessageBoxButtons.OK);
                return;
            }
            listPlayListPath.Items.RemoveAt(index);
            listPlaylist.Items.RemoveAt(index);

            // Removing an entry above the current one shifts the current index down by one. When
            // one entry is left, the index resets to 0, and to -1 (none) when the list is empty.
            if (listPlaylist.Items.Count > 1)
            {
                if (currentMedia > index)
                    currentMedia -= 1;
            }
            else
                currentMedia = listPlaylist.Items.Count - 1;
            listPlaylist.SelectedIndex = currentMedia;
        }

        /// <summary>
        /// Adds every audio file in the chosen folder, one extension pattern at a time, so the
        /// entries are grouped in the order of the patterns. GetFiles with a pattern only looks in
        /// that folder, not in its subfolders.
        /// </summary>
        private void butPLAddFolAud_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opFolderDialog = new FolderBrowserDialog();

            if (opFolderDialog.ShowDialog() == DialogResult.OK)
            {
                string[] filters = { "*.mp3", "*.m4a", "*.mka", "*.oga", 
                                       "*.ogg", "*.ac3", "*.dts", "*.amr", 
                                       "*.alac", "*.ape", "*.apl", "*.aac", 
                                       "*.mpc", "*.mpp", "*.xm", "*.s3m", 
                                       "*.it", "*.umx", "*.ofr", "*.ofs", 
                                       "*.ra", "*.ram", "*.flac", "*.wv", 
                                       "*.wma", "*.mid", "*.midi", "*.rmi", 
                                       "*.wav", "*.cda", "*.au", "*.snd" };

                foreach (string filter in filters)
                {
                    string[] fileNames = Directory.GetFiles(opFolderDialog.SelectedPath, filter);
                    foreach (string fname in fileNames)
                    {
                      
                                listPlayListPath.Items.Add(fname);
                                int pos = fname.LastIndexOf("\\") + 1;
                                listPlaylist.Items.Add(fname.Substring(pos, fname.Length - pos));

                    }
                    
                }
            }
        }

        /// <summary>
        /// Same as the audio folder add, with the video extension patterns.
        /// </summary>
        private void butPLAddFolVid_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog opFolderDialog = new FolderBrowserDialog();

            if (opFolderDialog.ShowDialog() == DialogResult.OK)
            {
                string[] filters = { "*.avi", "*.divx", "*.flv", "*.mkv", 
                                       "*.mpg", "*.mpeg", "*.m1v", "*.mpe", 
                                       "*.m2v", "*.mpv2", "*.mp2v", "*.m2p", 
                                       "*.vob", "*.evo", "*.mod", "*.ts", 
                                       "*.m2ts", "*.m2t", "*.mts", "*.pva", 
                                       "*.tp", "*.tpr", "*.mp4", "*.m4v", 
                                       "*.mp4v", "*.mpv4", "*.3gp", "*.3gpp", 
                                       "*.3g2", "*.3gp2", "*.ogm", "*.ogv", 
                                       "*.webm", "*.mov", "*.hdmov", "*.qt", 
                                       "*.amv", "*.rm", "*.rmvb", "*.wmv", 
                                       "*.asf", "*.ivf" };

                foreach (string filter in filters)
                {
                    string[] fileNames = Directory.GetFiles(opFolderDialog.SelectedPath, filter);
                    foreach (string fname in fileNames)
                    {
                        
                                listPlayListPath.Items.Add(fname);
                                int pos = fname.LastIndexOf("\\") + 1;
                                listPlaylist.Items.Add(fname.Substring(pos, fname.Length - pos));

                    }

                }
            }
        }

        /// <summary>
        /// Empties both lists together so their indexes stay paired, and marks no entry as current.
        /// Playback is not stopped.
        /// </summary>
        private void butPLClear_Click(object sender, EventArgs e)
        {
            listPlaylist.Items.Clear();
            listPlayListPath.Items.Clear();
            currentMedia = -1;
        }

        /// <summary>
        /// Swaps the selected entry with the one above it in both lists. With no selection the
        /// index is -1, so neither list changes, and setting the path list's index to -1 only
        /// clears its selection.
        /// </summary>
        private void butPLMoveUp_Click(object sender, EventArgs e)
        {
            int index;
            object temp;

            index = listPlaylist.SelectedIndex;
            temp = listPlaylist.SelectedItem;
            if (index > 0)
            {
                listPlaylist.Items.RemoveAt(index);
                listPlaylist.Items.Insert(index - 1, temp);
                listPlaylist.SelectedIndex = index - 1;
                // The current entry is followed when it moves, or when the entry above it moves
                // down past it.
                if (currentMedia == index)
                    currentMedia = index - 1;
                else if (currentMedia == index - 1)
                    currentMedia = index;
            }

            // The path list repeats the same move, so each name stays beside its path.
            listPlayListPath.SelectedIndex = index;
            temp = listPlayListPath.SelectedItem;
            if (index > 0)
            {
                listPlayListPath.Items.RemoveAt(index);
                listPlayListPath.Items.Insert(index - 1, temp);
                listPlayListPath.SelectedIndex = index - 1;
            }
        }

        /// <summary>
        /// Swaps the selected entry with the one below it in both lists and keeps currentMedia on
        /// the same file. The last entry cannot move down.
        /// </summary>
        private void butPLMoveDown_Click(object sender, EventArgs e)
        {
            int index;
            object temp;

            index = listPlaylist.SelectedIndex;
            if (index == -1)
                return;
            temp = listPlaylist.SelectedItem;
            if (index < listPlaylist.Items.Count - 1)
            {
                listPlaylist.Items.RemoveAt(index);
                listPlaylist.Items.Insert(index + 1, temp);
                listPlaylist.SelectedIndex = index + 1;
                if (currentMedia == index)
                    currentMedia = index + 1;
                else if (currentMedia == index + 1)
                    currentMedia = index;
            }

            listPlayListPath.SelectedIndex = index;
            temp = listPlayListPath.SelectedItem;
            if (index < listPlayListPath.Items.Count - 1)
            {
                listPlayListPath.Items.RemoveAt(index);
                listPlayListPath.Items.Insert(index + 1, temp);
                listPlayListPath.SelectedIndex = index + 1;
            }
        }

        /// <summary>
        /// Moves the selected entry to the top of both lists.
        /// </summary>
        private void butPLMoveStart_Click(object sender, EventArgs e)
        {
            int index;
            object temp;

            index = listPlaylist.SelectedIndex;
            if (index == -1)
                return;
            temp = listPlaylist.SelectedItem;
            listPlaylist.Items.RemoveAt(index);
            listPlaylist.Items.Insert(0, temp);
            listPlaylist.SelectedIndex = 0;
            // The entries above the moved one shift down by one.
            if (currentMedia == index)
                currentMedia = 0;
            else if (currentMedia >= 0 && currentMedia < index)
                currentMedia += 1;

            listPlayListPath.SelectedIndex = index;
            temp = listPlayListPath.SelectedItem;
            listPlayListPath.Items.RemoveAt(index);
            listPlayListPath.Items.Insert(0, temp);
            listPlayListPath.SelectedIndex = 0;
        }

        /// <summary>
        /// Moves the selected entry to the bottom of both lists. The path list still has all its
        /// entries while the name list is updated, so Count - 1 points at the end. For example,
        /// with 5 entries, moving index 1 removes it and inserts it at 4.
        /// </summary>
        private void butPLMoveEnd_Click(object sender, EventArgs e)
        {
            int index;
            object temp;

            index = listPlaylist.SelectedIndex;
            if (index == -1)
                return;
            temp = listPlaylist.SelectedItem;
            listPlaylist.Items.RemoveAt(index);
            listPlaylist.Items.Insert(listPlayListPath.Items.Count - 1, temp);
            listPlaylist.SelectedIndex = listPlayListPath.Items.Count - 1;
            // The entries below the moved one shift up by one.
            if (currentMedia == index)
                currentMedia = listPlayListPath.Items.Count - 1;
            else if (currentMedia > index)
                currentMedia -= 1;

            listPlayListPath.SelectedIndex = index;
            temp = listPlayListPath.SelectedItem;
            listPlayListPath.Items.RemoveAt(index);
            // After the removal, Count is one smaller, so inserting at Count puts the entry last.
            listPlayListPath.Items.Insert(listPlayListPath.Items.Count, temp);
            listPlayListPath.SelectedIndex = listPlayListPath.Items.Count - 1;
        }

        /// <summary>
        /// Writes the playlist as plain text with one full path per line, the format openPlaylist
        /// reads back. Cancelling the dialog leaves FileName empty, and then nothing is written.
        /// </summary>
        private void butPLSave_Click(object sender, EventArgs e)
        {
            string pathToUse;
            var dialog = new SaveFileDialog
            {
                Filter = "FileEyes Playlist (*.fepl)|*.fepl",
                Title = "FileEyes - Save Playlist"
            };

            dialog.ShowDialog();

            if (dialog.FileName != "")
            {
                pathToUse = dialog.FileName;
                StreamWriter sw = new StreamWriter(pathToUse);

                for (int i = 0; i < listPlayListPath.Items.Count; i++)
                {
                    // Each index is selected in turn because the path is read through the list's
                    // Text.
                    listPlayListPath.SelectedIndex = i;
                    sw.WriteLine(listPlayListPath.Text);
                }
                sw.Close();
            }
        }

        private void butPLOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog opFileDialog = new OpenFileDialog();

            opFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            opFileDialog.Filter = "FileEyes Playlist (*.fepl)|*.fepl";
            opFileDialog.Title = "FileEyes - Open playlist";

            if (opFileDialog.ShowDialog() == DialogResult.OK)
            {
                openPlaylist(opFileDialog.FileName);
            }
        }

        /// <summary>
        /// Replaces both lists with the lines of a playlist file, one path per line, and shows each
        /// name as the text after its last backslash.
        /// </summary>
        private void openPlaylist(string fpath)
        {
            listPlayListPath.Items.Clear();
            listPlaylist.Items.Clear();

            string line;
            StreamReader sr = new StreamReader(fpath);

            while ((line = sr.ReadLine()) != null)
            {
                listPlayListPath.Items.Add(line);
                int pos = line.LastIndexOf("\\") + 1;
                listPlaylist.Items.Add(line.Substring(pos, line.Length - pos));
            }
            sr.Close();
            // After loading, playback always begins with the first entry. An empty playlist has
            // no entry to play, and the player is left as it is.
            if (listPlaylist.Items.Count == 0)
            {
                currentMedia = -1;
                return;
            }
            currentMedia = 0;
            listPlaylist.SelectedIndex = currentMedia;
            listPlayListPath.SelectedIndex = currentMedia;
            // Stop current media.
            butStopFn();
            // Play from list.
            filePath = listPlayListPath.Text;

            // Play media.
            if (playerExists == true)
            {
                if (OpenMediaFile(filePath) == true)
                {
                    if (videoPanel.playState == WMPLib.WMPPlayState.wmppsPlaying)
                    {
                        // Render display.
                        ArrangeDisplay(windowHeight, windowWidth);
                    }
                }
                else
                {
                    InitMediaVars();
                    picBoxSad.Visible = true;
                }
            }
        }

        /// <summary>
        /// Plays the double-clicked entry and makes it current, after stopping whatever was
        /// playing.
        /// </summary>
        private void listPlaylist_DoubleClick(object sender, EventArgs e)
        {
            if (listPlaylist.SelectedIndex >= 0)
            {
                butStopFn();

                currentMedia = listPlaylist.SelectedIndex;
                listPlayListPath.SelectedIndex = listPlaylist.SelectedIndex;
                filePath = listPlayListPath.Text;

                if (playerExists == true)
                {
                    if (OpenMediaFile(filePath) == true)
                    {
                        if (videoPanel.playState == WMPLib.WMPPlayState.wmppsPlaying)
                        {
                            //Render display.
                            ArrangeDisplay(windowHeight, windowWidth);
                        }
                    }
                    else
                    {
                        InitMediaVars();
                        picBoxSad.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Classifies a path by its extension, the text after the last dot, compared without case.
        /// It returns 2 for a listed video extension and 3 otherwise, so listed audio, unknown
        /// extensions and paths with no dot are all treated as audio.
        /// </summary>
        private int chkFileType(string fpath)
        {
            string fExtention;
            string fType = "";
            int pos = fpath.LastIndexOf(".") + 1;
            // With no dot, LastIndexOf returns -1, so pos is 0 and the whole path is taken as the
            // extension, which matches no video case.
            fExtention = fpath.Substring(pos, fpath.Length - pos);

            switch (fExtention.ToUpper())
            {
                case "AVI":
                    fType = "Video";
                    break;
                case "DIVX":
                    fType = "Video";
                    break;
                case "FLV":
                    fType = "Video";
                    break;
                case "MKV":
                    fType = "Video";
                    break;
                case "MPG":
                    fType = "Video";
                    break;
                case "MPEG":
                    fType = "Video";
                    break;
                case "M1V":
                    fType = "Video";
                    break;
                case "MPE":
                    fType = "Video";
                    break;
                case "M2V":
                    fType = "Video";
                    break;
                case "MPV2":
                    fType = "Video";
                    break;
                case "MP2V":
                    fType = "Video";
                    break;
                case "M2P":
                    fType = "Video";
                    break;
                case "VOB":
                    fType = "Video";
                    break;
                case "EVO":
                    fType = "Video";
                    break;
                case "MOD":
                    fType = "Video";
                    break;
                case "TS":
                    fType = "Video";
                    break;
                case "M2TS":
                    fType = "Video";
                    break;
                case "M2T":
                    fType = "Video";
                    break;
                case "MTS":
                    fType = "Video";
                    break;
                case "PVA":
                    fType = "Video";
                    break;
                case "TP":
                    fType = "Video";
                    break;
                case "TPR":
                    fType = "Video";
                    break;
                case "MP4":
                    fType = "Video";
                    break;
                case "M4V":
                    fType = "Video";
                    break;
                case "MP4V":
                    fType = "Video";
                    break;
                case "MPV4":
                    fType = "Video";
                    break;
                case "3GP":
                    fType = "Video";
                    break;
                case "3GPP":
                    fType = "Video";
                    break;
                case "3G2":
                    fType = "Video";
                    break;
                case "3GP2":
                    fType = "Video";
                    break;
                case "OGM":
                    fType = "Video";
                    break;
                case "OGV":
                    fType = "Video";
                    break;
                case "WEBM":
                    fType = "Video";
                    break;
                case "MOV":
                    fType = "Video";
                    break;
                case "HDMOV":
                    fType = "Video";
                    break;
                case "QT":
                    fType = "Video";
                    break;
                case "AMV":
                    fType = "Video";
                    break;
                case "RM":
                    fType = "Video";
                    break;
                case "RMVB":
                    fType = "Video";
                    break;
                case "WMV":
                    fType = "Video";
                    break;
                case "ASF":
                    fType = "Video";
                    break;
                case "IVF":
                    fType = "Video";
                    break;
                case "MP3":
                    fType = "Audio";
                    break;
                case "M4A":
                    fType = "Audio";
                    break;
                case "MKA":
                    fType = "Audio";
                    break;
                case "OGA":
                    fType = "Audio";
                    break;
                case "OGG":
                    fType = "Audio";
                    break;
                case "AC3":
                    fType = "Audio";
                    break;
                case "DTS":
                    fType = "Audio";
                    break;
                case "AMR":
                    fType = "Audio";
                    break;
                case "ALAC":
                    fType = "Audio";
                    break;
                case "APE":
                    fType = "Audio";
                    break;
                case "APL":
                    fType = "Audio";
                    break;
                case "AAC":
                    fType = "Audio";
                    break;
                case "MPC":
                    fType = "Audio";
                    break;
                case "MPP":
                    fType = "Audio";
                    break;
                case "XM":
                    fType = "Audio";
                    break;
                case "S3M":
                    fType = "Audio";
                    break;
                case "IT":
                    fType = "Audio";
                    break;
                case "UMX":
                    fType = "Audio";
                    break;
                case "OFR":
                    fType = "Audio";
                    break;
                case "OFS":
                    fType = "Audio";
                    break;
                case "RA":
                    fType = "Audio";
                    break;
                case "RAM":
                    fType = "Audio";
                    break;
                case "FLAC":
                    fType = "Audio";
                    break;
                case "WV":
                    fType = "Audio";
                    break;
                case "WMA":
                    fType = "Audio";
                    break;
                case "MID":
                    fType = "Audio";
                    break;
                case "MIDI":
                    fType = "Audio";
                    break;
                case "RMI":
                    fType = "Audio";
                    break;
                case "WAV":
                    fType = "Audio";
                    break;
                case "CDA":
                    fType = "Audio";
                    break;
                case "AU":
                    fType = "Audio";
                    break;
                case "SND":
                    fType = "Audio";
                    break;
                // Unknown extensions are grouped with audio, which gives them the audio layout and
                // no video sizing.
                default:
                    fType = "Audio";
                    break;
            }
            // Only these two results come back, which is why the rest of the form tests fileType
            // against 2 and 3.
            if (fType == "Audio")
                return 3;
            else
                return 2;
        }

    }
}
