/*
 * Draws mini-game pictures into the character grid through GeneralDrawUtil: a spoked rock shape
 * clipped to a box, and the face and back of a playing card. The card methods take the card's
 * centre and work out a size, 10 by 7 upright or 14 by 5 sideways. They then shift to the top-left
 * corner, draw the frame and fill it. The front reads rank and suit from the card number laid out
 * in MiniGameConstant.
 */
using System;

namespace Startron
{
    class MiniGameDrawUtil
    {
        /// <summary>
        /// Draws 18 spokes, one every 20 degrees turned by angle, each as a line of the character
        /// running out from the centre. The spokes at multiples of 60 degrees reach only half the
        /// radius, which gives the outline its notches. Cells outside the bounds are skipped; left
        /// and top are inclusive, right and bottom exclusive.
        /// </summary>
        public static void DrawRock(short frontColour, short backColour, int x, int y, int radius, char character, int angle, int topBound, int bottomBound, int leftBound, int rightBound)
        {
            int spokeRadius = radius / 2;

            for (int i = 0; i < 360; i += 20)
            {
                int currentRadius = radius;

                if (i % 60 == 0)
                {
                    currentRadius = spokeRadius;
                }

                for (int j = 1; j <= currentRadius; j++)
                {
                    // Degrees become radians through the factor pi / 180. Sine for the column and
                    // minus cosine for the row make angle 0 point up, and halving the row offset
                    // makes the shape span half as many rows as columns. The casts truncate toward
                    // zero: with radius 6, the 0-degree spoke ends at j = 3, giving -1.5, which
                    // lands one row above the centre.
                    int spokeX = (int)(Math.Sin((angle + i) * 0.017453292519943295) * j);
                    int spokeY = (int)(-Math.Cos((angle + i) * 0.017453292519943295) * j * 0.5);

                    if (x + spokeX >= leftBound && x + spokeX < rightBound && y + spokeY >= topBound && y + spokeY < bottomBound)
                    {
                        GeneralDrawUtil.DrawCharacter(frontColour, backColour, character, x + spokeX, y + spokeY);
                    }
                }
            }

            // The spoke loops start at j = 1, so the centre cell is drawn only here.
            if (x >= leftBound && x < rightBound && y >= topBound && y < bottomBound)
            {
                GeneralDrawUtil.DrawCharacter(frontColour, backColour, character, x, y);
            }
        }

        public static void DrawingPlayingCardFront(byte card, int x, int y, bool sideways)
        {
            int width, height;

            if (sideways)
            {
                width = MiniGameConstant.HALF_CARD_WIDTH * 2 + 4;
                height = MiniGameConstant.HALF_CARD_HEIGHT * 2 - 1;
            }
            else
            {
                width = MiniGameConstant.CARD_WIDTH;
                height = MiniGameConstant.CARD_HEIGHT;
            }

            // Example: an upright card centred at (20, 10) starts at (15, 7). The rank then sits
            // at (16, 8) with its suit below at (16, 9), and the mirrored pair lands at (23, 12)
            // and (23, 11).
            x -= width / 2;
            y -= height / 2;

            GeneralDrawUtil.DrawBox(15, x, y, x + width, y + height);

            short suitColour;
            byte cardValue = (byte)((card % 13) + 1);
            char cardSymbol;

            switch (cardValue)
            {
                case 1: cardSymbol = 'A';
                    break;
                case 11: cardSymbol = 'J';
                    break;
                case 12: cardSymbol = 'Q';
                    break;
                case 13: cardSymbol = 'K';
                    break;
                // Ranks 2 to 10 reach this branch, and the first digit stands for the rank. Ten
                // gets its second character further down.
                default: cardSymbol = cardValue.ToString()[0];
                    break;
            }

            char suitCharacter;

            // Suits are chosen by range, so any card number of 39 or more is drawn as a spade.
            if (card < MiniGameConstant.DIAMONDS_ACE)
            {
                suitCharacter = '♥';
                suitColour = 4;
            }
            else if (card < MiniGameConstant.CLUBS_ACE)
            {
                suitCharacter = '♦';
                suitColour = 4;
            }
            else if (card < MiniGameConstant.SPADES_ACE)
            {
                suitCharacter = '♣';
                suitColour = 0;
            }
            else
            {
                suitCharacter = '♠';
                suitColour = 0;
            }

            // A ten needs two cells for its rank, '1' then '0', so the lower corner rank starts
            // one column further left. On a sideways card, the suit beside each rank also shifts
            // one column to clear the extra digit.
            if (cardValue == 10)
            {
                if (sideways)
                {
                    GeneralDrawUtil.DrawCharacter(suitColour, suitCharacter, x + 3, y + 1);
                    GeneralDrawUtil.DrawCharacter(suitColour, suitCharacter, x + width - 4, y + height - 2);
                }
                else
                {
                    GeneralDrawUtil.DrawCharacter(suitColour, suitCharacter, x + 1, y + 2);
                    GeneralDrawUtil.DrawCharacter(suitColour, suitCharacter, x + width - 2, y + height - 3);
                }

                GeneralDrawUtil.DrawCharacter(suitColour, cardSymbol, x + 1, y + 1);
                GeneralDrawUtil.DrawCharacter(suitColour, cardSymbol, x + width - 3, y + height - 2);

                GeneralDrawUtil.DrawCharacter(suitColour, '0', x + 2, y + 1);
                GeneralDrawUtil.DrawCharacter(suitColour, '0', x + width - 2, y + height - 2);
            }
            else
            {
                if (sideways)
                {
                    GeneralDrawUtil.DrawCharacter(suitColour, suitCharacter, x + 2, y + 1);
                    GeneralDrawUtil.DrawCharacter(suitColour, suitCharacter, x + width - 3, y + height - 2);
                }
                else
                {
                    GeneralDrawUtil.DrawCharacter(suitColour, suitCharacter, x + 1, y + 2);
                    GeneralDrawUtil.DrawCharacter(suitColour, suitCharacter, x + width - 2, y + height - 3);
                }
                    
                GeneralDrawUtil.DrawCharacter(suitColour, cardSymbol, x + 1, y + 1);
                GeneralDrawUtil.DrawCharacter(suitColour, cardSymbol, x + width - 2, y + height - 2);
            }
        }

        public static void DrawingPlayingCardBack(int x, int y, bool sideways)
        {
            int width, height;

            if (sideways)
            {
                width = MiniGameConstant.HALF_CARD_WIDTH * 2 + 4;
                height = MiniGameConstant.HALF_CARD_HEIGHT * 2 - 1;
            }
            else
            {
                width = MiniGameConstant.CARD_WIDTH;
                height = MiniGameConstant.CARD_HEIGHT;
            }

            x -= width / 2;
            y -= height / 2;

            GeneralDrawUtil.DrawBox(15, x, y, x + width, y + height);

            // Only the inner cells are filled, which leaves the frame's border. A cell gets the
            // shaded block when its column and row are both even or both odd. The test uses screen
            // coordinates, so the checker pattern follows the screen grid rather than the card's
            // corner.
            for (int ix = x + 1; ix < x + width - 1; ix++)
            {
                for (int iy = y + 1; iy < y + height - 1; iy++)
                {
                    if (iy % 2 == 0)
                    {
                        if (ix % 2 == 0)
                        {
                            GeneralDrawUtil.DrawCharacter(1, '▓', ix, iy);
                        }
                    }
                    else
                    {
                        if (ix % 2 == 1)
                        {
                            GeneralDrawUtil.DrawCharacter(1, '▓', ix, iy);
                        }
                    }
                }
            }
        }
    }
}
