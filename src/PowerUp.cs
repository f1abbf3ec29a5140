namespace Mellaria
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// A pickup of kind powerUp (or a dropped bear trap): drifts in play and counts its expire down
    /// each frame; SpriteManager removes it once expire is negative.
    /// </summary>
    public class PowerUp : Sprite
    {
        public PowerUp(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed, string collisionCueName, int scoreValue, int expire, int powerUp, float scale)
            : base(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue, expire, powerUp, scale)
        {
        }

        public override void Update(GameTime gameTime, Rectangle clientBounds)
        {
            base.Update(gameTime, clientBounds);
            expire--;
        }
    }
}
