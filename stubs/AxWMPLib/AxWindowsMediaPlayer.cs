// Stand-in for the Windows Media Player control (AxWMPLib over the WMPLib COM library), which does
// not run under Mono. It renders no movie: it holds the movie, its play state and its position,
// and shows them as text.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined,
        wmppsStopped,
        wmppsPaused,
        wmppsPlaying
    }
}

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Label
    {
        private string _URL = "";

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new PlayerControls(this);
            TextAlign = ContentAlignment.MiddleCenter;
            ShowState();
        }

        public WMPLib.WMPPlayState playState { get; private set; }

        public PlayerControls Ctlcontrols { get; }

        // Setting the movie starts it from the beginning.
        public string URL
        {
            get
            {
                return _URL;
            }
            set
            {
                _URL = value;
                Ctlcontrols.currentPosition = 0;
                Ctlcontrols.play();
            }
        }

        private void ShowState()
        {
            Text = playState + "\r\n" + _URL + "\r\n" + Ctlcontrols.currentPosition + " s";
        }

        public class PlayerControls
        {
            private readonly AxWindowsMediaPlayer Player;
            private double Position;

            public PlayerControls(AxWindowsMediaPlayer Player)
            {
                this.Player = Player;
            }

            // A position before the start of the movie is the start.
            public double currentPosition
            {
                get
                {
                    return Position;
                }
                set
                {
                    Position = Math.Max(0, value);
                    Player.ShowState();
                }
            }

            public void play()
            {
                Player.playState = WMPLib.WMPPlayState.wmppsPlaying;
                Player.ShowState();
            }

            public void pause()
            {
                Player.playState = WMPLib.WMPPlayState.wmppsPaused;
                Player.ShowState();
            }
        }
    }
}
