/*
 * Steps the cutscene on a 100 ms tick and moves to the next slide once its displayFor tick count
 * is exceeded. It switches to play after the last slide, or whenever keyLock is set.
 */
namespace Startron
{
    class CutsceneProcessing
    {
        static short frameCount;
        static long lastTick;

        public static void Process(Input input, Beeper beeper)
        {
            if (ProgramState.keyLock)
            {
                GameState.mode = GameState.Mode.Playing;
            }

            long now = ProgramUtil.GetMillis();

            if (now >= lastTick + 100L)
            {
                frameCount++;

                GameState.cutsceneFrame++;

                if (GameState.cutsceneSlide >= Resource.cutsceneSlides.Length)
                {
                    GameState.mode = GameState.Mode.Playing;
                }
                else if (frameCount > Resource.cutsceneSlides[GameState.cutsceneSlide].displayFor)
                {
                    frameCount = 0;

                    GameState.cutsceneSlide++;
                }

                lastTick = now;
            }
        }
    }
}
