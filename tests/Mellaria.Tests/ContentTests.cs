/*
 * Checks that the game's content loads and its sound cues play. It loads each named texture, both
 * videos and both fonts through the game's ContentManager, then plays each cue once, so a missing
 * or unreadable asset fails by throwing.
 */
namespace Mellaria.Tests
{
    using System.Linq;
    using System.Reflection;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Xunit;

    public class ContentTests
    {
        [Fact]
        public void EveryAssetLoadsAndEveryCuePlays()
        {
            using (Game1 game = Play.NewGame())
            {
                Play.Frames(game, 1);
                string[] textures =
                {
                    @"Backgrounds\menu", @"Backgrounds\background", @"Backgrounds\gameover", @"Backgrounds\nextlevel",
                    @"Backgrounds\hud", @"Backgrounds\PowerUp", @"Backgrounds\Control", "Images//ninja", "Images//ninjasmoke",
                    "Images//ninjaface", @"images\bigdemon", @"images\mediumdemon", @"images\smalldemon", @"images\seeker",
                    @"images\bossattack", @"images\shuriken", @"images\shurikenpickup", @"images\life", @"images\smokebomb",
                    @"images\beartrap", @"images\beartrap2", @"images\bossmist", @"images\bossspike", @"images\bossshadow"
                };
                // The foreground layers are named 0 to 6 and the fury meter images 0 to 19.
                foreach (string name in textures.Concat(Enumerable.Range(0, 7).Select(i => @"Backgrounds\foreground\" + i))
                    .Concat(Enumerable.Range(0, 20).Select(i => @"Backgrounds\FuryMeter\" + i)))
                {
                    // The loaded texture is thrown away; only an exception from Load fails the
                    // test.
                    game.Content.Load<Texture2D>(name);
                }
                // The game's own Video (the stand-in) shares its name with MonoGame's, so it is named here.
                MethodInfo loadVideo = typeof(ContentManager).GetMethod("Load")
                    .MakeGenericMethod(typeof(Game1).Assembly.GetType("Microsoft.Xna.Framework.Media.Video"));
                // Invoke wraps a failing load's exception in a TargetInvocationException, which
                // still fails the test.
                loadVideo.Invoke(game.Content, new object[] { "Videos\\splash" });
                loadVideo.Invoke(game.Content, new object[] { "Videos\\intro" });
                game.Content.Load<SpriteFont>(@"fonts\arial");
                game.Content.Load<SpriteFont>(@"fonts\comic");
                // The boss mist sheet must be exactly nine 184-pixel cells wide.
                Assert.Equal(9 * 184, game.Content.Load<Texture2D>(@"images\bossmist").Width);

                foreach (string cue in new[] { "BearTrap", "Cheer", "Death", "Fury", "Hit", "LifePickup", "Lightning", "Menu",
                    "Move", "Pickup", "Roar", "Seaker", "Select", "SmokeBomb", "Throw" })
                {
                    // Only a throw from PlayCue fails here; nothing about the sound itself is
                    // checked.
                    game.PlayCue(cue);
                }
            }
        }
    }
}
