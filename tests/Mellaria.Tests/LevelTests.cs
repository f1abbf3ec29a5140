/*
 * Plays levels through scripted keyboard input and checks the rules of play. These cover movement,
 * throwing and splitting demons, losing lives, pickups and the buttons that spend them, the fury
 * charge, and the level-end time bonus. They also cover the boss's hits and attacks, running out
 * of time, and the pause menu. Lowest pins the game's random choices to the bottom of each range,
 * so BossStage brings the first boss kind.
 */
namespace Mellaria.Tests
{
    using System;
    using System.Linq;
    using System.Threading;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    using Xunit;

    public class LevelTests
    {
        // Random's answers fixed at the low end of every range.
        class Lowest : Random
        {
            /// <summary>
            /// Each Next call returns the lowest value it may: 0, or minValue.
            /// </summary>
            public override int Next(int maxValue)
            {
                return 0;
            }

            public override int Next(int minValue, int maxValue)
            {
                return minValue;
            }
        }

        // A boss stage whose boss, the first kind, starts at the left moving right.
        static void BossStage(Game1 game)
        {
            Play.Set(game, "random", new Lowest());
            // Jumping subLevel to bossLevel and spawning on a cleared field leaves the boss alone
            // in play, as the seeker test checks with Single.
            game.subLevel = game.bossLevel;
            Play.Manager(game).ClearSprites();
            Play.Manager(game).Spawn();
        }

        [Fact]
        public void PlayerMovesAndThrowsStarsThatSplitDemonsAndScore()
        {
            using (Game1 game = Play.ToLevel())
            {
                SpriteManager manager = Play.Manager(game);
                Play.Frames(game, 1);
                Vector2 start = manager.GetPlayerPosition();
                Play.Hold(game, 10, Keys.A, Keys.W);
                // Holding A and W gives full left and up deflection; 60 pixels each way over ten
                // frames means 6 pixels a frame on each axis.
                Assert.Equal(start + new Vector2(-60, -60), manager.GetPlayerPosition());

                // The level opens with a single big demon.
                Sprite big = Play.Sprites(game, "spriteList").Single();
                Play.Shoot(game, big);
                Play.Frames(game, 1);
                // A shot big demon leaves two medium ones and raises the score to 4; shooting one
                // medium then leaves three small ones and raises it to 7.
                Assert.Equal(2, Play.Sprites(game, "spriteList").OfType<MediumSprite>().Count());
                Assert.Equal(4, game.currentScore);

                Play.Shoot(game, Play.Sprites(game, "spriteList")[0]);
                Play.Frames(game, 1);
                Assert.Equal(3, Play.Sprites(game, "spriteList").OfType<SmallSprite>().Count());
                Assert.Equal(7, game.currentScore);

                // Up and left on the right stick: the 15th of the 40 directions, (-5, -5).
                Play.Hold(game, 1, Keys.I, Keys.J);
                Sprite star = Play.Sprites(game, "bulletList").Single();
                Vector2 thrown = star.GetPosition;
                Play.Frames(game, 1);
                // Bullet.Update adds speed each frame, so one frame after the throw the star has
                // moved by exactly its speed.
                Assert.Equal(thrown + new Vector2(-5, -5), star.GetPosition);
                Assert.True(manager.levelTimer < TimeSpan.FromSeconds(90));
            }
        }

        [Fact]
        public void TouchCostsALifeAndThePlayerBlinksThroughItsGraceTime()
        {
            using (Game1 game = Play.ToLevel())
            {
                SpriteManager manager = Play.Manager(game);
                // Touching the big demon costs a life, leaving 2, and splits it just as a shot
                // does.
                Play.Touch(game);
                Play.Frames(game, 1);
                Assert.Equal(2, game.NumberLivesRemaining);
                Assert.Equal(2, Play.Sprites(game, "spriteList").OfType<MediumSprite>().Count());
                // Clearing the demons keeps further touches from costing lives while the tint is
                // sampled.
                manager.ClearSprites();
                Sprite player = (Sprite)Play.Get(manager, "player");
                Color[] looks = new Color[4];
                for (int i = 0; i < looks.Length; i++)
                {
                    // The look changes once more than 16 ms of game time have passed.
                    Thread.Sleep(20);
                    Play.Frames(game, 1);
                    looks[i] = (Color)Play.Get(player, "tint");
                }
                // Four samples 20 ms apart must show exactly two looks, as ModifyPlayerAppearance
                // alternates between white and faded.
                Assert.Equal(2, looks.Distinct().Count());

                Play.Frames(game, 60);
                // Within 60 more frames the grace time ends and the tint is back to plain white.
                Assert.Equal(Color.White, (Color)Play.Get(player, "tint"));
            }
        }

