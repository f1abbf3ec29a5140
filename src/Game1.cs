/*
 * Runs the whole game shell as one state machine: Update reads the current player's gamepad and
 * advances currentGameState once per frame, and Draw renders whatever screen that state names, so
 * every screen change is just an assignment to currentGameState. Play itself is updated and drawn
 * by the SpriteManager component, which this class enables only while a level is running. The
 * public members NumberOfEnemysKilled, NumberLivesRemaining, AddScore and TimeUp are where kills,
 * deaths, score and time-outs move the state machine on. Screen changes animate by sliding
 * menuXPos 40 pixels per update or by stepping two alpha counters on a 0.035-second timer. High
 * scores live in two ten-entry lists, mirrored into static fields and read from or written to an
 * EasyStorage save device chosen when a player presses Start.
 */
namespace Mellaria
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    using EasyStorage;

    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// The gameplay component. Its Enabled and Visible flags are always switched together in
        /// this class, so outside play it neither updates nor draws.
        /// </summary>
        SpriteManager spriteManager;

        // Audio
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        /// <summary>
        /// The single background track. Every change of music fetches a new cue with GetCue,
        /// because an XACT cue that has been stopped cannot be played again.
        /// </summary>
        Cue trackCue;

        // Videos

        Video vid;
        /// <summary>
        /// Plays the splash video and then the intro video. Draw pulls the current frame into
        /// vidTexture and stretches it over vidRectangle, which is set to the full viewport each
        /// time a video starts.
        /// </summary>
        VideoPlayer vidPlayer;
        Texture2D vidTexture;
        Rectangle vidRectangle;

        //EasyStorage

        public static IAsyncSaveDevice SaveDevice;
        /// <summary>
        /// HighScores and HighScoresName are parallel lists, sorted best first, where index i of
        /// one belongs with index i of the other. SaveHighScores keeps both at exactly ten entries
        /// by inserting one and removing the eleventh.
        /// </summary>
        public static List<int> HighScores;
        public static List<String> HighScoresName;
        /// <summary>
        /// Frame countdown that makes the high-score text blink on the game-over screens. The
        /// countdown wraps from 0 to 80, and the text shows only while the value is above 40.
        /// </summary>
        int highScoreTimer = 5;
        /// <summary>
        /// Holds either an empty string or "New high score". SaveHighScores sets it at the end of
        /// each run, and the game-over screens read it.
        /// </summary>
        public String newHighScore = "";

        // Save files

        public static string ninjabread_save = "Ninjabreadmen_highscores";
        /// <summary>
        /// The save-file name above and this container name together locate the table on the save
        /// device, for both LoadHighScores and SaveHighScores.
        /// </summary>
        public static string containerName = "Ninjabreadmen_Save";
        /// <summary>
        /// One static field per rank, mirroring HighScores and HighScoresName. These are the exact
        /// values serialized: the scores fill lines one to ten of the save file and the names fill
        /// lines eleven to twenty. Their starting scores match the 1000-down-to-100 defaults that
        /// Initialize puts in the lists.
        /// </summary>
        public static int firstPlace = 1000;
        public static int secondPlace = 900;
        public static int thirdPlace = 800;
        public static int fourthPlace = 700;
        public static int fifthPlace = 600;
        public static int sixthPlace = 500;
        public static int seventhPlace = 400;
        public static int eighthPlace = 300;
        public static int ninthPlace = 200;
        public static int tenthPlace = 100;
        public static string firstPlaceName = "Alex";
        public static string secondPlaceName = "Alex";
        public static string thirdPlaceName = "Alex";
        public static string fourthPlaceName = "Alex";
        public static string fifthPlaceName = "Alex";
        public static string sixthPlaceName = "Alex";
        public static string seventhPlaceName = "Alex";
        public static string eighthPlaceName = "Alex";
        public static string ninthPlaceName = "Alex";
        public static string tenthPlaceName = "Alex";

        // Player

        public string playerName = "player1";
        /// <summary>
        /// Score of the run in progress. AddScore raises it, the next-level screen folds the time
        /// bonus into it, and every full reset returns it to 0.
        /// </summary>
        public int currentScore = 0;
        /// <summary>
        /// currentScore plus the time bonus. It is rebuilt every update on the next-level screen
        /// and copied back into currentScore when the next level starts.
        /// </summary>
        public static int totalScore = 0;
        /// <summary>
        /// Bonus from the level timer, derived on the next-level screen from the timeMin and
        /// timeSec parts below.
        /// </summary>
        private int timeBonus = 0;
        private int timeSec = 0;
        private int timeMin = 0;

        /// <summary>
        /// Stored fury uses, capped at 3 by NumberOfEnemysKilled. While furyTimer is above 0, the
        /// HUD draws this count in red.
        /// </summary>
        public int furySkills = 0;
        public int smokeBombs = 0;
        public int bearTraps = 0;
        public int furyTimer = 0;
        public int furyRate = 600;
        /// <summary>
        /// Kills toward the next fury, kept in the range 0 to 19. It also names the fury meter
        /// texture that Update loads, so a FuryMeter asset must exist for each value in that range.
        /// </summary>
        private int furyProgress = 0;

        /// <summary>
        /// Set to 1 when a trial copy ends at the boss limit. The game-over screens use it to
        /// choose the trial message, and a restart from game over clears it back to 0.
        /// </summary>
        private int trialMode = 0;

        // Fading values
        int mAlphaValue = 1;
        /// <summary>
        /// Cross-fade pair: mAlphaValue is the alpha of the incoming card and mAlphaValue2 that of
        /// the outgoing foreground. They move in opposite directions by mFadeIncrement each time
        /// the mFadeDelay countdown runs out.
        /// </summary>
        int mAlphaValue2 = 255;
        int mFadeIncrement = 10;
        /// <summary>
        /// Seconds left until the next fade step. After each step it is refilled to 0.035 rather
        /// than carrying the overshoot, so at 60 updates a second a step lands every third update
        /// (0.035 - 2 × 0.0167 is still above 0).
        /// </summary>
        double mFadeDelay = 0.035;

        // State
        GameState currentGameState = GameState.SplashScreen;
        /// <summary>
        /// The highlighted main-menu row. It is kept when leaving the menu, so the player returns
        /// to the row they left from.
        /// </summary>
        OptionState currentOptionState = OptionState.NewGame;
        /// <summary>
        /// Highlighted pause-menu row. PauseGame resets it to Resume every time play pauses, and
        /// ResumingPause reads it to decide between resuming and restarting.
        /// </summary>
        PauseState currentPauseState = PauseState.Resume;
        /// <summary>
        /// ControlState picks which how-to-play page is showing (controls or power-ups), and
        /// ControlScreenState says whether that screen is at rest or sliding.
        /// </summary>
        ControlState currentControlState = ControlState.Controls;
        ControlScreenState currentControlScreenState = ControlScreenState.Stopped;
        /// <summary>
        /// Drives the three-phase slide of the high-score and credits screens: in, wait, out.
        /// </summary>
        MenuFade currentMenuFade = MenuFade.Finished;

        // Fonts
        SpriteFont scoreFont;
        SpriteFont optionFont;

        //menus
        Texture2D menuTexture;
        Texture2D backgroundTexture;
        Texture2D foregroundTexture;
        Texture2D gameoverTexture;
        Texture2D nextLevelTexture;
        Texture2D hudTexture;
        Texture2D furyTexture;
        Texture2D powerUpsTexture;
        Texture2D controlsTexture;
        /// <summary>
        /// Horizontal slide offset in pixels, shared by every slide animation. The menu texture is
        /// drawn at x = menuXPos, and overlay text is offset by minus menuXPos or by 1280 minus
        /// menuXPos. It moves 40 per update, so a full 1280-pixel slide takes 32 updates.
        /// </summary>
        int menuXPos = 0;
        /// <summary>
        /// Scratch string reused for each menu label just before that label is measured and drawn.
        /// </summary>
        private  string lMain ="New Game";
        /// <summary>
        /// paused and gameover are further scratch strings, reassigned before each DrawString on
        /// the pause and game-over screens.
        /// </summary>
        string paused = "Paused";
        string gameover = "GameOver";
        /// <summary>
        /// Cooldown in updates after a menu move or selection. The end of Update counts it down to
        /// 0, and most menu input waits for 0. With optionRate at 15, that is a quarter second at
        /// XNA's default 60 updates a second.
        /// </summary>
        int optionTimer = 0;
        int optionRate = 15;
        /// <summary>
        /// The pad index that pressed Start. All menu and pause input, the rumble reset, the
        /// connection check and the signed-in gamer lookups use this one index.
        /// </summary>
        public static PlayerIndex currentPlayer;
        /// <summary>
        /// Last update's input states. Comparing against them is how a held button acts once
        /// instead of on every frame.
        /// </summary>
        KeyboardState previousKeyboardState;
        GamePadState previousGamePadState;


        // Level
        public int currentLevel = 1;
        /// <summary>
        /// Multiplier for the kill target: a level ends when the kill count reaches
        /// currentLevelEnemies × 9 + bossAttacks.
        /// </summary>
        public int currentLevelEnemies = 1;
        /// <summary>
        /// Extra kills added to the current level's target through AddAttack. Each level start and
        /// each reset sets it back to 0.
        /// </summary>
        public int bossAttacks = 0;
        /// <summary>
        /// mainLevel counts completed rounds. subLevel runs from 1 to bossLevel within a round, and
        /// a subLevel equal to bossLevel is the boss level.
        /// </summary>
        public int mainLevel = 0;
        public int subLevel = 1;
        public int bossLevel = 4;
        /// <summary>
        /// Kills in the current level. It goes back to 0 when the target is reached and whenever a
        /// level or run restarts.
        /// </summary>
        private int numberOfEnemysKilled = 0;
        private int numberLivesRemaining = 3;
        Random random;

        /// <summary>
        /// Shared Random behind every foreground pick. The setter is private, so other code can
        /// draw numbers from it but cannot replace it.
        /// </summary>
        public Random rnd
        {
            get { return random; }
            private set { random = value; }
        }

        /// <summary>
        /// Counts a kill without the target check and fury progress that NumberOfEnemysKilled
        /// performs.
        /// </summary>
        public void AddKill()
        {
            numberOfEnemysKilled++;
        }

        /// <summary>
        /// Raises the current level's kill target by 9, since the target is currentLevelEnemies × 9
        /// + bossAttacks.
        /// </summary>
        public void AddEnemy()
        {
            currentLevelEnemies++;
        }

        /// <summary>
        /// Raises the current level's kill target by exactly 1.
        /// </summary>
        public void AddAttack()
        {
            bossAttacks++;
        }

         /// <summary>
         /// Instance access to the static currentPlayer, for code that holds a Game1 reference.
         /// </summary>
         public PlayerIndex CurrentPlayer
        {
            get { return currentPlayer; }
        }
        

        /// <summary>
        /// Records one kill and, when the count equals the level's target, moves the game to the
        /// next level. In a fresh run the targets are: level 1 needs 9 kills, level 2 needs 18,
        /// level 3 needs 27, and boss level 4 needs 9 plus bossAttacks. The test is an equality, so
        /// the count has to meet the target exactly through this method.
        /// </summary>
        public void NumberOfEnemysKilled()
        {
            numberOfEnemysKilled++;
            // Example: with currentLevelEnemies at 2 and bossAttacks at 0 the target is 18, so the
            // 18th call enters this block.
            if (numberOfEnemysKilled == currentLevelEnemies*9 + bossAttacks)
            {
                // The count restarts for the new level before subLevel moves on.
                numberOfEnemysKilled = 0;
                subLevel++;
                // change to boss level or main level
                if (subLevel == bossLevel)
                {
                    // Reaching bossLevel (4) makes the next level the boss level. Its multiplier
                    // is 1 + mainLevel, so the first boss needs 9 kills plus bossAttacks.
                    soundBank.PlayCue("Cheer");
                    // Example: mainLevel 0 with subLevel 4 gives level 4, and mainLevel 1 with
                    // subLevel 4 gives level 8.
                    currentLevel = subLevel + (mainLevel * bossLevel);
                    currentLevelEnemies = 1 + mainLevel;

                    // Audio
                    trackCue = soundBank.GetCue("Menu");
                    // The menu cue plays over the between-level screens until the player presses A
                    // on the next-level card.
                    trackCue.Play();

                    //screen fading
                    mAlphaValue = 0;
                    // Starting the pair at 0 and 255 gives LoadingNextLevelScreen its start point;
                    // that state moves on once mAlphaValue reaches 255.
                    mAlphaValue2 = 255;

                    currentGameState = GameState.LoadingNextLevelScreen;
                    // Gameplay is frozen and hidden while the between-level screens run.
                    spriteManager.Enabled = false;
                    spriteManager.Visible = false;
                }
                // Beating the boss pushes subLevel past bossLevel. When subLevel equals bossLevel,
                // neither this branch nor the following else-if runs, so only the boss setup above
                // applies.
                if (subLevel > bossLevel)
                {
                    // A trial copy ends the run here instead of starting the next round.
                    if (Guide.IsTrialMode)
                    {
                        // This flag makes the game-over screens show the end-of-trial message.
                        trialMode = 1;
                        // The save runs before the state change, so newHighScore is already set
                        // when the game-over screen draws.
                        SaveHighScores();
                        mAlphaValue = 0;
                        mAlphaValue2 = 255;
                        // Enters the same fade to game over that losing the last life uses.
                        currentGameState = GameState.LoadingGameOver;
                        spriteManager.Enabled = false;
                        spriteManager.Visible = false;


                        // Indexing SignedInGamers by pad gives null when no profile is signed in
                        // on that pad, which the branches below rely on.
                        SignedInGamer player = Gamer.SignedInGamers[currentPlayer];
                       
                        // Player is null if not signed in
                        if (player != null)
                        {
                            // Can access the Live store?
                            if (player.IsSignedInToLive && player.Privileges.AllowPurchaseContent)
                            {

                                // Only a profile signed in to Live and allowed to buy content is
                                // sent to the marketplace. Every other case gets a message box.
                                Guide.ShowMarketplace(currentPlayer);
                            }
                            else
                            {
                                var buttons = new List<string> { "OK" };
                                // The message box is shown asynchronously with no callback, so the
                                // game-over fade carries on underneath it.
                                Guide.BeginShowMessageBox("Trial Completed", "You dont have privileges to buy this game", buttons, 0, MessageBoxIcon.None, null, null);
                            }
                        }
                        else
                        {
                               var buttons = new List<string> { "OK" };
                                Guide.BeginShowMessageBox("Trial Completed", "You must be signed into buy this game.", buttons, 0, MessageBoxIcon.None, null, null);
                        }
                    }
                    else
                    {
                        // Full game: start the next round with subLevel back at 1 and mainLevel up
                        // by one. Example: after the first boss, mainLevel 1 gives currentLevel 1
                        // + 4 = 5 and currentLevelEnemies 1 + 1 = 2, for a target of 18 kills.
                        soundBank.PlayCue("Cheer");
                        subLevel = 1;
                        mainLevel++;
                        currentLevel = subLevel + (mainLevel * bossLevel);
                        currentLevelEnemies = subLevel + mainLevel;
                        // Audio
                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();

                        //screen fading
                        mAlphaValue = 0;
                        mAlphaValue2 = 255;

                        currentGameState = GameState.LoadingNextLevelScreen;
                        spriteManager.Enabled = false;
                        spriteManager.Visible = false;
                    }

                }
                else if (subLevel < bossLevel)
                {
                    // Ordinary step between sub-levels. In the first round, level 2 gets
                    // multiplier 2 (18 kills) and level 3 gets multiplier 3 (27 kills). In a later
                    // round the multiplier is subLevel + mainLevel.
                    soundBank.PlayCue("Cheer");
                    currentLevel = subLevel + (mainLevel * bossLevel);
                    currentLevelEnemies = subLevel + mainLevel;
                    // Audio
                    trackCue = soundBank.GetCue("Menu");
                    trackCue.Play();
                    //screen fading
                    mAlphaValue = 0;
                    mAlphaValue2 = 255;
                    currentGameState = GameState.LoadingNextLevelScreen;
                    spriteManager.Enabled = false;
                    spriteManager.Visible = false;
                }
               
            }
            // Fury progress runs on every call, after the level check, including the call that
            // finished the level.
            furyProgress++;
            // Every 20 kills grant one fury, up to a stock of 3. At the cap, the progress still
            // wraps back to 0, so those 20 kills are not banked.
            if (furyProgress == 20)
            {
                if (furySkills < 3)
                {
                    furySkills++;
                }
                furyProgress = 0;
            }
        }
        /// <summary>
        /// Setting lives to exactly 0 ends the run: the death cue plays, scores are saved and the
        /// game-over fade begins. Any other value is stored with no side effect, so the run ends
        /// only when an assignment lands on 0.
        /// </summary>
        public int NumberLivesRemaining
        {
            get { return numberLivesRemaining; }
            set
            {
                numberLivesRemaining = value;

                if (numberLivesRemaining == 0)
                {
                    // Audio
                    trackCue = soundBank.GetCue("Death");
                    trackCue.Play();

                    // Saving first sets newHighScore before the game-over screens read it.
                    SaveHighScores();
                    //screen fading
                        mAlphaValue = 0;
                        mAlphaValue2 = 255;
                        currentGameState = GameState.LoadingGameOver;
                        spriteManager.Enabled = false;
                        spriteManager.Visible = false;
                }
            }
        }

        /// <summary>
        /// Requests a 1280 × 720 back buffer, which matches the 1280-pixel slide distance
        /// hard-coded throughout. The GamerServicesComponent must be registered for the Guide and
        /// signed-in gamer calls used later.
        /// </summary>
        public Game1()
            : base()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Created once here and reused for every random foreground choice.
            rnd = new Random();
            Components.Add(new GamerServicesComponent(this));

            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // SpriteManager is added before base.Initialize so that the base call initializes it
            // along with the other components. It starts disabled and hidden until a game begins.
            spriteManager = new SpriteManager(this);
            Components.Add(spriteManager);
            spriteManager.Enabled = false;
            spriteManager.Visible = false;
            // Player one owns input until a Start press on the start screen picks another pad.
            currentPlayer = PlayerIndex.One;
            vidPlayer = new VideoPlayer();

            // Default table of 1000, 900 and so on down to 100. LoadHighScores replaces it when
            // the save device holds a file.
            HighScores = new List<int>();
            for (int i = 0; i < 10; i++)
            {
                HighScores.Add(1000 - (i * 100));
            }

            // Ten matching default names keep the two lists the same length from the start.
            HighScoresName = new List<string>();
            for (int i = 0; i < 10; i++)
            {
                HighScoresName.Add("alex");
            }

          
            // SignedIn and SignedOut are static events, so they are subscribed once here for the
            // life of the game.
            SignedInGamer.SignedOut += new EventHandler<SignedOutEventArgs>(SignedInGamer_SignedOut);
            SignedInGamer.SignedIn += new EventHandler<SignedInEventArgs>(SignedInGamer_SignedIn);
        
            base.Initialize();


        }
        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {

            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // The XACT engine is created first; the wave bank and sound bank are bound to it, and
            // every cue is then played from the sound bank by name.
            audioEngine = new AudioEngine("Content\\Audio\\GameAudio.xgs");
            waveBank = new WaveBank(audioEngine, "Content\\Audio\\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Content\\Audio\\Sound Bank.xsb");

            // The splash video starts as soon as content loads. Update watches for it to stop
            // before moving on to the intro video.
            vid = Content.Load<Video>("Videos\\splash");
            vidRectangle = new Rectangle(GraphicsDevice.Viewport.X, GraphicsDevice.Viewport.Y, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            vidPlayer.Play(vid);


            // A menu cue is fetched but not played. The end of the intro, or skipping it, plays a
            // fresh one.
            trackCue = soundBank.GetCue("Menu");

            scoreFont = Content.Load<SpriteFont>(@"fonts\arial");
            optionFont = Content.Load<SpriteFont>(@"fonts\comic");
            menuTexture = Content.Load<Texture2D>(@"Backgrounds\menu");
            backgroundTexture = Content.Load<Texture2D>(@"Backgrounds\background");
            gameoverTexture = Content.Load<Texture2D>(@"Backgrounds\gameover");
            nextLevelTexture = Content.Load<Texture2D>(@"Backgrounds\nextlevel");
            // One of seven foreground textures, named 0 to 6, is picked at random. The same pick
            // is repeated whenever a run or level restarts.
            foregroundTexture = Content.Load<Texture2D>(@"Backgrounds\foreground\" + rnd.Next(7));
            hudTexture = Content.Load<Texture2D>(@"Backgrounds\hud");
            // The fury meter starts on frame 0. During loading and play, Update reloads the frame
            // named by furyProgress.
            furyTexture = Content.Load<Texture2D>(@"Backgrounds\FuryMeter\0");
            powerUpsTexture = Content.Load<Texture2D>(@"Backgrounds\PowerUp");
            controlsTexture = Content.Load<Texture2D>(@"Backgrounds\Control");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {

            // Input is read once per update. The switch below handles exactly one screen per
            // update, so a state assigned here is first handled on the next update.
            KeyboardState keyboardState = Keyboard.GetState();
            GamePadState gamePadState = GamePad.GetState(currentPlayer);

            switch (currentGameState)
            {
                case GameState.SplashScreen:

                    // When the splash video stops, the intro video starts with the same player and
                    // a freshly computed full-viewport rectangle.
                    if (vidPlayer.State == MediaState.Stopped)
                    {
                        vid = Content.Load<Video>("Videos\\intro");
                        vidRectangle = new Rectangle(GraphicsDevice.Viewport.X, GraphicsDevice.Viewport.Y, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
                        vidPlayer.Play(vid);
                        currentGameState = GameState.Intro;
                    }
                    break;

                case GameState.Intro:

                    // The intro either finishes on its own or is skipped with A or B on any of the
                    // four pads. Both routes reach the Start screen with the menu music playing.
                    if (vidPlayer.State == MediaState.Stopped)
                    {
                        currentGameState = GameState.Start;

                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();
                    }
                    // Each pad and button is checked separately. If several are pressed in one
                    // update, the later checks repeat the same transition and play Select again.
                    if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        vidPlayer.Stop();
                        optionTimer = optionRate;
                        currentGameState = GameState.Start;

                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();
                    }
                    if (GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        vidPlayer.Stop();
                        optionTimer = optionRate;
                        currentGameState = GameState.Start;

                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();
                    }
                    if (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        vidPlayer.Stop();
                        optionTimer = optionRate;
                        currentGameState = GameState.Start;

                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();
                    }
                    if (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        vidPlayer.Stop();
                        optionTimer = optionRate;
                        currentGameState = GameState.Start;

                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();
                    }
                    if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        vidPlayer.Stop();
                        optionTimer = optionRate;
                        currentGameState = GameState.Start;

                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();
                    }
                    if (GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        vidPlayer.Stop();
                        optionTimer = optionRate;
                        currentGameState = GameState.Start;

                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();
                    }
                    if (GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        vidPlayer.Stop();
                        optionTimer = optionRate;
                        currentGameState = GameState.Start;

                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();
                    }
                    if (GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        vidPlayer.Stop();
                        optionTimer = optionRate;
                        currentGameState = GameState.Start;

                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();
                    }
                    break;

                case GameState.Start:
                    // Whichever pad presses Start becomes currentPlayer. The checks run in pad
                    // order, so if two pads press in the same update, each one runs PromptMe and
                    // the higher-numbered pad is kept.
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        // PromptMe creates the save device here, before the menu, because New Game
                        // and High Scores both read from it.
                        PromptMe();
                        
                        currentGameState = GameState.Menu;
                        currentPlayer = PlayerIndex.One;

                    } if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        PromptMe();
                       
                        currentGameState = GameState.Menu;
                        currentPlayer = PlayerIndex.Two;

                    }
                    if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        PromptMe();
                        
                        currentGameState = GameState.Menu;
                        currentPlayer = PlayerIndex.Three;

                    }
                    if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed)
                    {
                        soundBank.PlayCue("Select");
                        PromptMe();
                       
                        currentGameState = GameState.Menu;
                        currentPlayer = PlayerIndex.Four;

                    }
                    break;

                case GameState.LoadingMenu:
                     // Quitting from pause arrives here with menuXPos at 1280. The menu slides in
                     // 40 pixels per update, and once it reaches 0 the run is reset and the menu
                     // takes over.
                     if (menuXPos > 0)
                    {
                        menuXPos -= 40;
                    }
                    else
                    {
                        // A new foreground is picked for the next run while the board is being
                        // reset.
                        foregroundTexture = Content.Load<Texture2D>(@"Backgrounds\foreground\" + rnd.Next(7));

                        numberLivesRemaining = 3;
                        numberOfEnemysKilled = 0;
                        currentScore = 0;
                        furyProgress = 0;
                        furySkills = 0;
                        mainLevel = 0;
                        subLevel = 1;
                        // With mainLevel 0 and subLevel 1, this gives level 1 and an enemy
                        // multiplier of 1, the same starting values every reset in this class
                        // uses.
                        currentLevel = subLevel + (mainLevel * bossLevel);
                        bossAttacks = 0;
                        currentLevelEnemies = subLevel + mainLevel;
                        smokeBombs = 0;
                        bearTraps = 0;
                        // SpriteManager's timer, bullets, sprites and power-ups are cleared
                        // through its own methods before it is disabled.
                        spriteManager.setTime();
                        spriteManager.ClearBullets();
                        spriteManager.ClearSprites();
                        spriteManager.ClearPowerUps();
                        currentGameState = GameState.Menu;
                        spriteManager.Enabled = false;
                        spriteManager.Visible = false;
                        optionTimer = optionRate;
                    }
                    
                    break;

                case GameState.Menu:
                   
                    // Each menu row handles its own confirm, back and up/down moves. The rows form
                    // a ring in the order NewGame, HighScore, Controls, Credits, Quit, so up from
                    // NewGame wraps to Quit and down from Quit wraps to NewGame.
                    switch (currentOptionState)
                    {
                        case OptionState.NewGame:
                            // Confirm and back wait for the cooldown and for the pad state to
                            // differ from last update's, so a press carried over from the previous
                            // screen is not taken as a selection.
                            if (optionTimer == 0)
                            {
                                if (gamePadState != previousGamePadState)
                                {
                                    if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                    {
                                        
                                        menuXPos = 0;
                                        // The menu music stops at once, LoadHighScores refreshes
                                        // the table from the save device, and LoadingGame then
                                        // slides the menu away from menuXPos 0.
                                        trackCue.Stop(AudioStopOptions.Immediate);
                                        soundBank.PlayCue("Select");
                                        LoadHighScores();
                                        currentGameState = GameState.LoadingGame;
                                    }
                                    if (GamePad.GetState(currentPlayer).Buttons.B == ButtonState.Pressed)
                                    {
                                        soundBank.PlayCue("Select");

                                        // B backs out to the press-start screen, where a Start
                                        // press picks the player and save device again.
                                        currentGameState = GameState.Start;
                                    }
                                    previousGamePadState = gamePadState;
                                }
                            }

                            // If they hit up and current option is at the end move to the end
                            if (optionTimer == 0)
                            {
                                // up
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y > 0 || (GamePad.GetState(currentPlayer).DPad.Up == ButtonState.Pressed))
                                {
                                    // Any upward stick deflection or D-pad up moves the selection.
                                    // optionTimer then blocks further moves for 15 updates, so a
                                    // held stick steps about four rows a second.
                                    soundBank.PlayCue("Move");
                                    currentOptionState = OptionState.Quit;
                                    optionTimer = optionRate;
                                }
                                // down
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y < 0 || (GamePad.GetState(currentPlayer).DPad.Down == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentOptionState = OptionState.HighScore;
                                    optionTimer = optionRate;
                                }
                            }
                            break;

                        case OptionState.HighScore:
                            if (optionTimer == 0)
                            {
                                if (gamePadState != previousGamePadState)
                                {
                                    
                                        if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                        {
                                            // The table is reloaded before the slide, so the
                                            // screen shows what is stored on the device.
                                            LoadHighScores();
                                            soundBank.PlayCue("Select");
                                            optionTimer = optionRate;
                                            menuXPos = 0;
                                            // menuXPos starts at 0, and the HighScore state's
                                            // FadingIn phase pushes it to 1280. This slides the
                                            // labels out to the left and the table in from the
                                            // right.
                                            currentMenuFade = MenuFade.FadingIn;
                                            currentGameState = GameState.HighScore;
                                        }
                                        if (GamePad.GetState(currentPlayer).Buttons.B == ButtonState.Pressed)
                                        {
                                            soundBank.PlayCue("Select");
                                            currentGameState = GameState.Start;
                                        }
                                        previousGamePadState = gamePadState;
                                    
                                }
                            }

                            if (optionTimer == 0)
                            {
                                // up
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y > 0 || (GamePad.GetState(currentPlayer).DPad.Up == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentOptionState = OptionState.NewGame;
                                    optionTimer = optionRate;
                                    
                                }
                                // down
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y < 0 || (GamePad.GetState(currentPlayer).DPad.Down == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentOptionState = OptionState.Controls;
                                    optionTimer = optionRate;
                                    
                                }
                            }
                            break;

                        case OptionState.Controls:
                            // The controls row has its own two-step state. Stopped takes input,
                            // and MovingRight slides the controls page in before
                            // GameState.Controls takes over.
                            switch (currentControlScreenState)
                            {
                                case ControlScreenState.Stopped:  
                                    if (optionTimer == 0)
                                    {
                                        if (gamePadState != previousGamePadState)
                                        {
                                            
                                            if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                            {
                                                soundBank.PlayCue("Select");
                                                optionTimer = optionRate;
                                                currentControlState = ControlState.Controls;


                                                // The controls page starts one screen to the right.
                                                // The MovingRight case below pulls it to 0, and the
                                                // Menu screen draws it meanwhile.
                                                menuXPos = 1280;
                                                currentControlScreenState = ControlScreenState.MovingRight;
                                            }
                                            if (GamePad.GetState(currentPlayer).Buttons.B == ButtonState.Pressed)
                                            {
                                                soundBank.PlayCue("Select");
                                                
                                                currentGameState = GameState.Start;
                                            }
                                            previousGamePadState = gamePadState;
                                        }
                                    }

                                    if (optionTimer == 0)
                                    {
                                        // up
                                        if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y > 0 || (GamePad.GetState(currentPlayer).DPad.Up == ButtonState.Pressed))
                                        {
                                            soundBank.PlayCue("Move");
                                            currentOptionState = OptionState.HighScore;
                                            optionTimer = optionRate;
                                        }
                                        // down
                                        if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y < 0 || (GamePad.GetState(currentPlayer).DPad.Down == ButtonState.Pressed))
                                        {
                                            soundBank.PlayCue("Move");
                                            currentOptionState = OptionState.Credits;
                                            optionTimer = optionRate;
                                        }
                                    }
                                    break;
                                case ControlScreenState.MovingRight:
                                    // 32 steps of 40 pixels bring the page from 1280 to 0. The
                                    // slide is then marked Stopped and control passes to
                                    // GameState.Controls.
                                    if (menuXPos > 0)
                                    {
                                        menuXPos -= 40;
                                    }
                                    else
                                    {
                                        currentControlScreenState = ControlScreenState.Stopped;
                                        currentGameState = GameState.Controls;
                                    }
                                    break;
                            }
                            break;
                            
                        case OptionState.Credits:
                            // Unlike the rows above, this row's confirm and back checks are not
                            // gated on optionTimer, only on the pad state changing.
                            if (gamePadState != previousGamePadState)
                            {

                                if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                {
                                    soundBank.PlayCue("Select");
                                    optionTimer = optionRate;
                                    menuXPos = 0;
                                    currentMenuFade = MenuFade.FadingIn;
                                    // Same entry as the high-score screen: start at menuXPos 0 and
                                    // let FadingIn slide the credits panel in.
                                    currentGameState = GameState.Credits;

                                }
                                if (GamePad.GetState(currentPlayer).Buttons.B == ButtonState.Pressed)
                                {
                                    soundBank.PlayCue("Select");
                                    optionTimer = optionRate;
                                    currentGameState = GameState.Start;
                                }
                                previousGamePadState = gamePadState;

                            }

                            if (optionTimer == 0)
                            {
                                // up
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y > 0 || (GamePad.GetState(currentPlayer).DPad.Up == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentOptionState = OptionState.Controls;
                                    optionTimer = optionRate;
                                }
                                // down
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y < 0 || (GamePad.GetState(currentPlayer).DPad.Down == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentOptionState = OptionState.Quit;
                                    optionTimer = optionRate;
                                }
                            }
                            break;

                        case OptionState.Quit:
                            // A exits the game, and B returns to the press-start screen. As with
                            // Credits, these checks do not wait for optionTimer.
                            if (gamePadState != previousGamePadState)
                            {
                                if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                {
                                    soundBank.PlayCue("Select");
                                    Exit();
                                }
                                if (GamePad.GetState(currentPlayer).Buttons.B == ButtonState.Pressed)
                                {
                                    soundBank.PlayCue("Select");
                                   
                                    optionTimer = optionRate;
                                    currentGameState = GameState.Start;
                                }
                                previousGamePadState = gamePadState;

                            }

                            if (optionTimer == 0)
                            {
                                // up
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y > 0 || (GamePad.GetState(currentPlayer).DPad.Up == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentOptionState = OptionState.Credits;
                                    optionTimer = optionRate;
                                }
                                // down
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y < 0 || (GamePad.GetState(currentPlayer).DPad.Down == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentOptionState = OptionState.NewGame;
                                    optionTimer = optionRate;
                                }
                            }
                            break;
                    }
                    break;

                

                case GameState.HighScore:
                    // MenuFade sequences this screen: FadingIn slides from menuXPos 0 to 1280,
                    // Finished waits for A, B or Start, and FadingOut slides back to 0 before
                    // returning to the menu.
                    switch (currentMenuFade)
                    {
                        case MenuFade.FadingIn:
                    if (menuXPos < 1280)
                    {
                        menuXPos += 40;


                    }
                    else
                    {
                        currentMenuFade = MenuFade.Finished;
                    }
                            break;
                        case MenuFade.Finished:
                            // All three buttons set the same FadingOut phase, so pressing two of
                            // them in one update still leaves only once.
                            if (optionTimer == 0)
                            {
                                if (gamePadState != previousGamePadState)
                                {

                                    if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                    {
                                        soundBank.PlayCue("Select");
                                        optionTimer = optionRate;

                                        currentMenuFade = MenuFade.FadingOut;
                                    }
                                    if (GamePad.GetState(currentPlayer).Buttons.B == ButtonState.Pressed)
                                    {
                                        soundBank.PlayCue("Select");
                                        optionTimer = optionRate;

                                        currentMenuFade = MenuFade.FadingOut;
                                    }
                                    if (GamePad.GetState(currentPlayer).Buttons.Start == ButtonState.Pressed)
                                    {
                                        soundBank.PlayCue("Select");
                                        optionTimer = optionRate;

                                        currentMenuFade = MenuFade.FadingOut;
                                    }
                                    previousGamePadState = gamePadState;

                                }
                            }
                            break;
                        case MenuFade.FadingOut:
                             if (menuXPos > 0)
                    {
                        menuXPos -= 40;


                    }
                    else
                    {
                        // currentOptionState was never changed, so the menu reopens on the High
                        // Scores row.
                        currentGameState = GameState.Menu;
                        currentMenuFade = MenuFade.Finished;
                    }
                        break;
                    }
                    break;

                case GameState.Controls:
                    // The two pages sit side by side: the controls page at x = menuXPos and the
                    // power-ups page at 1280 + menuXPos. The resting positions are menuXPos 0 for
                    // controls and -1280 for power-ups.
                    switch (currentControlScreenState)
                    {
                        case ControlScreenState.Stopped:
                            switch (currentControlState)
                            {
                                case ControlState.Controls:
                                    if (optionTimer == 0)
                                    {
                                        if (gamePadState != previousGamePadState)
                                        {

                                            // A pages forward and B pages back. The slide cases
                                            // below choose the target position from whichever page
                                            // is showing.
                                            if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                            {
                                                soundBank.PlayCue("Select");
                                                optionTimer = optionRate;
                                                currentControlScreenState = ControlScreenState.MovingRight;

                                            }
                                            if (GamePad.GetState(currentPlayer).Buttons.B == ButtonState.Pressed)
                                            {
                                                soundBank.PlayCue("Select");
                                                optionTimer = optionRate;
                                                currentControlScreenState = ControlScreenState.MovingLeft;
                                            }
                                            previousGamePadState = gamePadState;

                                        }
                                    }
                                    break;

                                case ControlState.PowerUps:
                                    if (optionTimer == 0)
                                    {
                                        if (gamePadState != previousGamePadState)
                                        {

                                            if (GamePad.GetState(currentPlayer).Buttons.B == ButtonState.Pressed)
                                            {
                                                soundBank.PlayCue("Select");
                                                optionTimer = optionRate;
                                                currentControlScreenState = ControlScreenState.MovingLeft;
                                            }
                                            if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                            {
                                                soundBank.PlayCue("Select");
                                                optionTimer = optionRate;
                                                currentControlScreenState = ControlScreenState.MovingRight;

                                            }
                                            previousGamePadState = gamePadState;

                                        }
                                    }
                                    break;

                            }
                            break;

                        // Forward slide: from the controls page, moving to -1280 shows power-ups.
                        // From power-ups, moving to -2560 takes both pages off the left edge and
                        // returns to the menu drawn beneath them.
                        case ControlScreenState.MovingRight:
                            switch (currentControlState)
                            {
                                case ControlState.Controls:
                                    if (menuXPos > -1280)
                                    {
                                        menuXPos -= 40;
                                    }
                                    else
                                    {
                                        currentControlScreenState = ControlScreenState.Stopped;
                                        currentControlState = ControlState.PowerUps;
                                    }
                                    break;

                                case ControlState.PowerUps:
                                    if (menuXPos > -2560)
                                    {
                                        menuXPos -= 40;
                                    }
                                    else
                                    {
                                        // currentControlState goes back to Controls so the next
                                        // visit opens on the first page.
                                        currentControlScreenState = ControlScreenState.Stopped;
                                        currentGameState = GameState.Menu;
                                        currentControlState = ControlState.Controls;
                                    }
                                    break;
                            }
                            break;

                        // Back slide: from controls, moving to 1280 pushes the page off the right
                        // edge and returns to the menu. From power-ups, moving back to 0 shows the
                        // controls page again.
                        case ControlScreenState.MovingLeft:
                            switch (currentControlState)
                            {
                                case ControlState.Controls:
                                    if (menuXPos < 1280)
                                    {
                                        menuXPos += 40;
                                    }
                                    else
                                    {
                                        currentControlScreenState = ControlScreenState.Stopped;
                                        currentGameState = GameState.Menu;
                                        currentControlState = ControlState.Controls;
                                    }
                                    break;

                                case ControlState.PowerUps:
                                    if (menuXPos < 0)
                                    {
                                        menuXPos += 40;
                                    }
                                    else
                                    {
                                        currentControlScreenState = ControlScreenState.Stopped;
                                        currentControlState = ControlState.Controls;
                                    }
                                    break;

                            }
                            break;

                    }
                    break;

                case GameState.Credits:
                    // Same slide-in, wait and slide-out sequence as the high-score screen, with
                    // the credits as the incoming panel.
                    switch (currentMenuFade)
                    {
                        case MenuFade.FadingIn:
                            if (menuXPos < 1280)
                            {
                                menuXPos += 40;


                            }
                            else
                            {
                                currentMenuFade = MenuFade.Finished;
                            }
                            break;
                        case MenuFade.Finished:
                            if (optionTimer == 0)
                            {
                                if (gamePadState != previousGamePadState)
                                {

                                    if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                    {
                                        soundBank.PlayCue("Select");
                                        optionTimer = optionRate;

                                        currentMenuFade = MenuFade.FadingOut;
                                    }
                                    if (GamePad.GetState(currentPlayer).Buttons.B == ButtonState.Pressed)
                                    {
                                        soundBank.PlayCue("Select");
                                        optionTimer = optionRate;

                                        currentMenuFade = MenuFade.FadingOut;
                                    }
                                    if (GamePad.GetState(currentPlayer).Buttons.Start == ButtonState.Pressed)
                                    {
                                        soundBank.PlayCue("Select");
                                        optionTimer = optionRate;

                                        currentMenuFade = MenuFade.FadingOut;
                                    }
                                    previousGamePadState = gamePadState;

                                }
                            }
                            break;
                        case MenuFade.FadingOut:
                            if (menuXPos > 0)
                            {
                                menuXPos -= 40;


                            }
                            else
                            {
                                currentGameState = GameState.Menu;
                                currentMenuFade = MenuFade.Finished;
                            }
                            break;
                    }
                    break;
           

                case GameState.LoadingNextLevelScreen:
                    // Cross-fade to the next-level card: each time 0.035 seconds have passed,
                    // mAlphaValue rises by 10 and mAlphaValue2 falls by 10. Starting from 0, the
                    // 26th step reaches 260, the first value at or above 255. Draw clamps both
                    // values into 0 to 255.
                    mFadeDelay -= gameTime.ElapsedGameTime.TotalSeconds;
                    if (mFadeDelay <= 0)
                    {
                        mFadeDelay = 0.035;
                        mAlphaValue += mFadeIncrement;
                        mAlphaValue2 -= mFadeIncrement;
                        if (mAlphaValue >= 255)
                            currentGameState = GameState.NextLevel;
                    }
                    break;

                case GameState.NextLevel:
                    // Time bonus: a level timer with any whole minutes counts as 60, its seconds
                    // part is added, and the sum is halved by integer division. Example: 1 minute
                    // 30 seconds gives (60 + 30) / 2 = 45, and 0 minutes 41 seconds gives 41 / 2 =
                    // 20.
                    if (spriteManager.levelTimer.Minutes > 0)
                    { timeMin = 60;}
                    else { timeMin = 0;}

                    timeSec = spriteManager.levelTimer.Seconds;

                    timeBonus = (timeMin + timeSec)/2;

                    // totalScore is rebuilt from currentScore on every update rather than added
                    // to, so lingering on this screen does not inflate it. currentScore itself is
                    // replaced only when the next level loads.
                    totalScore = timeBonus + currentScore;
                    
                    
                    
                    // A continues. The reverse fade is primed by swapping the alphas to 255 and 0,
                    // and a new foreground is picked for the coming level.
                    if (gamePadState != previousGamePadState)
                    {

                        if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                        {
                            trackCue.Stop(AudioStopOptions.Immediate);
                            soundBank.PlayCue("Select");

                            mAlphaValue = 255;
                            mAlphaValue2 = 0;

                            foregroundTexture = Content.Load<Texture2D>(@"Backgrounds\foreground\" + rnd.Next(7));

                            currentGameState = GameState.LoadingNextLevel;
                        }
                    }
                    break;

                case GameState.LoadingNextLevel:
                    // Reverse cross-fade: mAlphaValue falls from 255 by 10 per step while
                    // mAlphaValue2 rises. The 26th step takes mAlphaValue to -5, and the level
                    // begins.
                    mFadeDelay -= gameTime.ElapsedGameTime.TotalSeconds;
                    if (mFadeDelay <= 0)
                    {
                        mFadeDelay = 0.035;
                        mAlphaValue -= mFadeIncrement;
                        mAlphaValue2 += mFadeIncrement;
                        if (mAlphaValue <= 0)
                        {
                            // Reload and start level stuff
                            backgroundTexture = Content.Load<Texture2D>(@"Backgrounds\background");
                            // Per-level setup: the bonus is folded into the score, boss attacks
                            // and the fury timer clear, bullets and power-ups are removed, enemies
                            // spawn and the player is placed. SpriteManager's timers get fixed
                            // starting values before play resumes.
                            spriteManager.bearTrapTimer = 20;

                            
                            currentScore =  totalScore;
                            spriteManager.Enabled = true;
                            spriteManager.Visible = true;
                            bossAttacks = 0;

                            furyTimer = 0;
                            spriteManager.setTime();
                            spriteManager.ClearBullets();
                            spriteManager.ClearPowerUps();
                            spriteManager.Spawn();
                            spriteManager.SetPlayerPosition();
                            trackCue.Stop(AudioStopOptions.Immediate);
                            spriteManager.invincibleTimer = 60;
                            currentGameState = GameState.InGame;
                        }
                    }
                    break;

                case GameState.TimeUp:
                    // Retries the same level after a time-out. TimeUp() has already taken the
                    // life; score, level and fury carry over, while the kill count, boss attacks
                    // and all sprites reset.
                    if (gamePadState != previousGamePadState)
                    {
                        if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                        {
                            soundBank.PlayCue("Select");
                            trackCue.Stop(AudioStopOptions.Immediate); 
                             backgroundTexture = Content.Load<Texture2D>(@"Backgrounds\background");
                            spriteManager.Enabled = true;
                            spriteManager.Visible = true;
                            numberOfEnemysKilled = 0;
                            bossAttacks = 0;
                            furyTimer = 0;
                            spriteManager.setTime();
                            spriteManager.ClearBullets();
                            spriteManager.ClearSprites();
                            spriteManager.ClearPowerUps();
                            spriteManager.Spawn();
                            spriteManager.SetPlayerPosition();
                            spriteManager.invincibleTimer = 60; 
                            currentGameState = GameState.InGame;
                        }
                    }
                    break;

                case GameState.LoadingGame:
                    // The fury meter is loaded here because the HUD is drawn under the sliding
                    // menu. ContentManager caches assets by name, so after the first load each
                    // call returns the texture already in memory.
                    furyTexture = Content.Load<Texture2D>(@"Backgrounds\FuryMeter\" + furyProgress);
                    // The menu slides right from 0 to 1280, uncovering the HUD and play field.
                    // Play starts once the menu is fully off screen.
                    if (menuXPos < 1280)
                    {
                        menuXPos += 40;
                    }
                    else
                    {
                        spriteManager.Enabled = true;
                        spriteManager.Visible = true;
                        spriteManager.setTime();
                        spriteManager.Spawn();
                        spriteManager.SetPlayerPosition();
                        spriteManager.invincibleTimer = 60;
                        currentPauseState = PauseState.Resume;
                        currentGameState = GameState.InGame;
                    }
                    break;

                case GameState.InGame:
                    // Keeps the HUD meter in step with furyProgress during play.
                    furyTexture = Content.Load<Texture2D>(@"Backgrounds\FuryMeter\" + furyProgress);

                    // Opening the Guide overlay pauses the game, so play does not continue behind
                    // it.
                    if (Guide.IsVisible)
                    {
                        PauseGame();
                    }
                    break;

                case GameState.LoadingGameOver:
                    // Same 0.035-second, 10-per-step fade as the next-level screen, this time
                    // towards the game-over card. Both losing the last life and the end of a trial
                    // start it at 0 and 255.
                    mFadeDelay -= gameTime.ElapsedGameTime.TotalSeconds;
                    if (mFadeDelay <= 0)
                    {
                        mFadeDelay = 0.035;
                        mAlphaValue += mFadeIncrement;
                        mAlphaValue2 -= mFadeIncrement;
                        if (mAlphaValue >= 255)
                            currentGameState = GameState.GameOver;
                    }
                    break;

                case GameState.GameOver:
                    GamePad.SetVibration(currentPlayer, 0f, 0f);
                    // highScoreTimer counts down and wraps from 0 to 80. Draw's test of above 40
                    // then shows the high-score text for 40 updates (80 to 41) and hides it for 40
                    // (40 to 1).
                    highScoreTimer--;
                    if (highScoreTimer == 0)
                    {
                        highScoreTimer = 80;
                    }

                    if (gamePadState != previousGamePadState)
                    {
                        
                    
                        // A resets the run to its starting values and starts the menu music.
                        // currentScore is kept until EndingGame finishes, so the score stays
                        // visible during the slide, and trialMode clears here.
                        if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                        {
                            trackCue.Stop(AudioStopOptions.Immediate);
                            soundBank.PlayCue("Select");
                            
                            backgroundTexture = Content.Load<Texture2D>(@"Backgrounds\background");
                            foregroundTexture = Content.Load<Texture2D>(@"Backgrounds\foreground\" + rnd.Next(7));
                            numberLivesRemaining = 3;
                            numberOfEnemysKilled = 0;
                            furyProgress = 0;
                            furySkills = 0;
                            mainLevel = 0;
                            furyTimer = 0;
                            subLevel = 1;
                            currentLevel = subLevel + (mainLevel * bossLevel);
                            currentLevelEnemies = subLevel + mainLevel;
                            bossAttacks = 0;
                            smokeBombs = 0;
                            bearTraps = 0;
                            trialMode = 0;
                            spriteManager.setTime();
                            spriteManager.ClearBullets();
                            spriteManager.ClearSprites();
                            spriteManager.ClearPowerUps();
                            spriteManager.invincibleTimer = 60;
                            trackCue = soundBank.GetCue("Menu");
                            trackCue.Play();
                            currentGameState = GameState.EndingGame;
                        }
                    }
                    break;

                case GameState.EndingGame:
                    // The menu texture slides in over the game-over card from the offset left when
                    // play began or resumed. When the offset reaches 0, the score clears and the
                    // menu takes input.
                    if (menuXPos > 0)
                    {
                        menuXPos -= 40;
                    }
                    else
                    {
                        currentScore = 0;
                        currentGameState = GameState.Menu;
                    }
                    break;

                case GameState.LoadingPause:
                    // The menu music starts only if the current cue has stopped, so a track that
                    // is already playing is not replaced.
                    if (trackCue.IsStopped)
                    {
                        trackCue = soundBank.GetCue("Menu");
                        trackCue.Play();
                    }
                    // PauseGame set menuXPos to 1280. The pause labels are drawn at minus
                    // menuXPos, so they travel in from the left until the offset reaches 0.
                    if (menuXPos > 0)
                    {
                        menuXPos -= 40;
                    }
                    else
                    {
                        currentGameState = GameState.Paused;
                    }
                    break;

                case GameState.Paused:
                    // Rumble on the current player's pad is cleared on every update while paused.
                    GamePad.SetVibration(currentPlayer, 0f, 0f);
                    // Pause state options
                     
                    if (!Guide.IsVisible)
                    {
                        // Pause input is ignored while the Guide overlay is open. The three rows
                        // form a ring in the order Resume, Restart, Quit.
                        switch (currentPauseState)
                    { 
                        case PauseState.Restart:
                            // Restart and Resume both go through ResumingPause. The row kept in
                            // currentPauseState decides what happens when that slide ends.
                            if (gamePadState != previousGamePadState)
                            {
                                // A button - equal to hitting "Select"
                                if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                {
                                    // Play Audio
                                    soundBank.PlayCue("Select");

                                    currentGameState = GameState.ResumingPause;
                                }
                            }

                            if (optionTimer == 0)
                            {
                                // up
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y > 0 || (GamePad.GetState(currentPlayer).DPad.Up == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentPauseState = PauseState.Resume;
                                    optionTimer = optionRate;
                                }
                                // down
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y < 0 || (GamePad.GetState(currentPlayer).DPad.Down == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentPauseState = PauseState.Quit;
                                    optionTimer = optionRate;
                                }
                            }
                            break;

                        case PauseState.Resume:
                            if (gamePadState != previousGamePadState)
                            {
                                // A button - equal to hitting "Select"
                                if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                {
                                    // Play Audio
                                    soundBank.PlayCue("Select");

                                    currentGameState = GameState.ResumingPause;
                                }
                            }

                            if (optionTimer == 0)
                            {
                                // up
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y > 0 || (GamePad.GetState(currentPlayer).DPad.Up == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentPauseState = PauseState.Quit;
                                    optionTimer = optionRate;
                                }
                                // down
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y < 0 || (GamePad.GetState(currentPlayer).DPad.Down == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentPauseState = PauseState.Restart;
                                    optionTimer = optionRate;
                                }
                            }
                            break;

                        case PauseState.Quit:
                            // Quit goes to LoadingMenu with menuXPos at 1280, so the menu slides
                            // in and resets the run there.
                            if (gamePadState != previousGamePadState)
                            {
                                // A button - equal to hitting "Select"
                                if (GamePad.GetState(currentPlayer).Buttons.A == ButtonState.Pressed)
                                {
                                    // Play Audio
                                    soundBank.PlayCue("Select");

                                    menuXPos = 1280;
                                    currentGameState = GameState.LoadingMenu;
                                }
                            }

                            if (optionTimer == 0)
                            {
                                // up
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y > 0 || (GamePad.GetState(currentPlayer).DPad.Up == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentPauseState = PauseState.Restart;
                                    optionTimer = optionRate;
                                }
                                // down
                                if (GamePad.GetState(currentPlayer).ThumbSticks.Left.Y < 0 || (GamePad.GetState(currentPlayer).DPad.Down == ButtonState.Pressed))
                                {
                                    soundBank.PlayCue("Move");
                                    currentPauseState = PauseState.Resume;
                                    optionTimer = optionRate;
                                }
                            }
                            break;

                    }
                    }
                    break;

                case GameState.ResumingPause:
                    // The pause labels slide off to the left as menuXPos grows from 0 to 1280, and
                    // then the chosen action runs.
                    if (menuXPos < 1280)
                    {
                        menuXPos += 40;
                    }
                    else
                    {

                         switch (currentPauseState)
                        { 
                            // Full restart of the run with a new foreground. Play starts at once,
                            // without the loading slide used by New Game.
                            case PauseState.Restart:
                                trackCue.Stop(AudioStopOptions.Immediate); 
                                soundBank.PlayCue("Select"); 
                                foregroundTexture = Content.Load<Texture2D>(@"Backgrounds\foreground\" + rnd.Next(7)); 
                                numberLivesRemaining = 3; 
                                numberOfEnemysKilled = 0; 
                                currentScore = 0; 
                                furyProgress = 0; 
                                furySkills = 0;
                                mainLevel = 0;
                                subLevel = 1; 
                                currentLevel = subLevel + (mainLevel * bossLevel); 
                                bossAttacks = 0; 
                                currentLevelEnemies = subLevel + mainLevel; smokeBombs = 0; bearTraps = 0; 
                                spriteManager.setTime(); 
                                spriteManager.ClearBullets(); 
                                spriteManager.ClearSprites();
                                spriteManager.ClearPowerUps();
                                spriteManager.Enabled = true;
                                spriteManager.Visible = true;
                                spriteManager.setTime();
                                spriteManager.Spawn();
                                spriteManager.SetPlayerPosition();
                                spriteManager.invincibleTimer = 60; 
                                currentGameState = GameState.InGame;
                                break;
                            // Resume keeps the run exactly as it was. The pause music stops,
                            // bearTrapTimer is set to 20 and the sprite manager is re-enabled.
                            case PauseState.Resume:
                                // Audio
                                trackCue.Stop(AudioStopOptions.Immediate);
                                spriteManager.bearTrapTimer = 20;
                                currentGameState = GameState.InGame;
                                spriteManager.Enabled = true;
                                spriteManager.Visible = true;
                                break;
                        }
                    }
                    break;
            }

            // XACT requires AudioEngine.Update every frame for cues to advance and finish.
            audioEngine.Update();

            // The cooldown counts down after the state handlers. A value of 15 set during this
            // update reads 14 on the next one and reaches 0 after 15 updates.
            if (optionTimer > 0)
            {
                optionTimer--;
            }

            // Stored last, so every handler in the next update compares against this update's
            // input.
            previousGamePadState = gamePadState;
            previousKeyboardState = keyboardState;

            // base.Update runs the components, so SpriteManager updates after the state logic
            // above, and only while it is enabled.
            base.Update(gameTime);
        }
        /// <summary>
        /// Draws the screen for currentGameState. base.Draw at the end then draws the enabled,
        /// visible components, so during play SpriteManager's sprites appear over the background
        /// and HUD drawn here.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            string textToDraw;

            switch (currentGameState)
            {
                case GameState.SplashScreen:
                    // Each frame takes the video player's current frame and stretches it over the
                    // viewport-sized rectangle set when the video started.
                    GraphicsDevice.Clear(Color.AliceBlue);
                    vidTexture = vidPlayer.GetTexture();
                    
                    spriteBatch.Begin();
                    spriteBatch.Draw(vidTexture, vidRectangle, Color.White);
                    spriteBatch.End();
                    break;

                case GameState.Intro:
                    GraphicsDevice.Clear(Color.AliceBlue);
                    vidTexture = vidPlayer.GetTexture();
                    spriteBatch.Begin();
                    spriteBatch.Draw(vidTexture, vidRectangle, Color.White);
                    spriteBatch.End();
                    break;

                case GameState.Start:
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(menuTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    textToDraw = "Press Start";
                    // Centred by measuring the text and subtracting half its size, then moved 200
                    // pixels below the centre.
                    spriteBatch.DrawString(optionFont, textToDraw, new Vector2(GraphicsDevice.Viewport.Width / 2 - (optionFont.MeasureString(textToDraw).X / 2), GraphicsDevice.Viewport.Height / 2 - (optionFont.MeasureString(textToDraw).Y / 2) + 200), Color.White);

                    spriteBatch.End();
                    break;
                // The paused scene stays underneath while the menu texture slides in from x =
                // menuXPos. The option labels, drawn at minus menuXPos, arrive from the left at
                // the same pace.
                case GameState.LoadingMenu:
                    {
                        GraphicsDevice.Clear(Color.AliceBlue);
                        spriteBatch.Begin();
                        spriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0); 
                        spriteBatch.Draw(foregroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                        paused = "Paused";
                        spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((scoreFont.MeasureString(paused).Y / 2f) + 80f)), Color.White);
                    
                        // A disconnected pad replaces the pause options with a reconnect prompt.
                        // Only the current player's pad is checked.
                        if (GamePad.GetState(currentPlayer).IsConnected == true)
                        {
                            switch (currentPauseState)
                            {
                                // The selected row is drawn blue and the others white. The rows
                                // sit 60 pixels apart, starting at the vertical centre.
                                case PauseState.Resume:
                                    paused = "Resume";
                                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.Blue);
                                     paused = "Restart";
                                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.White);
                                     paused = "Quit";
                                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.White);
                                    break;

                                case PauseState.Restart:
                                     paused = "Resume";
                                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.White);
                                     paused = "Restart";
                                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.Blue);
                                     paused = "Quit";
                                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.White);
                                    break;

                                case PauseState.Quit:
                                     paused = "Resume";
                                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.White);
                                     paused = "Restart";
                                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.White);
                                     paused = "Quit";
                                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.Blue);
                                    break;
                            }
                        }
                        else
                        {
                            paused = "Please reconnect the joypad you were using";
                            spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - (optionFont.MeasureString(paused).X / 2f), GraphicsDevice.Viewport.Height / 2 - optionFont.MeasureString(paused).Y), Color.WhiteSmoke);
                        }

                        spriteBatch.Draw(menuTexture, new Rectangle(menuXPos, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);

                        // Labels sit 80 pixels left of centre and 50 pixels apart, from 20 to 220
                        // below centre. The vertical offset uses scoreFont's line height even
                        // though optionFont draws the text.
                        lMain = "New Game";
                        spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.White);
                        lMain = "High Scores";
                        spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.SaddleBrown);
                        lMain = "How To Play";
                        spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.SaddleBrown);
                        lMain = "Credits";
                        spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.SaddleBrown);
                        lMain = "Quit";
                        spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.SaddleBrown);
                        spriteBatch.End();
                        break;
          
                
                    }
                 
                // Each row case redraws all five labels with only the selected one in white, so
                // the label layout must stay identical across the cases.
                case GameState.Menu:
                    {
                        GraphicsDevice.Clear(Color.AliceBlue);
                        spriteBatch.Begin();
                        spriteBatch.Draw(menuTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                        lMain = "New Game";


                        switch (currentOptionState)
                        {
                            case OptionState.NewGame:
                               lMain = "New Game";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.White);
                               lMain = "High Scores";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.SaddleBrown);
                               lMain = "How To Play";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.SaddleBrown);
                               lMain = "Credits";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.SaddleBrown);
                               lMain = "Quit";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.SaddleBrown);
                               break;

                            case OptionState.HighScore:
                               lMain = "New Game";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.SaddleBrown);
                               lMain = "High Scores";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.White);
                               lMain = "How To Play";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.SaddleBrown);
                               lMain = "Credits";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.SaddleBrown);
                               lMain = "Quit";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.SaddleBrown);
                               break;

                            case OptionState.Controls:
                               lMain = "New Game";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.SaddleBrown);
                               lMain = "High Scores";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.SaddleBrown);
                               lMain = "How To Play";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.White);
                               lMain = "Credits";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.SaddleBrown);
                               lMain = "Quit";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.SaddleBrown);
                              // While the controls page slides in, it is drawn here in the Menu
                              // state, because GameState.Controls begins only when the slide ends.
                              if (currentControlScreenState == ControlScreenState.MovingRight)
                                {
                                    spriteBatch.Draw(controlsTexture, new Rectangle(menuXPos, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);

                                    spriteBatch.DrawString(optionFont, "controls", new Vector2(200 + menuXPos, 250), Color.SaddleBrown);
                                }
                               break;

                            case OptionState.Credits:
                               lMain = "New Game";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.SaddleBrown);
                               lMain = "High Scores";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.SaddleBrown);
                               lMain = "How To Play";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.SaddleBrown);
                               lMain = "Credits";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.White);
                               lMain = "Quit";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.SaddleBrown);
                               break;

                            case OptionState.Quit:
                               lMain = "New Game";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.SaddleBrown);
                               lMain = "High Scores";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.SaddleBrown);
                               lMain = "How To Play";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.SaddleBrown);
                               lMain = "Credits";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.SaddleBrown);
                               lMain = "Quit";
                               spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.White);
                               break;
         
                        }

                        spriteBatch.End();

                        break;
                    }

                // The labels move left by menuXPos while the table, offset by 1280 minus menuXPos,
                // moves in from the right. At menuXPos 1280 the table sits centred.
                case GameState.HighScore:
                {
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(menuTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    lMain = "New Game";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.SaddleBrown);
                    lMain = "High Scores";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.White);
                    lMain = "How To Play";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.SaddleBrown);
                    lMain = "Credits";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.SaddleBrown);
                    lMain = "Quit";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.SaddleBrown);

                    textToDraw = "Top 10 High Scores";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 20), Color.White, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    // high scores
                    if (HighScores != null)
                    {
                        // Rows sit 20 pixels apart, starting 50 below centre. Entries with a score
                        // of 0 are skipped but keep their row position.
                        for (int i = 0; i < 10; i++)
                        {
                            if (HighScores[i] != 0)
                            {
                                textToDraw = HighScoresName[i] + " - " + HighScores[i];
                                spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 50 + (i * 20)), Color.SaddleBrown, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);
                            }
                        }
                    }

                    spriteBatch.End();

                    break;
                }

                // Both pages are drawn every frame at fixed offsets from menuXPos: the controls
                // page at menuXPos and the power-ups page one screen to its right.
                case GameState.Controls:
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(menuTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    lMain = "New Game";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.SaddleBrown);
                    lMain = "High Scores";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.SaddleBrown);
                    lMain = "How To Play";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.White);
                    lMain = "Credits";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.SaddleBrown);
                    lMain = "Quit";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.SaddleBrown);

                    spriteBatch.Draw(controlsTexture, new Rectangle(menuXPos, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);

                    spriteBatch.DrawString(optionFont, "controls", new Vector2(200 + menuXPos, 250), Color.SaddleBrown);
                    spriteBatch.Draw(powerUpsTexture, new Rectangle(1280 + menuXPos, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);

                    spriteBatch.DrawString(optionFont, "Power Ups", new Vector2(1480 + menuXPos, 250), Color.SaddleBrown);

                    spriteBatch.End();
                

                    break;


                case GameState.TimeUp:
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();

                    spriteBatch.Draw(gameoverTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    
                    // Shown after TimeUp() took a life; A on this screen restarts the same level
                    // from Update.
                    textToDraw = "You ran out of time";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2(GraphicsDevice.Viewport.Width / 2 - scoreFont.MeasureString(textToDraw).X / 2f, GraphicsDevice.Viewport.Height / 2 - scoreFont.MeasureString(textToDraw).Y / 2f), Color.Red);
                    textToDraw = "(Press A to retry)";
                    spriteBatch.DrawString(optionFont, textToDraw, new Vector2(GraphicsDevice.Viewport.Width / 2 - optionFont.MeasureString(textToDraw).X / 2f, GraphicsDevice.Viewport.Height / 2 - optionFont.MeasureString(textToDraw).Y / 2f + 70), Color.Black);
                    spriteBatch.End();

                    break;

                // Background opaque, the next-level card at mAlphaValue and the foreground at
                // mAlphaValue2. The clamps keep the overshoot values of 260 and -5 inside 0 to
                // 255.
                case GameState.LoadingNextLevelScreen:
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), Color.White);
                    spriteBatch.Draw(nextLevelTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), new Color(255, 255, 255, MathHelper.Clamp(mAlphaValue, 0, 255)));

                    spriteBatch.Draw(foregroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), new Color(255, 255, 255, MathHelper.Clamp(mAlphaValue2, 0, 255)));
                    spriteBatch.End();
                    break;

                case GameState.NextLevel:
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(nextLevelTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                       
                    // Shows the level, the score before the bonus, the bonus and the total
                    // computed in Update, because currentScore is replaced only when the next
                    // level loads.
                    textToDraw = "You are now on level " + currentLevel;
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2(GraphicsDevice.Viewport.Width / 2 - scoreFont.MeasureString(textToDraw).X / 2f, GraphicsDevice.Viewport.Height / 2 - scoreFont.MeasureString(textToDraw).Y / 2f - 60), Color.Red);
                    textToDraw = "You have saved " + currentScore + " civilians";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2(GraphicsDevice.Viewport.Width / 2 - scoreFont.MeasureString(textToDraw).X / 2f, GraphicsDevice.Viewport.Height / 2 - scoreFont.MeasureString(textToDraw).Y / 2f + 40), Color.Red);
                    textToDraw = "And because of the speed in which you did it " + timeBonus + " more managed to escape";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2(GraphicsDevice.Viewport.Width / 2 - scoreFont.MeasureString(textToDraw).X / 2f, GraphicsDevice.Viewport.Height / 2 - scoreFont.MeasureString(textToDraw).Y / 2f + 80), Color.Red);
                    textToDraw = "Total civilians saved so far: " + totalScore;
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2(GraphicsDevice.Viewport.Width / 2 - scoreFont.MeasureString(textToDraw).X / 2f, GraphicsDevice.Viewport.Height / 2 - scoreFont.MeasureString(textToDraw).Y / 2f + 140), Color.Red);
                    textToDraw = "(Press A to continue)";
                    spriteBatch.DrawString(optionFont, textToDraw, new Vector2(GraphicsDevice.Viewport.Width / 2 - optionFont.MeasureString(textToDraw).X / 2f, GraphicsDevice.Viewport.Height / 2 - optionFont.MeasureString(textToDraw).Y / 2f + 250), Color.Black);


                    spriteBatch.End();
                    break;

                case GameState.LoadingNextLevel:
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), Color.White);

                     spriteBatch.Draw(nextLevelTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), new Color(255, 255, 255, MathHelper.Clamp(mAlphaValue, 0, 255))); 
                     spriteBatch.Draw(foregroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), new Color(255, 255, 255, MathHelper.Clamp(mAlphaValue2, 0, 255)));

                    spriteBatch.End();
                    break;

                // The HUD and play field are drawn in full with the menu texture on top at x =
                // menuXPos, so sliding to 1280 uncovers the game.
                case GameState.LoadingGame:
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    spriteBatch.Draw(foregroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    spriteBatch.Draw(hudTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, 80), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    // The fury meter texture is stretched into a fixed 84 × 24 box beside its
                    // label.
                    spriteBatch.Draw(furyTexture, new Rectangle(480, 50, 84, 24), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);

                    spriteBatch.DrawString(scoreFont, "Civilians Saved: " + currentScore, new Vector2(40, 25), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(scoreFont, "Ninjabread Ingredients: " + numberLivesRemaining, new Vector2(40, 50), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(scoreFont, "Current Level: " + currentLevel, new Vector2(370, 25), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(scoreFont, "Fury Meter: ", new Vector2(370, 50), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(scoreFont, "Smoke Bombs X " + smokeBombs, new Vector2(620, 25), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    // The fury count turns red while furyTimer is above 0.
                    if (furyTimer > 0)
                    {
                        spriteBatch.DrawString(scoreFont, "Furys X " + furySkills, new Vector2(620, 50), Color.Red, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    }
                    else
                    {
                        spriteBatch.DrawString(scoreFont, "Furys X " + furySkills, new Vector2(620, 50), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    }
                    spriteBatch.DrawString(scoreFont, "Bear Traps X " + bearTraps, new Vector2(870, 25), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
        
                    
                     spriteBatch.Draw(menuTexture, new Rectangle(menuXPos, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);

                     lMain = "New Game";
                     spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.White);

                     lMain = "High Scores";

                     spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.SaddleBrown);

                     lMain = "How To Play";

                     spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.SaddleBrown);

                     lMain = "Credits";

                     spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.SaddleBrown);

                     lMain = "Quit";

                     spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.SaddleBrown);

                    spriteBatch.End();
                    break;

                case GameState.InGame:
                    // Background, foreground and the 80-pixel HUD strip are drawn here; the
                    // sprites come from SpriteManager in base.Draw afterwards.
                    GraphicsDevice.Clear(Color.White);
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    spriteBatch.Draw(foregroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    spriteBatch.Draw(hudTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, 80), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    spriteBatch.Draw(furyTexture, new Rectangle(480, 50, 84, 24), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);

                    spriteBatch.DrawString(scoreFont, "Civilians Saved: " + currentScore, new Vector2(40, 25), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(scoreFont, "Ninjabread Ingredients: " + numberLivesRemaining, new Vector2(40, 50), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(scoreFont, "Current Level: " + currentLevel, new Vector2(370, 25), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(scoreFont, "Fury Meter: ", new Vector2(370, 50), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.DrawString(scoreFont, "Smoke Bombs X " + smokeBombs, new Vector2(620, 25), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    if (furyTimer > 0)
                    {
                        spriteBatch.DrawString(scoreFont, "Furys X " + furySkills, new Vector2(620, 50), Color.Red, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    }
                    else
                    {
                        spriteBatch.DrawString(scoreFont, "Furys X " + furySkills, new Vector2(620, 50), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
                    }
                    spriteBatch.DrawString(scoreFont, "Bear Traps X " + bearTraps, new Vector2(870, 25), Color.DarkBlue, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 1f);
        
                    
                    
                    spriteBatch.End();
                    break;
                // Background opaque, the game-over card fading in at mAlphaValue and the
                // foreground fading out at mAlphaValue2, both clamped as on the next-level fade.
                case GameState.LoadingGameOver:
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), Color.White);

                     spriteBatch.Draw(gameoverTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), new Color(255, 255, 255, MathHelper.Clamp(mAlphaValue, 0, 255))); 
                     spriteBatch.Draw(foregroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), new Color(255, 255, 255, MathHelper.Clamp(mAlphaValue2, 0, 255)));

                    spriteBatch.End();
                    break;

                case GameState.GameOver:
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(gameoverTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    // Top line: the trial message when trialMode is set and the game is still a
                    // trial, nothing when trialMode is 0, and newHighScore when trialMode is set
                    // but the game is no longer a trial.
                    gameover = newHighScore;
                    //Trial Mode code
                    if (trialMode > 0)
                    {
                        if (Guide.IsTrialMode)
                        {
                            gameover = ("End of trial mode - purchase the full game to get past level 4");
                        }
                    }
                    else { gameover = ""; }
                    spriteBatch.DrawString(optionFont, gameover, new Vector2((GraphicsDevice.Viewport.Width / 2) - (optionFont.MeasureString(gameover).X / 2f), (GraphicsDevice.Viewport.Height / 4) - (optionFont.MeasureString(gameover).Y / 2f)), Color.Crimson);
                    // Blinks the high-score line with highScoreTimer, visible only while the timer
                    // is above 40.
                    if (highScoreTimer > 40)
                    {
                        gameover = newHighScore;
                    }
                    else
                    { gameover = ""; }
                    spriteBatch.DrawString(scoreFont, gameover, new Vector2((GraphicsDevice.Viewport.Width / 2) - (scoreFont.MeasureString(gameover).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(gameover).Y / 2f) - 40), Color.Crimson);
                    gameover = "Game Over!";
                    spriteBatch.DrawString(optionFont, gameover, new Vector2((GraphicsDevice.Viewport.Width / 2) - (optionFont.MeasureString(gameover).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (optionFont.MeasureString(gameover).Y / 2f)), Color.Red);
                    gameover = "Your last stand helped save " + currentScore + " civilians";
                    spriteBatch.DrawString(scoreFont, gameover, new Vector2((GraphicsDevice.Viewport.Width / 2) - (scoreFont.MeasureString(gameover).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(gameover).Y / 2f) + 40), Color.SaddleBrown);
                    gameover = "(Press A to continue)";
                    spriteBatch.DrawString(scoreFont, gameover, new Vector2((GraphicsDevice.Viewport.Width / 2) - (scoreFont.MeasureString(gameover).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(gameover).Y / 2f) + 70), Color.SaddleBrown);
                    spriteBatch.End();
                    break;
                // Same game-over card as above, with the menu texture and labels sliding in over
                // it as menuXPos falls to 0.
                case GameState.EndingGame:
                    
                    GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(gameoverTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    gameover = newHighScore;
                    //Trial Mode code
                    if (trialMode > 0)
                    {
                        if (Guide.IsTrialMode)
                        {
                            gameover = ("End of trial mode - purchase the full game to get past level 4");
                        }
                    }
                    else { gameover = ""; }
                    spriteBatch.DrawString(optionFont, gameover, new Vector2((GraphicsDevice.Viewport.Width / 2) - (optionFont.MeasureString(gameover).X / 2f), (GraphicsDevice.Viewport.Height / 4) - (optionFont.MeasureString(gameover).Y / 2f)), Color.Crimson);
                    if (highScoreTimer > 40)
                    {
                        gameover = newHighScore;
                    }
                    else
                    { gameover = ""; }
                    spriteBatch.DrawString(scoreFont, gameover, new Vector2((GraphicsDevice.Viewport.Width / 2) - (scoreFont.MeasureString(gameover).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(gameover).Y / 2f) - 40), Color.Crimson);
                    gameover = "Game Over!";
                    spriteBatch.DrawString(optionFont, gameover, new Vector2((GraphicsDevice.Viewport.Width / 2) - (optionFont.MeasureString(gameover).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (optionFont.MeasureString(gameover).Y / 2f)), Color.Red);
                    gameover = "Your last stand helped save " + currentScore + " civilians";
                    spriteBatch.DrawString(scoreFont, gameover, new Vector2((GraphicsDevice.Viewport.Width / 2) - (scoreFont.MeasureString(gameover).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(gameover).Y / 2f) + 40), Color.SaddleBrown);
                    gameover = "(Press A to continue)";
                    spriteBatch.DrawString(scoreFont, gameover, new Vector2((GraphicsDevice.Viewport.Width / 2) - (scoreFont.MeasureString(gameover).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(gameover).Y / 2f) + 70), Color.SaddleBrown);

                    spriteBatch.Draw(menuTexture, new Rectangle(menuXPos, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);

                    lMain = "New Game";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.White);

                    lMain = "High Scores";

                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.SaddleBrown);

                    lMain = "How To Play";

                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.SaddleBrown);

                    lMain = "Credits";

                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.SaddleBrown);

                    lMain = "Quit";

                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.SaddleBrown);

                    spriteBatch.End();
                    break;
                // Background and foreground stay in place, and the pause labels are offset by
                // minus menuXPos so they arrive from the left.
                case GameState.LoadingPause:
                    
                
                    GraphicsDevice.Clear(Color.Chocolate);
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    spriteBatch.Draw(foregroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    paused = "Paused";
                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80 - menuXPos, ((scoreFont.MeasureString(paused).Y / 2f) + 80f)), Color.White);

                    
                    if (GamePad.GetState(currentPlayer).IsConnected == true)
                    {
                        switch (currentPauseState)
                        {
                            case PauseState.Resume:
                                paused = "Resume";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.Blue);
                                paused = "Restart";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.White);
                                paused = "Quit";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.White);
                                break;

                            case PauseState.Restart:
                                paused = "Resume";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.White);
                                paused = "Restart";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.Blue);
                                paused = "Quit";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.White);
                                break;

                            case PauseState.Quit:
                                paused = "Resume";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.White);
                                paused = "Restart";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.White);
                                paused = "Quit";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.Blue);
                                break;
                        }
                    }
                    else
                    {
                        paused = "Please reconnect the joypad you were using";
                        spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - (optionFont.MeasureString(paused).X / 2f) - menuXPos, GraphicsDevice.Viewport.Height / 2 - optionFont.MeasureString(paused).Y), Color.WhiteSmoke);
                    }
                     

                    spriteBatch.End();
                    
                    break;

                // The resting pause screen. menuXPos is 0 here because LoadingPause hands over
                // only at 0, so the offset in the reconnect prompt has no effect.
                case GameState.Paused:
                    GraphicsDevice.Clear(Color.Chocolate);
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    spriteBatch.Draw(foregroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    paused = "Paused";
                    spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((scoreFont.MeasureString(paused).Y / 2f) + 80f)), Color.White);
                    
                    if (GamePad.GetState(currentPlayer).IsConnected == true)
                    {
                        switch (currentPauseState)
                        {
                            case PauseState.Resume:
                                paused = "Resume";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.Blue);
                                paused = "Restart";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.White);
                                paused = "Quit";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.White);
                                break;

                            case PauseState.Restart:
                                paused = "Resume";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.White);
                                paused = "Restart";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.Blue);
                                paused = "Quit";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.White);
                                break;

                            case PauseState.Quit:
                                paused = "Resume";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.White);
                                paused = "Restart";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.White);
                                paused = "Quit";
                                spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - 80, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.Blue);
                                break;
                        }
                    }
                    else
                    {
                        paused = "Please reconnect the joypad you were using";
                        spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - (optionFont.MeasureString(paused).X / 2f) - menuXPos, GraphicsDevice.Viewport.Height / 2 - optionFont.MeasureString(paused).Y), Color.WhiteSmoke);
                    }
                     

                    spriteBatch.End();
                    break;

                // Same layout as the pause screen, with the labels moving off to the left as
                // menuXPos grows to 1280.
                case GameState.ResumingPause:
                    GraphicsDevice.Clear(Color.Chocolate);
                    spriteBatch.Begin();
                    spriteBatch.Draw(backgroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    spriteBatch.Draw(foregroundTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    paused = "Paused";
                     spriteBatch.DrawString(optionFont, paused, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, ((scoreFont.MeasureString(paused).Y / 2f) + 80f)), Color.White);

                    
                    if (GamePad.GetState(currentPlayer).IsConnected == true)
                    {
                        switch (currentPauseState)
                        {
                            case PauseState.Resume:
                                paused = "Resume";
                                 spriteBatch.DrawString(optionFont, paused, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.Blue);
                                paused = "Restart";
                                 spriteBatch.DrawString(optionFont, paused, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.White);
                                paused = "Quit";
                                 spriteBatch.DrawString(optionFont, paused, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.White);
                                break;

                            case PauseState.Restart:
                                paused = "Resume";
                                 spriteBatch.DrawString(optionFont, paused, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.White);
                                paused = "Restart";
                                 spriteBatch.DrawString(optionFont, paused, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.Blue);
                                paused = "Quit";
                                 spriteBatch.DrawString(optionFont, paused, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.White);
                                break;

                            case PauseState.Quit:
                                paused = "Resume";
                                 spriteBatch.DrawString(optionFont, paused, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f))), Color.White);
                                paused = "Restart";
                                spriteBatch.DrawString(optionFont, paused, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 60)), Color.White);
                                paused = "Quit";
                                spriteBatch.DrawString(optionFont, paused, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, ((GraphicsDevice.Viewport.Height / 2 - (scoreFont.MeasureString(paused).Y / 2f)) + 120)), Color.Blue);
                                break;
                        }
                    }
                    else
                    {
                        paused = "Please reconnect the joypad you were using";
                        spriteBatch.DrawString(optionFont, paused, new Vector2(GraphicsDevice.Viewport.Width / 2 - (optionFont.MeasureString(paused).X / 2f) - menuXPos, GraphicsDevice.Viewport.Height / 2 - optionFont.MeasureString(paused).Y), Color.WhiteSmoke);
                    }
                     

                    spriteBatch.End();
                    break;

                // The credits panel enters from the right at 1280 minus menuXPos while the menu
                // labels leave to the left. Headings are white, entries brown, spaced 20 to 30
                // pixels apart.
                case GameState.Credits:
                 GraphicsDevice.Clear(Color.AliceBlue);
                    spriteBatch.Begin();
                    spriteBatch.Draw(menuTexture, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                    lMain = "New Game";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 20f), Color.SaddleBrown);
                    lMain = "High Scores";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 70f), Color.SaddleBrown);
                    lMain = "How To Play";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 120f), Color.SaddleBrown);
                    lMain = "Credits";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 170f), Color.White);
                    lMain = "Quit";
                    spriteBatch.DrawString(optionFont, lMain, new Vector2((GraphicsDevice.Viewport.Width / 2) - 80 - menuXPos, (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(lMain).Y / 2f) + 220f), Color.SaddleBrown);

                    textToDraw = "Programing";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 20), Color.White, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    textToDraw = "Alex Reed";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 40), Color.SaddleBrown, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    textToDraw = "Art";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 70), Color.White, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    textToDraw = "Robin Hale & Alex Reed";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 90), Color.SaddleBrown, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    textToDraw = "Sound & Music";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 120), Color.White, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    textToDraw = "http://www.freesfx.co.uk/";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 140), Color.SaddleBrown, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    textToDraw = "Alex Reed, Robin Hale & Casey Lane";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 160), Color.SaddleBrown, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    textToDraw = "Special Thanks";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 190), Color.White, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    textToDraw = "Everyone who helped test the game";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 210), Color.SaddleBrown, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    textToDraw = "More games coming soon! www.games-studio.example for latest news";
                    spriteBatch.DrawString(scoreFont, textToDraw, new Vector2((GraphicsDevice.Viewport.Width / 2) + 1280 - menuXPos - (scoreFont.MeasureString(textToDraw).X / 2f), (GraphicsDevice.Viewport.Height / 2) - (scoreFont.MeasureString(textToDraw).Y / 2f) + 240), Color.White, 0f, Vector2.Zero, 1, SpriteEffects.None, 1);

                    spriteBatch.End();
                    break;
            }
            // Draws the enabled and visible components after this screen's own sprite batch has
            // ended.
            base.Draw(gameTime);

        }

        
        /// <summary>
        /// Reads the save file, if the selected device holds one, as ten score lines followed by
        /// ten name lines, the order SaveHighScores writes. If there is no file, the lists keep
        /// their current values. Each score line goes through int.Parse, which throws on a line
        /// that is not a number or on a missing line.
        /// </summary>
        private static void LoadHighScores()
        {
            // SaveDevice must already exist at this point; PromptMe creates it when a player
            // presses Start.
            if (SaveDevice.FileExists(containerName, ninjabread_save) == true)
            {
                // load 

                SaveDevice.Load(containerName, ninjabread_save, stream =>
                    {
                        using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
                        {
                            firstPlace = int.Parse(reader.ReadLine());
                            secondPlace = int.Parse(reader.ReadLine());
                            thirdPlace = int.Parse(reader.ReadLine());
                            fourthPlace = int.Parse(reader.ReadLine());
                            fifthPlace = int.Parse(reader.ReadLine());
                            sixthPlace = int.Parse(reader.ReadLine());
                            seventhPlace = int.Parse(reader.ReadLine());
                            eighthPlace = int.Parse(reader.ReadLine());
                            ninthPlace = int.Parse(reader.ReadLine());
                            tenthPlace = int.Parse(reader.ReadLine());
                            

                            // Names are read one line each, so a stored name cannot contain a line
                            // break.
                            firstPlaceName = reader.ReadLine();
                            secondPlaceName = reader.ReadLine();
                            thirdPlaceName = reader.ReadLine();
                            fourthPlaceName = reader.ReadLine();
                            fifthPlaceName = reader.ReadLine();
                            sixthPlaceName = reader.ReadLine();
                            seventhPlaceName = reader.ReadLine();
                            eighthPlaceName = reader.ReadLine();
                            ninthPlaceName = reader.ReadLine();
                            tenthPlaceName = reader.ReadLine();

                        }
                    });
                // The loaded values replace the lists, so slots 0 to 9 hold the stored table.
                HighScores.Clear();
                HighScoresName.Clear();
                // Inserting at 0 to 9 into the just-cleared lists has the same effect as adding
                // the entries in rank order.
                HighScores.Insert(0,  firstPlace);
                HighScores.Insert(1, secondPlace);
                HighScores.Insert(2, thirdPlace);
                HighScores.Insert(3, fourthPlace);
                HighScores.Insert(4, fifthPlace);
                HighScores.Insert(5, sixthPlace);
                HighScores.Insert(6, seventhPlace);
                HighScores.Insert(7, eighthPlace);
                HighScores.Insert(8, ninthPlace);
                HighScores.Insert(9, tenthPlace);
                HighScoresName.Insert(0, firstPlaceName);
                HighScoresName.Insert(1, secondPlaceName);
                HighScoresName.Insert(2, thirdPlaceName);
                HighScoresName.Insert(3, fourthPlaceName);
                HighScoresName.Insert(4, fifthPlaceName);
                HighScoresName.Insert(5, sixthPlaceName);
                HighScoresName.Insert(6, seventhPlaceName);
                HighScoresName.Insert(7, eighthPlaceName);
                HighScoresName.Insert(8, ninthPlaceName);
                HighScoresName.Insert(9, tenthPlaceName);
            }
        }

        /// <summary>
        /// If the current player's profile signs out after the start screen, the run is reset to
        /// its starting values and the game returns to Start, where a new player and save device
        /// are picked. Sign-outs on other pads, or during the videos or the start screen, are
        /// ignored.
        /// </summary>
        void SignedInGamer_SignedOut(object sender, SignedOutEventArgs e)
        {
            if (currentGameState != GameState.Intro && currentGameState != GameState.SplashScreen && currentGameState != GameState.Start)
            {
                if (e.Gamer.PlayerIndex == currentPlayer)
                {
                    trackCue.Stop(AudioStopOptions.Immediate);

                    backgroundTexture = Content.Load<Texture2D>(@"Backgrounds\background");
                    foregroundTexture = Content.Load<Texture2D>(@"Backgrounds\foreground\" + rnd.Next(7));
                    numberLivesRemaining = 3;
                    numberOfEnemysKilled = 0;
                    currentScore = 0;
                    furyProgress = 0;
                    furySkills = 0;
                    mainLevel = 0;
                    subLevel = 1;
                    currentLevel = subLevel + (mainLevel * bossLevel);
                    currentLevelEnemies = subLevel + mainLevel;
                    bossAttacks = 0;
                    smokeBombs = 0;
                    bearTraps = 0;
                    furyTimer = 0;
                    spriteManager.setTime();
                    spriteManager.ClearBullets();
                    spriteManager.ClearSprites();
                    spriteManager.ClearPowerUps();
                    spriteManager.Enabled = false;
                    spriteManager.Visible = false;
                    trackCue = soundBank.GetCue("Menu");
                    trackCue.Play();
                    currentGameState = GameState.Start;
                }
            }
        }

        /// <summary>
        /// Applies the same reset as a sign-out when a profile signs in on the current player's pad
        /// after the start screen.
        /// </summary>
        void SignedInGamer_SignedIn(object sender, SignedInEventArgs e)
        {
            if (currentGameState != GameState.Intro && currentGameState != GameState.SplashScreen && currentGameState != GameState.Start)
            {
                if (e.Gamer.PlayerIndex == currentPlayer)
                {
                    trackCue.Stop(AudioStopOptions.Immediate);
                    backgroundTexture = Content.Load<Texture2D>(@"Backgrounds\background");
                    foregroundTexture = Content.Load<Texture2D>(@"Backgrounds\foreground\" + rnd.Next(7));
                    numberLivesRemaining = 3;
                    numberOfEnemysKilled = 0;
                    currentScore = 0;
                    furyProgress = 0;
                    furySkills = 0;
                    mainLevel = 0;
                    furyTimer = 0;
                    subLevel = 1;
                    currentLevel = subLevel + (mainLevel * bossLevel);
                    currentLevelEnemies = subLevel + mainLevel;
                    bossAttacks = 0;
                    smokeBombs = 0;
                    bearTraps = 0;
                    spriteManager.setTime();
                    spriteManager.ClearBullets();
                    spriteManager.ClearSprites();
                    spriteManager.ClearPowerUps();
                    spriteManager.Enabled = false;
                    spriteManager.Visible = false;
                    trackCue = soundBank.GetCue("Menu");
                    trackCue.Play();
                    currentGameState = GameState.Start;
                }
            }
        }

        /// <summary>
        /// Places currentScore at the first rank it beats, then writes the whole table if the
        /// device is ready. Example: with the default 1000-to-100 table, a score of 750 beats 700
        /// at index 3 and is inserted there, and the old 100, now at index 10, is removed. A tie
        /// does not beat an entry, so a score of 100 leaves the table unchanged and newHighScore
        /// empty.
        /// </summary>
        public void SaveHighScores()
        {
            newHighScore = "";
            for (int i = 0; i < 10; i++)
            {
                // The break after the first insert means a score enters the table at most once.
                if (currentScore > HighScores[i])
                {

                    // The entry is named after the gamertag of the profile signed in on
                    // currentPlayer's pad, or Guest when nobody is signed in there.
                    SignedInGamer player = Gamer.SignedInGamers[currentPlayer];

                    // Guest is null if not signed in
                    if (player == null)
                        playerName = "Guest"; // Not signed in
                    else
                        playerName = player.Gamertag; // An actual signin-in gamer

                    
                    newHighScore = "New high score";
                    // Inserting shifts the lower entries down one place, and removing index 10
                    // drops the eleventh, which keeps both lists at ten entries.
                    HighScores.Insert(i, currentScore);
                    HighScores.RemoveAt(10);
                    HighScoresName.Insert(i, playerName);
                    HighScoresName.RemoveAt(10);
                    break;
                }
            }
            // The static rank fields are refreshed even when no score qualified, since the writer
            // below serializes them.
            firstPlace = HighScores[0];
            secondPlace = HighScores[1];
            thirdPlace = HighScores[2];
            fourthPlace = HighScores[3];
            fifthPlace = HighScores[4];
            sixthPlace = HighScores[5];
            seventhPlace = HighScores[6];
            eighthPlace = HighScores[7];
            ninthPlace = HighScores[8];
            tenthPlace = HighScores[9];
            firstPlaceName = HighScoresName[0];
            secondPlaceName = HighScoresName[1];
            thirdPlaceName = HighScoresName[2];
            fourthPlaceName = HighScoresName[3];
            fifthPlaceName = HighScoresName[4];
            sixthPlaceName = HighScoresName[5];
            seventhPlaceName = HighScoresName[6];
            eighthPlaceName = HighScoresName[7];
            ninthPlaceName = HighScoresName[8];
            tenthPlaceName = HighScoresName[9];

            // The write happens only when the device is ready. Otherwise the updated table stays
            // in the static lists for this session only.
            if (SaveDevice.IsReady)
            {
                // Writes ten score lines, then ten name lines, in the order LoadHighScores reads
                // them back.
                SaveDevice.SaveAsync(containerName, ninjabread_save, stream =>
                    {
                        using (System.IO.StreamWriter writer = new System.IO.StreamWriter(stream))
                        {
                            writer.WriteLine(firstPlace);
                            writer.WriteLine(secondPlace);
                            writer.WriteLine(thirdPlace);
                            writer.WriteLine(fourthPlace);
                            writer.WriteLine(fifthPlace);
                            writer.WriteLine(sixthPlace);
                            writer.WriteLine(seventhPlace);
                            writer.WriteLine(eighthPlace);
                            writer.WriteLine(ninthPlace);
                            writer.WriteLine(tenthPlace);
                            writer.WriteLine(firstPlaceName);
                            writer.WriteLine(secondPlaceName);
                            writer.WriteLine(thirdPlaceName);
                            writer.WriteLine(fourthPlaceName);
                            writer.WriteLine(fifthPlaceName);
                            writer.WriteLine(sixthPlaceName);
                            writer.WriteLine(seventhPlaceName);
                            writer.WriteLine(eighthPlaceName);
                            writer.WriteLine(ninthPlaceName);
                            writer.WriteLine(tenthPlaceName);
                        }
                    });
            }
        }

        /// <summary>
        /// Plays a sound bank cue by name for code that does not hold the sound bank.
        /// </summary>
        public void PlayCue(string cueName)
        {
            soundBank.PlayCue(cueName);
        }

        /// <summary>
        /// Adds to the running score that the HUD, the time bonus and SaveHighScores all read.
        /// </summary>
        public void AddScore(int score)
        {
            currentScore += score;
        }

        /// <summary>
        /// Spends one stored fury by lowering furySkills by one.
        /// </summary>
        public void RemoveFury()
        {
            furySkills--;
        }

        /// <summary>
        /// With fewer than 2 lives, the run goes straight to GameOver, without the fade and without
        /// taking the last life. Otherwise one life is taken and the TimeUp screen offers a retry
        /// of the same level. In both cases the death cue plays and gameplay stops.
        /// </summary>
        public void TimeUp()
        {
            if (numberLivesRemaining < 2)
            {
                SaveHighScores();
                currentGameState = GameState.GameOver;
                // Audio
                trackCue = soundBank.GetCue("Death");
                trackCue.Play();
            }
            else
            {
                numberLivesRemaining--;
                currentGameState = GameState.TimeUp;
                // Audio
                trackCue = soundBank.GetCue("Death");
                trackCue.Play();
            }
            spriteManager.Enabled = false;
            spriteManager.Visible = false;
        }

        /// <summary>
        /// Opens the pause screen on the Resume row, with its labels starting one screen to the
        /// left through menuXPos 1280, and stops gameplay.
        /// </summary>
        public void PauseGame()
        {
            currentPauseState = PauseState.Resume;
            menuXPos = 1280;
            currentGameState = GameState.LoadingPause;
            spriteManager.Enabled = false;
            spriteManager.Visible = false;
        }

        #region "EasyStorage"

        /// <summary>
        /// Builds a fresh shared save device, swaps it into Components in place of any earlier one,
        /// wires its events and opens the device selector. Being in Components is what lets the
        /// game loop update the device.
        /// </summary>
        private void PromptMe()
        {
            // Set the supported languages for all devices.
            EasyStorageSettings.SetSupportedLanguages(
                Language.English);

            // Use a SharedSaveDevice, which allows all games installed on the
            // same console to share the same device.
            SharedSaveDevice saveDevice = new SharedSaveDevice();

            // A device from an earlier Start press is replaced, so it stops updating.
            this.Components.Remove(SaveDevice as SharedSaveDevice);

            this.Components.Add(saveDevice);

            // Save the device to a static field so it can be used
            // throughout the game.
            SaveDevice = saveDevice;

            // Force the user to pick a device if they cancel the selector.
            saveDevice.DeviceSelectorCanceled += SaveDevice_DeviceSelectorCanceled;

            // Make sure the user knows when the save device has been
            // disconnected, and therefore cannot save.
            saveDevice.DeviceDisconnected += SaveDevice_DeviceDisconnected;

            // Prompt the user to select a save device.
            // This will bring up the device selection
            // screen, and let the user choose which
            // device they want to save to.
            saveDevice.PromptForDevice();

            // Keep the static field in step with the selected device
            saveDevice.DeviceSelected += new EventHandler<EventArgs>(
                saveDevice_DeviceSelected);
        }

        private static void SaveDevice_DeviceSelectorCanceled(object sender,
            SaveDeviceEventArgs args)
        {
            args.Response = SaveDeviceEventResponse.Force;
        }

        /// <summary>
        /// A disconnected device gets the same Force response as a cancelled selector.
        /// </summary>
        private static void SaveDevice_DeviceDisconnected(object sender,
            SaveDeviceEventArgs args)
        {
            args.Response = SaveDeviceEventResponse.Force;
        }

        /// <summary>
        /// Whichever device raised the event becomes the static SaveDevice that the load and save
        /// methods use.
        /// </summary>
        private static void saveDevice_DeviceSelected(object sender,
          EventArgs e)
        {
            SaveDevice = (EasyStorage.SaveDevice)sender;
        }

        #endregion

        // Buying

        private void PromptPurchase(IAsyncResult ar)
        {
            int? result = Guide.EndShowMessageBox(ar);

            SaveHighScores();
            currentGameState = GameState.GameOver;
            spriteManager.Enabled = false;
            spriteManager.Visible = false;

            if (result == 0)
            {
                //show marketplace
                Guide.ShowMarketplace(currentPlayer);
            }
        }

        // States
        /// <summary>
        /// Top-level screen flow. Each Loading, Ending or Resuming state is a slide or fade
        /// animation between two resting screens.
        /// </summary>
        enum GameState
        {
            SplashScreen,
            Intro,
            Start,
            LoadingMenu,
            Menu,
            HighScore,
            Controls,
            LoadingGame,
            InGame,
            LoadingNextLevelScreen,
            LoadingNextLevel,
            NextLevel,
            TimeUp,
            LoadingGameOver,
            GameOver,
            EndingGame,
            LoadingPause,
            Paused,
            ResumingPause,
            Credits
        }

        /// <summary>
        /// Main-menu rows, in the top-to-bottom order Draw lays them out.
        /// </summary>
        enum OptionState
        { NewGame,
            HighScore,
            Controls,
            Credits,
            Quit
        } 

        /// <summary>
        /// Pause-menu rows, drawn top to bottom as Resume, Restart, Quit.
        /// </summary>
        enum PauseState
        {
            Resume,
            Restart,
            Quit
        }

        /// <summary>
        /// Which page of the how-to-play screen is showing.
        /// </summary>
        enum ControlState
        {
            Controls,
            PowerUps
        }

        /// <summary>
        /// Phase of the high-score and credits slides.
        /// </summary>
        enum MenuFade
        {
            FadingIn,
            FadingOut,
            Finished
        }

        /// <summary>
        /// Whether the how-to-play pages are at rest or sliding, and in which direction.
        /// </summary>
        enum ControlScreenState
        {
            Stopped,
            MovingLeft,
            MovingRight
        }
    }
}
