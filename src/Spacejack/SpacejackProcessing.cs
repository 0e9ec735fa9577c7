/*
 * Runs the card game one frame at a time: Process moves SpacejackGameState.mode through dealing,
 * the player's draws, the others' draws, betting and the result, while MoveCards slides every
 * dealt card toward its place on each call. Deal, PlaceBet and SetFold change the shared per-seat
 * fields, which the seat getters read back through switches on seat 0 to 3. Timed steps keep their
 * own millisecond stamps, so dealing and the others' draws and bets come one per DEAL_TICK however
 * fast frames run. NextBetter hands the betting turn round and calls EndRound, which settles the
 * pot and moves to the result phase.
 */
using System;

namespace Startron.Spacejack
{
    /// <summary>
    /// Per-frame play of Spacejack (room 9), 21 against three others: D deals two cards each, D
    /// draws more and B sticks, the others draw to 17, then each seat in turn bets chits or folds
    /// until every seat still in has matched the highest bet; the best hand of 21 or under takes
    /// the pot, and P plays again.
    /// </summary>
    class SpacejackProcessing
    {
        static readonly Random random = new Random();

        /// <summary>
        /// The chits the player is about to bet; up and down change it.
        /// </summary>
        public static int stake;

        /// <summary>
        /// Millisecond stamps of the last timed step; lastDealTime paces the deal, the others'
        /// draws and the others' bets alike.
        /// </summary>
        static long lastDealTime;
        static long lastFidgetTime;
        static long lastHorizontalMoveTime;
        static long lastVerticalMoveTime;

