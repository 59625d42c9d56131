/*
 * Simulates one nun on the boat grid: six needs on a 0–500 scale, a random identity and
 * preferences, and a per-turn step driven by makeMove. On each turn a living nun either uses the
 * object on her tile, raising one need, or orders her needs from lowest to highest. In that case
 * she attempts a step toward the nearest free object for the first need with a route, read from
 * neighbouring tiles' distances, and may take a further random step. damageStats then decays the
 * needs, kills her at zero health and starts nun rage at zero happiness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace TheNunBoat
{
    class Nun
    {

        /// <summary>
        /// sprite_ is 0–5 and portrait_ is 0–12, both set by randomizeNun; LiveBar uses Portrait to
        /// index gm.Portraits.
        /// </summary>
        private int sprite_;
        private int portrait_;
        private bool dead_ = false;
        private Boat surroundings_; 
        /// <summary>
        /// Status text shown by LiveBar, rewritten by makeMove or usingObject on every living turn.
        /// </summary>
        private string activity_ = "Nunning about.";
        /// <summary>
        /// Set when happiness reaches 0 in damageStats. It is cleared only by using music,
        /// television, a chair for happiness, or a bath.
        /// </summary>
        private bool nunRage_ = false;
        /// <summary>
        /// Needs start full at 500, which LiveBar shows as 100%. usingObject checks for a value
        /// below 500 before adding, so a gain can overshoot, and damageStats clamps most needs at
        /// 0.
        /// </summary>
        public int health = 500;
        public int happiness = 500;
        public int holiness = 500;
        public int hygiene = 500;
        public int hunger = 500;
        public int bladder = 500;

        public string name = "Sr. Mary Theresa";

        /// <summary>
        /// Of these preferences, only LoudMusic and Television are read in this class, by makeMove
        /// and usingObject.
        /// </summary>
        public bool Television = false;
        public bool LoudMusic = false;
        public bool SpicyFood = false;
        public bool Mass = false;
        public bool Alcohol = false;
        public bool Poker = false;
        public bool Neat = false;

        /// <summary>
        /// Indices into surroundings_.Tiles; the move methods keep them in step with the tile whose
        /// Occupant is this nun.
        /// </summary>
        public int x = 0;
        public int y = 0;


        /// <summary>
        /// Twenty names, matching randomNum's 0–19 range, which is used directly as the index.
        /// </summary>
        public string[] names = new string[20] { "Mary", "Margaret", "Maria", "Frances", "Anne", "Benedicta", "Cecilia", "Mariana", "Amata", "Theresa", "Ava", "Veronica", "Bernadetta", "Lucilla", "Claire", "Catherine", "Joan", "Angelica", "Asumpta", "Concepta" };
        private Random rand_;

        /// <summary>
        /// Leaves rand_ and surroundings_ null, so randomizeNun, makeMove and the other grid
        /// methods would throw NullReferenceException on this instance; the same holds for the
        /// preferences constructor.
        /// </summary>
        public Nun()
        {

        }

        public Nun(int x, int y, Boat surroundings, Random rand)
        {
            this.x = x;
            this.y = y;
            rand_ = rand;
            surroundings_=surroundings;
            randomizeNun();
        }

        public Nun(bool Television0, bool LoudMusic0, bool SpicyFood0, bool Mass0, bool Alcohol0, bool Poker0, bool Neat0)
        {
            Television = Television0;
            LoudMusic = LoudMusic0;
            SpicyFood = SpicyFood0;
            Mass = Mass0;
            Alcohol = Alcohol0;
            Poker = Poker0;
            Neat = Neat0;
        }

        public int randomNum()
        {
            return rand_.Next(20);
        }

        public void randomizeNun()
        {
            name = randomName();
            sprite_ = rand_.Next(6);
            portrait_ = rand_.Next(13);

            // Each preference is set only on a roll of 10 or more, about half the time.
            if (randomNum() >= 10) { Television = true; }
            if (randomNum() >= 10) { LoudMusic = true; }
            if (randomNum() >= 10) { SpicyFood = true; }
            if (randomNum() >= 10) { Mass = true; }
            if (randomNum() >= 10) { Alcohol = true; }
            if (randomNum() >= 10) { Poker = true; }
            if (randomNum() >= 10) { Neat = true; }
        }

        /// <summary>
        /// Also assigns the name field and writes the name to the console before returning it.
        /// </summary>
        public string randomName()
        {
            name = names[randomNum()];
            Console.WriteLine(name); 
            return name;
        }
        
        public void makeMove()
        {
            // A nun killed by another nun's rage has Dead set from outside; health at or below zero is
            // caught here as well as in damageStats.
            if (health <= 0) dead_ = true;
            if (!dead_)
            {

                // Pairs of (need index, value), ordered from the lowest value, the most urgent
                // need, upward.
                LinkedList<Vector2> priorities = getPriorities();
                bool moved = false;
                // On a usable object the nun stays put this turn; only the gain from usingObject
                // and the decay below apply.
                if (!usingObject())
                {
                    // A need whose target has no free route yields "wait", so the loop falls
                    // through to the next need. Example: with hunger 100, bladder 200, every other
                    // need higher and no route to a fridge, the fridge is tried first, then the
                    // toilet.
                    while (priorities.Count > 0 && !moved)
                    {
                        // X carries the need index 0–5 as a float; Y is the need's value.
                        int num = (int)priorities.ElementAt(0).X;
                        string direction = "wait";

                        switch (num)
                        {
                            case 0:
                                activity_ = "Heading to bed.";
                                direction = findDirection("bed");
                                if (direction == "wait") direction = findDirection("chair");
                                break;

                            case 1:
                                activity_ = "Going dancing.";
                                // LoudMusic takes precedence over Television; with neither,
                                // direction stays "wait" and the chair fallback below applies.
                                if(LoudMusic)
                                    direction = findDirection("music");
                                else if(Television)
                                    direction = findDirection("television");
                                if (direction == "wait") direction = findDirection("chair");
                                break;
                            case 2:
                                activity_ = "Going to mass.";
                                direction = findDirection("altar");
                                break;
                            case 3:
                                activity_ = "Going to bathe.";
                                direction = findDirection("bath");
                                break;
                            case 4:
                                activity_ = "Looking for food.";
                                direction = findDirection("fridge");
                                break;
                            case 5:
                                activity_ = "Looking for a toilet.";
                                direction = findDirection("toilet");
                                break;
                        }

                        // A found direction replaces the need's text. That text therefore survives
                        // only when no need had a route, leaving the message of the last,
                        // highest-valued need.
                        if (direction != "wait")
                        {
                            activity_ = "Nunning about.";
                            switch (direction)
                            {
                                case "up":
                                    moveUp();
                                    // moved is set even when the step is blocked, because the move
                                    // methods may leave the position unchanged; the loop still
                                    // stops here.
                                    moved = true;
                                    break;
                                case "right":
                                    moveRight();
                                    moved = true;
                                    break;
                                case "down":
                                    moveDown();
                                    moved = true;
                                    break;
                                case "left":
                                    moveLeft();
                                    moved = true;
                                    break;
                            }
                        }
                        priorities.RemoveFirst();
                    }

                    // Runs whether or not a step was taken above: rolls 0–3 take one more step in
                    // a random direction, and 4 and 5 take none. It stays inside the
                    // not-using-object branch.
                    switch (rand_.Next(6))
                    {
                        case 0:
                            moveUp();
                            moved = true;
                            break;
                        case 1:
                            moveRight();
                            moved = true;
                            break;
                        case 2:
                            moveDown();
                            moved = true;
                            break;
                        case 3:
                            moveLeft();
                            moved = true;
                            break;
                    }
                }

                if (nunRage_)
                {
                    activity_ += Environment.NewLine + "(NUN RAGE!!)";
                }

                // Decay applies on every living turn, including turns spent on an object, after
                // that turn's gain.
                damageStats();
            }
        }

        /// <summary>
        /// Checks the tile's object against each need in a fixed order, applies only the first
        /// match and returns true. It returns false when the tile has no object, or when no
        /// matching need is below 500 with its preference set. Because the chair-for-health branch
        /// comes first, a chair restores happiness only while health is at least 500. Gains can
        /// overshoot: bladder 480 on a toilet of effectiveness 1 becomes 540.
        /// </summary>
        private bool usingObject()
        {
            if (surroundings_.Tiles[x, y].Object != null)
            {
                if (surroundings_.Tiles[x, y].Object.Need == "bed" && health<500)
                {
                    health += 10 * surroundings_.Tiles[x, y].Object.Effectiveness;
                    activity_ = "Sleeping.";
                    return true;
                }

                if (surroundings_.Tiles[x, y].Object.Need == "chair" && health < 500)
                {
                    health += 5 * surroundings_.Tiles[x, y].Object.Effectiveness;
                    activity_ = "Sitting.";
                    return true;
                }

                // Music and television count only for a nun with the matching preference; like
                // chairs used for happiness and baths, they end nun rage.
                if (surroundings_.Tiles[x, y].Object.Need == "music" && happiness < 500 && LoudMusic)
                {
                    happiness += 20 * surroundings_.Tiles[x, y].Object.Effectiveness;
                    activity_ = "Dancing.";
                    nunRage_ = false;
                    return true;
                }

                if (surroundings_.Tiles[x, y].Object.Need == "television" && happiness < 500 && Television)
                {
                    happiness += 20 * surroundings_.Tiles[x, y].Object.Effectiveness;
                    activity_ = "Watching TV.";
                    nunRage_ = false;
                    return true;
                }

                if (surroundings_.Tiles[x, y].Object.Need == "chair" && happiness < 500)
                {
                    happiness += 10 * surroundings_.Tiles[x, y].Object.Effectiveness;
                    activity_ = "Sitting.";
                    nunRage_ = false;
                    return true;
                }

                if (surroundings_.Tiles[x, y].Object.Need == "fridge" && hunger<500)
                {
                    hunger += 30 * surroundings_.Tiles[x, y].Object.Effectiveness; 
                    activity_ = "Eating.";
                    return true;
                }

                if (surroundings_.Tiles[x, y].Object.Need == "toilet" && bladder < 500)
                {
                    bladder += 60 * surroundings_.Tiles[x, y].Object.Effectiveness;
                    activity_ = "Urinating.";
                    return true;
                }

                if (surroundings_.Tiles[x, y].Object.Need == "bath" && hygiene<500)
                {
                    hygiene += 30 * surroundings_.Tiles[x, y].Object.Effectiveness;
                    activity_ = "Washing.";
                    nunRage_ = false;
                    return true;
                }

                if (surroundings_.Tiles[x, y].Object.Need == "altar" && holiness<500)
                {
                    holiness += 30 * surroundings_.Tiles[x, y].Object.Effectiveness;
                    activity_ = "Praying.";
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// From 500 with no gains, holiness reaches 0 after 100 turns and happiness after 125, at
        /// which point nun rage starts.
        /// </summary>
        public void damageStats()
        {
            health-=1;
            happiness-=4;
            holiness-=5;
            hygiene-=2;
            hunger-=2;
            bladder-=4;

            // A soiled tile costs 5 more hygiene to whoever stands on it.
            if (surroundings_.Tiles[x,y].Soiled)
            {
                hygiene-=5;
            }

            if (health <= 0)
            {
                health = 0;
                dead_ = true;
            }

            if (happiness <= 0)
            {
                happiness = 0;
                nunRage_ = true;
            }
                
            if (holiness <= 0)
                holiness = 0;
            if (hygiene <= 0)
                hygiene = 0;
            // The extra 10 health loss comes after the health check above, so health can drop
            // below 0 here; the first line of makeMove marks the death on the next turn.
            if (hunger <= 0)
            {
                hunger = 0;
                health -= 10;
            }

            // An empty bladder resets to 500, zeroes hygiene and soils the current tile, which
            // then drains hygiene from any nun standing there.
            if (bladder <= 0)
            {
                hygiene = 0;
                bladder = 500;
                surroundings_.Tiles[x, y].Soiled = true;
            }
                
        }

        /// <summary>
        /// Returns the direction of the neighbour with the smallest route distance to a free
        /// target. It tests up, right, down and left with a strict &lt;, so ties go to the earlier
        /// direction, and returns "wait" when every neighbour reports 9999. All four neighbours are
        /// indexed, so the nun must not stand on the outermost row or column of Tiles.
        /// </summary>
        public string findDirection(string target)
        {
            int bestFound = 9999;
            string bestDirection = "wait";
            if (surroundings_.Tiles[x,y-1].getDistanceTo(target, surroundings_.Tiles) < bestFound)
            {
                bestFound = surroundings_.Tiles[x, y - 1].getDistanceTo(target, surroundings_.Tiles);
                bestDirection = "up"; 
            }
            if (surroundings_.Tiles[x + 1, y].getDistanceTo(target, surroundings_.Tiles) < bestFound)
            {
                bestFound = surroundings_.Tiles[x+1, y].getDistanceTo(target, surroundings_.Tiles);
                bestDirection = "right"; 
            }
            if (surroundings_.Tiles[x, y+1].getDistanceTo(target, surroundings_.Tiles) < bestFound)
            {
                bestFound = surroundings_.Tiles[x, y + 1].getDistanceTo(target, surroundings_.Tiles);
                bestDirection = "down"; 
            }
            if (surroundings_.Tiles[x-1, y].getDistanceTo(target, surroundings_.Tiles) < bestFound)
            {
                bestFound = surroundings_.Tiles[x -1, y].getDistanceTo(target, surroundings_.Tiles);
                bestDirection = "left"; 
            }
            return bestDirection; 
        }

        /// <summary>
        /// Example: health 300, happiness 100 and every other need at 500 give the order 1, 0, 5,
        /// 4, 3, 2 — happiness, health, then the tied needs in reverse order of addition.
        /// </summary>
        private LinkedList<Vector2> getPriorities()
        {
            LinkedList<Vector2> tempList = new LinkedList<Vector2>();
            tempList.AddLast(new Vector2(0,health));
            tempList = addPriority(tempList, happiness, 1);
            tempList = addPriority(tempList, holiness, 2);
            tempList = addPriority(tempList, hygiene, 3);
            tempList = addPriority(tempList, hunger, 4);
            tempList = addPriority(tempList, bladder, 5);

            return tempList;
        }


        /// <summary>
        /// Inserts before the first entry with a value greater or equal, so ties go before the
        /// earlier need. If every existing value is lower, the pair goes at the end.
        /// </summary>
        private LinkedList<Vector2> addPriority(LinkedList<Vector2> priorities, int value, int numToAdd)
        {
            for (int i = 0; i < priorities.Count; i++)
            {
                if (priorities.ElementAt(i).Y >= value)
                {
                    // Find locates the node by Vector2 equality, which is unique here because each
                    // entry carries a different need index.
                    priorities.AddBefore(priorities.Find(priorities.ElementAt(i)), new Vector2(numToAdd, value));
                    return priorities;
                }
            }
            priorities.AddLast(new Vector2(numToAdd, value));
            return priorities;    
        }

        /// <summary>
        /// Steps only into a passable, unoccupied neighbour, claiming the new tile before clearing
        /// the old one so the nun is on exactly one tile afterwards. While she is raging, a step
        /// blocked by another nun marks that nun Dead and the raging nun stays where she is.
        /// moveRight, moveDown and moveLeft follow the same rules.
        /// </summary>
        private void moveUp()
        {
            if (surroundings_.Tiles[x, y - 1].Passable && surroundings_.Tiles[x, y - 1].Occupant == null)
            {
                surroundings_.Tiles[x, y - 1].Occupant = this;
                surroundings_.Tiles[x, y].Occupant = null;
                y--;
            }
            else if (nunRage_ )
            {
                if(surroundings_.Tiles[x, y - 1].Occupant != null)
                    surroundings_.Tiles[x, y - 1].Occupant.Dead = true;
            }
        }


        private void moveRight()
        {
            if (surroundings_.Tiles[x+1, y].Passable  && surroundings_.Tiles[x+1, y].Occupant == null)
            {
                surroundings_.Tiles[x + 1, y].Occupant = this;
                surroundings_.Tiles[x, y].Occupant = null;
                x++;
                
            }
            else if (nunRage_ && surroundings_.Tiles[x + 1, y].Occupant != null)
            {
                surroundings_.Tiles[x+1, y].Occupant.Dead = true;
            }
        }


        private void moveDown()
        {
            if (surroundings_.Tiles[x, y+1].Passable && surroundings_.Tiles[x, y+1].Occupant == null)
            {
                surroundings_.Tiles[x, y + 1].Occupant = this;
                surroundings_.Tiles[x, y].Occupant = null;
                y ++;
            }
            else if (nunRage_ && surroundings_.Tiles[x, y + 1].Occupant != null)
            {
                surroundings_.Tiles[x, y+1].Occupant.Dead = true;
            }
        }


        private void moveLeft()
        {
            if (surroundings_.Tiles[x-1, y].Passable && surroundings_.Tiles[x-1, y].Occupant == null)
            {
                surroundings_.Tiles[x - 1, y].Occupant = this;
                surroundings_.Tiles[x, y].Occupant = null;
                x --;
            }
            else if (nunRage_ && surroundings_.Tiles[x - 1, y].Occupant != null)
            {
                surroundings_.Tiles[x-1, y].Occupant.Dead = true;
            }
        }

        public int Sprite
        {
            get { return sprite_; }
        }
        public int Portrait
        {
            get { return portrait_; }
        }
        /// <summary>
        /// Settable from outside because a raging nun's move method kills a neighbour through it.
        /// </summary>
        public bool Dead
        {
            get { return dead_; }
            set { dead_ = value; }
        }

        public string Activity
        {
            get { return activity_; }
        }

        public bool NunRage
        {
            get { return nunRage_; }
        }

    }
}
