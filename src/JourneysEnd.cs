/*
 * Shows the arrival screen for a finished route. The constructor reads the route's nun count and
 * donation and adds that many new nuns to the boat at once. After that, update reports the
 * donation on a left click, and draw shows the totals over a dimmed screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TheNunBoat
{
    class JourneysEnd
    {

        private Route route_;
        private int nuns;
        private int money;//gained from arrival at this route, not all money from the voyage


        public JourneysEnd(Route route, Boat boat, Random rand)
        {
            route_ = route;

            nuns = route.getAmountNuns();
            money = route.getMoney();

            // Nuns join the boat during construction, not on click, so each new instance adds
            // another route.getAmountNuns() nuns.
            for(int i=0; i<nuns; i++)
            {
                boat.addNun(new Nun(0, 0, boat, rand));
            }
        }

        public int update(ControlManager cm)
        {
            if (cm.LeftMouseClicked == true)
            {
                return money;
            }
            // A click with a zero donation returns 0, so callers treat only -1 as still showing.
            return -1;//this is a hack, so that we can distinguish from return 0
        }

        public void draw(SpriteBatch sb, GraphicsManager gm)
        {
            sb.Draw(gm.GreyScreen, new Vector2(0, 0), new Color(0, 0, 0, 100));
            sb.Draw(gm.NunParty, new Vector2(200, 120), Color.White);

            sb.DrawString(gm.SmallFont, "Congratulations! You have arrived at: ", new Vector2(100, 420), Color.White);
            sb.DrawString(gm.SmallFont, route_.Name,new Vector2(100, 440), Color.White);
            sb.DrawString(gm.SmallFont, "You receive $"+money+" in donations.", new Vector2(100, 460), Color.White);

            sb.DrawString(gm.SmallFont, nuns+" Nuns join your mission.", new Vector2(100, 480), Color.White);
        }

        public int Money
        {
            get { return money; }
        }

        

    }
}
