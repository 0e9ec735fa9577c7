using System;
using Startron.RockBlaster;
using Startron.Spacejack;
using Xunit;

namespace Startron.Tests
{
    /// <summary>
    /// The bar's arcade: Rock Blaster (room 7), Spacejack (room 9) and Maze Base (room 11).
    /// </summary>
    public class ArcadeTests
    {
        public ArcadeTests()
        {
            _ = TestGame.game;
            GameState.captainsLogOpen = false;
            GameState.chits = 100;
        }

        static void RockBlasterPress(Action<Input> keys)
        {
            Input input = new Input();
            keys(input);
            RockBlasterProcessing.Process(input);
        }

        [Fact]
        public void RockBlasterShotBreaksARockAndScores()
        {
            RockBlasterPress(i => i.spaceKey = true);
            Assert.True(RockBlasterGameState.alive);
            Rock rock = new Rock(40, 8, 0, 0, 6);
            RockBlasterGameState.rocks[0] = rock;
            RockBlasterPress(i => i.spaceKey = true);
            for (int n = 0; n < 10; n++) { RockBlasterPress(i => { }); }

            Assert.Equal(100, RockBlasterGameState.points);
            Assert.Equal(5, rock.health);
            RockBlasterPress(i => i.spaceKey = true);
            for (int n = 0; n < 10; n++) { RockBlasterPress(i => { }); }
            Assert.Equal(110, RockBlasterGameState.points);
        }

        [Fact]
        public void RockBlasterCrashEndsTheGameAndKeepsTheHighScore()
        {
            GameState.rockBlasterHighScore = RockBlasterConstant.ROCK_BLASTER_START_HIGH_SCORE;
            RockBlasterPress(i => i.spaceKey = true);
            RockBlasterPress(i => i.leftKey = true);
            Assert.Equal(39, RockBlasterGameState.shipX);
            Assert.Equal(3, RockBlasterGameState.shipDirection);
            RockBlasterGameState.points = 2000;
            RockBlasterGameState.rocks[0] = new Rock(44, 21, 0, 0, 8);
            RockBlasterPress(i => { });

            Assert.False(RockBlasterGameState.alive);
            Assert.Equal(2000, GameState.rockBlasterHighScore);
            RockBlasterPress(i => i.spaceKey = true);
            RockBlasterGameState.points = 10;
            RockBlasterGameState.rocks[0] = new Rock(40, 20, 0, 0, 2);
            RockBlasterPress(i => { });
            Assert.Equal(2000, GameState.rockBlasterHighScore);
        }

        static void SpacejackPress(Action<Input> keys)
        {
            Input input = new Input();
            keys(input);
            SpacejackProcessing.Process(input);
        }

        static void SpacejackFramesUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                SpacejackPress(i => { });
            }
        }

        static Card[] Hand(params byte[] faces)
        {
            Card[] hand = new Card[5];
            for (int n = 0; n < faces.Length; n++) { hand[n] = new Card(faces[n], false, 0, 0, 0, 0, false); }
            return hand;
        }

        /// <summary>
        /// A new round with the player's cards given and the others holding 17, 18 and 18, so
        /// they draw no more and only call.
        /// </summary>
        static void SpacejackRound(params byte[] playerCards)
        {
            MiniGameUtil.ResetSpacejack();
            SpacejackPress(i => i.dKey = true);
            SpacejackFramesUntil(() => SpacejackGameState.mode == 2);
            SpacejackGameState.playerBottomHand = Hand(playerCards);
            SpacejackGameState.playerBottomLastCard = playerCards.Length;
            SpacejackGameState.playerLeftHand = Hand(MiniGameConstant.CLUBS_KING, MiniGameConstant.CLUBS_7);
            SpacejackGameState.playerTopHand = Hand(MiniGameConstant.SPADES_KING, MiniGameConstant.SPADES_8);
            SpacejackGameState.playerRightHand = Hand(MiniGameConstant.DIAMONDS_QUEEN, MiniGameConstant.DIAMONDS_8);
        }

        [Fact]
        public void SpacejackRoundPaysTheWinnerTheRaisedPot()
        {
            SpacejackRound(MiniGameConstant.HEARTS_ACE, MiniGameConstant.HEARTS_KING);
            Assert.Equal(2, SpacejackGameState.playerBottomLastCard);
            SpacejackPress(i => i.bKey = true);
            SpacejackFramesUntil(() => SpacejackGameState.mode == 4 && SpacejackGameState.playerBetting == 0);
            SpacejackPress(i => i.upKey = true);
            SpacejackPress(i => i.upKey = true);
            SpacejackPress(i => i.pKey = true);
            Assert.Equal(97, GameState.chits);
            SpacejackFramesUntil(() => SpacejackGameState.mode == 5);

            Assert.Equal(0, SpacejackGameState.playerWon);
            Assert.Equal(12, SpacejackGameState.pot);
            Assert.Equal(109, GameState.chits);
            SpacejackRendering.Draw();
            Assert.Contains(ProgramState.text.GetText("youWin"), TestGame.ScreenText());
            SpacejackPress(i => i.pKey = true);
            Assert.Equal(0, SpacejackGameState.mode);
        }

        [Fact]
        public void SpacejackFoldLosesTheChitsAlreadyBet()
        {
            SpacejackRound(MiniGameConstant.HEARTS_10, MiniGameConstant.HEARTS_9);
            SpacejackPress(i => i.bKey = true);
            SpacejackFramesUntil(() => SpacejackGameState.mode == 4 && SpacejackGameState.playerBetting == 0);
            SpacejackPress(i => i.pKey = true);
            // The left player raises to 5, so the turn comes back round.
            SpacejackGameState.playerLeftBet = 5;
            SpacejackGameState.lastHighestBet = 5;
            SpacejackFramesUntil(() => SpacejackGameState.playerBetting == 0 || SpacejackGameState.mode == 5);
            Assert.Equal(4, SpacejackProcessing.stake);
            SpacejackPress(i => i.fKey = true);
            SpacejackFramesUntil(() => SpacejackGameState.mode == 5);

            Assert.True(SpacejackGameState.playerBottomFold);
            Assert.Equal(99, GameState.chits);
            Assert.Equal(2, SpacejackGameState.playerWon);
        }

        [Fact]
        public void SpacejackAceCountsOneOrElevenAndABustHandFolds()
        {
            SpacejackRound(MiniGameConstant.HEARTS_ACE, MiniGameConstant.HEARTS_9, MiniGameConstant.CLUBS_9);
            SpacejackPress(i => { });
            Assert.Equal(2, SpacejackGameState.mode);
            SpacejackPress(i => i.bKey = true);
            SpacejackFramesUntil(() => SpacejackGameState.mode == 4 && SpacejackGameState.playerBetting == 0);
            SpacejackPress(i => i.pKey = true);
            SpacejackFramesUntil(() => SpacejackGameState.mode == 5);
            Assert.Equal(0, SpacejackGameState.playerWon);

            SpacejackRound(MiniGameConstant.HEARTS_KING, MiniGameConstant.HEARTS_QUEEN);
            SpacejackPress(i => i.dKey = true);
            SpacejackGameState.playerBottomHand[2].face = MiniGameConstant.HEARTS_5;
            SpacejackPress(i => { });
            Assert.Equal(3, SpacejackGameState.mode);
            SpacejackFramesUntil(() => SpacejackGameState.mode == 5);
            Assert.True(SpacejackGameState.playerBottomFold);
            Assert.Equal(2, SpacejackGameState.playerWon);
        }
    }
}
