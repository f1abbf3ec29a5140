/*
 * A demon type with no behaviour of its own: Sprite.Update bounces it inside the play field and
 * Sprite.Draw shows it. Only its frame size and scale set how big it is on screen and in
 * collisions.
 */
namespace Mellaria
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// A big demon, split into two medium ones when shot; also the bouncing boss.
    /// </summary>
    public class BigSprite : Sprite
    {
        /// <summary>
        /// Leaves scale at Sprite's default of 1.
        /// </summary>
        public BigSprite(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed, string collisionCueName, int scoreValue)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
        }

        public BigSprite(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed, string collisionCueName, int scoreValue, float scale)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue, scale)
        {
        }
    }
}
