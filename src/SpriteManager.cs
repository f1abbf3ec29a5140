/*
 * Runs the play of each level as an XNA drawable component. It reads the gamepad, moves the
 * player, shurikens, enemies and pickups, resolves their collisions, and draws them under a
 * countdown clock. Update is the per-frame driver: it handles pausing, the level clock, boss-level
 * reinforcements, invincibility and the smoke form, and the four player actions, then counts down
 * cooldowns and calls UpdateSprites and CheckPowerUpExpiration. Most timers count frames, not
 * milliseconds. Enemy kinds are told apart only by scoreValue. The shared fields position, speed
 * and lastPosition carry arguments into Shoot, Drop and the spawn helpers, so each must be set
 * just before the call that reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Mellaria
{
    public class SpriteManager : Microsoft.Xna.Framework.DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        UserControlledSprite player;
        /// <summary>
        /// Holds the player's shurikens and dropped bear traps. Every entry is tested against
        /// enemies in UpdateSprites, so anything placed here acts as a projectile.
        /// </summary>
        List<Sprite> bulletList = new List<Sprite>();
        /// <summary>
        /// Holds every enemy, including bosses and seekers. A boss is recognised only by its
        /// scoreValue matching bossSpritePointValue.
        /// </summary>
        List<Sprite> spriteList = new List<Sprite>();
        /// <summary>
        /// Holds pickups and the dropping boss's lightning strikes. UpdateSprites tests these only
        /// against the player and acts on their powerUp code.
        /// </summary>
        List<Sprite> powerUpList = new List<Sprite>();

        /// <summary>
        /// Milliseconds gathered since the last step of the invincibility flicker. It is compared
        /// against millisecondsPerFrame.
        /// </summary>
        int timeSinceLastFrame = 0;
        int millisecondsPerFrame = 16;
        /// <summary>
        /// Copied into invincibleTimer after each hit, and Update decrements invincibleTimer once
        /// per frame.
        /// </summary>
        int invTime = 60; // 60 MillisecondsPerFrame = approx 1 seconds

        /// <summary>
        /// Bounds passed to Random.Next in ResetSpawnTime. The upper bound is exclusive, and
        /// AdjustSpawnTimes lowers both.
        /// </summary>
        int enemySpawnMinMilliseconds = 5000;
        int enemySpawnMaxMilliseconds = 15000;

        /// <summary>
        /// Random.Next excludes the upper bound, so each rolled speed component is 2 to 7.
        /// </summary>
        int enemyMinSpeed = 2;
        int enemyMaxSpeed = 8; 

        /// <summary>
        /// Milliseconds left until the next boss-level reinforcement. Update subtracts elapsed time
        /// and spawns when the value drops below zero.
        /// </summary>
        int nextSpawnTime = 0;
        /// <summary>
        /// Zero when idle. A hit sets it to 1, and it then counts up each frame until it passes 20,
        /// when the rumble is switched off.
        /// </summary>
        int hitTimer = 0;

        /// <summary>
        /// Milliseconds of game time between the steps taken by AdjustSpawnTimes.
        /// </summary>
        int nextSpawnTimeChange = 15000; 
        int timeSinceLastSpawnTimeChange = 0;

        int bulletTimer = 0;
        /// <summary>
        /// Frames before another bear trap can be dropped. Update only accepts the A button when
        /// this is exactly zero.
        /// </summary>
        public int bearTrapTimer = 20;
        /// <summary>
        /// Cooldown in frames added after each aimed shot, and also used as the smoke bomb
        /// cooldown.
        /// </summary>
        int fireRate = 20;
        int bearTrapRate = 30;

        int smokeTimer = 0;
        /// <summary>
        /// Frames until the boss's next attack. It is reloaded from bossAttackRate for the seeker
        /// boss or from bossDropRate for the dropping boss.
        /// </summary>
        int attackTimer = 250;
        int bossAttackRate = 250;
        int bossDropRate = 50;

        /// <summary>
        /// Scratch values shared by Update, Shoot, Drop and the spawn helpers. Callers set position
        /// and speed right before Shoot or Drop, which read them.
        /// </summary>
        Vector2 speed = Vector2.Zero;
        Vector2 position = Vector2.Zero;
        /// <summary>
        /// lastPosition is where the most recent enemy was shot or touched. Split-off enemies,
        /// replacement bosses and pickups appear there. lastBossPosition lies 125 px below the boss
        /// and is where its reinforcements and attacks start.
        /// </summary>
        Vector2 lastPosition = Vector2.Zero;
        Vector2 lastBossPosition = Vector2.Zero;

        /// <summary>
        /// radians holds the right-stick angle, and index holds the 40-way direction chosen from
        /// it.
        /// </summary>
        float radians = 0;
        int index = 0;

        /// <summary>
        /// These values double as the kind tags checked in UpdateSprites. They must stay distinct,
        /// or a kill would split wrongly or count as a boss hit.
        /// </summary>
        int bossSpritePointValue = 1;
        int bigSpritePointValue = 4;
        int mediumSpritePointValue = 3;
        int smallSpritePointValue = 2;

        /// <summary>
        /// Rolled at random in Spawn. It decides which boss sprite Spawn and UpdateBossEnemy build
        /// and which attack UpdateSprites and BossAttack run.
        /// </summary>
        private enum bossType {SeekerBoss, BouncingBoss, DroppingBoss}
        private bossType currentBossType = bossType.SeekerBoss;

        List<BigSprite> livesList = new List<BigSprite>();

        /// <summary>
        /// Update decrements this each frame and drives it to -1 once it expires, so the normal
        /// look is restored only once.
        /// </summary>
        public int invincibleTimer = 0; // 0 = not invicible, >0 invincible
        /// <summary>
        /// Hits the current boss has taken. Reinforcements and replacement bosses stop once it
        /// reaches 9.
        /// </summary>
        private int bossHit = 0;
        /// <summary>
        /// Frames left in the smoke form. While it is above zero the player sprite uses the smoke
        /// texture.
        /// </summary>
        private int smokeBombTimer = 0;

        /// <summary>
        /// Level countdown, set by setTime and reduced by elapsed game time in every Update.
        /// </summary>
        public TimeSpan levelTimer;
        float levelSeconds;
        private SpriteFont timeFont;
        string timeLeft, timerMinutes, timerSeconds;

        /// <summary>
        /// Frames left of the large-shuriken pickup. shurikenSize is the scale handed to each new
        /// Bullet, .15 normally and .30 while the pickup lasts.
        /// </summary>
        int shurikenSizePowerUp = 0;
        float shurikenSize = .15f;

        public SpriteManager(Game game) : base(game) { }

        public override void Initialize()
        {
            // Rolls the first reinforcement delay so nextSpawnTime starts inside the configured
            // range rather than at zero.
            base.Initialize();
            ResetSpawnTime();
        }

        protected override void LoadContent()
        { 
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);

            timeFont = Game.Content.Load<SpriteFont>(@"fonts\arial");

            // Builds the starting player sprite, centred horizontally and 95 px above the bottom
            // of the viewport. The smoke bomb and SetPlayerPosition later replace this object with
            // new ones.
            player = new UserControlledSprite(
                Game.Content.Load<Texture2D>("Images//ninja"),
                new Vector2(Game.GraphicsDevice.Viewport.Width / 2, (Game.GraphicsDevice.Viewport.Height - 95)),
                new Point(86, 100),
                10,
                new Point(0, 0),
                new Point(0, 0),
                new Vector2(6, 6));

            base.LoadContent();
        }
        public override void Update(GameTime gameTime)
        {
            // A disconnected controller or a pressed Start button asks the Game to pause, but the
            // rest of this Update still runs for the current frame.
            if (!GamePad.GetState(Game1.currentPlayer).IsConnected)
            {
                ((Game1)Game).PauseGame();
            }

            if (GamePad.GetState(Game1.currentPlayer).Buttons.Start == ButtonState.Pressed)
            {
                ((Game1)Game).PauseGame();
            }

            // The TimeSpan can go negative here, and the check below treats anything at or below
            // zero as expired.
            levelTimer = levelTimer.Subtract(gameTime.ElapsedGameTime);

            // Once the clock has run out, levelSeconds drops on every frame and TimeUp is called
            // on every frame while the clock stays at or below zero. levelTimer is only rewritten
            // once levelSeconds itself is negative.
            if (levelTimer.TotalSeconds <= 0)
            {
                levelSeconds--;

                if (levelSeconds < 0)
                    levelTimer = TimeSpan.FromSeconds(levelSeconds);

                ((Game1)Game).TimeUp();
            }

            // On the boss level, big demons keep appearing beside the boss at random intervals
            // until it has taken nine hits.
            if (((Game1)Game).subLevel == ((Game1)Game).bossLevel)
            {
                if (bossHit < 9)
                {
                    // ElapsedGameTime.Milliseconds is only the milliseconds component of the frame
                    // time, which equals the whole frame time for frames shorter than a second.
                    nextSpawnTime -= gameTime.ElapsedGameTime.Milliseconds;

                    if (nextSpawnTime < 0)
                    {
                        ((Game1)Game).AddEnemy();
                        // The demon is spawned first and then a new delay is rolled, so each
                        // reinforcement is followed by a fresh wait.
                        SpawnNewEnemy();
                        ResetSpawnTime();
                    }
                }
            }

            //play invincible cycling mode
            if (invincibleTimer > 0)
            {
                invincibleTimer--;

                // While the smoke form is active the flicker is skipped. When its timer reaches
                // zero, the ninja sprite is rebuilt 32 px to the right, undoing the shift made
                // when the smoke sprite was created, and 29 px lower.
                if (smokeBombTimer > 0)
                {
                    smokeBombTimer--;

                    if (smokeBombTimer <= 0)
                    {
                        position = GetPlayerPosition();
                        position.X += 32;
                        position.Y += 29;

                        player = new UserControlledSprite(
                            Game.Content.Load<Texture2D>("Images//ninja"),
                            new Vector2(position.X, position.Y),
                            new Point(86, 100),
                            10,
                            new Point(0, 0),
                            new Point(0, 0),
                            new Vector2(6, 6));
                    }
                }
                else
                {
                    // Otherwise the player's appearance is changed about every 16 ms of game time,
                    // giving a flicker while invincible.
                    timeSinceLastFrame += gameTime.ElapsedGameTime.Milliseconds;

                    if (timeSinceLastFrame > millisecondsPerFrame)
                    {
                        timeSinceLastFrame = 0;
                        player.ModifyPlayerAppearance();
                    }
                }
            }
            else
            {
                // The timer is pushed from 0 to -1 so the normal appearance is restored on one
                // frame only. Every other check treats -1 as not invincible.
                if (invincibleTimer == 0)
                {
                    invincibleTimer--;
                    player.RestPlayerAppearance();
                }
            }

            // For example, the pickup sets 300 frames, and after 300 Updates the count reaches
            // zero and the scale falls back from .30 to .15. ClearPowerUps sets the count to 1 so
            // that this happens on the next frame.
            if (shurikenSizePowerUp > 0)
            {
                shurikenSizePowerUp--;

                if (shurikenSizePowerUp <= 0)
                {
                    shurikenSizePowerUp = 0;
                    shurikenSize = .15f;
                }
                else
                    shurikenSize = .30f;
            }

            // A bear trap needs the cooldown at exactly zero, a trap in stock and the A button. It
            // is placed 23 px right of and 35 px below the player's position, and the cooldown
            // rises by 30 frames.
            if (bearTrapTimer == 0)
            {
                if (((Game1)Game).bearTraps > 0)
                {
                    if (GamePad.GetState(Game1.currentPlayer).Buttons.A == ButtonState.Pressed)
                    {
                        position = GetPlayerPosition();
                        position.Y += 35;
                        position.X += 23;
                        bearTrapTimer += bearTrapRate;
                        Drop();
                    }
                }
            }

            // The smoke bomb fires on the left trigger when its cooldown is over, a bomb is in
            // stock and smokeBombTimer is at most 1. It grants 300 frames of invincibility and
            // swaps in the larger smoke sprite 32 px to the left.
            if (smokeTimer <= 0)
            {
                if (((Game1)Game).smokeBombs > 0)
                {
                    if (smokeBombTimer <= 1)
                    {
                        if (GamePad.GetState(Game1.currentPlayer).Triggers.Left > 0)
                        {
                            ((Game1)Game).PlayCue("SmokeBomb");

                            player.RestPlayerAppearance();
                            // The smoke cooldown reuses fireRate, which is 20 frames.
                            smokeTimer += fireRate;
                            smokeBombTimer = 300;
                            invincibleTimer = 300;

                            position = GetPlayerPosition();
                            position.X -= 32;

                            player = new UserControlledSprite(
                            Game.Content.Load<Texture2D>("Images//ninjasmoke"),
                            new Vector2(position.X, position.Y),
                            new Point(150, 129),
                            10,
                            new Point(0, 0),
                            new Point(0, 0),
                            new Vector2(6, 6));

                            ((Game1)Game).smokeBombs--;
                        }
                    }
                }
            }

            // Fury fires on the right trigger when furyTimer, which lives on the Game, is over and
            // a charge remains. RemoveFury is called before the burst, and furyTimer is reloaded
            // from furyRate after it.
            if (((Game1)Game).furyTimer <= 0)
            {
                if (GamePad.GetState(Game1.currentPlayer).Triggers.Right > 0)
                {
                    if (((Game1)Game).furySkills > 0)
                    {
                        ((Game1)Game).PlayCue("Fury");

                        ((Game1)Game).RemoveFury();
                        // The burst starts 43 px right of the player's position, and 10 or 30 px
                        // below it depending on whether the large shuriken is active.
                        position = GetPlayerPosition();
                        if (shurikenSizePowerUp > 0)
                            position.Y += 10;
                        else
                            position.Y += 30;
                        position.X += 43;
                        // Fires one shuriken along each of the same 40 direction vectors the aimed
                        // shot uses, covering the whole circle in 9-degree steps.
                        speed = new Vector2(10, 0);
                        Shoot();
                        speed = new Vector2(9, -1);
                        Shoot();
                        speed = new Vector2(8, -2);
                        Shoot();
                        speed = new Vector2(7, -3);
                        Shoot();
                        speed = new Vector2(6, -4);
                        Shoot();
                        speed = new Vector2(5, -5);
                        Shoot();
                        speed = new Vector2(4, -6);
                        Shoot();
                        speed = new Vector2(3, -7);
                        Shoot();
                        speed = new Vector2(2, -8);
                        Shoot();
                        speed = new Vector2(1, -9);
                        Shoot();
                        speed = new Vector2(0, -10);
                        Shoot();
                        speed = new Vector2(-10, 0);
                        Shoot();
                        speed = new Vector2(-9, -1);
                        Shoot();
                        speed = new Vector2(-8, -2);
                        Shoot();
                        speed = new Vector2(-7, -3);
                        Shoot();
                        speed = new Vector2(-6, -4);
                        Shoot();
                        speed = new Vector2(-5, -5);
                        Shoot();
                        speed = new Vector2(-4, -6);
                        Shoot();
                        speed = new Vector2(-3, -7);
                        Shoot();
                        speed = new Vector2(-2, -8);
                        Shoot();
                        speed = new Vector2(-1, -9);
                        Shoot();
                        speed = new Vector2(9, 1);
                        Shoot();
                        speed = new Vector2(8, 2);
                        Shoot();
                        speed = new Vector2(7, 3);
                        Shoot();
                        speed = new Vector2(6, 4);
                        Shoot();
                        speed = new Vector2(5, 5);
                        Shoot();
                        speed = new Vector2(4, 6);
                        Shoot();
                        speed = new Vector2(3, 7);
                        Shoot();
                        speed = new Vector2(2, 8);
                        Shoot();
                        speed = new Vector2(1, 9);
                        Shoot();
                        speed = new Vector2(0, 10);
                        Shoot();
                        speed = new Vector2(-9, 1);
                        Shoot();
                        speed = new Vector2(-8, 2);
                        Shoot();
                        speed = new Vector2(-7, 3);
                        Shoot();
                        speed = new Vector2(-6, 4);
                        Shoot();
                        speed = new Vector2(-5, 5);
                        Shoot();
                        speed = new Vector2(-4, 6);
                        Shoot();
                        speed = new Vector2(-3, 7);
                        Shoot();
                        speed = new Vector2(-2, 8);
                        Shoot();
                        speed = new Vector2(-1, 9);
                        Shoot();

                        ((Game1)Game).furyTimer = ((Game1)Game).furyRate;
                    }
                }
            }

            // For aimed shots, a right stick held away from centre picks one of 40 direction
            // vectors by its angle. A shuriken is then thrown and bulletTimer grows by fireRate.
            if (bulletTimer <= 0)
            {
                GamePadState gamePadState = GamePad.GetState(Game1.currentPlayer);

                // A centred stick fires nothing and leaves bulletTimer untouched.
                if (gamePadState.ThumbSticks.Right.X == 0 && gamePadState.ThumbSticks.Right.Y == 0)
                {
                }
                else
                {
                    // Stick Y grows upward while screen Y grows downward, which is why upward
                    // angles map to negative Y speeds below.
                    radians = (float)Math.Atan2(gamePadState.ThumbSticks.Right.Y, gamePadState.ThumbSticks.Right.X);
                    float degrees = radians * 180 / MathHelper.Pi;

                    // Atan2 gives -180 to 180 degrees, and adding 360 to negative values gives the
                    // 0 to 360 range the index formula expects.
                    if (degrees < 0)
                    {
                        degrees = 360 + degrees;
                    }

                    // Rounds the angle to the nearest of 40 sectors of 9 degrees each. For
                    // example, 100 degrees gives (100 + 4.5) / 9 = 11.6, so index 11. Angles from
                    // 355.5 up to 360 wrap round to index 0.
                    index = (int)((degrees + 4.5f) / 9) % 40;

                    position = GetPlayerPosition();

                    // The shot starts 30 px right of the player's position, and 10 px below it
                    // with the large shuriken or 30 px below it otherwise.
                    if (shurikenSizePowerUp > 0)
                        position.Y += 10;
                    else
                        position.Y += 30;

                    position.X += 30;

                    // Each vector has abs(X) + abs(Y) = 10. Index 0 (right) gives (10, 0) and
                    // index 10 (up) gives (0, -10). Index 5 gives (5, -5), whose real speed is
                    // about 7.07, slower than a straight shot.
                    if (index == 0)
                    {
                        speed = new Vector2(10, 0);
                    }
                    if (index == 1)
                    {
                        speed = new Vector2(9, -1);
                    }
                    if (index == 2)
                    {
                        speed = new Vector2(8, -2);
                    }
                    if (index == 3)
                    {
                        speed = new Vector2(7, -3);
                    }
                    if (index == 4)
                    {
                        speed = new Vector2(6, -4);
                    }
                    if (index == 5)
                    {
                        speed = new Vector2(5, -5);
                    }
                    if (index == 6)
                    {
                        speed = new Vector2(4, -6);
                    }
                    if (index == 7)
                    {
                        speed = new Vector2(3, -7);
                    }
                    if (index == 8)
                    {
                        speed = new Vector2(2, -8);
                    }
                    if (index == 9)
                    {
                        speed = new Vector2(1, -9);
                    }
                    if (index == 10)
                    {
                        speed = new Vector2(0, -10);
                    }
                    if (index == 11)
                    {
                        speed = new Vector2(-1, -9);
                    }
                    if (index == 12)
                    {
                        speed = new Vector2(-2, -8);
                    }
                    if (index == 13)
                    {
                        speed = new Vector2(-3, -7);
                    }
                    if (index == 14)
                    {
                        speed = new Vector2(-4, -6);
                    }
                    if (index == 15)
                    {
                        speed = new Vector2(-5, -5);
                    }
                    if (index == 16)
                    {
                        speed = new Vector2(-6, -4);
                    }
                    if (index == 17)
                    {
                        speed = new Vector2(-7, -3);
                    }
                    if (index == 18)
                    {
                        speed = new Vector2(-8, -2);
                    }
                    if (index == 19)
                    {
                        speed = new Vector2(-9, -1);
                    }
                    if (index == 20)
                    {
                        speed = new Vector2(-10, 0);
                    }
                    if (index == 21)
                    {
                        speed = new Vector2(-9, 1);
                    }
                    if (index == 22)
                    {
                        speed = new Vector2(-8, 2);
                    }
                    if (index == 23)
                    {
                        speed = new Vector2(-7, 3);
                    }
                    if (index == 24)
                    {
                        speed = new Vector2(-6, 4);
                    }
                    if (index == 25)
                    {
                        speed = new Vector2(-5, 5);
                    }
                    if (index == 26)
                    {
                        speed = new Vector2(-4, 6);
                    }
                    if (index == 27)
                    {
                        speed = new Vector2(-3, 7);
                    }
                    if (index == 28)
                    {
                        speed = new Vector2(-2, 8);
                    }
                    if (index == 29)
                    {
                        speed = new Vector2(-1, 9);
                    }
                    if (index == 30)
                    {
                        speed = new Vector2(0, 10);
                    }
                    if (index == 31)
                    {
                        speed = new Vector2(1, 9);
                    }
                    if (index == 32)
                    {
                        speed = new Vector2(2, 8);
                    }
                    if (index == 33)
                    {
                        speed = new Vector2(3, 7);
                    }
                    if (index == 34)
                    {
                        speed = new Vector2(4, 6);
                    }
                    if (index == 35)
                    {
                        speed = new Vector2(5, 5);
                    }
                    if (index == 36)
                    {
                        speed = new Vector2(6, 4);
                    }
                    if (index == 37)
                    {
                        speed = new Vector2(7, 3);
                    }
                    if (index == 38)
                    {
                        speed = new Vector2(8, 2);
                    }
                    if (index == 39)
                    {
                        speed = new Vector2(9, 1);
                    }

                    Shoot();
                    bulletTimer += fireRate;
                }
            }

            // Cooldowns are reduced after the action checks, one step per frame, so a value set
            // this frame already drops by one before the next frame.
            if (bulletTimer > 0)
            {
                bulletTimer--;
            }

            // furyTimer belongs to the Game but is counted down here.
            if (((Game1)Game).furyTimer > 0)
            {
                ((Game1)Game).furyTimer--;
            }

            if (smokeTimer > 0)
            {
                smokeTimer--;
            }

            if (bearTrapTimer > 0)
            {
                bearTrapTimer--;
            }

            // hitTimer counts upward from 1, so a hit's rumble stops once the count passes 20,
            // about 20 frames later.
            if (hitTimer > 0)
            {
                hitTimer++;

                if (hitTimer > 20)
                {
                    GamePad.SetVibration(Game1.currentPlayer, 0, 0);
                    hitTimer = 0;
                }
            }

            // Sprites move and collide after input has spawned new shots, so a shuriken thrown
            // this frame is moved and tested at once.
            UpdateSprites(gameTime);
            CheckPowerUpExpiration(gameTime);

            base.Update(gameTime);
        }
        /// <summary>
        /// Moves the player, then shurikens, then enemies along with their hit tests and boss
        /// attacks, then pickups. Lists are edited while being walked by index, so each RemoveAt is
        /// paired with a step back of the index so the next element is not skipped.
        /// </summary>
        protected void UpdateSprites(GameTime gameTime)
        {
            //Updates the players motion
            player.Update(gameTime, Game.GraphicsDevice.Viewport.Bounds);

            //Updates the motion of the bullets and checks if they have gone off screen
            for (int x = 0; x < bulletList.Count; x++)
            {
                Sprite bullet = bulletList[x];
                bullet.Update(gameTime, Game.GraphicsDevice.Viewport.Bounds);

                // A shuriken is dropped once it is above Height - 640 (y < 80 on a 720 px high
                // viewport) or when IsOutOfBounds reports it outside the viewport.
                if (bullet.GetPosition.Y < Game.GraphicsDevice.Viewport.Height - 640)
                {
                    //Removes the bullet if it has gone off screen
                    bulletList.RemoveAt(x);
                    x--;
                }
                else
                {
                    if (bullet.IsOutOfBounds(Game.GraphicsDevice.Viewport.Bounds))
                    {
                        bulletList.RemoveAt(x);
                        x--;
                    }
                }
            }

            //updates motion of enemies and checks if they have gone off screen or have collided with an arrow
            for (int e = 0; e < spriteList.Count; e++)
            {
                // status marks an enemy already destroyed by a shuriken so it cannot also hurt the
                // player this frame. exitLoop stops a second overlapping shuriken from scoring the
                // same enemy again.
                int status = 0;
                int exitLoop = 0;
                Sprite bigSprite = spriteList[e];
                bigSprite.Update(gameTime, Game.GraphicsDevice.Viewport.Bounds);

                for (int x = 0; x < bulletList.Count; x++)
                {
                    Sprite bullet = bulletList[x];
                    // AddScore reads spriteList[e] before the enemy is removed, so index e must
                    // still point at this enemy at that moment.
                    if (bullet.collisionRect.Intersects(bigSprite.collisionRect))
                    {
                        if (exitLoop < 1)
                        {
                            if (bullet.collisionCueName != null)
                                ((Game1)Game).PlayCue(bullet.collisionCueName);

                            ((Game1)Game).AddScore(spriteList[e].scoreValue);

                            lastPosition = bigSprite.GetPosition;

                            // A big demon (score 4) splits into two medium ones, and a medium
                            // demon (score 3) into three small ones, all at lastPosition. New
                            // enemies go on the end of spriteList, so this same loop moves and
                            // tests them later in the pass.
                            if (bigSprite.scoreValue == bigSpritePointValue)
                            {
                                for (int y = 0; y < 2; y++)
                                {
                                    SpawnMediumEnemy();
                                }
                            }

                            if (bigSprite.scoreValue == mediumSpritePointValue)
                            {
                                for (int y = 0; y < 3; y++)
                                {
                                    SpawnSmallEnemy();
                                }
                            }

                            // A boss hit counts toward nine. Below that, a replacement boss of the
                            // same type is spawned where the hit landed, so the boss appears to
                            // survive.
                            if (bigSprite.scoreValue == bossSpritePointValue)
                            {
                                bossHit++;
                                if (bossHit < 9)
                                    UpdateBossEnemy();
                            }

                            // Random.Next(10) returns 0 to 9, so a shuriken kill drops a pickup
                            // one time in ten.
                            int powerUpChance = ((Game1)Game).rnd.Next(10);

                            if (powerUpChance == 9)
                                SpawnPowerUp();
                           
                            // The enemy and the shuriken are both removed, and each index steps
                            // back. The shuriken loop keeps running, but exitLoop makes any later
                            // overlap do nothing.
                            spriteList.RemoveAt(e);
                            e--;
                            status = 1;
                            exitLoop = 1;
                            //Removes the arrow
                            bulletList.RemoveAt(x);
                            x--;

                            ((Game1)Game).NumberOfEnemysKilled();
                        }
                    }
                }

                //If the enemy hits player
                if (invincibleTimer <= 0)
                {
                    // Contact only hurts when the player is not invincible (the timer is 0 or -1)
                    // and the enemy was not shot this frame.
                    if (status < 1)
                    {
                        if (bigSprite.collisionRect.Intersects(player.collisionRect))
                        {
                            if (bigSprite.collisionCueName != null)
                                ((Game1)Game).PlayCue(bigSprite.collisionCueName);

                            // Contact starts a full rumble, counts the enemy as killed, removes
                            // one life (never below zero) and grants invTime frames of
                            // invincibility. It also splits or replaces the enemy as a shuriken
                            // kill would, but gives no score or pickup.
                            GamePad.SetVibration(Game1.currentPlayer, 1.0f, 1.0f);
                            hitTimer = 1;

                            ((Game1)Game).NumberOfEnemysKilled();

                            //Removes a life from the player
                            if (((Game1)Game).NumberLivesRemaining > 0)
                            {
                                ((Game1)Game).NumberLivesRemaining -= 1;
                            }

                            invincibleTimer = invTime;
                            lastPosition = bigSprite.GetPosition;

                            if (bigSprite.scoreValue == bigSpritePointValue)
                            {
                                for (int y = 0; y < 2; y++)
                                {
                                    SpawnMediumEnemy();
                                }
                            }
                            else if (bigSprite.scoreValue == mediumSpritePointValue)
                            {
                                for (int y = 0; y < 3; y++)
                                {
                                    SpawnSmallEnemy();
                                }
                            }

                            if (bigSprite.scoreValue == bossSpritePointValue)
                            {
                                bossHit++;
                                if (bossHit < 9)
                                    UpdateBossEnemy();
                            }

                            spriteList.RemoveAt(e);
                            e--;
                        }
                    }
                }


                // On every frame a boss is present, a point 125 px below it is recorded.
                // SpawnNewEnemy and BossAttack start their sprites from there.
                if (bigSprite.scoreValue == bossSpritePointValue)
                {
                    lastBossPosition = bigSprite.GetPosition;
                    lastBossPosition.Y += 125;

                    switch (currentBossType)
                    {
                        // The seeker boss counts down every frame and launches a seeker every 251
                        // frames, since the timer must pass below zero after being reset to 250.
                        case bossType.SeekerBoss:
                            attackTimer--;
                            if (attackTimer < 0)
                            {
                                attackTimer = bossAttackRate;
                                BossAttack();
                                ((Game1)Game).AddAttack();
                            }
                            break;
                        case bossType.BouncingBoss:
                            //no different attack than the other sprites
                            break;
                        // The dropping boss keeps counting down, but it strikes only when the
                        // timer is below zero and the player's X is within 20 px of the boss's X.
                        // A strike that is due therefore waits until the player lines up with the
                        // boss.
                        case bossType.DroppingBoss:
                            attackTimer--;
                            if ((player.GetPosition.X <= bigSprite.GetPosition.X + 20) & (player.GetPosition.X >= bigSprite.GetPosition.X - 20))
                            {
                                if (attackTimer < 0)
                                {
                                    attackTimer = bossDropRate;
                                    BossAttack();
                                }
                            }
                            break;
                    }
                }                
            }

            // Pickups are tested only against the player, and the powerUp code picks the effect: 1
            // large shuriken, 2 extra life, 3 smoke bomb, 4 bear trap, 10 boss lightning.
            for (int x = 0; x < powerUpList.Count; x++)
            {
                Sprite powerUp = powerUpList[x];

                powerUp.Update(gameTime, Game.GraphicsDevice.Viewport.Bounds);

                if (powerUp.collisionRect.Intersects(player.collisionRect))
                {
                    if (powerUp.powerUp == 1)
                    {
                        shurikenSizePowerUp = 300;
                        shurikenSize = .30f;
                        powerUpList.RemoveAt(x);
                        x--;
                        ((Game1)Game).PlayCue(powerUp.collisionCueName);
                    }

                    // Codes 2 to 4 are capped at 30 lives, 30 smoke bombs and 50 bear traps. At
                    // the cap the pickup stays in the list instead of being taken.
                    if (powerUp.powerUp == 2) //extra life
                    {
                        if (((Game1)Game).NumberLivesRemaining < 30)
                        {
                            ((Game1)Game).NumberLivesRemaining += 1;
                            powerUpList.RemoveAt(x);
                            x--;
                            ((Game1)Game).PlayCue(powerUp.collisionCueName);
                        }
                    }

                    if (powerUp.powerUp == 3)
                    {
                        if (((Game1)Game).smokeBombs < 30)
                        {
                            ((Game1)Game).smokeBombs++;
                            powerUpList.RemoveAt(x);
                            x--;
                            ((Game1)Game).PlayCue(powerUp.collisionCueName);
                        }
                    }

                    if (powerUp.powerUp == 4)
                    {
                        if (((Game1)Game).bearTraps < 50)
                        {
                            ((Game1)Game).bearTraps++;
                            powerUpList.RemoveAt(x);
                            x--;
                            ((Game1)Game).PlayCue(powerUp.collisionCueName);
                        }
                    }

                    // Code 10 is the dropping boss's lightning. Like enemy contact it rumbles,
                    // costs a life and grants invincibility, and it is ignored while the player is
                    // invincible.
                    if (powerUp.powerUp == 10)
                    {
                        if (invincibleTimer <= 0)
                        {
                            if (powerUp.collisionCueName != null)
                                ((Game1)Game).PlayCue(powerUp.collisionCueName);

                            GamePad.SetVibration(Game1.currentPlayer, 1.0f, 1.0f);
                            hitTimer = 1;

                            //Removes a life from the player
                            if (((Game1)Game).NumberLivesRemaining > 0)
                            {
                                ((Game1)Game).NumberLivesRemaining -= 1;
                            }

                            invincibleTimer = invTime;
                            powerUpList.RemoveAt(x);
                            x--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every pickup whose expire value has fallen below zero. Update calls it after
        /// UpdateSprites each frame.
        /// </summary>
        protected void CheckPowerUpExpiration(GameTime gameTime)
        {
            for (int x = 0; x < powerUpList.Count; x++)
            {
                Sprite powerUp = powerUpList[x];

                if (powerUp.expire < 0)
                {
                    powerUpList.RemoveAt(x);
                    x--;
                }
            }
        }

        /// <summary>
        /// Draw order sets layering: the player first, then enemies, shurikens and pickups on top,
        /// then the clock.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin();

            //draw the player
            player.Draw(gameTime, spriteBatch);

            //draw the enemy's
            foreach (Sprite drawSprite in spriteList)
                drawSprite.Draw(gameTime, spriteBatch);

            //draw the bullets
            foreach (Sprite drawSprite in bulletList)
                drawSprite.Draw(gameTime, spriteBatch);

            foreach (Sprite drawSprite in powerUpList)
                drawSprite.Draw(gameTime, spriteBatch);

            //draw the timer

            if (levelTimer.Seconds < 10)
            {
                // Minutes and seconds are padded to two digits, so 75 seconds left shows as Time:
                // 01:15.
                timerSeconds = "0" + levelTimer.Seconds;
            }
            else
            {
                timerSeconds = "" + levelTimer.Seconds;
            }

            if (levelTimer.Minutes < 10)
            {
                timerMinutes = "0" + levelTimer.Minutes;
            }
            else
            {
                timerMinutes = "" + levelTimer.Minutes;
            }

            timeLeft = "Time: " + timerMinutes + ":" + timerSeconds;

            // The clock is right-aligned: its measured width plus a 50 px margin is subtracted
            // from the viewport width, and it is drawn at y = 25.
            spriteBatch.DrawString(timeFont, timeLeft,
                new Vector2(Game.GraphicsDevice.Viewport.Width -
                timeFont.MeasureString(timeLeft).X - 50, 25),
                Color.DarkBlue);

            spriteBatch.End();

            base.Draw(gameTime);
        }

        private void ResetSpawnTime()
        {
            // With the starting bounds, the delay is 5000 to 14999 ms, since the upper bound is
            // exclusive.
            nextSpawnTime = ((Game1)Game).rnd.Next(enemySpawnMinMilliseconds, enemySpawnMaxMilliseconds);
        }

        /// <summary>
        /// Adds a shuriken at the shared position with the shared speed, scaled by shurikenSize.
        /// The caller must set position and speed first, as Update does before every call.
        /// </summary>
        void Shoot()
        {
            ((Game1)Game).PlayCue("Throw");
            bulletList.Add(new Bullet(
                Game.Content.Load<Texture2D>(@"images\shuriken"),
                position,
                new Point(200, 200),
                0,
                new Point(0, 0),
                new Point(0, 0),
                speed,
                "Roar",
                0,
                shurikenSize));
        }

        /// <summary>
        /// Drops a bear trap at the shared position and takes one from the stock. The trap goes
        /// into bulletList, so the enemy loop handles it like a shuriken, and it carries whatever
        /// the speed field last held.
        /// </summary>
        void Drop()
        {
            ((Game1)Game).PlayCue("BearTrap");
            bulletList.Add(new PowerUp(
                Game.Content.Load<Texture2D>(@"images\beartrap2"),
                position,
                new Point(600, 86),
                0,
                new Point(0, 0),
                new Point(0, 0),
                speed,
                "Roar",
                0,
                5000000,
                1,
                .15f));

            ((Game1)Game).bearTraps--;
        }

        //This populates the level with bad guys.
        public void Spawn()
        {
            //Boss levels are the last level of each round.
            if (((Game1)Game).subLevel == ((Game1)Game).bossLevel)
            {
                // On the boss level, the reinforcement delay is rolled again and the boss type is
                // chosen with equal odds. Then mainLevel big demons are added and the hit count is
                // cleared before the boss itself is placed.
                ResetSpawnTime();
                switch (((Game1)Game).rnd.Next(3))
                {
                    case 0:
                        currentBossType = bossType.SeekerBoss;
                        break;
                    case 1:
                        currentBossType = bossType.BouncingBoss;
                        break;
                    case 2:
                        currentBossType = bossType.DroppingBoss;
                        break;
                }

                for (int x = 0; x < ((Game1)Game).mainLevel; x++)
                {
                    SpawnEnemy();
                }

                bossHit = 0;

                // These locals hide the fields of the same names, so placing the boss leaves the
                // shared speed and position unchanged.
                Vector2 speed = Vector2.Zero;
                Vector2 position = Vector2.Zero;
                Point collisionOffset = new Point(184, 180);

                switch (currentBossType)
                {
                    // Seeker and dropping bosses start at y = 80 and move only sideways. They
                    // enter 209 px (collisionOffset.X + 25) from the left edge moving right, or
                    // the same distance from the right edge moving left.
                    case bossType.SeekerBoss:
                        collisionOffset = new Point(184, 180);
                        switch (((Game1)Game).rnd.Next(2))
                        {
                            case 0:
                                position = new Vector2(collisionOffset.X + 25,
                                    80);
                                speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed), 0);
                                break;
                            case 1:
                                position = new Vector2(Game.GraphicsDevice.PresentationParameters.BackBufferWidth - collisionOffset.X - 25,
                                    80);
                                speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)), 0);
                                break;
                        }

                        spriteList.Add(new BossSprite(
                            Game.Content.Load<Texture2D>(@"images\bossmist"),
                            position,
                            new Point(184, 180),
                            5,
                            new Point(0, 0),
                            new Point(0, 0),
                            speed,
                            "Hit",
                            bossSpritePointValue
                        ));

                        // attackTimer is reloaded so that the first seeker waits a full interval.
                        attackTimer = bossAttackRate;

                        break;
                    // The bouncing boss is built as a BigSprite. It starts at a random height from
                    // 95 up to BackBufferHeight - 220 and moves diagonally, and UpdateSprites
                    // gives it no attack of its own.
                    case bossType.BouncingBoss:
                        collisionOffset = new Point(184, 180);
                        switch (((Game1)Game).rnd.Next(2))
                        {
                            case 0:
                                position = new Vector2(collisionOffset.X + 25,
                                    ((Game1)Game).rnd.Next(95, Game.GraphicsDevice.PresentationParameters.BackBufferHeight - (collisionOffset.Y + 40)));
                                speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed), ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                                break;
                            case 1:
                                position = new Vector2(Game.GraphicsDevice.PresentationParameters.BackBufferWidth - collisionOffset.X - 25,
                                    ((Game1)Game).rnd.Next(95, Game.GraphicsDevice.PresentationParameters.BackBufferHeight - (collisionOffset.Y + 40)));
                                speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)), ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                                break;
                        }

                        spriteList.Add(new BigSprite(
                            Game.Content.Load<Texture2D>(@"images\bossspike"),
                            position,
                            new Point(187, 215),
                            5,
                            new Point(0, 0),
                            new Point(0, 0),
                            speed,
                            "Hit",
                            bossSpritePointValue
                        ));
                        break;
                    case bossType.DroppingBoss:
                        collisionOffset = new Point(184, 180);
                        switch (((Game1)Game).rnd.Next(2))
                        {
                            case 0:
                                position = new Vector2(collisionOffset.X + 25,
                                    80);
                                speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed), 0);
                                break;
                            case 1:
                                position = new Vector2(Game.GraphicsDevice.PresentationParameters.BackBufferWidth
                                    - collisionOffset.X - 25,
                                    80);
                                speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)), 0);
                                break;
                        }

                        spriteList.Add(new BossSprite(
                            Game.Content.Load<Texture2D>(@"images\bossshadow"),
                            position,
                            new Point(187, 183),
                            5,
                            new Point(0, 0),
                            new Point(0, 0),
                            speed,
                            "Hit",
                            bossSpritePointValue
                        ));

                        // The dropping boss's first strike can come after only bossDropRate
                        // frames.
                        attackTimer = bossDropRate;

                        break;
                }
            }
            else
            {
                // Ordinary levels start with currentLevelEnemies big demons.
                for (int x = 0; x < ((Game1)Game).currentLevelEnemies; x++)
                {
                    SpawnEnemy();
                }
            }
        }

        //This spawns the enemies at intervals.
        private void SpawnNewEnemy()
        {
            // A boss-level reinforcement is a big demon that starts at lastBossPosition with a
            // random diagonal speed, heading left or right and always downward.
            Vector2 speed = Vector2.Zero;
            Point collisionOffset = new Point(300, 300);

            switch (((Game1)Game).rnd.Next(2))
            {
                case 0:
                    speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed),
                        ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                    break;
                case 1:
                    speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)),
                        ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                    break;
            }

            // If the spawn point is within 300 px of the bottom, the stored lastBossPosition
            // itself is moved 200 px up before use.
            if (lastBossPosition.Y > Game.GraphicsDevice.PresentationParameters.BackBufferHeight - 300)
            {
                lastBossPosition.Y -= 200;
            }

            spriteList.Add(new BigSprite(
                        Game.Content.Load<Texture2D>(@"images\bigdemon"),
                        lastBossPosition,
                        new Point(125, 124),
                        5,
                        new Point(0, 0),
                        new Point(0, 0),
                        speed,
                        "Hit",
                        bigSpritePointValue
                        ));
        }

        //This spawns the enemies at the start of a level.
        private void SpawnEnemy()
        {
            // Places a big demon 155 px from the left edge heading right, or the same distance
            // from the right edge heading left. Its y is random from 90 up to BackBufferHeight -
            // 164, exclusive, which is 90 to 555 on a 720 px back buffer.
            Vector2 speed = Vector2.Zero;
            Vector2 position = Vector2.Zero;
            Point collisionOffset = new Point(125, 124);

            switch (((Game1)Game).rnd.Next(2))
            {
                case 0:
                    position = new Vector2(collisionOffset.X + 30,
                        ((Game1)Game).rnd.Next(90, Game.GraphicsDevice.PresentationParameters.BackBufferHeight - (collisionOffset.Y + 40)));
                    speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed),
                        ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                    break;
                case 1:
                    position = new Vector2(Game.GraphicsDevice.PresentationParameters.BackBufferWidth - collisionOffset.X - 30,
                        ((Game1)Game).rnd.Next(90, Game.GraphicsDevice.PresentationParameters.BackBufferHeight - (collisionOffset.Y + 40)));
                    speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)),
                        ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                    break;
            }
            spriteList.Add(new BigSprite(
                        Game.Content.Load<Texture2D>(@"images\bigdemon"),
                        position,
                        new Point(125, 124),
                        5,
                        new Point(0, 0),
                        new Point(0, 0),
                        speed,
                        "Hit",
                        bigSpritePointValue
                        ));
        }

        /// <summary>
        /// Spawns a medium demon where the last enemy was hit. It writes the shared speed field
        /// rather than a local.
        /// </summary>
        private void SpawnMediumEnemy()
        {
            switch (((Game1)Game).rnd.Next(2))
            {
                case 0:
                    speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed),
                        ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                    break;
                case 1:
                    speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)),
                        ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                    break;
            }
            spriteList.Add(new MediumSprite(
                        Game.Content.Load<Texture2D>(@"images\mediumdemon"),
                        lastPosition,
                        new Point(100, 108),
                        5,
                        new Point(0, 0),
                        new Point(0, 0),
                        speed,
                        "Hit",
                        mediumSpritePointValue
                        ));
        }

        /// <summary>
        /// Spawns a small demon at lastPosition and writes the shared speed field in the same way
        /// as SpawnMediumEnemy.
        /// </summary>
        private void SpawnSmallEnemy()
        {
            switch (((Game1)Game).rnd.Next(2))
            {
                case 0:
                    speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed),
                        ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                    break;
                case 1:
                    speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)),
                        ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                    break;
            }

            spriteList.Add(new SmallSprite(
                        Game.Content.Load<Texture2D>(@"images\smalldemon"),
                        lastPosition,
                        new Point(50, 49),
                        5,
                        new Point(0, 0),
                        new Point(0, 0),
                        speed,
                        "Hit",
                        smallSpritePointValue
                        ));
        }

        /// <summary>
        /// The seeker boss launches a Seeker from lastBossPosition with a fixed (3, 3) speed and a
        /// reference to this manager. The dropping boss puts a BossAttack into powerUpList with
        /// speed (0, 15) and code 10, so player contact is handled as damage. The bouncing boss has
        /// no case here.
        /// </summary>
        private void BossAttack()
        {
            switch (currentBossType)
            {
                case bossType.SeekerBoss:
                    switch (((Game1)Game).rnd.Next(2))
                    {
                        case 0:
                            speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed),
                                ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                            break;
                        case 1:
                            speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)),
                                ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                            break;
                    }

                    ((Game1)Game).PlayCue("Seaker");
                    // Seekers carry the small-demon score value, so a shuriken kill scores like a
                    // small demon and never splits.
                    spriteList.Add(new Seeker(
                        Game.Content.Load<Texture2D>(@"images\seeker"),
                        lastBossPosition,
                        new Point(50, 50),
                        5,
                        new Point(0, 0),
                        new Point(0, 0),
                        new Vector2(3,3),
                        "Hit",
                        smallSpritePointValue,
                        this
                        ));


                    break;
                case bossType.DroppingBoss:
                    ((Game1)Game).PlayCue("Lightning");
                    powerUpList.Add(new BossAttack(
                        Game.Content.Load<Texture2D>(@"images\bossattack"),
                        lastBossPosition,
                        new Point(40, 124),
                        5,
                        new Point(0, 0),
                        new Point(0, 0),
                        new Vector2(0, 15),
                        "Hit",
                        0,
                        1000,
                        10,
                        .80f
                        ));
                    break;
            }
        }

        /// <summary>
        /// Re-spawns the boss at lastPosition after a hit with a new random direction: sideways
        /// only for the seeker and dropping bosses, diagonal for the bouncing boss. It passes
        /// bossHit in both Point arguments where the first spawn passes (0, 0).
        /// </summary>
        private void UpdateBossEnemy()
        {
            switch (currentBossType)
            {
                case bossType.SeekerBoss:
                    switch (((Game1)Game).rnd.Next(2))
                    {
                        case 0:
                            speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed), 0);
                            break;
                        case 1:
                            speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)), 0);
                            break;
                    }

                    spriteList.Add(new BossSprite(
                        Game.Content.Load<Texture2D>(@"images\bossmist"),
                        lastPosition,
                        new Point(184, 180),
                        5,
                        new Point(bossHit, 0),
                        new Point(bossHit, 0),
                        speed,
                        "Hit",
                        bossSpritePointValue
                    ));

                    break;
                case bossType.BouncingBoss:
                    switch (((Game1)Game).rnd.Next(2))
                    {
                        case 0:
                            speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed),
                                ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                            break;
                        case 1:
                            speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)),
                                ((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed));
                            break;
                    }

                    spriteList.Add(new BigSprite(
                        Game.Content.Load<Texture2D>(@"images\bossspike"),
                        lastPosition,
                        new Point(187, 215),
                        5,
                        new Point(bossHit, 0),
                        new Point(bossHit, 0),
                        speed,
                        "Hit",
                        bossSpritePointValue
                    ));

                    break;
                case bossType.DroppingBoss:
                    switch (((Game1)Game).rnd.Next(2))
                    {
                        case 0:
                            speed = new Vector2(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed), 0);
                            break;
                        case 1:
                            speed = new Vector2(-(((Game1)Game).rnd.Next(enemyMinSpeed, enemyMaxSpeed)), 0);
                            break;
                    }
                    spriteList.Add(new BossSprite(
                        Game.Content.Load<Texture2D>(@"images\bossshadow"),
                        lastPosition,
                        new Point(187, 183),
                        5,
                        new Point(bossHit, 0),
                        new Point(bossHit, 0),
                        speed,
                        "Hit",
                        bossSpritePointValue
                    ));
                    break;
            }
        }

        private void SpawnPowerUp()
        {
            // The four pickups are equally likely. Each appears at lastPosition with the shared
            // speed and the code UpdateSprites checks.
            switch (((Game1)Game).rnd.Next(4))
            {
                case 0:
                    powerUpList.Add(new PowerUp(
                        Game.Content.Load<Texture2D>(@"images\shurikenpickup"),
                        lastPosition,
                        new Point(200, 200),
                        0,
                        new Point(0, 0),
                        new Point(0, 0),
                        speed,
                        "Pickup",
                        0,
                        750,
                        1,
                        .15f));
                    break;
                case 1:
                    powerUpList.Add(new PowerUp(
                        Game.Content.Load<Texture2D>(@"images\life"),
                        lastPosition,
                        new Point(200, 200),
                        0,
                        new Point(0, 0),
                        new Point(0, 0),
                        speed,
                        "LifePickup",
                        0,
                        750,
                        2,
                        .15f));
                    break;
                case 2:
                    powerUpList.Add(new PowerUp(
                        Game.Content.Load<Texture2D>(@"images\smokebomb"),
                        lastPosition,
                        new Point(147, 200),
                        0,
                        new Point(0, 0),
                        new Point(0, 0),
                        speed,
                        "Pickup",
                        0,
                        750,
                        3,
                        .15f));
                    break;
                case 3:
                    powerUpList.Add(new PowerUp(
                        Game.Content.Load<Texture2D>(@"images\beartrap"),
                        lastPosition,
                        new Point(188, 300),
                        0,
                        new Point(0, 0),
                        new Point(0, 0),
                        speed,
                        "Pickup",
                        0,
                        750,
                        4,
                        .15f));
                    break;
            }
        }


        //used to adjust the level difficutly by decreasing spawn times.
        protected void AdjustSpawnTimes(GameTime gameTime)
        {
            // Every 15000 ms of accumulated game time, both spawn bounds shrink by 100 ms while
            // the maximum is above 1000, then by 10 ms until the maximum reaches 500. From the
            // starting 15000 that is 140 large steps followed by 50 small ones.
            if (enemySpawnMaxMilliseconds > 500) //Not less than every .5 seconds.
            {
                timeSinceLastSpawnTimeChange += gameTime.ElapsedGameTime.Milliseconds;

                if (timeSinceLastSpawnTimeChange > nextSpawnTimeChange)
                {
                    // Subtracting instead of zeroing carries the leftover time toward the next
                    // change.
                    timeSinceLastSpawnTimeChange -= nextSpawnTimeChange;
                    if (enemySpawnMaxMilliseconds > 1000)
                    {
                        enemySpawnMaxMilliseconds -= 100;
                        enemySpawnMinMilliseconds -= 100;
                    }
                    else //change spawn time by small intervals 
                    {
                        enemySpawnMaxMilliseconds -= 10;
                        enemySpawnMinMilliseconds -= 10;
                    }
                }
            }
        }

        public void ClearBullets() //used when player dies
        {
            // Pairing RemoveAt(x) with x-- always removes index 0, so the loop runs until the list
            // is empty.
            for (int x = 0; x < bulletList.Count; x++)
            {
                bulletList.RemoveAt(x);
                x--;
            }
        }

        public void ClearPowerUps()
        {
            for (int x = 0; x < powerUpList.Count; x++)
            {
                powerUpList.RemoveAt(x);
                x--;
            }

            // Setting the counter to 1 makes the next Update end the large-shuriken effect and
            // restore the normal size.
            shurikenSizePowerUp = 1;
        }

        public void ClearSprites()
        {
            // Empties the enemy list with the same remove-first pattern as ClearBullets.
            for (int x = 0; x < spriteList.Count; x++)
            {
                spriteList.RemoveAt(x);
                x--;
            }
        }

        public void ClearLives()
        {
            for (int x = 0; x < livesList.Count; x++)
            {
                livesList.RemoveAt(x);
                x--;
            }
        }

        public void SetLivesSprite()
        {
            // Rebuilds one half-scale face icon per remaining life, 40 px apart starting at x = 10
            // and y = 35. Three lives give icons at x = 10, 50 and 90.
            ClearLives();
            for (int x = 0; x < ((Game1)Game).NumberLivesRemaining; x++)
            {
                int livesX = 10 + (x * 40);
                livesList.Add(new BigSprite(
                    Game.Content.Load<Texture2D>(@"Images//ninjaface"),
                    new Vector2(livesX, 35),
                    new Point(73, 70),
                    10,
                    new Point(0, 0),
                    new Point(0, 0),
                    Vector2.Zero,
                    null,
                    0,
                    .50f));
            }
        }

        public void setTime()
        {
            //reset playe rtimer
            levelSeconds = 90;
            levelTimer = TimeSpan.FromSeconds(levelSeconds);
        }

        public void SetPlayerPosition()
        {
            // Replaces the player with a new ninja sprite centred horizontally and 75 px above the
            // bottom, which also drops the smoke texture if it was in use.
            player = new UserControlledSprite(
                Game.Content.Load<Texture2D>("Images//ninja"),
                new Vector2(Game.GraphicsDevice.Viewport.Width / 2, (Game.GraphicsDevice.Viewport.Height - 75)),
                new Point(86, 100),
                10,
                new Point(0, 0),
                new Point(0, 0),
                new Vector2(6, 6));
        }

        public Vector2 GetPlayerPosition()
        {
            // This position is the reference point for shots, bear traps and the smoke-form swaps.
            return player.GetPosition;
        }
    }
}