        public static void Process(Input input)
        {
            // While the log is open nothing moves and no stamp is updated, so the first timed step
            // after it closes happens at once.
            if (GameState.captainsLogOpen)
            {
                return;
            }

            long now = ProgramUtil.GetMillis();

            // Cards move before the phase logic and in every phase, so a card dealt this frame
            // starts moving on the next call.
            MoveCards(now);

            // Now and then one of the others shifts in their seat.
            if (now - lastFidgetTime > 500)
            {
                lastFidgetTime = now;
                // About one chance in ten each half second; Next(1, 4) picks seat 1, 2 or 3, never
                // the player.
                if (random.Next(10) == 0)
                {
                    MiniGameUtil.Fidget((byte)random.Next(1, 4));
                }
            }

            switch (SpacejackGameState.mode)
            {
                case 0:
                    if (input.dKey)
                    {
                        SpacejackGameState.mode = 1;
                    }
                    break;

                case 1:
                    if (now - lastDealTime >= MiniGameConstant.DEAL_TICK)
                    {
                        lastDealTime = now;
                        // dealCounter 0 to 7 modulo 4 gives seats 0, 1, 2, 3, 0, 1, 2, 3, so no
                        // seat gets a second card before all have a first; at 8 the player's turn
                        // begins.
                        Deal((byte)(SpacejackGameState.dealCounter % 4));
                        SpacejackGameState.dealCounter++;
                        if (SpacejackGameState.dealCounter == 8)
                        {
                            SpacejackGameState.mode = 2;
                        }
                    }
                    break;

                case 2:
                    if (input.dKey)
                    {
                        // The checks below run in the same frame, so a draw that busts or fills
                        // the hand ends the player's turn at once.
                        Deal(0);
                    }
                    if (input.bKey || IsBust(0) || GetLastCard(0) == 5)
                    {
                        SpacejackGameState.mode = 3;
                    }
                    break;

                case 3:
                    if (now - lastDealTime >= MiniGameConstant.DEAL_TICK)
                    {
                        lastDealTime = now;
                        byte seat = 1;
                        // One card per tick, always to the lowest seat still drawing, so seat 1
                        // finishes before seat 2 starts. IsBust is tested first because
                        // GetBestTotal gives 0 for a bust hand, which would look like a hand under
                        // 17.
                        while (seat < 4 && (IsBust(seat) || GetLastCard(seat) == 5 || GetBestTotal(seat) >= 17))
                        {
                            seat++;
                        }
                        if (seat < 4)
                        {
                            Deal(seat);
                        }
                        else
                        {
                            // A bust hand cannot win, so it sits out the betting.
                            for (byte i = 0; i < 4; i++)
                            {
                                if (IsBust(i))
                                {
                                    SetFold(i);
                                }
                            }
                            SpacejackGameState.mode = 4;
                            SpacejackGameState.playerBetting = 0;
                            // Nobody has bet yet, so the opening stake equals the call.
                            stake = SpacejackGameState.lastHighestBet;
                            if (SpacejackGameState.playerBottomFold)
                            {
                                // A bust player is already folded, so the turn passes straight on;
                                // with every seat folded NextBetter ends the round.
                                NextBetter();
                            }
                        }
                    }
                    break;

                case 4:
                    if (SpacejackGameState.playerBetting == 0)
                    {
                        // What the player must add to match: with a highest bet of 5 and 2 bet so
                        // far, least is 3; a bet of -1 counts as 0.
                        int least = SpacejackGameState.lastHighestBet - Math.Max(SpacejackGameState.playerBottomBet, 0);
                        if (input.upKey && stake < GameState.chits)
                        {
                            stake++;
                        }
                        if (input.downKey && stake > least)
                        {
                            stake--;
                        }
                        // If the call is more than the player's chits, P is refused and only F
                        // moves the turn on.
                        if (input.pKey && stake <= GameState.chits)
                        {
                            GameState.chits -= stake;
                            PlaceBet(0, stake);
                            NextBetter();
                        }
                        else if (input.fKey)
                        {
                            SetFold(0);
                            NextBetter();
                        }
                    }
                    else if (now - lastDealTime >= MiniGameConstant.DEAL_TICK)
                    {
                        lastDealTime = now;
                        byte seat = SpacejackGameState.playerBetting;
                        int call = SpacejackGameState.lastHighestBet - Math.Max(GetBet(seat), 0);
                        int best = GetBestTotal(seat);
                        // A hand under 15 folds half the time, but only when it has something to
                        // call; with nothing to call it always stays in.
                        if (best < 15 && call > 0 && random.Next(2) == 0)
                        {
                            SetFold(seat);
                        }
                        else
                        {
                            // A good hand raises, once only, so the betting comes to an end.
                            int raise = GetBet(seat) == -1 && best >= 19 && random.Next(2) == 0 ? random.Next(1, 11) : 0;
                            // With a highest bet of 5 and no bet yet, the call is 5, and a raise
                            // of 3 makes this seat's bet 8, which every other seat still in must
                            // then match.
                            PlaceBet(seat, call + raise);
                        }
                        NextBetter();
                    }
                    break;

                case 5:
                    if (input.pKey)
                    {
                        MiniGameUtil.ResetSpacejack();
                    }
                    break;
            }
        }

        /// <summary>
        /// The value of a hand: the total closest to 21 without going over, each ace counting 1
        /// or 11, or 0 when every total is over 21.
        /// </summary>
        public static int GetBestTotal(byte seat)
        {
            int[] totals = MiniGameUtil.GetTotalsWithAces(GetHand(seat));
            // Totals over 21 are dropped before the closest is picked, so totals of 16 and 26 give
            // 16.
            return MiniGameUtil.GetClosestTotal(Array.FindAll(totals, t => t <= 21), 21);
        }

        public static bool IsBust(byte seat)
        {
            // A hand is bust only when even its lowest total is over 21, so a higher total over 21
            // alone does not make it bust.
            return MiniGameUtil.GetLowestTotal(MiniGameUtil.GetTotalsWithAces(GetHand(seat))) > 21;
        }

