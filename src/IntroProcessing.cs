namespace Startron
{
    /// <summary>
    /// Steps the intro's slides every 100 ms, as CutsceneProcessing steps a cutscene's; a key
    /// skips it. Both end in the main menu.
    /// </summary>
    class IntroProcessing
    {
        static short frameCount;
        static long lastTick;

        public static void Process(Input input, Beeper beeper)
        {
            if (ProgramState.keyLock)
            {
                GameState.mode = GameState.Mode.MainMenu;
            }

            long now = ProgramUtil.GetMillis();

            if (now >= lastTick + 100L)
            {
                frameCount++;

                ProgramState.introFrame++;

                if (GameState.introSlide >= Resource.introSlides.Length)
                {
                    GameState.mode = GameState.Mode.MainMenu;
                }
                else if (frameCount > Resource.introSlides[GameState.introSlide].displayFor)
                {
                    frameCount = 0;

                    GameState.introSlide++;
                }

                lastTick = now;
            }
        }
    }
}
