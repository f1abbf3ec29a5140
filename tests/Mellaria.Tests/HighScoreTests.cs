/*
 * Checks the high score table end to end. A game over inserts the score under Guest, writes it to
 * the save file and blinks the message. A table saved by one game is read by the next, and a save
 * ranks a score below equal ones.
 */
namespace Mellaria.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using Microsoft.Xna.Framework.Input;
    using Xunit;

    public class HighScoreTests
    {
        static string SaveFile
        {
            // On Linux, .NET takes the local application data folder from XDG_DATA_HOME when it is
            // set, so this is the file the save device writes.
            get { return Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "EasyStorage", Game1.containerName, Game1.ninjabread_save); }
        }

        [Fact]
        public void GameOverSavesTheScoreAsGuestAndBlinksNewHighScore()
        {
            using (Game1 game = Play.ToLevel())
            {
                game.currentScore = 650;
                game.NumberLivesRemaining = 1;
                Play.Touch(game);
                Play.Frames(game, 1);
                Assert.Equal("LoadingGameOver", Play.State(game));
                // 650 ranks fifth, between 700 and 600, so it takes index 4.
                Assert.Equal(new[] { 1000, 900, 800, 700, 650, 600, 500, 400, 300, 200 }, Game1.HighScores.Take(10));
                Assert.Equal("Guest", Game1.HighScoresName[4]);
                Assert.Equal("New high score", game.newHighScore);
                Assert.Equal("650", File.ReadLines(SaveFile).ElementAt(4));
                Assert.Equal("Guest", File.ReadLines(SaveFile).ElementAt(14));

                Play.Until(game, "GameOver");
                // Across 80 frames, highScoreTimer must be seen both above 40 and at or below it,
                // so the message both shows and hides.
                bool[] shown = new bool[80];
                for (int i = 0; i < shown.Length; i++)
                {
                    Play.Frames(game, 1);
                    shown[i] = (int)Play.Get(game, "highScoreTimer") > 40;
                }
                Assert.Contains(true, shown);
                Assert.Contains(false, shown);

                Play.Press(game, Keys.Space);
                Play.Until(game, "Menu");
                Assert.Equal(0, game.currentScore);
            }
        }

        [Fact]
        public void HighScoresShowTheTableStoredByAnEarlierGame()
        {
            using (Game1 game = Play.ToMenu())
            {
                game.currentScore = 950;
                game.SaveHighScores();
            }
            // The second game must show the 950 saved by the first, ranked second behind 1000.
            using (Game1 game = Play.ToMenu(keepData: true))
            {
                Play.Press(game, Keys.Down);
                Play.Press(game, Keys.Space);
                Assert.Equal("HighScore", Play.State(game));
                Assert.Equal(new[] { 1000, 950, 900, 800, 700, 600, 500, 400, 300, 200 }, Game1.HighScores.Take(10));
                Assert.Equal("Guest", Game1.HighScoresName[1]);
                Play.Frames(game, 32);
                Assert.Equal(1280, Play.Get(game, "menuXPos"));
                Play.Press(game, Keys.Escape);
                Play.Until(game, "Menu");
            }
        }

        [Fact]
        public void SavingInsertsBelowEqualScoresAndDropsTheEleventh()
        {
            using (Game1 game = Play.ToMenu())
            {
                game.currentScore = 50;
                game.SaveHighScores();
                Assert.Equal(Enumerable.Range(0, 10).Select(i => 1000 - i * 100), Game1.HighScores);
                // 50 is below every entry, so the table stays as it was and no new-high-score
                // message is set.
                Assert.Equal("", game.newHighScore);

                game.currentScore = 900;
                game.SaveHighScores();
                // A 900 equal to the stored one goes in below it, at index 2, and the earlier
                // entry keeps its name at index 1.
                Assert.Equal(new[] { 1000, 900, 900, 800, 700, 600, 500, 400, 300, 200 }, Game1.HighScores);
                Assert.Equal("Guest", Game1.HighScoresName[2]);
                Assert.Equal("alex", Game1.HighScoresName[1]);
            }
        }
    }
}
