/*
 * Walks a Game1 through its front-end screens from splash to menu, pressing keys through Play and
 * reading currentGameState and private fields by reflection. Each test builds a fresh game and
 * disposes it when its using block ends. Play.Press holds a key for three frames and then runs
 * sixteen more, so the menus' input delay has passed before the next press. The menu tests start
 * on NewGame and move through the options from there.
 */
namespace Mellaria.Tests
{
    using EasyStorage;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using Xunit;

    public class MenuTests
    {
        [Fact]
        public void StartPlaysSplashThenIntroThatBSkipsToPressStart()
        {
            // NewGame runs no frames, so one frame is run before the splash state can be read.
            using (Game1 game = Play.NewGame())
            {
                Play.Frames(game, 1);
                Assert.Equal("SplashScreen", Play.State(game));
                // The same player object is checked again after the state changes, so the splash
                // and the intro share it.
                dynamic player = Play.Get(game, "vidPlayer");
                Assert.Equal(MediaState.Playing, (MediaState)player.State);
                // The video frame is as wide as the 1280x720 viewport checked on the next line.
                Assert.Equal(1280, (int)player.GetTexture().Width);
                Assert.Equal(new Point(1280, 720), new Point(game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height));

                // Until runs frames for up to ten seconds of wall-clock time, then asserts the
                // state.
                Play.Until(game, "Intro");
                Assert.Equal(MediaState.Playing, (MediaState)player.State);
                // Escape during the intro jumps straight to Start and stops the video.
                Play.Press(game, Keys.Escape);
                Assert.Equal("Start", Play.State(game));
                Assert.Equal(MediaState.Stopped, (MediaState)player.State);
            }
        }

        [Fact]
        public void StartChoosesTheSaveDeviceAndOpensTheMenu()
        {
            // ToStart points XDG_DATA_HOME at a new temporary folder, so the save device starts
            // with no data.
            using (Game1 game = Play.ToStart())
            {
                Play.Press(game, Keys.Enter);
                Assert.Equal("Menu", Play.State(game));
                Assert.Equal(PlayerIndex.One, game.CurrentPlayer);
                // SaveDevice is static and outlives this game, which is why the assembly turns off
                // parallel test runs.
                Assert.True(Game1.SaveDevice.IsReady);
                Assert.IsType<SharedSaveDevice>(Game1.SaveDevice);
            }
        }

        [Fact]
        public void MenuWrapsBothWaysAndBGoesBackToStart()
        {
            using (Game1 game = Play.ToMenu())
            {
                // Up from NewGame wraps round to the last option, Quit.
                Play.Press(game, Keys.Up);
                Assert.Equal("Quit", Play.Get(game, "currentOptionState").ToString());
                Play.Press(game, Keys.Down);
                Assert.Equal("NewGame", Play.Get(game, "currentOptionState").ToString());
                // The later Credits check holds only if S also moves the selection one step down:
                // NewGame, then two options, then Credits.
                Play.Press(game, Keys.S);
                Play.Press(game, Keys.Down);
                Play.Press(game, Keys.Down);
                Assert.Equal("Credits", Play.Get(game, "currentOptionState").ToString());
                // Escape on the menu goes back to Start.
                Play.Press(game, Keys.Escape);
                Assert.Equal("Start", Play.State(game));
            }
        }

        [Fact]
        public void HowToPlayShowsControlsThenPowerUpsAndSlidesBack()
        {
            using (Game1 game = Play.ToMenu())
            {
                // Two Downs reach the option that Space opens as the Controls screen.
                Play.Press(game, Keys.Down);
                Play.Press(game, Keys.Down);
                Play.Press(game, Keys.Space);
                Play.Until(game, "Controls");
                Play.Press(game, Keys.Space);
                // Thirty-two frames let the slide finish, with the menu one screen width to the
                // left.
                Play.Frames(game, 32);
                Assert.Equal("PowerUps", Play.Get(game, "currentControlState").ToString());
                Assert.Equal(-1280, Play.Get(game, "menuXPos"));
                // Escape on PowerUps slides back to Controls, and a second Escape returns to the
                // menu.
                Play.Press(game, Keys.Escape);
                Play.Frames(game, 32);
                Assert.Equal("Controls", Play.Get(game, "currentControlState").ToString());
                Play.Press(game, Keys.Escape);
                Play.Until(game, "Menu");
            }
        }

        [Fact]
        public void CreditsSlideInAndStartSlidesThemBack()
        {
            using (Game1 game = Play.ToMenu())
            {
                // Two Ups from NewGame wrap through Quit to Credits.
                Play.Press(game, Keys.Up);
                Play.Press(game, Keys.Up);
                Play.Press(game, Keys.Space);
                // The state changes at once, but the slide needs 32 frames and ends one screen
                // width to the right, the opposite way from How to Play.
                Assert.Equal("Credits", Play.State(game));
                Play.Frames(game, 32);
                Assert.Equal(1280, Play.Get(game, "menuXPos"));
                // Enter slides the credits back until menuXPos is 0 again.
                Play.Press(game, Keys.Enter);
                Play.Until(game, "Menu");
                Assert.Equal(0, Play.Get(game, "menuXPos"));
            }
        }

        [Fact]
        public void QuitEndsTheProgram()
        {
            using (Game1 game = Play.ToMenu())
            {
                bool exiting = false;
                game.Exiting += (sender, e) => exiting = true;
                // Up wraps to Quit, and Space chooses it, which raises Exiting.
                Play.Press(game, Keys.Up);
                Play.Press(game, Keys.Space);
                Assert.True(exiting);
            }
        }
    }
}
