/*
 * Draws the engineering screen: the scene, then, when showUi is set, a centred panel and the
 * shared command panels. The panel lists installed addons, current damages with a selection arrow,
 * the repair cost of the selected damage, and the petroop gauge with its upgrade and conversion
 * offers. Every panel position is an offset from midScreenX and midScreenY, so the panel stays
 * centred at any screen size, and divider lines at fixed row offsets separate the sections. The
 * code only reads GameState, Constant.REPAIR_MENU and the inventory, and changes nothing.
 */
namespace Startron {
  class EngineeringRendering {
    public static void Draw() {
      DrawEngineering();
      if (ProgramState.showUi) {
        DrawUi();
      }
    }



    private static void DrawEngineering() {
      ImageDrawUtil.DrawScene(Resource.engineeringScene);
    }



    private static void DrawUi() {
      // The panel box is 40 cells wide, from midScreenX - 20 to + 20, and runs from midScreenY -
      // 10 to + 19. Every section below is placed inside it at fixed row offsets.
      GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, ProgramState.midScreenX - 20, ProgramState.midScreenY - 10, ProgramState.midScreenX + 20, ProgramState.midScreenY + 19);
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("engineering"), ProgramState.midScreenX - 19, ProgramState.midScreenY - 9);
      GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 19, ProgramState.midScreenY - 8, ProgramState.midScreenX + 19, ProgramState.midScreenY - 8);
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("addons"), ProgramState.midScreenX - 19, ProgramState.midScreenY - 7);
      // Addon rows start at midScreenY - 6 and the next divider is at midScreenY - 2, so four rows
      // fit before they would reach it.
      for (short i = 0; i < GameState.addons.Length; i++) {
        GeneralDrawUtil.DrawText("[", ProgramState.midScreenX - 19, ProgramState.midScreenY + i - 6);
        GeneralDrawUtil.DrawText("]", ProgramState.midScreenX + 18, ProgramState.midScreenY + i - 6);
        byte code = GameState.addons[i];
        // Only codes 1, 2, 6 and 7 have names. Any other code, including 0, is shown as an empty
        // addon slot.
        switch (code) {
          case 1: {
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("grabberAddon"), ProgramState.midScreenX - 17, ProgramState.midScreenY + i - 6);
            break;
          }
          case 2: {
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("wormHoleAddon"), ProgramState.midScreenX - 17, ProgramState.midScreenY + i - 6);
            break;
          }
          case 6: {
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("zoomDriveAddon"), ProgramState.midScreenX - 17, ProgramState.midScreenY + i - 6);
            break;
          }
          case 7: {
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("radiationNeutraliserAddon"), ProgramState.midScreenX - 17, ProgramState.midScreenY + i - 6);
            break;
          }
          default: {
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("noAddon"), ProgramState.midScreenX - 17, ProgramState.midScreenY + i - 6);
            break;
          }
        }
      }
      GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 19, ProgramState.midScreenY - 2, ProgramState.midScreenX + 19, ProgramState.midScreenY - 2);
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("damage"), ProgramState.midScreenX - 19, ProgramState.midScreenY - 1);
      // The row count comes from addons.Length while the codes are read from damages, so damages
      // needs at least that many entries. Rows start at midScreenY and the divider at midScreenY +
      // 4 again leaves room for four.
      for (short i = 0; i < GameState.addons.Length; i++) {
        GeneralDrawUtil.DrawText("[", ProgramState.midScreenX - 19, ProgramState.midScreenY + i);
        GeneralDrawUtil.DrawText("]", ProgramState.midScreenX + 18, ProgramState.midScreenY + i);
        byte code = GameState.damages[i];
        // Codes 1 to 4 have names; every other value reads as no damage.
        switch (code) {
          case 1: {
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("cosmosDriveDamage"), ProgramState.midScreenX - 17, ProgramState.midScreenY + i);
            break;
          }
          case 2: {
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("systemDriveDamage"), ProgramState.midScreenX - 17, ProgramState.midScreenY + i);
            break;
          }
          case 3: {
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("communicationsDamage"), ProgramState.midScreenX - 17, ProgramState.midScreenY + i);
            break;
          }
          case 4: {
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("telepopperDamage"), ProgramState.midScreenX - 17, ProgramState.midScreenY + i);
            break;
          }
          default: {
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("noDamage"), ProgramState.midScreenX - 17, ProgramState.midScreenY + i);
            break;
          }
        }
      }
      // The arrow sits one cell left of the opening bracket, at midScreenY + damageChoice, which
      // is the same row as damage entry damageChoice.
      GeneralDrawUtil.DrawCharacter(4, '→', ProgramState.midScreenX - 20, ProgramState.midScreenY + GameState.damageChoice);
      GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 19, ProgramState.midScreenY + 4, ProgramState.midScreenX + 19, ProgramState.midScreenY + 4);
      BuildTemplate repairable = null;
      // Takes the first repair template whose tile equals the selected damage code. When none
      // matches, for example for code 0, repairable stays null and no cost section is drawn.
      foreach (BuildTemplate template in Constant.REPAIR_MENU) {
        if (template.tile == GameState.damages[GameState.damageChoice]) {
          repairable = template;
          break;
        }
      }
      if (repairable != null) {
        GeneralDrawUtil.DrawText(ProgramState.text.GetText("repairCost"), ProgramState.midScreenX - 19, ProgramState.midScreenY + 5);
        // Each resource row shows the amount held over the amount required, so holding 3 of a
        // needed 5 reads (3/5). Rows start at midScreenY + 6 and the divider at + 8 leaves room
        // for two.
        for (int i = 0; i < repairable.resources.GetLength(0); i++) {
          GeneralDrawUtil.DrawText(ProgramState.text.GetResourceName(repairable.resources[i,0]) + " (" + InventoryUtil.GetAmount(GameState.inventory, repairable.resources[i,0]) + "/" + repairable.resources[i,1] + ")", ProgramState.midScreenX - 19, ProgramState.midScreenY + 6 + i);
        }
      }
      GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 19, ProgramState.midScreenY + 8, ProgramState.midScreenX + 19, ProgramState.midScreenY + 8);
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("petroop"), ProgramState.midScreenX - 19, ProgramState.midScreenY + 9);
      // The gauge box is two cells wide per unit of capacity, and each unit of petroop fills two
      // cells. With petroop 3 and maxPetroop 10, the box spans midScreenX - 19 to + 1, six cells
      // fill, and the text 3/10 starts at midScreenX + 2, just past the box.
      GeneralDrawUtil.DrawBox(0, ProgramState.midScreenX - 19, ProgramState.midScreenY + 10, ProgramState.midScreenX + GameState.maxPetroop * 2 - 19, ProgramState.midScreenY + 13);
      for (short i = 0; i < GameState.petroop * 2; i++) {
        GeneralDrawUtil.DrawCharacter(13, 0, '█', ProgramState.midScreenX + i - 19, ProgramState.midScreenY + 11);
      }
      GeneralDrawUtil.DrawText(GameState.petroop + "/" + GameState.maxPetroop, ProgramState.midScreenX + GameState.maxPetroop * 2 - 18, ProgramState.midScreenY + 11);
      GeneralDrawUtil.DrawLine(15, ProgramState.midScreenX - 19, ProgramState.midScreenY + 13, ProgramState.midScreenX + 19, ProgramState.midScreenY + 13);
      // The upgrade offer disappears once maxPetroop reaches 15. Its cost line names resource 144
      // with a fixed count of 10.
      if (GameState.maxPetroop < 15) {
        GeneralDrawUtil.DrawText(ProgramState.text.GetText("upgradePetroop"), ProgramState.midScreenX - 19, ProgramState.midScreenY + 14, 'u');
        GeneralDrawUtil.DrawText("(" + ProgramState.text.GetResourceName(144) + " x" + 10 + ")", ProgramState.midScreenX - 18, ProgramState.midScreenY + 15);
      }
      // Fuel conversion is offered only while the gauge is below capacity, and it costs ten of
      // resource 138.
      if (GameState.petroop < GameState.maxPetroop) {
        GeneralDrawUtil.DrawText(ProgramState.text.GetText("convertFuel"), ProgramState.midScreenX - 19, ProgramState.midScreenY + 16, 'f');
        GeneralDrawUtil.DrawText("(" + ProgramState.text.GetResourceName(138) + " x" + 10 + ")", ProgramState.midScreenX - 18, ProgramState.midScreenY + 17);
      }
      // The countdown box is centred at the top of the screen, while the flashing block uses the
      // fixed cell (92, 33) rather than a screen-relative position.
      if (GameState.destructionSystemOn && GameState.destructionCountdown > 0) {
        GeneralDrawUtil.DrawBox(4, ProgramState.midScreenX - 5, 2, ProgramState.midScreenX + 5, 7);
        GeneralDrawUtil.DrawBox(0, ProgramState.midScreenX - 4, 3, ProgramState.midScreenX + 4, 6);
        GeneralDrawUtil.DrawCentreText("T - " + GameState.destructionCountdown, ProgramState.midScreenX, 4);
        if (ProgramState.flash) {
          GeneralDrawUtil.DrawCharacter(4, '█', 92, 33);
        }
      }
      GeneralDrawUtil.DrawBox(GameState.neutralInterfaceColour, 0, ProgramState.screenHeight - 5, 16, ProgramState.screenHeight);
      // The repair key is listed only when the selected damage code is positive.
      if (GameState.damages[GameState.damageChoice] > 0) {
        GeneralDrawUtil.DrawText(ProgramState.text.GetText("repair"), 1, ProgramState.screenHeight - 4, 'p');
      }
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
      // This panel has no engineering entry because that is the current screen; the cargo bay
      // entry is listed instead.
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("cargoBay"), ProgramState.screenWidth - 15, ProgramState.screenHeight - 3, 'c');
      if (GameState.GetLastTransmission() != null && !GameState.GetLastTransmission().seen) {
        GeneralDrawUtil.DrawButton(GameState.flashTransmission ? ProgramState.text.GetText("incomingTransmission") : ProgramState.text.GetText("incomingTransmissionBlank"), GameState.actionInterfaceColour, ProgramState.midScreenX - 13, -1, 2, 'r');
      }
      if (ProgramState.message != null) {
        GeneralDrawUtil.DrawButton(ProgramState.message, 9, 18, ProgramState.screenHeight - 8);
      }
      // The warning is drawn after the message at the same spot, so it covers any message.
      if (ProgramState.warning != null) {
        GeneralDrawUtil.DrawButton(ProgramState.warning, 4, 18, ProgramState.screenHeight - 8);
      }
    }
  }
}
