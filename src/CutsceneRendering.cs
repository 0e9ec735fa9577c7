/*
 * Draws the cutscene slide that GameState.cutsceneSlide selects from Resource.cutsceneSlides. The
 * slide's mode decides which of its images to show, and for the animated modes
 * GameState.cutsceneFrame picks the image. The slide's three text lines are then centred below the
 * image area. Draw only reads this shared state and changes none of it.
 */
namespace Startron
{
    class CutsceneRendering
    {
        public static void Draw()
        {
            // An index at or past the end of the slide array draws nothing, so this check is what
            // keeps a finished cutscene from indexing out of range.
            if (GameState.cutsceneSlide < Resource.cutsceneSlides.Length)
            {
                Slide slide = Resource.cutsceneSlides[GameState.cutsceneSlide];
                // A mode matching none of the four cases falls through the switch and draws
                // nothing, not even the text lines.
                switch (slide.mode)
                {
                    case Slide.mode_image:

                        // The image is drawn 16 left of and 6 above screen centre. Text starts 8
                        // below centre, and each later line is one further down.
                        if (slide.hasImage1)
                        {
                            ImageDrawUtil.DrawImage(slide.image1, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                        }

                        GeneralDrawUtil.DrawCentreText(slide.topLine, ProgramState.midScreenX, ProgramState.midScreenY + 8);
                        GeneralDrawUtil.DrawCentreText(slide.middleLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 1);
                        GeneralDrawUtil.DrawCentreText(slide.bottomLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 2);

                        break;

                    case Slide.mode_animate:

                        // Both frames are required; if either is missing, no image is drawn but
                        // the text still is. Even frames show image1 and odd frames show image2,
                        // so frame 5 shows image2.
                        if (slide.hasImage1 && slide.hasImage2)
                        {
                            ImageDrawUtil.DrawImage(GameState.cutsceneFrame % 2 == 0 ? slide.image1 : slide.image2, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                        }

                        GeneralDrawUtil.DrawCentreText(slide.topLine, ProgramState.midScreenX, ProgramState.midScreenY + 8);
                        GeneralDrawUtil.DrawCentreText(slide.middleLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 1);
                        GeneralDrawUtil.DrawCentreText(slide.bottomLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 2);

                        break;

                    case Slide.mode_sequence:

                        if (slide.hasImage1 && slide.hasImage2 && slide.hasImage3)
                        {
                            // The three images cycle with the frame count; for example, frame 7
                            // gives 7 % 3 = 1 and shows image2.
                            switch (GameState.cutsceneFrame % 3)
                            {
                                case 0:
                                    ImageDrawUtil.DrawImage(slide.image1, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                                    break;

                                case 1:
                                    ImageDrawUtil.DrawImage(slide.image2, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                                    break;

                                case 2:
                                    ImageDrawUtil.DrawImage(slide.image3, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                                    break;
                            }
                        }

                        GeneralDrawUtil.DrawCentreText(slide.topLine, ProgramState.midScreenX, ProgramState.midScreenY + 8);
                        GeneralDrawUtil.DrawCentreText(slide.middleLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 1);
                        GeneralDrawUtil.DrawCentreText(slide.bottomLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 2);

                        break;

                    case Slide.mode_interleave:

                        // The two images sit side by side, 20 apart, and each is drawn only if
                        // present. image2 goes down first, so image1 lands on top wherever they
                        // overlap.
                        if (slide.hasImage2)
                        {
                            ImageDrawUtil.DrawImage(slide.image2, ProgramState.midScreenX - 6, ProgramState.midScreenY - 6);
                        }

                        if (slide.hasImage1)
                        {
                            ImageDrawUtil.DrawImage(slide.image1, ProgramState.midScreenX - 26, ProgramState.midScreenY - 6);
                        }

                        GeneralDrawUtil.DrawCentreText(slide.topLine, ProgramState.midScreenX, ProgramState.midScreenY + 8);
                        GeneralDrawUtil.DrawCentreText(slide.middleLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 1);
                        GeneralDrawUtil.DrawCentreText(slide.bottomLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 2);

                        break;
                }
            }
        }
    }
}
