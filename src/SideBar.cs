/*
 * Draws the game's side panels. SideBar stores a screen position plus the time and money passed to
 * update, and draws the background with those two figures; LiveBar adds the details of whichever
 * nun update last received. update must run before draw for the figures to be current, and
 * subclasses call base.update and base.draw to keep the shared part.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TheNunBoat
{
    class SideBar
    {
        private int x_ = 0;
        private int y_ = 0;

        private int money_ = 0; 
        private int timeRemaining_ = 0;

        /// <summary>
        /// Selection shared with BuildBar; starting at 0 highlights its first button until a click
        /// changes it.
        /// </summary>
        private int pressedButton_=0;


        /// <summary>
        /// Also runs implicitly from the subclass constructors, which then set X and Y through the
        /// properties.
        /// </summary>
        public SideBar()
        {
        }

        public SideBar(int x,int y)
        {
            x_ = x;
            y_ = y;
        }

        public virtual int update(ControlManager cm, int time, int money, Nun activeNun)
        {
            timeRemaining_ = time;
            money_ = money;

            return -1;
        }

        public virtual void draw(SpriteBatch sb, GraphicsManager gm)
        {

            sb.Draw(gm.SideBar, new Vector2(X, Y), Color.White);
           
            sb.DrawString(gm.SmallFont, "Money: $" + money_, new Vector2(X+16, Y+540), Color.White);
            // The time value is shown divided by 10 with integer division, so 245 displays as 24.
            sb.DrawString(gm.SmallFont, "Hours Remaining:" + (timeRemaining_ / 10), new Vector2(X + 16, Y + 560), Color.White);
        }

        public int X
        {
            get { return x_; }
            set { x_ = value; }
        }

        public int Y
        {
            get { return y_; }
            set { y_ = value; }
        }
        public int TimeRemaining
        {
            get { return timeRemaining_; }
            set { timeRemaining_ = value; }
        }

        public int PressedButton
        {
            get { return pressedButton_; }
            set { pressedButton_ = value; }
        }

        public int Money
        {
            get { return money_; }
            set { money_ = value; }
        }

    }

    class LiveBar : SideBar
    {
        private Nun activeNun_;
        public LiveBar(int x, int y)
        {
            X = x;
            Y = y;
        }

        public override int update(ControlManager cm, int time, int money, Nun activeNun)
        {
            // Stored even when null; draw then shows only the shared panel.
            activeNun_ = activeNun;
            base.update(cm,time,money,activeNun);
            return -1;
        }

        public override void draw(SpriteBatch sb, GraphicsManager gm)
        {
            base.draw(sb, gm);
            if (activeNun_ != null)
            {
                sb.Draw(gm.Portraits[activeNun_.Portrait], new Vector2(X + 20, Y + 84), Color.White);
                sb.DrawString(gm.SmallFont, "Sr. " + activeNun_.name, new Vector2(X + 20, Y + 244), Color.White);
                sb.DrawString(gm.SmallFont, activeNun_.Activity, new Vector2(X + 20, Y + 264), Color.White);

                // Needs are on a 0–500 scale, so dividing by 5 gives a percentage: 500 shows as
                // 100%, and values pushed above 500 by Nun.usingObject show above 100%.
                sb.DrawString(gm.SmallFont, "Health: " + (activeNun_.health/5)+ "%", new Vector2(X + 20, Y + 304), Color.White);
                sb.DrawString(gm.SmallFont, "Hunger: " + (activeNun_.hunger / 5) + "%", new Vector2(X + 20, Y + 324), Color.White);
                sb.DrawString(gm.SmallFont, "Holiness: " + (activeNun_.holiness / 5) + "%", new Vector2(X + 20, Y + 344), Color.White);
                sb.DrawString(gm.SmallFont, "Happiness: " + (activeNun_.happiness / 5) + "%", new Vector2(X + 20, Y + 364), Color.White);
                sb.DrawString(gm.SmallFont, "Hygiene: " + (activeNun_.hygiene / 5) + "%", new Vector2(X + 20, Y + 384), Color.White);
                sb.DrawString(gm.SmallFont, "Bladder: " + (activeNun_.bladder / 5) + "%", new Vector2(X + 20, Y + 404), Color.White);
            }
        }
    }

}
