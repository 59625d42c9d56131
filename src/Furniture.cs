/*
 * Holds two small records read by the tile grid and the nuns. Furniture describes the object on a
 * Tile: Nun.usingObject compares its Need string against fixed names, and its Effectiveness scales
 * the stat gain. DirectionNode is one precomputed route entry in a Tile's list, read by
 * Tile.getDistanceTo.
 */
namespace TheNunBoat
{
    class Furniture
    {
        private string need_;
        private int effectiveness_;
        private int condition_;
        private int value_;
        private int graphic_;

        public Furniture(int graphic, string need, int effectiveness, int value, int condition)
        {
            graphic_ = graphic;
            need_ = need;
            effectiveness_ = effectiveness;
            value_ = value;
            condition_ = condition;
        }

        public string Need
        {
            get { return need_; }
        }
        public int Condition
        {
            get { return condition_; }
            set { condition_ = value; }
        }
        public int Graphic
        {
            get { return graphic_; }
        }
        public int Value
        {
            get { return value_; }
            set { value_ = value; }
        }

        /// <summary>
        /// Multiplier on the per-turn gain: a bed with effectiveness 2 adds 20 health on each turn
        /// a nun sleeps on it.
        /// </summary>
        public int Effectiveness
        {
            get { return effectiveness_; }
        }
    }

    class DirectionNode
    {
        private string resource_;
        private int destinationX_;
        private int destinationY_;
        private int distance_;

        public DirectionNode(string resource, int distance, int destinationX, int destinationY)
        {
            resource_  = resource;
            distance_ = distance;
            destinationX_ = destinationX;
            destinationY_ = destinationY;
            
        }

        public string Resource
        {
            get { return resource_; }
        }

        /// <summary>
        /// Number of tiles to the destination; Tile.placeDirection keeps the smallest value for
        /// each resource and destination.
        /// </summary>
        public int Distance
        {
            get { return distance_; }
        }

        public int DestinationX
        {
            get { return destinationX_; }
        }

        public int DestinationY
        {
            get { return destinationY_; }
        }
    }
}
