/*
 * Drives the menu screens once per call: it acts on the pressed keys according to
 * ProgramState.menuMode, then advances timed animations and background polls whatever the keys
 * were. Key handling is skipped entirely while ProgramState.keyLock is set. Cosmos generation and
 * saving run on Tasks held in WriteUtil. Key handling only starts those Tasks when they are idle,
 * and a 100 ms poll swaps finished Tasks for fresh unstarted ones and rechecks for the cosmos
 * through ReadUtil. Play loads that cosmos, switches to the playing mode and sets the menu
 * animations to their end values.
 */
namespace Startron {
  using global::System.Threading.Tasks;

  class MenuProcessing {
    /// <summary>
    /// These hold the GetMillis time of the last run of each timed step in Process. A step fires
    /// once its own interval has passed since its stamp, and then resets its stamp.
    /// </summary>
    static long lastStarTime;
    static long lastGenerationTime;
    static long lastMessageUpdate;
    static long lastSystemUpdate;
    static long lastCloudsUpdate;

    /// <summary>
    /// A static constructor runs before the class is first used, so the cosmos check happens before
    /// Process first reads GameState.cosmosExists.
    /// </summary>
    static MenuProcessing() {
      ReadUtil.CheckForCosmos(GameState.cosmosName);
    }

    public static void Process(Input input, Beeper beeper) {
      // With keyLock set, every key is ignored for this call. The timed steps after the switch
      // still run, so animations and polls never depend on input.
      if (!ProgramState.keyLock) {
        // Mode 0 is the main menu and 2 is the options list. Mode 1 is left by c, l, Escape or q.
        // Any other value handles no keys.
        switch (ProgramState.menuMode) {
          case 0:
            if (input.cKey) {
              beeper.BeepAcknowledge();
              ProgramState.menuMode = 1;
            }

            // This works only outside developer mode, because there o writes the picture file
            // instead.
            if (input.oKey && !ProgramState.devMode) {
              beeper.BeepAcknowledge();
              // Sets the button offset to -8, the floor the 30 ms step stops at. Clearing
              // optionsModified means closing options writes the config only after a setting is
              // changed.
              ProgramState.menuButtonPosition = -8;
              ProgramState.optionsModified = false;
              ProgramState.menuMode = 2;
            }

            // Generating, or playing through this branch, needs savingTick at zero and the save
            // Task not running. While a save is under way, only playing an existing cosmos is
            // offered.
            if (ProgramState.savingTick == 0 && WriteUtil.saveThread.Status != TaskStatus.Running) {
              if (GameState.cosmosExists) {
                if (input.gKey) {
                  beeper.BeepAcknowledge();
                  ProgramState.menuButtonPosition = -8;
                  // Clearing the readout and cosmosExists before generation starts keeps play
                  // unavailable until the 100 ms poll replaces the finished Task and checks for
                  // the cosmos again.
                  GameState.cosmosReadout = null;
                  GameState.cosmosExists = false;
                  WriteUtil.generationThread.Start();
                }
                else if (input.pKey || (!ProgramState.devMode && (input.spaceKey || input.enterKey))) {
                  Play(beeper);
                }
              }
              else {
                // A Task starts only once: g waits until the generation poll below has put a fresh
                // one in place of the one started last.
                if (input.gKey && WriteUtil.generationThread.Status == TaskStatus.Created) {
                  beeper.BeepAcknowledge();
                  ProgramState.menuButtonPosition = -8;
                  GameState.cosmosReadout = null;
                  GameState.cosmosExists = false;
                  WriteUtil.generationThread.Start();
                }
              }
            }
            else {
              if (GameState.cosmosExists) {
                if (input.pKey || input.spaceKey || input.enterKey) {
                  Play(beeper);
                }
              }
            }

            // These three toggles work in normal and developer mode alike, and each shows its new
            // state through GameUtil.SetMessage.
            if (input.dKey) {
              beeper.BeepAcknowledge();
              ProgramState.devMode = !ProgramState.devMode;
              GameUtil.SetMessage("Developer mode " + (ProgramState.devMode ? "on" : "off"));
            }
            if (input.iKey) {
              beeper.BeepAcknowledge();
              ProgramState.itemMode = !ProgramState.itemMode;
              GameUtil.SetMessage("Item mode " + (ProgramState.itemMode ? "on" : "off"));
            }
            if (input.uKey) {
              beeper.BeepAcknowledge();
              GameState.buildUnlimited = !GameState.buildUnlimited;
              GameUtil.SetMessage("Unlimited build mode " + (GameState.buildUnlimited ? "on" : "off"));
            }

            // Developer mode edits a 32 by 32 picture of colour indices 0 to 15. The else-if chain
            // acts only on the first listed key pressed in a call, so arrows take priority over
            // painting, saving or filling.
            if (ProgramState.devMode) {
              if (input.upKey) {
                // cursorX and cursorY stay within 0 to 31, the picture's index range, so a press
                // at an edge does nothing.
                if (ProgramState.cursorY > 0) {
                  ProgramState.cursorY--;
                }
              }
              else if (input.downKey) {
                if (ProgramState.cursorY < 31) {
                  ProgramState.cursorY++;
                }
              }
              else if (input.leftKey) {
                if (ProgramState.cursorX > 0) {
                  ProgramState.cursorX--;
                }
              }
              else if (input.rightKey) {
                if (ProgramState.cursorX < 31) {
                  ProgramState.cursorX++;
                }
              }
              else if (input.minusKey) {
                if (ProgramState.drawColour > 0) {
                  ProgramState.drawColour--;
                }
              }
              else if (input.plusKey) {
                if (ProgramState.drawColour < 15) {
                  ProgramState.drawColour++;
                }
              }
              else if (input.eKey || input.spaceKey || input.enterKey) {
                // Paints the cell under the cursor. Indexing is [x, y], the same order the save
                // and fill loops use.
                ProgramState.picture[ProgramState.cursorX, ProgramState.cursorY] = ProgramState.drawColour;
              }
              else if (input.oKey) {
                // Writes each row as comma separated colour values to picture.txt, the format
                // ReadUtil.LoadImage reads.
                using global::System.IO.StreamWriter file = new global::System.IO.StreamWriter("picture.txt");
                // Each line holds one y row. For example, a row of all zeros is written as 32
                // zeros, each followed by a comma, so every line ends with a trailing comma.
                for (int y = 0; y < 32; y++) {
                  string row = "";
                  for (int x = 0; x < 32; x++) {
                    row += ProgramState.picture[x, y] + ",";
                  }
                  file.WriteLine(row);
                }
              }
              else if (input.fKey) {
                // Fills every cell with the current draw colour.
                for (int y = 0; y < 32; y++) {
                  for (int x = 0; x < 32; x++) {
                    ProgramState.picture[x, y] = ProgramState.drawColour;
                  }
                }
              }
            }

            // The press is acknowledged even while the save Task runs, but the mode changes to
            // Quit only when that Task is not running. A press during a save therefore has no
            // effect beyond the beep.
            if (input.escapeKey || input.qKey) {
              beeper.BeepAcknowledge();
              if (WriteUtil.saveThread.Status != TaskStatus.Running) {
                GameState.mode = GameState.Mode.Quit;
              }
            }
            break;
          
          case 1:
            if (input.cKey || input.lKey || input.escapeKey || input.qKey) {
              beeper.BeepAcknowledge();
              ProgramState.menuMode = 0;
            }
            break;

          case 2:
            // Leaving options writes the config only if a left or right press set optionsModified
            // since options opened. Any such press counts, even one that leaves the value as it
            // was.
            if (input.oKey || input.lKey || input.escapeKey || input.qKey) {
              beeper.BeepAcknowledge();
              if (ProgramState.optionsModified) {
                WriteUtil.SaveConfig();
              }
              ProgramState.menuMode = 0;
            }

            // Up and down wrap round the option list chosen for the platform. With five entries,
            // up at index 0 gives 4 and down at 4 gives 0.
            if (input.upKey) {
              beeper.BeepMessage();
              if (ProgramState.optionsChoice > 0) {
                ProgramState.optionsChoice--;
              }
              else {
                ProgramState.optionsChoice = (ProgramUtil.isWindows ? Constant.WINDOWS_OPTIONS : Constant.LINUX_OPTIONS).Length - 1;
              }
            }
            else if (input.downKey) {
              beeper.BeepMessage();
              if (ProgramState.optionsChoice < (ProgramUtil.isWindows ? Constant.WINDOWS_OPTIONS : Constant.LINUX_OPTIONS).Length - 1) {
                ProgramState.optionsChoice++;
              }
              else {
                ProgramState.optionsChoice = 0;
              }
            }
            else if (input.leftKey) {
              beeper.BeepMessage();
              // Left looks up the highlighted option by name in the same platform list the cursor
              // uses. It then steps that option back or sets its off value.
              switch ((ProgramUtil.isWindows ? Constant.WINDOWS_OPTIONS : Constant.LINUX_OPTIONS)[ProgramState.optionsChoice]) {
                case "language":
                  if (ProgramState.languageSelector > 0) {
                    ProgramState.languageSelector--;
                  }
                  else {
                    // Wraps from the first language to the last. The cast is needed because
                    // languageSelector is a byte.
                    ProgramState.languageSelector = (byte)(Constant.LANGUAGES.Length - 1);
                  }
                  // The language changes on every press, not only when options are closed.
                  InitialisationUtil.SwitchLanguage(Constant.LANGUAGES[ProgramState.languageSelector]);
                  break;
                case "autosave":
                  // Autosave has two settings, 10000 milliseconds (off) and 600000 (ten minutes).
                  ProgramState.autosaveInterval = 10000;
                  break;
                case "obfuscateSave":
                  ProgramState.obfuscatePlayerData = false;
                  break;
                case "transitionCinematics":
                  GameState.transitionCinematics = false;
                  break;
                case "interfaceBeep":
                  GameState.beeperOn = false;
                  break;
                case "linuxWindowRefresh":
                  ProgramState.refreshLinuxTerminalOnDraw = false;
                  break;
                case "neutralInterfaceColour":
                  // Left walks back through Black, DarkBlue, DarkGreen, DarkCyan, DarkMagenta,
                  // DarkYellow, DarkGray, Blue, Green, Cyan and Magenta. Black, and any colour
                  // outside that list such as Gray or White, goes to Magenta, so the cycle wraps.
                  switch (GameState.neutralInterfaceColour) {
                    case (short)global::System.ConsoleColor.DarkBlue:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.Black;
                      break;
                    case (short)global::System.ConsoleColor.DarkGreen:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkBlue;
                      break;
                    case (short)global::System.ConsoleColor.DarkCyan:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkGreen;
                      break;
                    case (short)global::System.ConsoleColor.DarkMagenta:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkCyan;
                      break;
                    case (short)global::System.ConsoleColor.DarkYellow:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkMagenta;
                      break;
                    case (short)global::System.ConsoleColor.DarkGray:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkYellow;
                      break;
                    case (short)global::System.ConsoleColor.Blue:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkGray;
                      break;
                    case (short)global::System.ConsoleColor.Green:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.Blue;
                      break;
                    case (short)global::System.ConsoleColor.Cyan:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.Green;
                      break;
                    case (short)global::System.ConsoleColor.Magenta:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.Cyan;
                      break;
                    default:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.Magenta;
                      break;
                  }
                  break;
                case "actionInterfaceColour":
                  // This is the same backward cycle as the neutral colour, applied to
                  // actionInterfaceColour.
                  switch (GameState.actionInterfaceColour) {
                    case (short)global::System.ConsoleColor.DarkBlue:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.Black;
                      break;
                    case (short)global::System.ConsoleColor.DarkGreen:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkBlue;
                      break;
                    case (short)global::System.ConsoleColor.DarkCyan:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkGreen;
                      break;
                    case (short)global::System.ConsoleColor.DarkMagenta:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkCyan;
                      break;
                    case (short)global::System.ConsoleColor.DarkYellow:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkMagenta;
                      break;
                    case (short)global::System.ConsoleColor.DarkGray:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkYellow;
                      break;
                    case (short)global::System.ConsoleColor.Blue:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkGray;
                      break;
                    case (short)global::System.ConsoleColor.Green:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.Blue;
                      break;
                    case (short)global::System.ConsoleColor.Cyan:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.Green;
                      break;
                    case (short)global::System.ConsoleColor.Magenta:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.Cyan;
                      break;
                    default:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.Magenta;
                      break;
                  }
                  break;
              }

              // This is set after any left press, even when the highlighted entry matches none of
              // the cases above.
              ProgramState.optionsModified = true;
            }
            else if (input.rightKey) {
              beeper.BeepMessage();
              // Right mirrors left: it steps the option forward or sets its on value.
              switch ((ProgramUtil.isWindows ? Constant.WINDOWS_OPTIONS : Constant.LINUX_OPTIONS)[ProgramState.optionsChoice]) {
                case "language":
                  if (ProgramState.languageSelector < Constant.LANGUAGES.Length - 1) {
                    ProgramState.languageSelector++;
                  }
                  else {
                    ProgramState.languageSelector = 0;
                  }
                  InitialisationUtil.SwitchLanguage(Constant.LANGUAGES[ProgramState.languageSelector]);
                  break;
                case "autosave":
                  ProgramState.autosaveInterval = 600000;
                  break;
                case "obfuscateSave":
                  ProgramState.obfuscatePlayerData = true;
                  break;
                case "transitionCinematics":
                  GameState.transitionCinematics = true;
                  break;
                case "interfaceBeep":
                  GameState.beeperOn = true;
                  break;
                case "linuxWindowRefresh":
                  ProgramState.refreshLinuxTerminalOnDraw = true;
                  break;
                case "neutralInterfaceColour":
                  // Moves forward through the same list. Magenta goes to Black, and Black or any
                  // colour outside the list goes to DarkBlue, so one right press from Gray lands
                  // on DarkBlue.
                  switch (GameState.neutralInterfaceColour) {
                    case (short)global::System.ConsoleColor.DarkBlue:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkGreen;
                      break;
                    case (short)global::System.ConsoleColor.DarkGreen:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkCyan;
                      break;
                    case (short)global::System.ConsoleColor.DarkCyan:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkMagenta;
                      break;
                    case (short)global::System.ConsoleColor.DarkMagenta:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkYellow;
                      break;
                    case (short)global::System.ConsoleColor.DarkYellow:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkGray;
                      break;
                    case (short)global::System.ConsoleColor.DarkGray:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.Blue;
                      break;
                    case (short)global::System.ConsoleColor.Blue:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.Green;
                      break;
                    case (short)global::System.ConsoleColor.Green:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.Cyan;
                      break;
                    case (short)global::System.ConsoleColor.Cyan:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.Magenta;
                      break;
                    case (short)global::System.ConsoleColor.Magenta:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.Black;
                      break;
                    default:
                      GameState.neutralInterfaceColour = (short)global::System.ConsoleColor.DarkBlue;
                      break;
                  }
                  break;
                case "actionInterfaceColour":
                  // This is the same forward cycle, applied to actionInterfaceColour.
                  switch (GameState.actionInterfaceColour) {
                    case (short)global::System.ConsoleColor.DarkBlue:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkGreen;
                      break;
                    case (short)global::System.ConsoleColor.DarkGreen:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkCyan;
                      break;
                    case (short)global::System.ConsoleColor.DarkCyan:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkMagenta;
                      break;
                    case (short)global::System.ConsoleColor.DarkMagenta:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkYellow;
                      break;
                    case (short)global::System.ConsoleColor.DarkYellow:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkGray;
                      break;
                    case (short)global::System.ConsoleColor.DarkGray:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.Blue;
                      break;
                    case (short)global::System.ConsoleColor.Blue:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.Green;
                      break;
                    case (short)global::System.ConsoleColor.Green:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.Cyan;
                      break;
                    case (short)global::System.ConsoleColor.Cyan:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.Magenta;
                      break;
                    case (short)global::System.ConsoleColor.Magenta:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.Black;
                      break;
                    default:
                      GameState.actionInterfaceColour = (short)global::System.ConsoleColor.DarkBlue;
                      break;
                  }
                  break;
              }

              ProgramState.optionsModified = true;
            }
            break;
        }
      }
      // Each timed step below runs at most once per call and then resets its stamp to now. Steps
      // missed during a slow gap are dropped, not caught up: calls 70 ms apart move the stars once
      // per call, not twice.
      long millis = ProgramUtil.GetMillis();
      if (millis >= lastStarTime + 30) {
        ProgramState.menuStarsX++;
        // Zoom rises 0.01 per step up to 0.5, which takes about 50 steps or 1.5 seconds from zero.
        // The title moves half a unit per step until it reaches midScreenY - 12, the value Play
        // sets directly.
        if (ProgramState.menuZoom < 0.5f) {
          ProgramState.menuZoom += 0.01f;
        }
        if (ProgramState.menuTitlePosition < ProgramState.midScreenY - 12) {
          ProgramState.menuTitlePosition += 0.5f;
        }
        // The button offset only decreases toward -8, so any larger value set elsewhere slides
        // back one unit per step.
        if (ProgramState.menuButtonPosition > -8) {
          ProgramState.menuButtonPosition += -1;
        }
        lastStarTime = millis;
      }

      if (millis >= lastSystemUpdate + 30) {
        if (GameState.menuPlanet != null) {
          // The planet turns one degree per 30 ms step, so a full turn takes about 10.8 seconds.
          // Subtracting 360 keeps the angle within 0 to 359, provided it starts in that range.
          GameState.menuPlanet.angle++;
          if (GameState.menuPlanet.angle >= 360) {
            GameState.menuPlanet.angle -= 360;
          }
        }
        lastSystemUpdate = millis;
      }

      if (millis >= lastCloudsUpdate + 100) {
        // The 320 by 80 cloud map shifts left one column every 100 ms, and the old column 0
        // wraps round to column 319.
        for (int y = 0; y < 80; y++) {
          // Column 0 is saved first because the shift overwrites it before the last column is
          // written.
          bool column0 = GameState.cloudMap[0, y];
          for (int x = 0; x < 320; x++) {
            if (x < 319) {
              GameState.cloudMap[x, y] = GameState.cloudMap[x + 1, y];
            }
            else {
              GameState.cloudMap[319, y] = column0;
            }
          }
        }
        lastCloudsUpdate = millis;
      }

      if (millis >= lastGenerationTime + 100) {
        // A finished Task cannot be started again, so a completed one is replaced with a new
        // unstarted Task. Because of the else, a poll that finds both Tasks finished renews only
        // generation, and the save Task is renewed on a later poll.
        if (WriteUtil.generationThread.IsCompleted) {
          WriteUtil.generationThread = new Task(CosmosGenerator.Generate);
        }
        else if (WriteUtil.saveThread.IsCompleted) {
          WriteUtil.saveThread = WriteUtil.GetNewSaveThread();
        }
        // The cosmos is checked only when both Tasks are unstarted, so no check runs while either
        // one is running or waiting to be replaced. This is the poll that refreshes cosmosExists
        // after generation clears it.
        if (WriteUtil.generationThread.Status.Equals(TaskStatus.Created)) {
          if (WriteUtil.saveThread.Status.Equals(TaskStatus.Created)) {
            ReadUtil.CheckForCosmos(GameState.cosmosName);
          }
        }
        // savingTick counts down once per 100 ms. While it is above zero, the g key and the first
        // play branch stay blocked.
        if (ProgramState.savingTick > 0) {
          ProgramState.savingTick--;
        }
        lastGenerationTime = millis;
      }

      if (millis >= lastMessageUpdate + 100) {
        // A message stays for messageTick polls of 100 ms, so a value of 20 keeps it for about two
        // seconds. At zero, both message and warning are cleared on each poll.
        if (ProgramState.messageTick > 0) {
          ProgramState.messageTick--;
        }
        else {
          ProgramState.message = null;
          ProgramState.warning = null;
        }
        lastMessageUpdate = millis;
      }
    }