        [Fact]
        public void PickupsGiveTheirSkillsAndTheTriggersAndAUseThem()
        {
            using (Game1 game = Play.ToLevel())
            {
                SpriteManager manager = Play.Manager(game);
                foreach (int kind in new[] { 1, 2, 3, 4 })
                {
                    // Kinds 1 to 4 are placed on the player so one frame collects them all; their
                    // expire of 750 is far more than the frames this test runs.
                    Play.Sprites(game, "powerUpList").Add(new PowerUp(null, manager.GetPlayerPosition(), new Point(200, 200), 0,
                        Point.Zero, Point.Zero, Vector2.Zero, "Pickup", 0, 750, kind, .15f));
                }
                Play.Frames(game, 1);
                Assert.Empty(Play.Sprites(game, "powerUpList"));
                // Between them, the four pickups give a star size of .30, a fourth life, one smoke
                // bomb and one bear trap.
                Assert.Equal(.30f, Play.Get(manager, "shurikenSize"));
                Assert.Equal(4, game.NumberLivesRemaining);
                Assert.Equal(1, game.smokeBombs);
                Assert.Equal(1, game.bearTraps);

                Play.Hold(game, 2, Keys.Q);
                Assert.Equal(0, game.smokeBombs);
                // The left trigger spends the smoke bomb and starts an invincible time above 200.
                Assert.True(manager.invincibleTimer > 200);

                // A trap can be dropped once the 20-frame delay from the level's start has run out.
                Play.Frames(game, 20);
                Play.Hold(game, 2, Keys.Space);
                Assert.Equal(0, game.bearTraps);
                // A dropped trap is a PowerUp kept in the bullet list.
                Assert.IsType<PowerUp>(Play.Sprites(game, "bulletList").Single());

                game.furySkills = 1;
                Play.Hold(game, 1, Keys.E);
                Assert.Equal(0, game.furySkills);
                // Fury throws 40 stars, one for each direction, next to the trap still in the
                // list: 41 in all.
                Assert.Equal(41, Play.Sprites(game, "bulletList").Count);
            }
        }

        [Fact]
        public void FuryChargesEveryTwentyKillsUpToThree()
        {
            using (Game1 game = Play.ToLevel())
            {
                // A currentLevelEnemies of 100 keeps these kills from ending the level.
                game.currentLevelEnemies = 100;
                for (int i = 0; i < 19; i++)
                    game.NumberOfEnemysKilled();
                Assert.Equal(0, game.furySkills);
                game.NumberOfEnemysKilled();
                Assert.Equal(1, game.furySkills);

                game.furySkills = 3;
                for (int i = 0; i < 20; i++)
                    game.NumberOfEnemysKilled();
                // Charges stop at three: twenty more kills at three add none.
                Assert.Equal(3, game.furySkills);
            }
        }

        [Fact]
        public void KillTargetShowsTheNextLevelWithItsTimeBonusAndAContinues()
        {
            using (Game1 game = Play.ToLevel())
            {
                game.currentScore = 50;
                Play.Manager(game).levelTimer = TimeSpan.FromSeconds(80);
                int left = Play.Sprites(game, "spriteList").Count;
                for (int i = 0; i < 9; i++)
                    game.NumberOfEnemysKilled();
                Assert.Equal(2, game.subLevel);
                Assert.Equal(2, game.currentLevelEnemies);
                Play.Until(game, "NextLevel");
                Play.Frames(game, 1);
                // The 80 seconds left count as 60 for the minute plus 20 seconds, and half of
                // that, 40, is added to the score of 50.
                Assert.Equal(50 + (60 + 20) / 2, Game1.totalScore);

                Play.Press(game, Keys.Space);
                Play.Until(game, "InGame");
                Assert.Equal(Game1.totalScore, game.currentScore);
                // The next level starts with two more demons than this one had.
                Assert.Equal(left + 2, Play.Sprites(game, "spriteList").Count);

                // Under a minute left on the next level: only the seconds count.
                int score = game.currentScore;
                Play.Manager(game).levelTimer = TimeSpan.FromSeconds(40);
                for (int i = 0; i < 18; i++)
                    game.NumberOfEnemysKilled();
                Play.Until(game, "NextLevel");
                Play.Frames(game, 1);
                Assert.Equal(score + 40 / 2, Game1.totalScore);
            }
        }

