using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TheNunBoat
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        GraphicsManager gm;
        Boat boat_;
        JourneysEnd journeysEnd_;
        NavigationMenu navMenu;
        Route currentRoute_;
        Song themetune;
        Song victory;
        Song gameover;
        bool sawStory = false;

        /// <summary>
        /// Screen state read by both Update and Draw. Sidebar buttons return their index straight
        /// into this field, so button indices must line up with these mode numbers.
        /// </summary>
        int mode_ = 5;  //0 to build, 1 to play, 2 for nav menu, 3 for journey's end, 4 for failure, 5 for titlescreen,
                        //6 for chance card, 7 for story
        ControlManager cm = new ControlManager();
        SideBar sideBar_ = new SideBar(600, 0);
        Random rand_ = new Random();

        int speed_ = 20;
        int chanceConsequence_ = 0;
        int difficulty = 0;

        /// <summary>
        /// Each entry is "stat|amount" with an optional second "stat|amount" pair. The index drawn
        /// in Update also selects the chance-card texture, so this array and ChanceCards must keep
        /// the same length and order (13).
        /// </summary>
        string[] consequence = {"hunger|20", "money|-100", "hunger|-20", "holiness|20", "holiness|-20", "happiness|-20", "health|20",
                               "health|20|kill|2", "health|20|kill|2", "hygiene|20|bladder|20", "hygiene|-20|bladder|-20", "money|300|holiness|20", "happiness|20"};

        int distanceTravelled_ = 0;

        int money_ = 500;
        int time_ = 100;
        
        int currentFrame = 0;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;

            IsMouseVisible = true;
            
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            if (spriteBatch != null) spriteBatch.Dispose();
            spriteBatch = new SpriteBatch(GraphicsDevice);
            navMenu = new NavigationMenu(rand_);

            gm = new GraphicsManager();
            gm.loadGraphics(Content);

            boat_ = new Boat(14, rand_);

            currentRoute_ = new Route(0, rand_);
            time_ = currentRoute_.Length;

            themetune = Content.Load<Song>("loveboat");
            victory = Content.Load<Song>("victory");
            gameover = Content.Load<Song>("gameovermusic");

            MediaPlayer.Play(themetune);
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
            if (Keyboard.GetState().IsKeyDown(Keys.D1))
                speed_ = 20;
            if (Keyboard.GetState().IsKeyDown(Keys.D2))
                speed_ = 10;
            if (Keyboard.GetState().IsKeyDown(Keys.D3))
                speed_ = 1;
            
            cm.update(Mouse.GetState());

            // A non-negative return switches mode to that button's index; a negative return means
            // nothing was pressed this frame.
            int activeButton = sideBar_.update(cm, time_, money_, boat_.getActiveNun());

            if (activeButton >= 0)
            {
                mode_ = activeButton;
                if (mode_ ==0)
                    sideBar_ = new BuildBar(600, 0);

                if (mode_ == 1)
                {
                    // Direction maps are rebuilt only when play starts, so furniture placed or
                    // sold during building is picked up here, not at the moment it changes.
                    boat_.fillAllDirections();
                    sideBar_ = new LiveBar(600, 0);

                    // Reserve passengers board only when play mode is entered from the sidebar.
                    boat_.addReserveNuns();
                }
            }

            // Boat.update returns a cost: positive when building, negative when selling or laying
            // deck. Example: a 20 floor tile takes 20, and a sale returns -refund, which adds
            // money.
            money_ -= boat_.update(cm, mode_, sideBar_.PressedButton, money_, speed_);

            if (mode_ == 1 && time_ <= 0)
            {
                // The drawn index also selects the chance card, so there are as many cards as
                // consequences.
                chanceConsequence_ = rand_.Next(consequence.Length);
                mode_ = 6;
            }

            else if (mode_ == 1)
            {
                
                // speed_ is frames per game tick: 20, 10 or 1 from keys 1, 2 and 3. currentFrame
                // is reset on each tick, so a speed change mid-journey takes effect from the next
                // tick.
                if (currentFrame % speed_ == 0)
                {
                    time_--;
                    distanceTravelled_++;
                    currentFrame = 0;

                    // Failure is checked once per tick rather than every frame, so the game-over
                    // screen can appear up to speed_-1 frames after the last passenger dies.
                    if (boat_.checkForFailure())
                    {
                        mode_ = 4;
                        MediaPlayer.Play(gameover);
                    }

                }


                currentFrame++;
            }

            if (mode_ == 2)
            {
                Route routeChoice = navMenu.update(cm);
                if (routeChoice != null)
                {
                    currentRoute_ = routeChoice;
                    time_ = currentRoute_.Length;
                    mode_ = 0;
                    sideBar_ = new BuildBar(600, 0);
                }                
            }

            if (mode_== 3)
            {
                // -1 means the player has not yet dismissed the summary; any other value is the
                // payout.
                int profit = journeysEnd_.update(cm);

                if (profit != -1)
                {
                    money_ += profit;

                    // Each finished journey raises difficulty by one before the next set of routes
                    // is generated.
                    difficulty++;
                    navMenu.generateRoutes(difficulty);

                    mode_ = 2;
                }
            }

            if (mode_ == 4)
            {
                if (cm.LeftMouseClicked)
                {
                    // Reloading content builds a new boat, route and graphics and restarts the
                    // theme, and sets time_ to the new route's hours. Money and distance are then
                    // reset to a first start's values.
                    this.LoadContent();
                    money_ = 500;
                    distanceTravelled_ = 0;

                    mode_ = 5;
                }
            }

            else if (mode_ == 5)
            {
                if (cm.LeftMouseClicked)
                {
                    mode_ = 7;
                }
            }

            if (mode_ == 6)
            {
                if (cm.LeftMouseClicked)
                {
                    

                    // Money is handled here because Boat.carryOutChance has no money case. Only
                    // the first pair is checked, so a "money" in the second pair would be ignored.
                    if (consequence[chanceConsequence_].Split('|')[0] == "money")
                    {
                        money_ += int.Parse(consequence[chanceConsequence_].Split('|')[1]);
                        // Money is clamped at zero so a money penalty cannot leave a negative
                        // balance.
                        if (money_ < 0)
                            money_ = 0;
                    }
                    boat_.carryOutChance(consequence[chanceConsequence_]);
                   
                    // A "kill" consequence can remove the last living passenger, so failure is
                    // checked again before the journey is paid out.
                    if (boat_.checkForFailure())
                    {
                        mode_ = 4;
                        MediaPlayer.Play(gameover);
                    }
                    else
                    {
                        // JourneysEnd is built before cleanUpBoat so it can see the passengers
                        // still on board. cleanUpBoat then empties the deck.
                        journeysEnd_ = new JourneysEnd(currentRoute_, boat_, rand_);
                        boat_.cleanUpBoat();
                        mode_ = 3;
                        MediaPlayer.Play(victory);
                    }

                }
            }

            if (mode_ == 7)
            {
                // The first frame in story mode only sets sawStory, so the click that left the
                // title screen does not also skip the story. A click is accepted from the next
                // frame on.
                if (cm.LeftMouseClicked && sawStory)
                {
                    sideBar_ = new BuildBar(600, 0);
                    mode_ = 0;
                    sawStory = false;
                }
                else
                {
                    sawStory = true;
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // The clear colour shows as open water around the boat tiles.
            GraphicsDevice.Clear(Color.FromNonPremultiplied(0, 162, 232, 255));

            spriteBatch.Begin();

            // Boat and sidebar are drawn in every mode; overlays for menus and screens follow so
            // they sit on top.
            boat_.draw(spriteBatch, gm);
            sideBar_.draw(spriteBatch, gm);

            if (mode_ == 0)
                spriteBatch.DrawString(gm.SmallFont, "Prepare your vessel!", new Vector2(100, 8), Color.White);

            if (mode_ == 2)
                navMenu.draw(spriteBatch, gm);
            
            if (mode_ == 3)
            {
                journeysEnd_.draw(spriteBatch, gm);
            }

            if (mode_ == 4)
            {
                spriteBatch.Draw(gm.GameOver, new Vector2(0, 0), Color.White);
                spriteBatch.DrawString(gm.SmallFont, "You spread the word of God " + distanceTravelled_.ToString() + " miles!", new Vector2(200, 550), Color.White);            
            }
                
            if (mode_ == 5)
                spriteBatch.Draw(gm.TitleScreen, new Vector2(0,0), Color.White);

            if (mode_ == 6)
            {
                // Alpha 100 on the grey screen dims the boat behind the chance card.
                spriteBatch.Draw(gm.GreyScreen, new Vector2(0, 0), Color.FromNonPremultiplied(0, 0, 0, 100));
                spriteBatch.Draw(gm.ChanceCards[chanceConsequence_], new Vector2(200, 100), Color.White);
            }

            if (mode_ == 7)
                spriteBatch.Draw(gm.Story, new Vector2(0, 0), Color.White);

            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
