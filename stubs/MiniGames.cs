// Stand-in for the bar's maze game (src/MazeBase), which is out of the build until its issue:
// the station's room 11 calls it. It does nothing and draws nothing; the arcade's issue deletes
// this file when it brings the maze in.
namespace Startron.MazeBase
{
    class MazeBaseGameState
    {
        public static byte state;
    }

    class MazeBaseProcessing
    {
        public static void Process(Input input, Beeper beeper) { }
    }

    class MazeBaseRendering
    {
        public static void Draw() { }
    }
}
