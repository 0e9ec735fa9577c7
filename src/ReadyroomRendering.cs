/*
 * Draws the ready room: the backdrop for the current system and entity, the room scene over it,
 * and a two-shelf display of sixteen collectible slots. The slot being looked at gets a flashing
 * marker and a label, and when showUi is set the command panels are added. Slots 0 to 7 form the
 * lower shelf and 8 to 15 the upper, and each slot stands for item id i + 240. What an empty slot
 * shows depends on whether any collectible is owned at all, so the slots are drawn in two passes.
 */
namespace Startron {
  class ReadyroomRendering {
    public static void Draw() {
      SpaceDrawUtil.DrawBackdrop(GameUtil.GetCurrentSystem(), GameUtil.GetCurrentEntity());
      DrawReadyroom();
      if (ProgramState.showUi) {
        DrawUi();
      }
    }



    private static void DrawReadyroom() {
      bool collectibleFound = false;
      ImageDrawUtil.DrawScene(Resource.readyroomScene);
      // The first pass draws owned collectibles and the marker, and records whether any
      // collectible is owned. The second pass depends on that flag, so this order must stay.
      for (byte i = 0; i < 16; i++) {
        if (GameState.lookingAtCollectible == i && ProgramState.flash && ProgramState.showUi) {
          if (i >= 8) {
            // The marker sits five cells right of the slot's image and one row above it. For slot
            // 10 the image is at (60, 10) and the marker at (65, 9).
            GeneralDrawUtil.DrawCharacter(1, '▼', 45 + (i - 8) * 10, 9);
          } else {
            GeneralDrawUtil.DrawCharacter(1, '▼', 45 + i * 10, 18);
          }
        }
        // Ids run from 240 to 255 as i goes from 0 to 15, so the byte cast never overflows.
        if (AttributeUtil.Contains(GameState.collectibles, (byte)(i + 240))) {
          collectibleFound = true;
          if (i >= 8) {
            ImageDrawUtil.DrawImage(Resource.items[i + 240], 40 + (i - 8) * 10, 10);
          } else {
            ImageDrawUtil.DrawImage(Resource.items[i + 240], 40 + i * 10, 19);
          }
          if (GameState.lookingAtCollectible == i && ProgramState.showUi) {
            GeneralDrawUtil.DrawButton(ProgramState.text.GetTileName((byte)(i + 240)), GameState.actionInterfaceColour, 40, 4);
          }
        }
      }
      for (byte i = 0; i < 16; i++) {
        // When at least one collectible is owned, an empty looked-at slot is labelled
        // noCollectible. When none is owned, slots 2, 8 and 14 (i % 6 == 2) show cobwebs, and
        // every label reads cobweb or dust.
        if (collectibleFound) {
          if (!AttributeUtil.Contains(GameState.collectibles, (byte)(i + 240)) && GameState.lookingAtCollectible == i && ProgramState.showUi) {
            GeneralDrawUtil.DrawButton(ProgramState.text.GetText("noCollectible"), GameState.actionInterfaceColour, 40, 4);
          }
        } else {
          if (i % 6 == 2) {
            if (i >= 8) {
              ImageDrawUtil.DrawImage(Resource.cobweb, 40 + (i - 8) * 10, 10);
            } else {
              ImageDrawUtil.DrawImage(Resource.cobweb, 40 + i * 10, 19);
            }
          }
          if (GameState.lookingAtCollectible == i && ProgramState.showUi) {
            GeneralDrawUtil.DrawButton(ProgramState.text.GetText(i % 6 == 2 ? "cobweb" : "dust"), GameState.actionInterfaceColour, 40, 4);
          }
        }
      }
      // While the countdown runs, the warning light blinks with the flash flag at the fixed cell
      // (110, 35).
      if (GameState.destructionSystemOn && GameState.destructionCountdown > 0 && ProgramState.flash) {
        GeneralDrawUtil.DrawBox(4, 110, 35, 112, 37);
      }
    }



    private static void DrawUi() {
      // The bottom-left box is one row shorter than on the other screens because it holds only the
      // music and quit entries.
      GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, ProgramState.screenHeight - 4, 16, ProgramState.screenHeight);
      if (ProgramUtil.isWindows) {
        GeneralDrawUtil.DrawText(ProgramState.text.GetText("music"), 1, ProgramState.screenHeight - 3, 'm');
      }
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("quit"), 1, ProgramState.screenHeight - 2, 'q');
      GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, ProgramState.screenWidth - 16, ProgramState.screenHeight - 8, ProgramState.screenWidth, ProgramState.screenHeight);
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("log"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 7, '`');
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("transmissions") + (GameState.flashTransmission ? "‼" : ""), ProgramState.screenWidth - 15, ProgramState.screenHeight - 6, 'r');
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("bridge"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 5, 'b');
      if (!GameState.destructionSystemOn) {
        GeneralDrawUtil.DrawText(ProgramState.text.GetText("overview"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 4, 'v');
      }
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("cargoBay"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 3, 'c');
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("engineering"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 2, 'e');
      // This extra box beside it holds the shelf-selection hint.
      GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, 18, ProgramState.screenHeight - 3, 34, ProgramState.screenHeight);
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("shelfSelect"), 19, ProgramState.screenHeight - 2);
      if (GameState.GetLastTransmission() != null && !GameState.GetLastTransmission().seen) {
        GeneralDrawUtil.DrawButton(GameState.flashTransmission ? ProgramState.text.GetText("incomingTransmission") : ProgramState.text.GetText("incomingTransmissionBlank"), GameState.actionInterfaceColour, ProgramState.midScreenX - 13, -1, 2, 'r');
      }
      if (ProgramState.message != null) {
        GeneralDrawUtil.DrawButton(ProgramState.message, 9, 18, ProgramState.screenHeight - 8);
      }
      if (ProgramState.warning != null) {
        GeneralDrawUtil.DrawButton(ProgramState.warning, 4, 18, ProgramState.screenHeight - 8);
      }
    }
  }
}
