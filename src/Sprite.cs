/*
 * Holds the state all play-field objects share and their default motion. The constructors chain,
 * each longer one running the shorter one first and then setting scale, or expire and powerUp,
 * which otherwise stay 1 and 0. Update moves position by speed, collisionRect derives the hit box
 * from position, frame size, scale and collisionOffset, and Draw cuts the currentFrame cell from
 * the sheet. A subclass that overrides Update changes only the motion.
 */
namespace Mellaria
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Base of every sprite in the play field. A sprite shows the currentFrame cell of its sheet,
    /// frameSize wide, drawn at scale.
    /// </summary>
    public abstract class Sprite
    {
        // The HUD strip Game1 draws over the top of the screen is not part of the play field.
        protected const int hudHeight = 80;

        Texture2D textureImage;
        protected Vector2 position;
        protected Point frameSize;
        int collisionOffset;
        Point currentFrame;
        protected Vector2 speed;
        protected Color tint = Color.White;
        float scale = 1;

        public string collisionCueName;
        public int scoreValue;
        public int expire;
        public int powerUp;

        public Sprite(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed, string collisionCueName, int scoreValue)
        {
            this.textureImage = textureImage;
            this.position = position;
            this.frameSize = frameSize;
            this.collisionOffset = collisionOffset;
            this.currentFrame = currentFrame;
            this.speed = speed;
            this.collisionCueName = collisionCueName;
            this.scoreValue = scoreValue;
        }

        public Sprite(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed, string collisionCueName, int scoreValue, float scale)
            : this(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue)
        {
            this.scale = scale;
        }

        public Sprite(Texture2D textureImage, Vector2 position, Point frameSize, int collisionOffset, Point currentFrame, Point sheetSize, Vector2 speed, string collisionCueName, int scoreValue, int expire, int powerUp, float scale)
            : this(textureImage, position, frameSize, collisionOffset, currentFrame, sheetSize, speed, collisionCueName, scoreValue, scale)
        {
            this.expire = expire;
            this.powerUp = powerUp;
        }

        public Vector2 GetPosition
        {
            get { return position; }
        }

        public Rectangle collisionRect
        {
            get
            {
                // The box is the scaled frame inset by collisionOffset on every side, with
                // position truncated first. Example: position (100.7, 40), a 200 by 200 frame,
                // scale 0.5 and offset 10 give x 110, y 50, and a width and height of 80.
                return new Rectangle((int)position.X + collisionOffset, (int)position.Y + collisionOffset,
                    (int)(frameSize.X * scale) - (collisionOffset * 2), (int)(frameSize.Y * scale) - (collisionOffset * 2));
            }
        }

        /// <summary>
        /// Moves by speed and bounces off the sides of the play field, so the sprite stays in play.
        /// </summary>
        public virtual void Update(GameTime gameTime, Rectangle clientBounds)
        {
            position += speed;

            if (position.X < clientBounds.Left)
            {
                position.X = clientBounds.Left;
                speed.X = Math.Abs(speed.X);
            }
            // The limit uses the scaled width, so the whole drawn frame stays in: in a field from
            // 0 to 1280, a 200-pixel frame at scale 1 is capped at X 1080. Setting the sign with
            // Math.Abs, rather than flipping it, points speed back into the field whichever way it
            // pointed before.
            if (position.X > clientBounds.Right - frameSize.X * scale)
            {
                position.X = clientBounds.Right - frameSize.X * scale;
                speed.X = -Math.Abs(speed.X);
            }
            // The top bounce happens hudHeight pixels down, not at the window's top edge.
            if (position.Y < clientBounds.Top + hudHeight)
            {
                position.Y = clientBounds.Top + hudHeight;
                speed.Y = Math.Abs(speed.Y);
            }
            if (position.Y > clientBounds.Bottom - frameSize.Y * scale)
            {
                position.Y = clientBounds.Bottom - frameSize.Y * scale;
                speed.Y = -Math.Abs(speed.Y);
            }
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // frameSize is in sheet pixels, so the source cell for currentFrame (3, 0) with
            // 184-pixel frames starts at x 552. Scale is applied only when drawing, with the
            // origin at the top-left.
            spriteBatch.Draw(textureImage, position,
                new Rectangle(currentFrame.X * frameSize.X, currentFrame.Y * frameSize.Y, frameSize.X, frameSize.Y),
                tint, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
        }

        public bool IsOutOfBounds(Rectangle clientRect)
        {
            // True only once the whole scaled frame has left the window: the left test needs the
            // right edge past the left side, and the right test needs the left edge past the right
            // side. The top test uses the window top, not the HUD line.
            return position.X < clientRect.Left - frameSize.X * scale || position.X > clientRect.Right ||
                position.Y < clientRect.Top - frameSize.Y * scale || position.Y > clientRect.Bottom;
        }
    }
}
