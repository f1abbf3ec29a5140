/*
 * A sprite that ignores the play field's edges and each frame closes on the player by at most its
 * speed on each axis.
 */
namespace Mellaria
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// A seeker boss attack: heads for the player at its speed on each axis.
    /// </summary>
    public class Seeker : Sprite
    {
        SpriteManager spriteManager;

        public Seeker(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed, string collisionCueName, int scoreValue, SpriteManager spriteManager)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
            this.spriteManager = spriteManager;
        }

        public override void Update(GameTime gameTime, Rectangle clientBounds)
        {
            Vector2 player = spriteManager.GetPlayerPosition();
            // Clamping the gap to the speed keeps it from overshooting. With speed.X 3, a player
            // 100 pixels to the right gives a step of 3, and one 2 pixels to the right a step of
            // 2, landing on the player.
            position.X += MathHelper.Clamp(player.X - position.X, -speed.X, speed.X);
            position.Y += MathHelper.Clamp(player.Y - position.Y, -speed.Y, speed.Y);
        }
    }
}
