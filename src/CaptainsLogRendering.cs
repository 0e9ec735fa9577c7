/*
 * Draws the captain's log panel while the UI is shown: a titled box, then sixteen rows from screen
 * row 13. The row being edited shows the typed text in place of its stored entry.
 */
namespace Startron
{
    class CaptainsLogRendering
    {
        public static void Draw()
        {
            if (ProgramState.showUi)
            {
                GeneralDrawUtil.DrawBox(8, 1, 10, 51, 30);
                GeneralDrawUtil.DrawText(ProgramState.text.GetText("captainsLog"), 2, 11);

                for (int i = 0; i < 16; i++)
                {
                    if (i == GameState.captainsLogLine)
                    {
                        GeneralDrawUtil.DrawText(ProgramState.typedString, 2, 13 + i);
                    }
                    else
                    {
                        GeneralDrawUtil.DrawText(GameState.captainsLog[i], 2, 13 + i);
                    }
                }

                // The cursor column is 2 plus the typed length, so five typed characters put it at
                // column 7. It appears only on frames when flash is set.
                if (ProgramState.flash) { GeneralDrawUtil.DrawCharacter(15, '▌', 2 + ProgramState.typedString.Length, 13 + GameState.captainsLogLine); }
            }
        }
    }
}