    /// <summary>
    /// Loads the named cosmos through ReadUtil and switches to playing. If loading reports failure,
    /// it beeps an error, shows the missingFile warning in the current language and leaves the menu
    /// as it was.
    /// </summary>
    private static void Play(Beeper beeper) {
      if (ReadUtil.LoadCosmos(GameState.cosmosName)) {
        beeper.BeepAcknowledge();
        GameState.mode = GameState.Mode.Playing;
      }
      else {
        beeper.BeepError();
        GameUtil.SetWarning(ProgramState.text.GetText("missingFile"));
        return;
      }
      // Copies the loaded location and perspective into the seeking fields.
      GameState.seekingLocation = GameState.location;
      GameState.seekingPerspective = GameState.perspective;
      // When a current entity exists, the body resumes at that entity's stored player coordinates.
      // Otherwise the body keeps the position already held in GameState, and the camera is centred
      // on the body either way.
      Entity entity = GameUtil.GetCurrentEntity();
      if (entity != null) {
        GameState.bodyPosX = entity.lastPlayerX;
        GameState.bodyPosY = entity.lastPlayerY;
      }
      GameState.camPosX = GameState.bodyPosX;
      GameState.camPosY = GameState.bodyPosY;
      // Sets the menu animations to the values the timed steps in Process stop at, so later menu
      // frames leave them where they are unless something else resets them.
      ProgramState.menuZoom = 0.5f;
      ProgramState.menuTitlePosition = ProgramState.midScreenY - 12;
      ProgramState.menuButtonPosition = -8;
    }
  }
}
