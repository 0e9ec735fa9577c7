/*
 * Runs the splash: every 30 ms one position slides left by 4 until it passes minus the half-width
 * of the screen, then a second slides left by 32, and then the next mode is chosen.
 */
namespace Startron {
  class SplashProcessing {
    static long lastMoveTime;

    public static void Process(Input input, Beeper beeper) {
      // A set keyLock sends the game to the main menu at once, but the timed step below still runs
      // during this call.
      if (ProgramState.keyLock) {
        GameState.mode = GameState.Mode.MainMenu;
      }

      long millis = ProgramUtil.GetMillis();
      if (millis >= lastMoveTime + 30) {
        if (ProgramState.creditsSplashPosition1 > - ProgramState.midScreenX) {
          ProgramState.creditsSplashPosition2 = ProgramState.midScreenX;
          ProgramState.creditsSplashPosition1 -= 4;
        }
        else if (ProgramState.creditsSplashPosition1 < -ProgramState.midScreenX) {
          if (ProgramState.creditsSplashPosition2 > -ProgramState.midScreenX) {
            ProgramState.creditsSplashPosition2 -= 32;
          }
          else {
            ReadUtil.CheckForCosmos(GameState.cosmosName);
            if (GameState.cosmosExists) {
              GameState.mode = GameState.Mode.MainMenu;
            }
            else {
              GameState.mode = GameState.Mode.Started;
            }
          }
        }
        lastMoveTime = millis;
      }
    }
  }
}
