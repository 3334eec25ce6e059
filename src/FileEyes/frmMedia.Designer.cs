namespace FileEyes
{
    partial class frmMedia
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMedia));
            this.picBoxSad = new System.Windows.Forms.PictureBox();
            this.GeneralTimer = new System.Windows.Forms.Timer(this.components);
            this.IncrementTimer = new System.Windows.Forms.Timer(this.components);
            this.mediaToolbar = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtZoomPer = new System.Windows.Forms.TextBox();
            this.butStop = new System.Windows.Forms.Button();
            this.butZoom = new System.Windows.Forms.Button();
            this.butSlow = new System.Windows.Forms.Button();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.butFast = new System.Windows.Forms.Button();
            this.butPrevious = new System.Windows.Forms.Button();
            this.butZoomDn = new System.Windows.Forms.Button();
            this.labelRate = new System.Windows.Forms.Label();
            this.butZoomUp = new System.Windows.Forms.Button();
            this.butNext = new System.Windows.Forms.Button();
            this.labelDuration = new System.Windows.Forms.Label();
            this.trackVolume = new Dotnetrix.Controls.TrackBar();
            this.trackSeek = new Dotnetrix.Controls.TrackBar();
            this.butSound = new System.Windows.Forms.Button();
            this.butRepeat = new System.Windows.Forms.Button();
            this.butPlaylist2 = new System.Windows.Forms.Button();
            this.butPlaylist = new System.Windows.Forms.Button();
            this.butFullScreen = new System.Windows.Forms.Button();
            this.butRepeat2 = new System.Windows.Forms.Button();
            this.butSoundMute = new System.Windows.Forms.Button();
            this.butPlay = new System.Windows.Forms.Button();
            this.butPause = new System.Windows.Forms.Button();
            this.toolsPlaylist = new System.Windows.Forms.GroupBox();
            this.butPLAddFolVid = new System.Windows.Forms.Button();
            this.butPLSave = new System.Windows.Forms.Button();
            this.listPlayListPath = new System.Windows.Forms.ListBox();
            this.butPLOpen = new System.Windows.Forms.Button();
            this.butPLMoveEnd = new System.Windows.Forms.Button();
            this.butPLMoveDown = new System.Windows.Forms.Button();
            this.butPLMoveUp = new System.Windows.Forms.Button();
            this.butPLMoveStart = new System.Windows.Forms.Button();
            this.butPLClear = new System.Windows.Forms.Button();
            this.butPLAddFolAud = new System.Windows.Forms.Button();
            this.butPLDelFile = new System.Windows.Forms.Button();
            this.butPLAddFile = new System.Windows.Forms.Button();
            this.listPlaylist = new System.Windows.Forms.ListBox();
            this.videoPanel = new AxWMPLib.AxWindowsMediaPlayer();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSad)).BeginInit();
            this.mediaToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSeek)).BeginInit();
            this.toolsPlaylist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.videoPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // picBoxSad
            // 
            this.picBoxSad.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxSad.BackgroundImage")));
            this.picBoxSad.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picBoxSad.Location = new System.Drawing.Point(296, 37);
            this.picBoxSad.Name = "picBoxSad";
            this.picBoxSad.Size = new System.Drawing.Size(240, 262);
            this.picBoxSad.TabIndex = 0;
            this.picBoxSad.TabStop = false;
            // 
            // GeneralTimer
            // 
            this.GeneralTimer.Interval = 1100;
            this.GeneralTimer.Tick += new System.EventHandler(this.GeneralTimer_Tick);
            // 
            // IncrementTimer
            // 
            this.IncrementTimer.Interval = 1000;
            this.IncrementTimer.Tick += new System.EventHandler(this.IncrementTimer_Tick);
            // 
            // mediaToolbar
            // 
            this.mediaToolbar.BackColor = System.Drawing.Color.Black;
            this.mediaToolbar.Controls.Add(this.label1);
            this.mediaToolbar.Controls.Add(this.txtZoomPer);
            this.mediaToolbar.Controls.Add(this.butStop);
            this.mediaToolbar.Controls.Add(this.butZoom);
            this.mediaToolbar.Controls.Add(this.butSlow);
            this.mediaToolbar.Controls.Add(this.pictureBox6);
            this.mediaToolbar.Controls.Add(this.pictureBox5);
            this.mediaToolbar.Controls.Add(this.butFast);
            this.mediaToolbar.Controls.Add(this.butPrevious);
            this.mediaToolbar.Controls.Add(this.butZoomDn);
            this.mediaToolbar.Controls.Add(this.labelRate);
            this.mediaToolbar.Controls.Add(this.butZoomUp);
            this.mediaToolbar.Controls.Add(this.butNext);
            this.mediaToolbar.Controls.Add(this.labelDuration);
            this.mediaToolbar.Controls.Add(this.trackVolume);
            this.mediaToolbar.Controls.Add(this.trackSeek);
            this.mediaToolbar.Controls.Add(this.butPlaylist);
            this.mediaToolbar.Controls.Add(this.butFullScreen);
            this.mediaToolbar.Controls.Add(this.butRepeat2);
            this.mediaToolbar.Controls.Add(this.butPause);
            this.mediaToolbar.Controls.Add(this.butPlay);
            this.mediaToolbar.Controls.Add(this.butSound);
            this.mediaToolbar.Controls.Add(this.butSoundMute);
            this.mediaToolbar.Controls.Add(this.butRepeat);
            this.mediaToolbar.Controls.Add(this.butPlaylist2);
            this.mediaToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mediaToolbar.Location = new System.Drawing.Point(0, 429);
            this.mediaToolbar.Name = "mediaToolbar";
            this.mediaToolbar.Size = new System.Drawing.Size(905, 45);
            this.mediaToolbar.TabIndex = 63;
            this.mediaToolbar.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(790, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 59;
            this.label1.Text = "%";
            // 
            // txtZoomPer
            // 
            this.txtZoomPer.Location = new System.Drawing.Point(754, 14);
            this.txtZoomPer.Name = "txtZoomPer";
            this.txtZoomPer.ReadOnly = true;
            this.txtZoomPer.Size = new System.Drawing.Size(36, 20);
            this.txtZoomPer.TabIndex = 56;
            this.toolTip1.SetToolTip(this.txtZoomPer, "Zoom %");
            // 
            // butStop
            // 
            this.butStop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butStop.BackgroundImage")));
            this.butStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butStop.Location = new System.Drawing.Point(35, 8);
            this.butStop.Name = "butStop";
            this.butStop.Size = new System.Drawing.Size(30, 30);
            this.butStop.TabIndex = 1;
            this.toolTip1.SetToolTip(this.butStop, "Stop");
            this.butStop.UseVisualStyleBackColor = true;
            this.butStop.Click += new System.EventHandler(this.butStop_Click);
            // 
            // butZoom
            // 
            this.butZoom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butZoom.BackgroundImage")));
            this.butZoom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butZoom.Location = new System.Drawing.Point(825, 8);
            this.butZoom.Name = "butZoom";
            this.butZoom.Size = new System.Drawing.Size(30, 30);
            this.butZoom.TabIndex = 60;
            this.toolTip1.SetToolTip(this.butZoom, "Zoom to given %");
            this.butZoom.UseVisualStyleBackColor = true;
            this.butZoom.Click += new System.EventHandler(this.butZoom_Click);
            // 
            // butSlow
            // 
            this.butSlow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butSlow.BackgroundImage")));
            this.butSlow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butSlow.Location = new System.Drawing.Point(71, 8);
            this.butSlow.Name = "butSlow";
            this.butSlow.Size = new System.Drawing.Size(30, 30);
            this.butSlow.TabIndex = 2;
            this.toolTip1.SetToolTip(this.butSlow, "Play Slower");
            this.butSlow.UseVisualStyleBackColor = true;
            this.butSlow.Click += new System.EventHandler(this.butSlow_Click);
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(358, 14);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox6.TabIndex = 44;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(237, 14);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 43;
            this.pictureBox5.TabStop = false;
            // 
            // butFast
            // 
            this.butFast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butFast.BackgroundImage")));
            this.butFast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butFast.Location = new System.Drawing.Point(100, 8);
            this.butFast.Name = "butFast";
            this.butFast.Size = new System.Drawing.Size(30, 30);
            this.butFast.TabIndex = 3;
            this.toolTip1.SetToolTip(this.butFast, "Play Faster");
            this.butFast.UseVisualStyleBackColor = true;
            this.butFast.Click += new System.EventHandler(this.butFast_Click);
            // 
            // butPrevious
            // 
            this.butPrevious.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPrevious.BackgroundImage")));
            this.butPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPrevious.Location = new System.Drawing.Point(136, 8);
            this.butPrevious.Name = "butPrevious";
            this.butPrevious.Size = new System.Drawing.Size(30, 30);
            this.butPrevious.TabIndex = 4;
            this.toolTip1.SetToolTip(this.butPrevious, "Previous file in Playlist");
            this.butPrevious.UseVisualStyleBackColor = true;
            this.butPrevious.Click += new System.EventHandler(this.butPrevious_Click);
            // 
            // butZoomDn
            // 
            this.butZoomDn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butZoomDn.BackgroundImage")));
            this.butZoomDn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butZoomDn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butZoomDn.Location = new System.Drawing.Point(806, 23);
            this.butZoomDn.Name = "butZoomDn";
            this.butZoomDn.Size = new System.Drawing.Size(16, 12);
            this.butZoomDn.TabIndex = 58;
            this.butZoomDn.Text = "button2";
            this.toolTip1.SetToolTip(this.butZoomDn, "Decrease Zoom");
            this.butZoomDn.UseVisualStyleBackColor = true;
            this.butZoomDn.Click += new System.EventHandler(this.butZoomDn_Click);
            // 
            // labelRate
            // 
            this.labelRate.AutoSize = true;
            this.labelRate.BackColor = System.Drawing.Color.Transparent;
            this.labelRate.ForeColor = System.Drawing.Color.White;
            this.labelRate.Location = new System.Drawing.Point(672, 25);
            this.labelRate.Name = "labelRate";
            this.labelRate.Size = new System.Drawing.Size(23, 13);
            this.labelRate.TabIndex = 52;
            this.labelRate.Text = "X 1";
            // 
            // butZoomUp
            // 
            this.butZoomUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butZoomUp.BackgroundImage")));
            this.butZoomUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butZoomUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butZoomUp.Location = new System.Drawing.Point(806, 11);
            this.butZoomUp.Name = "butZoomUp";
            this.butZoomUp.Size = new System.Drawing.Size(16, 12);
            this.butZoomUp.TabIndex = 57;
            this.butZoomUp.Text = "button1";
            this.toolTip1.SetToolTip(this.butZoomUp, "Increase Zoom");
            this.butZoomUp.UseVisualStyleBackColor = true;
            this.butZoomUp.Click += new System.EventHandler(this.butZoomUp_Click);
            // 
            // butNext
            // 
            this.butNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butNext.BackgroundImage")));
            this.butNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butNext.Location = new System.Drawing.Point(165, 8);
            this.butNext.Name = "butNext";
            this.butNext.Size = new System.Drawing.Size(30, 30);
            this.butNext.TabIndex = 5;
            this.toolTip1.SetToolTip(this.butNext, "Next file in Playlist");
            this.butNext.UseVisualStyleBackColor = true;
            this.butNext.Click += new System.EventHandler(this.butNext_Click);
            // 
            // labelDuration
            // 
            this.labelDuration.AutoSize = true;
            this.labelDuration.BackColor = System.Drawing.Color.Transparent;
            this.labelDuration.ForeColor = System.Drawing.Color.White;
            this.labelDuration.Location = new System.Drawing.Point(489, 25);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(102, 13);
            this.labelDuration.TabIndex = 53;
            this.labelDuration.Text = "00:00:00 / 00:00:00";
            // 
            // trackVolume
            // 
            this.trackVolume.BackColor = System.Drawing.Color.Transparent;
            this.trackVolume.LargeChange = 500;
            this.trackVolume.Location = new System.Drawing.Point(248, 11);
            this.trackVolume.Maximum = 10000;
            this.trackVolume.Name = "trackVolume";
            this.trackVolume.Size = new System.Drawing.Size(117, 42);
            this.trackVolume.SmallChange = 100;
            this.trackVolume.TabIndex = 40;
            this.trackVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.trackVolume, "Change Volume");
            this.trackVolume.Scroll += new System.EventHandler(this.trackVolume_Scroll);
            // 
            // trackSeek
            // 
            this.trackSeek.BackColor = System.Drawing.Color.Transparent;
            this.trackSeek.LargeChange = 60;
            this.trackSeek.Location = new System.Drawing.Point(393, 9);
            this.trackSeek.Maximum = 250;
            this.trackSeek.Name = "trackSeek";
            this.trackSeek.Size = new System.Drawing.Size(312, 42);
            this.trackSeek.SmallChange = 60;
            this.trackSeek.TabIndex = 50;
            this.trackSeek.TickFrequency = 60;
            this.trackSeek.TickStyle = System.Windows.Forms.TickStyle.None;
            this.toolTip1.SetToolTip(this.trackSeek, "Change Media Position");
            this.trackSeek.Scroll += new System.EventHandler(this.trackSeek_Scroll);
            // 
            // butSound
            // 
            this.butSound.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butSound.BackgroundImage")));
            this.butSound.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butSound.Location = new System.Drawing.Point(201, 9);
            this.butSound.Name = "butSound";
            this.butSound.Size = new System.Drawing.Size(30, 30);
            this.butSound.TabIndex = 41;
            this.toolTip1.SetToolTip(this.butSound, "Press to Mute");
            this.butSound.UseVisualStyleBackColor = true;
            this.butSound.Click += new System.EventHandler(this.butSound_Click);
            // 
            // butRepeat
            // 
            this.butRepeat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butRepeat.BackgroundImage")));
            this.butRepeat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butRepeat.Location = new System.Drawing.Point(711, 9);
            this.butRepeat.Name = "butRepeat";
            this.butRepeat.Size = new System.Drawing.Size(30, 30);
            this.butRepeat.TabIndex = 64;
            this.toolTip1.SetToolTip(this.butRepeat, "Press to Repeat");
            this.butRepeat.UseVisualStyleBackColor = true;
            this.butRepeat.Click += new System.EventHandler(this.butRepeat_Click);
            // 
            // butPlaylist2
            // 
            this.butPlaylist2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPlaylist2.BackgroundImage")));
            this.butPlaylist2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPlaylist2.Location = new System.Drawing.Point(891, 9);
            this.butPlaylist2.Name = "butPlaylist2";
            this.butPlaylist2.Size = new System.Drawing.Size(30, 30);
            this.butPlaylist2.TabIndex = 63;
            this.toolTip1.SetToolTip(this.butPlaylist2, "Press to hide Playlist");
            this.butPlaylist2.UseVisualStyleBackColor = true;
            this.butPlaylist2.Click += new System.EventHandler(this.butPlaylist2_Click);
            // 
            // butPlaylist
            // 
            this.butPlaylist.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPlaylist.BackgroundImage")));
            this.butPlaylist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPlaylist.Location = new System.Drawing.Point(891, 8);
            this.butPlaylist.Name = "butPlaylist";
            this.butPlaylist.Size = new System.Drawing.Size(30, 30);
            this.butPlaylist.TabIndex = 49;
            this.toolTip1.SetToolTip(this.butPlaylist, "Press to Show Playlist");
            this.butPlaylist.UseVisualStyleBackColor = true;
            this.butPlaylist.Click += new System.EventHandler(this.butPlaylist_Click);
            // 
            // butFullScreen
            // 
            this.butFullScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butFullScreen.BackgroundImage")));
            this.butFullScreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butFullScreen.Location = new System.Drawing.Point(855, 8);
            this.butFullScreen.Name = "butFullScreen";
            this.butFullScreen.Size = new System.Drawing.Size(30, 30);
            this.butFullScreen.TabIndex = 61;
            this.toolTip1.SetToolTip(this.butFullScreen, "Zoom to Fit Window");
            this.butFullScreen.UseVisualStyleBackColor = true;
            this.butFullScreen.Click += new System.EventHandler(this.butFullScreen_Click);
            // 
            // butRepeat2
            // 
            this.butRepeat2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butRepeat2.BackgroundImage")));
            this.butRepeat2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butRepeat2.Location = new System.Drawing.Point(711, 9);
            this.butRepeat2.Name = "butRepeat2";
            this.butRepeat2.Size = new System.Drawing.Size(30, 30);
            this.butRepeat2.TabIndex = 65;
            this.toolTip1.SetToolTip(this.butRepeat2, "Press to Not Repeat");
            this.butRepeat2.UseVisualStyleBackColor = true;
            this.butRepeat2.Click += new System.EventHandler(this.butRepeat2_Click);
            // 
            // butSoundMute
            // 
            this.butSoundMute.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butSoundMute.BackgroundImage")));
            this.butSoundMute.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butSoundMute.Location = new System.Drawing.Point(201, 8);
            this.butSoundMute.Name = "butSoundMute";
            this.butSoundMute.Size = new System.Drawing.Size(30, 30);
            this.butSoundMute.TabIndex = 42;
            this.toolTip1.SetToolTip(this.butSoundMute, "Press to Unmute");
            this.butSoundMute.UseVisualStyleBackColor = true;
            this.butSoundMute.Click += new System.EventHandler(this.butSoundMute_Click);
            // 
            // butPlay
            // 
            this.butPlay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPlay.BackgroundImage")));
            this.butPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPlay.Location = new System.Drawing.Point(6, 8);
            this.butPlay.Name = "butPlay";
            this.butPlay.Size = new System.Drawing.Size(30, 30);
            this.butPlay.TabIndex = 0;
            this.toolTip1.SetToolTip(this.butPlay, "Play");
            this.butPlay.UseVisualStyleBackColor = true;
            this.butPlay.Click += new System.EventHandler(this.butPlay_Click);
            // 
            // butPause
            // 
            this.butPause.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPause.BackgroundImage")));
            this.butPause.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPause.Location = new System.Drawing.Point(6, 8);
            this.butPause.Name = "butPause";
            this.butPause.Size = new System.Drawing.Size(30, 30);
            this.butPause.TabIndex = 7;
            this.toolTip1.SetToolTip(this.butPause, "Pause");
            this.butPause.UseVisualStyleBackColor = true;
            this.butPause.Click += new System.EventHandler(this.butPause_Click);
            // 
            // toolsPlaylist
            // 
            this.toolsPlaylist.BackColor = System.Drawing.Color.Black;
            this.toolsPlaylist.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolsPlaylist.Controls.Add(this.butPLAddFolVid);
            this.toolsPlaylist.Controls.Add(this.butPLSave);
            this.toolsPlaylist.Controls.Add(this.listPlayListPath);
            this.toolsPlaylist.Controls.Add(this.butPLOpen);
            this.toolsPlaylist.Controls.Add(this.butPLMoveEnd);
            this.toolsPlaylist.Controls.Add(this.butPLMoveDown);
            this.toolsPlaylist.Controls.Add(this.butPLMoveUp);
            this.toolsPlaylist.Controls.Add(this.butPLMoveStart);
            this.toolsPlaylist.Controls.Add(this.butPLClear);
            this.toolsPlaylist.Controls.Add(this.butPLAddFolAud);
            this.toolsPlaylist.Controls.Add(this.butPLDelFile);
            this.toolsPlaylist.Controls.Add(this.butPLAddFile);
            this.toolsPlaylist.Controls.Add(this.listPlaylist);
            this.toolsPlaylist.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolsPlaylist.ForeColor = System.Drawing.Color.White;
            this.toolsPlaylist.Location = new System.Drawing.Point(561, 12);
            this.toolsPlaylist.Name = "toolsPlaylist";
            this.toolsPlaylist.Size = new System.Drawing.Size(348, 494);
            this.toolsPlaylist.TabIndex = 65;
            this.toolsPlaylist.TabStop = false;
            this.toolsPlaylist.Text = "Playlist";
            this.toolsPlaylist.Visible = false;
            // 
            // butPLAddFolVid
            // 
            this.butPLAddFolVid.BackColor = System.Drawing.Color.White;
            this.butPLAddFolVid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLAddFolVid.BackgroundImage")));
            this.butPLAddFolVid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLAddFolVid.ForeColor = System.Drawing.Color.White;
            this.butPLAddFolVid.Location = new System.Drawing.Point(97, 21);
            this.butPLAddFolVid.Name = "butPLAddFolVid";
            this.butPLAddFolVid.Size = new System.Drawing.Size(32, 32);
            this.butPLAddFolVid.TabIndex = 54;
            this.toolTip1.SetToolTip(this.butPLAddFolVid, "Add all Video files from Folder");
            this.butPLAddFolVid.UseVisualStyleBackColor = false;
            this.butPLAddFolVid.Click += new System.EventHandler(this.butPLAddFolVid_Click);
            // 
            // butPLSave
            // 
            this.butPLSave.BackColor = System.Drawing.Color.White;
            this.butPLSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLSave.BackgroundImage")));
            this.butPLSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLSave.ForeColor = System.Drawing.Color.White;
            this.butPLSave.Location = new System.Drawing.Point(310, 21);
            this.butPLSave.Name = "butPLSave";
            this.butPLSave.Size = new System.Drawing.Size(32, 32);
            this.butPLSave.TabIndex = 53;
            this.toolTip1.SetToolTip(this.butPLSave, "Save Playlist");
            this.butPLSave.UseVisualStyleBackColor = false;
            this.butPLSave.Click += new System.EventHandler(this.butPLSave_Click);
            // 
            // listPlayListPath
            // 
            this.listPlayListPath.BackColor = System.Drawing.Color.Black;
            this.listPlayListPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listPlayListPath.ForeColor = System.Drawing.Color.White;
            this.listPlayListPath.FormattingEnabled = true;
            this.listPlayListPath.ItemHeight = 15;
            this.listPlayListPath.Location = new System.Drawing.Point(7, 268);
            this.listPlayListPath.Name = "listPlayListPath";
            this.listPlayListPath.Size = new System.Drawing.Size(270, 139);
            this.listPlayListPath.TabIndex = 52;
            this.listPlayListPath.Visible = false;
            // 
            // butPLOpen
            // 
            this.butPLOpen.BackColor = System.Drawing.Color.White;
            this.butPLOpen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLOpen.BackgroundImage")));
            this.butPLOpen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLOpen.ForeColor = System.Drawing.Color.White;
            this.butPLOpen.Location = new System.Drawing.Point(279, 21);
            this.butPLOpen.Name = "butPLOpen";
            this.butPLOpen.Size = new System.Drawing.Size(32, 32);
            this.butPLOpen.TabIndex = 51;
            this.toolTip1.SetToolTip(this.butPLOpen, "Open existing Playlist");
            this.butPLOpen.UseVisualStyleBackColor = false;
            this.butPLOpen.Click += new System.EventHandler(this.butPLOpen_Click);
            // 
            // butPLMoveEnd
            // 
            this.butPLMoveEnd.BackColor = System.Drawing.Color.White;
            this.butPLMoveEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLMoveEnd.BackgroundImage")));
            this.butPLMoveEnd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLMoveEnd.ForeColor = System.Drawing.Color.White;
            this.butPLMoveEnd.Location = new System.Drawing.Point(248, 21);
            this.butPLMoveEnd.Name = "butPLMoveEnd";
            this.butPLMoveEnd.Size = new System.Drawing.Size(32, 32);
            this.butPLMoveEnd.TabIndex = 50;
            this.toolTip1.SetToolTip(this.butPLMoveEnd, "Move to End");
            this.butPLMoveEnd.UseVisualStyleBackColor = false;
            this.butPLMoveEnd.Click += new System.EventHandler(this.butPLMoveEnd_Click);
            // 
            // butPLMoveDown
            // 
            this.butPLMoveDown.BackColor = System.Drawing.Color.White;
            this.butPLMoveDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLMoveDown.BackgroundImage")));
            this.butPLMoveDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLMoveDown.ForeColor = System.Drawing.Color.White;
            this.butPLMoveDown.Location = new System.Drawing.Point(218, 21);
            this.butPLMoveDown.Name = "butPLMoveDown";
            this.butPLMoveDown.Size = new System.Drawing.Size(32, 32);
            this.butPLMoveDown.TabIndex = 48;
            this.toolTip1.SetToolTip(this.butPLMoveDown, "Move Down");
            this.butPLMoveDown.UseVisualStyleBackColor = false;
            this.butPLMoveDown.Click += new System.EventHandler(this.butPLMoveDown_Click);
            // 
            // butPLMoveUp
            // 
            this.butPLMoveUp.BackColor = System.Drawing.Color.White;
            this.butPLMoveUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLMoveUp.BackgroundImage")));
            this.butPLMoveUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLMoveUp.ForeColor = System.Drawing.Color.White;
            this.butPLMoveUp.Location = new System.Drawing.Point(188, 21);
            this.butPLMoveUp.Name = "butPLMoveUp";
            this.butPLMoveUp.Size = new System.Drawing.Size(32, 32);
            this.butPLMoveUp.TabIndex = 47;
            this.toolTip1.SetToolTip(this.butPLMoveUp, "Move Up");
            this.butPLMoveUp.UseVisualStyleBackColor = false;
            this.butPLMoveUp.Click += new System.EventHandler(this.butPLMoveUp_Click);
            // 
            // butPLMoveStart
            // 
            this.butPLMoveStart.BackColor = System.Drawing.Color.White;
            this.butPLMoveStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLMoveStart.BackgroundImage")));
            this.butPLMoveStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLMoveStart.ForeColor = System.Drawing.Color.White;
            this.butPLMoveStart.Location = new System.Drawing.Point(158, 21);
            this.butPLMoveStart.Name = "butPLMoveStart";
            this.butPLMoveStart.Size = new System.Drawing.Size(32, 32);
            this.butPLMoveStart.TabIndex = 46;
            this.toolTip1.SetToolTip(this.butPLMoveStart, "Move to First");
            this.butPLMoveStart.UseVisualStyleBackColor = false;
            this.butPLMoveStart.Click += new System.EventHandler(this.butPLMoveStart_Click);
            // 
            // butPLClear
            // 
            this.butPLClear.BackColor = System.Drawing.Color.White;
            this.butPLClear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLClear.BackgroundImage")));
            this.butPLClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLClear.ForeColor = System.Drawing.Color.White;
            this.butPLClear.Location = new System.Drawing.Point(128, 21);
            this.butPLClear.Name = "butPLClear";
            this.butPLClear.Size = new System.Drawing.Size(32, 32);
            this.butPLClear.TabIndex = 45;
            this.toolTip1.SetToolTip(this.butPLClear, "Clear Playlist");
            this.butPLClear.UseVisualStyleBackColor = false;
            this.butPLClear.Click += new System.EventHandler(this.butPLClear_Click);
            // 
            // butPLAddFolAud
            // 
            this.butPLAddFolAud.BackColor = System.Drawing.Color.White;
            this.butPLAddFolAud.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLAddFolAud.BackgroundImage")));
            this.butPLAddFolAud.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLAddFolAud.ForeColor = System.Drawing.Color.White;
            this.butPLAddFolAud.Location = new System.Drawing.Point(66, 21);
            this.butPLAddFolAud.Name = "butPLAddFolAud";
            this.butPLAddFolAud.Size = new System.Drawing.Size(32, 32);
            this.butPLAddFolAud.TabIndex = 44;
            this.toolTip1.SetToolTip(this.butPLAddFolAud, "Add all Audio files from Folder");
            this.butPLAddFolAud.UseVisualStyleBackColor = false;
            this.butPLAddFolAud.Click += new System.EventHandler(this.butPLAddFolAud_Click);
            // 
            // butPLDelFile
            // 
            this.butPLDelFile.BackColor = System.Drawing.Color.White;
            this.butPLDelFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLDelFile.BackgroundImage")));
            this.butPLDelFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLDelFile.ForeColor = System.Drawing.Color.White;
            this.butPLDelFile.Location = new System.Drawing.Point(36, 21);
            this.butPLDelFile.Name = "butPLDelFile";
            this.butPLDelFile.Size = new System.Drawing.Size(32, 32);
            this.butPLDelFile.TabIndex = 43;
            this.toolTip1.SetToolTip(this.butPLDelFile, "Remove file from Playlist");
            this.butPLDelFile.UseVisualStyleBackColor = false;
            this.butPLDelFile.Click += new System.EventHandler(this.butPLDelFile_Click);
            // 
            // butPLAddFile
            // 
            this.butPLAddFile.BackColor = System.Drawing.Color.White;
            this.butPLAddFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("butPLAddFile.BackgroundImage")));
            this.butPLAddFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.butPLAddFile.ForeColor = System.Drawing.Color.White;
            this.butPLAddFile.Location = new System.Drawing.Point(6, 21);
            this.butPLAddFile.Name = "butPLAddFile";
            this.butPLAddFile.Size = new System.Drawing.Size(32, 32);
            this.butPLAddFile.TabIndex = 42;
            this.toolTip1.SetToolTip(this.butPLAddFile, "Add file to Playlist");
            this.butPLAddFile.UseVisualStyleBackColor = false;
            this.butPLAddFile.Click += new System.EventHandler(this.butPLAddFile_Click);
            // 
            // listPlaylist
            // 
            this.listPlaylist.BackColor = System.Drawing.Color.Black;
            this.listPlaylist.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listPlaylist.ForeColor = System.Drawing.Color.White;
            this.listPlaylist.FormattingEnabled = true;
            this.listPlaylist.ItemHeight = 15;
            this.listPlaylist.Location = new System.Drawing.Point(8, 59);
            this.listPlaylist.Name = "listPlaylist";
            this.listPlaylist.Size = new System.Drawing.Size(335, 169);
            this.listPlaylist.TabIndex = 0;
            this.toolTip1.SetToolTip(this.listPlaylist, "Playlist");
            this.listPlaylist.DoubleClick += new System.EventHandler(this.listPlaylist_DoubleClick);
            // 
            // videoPanel
            // 
            this.videoPanel.Enabled = true;
            this.videoPanel.Location = new System.Drawing.Point(12, 37);
            this.videoPanel.Name = "videoPanel";
            this.videoPanel.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("videoPanel.OcxState")));
            this.videoPanel.Size = new System.Drawing.Size(729, 429);
            this.videoPanel.TabIndex = 66;
            this.videoPanel.StatusChange += new System.EventHandler(this.videoPanel_StatusChange);
            // 
            // frmMedia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(905, 474);
            this.Controls.Add(this.mediaToolbar);
            this.Controls.Add(this.picBoxSad);
            this.Controls.Add(this.toolsPlaylist);
            this.Controls.Add(this.videoPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMedia";
            this.Text = "frmMedia";
            this.Load += new System.EventHandler(this.frmMedia_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMedia_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxSad)).EndInit();
            this.mediaToolbar.ResumeLayout(false);
            this.mediaToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackSeek)).EndInit();
            this.toolsPlaylist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.videoPanel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picBoxSad;
        private System.Windows.Forms.Timer GeneralTimer;
        private System.Windows.Forms.Timer IncrementTimer;
        private System.Windows.Forms.GroupBox mediaToolbar;
        private System.Windows.Forms.Button butRepeat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butPause;
        private System.Windows.Forms.Button butSound;
        private System.Windows.Forms.Button butPlaylist2;
        private System.Windows.Forms.Button butFullScreen;
        private System.Windows.Forms.Button butRepeat2;
        private System.Windows.Forms.TextBox txtZoomPer;
        private System.Windows.Forms.Button butStop;
        private System.Windows.Forms.Button butZoom;
        private System.Windows.Forms.Button butSlow;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Button butPlaylist;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Button butFast;
        private System.Windows.Forms.Button butPrevious;
        private System.Windows.Forms.Button butZoomDn;
        private System.Windows.Forms.Label labelRate;
        private System.Windows.Forms.Button butZoomUp;
        private System.Windows.Forms.Button butNext;
        private System.Windows.Forms.Button butSoundMute;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.Button butPlay;
        private Dotnetrix.Controls.TrackBar trackVolume;
        private Dotnetrix.Controls.TrackBar trackSeek;
        private System.Windows.Forms.GroupBox toolsPlaylist;
        private System.Windows.Forms.Button butPLMoveEnd;
        private System.Windows.Forms.Button butPLMoveDown;
        private System.Windows.Forms.Button butPLMoveUp;
        private System.Windows.Forms.Button butPLMoveStart;
        private System.Windows.Forms.Button butPLClear;
        private System.Windows.Forms.Button butPLAddFolAud;
        private System.Windows.Forms.Button butPLDelFile;
        private System.Windows.Forms.Button butPLAddFile;
        private System.Windows.Forms.ListBox listPlaylist;
        private AxWMPLib.AxWindowsMediaPlayer videoPanel;
        private System.Windows.Forms.Button butPLOpen;
        private System.Windows.Forms.ListBox listPlayListPath;
        private System.Windows.Forms.Button butPLSave;
        private System.Windows.Forms.Button butPLAddFolVid;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
