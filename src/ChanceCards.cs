/*
 * Stores the Random given to its constructor and exposes nothing else.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace TheNunBoat
{
    class ChanceCards
    {



        private Random rand_;

        public ChanceCards(Random rand)
        {
            rand_ = rand;
        }

    }
}
