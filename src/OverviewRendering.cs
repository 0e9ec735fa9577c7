/*
 * Draws only the overview screen's interface, and only when showUi is set: the command panel, the
 * incoming-transmission banner and any message or warning. It has no scene or backdrop of its own.
 * Unlike the other ship screens it has no bottom-left panel, and the overview entry itself stays
 * listed even while the destruction system is on.
 */
namespace Startron {
  class OverviewRendering {
    public static void Draw() {
      if (ProgramState.showUi) {
        DrawUi();
      }
    }



    private static void DrawUi() {
      GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.screenWidth - 16, ProgramState.screenHeight - 8, ProgramState.screenWidth, ProgramState.screenHeight);
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("log"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 7, '`');
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), ProgramState.screenWidth - 15, ProgramState.screenHeight - 6, 'r');
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("bridge"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 5, 'b');
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("overview"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 4, 'v');
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("cargoBay"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 3, 'c');
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("engineering"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 2, 'e');
      if (GameState.GetLastTransmission() != null && !GameState.GetLastTransmission().seen) {
        GeneralDrawUtil.DrawButton(GameState.flashTransmission ? ProgramState.text.GetText("incomingTransmission") : ProgramState.text.GetText("incomingTransmissionBlank"), GameState.actionInterfaceColour, ProgramState.midScreenX - 13, -1, 2, 'r');
      }
      if (ProgramState.message != null) {
        GeneralDrawUtil.DrawButton(ProgramState.message, 9, 18, ProgramState.screenHeight - 8);
      }
      // The warning shares its position with the message and is drawn after it, so it hides any
      // message.
      if (ProgramState.warning != null) {
        GeneralDrawUtil.DrawButton(ProgramState.warning, 4, 18, ProgramState.screenHeight - 8);
      }
    }
  }
}
