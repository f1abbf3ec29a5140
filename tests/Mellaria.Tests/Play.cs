[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Mellaria.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Xunit;

    // Drives a Game1 frame by frame, one game at a time. Keys are pressed through MonoGame's own
    // keyboard state, which the controller stand-in reads, so input takes the running game's path.
    static class Play
    {
        static List<Keys> Keys
        {
            get { return (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        public static void Frames(Game1 game, int count)
        {
            for (int i = 0; i < count; i++)
                game.RunOneFrame();
        }

        // Holds the keys for a few frames, then lets go and waits out the menus' 15-frame delay.
        public static void Press(Game1 game, params Keys[] keys)
        {
            Hold(game, 3, keys);
            Frames(game, 16);
        }

        public static void Hold(Game1 game, int frames, params Keys[] keys)
        {
            Keys.AddRange(keys);
            Frames(game, frames);
            foreach (Keys key in keys)
                Keys.Remove(key);
        }

        static FieldInfo Field(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null)
                type = type.BaseType;
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
        }

        public static object Get(object target, string name)
        {
            return Field(target, name).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            Field(target, name).SetValue(target, value);
        }

        public static string State(Game1 game)
        {
            return Get(game, "currentGameState").ToString();
        }

        public static void Until(Game1 game, string state)
        {
            DateTime limit = DateTime.Now.AddSeconds(10);
            while (State(game) != state && DateTime.Now < limit)
                Frames(game, 1);
            Assert.Equal(state, State(game));
        }

        public static SpriteManager Manager(Game1 game)
        {
            return (SpriteManager)Get(game, "spriteManager");
        }

        public static List<Sprite> Sprites(Game1 game, string list)
        {
            return (List<Sprite>)Get(Manager(game), list);
        }

        // A motionless star over the sprite, hitting it on the next frame.
        public static void Shoot(Game1 game, Sprite target)
        {
            Sprites(game, "bulletList").Add(new Bullet(game.Content.Load<Texture2D>(@"images\shuriken"), target.GetPosition,
                new Point(200, 200), 0, Point.Zero, Point.Zero, Vector2.Zero, "Roar", 0, .15f));
        }

        // A big demon standing on the player.
        public static void Touch(Game1 game)
        {
            Manager(game).invincibleTimer = 0;
            Sprites(game, "spriteList").Add(new BigSprite(game.Content.Load<Texture2D>(@"images\bigdemon"), Manager(game).GetPlayerPosition(),
                new Point(125, 124), 5, Point.Zero, Point.Zero, Vector2.Zero, "Hit", 4));
        }

        public static Game1 NewGame()
        {
            // Disposing a game shuts MonoGame's OpenAL down for the process; the next one needs it back.
            typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.OpenALSoundController")
                .GetMethod("EnsureInitialized", BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
            // One Update a frame: a fixed time step would catch up with extra Updates after a slow frame.
            Game1 game = new Game1();
            game.IsFixedTimeStep = false;
            return game;
        }

        // Splash, then the intro skipped with A: the Start screen. Each game saves into a new
        // temporary data folder unless it keeps the last one.
        public static Game1 ToStart(bool keepData = false)
        {
            if (!keepData)
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
            Game1 game = NewGame();
            Until(game, "Intro");
            Press(game, Microsoft.Xna.Framework.Input.Keys.Space);
            Assert.Equal("Start", State(game));
            return game;
        }

        public static Game1 ToMenu(bool keepData = false)
        {
            Game1 game = ToStart(keepData);
            Press(game, Microsoft.Xna.Framework.Input.Keys.Enter);
            Assert.Equal("Menu", State(game));
            return game;
        }

        public static Game1 ToLevel()
        {
            Game1 game = ToMenu();
            Press(game, Microsoft.Xna.Framework.Input.Keys.Space);
            Until(game, "InGame");
            return game;
        }
    }
}
