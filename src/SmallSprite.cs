/*
 * A demon type with no behaviour of its own: it bounces through Sprite.Update and keeps Sprite's
 * default scale of 1, since its constructor takes none.
 */
namespace Mellaria
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// A small demon.
    /// </summary>
    public class SmallSprite : Sprite
    {
        public SmallSprite(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed, string collisionCueName, int scoreValue)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
        }
    }
}
