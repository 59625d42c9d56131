/*
 * Loads every texture and the font through the content manager and hands them to the drawing code
 * through read-only properties. loadGraphics must run before any property is read, since every
 * field is null until then. Numbered assets such as tiles/0 to tiles/3 fill arrays whose lengths
 * set how many are read. The title screen is picked at random, so each new GraphicsManager,
 * including the one made when the game restarts, may show a different one.
 */
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace TheNunBoat
{
    class GraphicsManager
    {
        Texture2D sidebar_;
        Texture2D greyscreen_;
        Texture2D map_;
        Texture2D nunparty_;
        Texture2D gameover_;
        Texture2D titlescreen_;
        Texture2D story_;

        /// <summary>
        /// Array sizes fix how many numbered assets loadGraphics reads, and callers index them
        /// directly, so Boat's tile graphic numbers must stay below 4 and furniture graphic numbers
        /// below 21.
        /// </summary>
        Texture2D[] tiles_ = new Texture2D[4];
        Texture2D[] sprites_ = new Texture2D[8];
        Texture2D[] furniture_ = new Texture2D[21];
        Texture2D[] buttons_ = new Texture2D[5];
        Texture2D[] icons_ = new Texture2D[13];
        Texture2D[] portraits_ = new Texture2D[13];
        /// <summary>
        /// Thirteen cards, one for each entry of Game1's consequence list, since the drawn
        /// consequence index also picks the card.
        /// </summary>
        Texture2D[] chancecards_ = new Texture2D[13];

        SpriteFont smallFont_;

        /// <summary>
        /// Separate Random used only for the title screen pick.
        /// </summary>
        Random rand = new Random();

        public GraphicsManager()
        {
        }

        /// <summary>
        /// Loads the arrays in order, then the single textures; a missing asset makes Load throw,
        /// leaving later fields unloaded.
        /// </summary>
        public void loadGraphics(ContentManager content)
        {
            for (int i = 0; i < tiles_.Length; i++)
            {
                tiles_[i] = content.Load<Texture2D>("tiles/" + i);
            }

            for (int i = 0; i < sprites_.Length; i++)
            {
                sprites_[i] = content.Load<Texture2D>("sprites/" + i);
            }

            for (int i = 0; i < buttons_.Length; i++)
            {
                buttons_[i] = content.Load<Texture2D>("buttons/" + i);
            }

            for (int i = 0; i < furniture_.Length; i++)
            {
                furniture_[i] = content.Load<Texture2D>("furniture/" + i);
            }

            for (int i = 0; i < icons_.Length; i++)
            {
                icons_[i] = content.Load<Texture2D>("icons/" + i);
            }

            for (int i = 0; i < portraits_.Length; i++)
            {
                portraits_[i] = content.Load<Texture2D>("portraits/" + i);
            }

           
            sidebar_ = content.Load<Texture2D>("sidebar");
            smallFont_ = content.Load<SpriteFont>("gamefont");
            map_ = content.Load<Texture2D>("map");
            greyscreen_ = content.Load<Texture2D>("screengrey");
            nunparty_ = content.Load<Texture2D>("nunparty");
            gameover_ = content.Load<Texture2D>("gameover");

            // Next(10) returns 0..9, so titlescreen2 appears about one time in ten.
            if (rand.Next(10) == 7)
                titlescreen_ = content.Load<Texture2D>("titlescreen2");

            else
                titlescreen_ = content.Load<Texture2D>("titlescreen");

            story_ = content.Load<Texture2D>("story");

            for (int i = 0; i < chancecards_.Length; i++)
            {
                chancecards_[i] = content.Load<Texture2D>("chancecards/" + i);
            }
        }

        public Texture2D[] Tiles
        {
            get { return tiles_; }
        }

        public Texture2D[] Sprites
        {
            get { return sprites_; }
        }

        public Texture2D SideBar
        {
            get { return sidebar_; }
        }

        public SpriteFont SmallFont
        {
            get { return smallFont_; }
        }

        public Texture2D[] Buttons
        {
            get { return buttons_; }
        }

        public Texture2D[] Furniture
        {
            get { return furniture_; }
        }

        public Texture2D[] Icons
        {
            get { return icons_; }
        }

        public Texture2D[] Portraits
        {
            get { return portraits_; }
        }

        public Texture2D Map
        {
            get { return map_; }
        }

        public Texture2D GreyScreen
        {
            get { return greyscreen_; }
        }

        public Texture2D NunParty
        {
            get { return nunparty_; }
        }

        public Texture2D GameOver
        {
            get { return gameover_; }
        }

        public Texture2D TitleScreen
        {
            get { return titlescreen_; }
        }

        public Texture2D Story
        {
            get { return story_; }
        }

        public Texture2D[] ChanceCards
        {
            get { return chancecards_; }
        }
    }
}
