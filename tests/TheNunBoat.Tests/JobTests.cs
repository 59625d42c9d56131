/*
 * Drives each stage of play through BuildBar, Boat, Nun, Route, JourneysEnd and NavigationMenu,
 * feeding them mouse frames built by the Input helpers and checking the money returned, tile
 * contents, distances and nun state. Each test seeds its own Random, so placement, preferences and
 * route values repeat from run to run. Boat.update is called with 0 in the second argument while
 * building and 1 during the voyage.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static TheNunBoat.Tests.Input;

namespace TheNunBoat.Tests
{
    /// <summary>
    /// One test for each job from building to game over, through the classes as Game1 joins them.
    /// </summary>
    public class JobTests
    {
        // makeBoat(14) on the 38x38 grid: deck columns and rows 6..32, start tile at 19,6.
        const int StartX = 19, StartY = 6;

        /// <summary>
        /// Collects the occupant of every tile, so it sees only nuns that stand on a tile of the
        /// deck.
        /// </summary>
        static List<Nun> Occupants(Boat boat)
        {
            List<Nun> found = new List<Nun>();
            foreach (Tile tile in boat.Tiles)
                if (tile.Occupant != null)
                    found.Add(tile.Occupant);
            return found;
        }

        [Fact]
        public void Build_PlacesWhatIsSelectedWhenAffordable_AndTheSellToolRefunds()
        {
            BuildBar bar = new BuildBar(600, 0);
            // A click on a tool returns -1 rather than an action, and PressedButton records the
            // choice: (645, 210) selects button 7.
            Assert.Equal(-1, bar.update(Click(600 + 8 + 32 + 5, 84 + 48 * 2 + 30), 100, 500, null));
            Assert.Equal(7, bar.PressedButton);

            Boat boat = new Boat(14, new Random(1));
            Tile[,] tiles = boat.Tiles;

            // The return is the money charged. Tool 3 costs 15, so with 14 on hand the click
            // returns 0 and leaves the tile empty, while 15 buys the bed.
            Assert.Equal(0, boat.update(ClickTile(10, 10), 0, 3, 14, 20));
            Assert.Null(tiles[10, 10].Object);
            Assert.Equal(15, boat.update(ClickTile(10, 10), 0, 3, 15, 20));
            Assert.Equal("bed", tiles[10, 10].Object.Need);

            // Tool 0 costs 20 and blocks the tile; tool 1 on it returns -5, a refund, and opens
            // the tile again.
            Assert.Equal(20, boat.update(ClickTile(11, 10), 0, 0, 500, 20));
            Assert.False(tiles[11, 10].Passable);
            Assert.Equal(-5, boat.update(ClickTile(11, 10), 0, 1, 500, 20));
            Assert.True(tiles[11, 10].Passable);

            // Tool 23 costs 200. After its condition is forced down to 50, selling it refunds 25
            // and removes the object.
            Assert.Equal(200, boat.update(ClickTile(12, 10), 0, 23, 500, 20));
            tiles[12, 10].Object.Condition = 50;
            Assert.Equal(-25, boat.update(ClickTile(12, 10), 0, 1, 500, 20));
            Assert.Null(tiles[12, 10].Object);
        }

        [Fact]
        public void SetSail_ButtonUnderTheGrid_RoutesToFurniture_ReserveNunsBoardAtTheStart()
        {
            // A click at (660, 500), below the buttons, returns 1, the value this test reads as
            // setting sail.
            Assert.Equal(1, new BuildBar(600, 0).update(Click(660, 500), 100, 500, null));

            Boat boat = new Boat(14, new Random(3));
            Tile[,] tiles = boat.Tiles;
            boat.update(ClickTile(10, 10), 0, 3, 500, 20);
            boat.fillAllDirections();
            // On the open deck distances equal steps along rows and columns: from the start tile
            // (19, 6) to the bed at (10, 10) is 9 + 4 = 13, and from (32, 32) it is 22 + 22 = 44.
            Assert.Equal(0, tiles[10, 10].getDistanceTo("bed", tiles));
            Assert.Equal(13, tiles[StartX, StartY].getDistanceTo("bed", tiles));
            Assert.Equal(44, tiles[32, 32].getDistanceTo("bed", tiles));

            // With no nuns aboard the boat already counts as failed.
            Assert.True(boat.checkForFailure());
            boat.addReserveNuns();
            // One tick puts the two reserve nuns on tiles one or two steps from the start tile.
            Tick(boat);
            List<Nun> onDeck = Occupants(boat);
            Assert.Equal(2, onDeck.Count);
            foreach (Nun nun in onDeck)
                Assert.InRange(Math.Abs(nun.x - StartX) + Math.Abs(nun.y - StartY), 1, 2);
            // KillAll removes them one at a time, so a count of 2 also shows that both were alive.
            Assert.Equal(2, KillAll(boat));
        }

        [Fact]
        public void Voyage_ANunLowOnHealthWalksToTheNearestBedAndSleeps()
        {
            Random rand = new Random(2);
            Boat boat = new Boat(14, rand);
            // The beds at (10, 7) and (23, 9) lie 10 and 7 steps from the start tile, so the
            // nearer one at (23, 9) is the expected goal.
            boat.update(ClickTile(StartX - 9, StartY + 1), 0, 3, 500, 20);
            boat.update(ClickTile(StartX + 4, StartY + 3), 0, 3, 500, 20);
            boat.fillAllDirections();
            Nun nun = new Nun(0, 0, boat, rand);
            boat.addNun(nun);
            nun.health = 200;

            // The 40-tick cap makes a stuck nun fail the assertion below instead of looping
            // forever.
            for (int tick = 0; tick < 40 && nun.Activity != "Sleeping."; tick++)
                Tick(boat);

            Assert.Equal("Sleeping.", nun.Activity);
            Assert.Equal((StartX + 4, StartY + 3), (nun.x, nun.y));
            int health = nun.health;
            Tick(boat);
            // One tick asleep nets 9 health: 10 gained and 1 lost.
            Assert.Equal(health + 10 - 1, nun.health);
        }

        [Fact]
        public void Inspect_AClickOnANunSelectsHer_AClickOnAnEmptyTileClears()
        {
            Boat boat = new Boat(14, new Random(4));
            boat.addReserveNuns();
            Tick(boat);
            Nun nun = Occupants(boat)[0];

            // A click on her own tile selects her, and a click on the empty tile (30, 30) clears
            // the selection to null.
            boat.update(ClickTile(nun.x, nun.y), 1, 0, 0, 1000);
            Assert.Same(nun, boat.getActiveNun());
            boat.update(ClickTile(30, 30), 1, 0, 0, 1000);
            Assert.Null(boat.getActiveNun());
        }

        [Fact]
        public void ChanceCard_RaisesEveryNunsNeedAndKills_FailureWhenNoneLive()
        {
            Random rand = new Random(5);
            Boat boat = new Boat(14, rand);
            Nun[] nuns = { new Nun(0, 0, boat, rand), new Nun(0, 0, boat, rand), new Nun(0, 0, boat, rand) };
            foreach (Nun nun in nuns)
            {
                nun.health = 100;
                boat.addNun(nun);
            }

            // The card pairs each effect with an amount: every nun gains 20 health, taking each
            // from 100 to 120, and two nuns die, which the asserts expect to be nuns[0] and
            // nuns[1].
            boat.carryOutChance("health|20|kill|2");

            Assert.All(nuns, nun => Assert.Equal(120, nun.health));
            Assert.True(nuns[0].Dead && nuns[1].Dead);
            // One living nun is enough to avoid failure; kill|2 with only one nun left still ends
            // the game.
            Assert.False(boat.checkForFailure());
            boat.carryOutChance("kill|2");
            Assert.True(boat.checkForFailure());
        }

        [Fact]
        public void JourneysEnd_NewNunsBoard_AndAClickPaysTheDonations()
        {
            // Twin generators give the same route, so the twin tells how many nuns should join.
            Random rand = new Random(7), twin = new Random(7);
            Route route = new Route(1, rand);
            Route twinRoute = new Route(1, twin);
            Boat boat = new Boat(14, rand);
            // This discarded boat makes the twin draw the same numbers the real boat drew, so the
            // two generators stay in step before getAmountNuns is called.
            new Boat(14, twin);
            int joining = twinRoute.getAmountNuns();
            Assert.True(joining > 0);

            JourneysEnd end = new JourneysEnd(route, boat, rand);

            // Without a press the screen returns -1. The click at (400, 300) returns the donation,
            // which lies between wealth × 100 and 399 above it.
            Assert.Equal(-1, end.update(Frame(400, 300, ButtonState.Released)));
            Assert.Equal(end.Money, end.update(Click(400, 300)));
            Assert.InRange(end.Money, route.wealth * 100, route.wealth * 100 + 399);
            // KillAll counting exactly the predicted number shows that the joining nuns were put
            // aboard.
            Assert.Equal(joining, KillAll(boat));
        }

        [Fact]
        public void NextDestination_AClickOnARowPicksItsRoute_AndNothingElsewhere()
        {
            NavigationMenu menu = new NavigationMenu(new Random(9));

            // Clicks at y 440, 470 and 510 fall on three rows and give three distinct routes;
            // (110, 460) lands on the first row again and returns the same object.
            Route first = menu.update(Click(400, 440));
            Route second = menu.update(Click(400, 470));
            Route third = menu.update(Click(690, 510));

            Assert.NotNull(first);
            Assert.Same(first, menu.update(Click(110, 460)));
            Assert.Equal(3, new HashSet<Route> { first, second, third }.Count);
            // Clicks at y 420, at y 530 or at x 710 hit no row and return null.
            Assert.Null(menu.update(Click(400, 420)));
            Assert.Null(menu.update(Click(400, 530)));
            Assert.Null(menu.update(Click(710, 440)));
        }

        [Fact]
        public void GameOver_OnlyWhenEveryNunIsDead_AndCleanUpKeepsTheLiving()
        {
            Boat boat = new Boat(14, new Random(6));
            boat.addReserveNuns();
            Tick(boat);
            List<Nun> onDeck = Occupants(boat);
            // Marking one nun dead leaves one alive, so the boat has not failed.
            onDeck[0].Dead = true;
            Assert.False(boat.checkForFailure());

            // After cleanUpBoat no nun stands on a tile, and addReserveNuns brings back only one
            // nun, the living one.
            boat.cleanUpBoat();

            Assert.Empty(Occupants(boat));
            boat.addReserveNuns();
            Assert.Equal(1, KillAll(boat));
            Assert.True(boat.checkForFailure());
        }
    }
}
