using System;
using Microsoft.Xna.Framework.Input;

namespace TheNunBoat.Tests
{
    /// <summary>
    /// Mouse input as Game1 hands it on: a ControlManager updated once with the state of this frame.
    /// </summary>
    static class Input
    {
        public static ControlManager Click(int x, int y)
        {
            return Frame(x, y, ButtonState.Pressed);
        }

        public static ControlManager ClickTile(int x, int y)
        {
            return Click(x * 16 + 8, y * 16 + 8);
        }

        public static ControlManager Frame(int x, int y, ButtonState left)
        {
            ControlManager cm = new ControlManager();
            cm.update(MouseAt(x, y, left));
            return cm;
        }

        public static MouseState MouseAt(int x, int y, ButtonState left)
        {
            return new MouseState(x, y, 0, left, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
        }

        /// <summary>
        /// One voyage tick for every nun on board, as Game1 runs it at the fastest speed.
        /// </summary>
        public static void Tick(Boat boat)
        {
            boat.update(Frame(700, 0, ButtonState.Released), 1, 0, 0, 1);
        }

        /// <summary>
        /// Counts the living nuns on board by killing them one at a time, as a chance card does.
        /// </summary>
        public static int KillAll(Boat boat)
        {
            int living = 0;
            while (!boat.checkForFailure())
            {
                boat.carryOutChance("kill|1");
                living++;
            }
            return living;
        }

        public static Nun Board(Boat boat, int x, int y, Random rand)
        {
            Nun nun = new Nun(0, 0, boat, rand);
            boat.addNun(nun);
            nun.x = x;
            nun.y = y;
            boat.Tiles[x, y].Occupant = nun;
            return nun;
        }
    }
}
