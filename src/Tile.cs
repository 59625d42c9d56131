/*
 * Represents one cell of the boat grid: terrain flags, an optional Furniture, the Nun standing on
 * it, a soiled flag and a list of DirectionNode route entries. placeDirection records or shortens
 * a distance to a destination for a named resource and reports whether the list changed.
 * getDistanceTo returns the nearest such destination whose tile is currently free, which
 * Nun.findDirection compares across neighbours. clearDirections discards every entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TheNunBoat
{
    internal class Tile
    {
        private int graphic_;
        private bool passable_; //whether nuns can pass through
        private bool buildable_; //whether the player can build
        /// <summary>
        /// The default of 100 is always replaced by the constructor argument.
        /// </summary>
        private int condition_=100;

        private Furniture object_;
        private Nun occupant_;

        /// <summary>
        /// Holds at most one entry per resource and destination pair, since placeDirection replaces
        /// rather than adds when the pair already exists.
        /// </summary>
        private LinkedList<DirectionNode> directions_ = new LinkedList<DirectionNode>();

        private bool soiled_;


        public Tile(int graphic, int condition, bool passable, bool buildable)
        {
            graphic_ = graphic;
            condition_ = condition;
            passable_ = passable;
            buildable_ = buildable;

        }
        
        /// <summary>
        /// gets the distance this tile has to an unoccupied destination of a certain resource
        /// </summary>
        /// <param name="resource">the goal (bed, toilet, etc.)</param>
        /// <param name="surroundings">the surrounding tiles</param>
        /// <returns>the number of tiles away the destination is</returns>
        public int getDistanceTo(string resource, Tile[,] surroundings){
            // 9999 means no free destination; Nun.findDirection starts from the same value, so a
            // neighbour with no route never wins.
            int nearest = 9999;
            for (int i = 0; i < directions_.Count; i++)
            {
                if (directions_.ElementAt(i).Resource == resource)
                {
                    // A destination taken by another nun is skipped: with beds at distances 3 and
                    // 5 and the nearer one occupied, the result is 5.
                    if (surroundings[directions_.ElementAt(i).DestinationX, directions_.ElementAt(i).DestinationY].Occupant == null
                        && directions_.ElementAt(i).Distance < nearest)
                        nearest = directions_.ElementAt(i).Distance;
                }
            }
            return nearest;
        }

        public bool placeDirection(string resource, int distance, int destx, int desty)
        {
            for (int i = 0; i < directions_.Count; i++)
            {
                if (directions_.ElementAt(i).Resource == resource && directions_.ElementAt(i).DestinationX == destx && directions_.ElementAt(i).DestinationY == desty)
                {
                    // Only a strictly shorter distance replaces the entry, which moves it to the
                    // end of the list; an equal or longer distance returns false and changes
                    // nothing.
                    if (directions_.ElementAt(i).Distance > distance)
                    {
                        directions_.Remove(directions_.ElementAt(i));
                        directions_.AddLast(new DirectionNode(resource, distance, destx, desty));
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                    
            }
            // A new resource and destination pair is appended and counts as a change.
            directions_.AddLast(new DirectionNode(resource, distance, destx, desty));
            return true;
        }

        public void clearDirections()
        {
            directions_ = new LinkedList<DirectionNode>();
        }

        public int Graphic
        {
            get { return graphic_; }
        }

        public int Condition
        {
            get { return condition_; }
            set { condition_ = value; }
        }

        public bool Buildable
        {
            get { return buildable_; }
        }

        public bool Passable
        {
            get { return passable_; }
        }

        public Furniture Object
        {
            get { return object_; }
            set { object_ = value; }
        }

        public Nun Occupant
        {
            get { return occupant_; }
            set { occupant_ = value; }
        }

        public bool Soiled
        {
            get { return soiled_; }
            set { soiled_ = value; }
        }
    }
}
