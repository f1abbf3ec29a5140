// Stand-in for the Xbox 360 controller (XNA's GamePad), which these machines do not have: player
// one's pad is read from the keyboard, players two to four are disconnected, and there is no
// motor to vibrate. It shadows MonoGame's GamePad, so it is compiled into the game's assembly.
//
// Keyboard map: Enter = Start, Space = A, Escape = B, arrow keys = DPad, W/A/S/D = left stick,
// I/J/K/L = right stick, Q = left trigger, E = right trigger.
namespace Microsoft.Xna.Framework.Input
{
    public static class GamePad
    {
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (playerIndex != PlayerIndex.One)
            {
                return GamePadState.Default;
            }

            KeyboardState keys = Keyboard.GetState();
            Buttons buttons = 0;
            if (keys.IsKeyDown(Keys.Enter))
                buttons |= Buttons.Start;
            if (keys.IsKeyDown(Keys.Space))
                buttons |= Buttons.A;
            if (keys.IsKeyDown(Keys.Escape))
                buttons |= Buttons.B;

            return new GamePadState(
                new GamePadThumbSticks(Axes(keys, Keys.D, Keys.A, Keys.W, Keys.S), Axes(keys, Keys.L, Keys.J, Keys.I, Keys.K)),
                new GamePadTriggers(keys.IsKeyDown(Keys.Q) ? 1 : 0, keys.IsKeyDown(Keys.E) ? 1 : 0),
                new GamePadButtons(buttons),
                new GamePadDPad(State(keys, Keys.Up), State(keys, Keys.Down), State(keys, Keys.Left), State(keys, Keys.Right)));
        }

        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            return false;
        }

        // Full deflection on each axis whose key is held; up is +Y.
        static Vector2 Axes(KeyboardState keys, Keys right, Keys left, Keys up, Keys down)
        {
            return new Vector2((keys.IsKeyDown(right) ? 1 : 0) - (keys.IsKeyDown(left) ? 1 : 0),
                (keys.IsKeyDown(up) ? 1 : 0) - (keys.IsKeyDown(down) ? 1 : 0));
        }

        static ButtonState State(KeyboardState keys, Keys key)
        {
            return keys.IsKeyDown(key) ? ButtonState.Pressed : ButtonState.Released;
        }
    }
}
