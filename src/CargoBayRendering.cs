/*
 * Draws the cargo bay screen: the scene, an animated crew member, a five-column by six-row grid of
 * the first 30 inventory slots with the selected slot boxed, and a self-destruct countdown when
 * one is running. When showUi is set, Draw also adds the selected item's label, the command panels
 * and any pending message. Draw always draws the bay before the interface, so the overlays sit on
 * top. The crew frame and its timer are static, so the animation carries over between frames and
 * between visits to this screen.
 */
using System;

namespace Startron {
  class CargoBayRendering {
    /// <summary>
    /// The crew member's current animation frame. The static constructor picks it once, and
    /// DrawCargoBay may replace it at random.
    /// </summary>
    private static byte crew0;

    /// <summary>
    /// Millisecond time of the last frame-change roll. It starts at zero, so the first roll happens
    /// on the first draw once GetMillis reads 500 or more.
    /// </summary>
    private static long lastMovementTime;

    private static readonly Random random;



    static CargoBayRendering() {
      random = new Random();
      crew0 = GameUtil.GetRandomFrame(GameState.crew[0, 0]);
    }



    public static void Draw() {
      DrawCargoBay();
      if (ProgramState.showUi) {
        DrawUi();
      }
    }



    private static void DrawCargoBay() {
      ImageDrawUtil.DrawScene(Resource.cargoBayScene, false);
      long time = ProgramUtil.GetMillis();
      // Rolls at most once every 500 ms. The timer resets after each roll even when the frame is
      // kept, so a 1 in 10 chance gives a change about every five seconds on average, or 1 in 2
      // while the destruction system is on.
      if (time >= lastMovementTime + 500) {
        if (random.Next(GameState.destructionSystemOn ? 2 : 10) == 0) {
          crew0 = GameUtil.GetRandomFrame(GameState.crew[0, 0]);
        }
        lastMovementTime = time;
      }
      ImageDrawUtil.DrawCharacterFrame(crew0, 10, 20);
      // Slot i sits in column i % 5 and row i / 5, spaced 18 cells across and 7 down. Slot 7 is
      // column 2, row 1, so its image goes at (58, 25) and its selection box spans (58, 25) to
      // (74, 31).
      for (int i = 0; i < 30; i++) {
        // A slot counts as filled only when it has a non-zero item id and a positive amount;
        // otherwise no image is drawn.
        if (GameState.inventory[i, 0] != 0 && GameState.inventory[i, 1] > 0) {
          if (GameState.cargoChoice == i) {
            GeneralDrawUtil.DrawBox(8, 22 + (i % 5) * 18, 18 + (i / 5) * 7, 38 + (i % 5) * 18, 24 + (i / 5) * 7);
            // While flash is set, the selected item is drawn one row higher, which makes it bob.
            ImageDrawUtil.DrawImage(Resource.items[GameState.inventory[i,0]], 22 + (i % 5) * 18, 17 + (ProgramState.flash ? -1 : 0) + (i / 5) * 7);
          } else {
            ImageDrawUtil.DrawImage(Resource.items[GameState.inventory[i,0]], 22 + (i % 5) * 18, 18 + (i / 5) * 7);
          }
        } else if (GameState.cargoChoice == i) {
          GeneralDrawUtil.DrawBox(8, 22 + (i % 5) * 18, 18 + (i / 5) * 7, 38 + (i % 5) * 18, 24 + (i / 5) * 7);
        }
      }
      if (GameState.destructionSystemOn && GameState.destructionCountdown > 0) {
        GeneralDrawUtil.DrawBox(4, ProgramState.screenWidth - 22, 8, ProgramState.screenWidth - 10, 13);
        GeneralDrawUtil.DrawBox(0, ProgramState.screenWidth - 21, 9, ProgramState.screenWidth - 11, 12);
        GeneralDrawUtil.DrawRightText("T - " + GameState.destructionCountdown, ProgramState.screenWidth - 14, 10);
      }
    }



    private static void DrawUi() {
      string info = ProgramState.text.GetText("noCargo");
      // The label falls back to the noCargo text unless the selected slot passes the same filled
      // test as the grid.
      if (GameState.inventory[GameState.cargoChoice,0] != 0 && GameState.inventory[GameState.cargoChoice,1] > 0) {
        info = ProgramState.text.GetResourceName((byte) GameState.inventory[GameState.cargoChoice,0]) + " (x" + GameState.inventory[GameState.cargoChoice,1] + ")";
      }
      // Centres the label over the selected slot by shifting it left by half its length and
      // placing it six rows above the slot. A 9-character label starts 4 cells left of the slot's
      // x.
      GeneralDrawUtil.DrawButton(info, 9, 22 + (GameState.cargoChoice % 5) * 18 - info.Length / 2, 12 + (GameState.cargoChoice / 5) * 7, 3);
      GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, ProgramState.screenHeight - 5, 16, ProgramState.screenHeight);
      if (GameState.location == 2) {
        Entity entity = GameUtil.GetCurrentEntity();
        if (entity.type == 2 || entity.type == 3 || entity.type == 1 || entity.type == 4) {
          if (GameState.inSystem != 0 || GameState.inEntity != 0) {
            // All of these conditions must hold together for the beam-down hint to appear. If any
            // one fails, the row is left blank.
            if (GameState.inSystem != GameState.lintorianSystem && GameState.inSystem != GameState.beeboopSystem && GameState.inSystem != GameState.grogSystem && GameState.inventory[GameState.cargoChoice,0] != 0 && GameState.inventory[GameState.cargoChoice,1] > 0) {
              GeneralDrawUtil.DrawText(ProgramState.text.GetText("beamDown"), 1, ProgramState.screenHeight - 4);
            }
          }
        }
      }
      if (ProgramUtil.isWindows) {
        GeneralDrawUtil.DrawText(ProgramState.text.GetText("music"), 1, ProgramState.screenHeight - 3, 'm');
      }
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("quit"), 1, ProgramState.screenHeight - 2, 'q');
      GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.screenWidth - 16, ProgramState.screenHeight - 8, ProgramState.screenWidth, ProgramState.screenHeight);
      GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.screenWidth - 16, ProgramState.screenHeight - 8, ProgramState.screenWidth, ProgramState.screenHeight);
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("log"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 7, '`');
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), ProgramState.screenWidth - 15, ProgramState.screenHeight - 6, 'r');
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("bridge"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 5, 'b');
      // The overview entry is hidden while the destruction system is on. There is no cargo bay
      // entry because this is that screen.
      if (!GameState.destructionSystemOn) {
        GeneralDrawUtil.DrawText(ProgramState.text.GetText("overview"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 4, 'v');
      }
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("engineering"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 2, 'e');
      if (GameState.GetLastTransmission() != null && !GameState.GetLastTransmission().seen) {
        GeneralDrawUtil.DrawButton(GameState.flashTransmission ? ProgramState.text.GetText("incomingTransmission") : ProgramState.text.GetText("incomingTransmissionBlank"), GameState.actionInterfaceColour, ProgramState.midScreenX - 13, -1, 2, 'r');
      }
      if (ProgramState.message != null) {
        GeneralDrawUtil.DrawButton(ProgramState.message, 9, 18, ProgramState.screenHeight - 8);
      }
      // The message and the warning share one position. The warning is drawn later, so it covers
      // the message when both are set.
      if (ProgramState.warning != null) {
        GeneralDrawUtil.DrawButton(ProgramState.warning, 4, 18, ProgramState.screenHeight - 8);
      }
    }
  }
}
