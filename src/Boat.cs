/*
 * Holds the 38 by 38 tile grid of the boat and the nuns on it, and turns mouse clicks into
 * building, selling and nun selection. update returns the money a click costs, negative for a
 * refund, which Game1 subtracts; in play mode it also paces each nun's makeMove by the speed
 * value. Before play, fillAllDirections floods a direction map out from every furniture tile and
 * addReserveNuns puts waiting nuns on the spawn tile. After a voyage, cleanUpBoat moves living
 * nuns back to the reserve and drops dead ones, while carryOutChance applies chance strings to the
 * nuns and draw paints everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TheNunBoat
{
    class Boat
    {
        /// <summary>
        /// Half-width of the deck: makeBoat makes floor where both offsets from the grid centre are
        /// below it, and addNun uses it to find the spawn row.
        /// </summary>
        int size_;
        /// <summary>
        /// Nun last clicked in play mode, or null when the click hit an empty tile; draw marks it
        /// and getActiveNun hands it out.
        /// </summary>
        Nun activeNun_ = null;

        /// <summary>
        /// Fixed 38 by 38 grid of 16-pixel cells; update only reads clicks inside a 600-pixel
        /// square, whose cells run 0 to 37, so every click lands inside the grid.
        /// </summary>
        Tile[,] tiles_ = new Tile[38, 38];

        /// <summary>
        /// Cell under the mouse, or -1 for both when the cursor is off the board; draw then puts
        /// the cursor at -16, off screen.
        /// </summary>
        int selectedX_ = -1; int selectedY_ = -1;

        /// <summary>
        /// Nuns on deck, moved and drawn each frame; dead nuns stay here until cleanUpBoat removes
        /// them.
        /// </summary>
        LinkedList<Nun> nuns_ = new LinkedList<Nun>();

        /// <summary>
        /// Counts update calls in play mode so nuns move only once every speed calls.
        /// </summary>
        int currentFrame = 0;

        /// <summary>
        /// Nuns waiting to board; addReserveNuns puts them on the deck and cleanUpBoat rebuilds
        /// this list from the survivors.
        /// </summary>
        LinkedList<Nun> reserveNuns_ = new LinkedList<Nun>();

        /// <summary>
        /// Builds the deck, then puts two nuns in reserve at 0,0; they stay off the deck until
        /// addReserveNuns moves them to the spawn tile.
        /// </summary>
        public Boat(int size, Random rand)
        {
            size_ = size;
            makeBoat(size_);
            reserveNuns_.AddLast(new Nun(0, 0, this, rand));
            reserveNuns_.AddLast(new Nun(0, 0, this, rand));
        }

        /// <summary>
        /// Returns the money to take from the player for this click: 20 for a wall piece, the
        /// furniture price, a negative refund for demolishing or selling, or 0 when nothing was
        /// bought. The money argument is only compared against prices, never changed here.
        /// </summary>
        public int update(ControlManager cm, int mode, int sidebarSelection, int money, int speed)
        {
            if (cm.X > 0 && cm.X < 600 && cm.Y > 0 && cm.Y < 600)
            {
                selectedX_ = cm.X/16;
                selectedY_ = cm.Y/16;

                if (cm.LeftMouseClicked)
                {
                    switch (mode)
                    {
                        case 0:
                            // Selection 0 builds: a buildable, empty tile that is not already
                            // graphic 1 becomes a graphic 1 tile, if the player has at least 20.
                            if (sidebarSelection == 0)
                            {
                                if (tiles_[selectedX_, selectedY_].Buildable == true &&
                                    tiles_[selectedX_, selectedY_].Object == null && 
                                    tiles_[selectedX_, selectedY_].Graphic != 1
                                   )
                                {

                                    if (money >=20)
                                    {
                                        tiles_[selectedX_, selectedY_] = new Tile(1, 100, false, true);
                                        return 20;
                                    }
                                }
                            }
                            else if (sidebarSelection == 1)
                            {
                                // Selection 1 demolishes: a graphic 1 tile turns back into floor
                                // and refunds 5; otherwise furniture on a buildable tile is sold.
                                if (tiles_[selectedX_, selectedY_].Buildable == true &&
                                    tiles_[selectedX_, selectedY_].Graphic == 1)
                                {
                                    tiles_[selectedX_, selectedY_] = new Tile(2, 100, true, true);
                                    return -5;
                                }

                                if (tiles_[selectedX_, selectedY_].Buildable == true &&
                                    tiles_[selectedX_, selectedY_].Object != null)
                                {
                                    // Refund is value times condition over 400 in integer
                                    // division: value 45 at condition 100 gives 4500 / 400 = 11,
                                    // at condition 50 gives 5.
                                    int refund = tiles_[selectedX_, selectedY_].Object.Value * tiles_[selectedX_,selectedY_].Object.Condition / 400;
                                    tiles_[selectedX_, selectedY_].Object = null;
                                    // Negative, so the caller's subtraction adds it to the money.
                                    return (-refund);
                                    
                                }

                            }

                            else if (sidebarSelection == 2)
                                break;

                            else
                            {
                                // Selections 3 and up place furniture on a buildable, passable,
                                // empty tile; selection 3 maps to type 0, so the index must stay
                                // below 24 for getFurnitureType's price table. Selection 2 does
                                // nothing here.
                                if (tiles_[selectedX_, selectedY_].Buildable == true &&
                                    tiles_[selectedX_, selectedY_].Passable == true &&
                                    tiles_[selectedX_, selectedY_].Object == null)
                                {
                                    // The Furniture is built before the price check; it is only
                                    // placed when money covers its value.
                                    Furniture newFurniture = getFurnitureType(sidebarSelection - 3);

                                    if (money >= newFurniture.Value)
                                    {
                                        tiles_[selectedX_, selectedY_]
                                            .Object = newFurniture;
                                        return newFurniture.Value;
                                    }
                                }
                            }
                                // Ends case 0 for every selection path that did not return.
                                break;
                        
                        case 1:
                            // In play mode a click selects the nun standing on the tile, or clears
                            // the selection on an empty one.
                            if (tiles_[selectedX_, selectedY_].Occupant != null)
                                activeNun_ = tiles_[selectedX_, selectedY_].Occupant;
                            else activeNun_ = null;
                            break;
                        
                        default:
                            break;
                    }
                }
            }
            else
            {
                selectedX_ = -1;
                selectedY_ = -1;
            }

            // Nuns move on the first play frame and then every speed calls: with speed 20,
            // currentFrame goes 0 (move, reset to 0), then 1 to 19, and moves again at 20. Speed 1
            // moves them on every call; speed 0 would divide by zero.
            if (mode == 1)
            {
                if (currentFrame % speed == 0)
                {
                    for (int i = 0; i < nuns_.Count; i++)
                        nuns_.ElementAt<Nun>(i).makeMove();

                    currentFrame = 0;
                }

                currentFrame++;
            }

            return 0;
        }

        /// <summary>
        /// Places each reserved nun on the spawn tile through addNun; Game1 calls it when play mode
        /// starts.
        /// </summary>
        public void addReserveNuns()
        {
            for (int i = 0; i < reserveNuns_.Count; i++)
                addNun(reserveNuns_.ElementAt<Nun>(i));
        }

        /// <summary>
        /// Every nun added gets the same position, column 19 and row 20 - size_, which is the
        /// graphic 3 tile makeBoat puts on the top floor row; with size 14 that is cell 19,6.
        /// </summary>
        public void addNun(Nun nun)
        {
            nun.x = tiles_.GetLength(0) / 2;
            nun.y = tiles_.GetLength(1) / 2 + 1 - size_;
            nuns_.AddLast(nun);
        }

        /// <summary>
        /// With grid centre 19 and size 14, cells whose column and row both lie within 6..32 become
        /// floor (graphic 2), the rest of columns 5..33 become graphic 1 over the full height, and
        /// all other cells graphic 0. The spawn tile then replaces the top floor cell in column 19.
        /// </summary>
        private void makeBoat(int size)
        {
            for (int j = 0; j < tiles_.GetLength(1); j++)
                for (int i = 0; i < tiles_.GetLength(0); i++)
                {
                    if (Math.Abs(i - tiles_.GetLength(0) / 2) < size &&
                        Math.Abs(j - tiles_.GetLength(1) / 2) < size)
                        tiles_[i, j] = new Tile(2, 100, true, true);
                    else if (Math.Abs(i - tiles_.GetLength(0) / 2) <= size)
                        tiles_[i, j] = new Tile(1, 100, false, false);
                    else
                        tiles_[i, j] = new Tile(0, 100, false, false);
                }

            tiles_[tiles_.GetLength(0) / 2, tiles_.GetLength(1) / 2 + 1 - size]
                = new Tile(3, 100, true, false);
        }

        /// <summary>
        /// Recursive flood fill of one resource's direction map: each passable tile is offered the
        /// distance from the furniture at originalX, originalY, and the fill spreads up, right,
        /// down and left with distance + 1 only where placeDirection returns true. Impassable tiles
        /// and the grid edges stop it, so placeDirection's answer decides where the recursion ends.
        /// </summary>
        public void fillDirections(int x, int y, string resource, int distance, int originalX, int originalY)
        {
            if (tiles_[x, y].Passable && tiles_[x, y].placeDirection(resource, distance, originalX, originalY))
            {
                if (y > 0)
                    fillDirections(x, y - 1, resource, distance + 1, originalX, originalY);
                if (x < tiles_.GetLength(0) - 1)
                    fillDirections(x + 1, y, resource, distance + 1, originalX, originalY);
                if (y < tiles_.GetLength(1) - 1)
                    fillDirections(x, y + 1, resource, distance + 1, originalX, originalY);
                if (x > 0)
                    fillDirections(x - 1, y, resource, distance + 1, originalX, originalY);
            }
        }

        /// <summary>
        /// Resets the direction data on every tile, so maps from furniture since moved or sold are
        /// not kept.
        /// </summary>
        public void clearDirections()
        {
            for (int j = 0; j < tiles_.GetLength(1); j++)
                for (int i = 0; i < tiles_.GetLength(0); i++)
                {
                    tiles_[i, j].clearDirections();
                }
        }

        /// <summary>
        /// Rebuilds all maps: after clearing, each furniture tile starts a fill for its Need at
        /// distance 0, in row-major order. Game1 calls it when play starts, so build-mode changes
        /// reach the nuns.
        /// </summary>
        public void fillAllDirections()
        {
            clearDirections();

            for (int j = 0; j < tiles_.GetLength(1); j++)
                for (int i = 0; i < tiles_.GetLength(0); i++)
                    if (tiles_[i, j].Object != null)
                    {
                        {
                            fillDirections(i, j, tiles_[i, j].Object.Need, 0, i, j);
                        }
                    }
        }

        /// <summary>
        /// Clears the soiled flag on every tile and changes nothing else.
        /// </summary>
        public void cleanPiss()
        {
            for(int j = 0; j<tiles_.GetLength(1); j++)
                for (int i = 0; i < tiles_.GetLength(0); i++)
                {
                    tiles_[i, j].Soiled = false;
                }
        }

        /// <summary>
        /// Ends a voyage: clears stains, and for each tile with an occupant takes that nun off the
        /// deck and empties the tile, dropping the dead and putting the living into a fresh reserve
        /// for the next addReserveNuns. Game1 calls it after building JourneysEnd from the boat.
        /// </summary>
        public void cleanUpBoat()
        {
            reserveNuns_ = new LinkedList<Nun>();
            for (int j = 0; j < tiles_.GetLength(1); j++)
                for (int i = 0; i < tiles_.GetLength(0); i++)
                {
                    tiles_[i, j].Soiled = false;
                    if (tiles_[i, j].Occupant != null)
                    {
                        if (tiles_[i, j].Occupant.Dead)
                        {
                            nuns_.Remove(tiles_[i, j].Occupant);
                            tiles_[i, j].Occupant = null;
                        }
                        else
                        {
                            reserveNuns_.AddLast(tiles_[i, j].Occupant);
                            nuns_.Remove(tiles_[i, j].Occupant);
                            tiles_[i, j].Occupant = null;
                        }
                    }
                }
        }

        /// <summary>
        /// Draws in layers at 16 pixels per cell: tile, furniture and soiled icon for each cell,
        /// then nuns on top, then the cursor.
        /// </summary>
        public void draw(SpriteBatch sb, GraphicsManager gm)
        {
            for (int j = 0; j < tiles_.GetLength(1); j++)
                for (int i = 0; i < tiles_.GetLength(0); i++)
                {
                    sb.Draw(gm.Tiles[tiles_[i, j].Graphic],
                        new Vector2(i * 16, j * 16), Color.White);

                    if (tiles_[i,j].Object != null)
                    {
                        sb.Draw(gm.Furniture[tiles_[i,j].Object.Graphic], 
                            new Vector2(i*16, j*16), Color.White);
                    }

                    if (tiles_[i, j].Soiled)
                        sb.Draw(gm.Icons[6], new Vector2(i * 16, j * 16), Color.White);
                }

            for (int i = 0; i < nuns_.Count; i++)
            {
                Nun nun = nuns_.ElementAt<Nun>(i);
                // Dead takes priority over rage, and rage over the nun's own sprite.
                if (nun.Dead)
                    sb.Draw(gm.Sprites[6], new Vector2(nun.x * 16, nun.y * 16), Color.White);
                else if (nun.NunRage)
                    sb.Draw(gm.Sprites[7], new Vector2(nun.x * 16, nun.y * 16), Color.White);
                else
                    sb.Draw(gm.Sprites[nun.Sprite],
                        new Vector2(nun.x * 16, nun.y * 16), Color.White);
                
                if (nun == activeNun_)
                    sb.Draw(gm.Icons[5],
                        new Vector2(nun.x * 16, nun.y * 16), Color.White);

               
            }
            // Millisecond runs 0..999, so / 500 is 0 for the first half of each second: the cursor
            // alternates between icons 2 and 3 every half second.
            if (DateTime.Now.Millisecond / 500 == 0)
                sb.Draw(gm.Icons[2], new Vector2(selectedX_ * 16, selectedY_ * 16), Color.White);

            else
                sb.Draw(gm.Icons[3], new Vector2(selectedX_ * 16, selectedY_ * 16), Color.White);
        }
        
        /// <summary>
        /// Maps a furniture index to a Furniture: type / 3 picks the kind, type % 3 + 1 the
        /// effectiveness 1..3, and values[type] the price. For type 7: 7 / 3 = 2 gives fridge, 7 %
        /// 3 = 1 gives effectiveness 2, price 55. In group 4, types 12 and 13 are music and 14 is
        /// television.
        /// </summary>
        public Furniture getFurnitureType(int type)
        {
            string furnType = "";
            int pickedEffectiveness;

            int pickedValue = 0;
            // One price per type, three tiers per kind; its 21 entries bound type to 0..20, and a
            // larger type throws IndexOutOfRangeException.
            int[] values = { 15, 30, 45, 5, 10, 15, 40, 55, 85, 10, 20, 30, 20, 30, 50, 15, 30, 55, 80, 120, 200};

            switch (type / 3)
            {
                case 0: furnType = "bed";  
                    break;
                case 1: furnType = "chair"; 
                    break;
                case 2: furnType = "fridge";
                    break;
                case 3: furnType = "toilet";
                    break;
                case 4: if(type%3 < 2)
                    furnType = "music";
                        else furnType = "television";
                    break;
                case 5: furnType = "bath";
                    break;

                case 6: furnType = "altar";
                    break;

                default: break;
            }

            pickedEffectiveness = (type % 3)+1;
            pickedValue = values[type];

            return new Furniture(type, furnType, pickedEffectiveness, pickedValue, 100);
        }

        public Nun getActiveNun()
        {
            return activeNun_;
        }

        /// <summary>
        /// Applies a chance string of the form stat|amount, optionally followed by a second
        /// stat|amount that is read only when there are exactly four parts. A stat adds the amount
        /// to every nun on deck, dead or alive; money matches no case here and is handled by Game1.
        /// Amounts go through int.Parse, so a non-number throws.
        /// </summary>
        public void carryOutChance(string chance)
        {
            string[] split = chance.Split('|');
            switch (split[0])
            {
                case "health":
                    for (int i = 0; i < nuns_.Count; i++)
                        nuns_.ElementAt<Nun>(i).health += int.Parse(split[1]);
                    break;

                case "happiness":
                    for (int i = 0; i < nuns_.Count; i++)
                        nuns_.ElementAt<Nun>(i).happiness += int.Parse(split[1]);
                    break;
                case "hygiene":
                    for (int i = 0; i < nuns_.Count; i++)
                        nuns_.ElementAt<Nun>(i).hygiene += int.Parse(split[1]);
                    break;
                case "holiness":
                    for (int i = 0; i < nuns_.Count; i++)
                        nuns_.ElementAt<Nun>(i).holiness += int.Parse(split[1]);
                    break;
                case "hunger":
                    for (int i = 0; i < nuns_.Count; i++)
                        nuns_.ElementAt<Nun>(i).hunger += int.Parse(split[1]);
                    break;

                case "bladder":
                    for (int i = 0; i < nuns_.Count; i++)
                        nuns_.ElementAt<Nun>(i).bladder += int.Parse(split[1]);
                    break;

                // kill|n marks the first n living nuns in list order as dead; with fewer alive,
                // all of them die. For health|20|kill|2 every nun gains 20 health, then two die.
                case "kill":
                    int killed = 0;
                    for (int i = 0; i < nuns_.Count; i++)
                    {
                        if (nuns_.ElementAt<Nun>(i).Dead == false)
                        {
                            nuns_.ElementAt<Nun>(i).Dead = true;
                            killed++;
                            if (killed == int.Parse(split[1]))
                                break;
                        }
                    }

                    break;

                default:
                    break;
            }

            if (split.Length == 4)
            {
                switch (split[2])
                {
                    case "health":
                        for (int i = 0; i < nuns_.Count; i++)
                            nuns_.ElementAt<Nun>(i).health += int.Parse(split[3]);
                        break;

                    case "happiness":
                        for (int i = 0; i < nuns_.Count; i++)
                            nuns_.ElementAt<Nun>(i).happiness += int.Parse(split[3]);
                        break;
                    case "hygiene":
                        for (int i = 0; i < nuns_.Count; i++)
                            nuns_.ElementAt<Nun>(i).hygiene += int.Parse(split[3]);
                        break;
                    case "holiness":
                        for (int i = 0; i < nuns_.Count; i++)
                            nuns_.ElementAt<Nun>(i).holiness += int.Parse(split[3]);
                        break;
                    case "hunger":
                        for (int i = 0; i < nuns_.Count; i++)
                            nuns_.ElementAt<Nun>(i).hunger += int.Parse(split[3]);
                        break;

                    case "bladder":
                        for (int i = 0; i < nuns_.Count; i++)
                            nuns_.ElementAt<Nun>(i).bladder += int.Parse(split[3]);
                        break;

                    case "kill":
                        int killed = 0;
                        for (int i = 0; i < nuns_.Count; i++)
                        {
                            if (nuns_.ElementAt<Nun>(i).Dead == false)
                            {
                                nuns_.ElementAt<Nun>(i).Dead = true;
                                killed++;
                                if (killed == int.Parse(split[3]))
                                    break;
                            }
                        }

                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// True when no nun on deck is alive, including when the deck is empty; Game1 ends the game
        /// on true.
        /// </summary>
        public bool checkForFailure()
        {
            for (int i = 0; i < nuns_.Count; i++)
                if (nuns_.ElementAt<Nun>(i).Dead == false)
                    return false;

            return true;
        }

        /// <summary>
        /// Exposes the grid itself, and the setter replaces it whole; update assumes cells up to 37
        /// exist in both directions.
        /// </summary>
        public Tile[,] Tiles
        {
            get { return tiles_; }
            set { tiles_ = value; }
        }
    }
}