        /// <summary>
        /// Deals a card no one holds from the deck in the middle to the seat's next place. Only the
        /// player's cards are dealt face up; the left and right hands lie sideways.
        /// </summary>
        private static void Deal(byte seat)
        {
            int count = GetLastCard(seat);
            // A full hand takes no card, so callers may call Deal without checking first.
            if (count == 5)
            {
                return;
            }

            byte face;
            do
            {
                // Redraws until it finds an id not yet marked; the mark stays until the round is
                // reset.
                face = (byte)random.Next(MiniGameConstant.CARDS_IN_DECK);
            } while (SpacejackGameState.cardsInPlay[face]);
            SpacejackGameState.cardsInPlay[face] = true;

            int midX = ProgramState.midScreenX;
            int midY = ProgramState.midScreenY;
            int destinationX, destinationY;
            switch (seat)
            {
                // The player's row lies below the middle with 12 columns per card, the first at
                // midX - 24 and the fifth at midX + 24; the top row mirrors it above. The side
                // seats stack 6 rows apart from midY - 12 to midY + 12, 45 columns either side.
                case 0: destinationX = midX - 24 + 12 * count; destinationY = midY + 16; break;
                case 1: destinationX = midX - 45; destinationY = midY - 12 + 6 * count; break;
                case 2: destinationX = midX - 24 + 12 * count; destinationY = midY - 16; break;
                default: destinationX = midX + 45; destinationY = midY - 12 + 6 * count; break;
            }

            // Every card starts in the middle; only the player's is shown, and seats 1 and 3 get
            // sideways cards.
            Card card = new Card(face, seat == 0, midX, midY, destinationX, destinationY, seat == 1 || seat == 3);
            // cards keeps every dealt card for MoveCards and EndRound; the hand slot is the old
            // count, and the count goes up after, so GetLastCard stays the next free slot.
            SpacejackGameState.cards[SpacejackGameState.lastCard++] = card;
            GetHand(seat)[count] = card;
            switch (seat)
            {
                case 0: SpacejackGameState.playerBottomLastCard++; break;
                case 1: SpacejackGameState.playerLeftLastCard++; break;
                case 2: SpacejackGameState.playerTopLastCard++; break;
                default: SpacejackGameState.playerRightLastCard++; break;
            }
        }

        /// <summary>
        /// Moves every card a cell toward its place, across faster than down since cells are
        /// about twice as tall as wide.
        /// </summary>
        private static void MoveCards(long now)
        {
            // Each axis has its own stamp, so a card can step across on frames where it does not
            // step down.
            bool horizontal = now - lastHorizontalMoveTime >= MiniGameConstant.CARD_HORIZONTAL_MOVE_TICK;
            bool vertical = now - lastVerticalMoveTime >= MiniGameConstant.CARD_VERTICAL_MOVE_TICK;
            if (horizontal) { lastHorizontalMoveTime = now; }
            if (vertical) { lastVerticalMoveTime = now; }

            for (int i = 0; i < SpacejackGameState.lastCard; i++)
            {
                Card card = SpacejackGameState.cards[i];
                // Math.Sign gives -1, 0 or 1, so a card moves one cell at most and stops exactly
                // on its place.
                if (horizontal) { card.x += Math.Sign(card.destinationX - card.x); }
                if (vertical) { card.y += Math.Sign(card.destinationY - card.y); }
            }
        }

        private static void PlaceBet(byte seat, int chits)
        {
            // Bets add up: a seat at -1 that puts in 3 ends at 3, one at 2 that adds 3 ends at 5;
            // the pot grows only by what was added.
            int bet = Math.Max(GetBet(seat), 0) + chits;
            switch (seat)
            {
                case 0: SpacejackGameState.playerBottomBet = bet; break;
                case 1: SpacejackGameState.playerLeftBet = bet; break;
                case 2: SpacejackGameState.playerTopBet = bet; break;
                default: SpacejackGameState.playerRightBet = bet; break;
            }
            SpacejackGameState.pot += chits;
            SpacejackGameState.lastHighestBet = Math.Max(SpacejackGameState.lastHighestBet, bet);
        }

