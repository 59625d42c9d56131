/*
 * Generates a random voyage destination with wealth and holiness from 1 to 3, a name assembled
 * from three word lists, and a length whose random extra scales with difficulty. getMoney and
 * getAmountNuns then roll rewards from the same Random.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace TheNunBoat
{
    class Route
    {
        private int icon_;
        private string name_;
        private Random rand_;
        private int length_;
        public int  holiness = 1; 
        public int wealth = 1;

        private string[] names1 = new string[] { "The Kingdom of ", "The City of ", "The Coast of ", "The Jungles of ", "The Deserts of ", "The Palace of " };
        private string[] names2 = new string[] { "Darkest", "Unholy", "Sinful", "Brightest", "Holiest", "Ugliest", "Outer", "Inner", "Coastal", "Mountainous", "Northern", "Southern", "Eastern", "Western", "Poisonous", "Vilest" };
        private string[] names3 = new string[] { "Ireland", "India", "Tibet", "Narnia", "America", "England", "Mongolia", "Samarkand", "Zaire", "Phibsboro", "San Francisco", "Mars", "1800s Germany" };

        public Route(int difficulty, Random rand)
        {
            rand_ = rand;
            wealth = 1+rand.Next(3);
            holiness = 1 + rand.Next(3);
            // icon_ (0–5) also picks the names1 prefix, so the icon and the place type always
            // match.
            icon_ = rand.Next(6);

            name_ = names1[icon_];
            name_ += names2[rand.Next(names2.Length)];
            name_ += " " + names3[rand.Next(names3.Length)];

            if(wealth>=3)
                name_ += " (Rich!)";
            if(holiness>=3)
                name_ += " (Holy!)";
           
            // Example: difficulty 2 and a roll of 3 give 200 + 3 × 2 × 100 = 800; a roll of 0
            // gives 200 at any difficulty.
            length_ = 200 + rand.Next(6) * difficulty * 100;
        }


        public int getMoney()
        {
            // Wealth 3 yields 300 to 699.
            return wealth * 100 + rand_.Next(400); 
        }

        public int getAmountNuns()
        {
            // Can be zero: with holiness 3 the result is 0, 3 or 6.
            return holiness * rand_.Next(3);
        }

        public string Name
        {
            get { return name_; }
        }

        public int Length
        { 
            get{return length_;}
        }

        public int Icon
        {
            get { return icon_; }
        }
    }
}
