/*
 * Draw repaints the whole Spacejack table on each call from the state in SpacejackGameState and
 * SpacejackProcessing. It draws the table scene, the three opponents' frames, the deck, the dealt
 * cards, each seat's bet, the pot, a prompt chosen by the round's mode, and the header and footer
 * lines. Each later draw lies over earlier ones, so cards cover the scene and text covers cards.
 * DrawBet asks SpacejackProcessing whether a seat has folded or has a bet to show.
 */
namespace Startron.Spacejack
{
    /// <summary>
    /// Draws the Spacejack table: the three other players round it, the deck in the middle, every
    /// dealt card where it lies, each seat's bet, and the prompt for the phase of the round. The
    /// room draws its own screen, with no space backdrop.
    /// </summary>
    class SpacejackRendering
    {
        public static void Draw()
        {
            int midX = ProgramState.midScreenX;
            int midY = ProgramState.midScreenY;

            // The scene goes first so that the frames, cards and text drawn after it lie on top of
            // it.
            ImageDrawUtil.DrawScene(Resource.tableScene);

            ImageDrawUtil.DrawCharacterFrame(SpacejackGameState.leftFrame, midX - 49, midY - 21);
            ImageDrawUtil.DrawCharacterFrame(SpacejackGameState.topFrame, midX + 31, midY - 19);
            ImageDrawUtil.DrawCharacterFrame(SpacejackGameState.rightFrame, midX + 42, midY - 21);

            // The deck sits face down and upright at the centre, before the dealt cards, so a card
            // placed over it is drawn on top.
            MiniGameDrawUtil.DrawingPlayingCardBack(midX, midY, false);

            // Only the first lastCard entries of cards are drawn, so a lastCard of 0 shows no
            // dealt cards.
            for (int i = 0; i < SpacejackGameState.lastCard; i++)
            {
                Card card = SpacejackGameState.cards[i];
                if (card.shown)
                {
                    MiniGameDrawUtil.DrawingPlayingCardFront(card.face, card.x, card.y, card.sideways);
                }
                else
                {
                    MiniGameDrawUtil.DrawingPlayingCardBack(card.x, card.y, card.sideways);
                }
            }

            // Seat 0 sits at the bottom, 1 on the left, 2 at the top and 3 on the right, the same
            // order as the win texts in mode 5.
            DrawBet(0, midX, midY + 21);
            DrawBet(1, midX - 45, midY + 17);
            DrawBet(2, midX, midY - 11);
            DrawBet(3, midX + 45, midY + 17);

            // The pot line appears only while the pot is above zero.
            if (SpacejackGameState.pot > 0)
            {
                GeneralDrawUtil.DrawCentreText("¢" + SpacejackGameState.pot.ToString(), midX, midY + 5);
            }

            // A mode with no case here, such as 1, shows no prompt.
            switch (SpacejackGameState.mode)
            {
                case 0:
                    GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("deal"), midX, midY + 8, 'd');
                    break;
                case 2:
                    GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("drawCard"), midX, midY + 8, 'd');
                    GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("bet"), midX, midY + 9, 'b');
                    break;
                case 3:
                    GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("otherPlayersDrawing"), midX, midY + 8);
                    break;
                case 4:
                    // Only on seat 0's turn do the stake, place-bet and fold lines show; on other
                    // seats' turns a single waiting line replaces them.
                    if (SpacejackGameState.playerBetting == 0)
                    {
                        GeneralDrawUtil.DrawCentreText("↑↓ " + ProgramState.text.GetText("betChits") + SpacejackProcessing.stake.ToString(), midX, midY + 7);
                        GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("placeBet"), midX, midY + 8, 'p');
                        GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("fold"), midX, midY + 9, 'f');
                    }
                    else
                    {
                        GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("otherPlayersBetting"), midX, midY + 8);
                    }
                    break;
                case 5:
                    // playerWon indexes this array: 0 to 3 name the winning seat and 4 means
                    // nobody won, so any value outside 0 to 4 throws IndexOutOfRangeException.
                    string[] won = { "youWin", "leftWin", "topWin", "rightWin", "noWin" };
                    GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText(won[SpacejackGameState.playerWon]), midX, midY + 7);
                    if (SpacejackGameState.playerWon == 0)
                    {
                        GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("winnings") + SpacejackGameState.pot.ToString(), midX, midY + 8);
                    }
                    GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("playAgain"), midX, midY + 10, 'p');
                    break;
            }

            GeneralDrawUtil.DrawText(ProgramState.text.GetText("spacejack"), midX - 40, midY - 22);
            GeneralDrawUtil.DrawRightText(ProgramState.text.GetText("chits") + " ¢" + GameState.chits.ToString(), midX + 39, midY - 22);
            GeneralDrawUtil.DrawText(ProgramState.text.GetText("leave"), midX - 40, midY + 21, 'l');
        }

        /// <summary>
        /// A seat's bet once it has bet, or Fold once it has folded.
        /// </summary>
        private static void DrawBet(byte seat, int x, int y)
        {
            // The fold check comes first, so a folded seat shows Fold whatever GetBet returns; a
            // negative bet draws nothing.
            if (SpacejackProcessing.IsFolded(seat))
            {
                GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("fold"), x, y);
            }
            else if (SpacejackProcessing.GetBet(seat) >= 0)
            {
                GeneralDrawUtil.DrawCentreText(ProgramState.text.GetText("betChits") + SpacejackProcessing.GetBet(seat).ToString(), x, y);
            }
        }
    }
}
