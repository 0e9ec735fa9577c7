/*
 * Draws the two credits lines in a colour 9 box spanning drawX - 7 to drawX + 8. While
 * creditsSplashPosition2 differs from midX, drawX is that value. Once they are equal, drawX is
 * creditsSplashPosition1 if it is right of midX, and midX otherwise.
 */
namespace Startron {
    class SplashRendering {
        public static void Draw() {
            short drawX;
            if (ProgramState.creditsSplashPosition2 == ProgramState.midScreenX) {
                if (ProgramState.creditsSplashPosition1 > ProgramState.midScreenX) {
                    drawX = ProgramState.creditsSplashPosition1;
                }
                else {
                    drawX = ProgramState.midScreenX;
                }
            }
            else {
                drawX = ProgramState.creditsSplashPosition2;
            }
            GeneralDrawUtil.DrawBox(9, drawX - 7, ProgramState.midScreenY - 2, drawX + 8, ProgramState.midScreenY + 2);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits1"), drawX, ProgramState.midScreenY - 1);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("credits2"), drawX, ProgramState.midScreenY);
        }   
    }
}
