namespace Mellaria
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// A thrown star: flies straight by its speed until SpriteManager drops it.
    /// </summary>
    public class Bullet : Sprite
    {
        public Bullet(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed, string collisionCueName, int scoreValue, float scale)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue, scale)
        {
        }

        public override void Update(GameTime gameTime, Rectangle clientBounds)
        {
            position += speed;
        }
    }
}
