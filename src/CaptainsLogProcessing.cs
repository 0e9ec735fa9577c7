/*
 * Lets the player edit the captain's log one line at a time. GameState.captainsLogLine selects the
 * line, and ProgramState.typedString holds the text being edited. Each move first writes the
 * edited text back into the log, then loads the new line's text for editing.
 */
namespace Startron
{
    class CaptainsLogProcessing
    {
        public static void Process(Input input, Beeper beeper)
        {
            if (!ProgramState.keyLock)
            {
                if (input.upKey && GameState.captainsLogLine > 0)
                {
                    GameState.captainsLog[GameState.captainsLogLine] = ProgramState.typedString;
                    GameState.captainsLogLine--;
                    ProgramState.typedString = GameState.captainsLog[GameState.captainsLogLine];
                }

                if (input.downKey || input.enterKey)
                {
                    if (GameState.captainsLogLine < 15)
                    {
                        GameState.captainsLog[GameState.captainsLogLine] = ProgramState.typedString;
                        GameState.captainsLogLine++;
                        ProgramState.typedString = GameState.captainsLog[GameState.captainsLogLine];
                    }
                    else
                    {
                        GameState.captainsLog[GameState.captainsLogLine] = ProgramState.typedString;
                        GameState.captainsLogLine = 0;
                        ProgramState.typedString = GameState.captainsLog[GameState.captainsLogLine];
                    }
                }
            }
        }
    }
}
