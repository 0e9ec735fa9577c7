// Stand-in for Windows Media Player's COM library (WMPLib), which only Windows has. It keeps
// what it is told to play and whether it plays, and makes no sound.
namespace WMPLib
{
    class WindowsMediaPlayer
    {
        public string URL;
        public Controls controls = new Controls();
    }

    class Controls
    {
        public bool playing;

        public void play() { playing = true; }

        public void stop() { playing = false; }
    }
}
