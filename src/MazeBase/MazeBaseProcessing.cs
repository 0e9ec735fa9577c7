/*
 * Runs one frame of the maze minigame's logic, dispatching on the shared MazeBaseGameState.state
 * to the menu, play or end-screen handlers. During play, HandleMovement reads keys only once the
 * camera has settled on the player's grid cell and facing. HandleTimers then glides and turns the
 * camera, lets neighbouring baddies strike, and winds down the sword and vignette. Time-based
 * effects run off the static millisecond stamps below, which persist between calls. Every tile
 * change is followed by MazeBaseGenerationUtil.CalculateGeometry so the drawn geometry keeps up
 * with the grid.
 */
using System;

namespace Startron.MazeBase {
  internal class MazeBaseProcessing {
    /// <summary>
    /// Millisecond stamps from ProgramUtil.GetMillis, one per timer; starting at 0 makes every
    /// timer due on the first frame of play.
    /// </summary>
    private static long lastFidgetTime = 0;
    private static long lastMoveTime = 0;
    private static long lastTurnTime = 0;
    private static long lastBaddyAttackTime = 0;
    private static long lastPlayerAttackTime = 0;
    private static readonly Random random = new Random();
    /// <summary>
    /// Per-frame entry point; no game logic runs while the captain's log is open.
    /// </summary>
    public static void Process(Input input, Beeper beeper) {
      if(GameState.captainsLogOpen) {
        return;
      }
      switch(MazeBaseGameState.state) {
        case MazeBaseConstant.STATE_MENU:
          HandleMenu(input, beeper);
          break;
        case MazeBaseConstant.STATE_GAME:
          HandleGame(input, beeper);
          break;
        case MazeBaseConstant.STATE_WIN:
        case MazeBaseConstant.STATE_LOSE:
          HandleEnd(input, beeper);
          break;
      }
    }
    /// <summary>
    /// Pressing N starts a fresh run from level 0 with 10 health and no points, and CreateNewMap
    /// builds the first maze.
    /// </summary>
    private static void HandleMenu(Input input, Beeper beeper) {
      if(input.nKey) {
        Graphics3DUtil.ambientLight = 16;
        MazeBaseGameState.level = 0;
        MazeBaseGameState.points = 0;
        MazeBaseGameState.health = 10;
        MazeBaseGenerationUtil.CreateNewMap();
      }
    }
    private static void HandleGame(Input input, Beeper beeper) {
      HandleMovement(input, beeper);
      HandleTimers(beeper);
    }
    /// <summary>
    /// Either end screen returns to the menu on B; the run's counters are only reset when N starts
    /// a new game.
    /// </summary>
    private static void HandleEnd(Input input, Beeper beeper) {
      if(input.bKey) {
        MazeBaseGameState.state = MazeBaseConstant.STATE_MENU;
      }
    }
    /// <summary>
    /// Directions are quarter turns: 0 steps +Z, 1 steps +X, 2 steps -Z and 3 steps -X, and down
    /// steps the opposite way. Up, down, the turn keys and attack are each checked, so several can
    /// act in one frame.
    /// </summary>
    private static void HandleMovement(Input input, Beeper beeper) {
      long now = ProgramUtil.GetMillis();
      // Input is ignored until the camera sits at 4 × wallSize × the grid cell and faces direction
      // × 90°, so moves and turns can't be queued while HandleTimers is still animating the last
      // one.
      if(ProgramUtil.IsSimilar(GameState.cam3DX, 4.0 * MazeBaseGameState.positionX * MazeBaseGameState.wallSize) &&
      ProgramUtil.IsSimilar(GameState.cam3DZ, 4.0 * MazeBaseGameState.positionZ * MazeBaseGameState.wallSize) &&
      MazeBaseGameState.camAngle == ProgramUtil.WrapValue(MazeBaseGameState.direction * 90)) {
        if(input.upKey) {
          // Texture 20's bitmap has one pixel per grid cell, mirrored in X (column 25 - positionX)
          // and offset by 6 in Z; the cell being left is written 0b1111 and the cell stood on
          // afterwards 0b0110.
          Resource.textures[20].bitmap[25 - MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 6] = 0b1111;
          switch(MazeBaseGameState.direction) {
            case 0:
              if(IsPassable(MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1])) {
                MazeBaseGameState.positionZ++;
                // Only a successful step restarts the baddy timer, so a baddy next to the new cell
                // waits a full BADDY_ATTACK_TICK before striking; bumping a blocked tile does not
                // reset it.
                lastBaddyAttackTime = now;
              }
              break;
            case 1:
              if(IsPassable(MazeBaseGameState.tiles[MazeBaseGameState.positionX + 1, MazeBaseGameState.positionZ])) {
                MazeBaseGameState.positionX++;
                lastBaddyAttackTime = now;
              }
              break;
            case 2:
              if(IsPassable(MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ - 1])) {
                MazeBaseGameState.positionZ--;
                lastBaddyAttackTime = now;
              }
              break;
            case 3:
              if(IsPassable(MazeBaseGameState.tiles[MazeBaseGameState.positionX - 1, MazeBaseGameState.positionZ])) {
                MazeBaseGameState.positionX--;
                lastBaddyAttackTime = now;
              }
              break;
          }
          Resource.textures[20].bitmap[25 - MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 6] = 0b0110;
          // CheckFeet then collects whatever lies on the cell the player now stands on.
          CheckFeet(beeper);
        }
        if(input.downKey) {
          Resource.textures[20].bitmap[25 - MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 6] = 0b1111;
          switch(MazeBaseGameState.direction) {
            case 0:
              if(IsPassable(MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ - 1])) {
                MazeBaseGameState.positionZ--;
                lastBaddyAttackTime = now;
              }
              break;
            case 1:
              if(IsPassable(MazeBaseGameState.tiles[MazeBaseGameState.positionX - 1, MazeBaseGameState.positionZ])) {
                MazeBaseGameState.positionX--;
                lastBaddyAttackTime = now;
              }
              break;
            case 2:
              if(IsPassable(MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1])) {
                MazeBaseGameState.positionZ++;
                lastBaddyAttackTime = now;
              }
              break;
            case 3:
              if(IsPassable(MazeBaseGameState.tiles[MazeBaseGameState.positionX + 1, MazeBaseGameState.positionZ])) {
                MazeBaseGameState.positionX++;
                lastBaddyAttackTime = now;
              }
              break;
          }
          Resource.textures[20].bitmap[25 - MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 6] = 0b0110;
          CheckFeet(beeper);
        }
        // Left and right wrap direction within 0..3 (0 left gives 3, 3 right gives 0); only
        // direction changes here, and HandleTimers turns the camera toward it over the next
        // frames.
        if(input.leftKey) {
          if(MazeBaseGameState.direction > 0) {
            MazeBaseGameState.direction--;
          }
          else {
            MazeBaseGameState.direction = 3;
          }
          // Frame 1 after a left turn and 0 after a right one; the fidget timer pairs these with
          // frames 2 and 3.
          MazeBaseGameState.cattoFrame = 1;
        }
        if(input.rightKey) {
          if(MazeBaseGameState.direction < 3) {
            MazeBaseGameState.direction++;
          }
          else {
            MazeBaseGameState.direction = 0;
          }
          MazeBaseGameState.cattoFrame = 0;
        }
        // The attack acts only on the tile in front, and the sword is raised to 20 and lowered by
        // HandleTimers even when that tile is empty.
        if(input.spaceKey) {
          lastPlayerAttackTime = now;
          beeper.BeepMessage();
          MazeBaseGameState.attacking = true;
          MazeBaseGameState.swordPosition = 20;
          switch(MazeBaseGameState.direction) {
            case 0:
              // A plain baddy is removed outright, but one already in its attack state costs the
              // player a health point instead. Striking a points tile removes it without scoring;
              // points count only when walked onto in CheckFeet.
              switch(MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1]) {
                case MazeBaseConstant.TILE_BADDY:
                  MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1] = MazeBaseConstant.NOTHING;
                  MazeBaseGenerationUtil.CalculateGeometry();
                  break;
                case MazeBaseConstant.TILE_BADDY_ATTACK:
                  TakeHealth(beeper);
                  break;
                case MazeBaseConstant.TILE_POINTS:
                  MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1] = MazeBaseConstant.NOTHING;
                  MazeBaseGenerationUtil.CalculateGeometry();
                  break;
                // IsPassable blocks the goal, so striking it is how a level ends.
                case MazeBaseConstant.TILE_GOAL:
                  NextLevel();
                  break;
                // A door uses up one key and becomes TILE_OPEN_DOOR, which IsPassable allows; with
                // no keys the player gets an error beep and a message.
                case MazeBaseConstant.TILE_DOOR:
                  if(MazeBaseGameState.keys > 0) {
                    MazeBaseGameState.keys--;
                    MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1] = MazeBaseConstant.TILE_OPEN_DOOR;
                    MazeBaseGenerationUtil.CalculateGeometry();
                  }
                  else {
                    beeper.BeepError();
                    GameUtil.SetMessage(ProgramState.text.GetText("mazeBaseKey"));
                  }
                  break;
              }
              break;
            case 1:
              // Same tile rules as direction 0, applied to the tile at +X; the next two cases use
              // -Z and -X.
              switch(MazeBaseGameState.tiles[MazeBaseGameState.positionX + 1, MazeBaseGameState.positionZ]) {
                case MazeBaseConstant.TILE_BADDY:
                  MazeBaseGameState.tiles[MazeBaseGameState.positionX + 1, MazeBaseGameState.positionZ] = MazeBaseConstant.NOTHING;
                  MazeBaseGenerationUtil.CalculateGeometry();
                  break;
                case MazeBaseConstant.TILE_BADDY_ATTACK:
                  TakeHealth(beeper);
                  break;
                case MazeBaseConstant.TILE_POINTS:
                  MazeBaseGameState.tiles[MazeBaseGameState.positionX + 1, MazeBaseGameState.positionZ] = MazeBaseConstant.NOTHING;
                  MazeBaseGenerationUtil.CalculateGeometry();
                  break;
                case MazeBaseConstant.TILE_GOAL:
                  NextLevel();
                  break;
                case MazeBaseConstant.TILE_DOOR:
                  if(MazeBaseGameState.keys > 0) {
                    MazeBaseGameState.keys--;
                    MazeBaseGameState.tiles[MazeBaseGameState.positionX + 1, MazeBaseGameState.positionZ] = MazeBaseConstant.TILE_OPEN_DOOR;
                    MazeBaseGenerationUtil.CalculateGeometry();
                  }
                  else {
                    beeper.BeepError();
                    GameUtil.SetMessage(ProgramState.text.GetText("mazeBaseKey"));
                  }
                  break;
              }
              break;
            case 2:
              switch(MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ - 1]) {
                case MazeBaseConstant.TILE_BADDY:
                  MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ - 1] = MazeBaseConstant.NOTHING;
                  MazeBaseGenerationUtil.CalculateGeometry();
                  break;
                case MazeBaseConstant.TILE_BADDY_ATTACK:
                  TakeHealth(beeper);
                  break;
                case MazeBaseConstant.TILE_POINTS:
                  MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ - 1] = MazeBaseConstant.NOTHING;
                  MazeBaseGenerationUtil.CalculateGeometry();
                  break;
                case MazeBaseConstant.TILE_GOAL:
                  NextLevel();
                  break;
                case MazeBaseConstant.TILE_DOOR:
                  if(MazeBaseGameState.keys > 0) {
                    MazeBaseGameState.keys--;
                    MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ - 1] = MazeBaseConstant.TILE_OPEN_DOOR;
                    MazeBaseGenerationUtil.CalculateGeometry();
                  }
                  else {
                    beeper.BeepError();
                    GameUtil.SetMessage(ProgramState.text.GetText("mazeBaseKey"));
                  }
                  break;
              }
              break;
            case 3:
              switch(MazeBaseGameState.tiles[MazeBaseGameState.positionX - 1, MazeBaseGameState.positionZ]) {
                case MazeBaseConstant.TILE_BADDY:
                  MazeBaseGameState.tiles[MazeBaseGameState.positionX - 1, MazeBaseGameState.positionZ] = MazeBaseConstant.NOTHING;
                  MazeBaseGenerationUtil.CalculateGeometry();
                  break;
                case MazeBaseConstant.TILE_BADDY_ATTACK:
                  TakeHealth(beeper);
                  break;
                case MazeBaseConstant.TILE_POINTS:
                  MazeBaseGameState.tiles[MazeBaseGameState.positionX - 1, MazeBaseGameState.positionZ] = MazeBaseConstant.NOTHING;
                  MazeBaseGenerationUtil.CalculateGeometry();
                  break;
                case MazeBaseConstant.TILE_GOAL:
                  NextLevel();
                  break;
                case MazeBaseConstant.TILE_DOOR:
                  if(MazeBaseGameState.keys > 0) {
                    MazeBaseGameState.keys--;
                    MazeBaseGameState.tiles[MazeBaseGameState.positionX - 1, MazeBaseGameState.positionZ] = MazeBaseConstant.TILE_OPEN_DOOR;
                    MazeBaseGenerationUtil.CalculateGeometry();
                  }
                  else {
                    beeper.BeepError();
                    GameUtil.SetMessage(ProgramState.text.GetText("mazeBaseKey"));
                  }
                  break;
              }
              break;
          }
        }
      }
    }
    /// <summary>
    /// Advances all time-driven state for one frame and finally copies camAngle into the shared
    /// camera yaw GameState.cam3DAY, which rendering reads.
    /// </summary>
    private static void HandleTimers(Beeper beeper) {
      long now = ProgramUtil.GetMillis();
      // Wrapping first brings the angle the turn loop left last frame back into range, for example
      // after it stopped at 360 or went negative.
      MazeBaseGameState.camAngle = ProgramUtil.WrapValue(MazeBaseGameState.camAngle);
      // Every 500 ms there is a 1-in-10 chance the character idles: frames 1 and 2 swap, as do 0
      // and 3, and any other frame, such as the hit frame 26 set by TakeHealth, returns to 1.
      if(now >= lastFidgetTime + 500) {
        if(random.Next(10) == 0) {
          if(MazeBaseGameState.cattoFrame == 1) {
            MazeBaseGameState.cattoFrame = 2;
          }
          else if(MazeBaseGameState.cattoFrame == 0) {
            MazeBaseGameState.cattoFrame = 3;
          }
          else if(MazeBaseGameState.cattoFrame == 2) {
            MazeBaseGameState.cattoFrame = 1;
          }
          else if(MazeBaseGameState.cattoFrame == 3) {
            MazeBaseGameState.cattoFrame = 0;
          }
          else {
            MazeBaseGameState.cattoFrame = 1;
          }
        }
        lastFidgetTime = now;
      }
      // Every 50 ms the camera moves 0.5 units per axis toward the player's cell at 4 × wallSize
      // per cell; one step of 4 × wallSize units thus takes 8 × wallSize updates, e.g. 8 × 50 =
      // 400 ms for wallSize 1.
      if(now >= lastMoveTime + 50) {
        if(GameState.cam3DX < 4.0 * MazeBaseGameState.positionX * MazeBaseGameState.wallSize) {
          GameState.cam3DX += 0.5;
        }
        if(GameState.cam3DX > 4.0 * MazeBaseGameState.positionX * MazeBaseGameState.wallSize) {
          GameState.cam3DX -= 0.5;
        }
        if(GameState.cam3DZ < 4.0 * MazeBaseGameState.positionZ * MazeBaseGameState.wallSize) {
          GameState.cam3DZ += 0.5;
        }
        if(GameState.cam3DZ > 4.0 * MazeBaseGameState.positionZ * MazeBaseGameState.wallSize) {
          GameState.cam3DZ -= 0.5;
        }
        lastMoveTime = now;
      }
      // Turning rotates 1° per 2 ms tick, so a quarter turn takes about 180 ms. A frame takes
      // every tick that has passed since the last, up to a quarter turn.
      for(long tick = Math.Min((now - lastTurnTime) / 2, 90); tick > 0; tick--) {
        // Each tick moves camAngle 1° toward direction × 90, taking the short way round near 0 and
        // 360.
        switch(MazeBaseGameState.direction) {
          case 0:
            // Facing 0 is approached from either side: from 270–359 upward, stopping at 360, or
            // from 1–90 downward to 0.
            if((MazeBaseGameState.camAngle >= 270 && MazeBaseGameState.camAngle < 360)) {
              MazeBaseGameState.camAngle++;
            }
            else if((MazeBaseGameState.camAngle <= 90 && MazeBaseGameState.camAngle > 0)) {
              MazeBaseGameState.camAngle--;
            }
            break;
          case 1:
          case 2:
            if(MazeBaseGameState.camAngle < MazeBaseGameState.direction * 90) {
              MazeBaseGameState.camAngle++;
            }
            else if(MazeBaseGameState.camAngle > MazeBaseGameState.direction * 90) {
              MazeBaseGameState.camAngle--;
            }
            break;
          case 3:
            // Facing 3 from 0 counts down through negative angles, a 90° turn rather than 270°;
            // from 180 it counts up to 270.
            if(MazeBaseGameState.camAngle > 270 || MazeBaseGameState.camAngle <= 0) {
              MazeBaseGameState.camAngle--;
            }
            else if(MazeBaseGameState.camAngle < 270) {
              MazeBaseGameState.camAngle++;
            }
            break;
        }
        // The stamp moves only when at least one 2 ms tick ran, so shorter frames build up time; a
        // leftover odd millisecond is dropped, e.g. 5 ms gives 2 ticks.
        lastTurnTime = now;
      }
      // Due BADDY_ATTACK_TICK after the last successful step or last check. Each of the four
      // neighbours still in plain TILE_BADDY state switches to TILE_BADDY_ATTACK and costs one
      // health, so two adjacent baddies cost two.
      if(now >= lastBaddyAttackTime + MazeBaseConstant.BADDY_ATTACK_TICK) {
        bool playerDamaged = false;
        if(MazeBaseGameState.tiles[MazeBaseGameState.positionX - 1, MazeBaseGameState.positionZ] == MazeBaseConstant.TILE_BADDY) {
          MazeBaseGameState.tiles[MazeBaseGameState.positionX - 1, MazeBaseGameState.positionZ] = MazeBaseConstant.TILE_BADDY_ATTACK;
          TakeHealth(beeper);
          MazeBaseGenerationUtil.CalculateGeometry();
          playerDamaged = true;
        }
        if(MazeBaseGameState.tiles[MazeBaseGameState.positionX + 1, MazeBaseGameState.positionZ] == MazeBaseConstant.TILE_BADDY) {
          MazeBaseGameState.tiles[MazeBaseGameState.positionX + 1, MazeBaseGameState.positionZ] = MazeBaseConstant.TILE_BADDY_ATTACK;
          TakeHealth(beeper);
          MazeBaseGenerationUtil.CalculateGeometry();
          playerDamaged = true;
        }
        if(MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ - 1] == MazeBaseConstant.TILE_BADDY) {
          MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ - 1] = MazeBaseConstant.TILE_BADDY_ATTACK;
          TakeHealth(beeper);
          MazeBaseGenerationUtil.CalculateGeometry();
          playerDamaged = true;
        }
        if(MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1] == MazeBaseConstant.TILE_BADDY) {
          MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ + 1] = MazeBaseConstant.TILE_BADDY_ATTACK;
          TakeHealth(beeper);
          MazeBaseGenerationUtil.CalculateGeometry();
          playerDamaged = true;
        }
        // Only when no neighbour struck on this check do all attacking baddies on the mapSize ×
        // mapSize grid revert to TILE_BADDY, with geometry rebuilt only if one changed. A lone
        // adjacent baddy therefore strikes on every second check.
        if(!playerDamaged) {
          bool baddyReset = false;
          for(int i = 0; i < MazeBaseGameState.mapSize; i++) {
            for(int j = 0; j < MazeBaseGameState.mapSize; j++) {
              if(MazeBaseGameState.tiles[i, j] == MazeBaseConstant.TILE_BADDY_ATTACK) {
                MazeBaseGameState.tiles[i, j] = MazeBaseConstant.TILE_BADDY;
                baddyReset = true;
              }
            }
          }
          if(baddyReset) {
            MazeBaseGenerationUtil.CalculateGeometry();
          }
        }
        lastBaddyAttackTime = now;
      }
      // The sword lowers one unit and the vignette fades one tick every 5 ms. From 20, the sword
      // is fully down after about 100 ms. A frame takes every tick that has passed since the last.
      for(long tick = Math.Min((now - lastPlayerAttackTime) / MazeBaseConstant.PLAYER_ATTACK_TICK, 25); tick > 0; tick--) {
        if(MazeBaseGameState.swordPosition > 0) {
          MazeBaseGameState.swordPosition--;
        }
        if(MazeBaseGameState.vignetteTicks > 0) {
          MazeBaseGameState.vignetteTicks--;
        }
        // The first tick, at least PLAYER_ATTACK_TICK after the space press, clears attacking, so
        // it stays true for about one tick.
        MazeBaseGameState.attacking = false;
        lastPlayerAttackTime = now;
      }
      GameState.cam3DAY = MazeBaseGameState.camAngle;
    }
    /// <summary>
    /// Collects a points or key tile under the player: acknowledge beep, tile cleared and geometry
    /// rebuilt, the matching counter raised by one, and a vignette flash with colour value 10.
    /// </summary>
    private static void CheckFeet(Beeper beeper) {
      switch(MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ]) {
        case MazeBaseConstant.TILE_POINTS:
          beeper.BeepAcknowledge();
          MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ] = MazeBaseConstant.NOTHING;
          MazeBaseGenerationUtil.CalculateGeometry();
          MazeBaseGameState.points++;
          Vignette(10);
          break;
        case MazeBaseConstant.TILE_KEY:
          beeper.BeepAcknowledge();
          MazeBaseGameState.tiles[MazeBaseGameState.positionX, MazeBaseGameState.positionZ] = MazeBaseConstant.NOTHING;
          MazeBaseGenerationUtil.CalculateGeometry();
          MazeBaseGameState.keys++;
          Vignette(10);
          break;
      }
    }
    /// <summary>
    /// Walls, goals, doors and baddies in either state block a step; every other tile value,
    /// including points, keys and open doors, can be entered.
    /// </summary>
    private static bool IsPassable(byte tile) {
      switch(tile) {
        case MazeBaseConstant.TILE_WALL:
        case MazeBaseConstant.TILE_GOAL:
        case MazeBaseConstant.TILE_BADDY:
        case MazeBaseConstant.TILE_BADDY_ATTACK:
        case MazeBaseConstant.TILE_DOOR:
          return false;
      }
      return true;
    }
    /// <summary>
    /// Health never drops below 0. While some remains the player gets hit frame 26, an error beep
    /// and a flash; reaching 0 instead plays Beep(220, 50) and switches to STATE_LOSE.
    /// </summary>
    private static void TakeHealth(Beeper beeper) {
      if(MazeBaseGameState.health > 0) {
        MazeBaseGameState.health--;
      }
      if(MazeBaseGameState.health > 0) {
        MazeBaseGameState.cattoFrame = 26;
        beeper.BeepError();
        Vignette(4);
      }
      else {
        beeper.Beep(220, 50);
        MazeBaseGameState.state = MazeBaseConstant.STATE_LOSE;
      }
    }
    /// <summary>
    /// Levels run 0 to 4, five in all; striking the goal on level 4 wins instead of building
    /// another map.
    /// </summary>
    private static void NextLevel() {
      if(MazeBaseGameState.level < 4) {
        MazeBaseGameState.level++;
        MazeBaseGenerationUtil.CreateNewMap();
      }
      else {
        MazeBaseGameState.state = MazeBaseConstant.STATE_WIN;
      }
    }
    /// <summary>
    /// Starts a border flash: the colour is kept and vignetteTicks set to VIGNETTE_TIME, which
    /// HandleTimers counts down and DrawUi shows while above 0.
    /// </summary>
    private static void Vignette(short vignetteColour) {
      MazeBaseGameState.vignetteColour = vignetteColour;
      MazeBaseGameState.vignetteTicks = MazeBaseConstant.VIGNETTE_TIME;
    }
  }
}
