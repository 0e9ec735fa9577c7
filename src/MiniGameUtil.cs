/*
 * Holds card scoring and reset code for the Spacejack mini-game, which keeps its state in static
 * fields of SpacejackGameState. ResetSpacejack puts those fields back to starting values with
 * fresh arrays, then calls Fidget for the three players other than the bottom one. A hand is
 * scored by getting its 16 totals, one per high or low choice for the four aces, from
 * GetTotalsWithAces. GetClosestTotal or GetLowestTotal then picks one of them.
 */
using System;
using Startron.Spacejack;

namespace Startron
{
    class MiniGameUtil
    {
        /// <summary>
        /// An ace counts 1, and a jack, queen or king counts 10. For example, SPADES_QUEEN is 50,
        /// and 50 % 13 + 1 = 12, which is capped to 10.
        /// </summary>
        public static byte GetCardValue(byte card)
        {
            int value = (card % 13) + 1;

            return (byte)(value > 10 ? 10 : value);
        }

        public static void ResetSpacejack()
        {
            SpacejackGameState.mode = 0;

            SpacejackGameState.dealCounter = 0;

            SpacejackGameState.pot = 0;

            SpacejackGameState.playerBottomFold = false;
            SpacejackGameState.playerLeftFold = false;
            SpacejackGameState.playerTopFold = false;
            SpacejackGameState.playerRightFold = false;

            SpacejackGameState.playerBottomBet = -1;
            SpacejackGameState.playerLeftBet = -1;
            SpacejackGameState.playerTopBet = -1;
            SpacejackGameState.playerRightBet = -1;

            SpacejackGameState.lastHighestBet = 1;

            SpacejackGameState.lastCard = 0;
            SpacejackGameState.playerBottomLastCard = 0;
            SpacejackGameState.playerLeftLastCard = 0;
            SpacejackGameState.playerTopLastCard = 0;
            SpacejackGameState.playerRightLastCard = 0;

            // The deck and hands are replaced with new arrays rather than cleared, and each hand's
            // five slots start null.
            SpacejackGameState.cardsInPlay = new bool[MiniGameConstant.CARDS_IN_DECK];
            SpacejackGameState.cards = new Card[MiniGameConstant.CARDS_IN_DECK];
            SpacejackGameState.playerBottomHand = new Card[5];
            SpacejackGameState.playerLeftHand = new Card[5];
            SpacejackGameState.playerTopHand = new Card[5];
            SpacejackGameState.playerRightHand = new Card[5];
            SpacejackGameState.playerBetting = 0;
            SpacejackGameState.playerWon = 4;

            Fidget(1);
            Fidget(2);
            Fidget(3);
        }

        public static void Fidget(byte player)
        {
            // Player 1 is left, 2 is top and 3 is right; any other number changes nothing.
            switch (player)
            {
                case 1: SpacejackGameState.leftFrame = GameUtil.GetRandomFrame(1);
                    break;
                case 2: SpacejackGameState.topFrame = GameUtil.GetRandomFrame(4);
                    break;
                case 3: SpacejackGameState.rightFrame = GameUtil.GetRandomFrame(2);
                    break;
            }
        }

        /// <summary>
        /// Each of the 16 indexes is a 4-bit mask, and a clear bit makes that suit's ace worth 11:
        /// bit 0 is hearts, bit 1 diamonds, bit 2 clubs and bit 3 spades. With the ace of hearts
        /// and king of clubs, even indexes give 21 and odd ones give 11. Bits for aces not in the
        /// hand just repeat totals.
        /// </summary>
        public static int[] GetTotalsWithAces(Card[] hand)
        {
            int[] ret = new int[16];

            for (byte i = 0; i < 16; i++)
            {
                ret[i] = GetTotal(hand, (i & 1) == 0, (i & 2) == 0, (i & 4) == 0, (i & 8) == 0);
            }

            return ret;
        }
            

        private static int GetTotal(Card[] hand, bool heartsAceHigh, bool diamondsAceHigh, bool clubsAceHigh, bool spadesAceHigh)
        {
            int ret = 0;

            foreach (Card card in hand)
            {
                // Empty hand slots are null and add nothing.
                if (card != null)
                {
                    if (
                        (heartsAceHigh && card.face == MiniGameConstant.HEARTS_ACE)
                        || (diamondsAceHigh && card.face == MiniGameConstant.DIAMONDS_ACE)
                        || (clubsAceHigh && card.face == MiniGameConstant.CLUBS_ACE)
                        || (spadesAceHigh && card.face == MiniGameConstant.SPADES_ACE)
                        )
                    {
                        ret += 11;
                    }
                    else
                    {
                        ret += GetCardValue(card.face);
                    }
                }
            }

            return ret;
        }

        public static int GetClosestTotal(int[] totals, int goal)
        {
            int closest = 0;

            int closestDistance = int.MaxValue;

            foreach (int total in totals)
            {
                int distance = Math.Abs(total - goal);

                // The strict less-than keeps the first of equal distances, and the distance is
                // absolute. So for goal 21, the totals 19 and 23 tie and whichever comes first
                // wins. An empty array returns 0.
                if (distance < closestDistance)
                {
                    closest = total;
                    closestDistance = distance;
                }
            }

            return closest;
        }

        public static int GetLowestTotal(int[] totals)
        {
            // An empty array returns int.MaxValue. Totals from GetTotalsWithAces always include
            // index 15, with all aces low, which is the lowest of them.
            int lowest = int.MaxValue;

            foreach (int total in totals)
            {
                if (total < lowest)
                {
                    lowest = total;
                }
            }

            return lowest;
        }
    }
}
