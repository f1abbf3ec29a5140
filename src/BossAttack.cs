namespace Mellaria
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// The dropping boss's lightning: a harmful pickup that falls by its speed and counts its
    /// expire down each frame.
    /// </summary>
    public class BossAttack : Sprite
    {
        public BossAttack(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed, string collisionCueName, int scoreValue, int expire, int powerUp, float scale)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue, expire, powerUp, scale)
        {
        }

        public override void Update(GameTime gameTime, Rectangle clientBounds)
        {
            position += speed;
            expire--;
        }
    }
}
