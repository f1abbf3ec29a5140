/*
 * Checks sprite motion and collision rectangles on sprites built alone with null textures, and,
 * inside a running level reached through Play.ToLevel, the removal of stars and pickups and the
 * seeker's step. screen is the 1280x720 area passed to each Update.
 */
namespace Mellaria.Tests
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Xunit;

    public class SpriteTests
    {
        static readonly Rectangle screen = new Rectangle(0, 0, 1280, 720);

        [Fact]
        public void DemonsBounceOffTheEdgesAndTheHud()
        {
            // First Update: x 1150+8 is held at 1280-125=1155, and y 85-8=77 is held at 80 below
            // the HUD. The velocity then flips, so the second Update gives 1155-8=1147 and
            // 80+8=88.
            Sprite demon = new BigSprite(null, new Vector2(1150, 85), new Point(125, 124), 5, Point.Zero, Point.Zero,
                new Vector2(8, -8), "Hit", 4);
            demon.Update(new GameTime(), screen);
            Assert.Equal(new Vector2(1155, 80), demon.GetPosition);
            demon.Update(new GameTime(), screen);
            Assert.Equal(new Vector2(1147, 88), demon.GetPosition);
        }

        [Fact]
        public void CollisionRectangleIsTheScaledFrameLessTheOffset()
        {
            Sprite demon = new BigSprite(null, new Vector2(100, 200), new Point(125, 124), 5, Point.Zero, Point.Zero,
                Vector2.Zero, "Hit", 4);
            // An offset of 5 moves the corner to (105,205) and trims twice that from each side:
            // 125-10=115 and 124-10=114.
            Assert.Equal(new Rectangle(105, 205, 115, 114), demon.collisionRect);
            Sprite star = new Bullet(null, new Vector2(100, 200), new Point(200, 200), 0, Point.Zero, Point.Zero,
                Vector2.Zero, "Roar", 0, .15f);
            // The 200x200 frame scaled by .15 with no offset gives 30x30.
            Assert.Equal(new Rectangle(100, 200, 30, 30), star.collisionRect);
        }

        [Fact]
        public void StarsLeaveAboveTheHudAndPickupsWhenTheyExpire()
        {
            using (Game1 game = Play.ToLevel())
            {
                Texture2D texture = game.Content.Load<Texture2D>(@"images\life");
                // One frame moves this star from y 85 to 75, and it is gone from the list after
                // that frame.
                Play.Sprites(game, "bulletList").Add(new Bullet(texture, new Vector2(300, 85), new Point(200, 200), 0,
                    Point.Zero, Point.Zero, new Vector2(0, -10), "Roar", 0, .15f));
                // The pickup is still there after three frames and gone after the fourth.
                Play.Sprites(game, "powerUpList").Add(new PowerUp(texture, new Vector2(300, 300), new Point(200, 200), 0,
                    Point.Zero, Point.Zero, Vector2.Zero, "Pickup", 0, 3, 2, .15f));
                Play.Frames(game, 1);
                Assert.Empty(Play.Sprites(game, "bulletList"));
                Play.Frames(game, 2);
                Assert.Single(Play.Sprites(game, "powerUpList"));
                Play.Frames(game, 1);
                Assert.Empty(Play.Sprites(game, "powerUpList"));
            }
        }

        [Fact]
        public void SeekerHeadsForThePlayerWithoutOvershooting()
        {
            using (Game1 game = Play.ToLevel())
            {
                SpriteManager manager = Play.Manager(game);
                // One frame is run first so the player position is set before it is read.
                Play.Frames(game, 1);
                Vector2 player = manager.GetPlayerPosition();
                // Starting 10 left and 2 below the player, x closes by 3 to -7, while y stops at 0
                // instead of moving the full 3.
                Sprite seeker = new Seeker(null, player + new Vector2(-10, 2), new Point(50, 50), 5, Point.Zero, Point.Zero,
                    new Vector2(3, 3), "Hit", 2, manager);
                seeker.Update(new GameTime(), screen);
                Assert.Equal(player + new Vector2(-7, 0), seeker.GetPosition);
            }
        }
    }
}
