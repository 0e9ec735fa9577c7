// Stand-ins for the bar's arcade games (src/MazeBase, RockBlaster, Spacejack, MiniGame*.cs),
// which are out of the build until their issue: the station's rooms 7, 9 and 11 call them. They
// do nothing and draw nothing; the arcade's issue deletes this file when it brings the games in.
namespace Startron
{
    class MiniGameUtil
    {
        public static void ResetSpacejack() { }
    }
}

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

namespace Startron.RockBlaster
{
    class RockBlasterProcessing
    {
        public static void Process(Input input) { }
    }

    class RockBlasterRendering
    {
        public static void Draw() { }
    }
}

namespace Startron.Spacejack
{
    class SpacejackProcessing
    {
        public static void Process(Input input) { }
    }

    class SpacejackRendering
    {
        public static void Draw() { }
    }
}
