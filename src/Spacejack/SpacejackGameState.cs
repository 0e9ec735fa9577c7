namespace Startron.Spacejack
{
    /// <summary>
    /// One round of Spacejack at a table of four: seat 0 is the player at the bottom, then left
    /// (1), top (2) and right (3). MiniGameUtil.ResetSpacejack sets every field for a new round.
    /// </summary>
    class SpacejackGameState
    {
        /// <summary>
        /// Phase of the round: 0 ready to deal, 1 dealing, 2 the player draws, 3 the others
        /// draw, 4 betting, 5 the result.
        /// </summary>
        public static byte mode;

        /// <summary>
        /// Cards dealt so far in the opening deal, two to each seat in turn.
        /// </summary>
        public static int dealCounter;

        public static int pot;

        public static bool playerBottomFold;
        public static bool playerLeftFold;
        public static bool playerTopFold;
        public static bool playerRightFold;

        /// <summary>
        /// Each seat's stake this round; -1 until the seat has bet.
        /// </summary>
        public static int playerBottomBet;
        public static int playerLeftBet;
        public static int playerTopBet;
        public static int playerRightBet;

        /// <summary>
        /// The stake every seat still in must match; the least bet is 1.
        /// </summary>
        public static int lastHighestBet;

        /// <summary>
        /// Next free slot in cards, and in each seat's hand.
        /// </summary>
        public static int lastCard;
        public static int playerBottomLastCard;
        public static int playerLeftLastCard;
        public static int playerTopLastCard;
        public static int playerRightLastCard;

        /// <summary>
        /// Marks each card id once it is dealt, so no card comes twice.
        /// </summary>
        public static bool[] cardsInPlay = new bool[MiniGameConstant.CARDS_IN_DECK];

        /// <summary>
        /// Every card on the table in the order dealt, for drawing and moving.
        /// </summary>
        public static Card[] cards = new Card[MiniGameConstant.CARDS_IN_DECK];

        /// <summary>
        /// A hand holds at most five cards; empty slots are null.
        /// </summary>
        public static Card[] playerBottomHand = new Card[5];
        public static Card[] playerLeftHand = new Card[5];
        public static Card[] playerTopHand = new Card[5];
        public static Card[] playerRightHand = new Card[5];

        /// <summary>
        /// The seat whose turn it is to bet.
        /// </summary>
        public static byte playerBetting;

        /// <summary>
        /// The winning seat, or 4 for nobody.
        /// </summary>
        public static byte playerWon = 4;

        /// <summary>
        /// Portrait frames of the left, top and right players.
        /// </summary>
        public static byte leftFrame;
        public static byte topFrame;
        public static byte rightFrame;
    }
}
