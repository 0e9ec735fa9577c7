/*
 * Renders one intro slide per call. The slide is picked by GameState.introSlide from
 * Resource.introSlides, and its mode decides which of up to three images appear. Every mode then
 * draws the same three centred text lines. The frame-based modes key off ProgramState.introFrame,
 * so the counter advanced elsewhere is what makes them change.
 */
namespace Startron {
    class IntroRendering { 
        public static void Draw() {
            // An index at or past the end of the slide array draws nothing, so the intro can run
            // past its last slide without an exception.
            if (GameState.introSlide < Resource.introSlides.Length) {
                Slide slide = Resource.introSlides[GameState.introSlide];
                switch (slide.mode) {
                    // Any mode value not matched below lands here and draws only the first image,
                    // offset 16 columns left and 6 rows up from the centre.
                    default:
                        if (slide.hasImage1) {
                            ImageDrawUtil.DrawImage(slide.image1, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                        }
                        // The text lines fill rows midY + 8 to midY + 10 in every mode, below the
                        // image top edge at midY - 6.
                        GeneralDrawUtil.DrawCentreText(slide.topLine, ProgramState.midScreenX, ProgramState.midScreenY + 8);
                        GeneralDrawUtil.DrawCentreText(slide.middleLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 1);
                        GeneralDrawUtil.DrawCentreText(slide.bottomLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 2);
                        break;
                    // Even frames show image1 and odd frames image2. For example, introFrame 7
                    // gives 7 % 2 = 1 and so image2. If either image is missing, no image is drawn
                    // at all.
                    case Slide.mode_animate:
                        if (slide.hasImage1 && slide.hasImage2) {
                            ImageDrawUtil.DrawImage(ProgramState.introFrame % 2 == 0 ? slide.image1 : slide.image2, ProgramState.midScreenX - 16, ProgramState.midScreenY - 6);
                        }
                        GeneralDrawUtil.DrawCentreText(slide.topLine, ProgramState.midScreenX, ProgramState.midScreenY + 8);
                        GeneralDrawUtil.DrawCentreText(slide.middleLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 1);
                        GeneralDrawUtil.DrawCentreText(slide.bottomLine, ProgramState.midScreenX, ProgramState.midScreenY + 8 + 2);
                        break;
                    case Slide.mode_sequence:
                        if (slide.hasImage1 && slide.hasImage2 && slide.hasImage3) {
                            // Cycles through three images. For example, introFrame 7 gives 7 % 3 =
                            // 1 and so image2. A negative frame would give a negative remainder,
                            // match no case and draw no image.
                            switch (ProgramState.introFrame%3) {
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
                        // Draws two images side by side, image2 at -6 and image1 twenty columns
                        // further left at -26. Each is drawn if present, independently of the
                        // other.
                        if (slide.hasImage2) {
                            ImageDrawUtil.DrawImage(slide.image2, ProgramState.midScreenX - 6, ProgramState.midScreenY - 6);
                        }
                        if (slide.hasImage1) {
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
