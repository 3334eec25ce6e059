// Stand-in for the Windows Media Player control (AxWMPLib and WMPLib), which runs only on Windows
// (see README.md). Written from frmMedia's calls. It decodes nothing, plays no sound and draws no
// picture: setting URL reads the media's duration and picture size through TagLibSharp, and while
// it plays, the position runs with the clock times the rate until the media ends.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WMPLib;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsMediaEnded = 8,
        wmppsReady = 10
    }

    public class MediaInfo
    {
        internal MediaInfo(double duration, int imageSourceWidth, int imageSourceHeight)
        {
            this.duration = duration;
            this.imageSourceWidth = imageSourceWidth;
            this.imageSourceHeight = imageSourceHeight;
        }

        /// <summary>Seconds.</summary>
        public double duration { get; private set; }
        public int imageSourceWidth { get; private set; }
        public int imageSourceHeight { get; private set; }
    }

    public class PlayerControls
    {
        private readonly AxWMPLib.AxWindowsMediaPlayer player;

        internal PlayerControls(AxWMPLib.AxWindowsMediaPlayer player)
        {
            this.player = player;
        }

        public void play() { player.Play(); }
        public void pause() { player.Pause(); }
        public void stop() { player.Stop(); }

        /// <summary>Seconds from the start.</summary>
        public double currentPosition
        {
            get { return player.Position; }
            set { player.Position = value; }
        }
    }

    public class PlayerSettings
    {
        private readonly AxWMPLib.AxWindowsMediaPlayer player;

        internal PlayerSettings(AxWMPLib.AxWindowsMediaPlayer player)
        {
            this.player = player;
            volume = 50;
        }

        /// <summary>0 to 100.</summary>
        public int volume { get; set; }
        public bool mute { get; set; }

        public double rate
        {
            get { return player.Rate; }
            set { player.Rate = value; }
        }
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private readonly Timer endTimer = new Timer();
        private string url = "";
        private WMPPlayState state = WMPPlayState.wmppsUndefined;
        private double startPosition = 0;
        private DateTime startTime = DateTime.Now;
        private double rate = 1.0;

        /// <summary>Raised at every change of playState.</summary>
        public event EventHandler StatusChange;

        public AxWindowsMediaPlayer()
        {
            // Grey shows where the picture would be; the stand-in draws none.
            BackColor = Color.DimGray;
            uiMode = "full";
            currentMedia = new MediaInfo(0, 0, 0);
            Ctlcontrols = new PlayerControls(this);
            settings = new PlayerSettings(this);
            endTimer.Interval = 100;
            endTimer.Tick += new EventHandler(endTimer_Tick);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public AxHost.State OcxState { get; set; }
        public string uiMode { get; set; }
        public bool fullScreen { get; set; }
        public bool stretchToFit { get; set; }
        public MediaInfo currentMedia { get; private set; }
        public PlayerControls Ctlcontrols { get; private set; }
        public PlayerSettings settings { get; private set; }

        public string versionInfo
        {
            get { return "FileEyes player stand-in"; }
        }

        public WMPPlayState playState
        {
            get { return state; }
        }

        /// <summary>
        /// Opens the media: a file that TagLibSharp reads is ready to play; any other leaves the
        /// player undefined.
        /// </summary>
        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                endTimer.Stop();
                startPosition = 0;
                try
                {
                    using (TagLib.File file = TagLib.File.Create(value))
                    {
                        currentMedia = new MediaInfo(file.Properties.Duration.TotalSeconds, file.Properties.VideoWidth, file.Properties.VideoHeight);
                    }
                    SetState(WMPPlayState.wmppsReady);
                }
                catch (Exception)
                {
                    currentMedia = new MediaInfo(0, 0, 0);
                    SetState(WMPPlayState.wmppsUndefined);
                }
            }
        }

        internal double Position
        {
            get
            {
                if (state != WMPPlayState.wmppsPlaying)
                    return startPosition;
                return Math.Min(currentMedia.duration, startPosition + (DateTime.Now - startTime).TotalSeconds * rate);
            }
            set
            {
                startPosition = Math.Max(0, Math.Min(value, currentMedia.duration));
                startTime = DateTime.Now;
            }
        }

        internal double Rate
        {
            get { return rate; }
            set
            {
                // The position so far is kept before the clock runs at the new rate.
                Position = Position;
                rate = value;
            }
        }

        /// <summary>
        /// As with the real player, play() returns first: the change to wmppsPlaying, and the
        /// clock's start, come later from the message loop, unless the state changed meanwhile.
        /// </summary>
        internal void Play()
        {
            if (state == WMPPlayState.wmppsUndefined)
                return;
            WMPPlayState from = state;
            BeginInvoke(new MethodInvoker(delegate
            {
                if (state != from)
                    return;
                Position = (state == WMPPlayState.wmppsStopped || state == WMPPlayState.wmppsMediaEnded) ? 0 : Position;
                SetState(WMPPlayState.wmppsPlaying);
                endTimer.Start();
            }));
        }

        internal void Pause()
        {
            if (state != WMPPlayState.wmppsPlaying)
                return;
            Position = Position;
            endTimer.Stop();
            SetState(WMPPlayState.wmppsPaused);
        }

        internal void Stop()
        {
            if (state == WMPPlayState.wmppsUndefined)
                return;
            Position = 0;
            endTimer.Stop();
            SetState(WMPPlayState.wmppsStopped);
        }

        private void endTimer_Tick(object sender, EventArgs e)
        {
            if (state == WMPPlayState.wmppsPlaying && Position >= currentMedia.duration)
            {
                Position = currentMedia.duration;
                endTimer.Stop();
                SetState(WMPPlayState.wmppsMediaEnded);
            }
        }

        private void SetState(WMPPlayState newState)
        {
            if (state == newState)
                return;
            state = newState;
            if (StatusChange != null)
                StatusChange(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                endTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
