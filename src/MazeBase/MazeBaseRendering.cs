/*
 * Draws the maze minigame for the current MazeBaseGameState.state: menu text, the 3D view plus
 * status bar during play, or a win or lose screen. DrawGame projects the shared geometry's nodes
 * from the camera that MazeBaseProcessing moves (GameState.cam3DX, cam3DZ, cam3DAY), culls faces,
 * queues them into Graphics3DUtil's buffers and draws. DrawUi overlays health, keys, level,
 * points, the sword and any vignette flash from the same state. The arcade scene and the title and
 * leave labels follow in every state.
 */
using System;

namespace Startron.MazeBase {
  internal class MazeBaseRendering {
    public static void Draw() {
      switch(MazeBaseGameState.state) {
        case MazeBaseConstant.STATE_MENU:
          GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("newGame"), ProgramState.midScreenX, ProgramState.midScreenY, 'n');
          GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseBlurb0"), ProgramState.midScreenX, ProgramState.midScreenY + 2);
          GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseBlurb1"), ProgramState.midScreenX, ProgramState.midScreenY + 3);
          GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseBlurb2"), ProgramState.midScreenX, ProgramState.midScreenY + 4);
          break;
        case MazeBaseConstant.STATE_GAME:
          DrawGame();
          DrawUi();
          break;
        case MazeBaseConstant.STATE_WIN:
          DateTime today = DateTime.Today;
          // On one fixed calendar day the win screen shows an alternate seven-line blurb; on any
          // other day it shows the single standard line.
          if(today.Month == 4 && today.Day == 1) {
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseWinLolBlurb0"), ProgramState.midScreenX, ProgramState.midScreenY - 6);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseWinLolBlurb1"), ProgramState.midScreenX, ProgramState.midScreenY - 4);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseWinLolBlurb2"), ProgramState.midScreenX, ProgramState.midScreenY - 3);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseWinLolBlurb3"), ProgramState.midScreenX, ProgramState.midScreenY - 1);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseWinLolBlurb4"), ProgramState.midScreenX, ProgramState.midScreenY);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseWinLolBlurb5"), ProgramState.midScreenX, ProgramState.midScreenY + 2);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseWinLolBlurb6"), ProgramState.midScreenX, ProgramState.midScreenY + 3);
          }
          else {
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseWinBlurb"), ProgramState.midScreenX, ProgramState.midScreenY);
          }
          // The maximum is the sum of POINTS_PER_LEVEL, so the tally reads collected over all
          // available, and the two extra lines appear only when every one was collected.
          int maxPoints = 0;
          foreach(int j in MazeBaseConstant.POINTS_PER_LEVEL) {
            maxPoints += j;
          }
          GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseAliensSaved") + MazeBaseGameState.points.ToString() + '/' + maxPoints.ToString(), ProgramState.midScreenX, ProgramState.midScreenY + 8);
          if(maxPoints == MazeBaseGameState.points) {
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseWinCookie0"), ProgramState.midScreenX, ProgramState.midScreenY + 10);
            GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseWinCookie1"), ProgramState.midScreenX, ProgramState.midScreenY + 11);
          }
          GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("back"), ProgramState.midScreenX, ProgramState.midScreenY + 14, 'b');
          break;
        case MazeBaseConstant.STATE_LOSE:
          GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseLoseBlurb0"), ProgramState.midScreenX, ProgramState.midScreenY);
          GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("mazeBaseLoseBlurb1"), ProgramState.midScreenX, ProgramState.midScreenY + 2);
          GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("back"), ProgramState.midScreenX, ProgramState.midScreenY + 14, 'b');
          break;
      }
      // Drawn after the state's content in every state, including the menu and end screens.
      ImageDrawUtil.DrawScene(Resource.arcadeScene);
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("mazeBase"), ProgramState.midScreenX - 40, ProgramState.midScreenY - 22);
      GeneralDrawUtil.DrawText(ProgramState.text.GetText("leave"), ProgramState.midScreenX - 40, ProgramState.midScreenY + 21, 'l');
    }
    /// <summary>
    /// Each node gets a screen column from its bearing and a half-height from its distance; each
    /// face between two nodes is then queued as a wall strip, and the buffers are drawn.
    /// </summary>
    private static void DrawGame() {
      Graphics3DUtil.ClearBuffers();
      int i = 0;
      // Only the first lastNode slots are visited; null slots are skipped but still counted toward
      // that limit.
      foreach(Node3D node in MazeBaseGameState.geometry.nodes) {
        if(node != null) {
          // Bearing in degrees is the camera yaw plus atan2 of the node's offset, so a node
          // straight ahead gives 0 and one directly to the side about ±90.
          node.angleToNode = GameState.cam3DAY + Math.Atan2(GameState.cam3DX - node.x, node.z - GameState.cam3DZ) * (180 / Math.PI);
          double sine = Math.Sin(node.angleToNode * (Math.PI / 180));
          // Nodes left of centre (positive sine) are shortened by up to 10% and those right of
          // centre lengthened by up to 10%.
          double scale = 1 - sine * 0.1;
          // A node dead ahead stays at midScreenX, and one at ±90° lands HORIZONTAL_SCALE_3D
          // columns off centre.
          node.drawX = (int)(Graphics3DUtil.midScreenX - sine * MazeBaseConstant.HORIZONTAL_SCALE_3D);
          // Half-height falls with the log of distance: distance 1 gives 45, 10 gives 20, and 100
          // gives -5, which the next check clamps to 0 so far nodes flatten instead of inverting.
          node.drawY = scale * (45 - 25 * Math.Log10(Math.Sqrt((GameState.cam3DX - node.x) * (GameState.cam3DX - node.x) + (GameState.cam3DZ - node.z) * (GameState.cam3DZ - node.z))));
          if(node.drawY < 0) {
            node.drawY = 0;
          }
        }
        i++;
        if(i >= MazeBaseGameState.geometry.lastNode) {
          break;
        }
      }
      int j = 0;
      foreach(Face3D face in MazeBaseGameState.geometry.faces) {
        if(face != null) {
          Node3D left = MazeBaseGameState.geometry.nodes[face.nodeIndexA];
          Node3D right = MazeBaseGameState.geometry.nodes[face.nodeIndexB];
          // Faces are drawn only when node A lies left of node B on screen, which culls faces
          // turned away from the camera.
          if(left.drawX < right.drawX) {
            double leftAngle = left.angleToNode;
            double rightAngle = right.angleToNode;
            // Angles are unwrapped before averaging: 350 and 10 would average to 180, but with 10
            // raised to 370 the centre is 360, straight ahead.
            if(leftAngle < rightAngle - 180) {
              leftAngle = leftAngle + 360;
            }
            if(rightAngle < leftAngle - 180) {
              rightAngle = rightAngle + 360;
            }
            double centreAngle = ProgramUtil.WrapValue((leftAngle + rightAngle) / 2);
            // Faces whose centre lies within 120° of straight ahead, written near 0 or near 360,
            // are kept; the rest are skipped.
            if((centreAngle < 120 && centreAngle > -120) || (centreAngle < 480 && centreAngle > 240)) {
              // The strip runs from node A's column at its top edge to node B's column at its
              // bottom edge, each half-height doubled in rows about midScreenY; the texture's
              // bufferType picks the buffer.
              Graphics3DUtil.AddFaceToDepthBuffer(Resource.textures[face.textureIndex].bufferType, face.textureIndex, left.drawX, (int)(Graphics3DUtil.midScreenY - left.drawY * 2), right.drawX, (int)(Graphics3DUtil.midScreenY + right.drawY * 2), (int)((left.y - GameState.cam3DY) * 2));
            }
          }
        }
        j++;
        if(j >= MazeBaseGameState.geometry.lastFace) {
          break;
        }
      }
      // Ceilings and floors are drawn before walls, and the screen buffer is copied last.
      Graphics3DUtil.DrawCeilingsAndFloors();
      Graphics3DUtil.DrawWalls();
      Graphics3DUtil.DrawScreenBuffer(20, ProgramState.squished ? 5 : 10);
    }
    /// <summary>
    /// All overlays are placed relative to the screen centre, within the 80 columns from midScreenX
    /// - 40 to midScreenX + 40.
    /// </summary>
    private static void DrawUi() {
      // While vignetteTicks is above 0, four boxes paint a border: a top strip, a bottom strip
      // above the status bar, and left and right columns.
      if(MazeBaseGameState.vignetteTicks > 0) {
        GeneralDrawUtil.DrawBox(MazeBaseGameState.vignetteColour, ProgramState.midScreenX - 40, ProgramState.midScreenY - 20, ProgramState.midScreenX + 40, ProgramState.midScreenY - 16);
        GeneralDrawUtil.DrawBox(MazeBaseGameState.vignetteColour, ProgramState.midScreenX - 40, ProgramState.midScreenY + 12, ProgramState.midScreenX + 40, ProgramState.midScreenY + 16);
        GeneralDrawUtil.DrawBox(MazeBaseGameState.vignetteColour, ProgramState.midScreenX - 40, ProgramState.midScreenY - 20, ProgramState.midScreenX - 36, ProgramState.midScreenY + 20);
        GeneralDrawUtil.DrawBox(MazeBaseGameState.vignetteColour, ProgramState.midScreenX + 36, ProgramState.midScreenY - 20, ProgramState.midScreenX + 40, ProgramState.midScreenY + 20);
      }
      // The status bar spans rows +16 to +20, with a cleared 8-column gap in the middle for the
      // character frame.
      GeneralDrawUtil.DrawBox(0b1000, ProgramState.midScreenX - 40, ProgramState.midScreenY + 16, ProgramState.midScreenX + 40, ProgramState.midScreenY + 20);
      GeneralDrawUtil.DrawBox(0, ProgramState.midScreenX - 4, ProgramState.midScreenY + 16, ProgramState.midScreenX + 4, ProgramState.midScreenY + 20);
      ImageDrawUtil.DrawCharacterFrame(MazeBaseGameState.cattoFrame, ProgramState.midScreenX - 3, ProgramState.midScreenY + 16);
      GeneralDrawUtil.DrawCharacter(0b0100, 0b1111, '+', ProgramState.midScreenX - 39, ProgramState.midScreenY + 17);
      // Ten health cells are always drawn, lit for each point left and blank after, so health 7
      // shows 7 lit and 3 blank.
      for(int i = 0; i < 10; i++) {
        if(i < MazeBaseGameState.health) {
          GeneralDrawUtil.DrawCharacter(0b0100, 0b0100, '█', ProgramState.midScreenX - 37 + i, ProgramState.midScreenY + 17);
        }
        else {
          GeneralDrawUtil.DrawCharacter(0, 0, '█', ProgramState.midScreenX - 37 + i, ProgramState.midScreenY + 17);
        }
      }
      // One key glyph per held key on the row below health; the count is not capped here.
      for(int i = 0; i < MazeBaseGameState.keys; i++) {
        GeneralDrawUtil.DrawCharacter(0b0110, 0b0100, '¥', ProgramState.midScreenX - 37 + i, ProgramState.midScreenY + 18);
      }
      // level is 0-based, so level 4 reads 5/5.
      GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("level") + (MazeBaseGameState.level + 1).ToString() + "/5", ProgramState.midScreenX + 38, ProgramState.midScreenY + 17);
      if(MazeBaseGameState.points > 0) {
        // Up to 30 point icons extend leftward from +34, and the exact count is printed at the
        // right, so 45 points show 30 icons and x45.
        for(int i = 0; i < MazeBaseGameState.points && i < 30; i++) {
          GeneralDrawUtil.DrawCharacter(0b1010, 'δ', ProgramState.midScreenX + 34 - i, ProgramState.midScreenY + 18);
        }
        GeneralDrawUtil.DrawRightText('x' + MazeBaseGameState.points.ToString(), ProgramState.midScreenX + 38, ProgramState.midScreenY + 18);
      }
      // The sword is two boxes whose top edges rise with swordPosition: at 20 the outer box
      // reaches up to midScreenY - 4, and at 0 nothing is drawn.
      if(MazeBaseGameState.swordPosition > 0) {
        GeneralDrawUtil.DrawBox(GameState.engineColour, ProgramState.midScreenX + 10, ProgramState.midScreenY + 16 - MazeBaseGameState.swordPosition, ProgramState.midScreenX + 20, ProgramState.midScreenY + 16);
        GeneralDrawUtil.DrawBox(0b1111, ProgramState.midScreenX + 12, ProgramState.midScreenY + 18 - MazeBaseGameState.swordPosition, ProgramState.midScreenX + 18, ProgramState.midScreenY + 16);
      }
    }
  }
}
