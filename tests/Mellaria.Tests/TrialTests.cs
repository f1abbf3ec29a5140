/*
 * Ends a boss round by setting Game1's public level fields and calling NumberOfEnemysKilled, then
 * compares the trial outcome with the full-game outcome. Guide.IsTrialMode decides which one runs.
 */
namespace Mellaria.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.GamerServices;
    using Xunit;

    public class TrialTests
    {
        /// <summary>
        /// Puts the game on its boss sub-level with one enemy left, then reports nine kills.
        /// </summary>
        static void ClearBossRound(Game1 game)
        {
            game.subLevel = game.bossLevel;
            game.currentLevelEnemies = 1;
            for (int i = 0; i < 9; i++)
                game.NumberOfEnemysKilled();
        }

        [Fact]
        public void TrialEndsAfterTheFirstBossRound()
        {
            using (Game1 game = Play.ToLevel())
            {
                // Console output is captured and put back in finally, so later tests keep the real
                // stdout.
                StringWriter console = new StringWriter();
                TextWriter standard = Console.Out;
                Console.SetOut(console);
                try
                {
                    game.currentScore = 2000;
                    ClearBossRound(game);
                }
                finally
                {
                    Console.SetOut(standard);
                }
                Assert.Equal("LoadingGameOver", Play.State(game));
                Assert.Equal(1, Play.Get(game, "trialMode"));
                // The 2000 score set before the round becomes the top high score.
                Assert.Equal(2000, Game1.HighScores[0]);
                Assert.Contains("You must be signed into buy this game.", console.ToString());
            }
        }

        [Fact]
        public void FullGameGoesOnToTheNextRound()
        {
            using (Game1 game = Play.ToLevel())
            {
                // IsTrialMode is static for the whole process, so finally sets it back to true for
                // the other tests.
                Guide.IsTrialMode = false;
                try
                {
                    ClearBossRound(game);
                }
                finally
                {
                    Guide.IsTrialMode = true;
                }
                Assert.Equal("LoadingNextLevelScreen", Play.State(game));
                // Past the boss round the counters move on: main level 1, sub-level 1, level 5,
                // two enemies.
                Assert.Equal(1, game.mainLevel);
                Assert.Equal(1, game.subLevel);
                Assert.Equal(5, game.currentLevel);
                Assert.Equal(2, game.currentLevelEnemies);
                // One menu track plays on the next-level screen.
                List<Cue> cues = (List<Cue>)Play.Get(Play.Get(game, "audioEngine"), "ActiveCues");
                // ActiveCues is read by reflection from the game's audio engine.
                Assert.Single(cues, cue => cue.Name == "Menu" && !cue.IsStopped);
            }
        }
    }
}
