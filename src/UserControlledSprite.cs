namespace Mellaria
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    /// <summary>
    /// The player, moved by the active pad's left stick.
    /// </summary>
    public class UserControlledSprite : Sprite
    {
        public UserControlledSprite(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, null, 0)
        {
        }

        public override void Update(GameTime gameTime, Rectangle clientBounds)
        {
            // The stick's Y is positive when pushed up, screen Y grows downward.
            Vector2 stick = GamePad.GetState(Game1.currentPlayer).ThumbSticks.Left;
            position.X += stick.X * speed.X;
            position.Y -= stick.Y * speed.Y;

            position.X = MathHelper.Clamp(position.X, clientBounds.Left, clientBounds.Right - frameSize.X);
            position.Y = MathHelper.Clamp(position.Y, clientBounds.Top + hudHeight, clientBounds.Bottom - frameSize.Y);
        }

        // Called about every 16 ms while the player is invincible: each call flips between shown and
        // faded, so the player blinks.
        public void ModifyPlayerAppearance()
        {
            if (tint == Color.White)
                tint = Color.White * 0.25f;
            else
                tint = Color.White;
        }

        public void RestPlayerAppearance()
        {
            tint = Color.White;
        }
    }
}