        [Fact]
        public void BossTakesNineHitsShowingTheNextFrameOnEach()
        {
            using (Game1 game = Play.ToLevel())
            {
                BossStage(game);
                for (int hit = 1; hit <= 9; hit++)
                {
                    // The boss is told apart from other sprites by its scoreValue of 1.
                    Play.Shoot(game, Play.Sprites(game, "spriteList").Single(s => s.scoreValue == 1));
                    Play.Frames(game, 1);
                    Sprite boss = Play.Sprites(game, "spriteList").SingleOrDefault(s => s.scoreValue == 1);
                    // Each of the first eight hits moves the boss one cell right on its sheet; the
                    // ninth removes it.
                    if (hit < 9)
                        Assert.Equal(new Point(hit, 0), (Point)Play.Get(boss, "currentFrame"));
                    else
                        Assert.Null(boss);
                }
            }
        }

        [Fact]
        public void SeekerBossSendsSeekersAfterThePlayer()
        {
            using (Game1 game = Play.ToLevel())
            {
                BossStage(game);
                Assert.IsType<BossSprite>(Play.Sprites(game, "spriteList").Single());
                // After 252 frames the boss has sent exactly one seeker and counts one attack.
                Play.Frames(game, 252);
                Assert.Single(Play.Sprites(game, "spriteList").OfType<Seeker>());
                Assert.Equal(1, game.bossAttacks);
            }
        }

        [Fact]
        public void TimeUpSpendsALifeAndRetriesThenEndsTheGameOnTheLast()
        {
            using (Game1 game = Play.ToLevel())
            {
                Play.Manager(game).levelTimer = TimeSpan.Zero;
                Play.Frames(game, 1);
                Assert.Equal("TimeUp", Play.State(game));
                // Running out of time costs a life, leaving 2, and A retries the level with a
                // fresh clock above 89 seconds.
                Assert.Equal(2, game.NumberLivesRemaining);
                Play.Press(game, Keys.Space);
                Assert.Equal("InGame", Play.State(game));
                Assert.True(Play.Manager(game).levelTimer > TimeSpan.FromSeconds(89));

                game.NumberLivesRemaining = 1;
                Play.Manager(game).levelTimer = TimeSpan.Zero;
                Play.Frames(game, 1);
                // With one life left, time running out goes straight to GameOver, with no retry
                // screen.
                Assert.Equal("GameOver", Play.State(game));
            }
        }

        [Fact]
        public void PauseResumesRestartsOrQuitsToAResetMenu()
        {
            using (Game1 game = Play.ToLevel())
            {
                Play.Press(game, Keys.Enter);
                Play.Until(game, "Paused");
                // A pressed at once resumes play.
                Play.Press(game, Keys.Space);
                Play.Until(game, "InGame");

                game.currentScore = 30;
                Play.Press(game, Keys.Enter);
                Play.Until(game, "Paused");
                Play.Press(game, Keys.Down);
                Play.Press(game, Keys.Space);
                Play.Until(game, "InGame");
                // Down then A restarts the level, which zeroes the score.
                Assert.Equal(0, game.currentScore);

                // A pad that is gone pauses too.
                Game1.currentPlayer = PlayerIndex.Two;
                Play.Frames(game, 1);
                Assert.Equal("LoadingPause", Play.State(game));
                Game1.currentPlayer = PlayerIndex.One;
                Play.Until(game, "Paused");

                game.currentScore = 30;
                game.mainLevel = 2;
                Play.Press(game, Keys.Up);
                Play.Press(game, Keys.Space);
                Play.Until(game, "Menu");
                Assert.Equal(0, game.currentScore);
                // Up then A quits to the menu, which resets the score, the main level and the
                // demons.
                Assert.Equal(0, game.mainLevel);
                Assert.Empty(Play.Sprites(game, "spriteList"));
            }
        }
    }
}
