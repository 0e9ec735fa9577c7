/*
 * Marks the newest transmission as seen whenever one exists. Minus and plus step
 * viewingTransmission through the list with wrap-around, and each step sets
 * transmissionStaticUpdate 500 ms ahead.
 */
namespace Startron
{
    class TransmissionsProcessing
    {
        public static void Process(Input input, Beeper beeper)
        {
            if (GameState.GetLastTransmission() != null)
            {
                GameState.GetLastTransmission().seen = true;

                if (input.minusKey)
                {
                    // With 3 transmissions, minus at 0 goes to 2 and plus at 2 goes to 0.
                    if (GameState.viewingTransmission > 0) { GameState.viewingTransmission--; }
                    else { GameState.viewingTransmission = GameState.transmissions.Count - 1; }
                    GameState.transmissionStaticUpdate = ProgramUtil.GetMillis() + 500;
                }
                else if (input.plusKey)
                {
                    if (GameState.viewingTransmission < GameState.transmissions.Count - 1) { GameState.viewingTransmission++; }
                    else { GameState.viewingTransmission = 0; }
                    GameState.transmissionStaticUpdate = ProgramUtil.GetMillis() + 500;
                }
            }
        }
    }
}
