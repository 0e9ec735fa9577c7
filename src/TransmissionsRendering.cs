/*
 * Draws the transmissions panel whenever the interface is shown. It picks the transmission at
 * GameState.viewingTransmission if that index is within the list, or draws a fixed-size "none"
 * panel otherwise. For a found transmission, its lineCount stretches the boxes and moves the
 * counter down. The portrait shows flashing static frames under damage or a pending static timer,
 * and the text is randomly scrambled under damage or near a black hole without addon 7. The
 * 1-based position counter, and the scroll hint when there is more than one transmission, are
 * drawn from the list alone.
 */
using System;
namespace Startron
{
    internal class TransmissionsRendering
    {
        /// <summary>
        /// One generator, created once by the static constructor, serves every Draw call. Scrambled
        /// text is re-rolled on each call, so it changes from one draw to the next.
        /// </summary>
        private static readonly Random random;
        static TransmissionsRendering()
        {
            random = new Random();
        }

        public static void Draw()
        {
            if (ProgramState.showUi)
            {
                // Stays null when the list is null or the index is not below Count. The panel then
                // falls back to the empty layout.
                Transmission transmission = null;
                if (GameState.transmissions != null && GameState.viewingTransmission < GameState.transmissions.Count)
                {
                    transmission = GameState.transmissions[GameState.viewingTransmission];
                }
                // Zero keeps the counter row at 17 in the empty layout. With a transmission of
                // lineCount 2, for example, the outer box ends at 21, the text box at 18 and the
                // counter row at 19.
                var extraRows = 0;
                if (transmission == null)
                {
                    GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, 1, 10, 67, 19);
                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("transmissions"), 2, 11, 'r');
                    GeneralDrawUtil.DrawBox(0, 2, 13, 10, 17);
                    GeneralDrawUtil.DrawBox(0, 11, 13, 65, 16);
                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("noTransmissions"), 12, 14);
                }
                else
                {
                    extraRows = transmission.lineCount;
                    GeneralDrawUtil.DrawBox(GameState.actionInterfaceColour, 1, 10, 67, 19 + extraRows);
                    GeneralDrawUtil.DrawText(ProgramState.text.GetText("transmissions"), 2, 11, 'r');
                    GeneralDrawUtil.DrawBox(0, 2, 13, 10, 17);
                    GeneralDrawUtil.DrawBox(0, 11, 13, 65, 16 + extraRows);
                    // Frames 24 and 25 count as static. ProgramState.flash alternates between
                    // them, and the real frame is replaced while damage 3 is present or while
                    // transmissionStaticUpdate is still later than the current millisecond clock.
                    if (transmission.frame == 24 || transmission.frame == 25 || AttributeUtil.Contains(GameState.damages, 3) || GameState.transmissionStaticUpdate > ProgramUtil.GetMillis())
                    {
                        ImageDrawUtil.DrawCharacterFrame((byte)(ProgramState.flash ? 24 : 25), 3, 13);
                    }
                    else
                    {
                        ImageDrawUtil.DrawCharacterFrame(transmission.frame, 3, 13);
                    }
                    // Text is scrambled under damage 3, or when the current system has a black
                    // hole and addon 7 is absent.
                    if (AttributeUtil.Contains(GameState.damages, 3) || (GameUtil.SystemHasBlackHole(GameState.systems[GameState.inSystem]) && !AttributeUtil.Contains(GameState.addons, 7)))
                    {
                        var scrambled = "";
                        // Splitting on the break marker and appending it after every piece gives
                        // each segment a trailing marker, including the last. For example,
                        // "AB<br/>C" becomes "AB<br/>C<br/>" before any character is altered.
                        foreach (var s in transmission.text.Split("<br/>"))
                        {
                            for (var i = 0; i < s.Length; i++)
                            {
                                var c = s[i];
                                // Next(10) yields 0 to 9. Values 0, 1 and 2 replace the character
                                // with a random uppercase letter (65 + 0..25), lowercase letter
                                // (97 + 0..25) or digit (48 + 0..9). Values 3 to 9 keep it, so
                                // about 70% of characters survive, and a replacement can match the
                                // original by chance.
                                switch (random.Next(10))
                                {
                                    default:
                                        scrambled += c;
                                        break;
                                    case 0:
                                        scrambled += (char)(65 + random.Next(26));
                                        break;
                                    case 1:
                                        scrambled += (char)(97 + random.Next(26));
                                        break;
                                    case 2:
                                        scrambled += (char)(48 + random.Next(10));
                                        break;
                                }
                            }
                            scrambled += "<br/>";
                        }
                        GeneralDrawUtil.DrawMultilineText(scrambled, 12, 14);
                    }
                    else
                    {
                        GeneralDrawUtil.DrawMultilineText(transmission.text, 12, 14);
                    }
                }
                // Depends only on the list, so the counter still appears when the index is out of
                // range and the empty layout is shown. Viewing index 0 of 3 prints 1, the
                // localized "of" text, then 3.
                if (GameState.transmissions != null && GameState.transmissions.Count > 0)
                {
                    GeneralDrawUtil.DrawText((GameState.viewingTransmission + 1) + ProgramState.text.GetText("of") + GameState.transmissions.Count, 11, 17 + extraRows);
                    // The scroll hint is right-aligned at column 65 and appears only when there is
                    // another transmission to move to.
                    if (GameState.transmissions.Count > 1)
                    {
                        GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("scrollTransmissions"), 65, 17 + extraRows);
                    }
                }
            }
        }
    }
}
