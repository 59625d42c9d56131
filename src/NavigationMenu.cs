/*
 * Offers three randomly generated routes and returns the one the player clicks. The constructor
 * fills them at difficulty 1, and generateRoutes can refill them at another difficulty. Draw lays
 * out one 32-pixel row per route, and update maps a click back to the row under it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TheNunBoat
{
    class NavigationMenu
    {
        private Random rand_;

        private Route[] routes_ = new Route[3];


        public NavigationMenu(Random rand)
        {
            rand_ = rand;
            generateRoutes(1);
        }

        public void generateRoutes(int difficulty)
        {
            for (int i = 0; i < routes_.Length; i++)
            {
                routes_[i] = new Route(difficulty, rand_);
            }
        }

        public Route update(ControlManager cm)
        {
            if (cm.LeftMouseClicked == true && cm.X > 100 && cm.X < 700)
            {
                for (int i = 0; i < routes_.Length; i++)
                {
                    // Row i spans y from 432+32i to 464+32i, both ends excluded, matching the rows
                    // in draw; for example y=470 falls in row 1 (464 to 496). A click exactly on a
                    // boundary picks no route.
                    if (cm.Y > (432 + (i * 32)) && cm.Y < (432 + (i * 32) + 32))
                    {
                        return routes_[i];
                    }

                }
            }
            // Null means no route was chosen this frame, including clicks outside every row.
            return null;
        }

        public void draw(SpriteBatch sb, GraphicsManager gm)
        {
            sb.Draw(gm.GreyScreen, new Vector2(0, 0), new Color(0, 0, 0, 100));
            sb.Draw(gm.Map, new Vector2(200, 100), Color.White);

            sb.Draw(gm.Buttons[3], new Vector2(100, 400), Color.White);
            sb.DrawString(gm.SmallFont, "Time to sail forth. Choose your next destination!", new Vector2(108, 400), Color.White);
            sb.Draw(gm.Buttons[3], new Vector2(100, 432), Color.White);
            // Each row repeats this pattern 32 pixels lower. The shown distance is Length divided
            // by 10 with integer truncation, so 57 shows as 5.
            sb.Draw(gm.Icons[routes_[0].Icon + 7], new Vector2(668, 432), Color.White);
            sb.DrawString(gm.SmallFont, routes_[0].Name + "(Distance: " + (routes_[0].Length / 10) +")", new Vector2(108, 436), Color.White);
           
            sb.Draw(gm.Buttons[3], new Vector2(100, 464), Color.White);
            sb.Draw(gm.Icons[routes_[1].Icon + 7], new Vector2(668, 464), Color.White);
            sb.DrawString(gm.SmallFont, routes_[1].Name + "(Distance: " + (routes_[1].Length / 10) +")", new Vector2(108, 468), Color.White);

            sb.Draw(gm.Buttons[3], new Vector2(100, 496), Color.White);
            sb.Draw(gm.Icons[routes_[2].Icon + 7], new Vector2(668, 496), Color.White);
            sb.DrawString(gm.SmallFont, routes_[2].Name + "(Distance: " + (routes_[2].Length / 10) +")", new Vector2(108, 500), Color.White);
        }
    }
}
