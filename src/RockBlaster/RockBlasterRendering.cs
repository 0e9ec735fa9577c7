/*
 * Draws one frame of the rock game. First comes a wrapping star backdrop scrolled by the 3D camera
 * angles, then either the ship, live bullets and rocks or a game-over panel. The arcade scene
 * image and the title, score, high-score and leave lines are drawn last. Play coordinates are
 * offset from the screen centre so the play area sits centred. This class only reads
 * RockBlasterGameState, GameState and ProgramState and never changes them.
 */
namespace Startron.RockBlaster
{
    class RockBlasterRendering
    {
        /// <summary>
        /// Built once when the class initialises, at twice the screen width to match the wrap span
        /// in DrawBackdrop. The screen sizes must be set before then.
        /// </summary>
        static readonly byte[,] stars = InitialisationUtil.GenerateStarField(ProgramState.screenWidth * 2, ProgramState.screenHeight);

        public static void DrawBackdrop()
        {
            for (var i = (short)0; i < ProgramState.screenWidth * 2; i++)
            {
                for (var j = (short)0; j < ProgramState.screenHeight; j++)
                {
                    if (stars[i, j] > 0)
                    {
                        // Yaw shifts stars three columns per unit and pitch shifts them one row,
                        // and the casts truncate toward zero. With screenWidth 80 the span is 160,
                        // so column 10 at yaw 5 gives 10 - 15 = -5, which wraps to 155.
                        var usedX = i - (int)GameState.cam3DAY * 3;
                        var usedY = j - (int)GameState.cam3DAX;
                        // Loops are used instead of a single addition so that offsets larger than
                        // a whole span still wrap into range.
                        while (usedX < 0)
                        {
                            usedX += ProgramState.screenWidth * 2;
                        }
                        while (usedX >= ProgramState.screenWidth * 2)
                        {
                            usedX -= ProgramState.screenWidth * 2;
                        }
                        while (usedY < 0)
                        {
                            usedY += ProgramState.screenHeight;
                        }
                        while (usedY >= ProgramState.screenHeight)
                        {
                            usedY -= ProgramState.screenHeight;
                        }
                        // A star value of 1 draws in colour 15, 2 draws in 7, and any other
                        // nonzero value draws in 8.
                        GeneralDrawUtil.DrawCharacter(stars[i, j] == 1 ? (short)15 : stars[i, j] == 2 ? (short)7 : (short)8, GameState.wipeColour, '.', usedX, usedY);
                    }
                }
            }
        }

        public static void Draw()
        {
            DrawBackdrop();

            // These offsets put play point 0,0 at 40 left of and 20 above the centre.
            var shiftedMidScreenX = ProgramState.midScreenX - 40;
            var shiftedMidScreenY = ProgramState.midScreenY - 20;

            if (RockBlasterGameState.alive)
            {
                GeneralDrawUtil.DrawCharacter(15, GeneralDrawUtil.GetArrow4(RockBlasterGameState.shipDirection), shiftedMidScreenX + RockBlasterGameState.shipX, shiftedMidScreenY + RockBlasterGameState.shipY);
                foreach (var bullet in RockBlasterGameState.bullets)
                {
                    if (bullet != null && bullet.ticks > 0)
                    {
                        GeneralDrawUtil.DrawCharacter(15, '∙', shiftedMidScreenX + bullet.x, shiftedMidScreenY + bullet.y);
                    }
                }
                foreach (var rock in RockBlasterGameState.rocks)
                {
                    if (rock != null && rock.health > 0)
                    {
                        // For example, health 7 draws at radius 6, while health 5 is not above the
                        // threshold and draws at 3.
                        var radius = rock.health > RockBlasterConstant.ROCK_BLASTER_BIG_ROCK_THRESHOLD ? RockBlasterConstant.ROCK_BLASTER_BIG_ROCK_RADIUS : RockBlasterConstant.ROCK_BLASTER_SMALL_ROCK_RADIUS;
                        SpaceDrawUtil.DrawSphere(7, 8, shiftedMidScreenX + (int)rock.x, shiftedMidScreenY + (int)rock.y, radius, 135, 20);
                    }
                }
            }
            else
            {
                GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("gameOver"), ProgramState.midScreenX, ProgramState.midScreenY - 4);
                if (RockBlasterGameState.points > 0)
                {
                    GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("score") + RockBlasterGameState.points.ToString(), ProgramState.midScreenX, ProgramState.midScreenY - 2);
                }
                GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("pressSpace"), ProgramState.midScreenX, ProgramState.midScreenY + 6);
            }

            // The scene is drawn after the play area and before the text lines.
            ImageDrawUtil.DrawScene(Resource.arcadeScene);

            GeneralDrawUtil.DrawText(ProgramState.text.GetText("rockBlaster"), ProgramState.midScreenX - 40, ProgramState.midScreenY - 22);
            // Right edges at midScreenX + 39 line up with the play area's last column.
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("score") + RockBlasterGameState.points.ToString(), ProgramState.midScreenX + 39, ProgramState.midScreenY - 22);
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("highScore") + GameState.rockBlasterHighScore.ToString(), ProgramState.midScreenX + 39, ProgramState.midScreenY + 21);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("leave"), ProgramState.midScreenX - 40, ProgramState.midScreenY + 21, 'l');
        }
    }
}