        /// <summary>
        /// Passes the turn to the next seat still in, or ends the round once every seat still in
        /// has bet the highest bet.
        /// </summary>
        private static void NextBetter()
        {
            bool settled = true;
            for (byte i = 0; i < 4; i++)
            {
                // A seat still in that has not bet holds -1, which never equals a highest bet of 0
                // or more, so every seat still in gets a turn before the round settles. Folded
                // seats are skipped, so with every seat folded the round settles at once.
                if (!IsFolded(i) && GetBet(i) != SpacejackGameState.lastHighestBet)
                {
                    settled = false;
                }
            }

            if (settled)
            {
                EndRound();
                return;
            }

            // This loop ends because an unsettled round has at least one seat still in.
            do
            {
                SpacejackGameState.playerBetting = (byte)((SpacejackGameState.playerBetting + 1) % 4);
            } while (IsFolded(SpacejackGameState.playerBetting));

            if (SpacejackGameState.playerBetting == 0)
            {
                // When the turn comes back to the player, the stake restarts at what they must add
                // to match.
                stake = SpacejackGameState.lastHighestBet - Math.Max(SpacejackGameState.playerBottomBet, 0);
            }
        }

        /// <summary>
        /// Shows every card and gives the pot to the best hand still in, the earlier seat on a
        /// tie. With every seat folded nobody wins and the pot is lost.
        /// </summary>
        private static void EndRound()
        {
            for (int i = 0; i < SpacejackGameState.lastCard; i++)
            {
                SpacejackGameState.cards[i].shown = true;
            }

            SpacejackGameState.playerWon = 4;
            int best = -1;
            for (byte i = 0; i < 4; i++)
            {
                // Only a strictly greater total takes the lead, so the earlier seat keeps a tie;
                // best starts at -1, so any seat still in beats it, and with none left playerWon
                // stays 4.
                if (!IsFolded(i) && GetBestTotal(i) > best)
                {
                    best = GetBestTotal(i);
                    SpacejackGameState.playerWon = i;
                }
            }

            // The player's stake was taken from chits when bet, so a win returns it along with the
            // others' stakes; a win by another seat changes no chits here.
            if (SpacejackGameState.playerWon == 0)
            {
                GameState.chits += SpacejackGameState.pot;
                GameState.headline = ProgramState.text.GetText("eventGamble");
            }

            SpacejackGameState.mode = 5;
        }

        /// <summary>
        /// Every per-seat getter and setter maps 0 to bottom, 1 to left, 2 to top, and 3 or any
        /// other value to right.
        /// </summary>
        private static Card[] GetHand(byte seat)
        {
            switch (seat)
            {
                case 0: return SpacejackGameState.playerBottomHand;
                case 1: return SpacejackGameState.playerLeftHand;
                case 2: return SpacejackGameState.playerTopHand;
                default: return SpacejackGameState.playerRightHand;
            }
        }

        private static int GetLastCard(byte seat)
        {
            switch (seat)
            {
                case 0: return SpacejackGameState.playerBottomLastCard;
                case 1: return SpacejackGameState.playerLeftLastCard;
                case 2: return SpacejackGameState.playerTopLastCard;
                default: return SpacejackGameState.playerRightLastCard;
            }
        }

        /// <summary>
        /// -1 means the seat has not bet this round; callers clamp it with Math.Max before adding.
        /// </summary>
        public static int GetBet(byte seat)
        {
            switch (seat)
            {
                case 0: return SpacejackGameState.playerBottomBet;
                case 1: return SpacejackGameState.playerLeftBet;
                case 2: return SpacejackGameState.playerTopBet;
                default: return SpacejackGameState.playerRightBet;
            }
        }

        public static bool IsFolded(byte seat)
        {
            switch (seat)
            {
                case 0: return SpacejackGameState.playerBottomFold;
                case 1: return SpacejackGameState.playerLeftFold;
                case 2: return SpacejackGameState.playerTopFold;
                default: return SpacejackGameState.playerRightFold;
            }
        }

        private static void SetFold(byte seat)
        {
            switch (seat)
            {
                case 0: SpacejackGameState.playerBottomFold = true; break;
                case 1: SpacejackGameState.playerLeftFold = true; break;
                case 2: SpacejackGameState.playerTopFold = true; break;
                default: SpacejackGameState.playerRightFold = true; break;
            }
        }
    }
}
