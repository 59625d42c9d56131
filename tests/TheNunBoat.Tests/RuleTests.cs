/*
 * Pins down the rules beneath the whole-game flows. It covers which clicks the build bar and boat
 * accept, how tiles store and report distances to a need, and how a nun picks a step. It also
 * covers how the frame count paces ticks, how stats damage a nun, and how routes derive their
 * length, name tags and nun counts. Each test builds its own seeded boat or grid and drives it
 * with the same mouse helpers that JobTests uses.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Xunit;
using static TheNunBoat.Tests.Input;

namespace TheNunBoat.Tests
{
    /// <summary>
    /// The rules that building, routing, the nuns' needs and route choice rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void Build_RefusesTilesThatAreNotBuildablePassableAndEmpty()
        {
            Boat boat = new Boat(14, new Random(11));
            // Setup: a wall from tool 0 at (10, 10) and a bed from tool 3 at (12, 10).
            boat.update(ClickTile(10, 10), 0, 0, 500, 20);
            boat.update(ClickTile(12, 10), 0, 3, 500, 20);

            // Column 5 lies outside the deck's columns 6 to 32, so neither a bed nor a wall can go
            // there.
            Assert.Equal(0, boat.update(ClickTile(5, 10), 0, 3, 500, 20));
            Assert.Equal(0, boat.update(ClickTile(5, 10), 0, 0, 500, 20));
            // The start tile (19, 6) refuses a bed.
            Assert.Equal(0, boat.update(ClickTile(19, 6), 0, 3, 500, 20));
            // The wall tile refuses both another wall and a bed, and the bed tile refuses tools 4,
            // 0 and 2. Each refusal returns 0, so nothing is charged.
            Assert.Equal(0, boat.update(ClickTile(10, 10), 0, 0, 500, 20));
            Assert.Equal(0, boat.update(ClickTile(10, 10), 0, 3, 500, 20));
            Assert.Equal(0, boat.update(ClickTile(12, 10), 0, 4, 500, 20));
            Assert.Equal(0, boat.update(ClickTile(12, 10), 0, 0, 500, 20));
            Assert.Equal(0, boat.update(ClickTile(12, 10), 0, 2, 500, 20));
            // Tool 1 on the empty tile (14, 10) has nothing to sell, so it refunds nothing.
            Assert.Equal(0, boat.update(ClickTile(14, 10), 0, 1, 500, 20));
            Assert.Null(boat.Tiles[5, 10].Object);
            Assert.Equal("bed", boat.Tiles[12, 10].Object.Need);
        }

        [Fact]
        public void BuildBar_IgnoresTheLabelStripAboveARow_ClicksRightOfTheGrid_AndAHeldButton()
        {
            BuildBar bar = new BuildBar(600, 0);
            // A click at y 84 + 48 + 10, and one at x 708 in the last row, both return -1 and
            // leave PressedButton at its initial 0.
            Assert.Equal(-1, bar.update(Click(650, 84 + 48 + 10), 100, 500, null));
            Assert.Equal(-1, bar.update(Click(600 + 8 + 100, 84 + 48 * 7 + 30), 100, 500, null));
            Assert.Equal(0, bar.PressedButton);

            // A fresh press at (620, 162) selects button 3. Feeding the same manager a second
            // pressed frame over (650, 210) counts as a held button, not a new click, so the
            // selection stays 3.
            ControlManager held = Click(620, 84 + 48 + 30);
            bar.update(held, 100, 500, null);
            Assert.Equal(3, bar.PressedButton);
            held.update(MouseAt(650, 84 + 96 + 30, ButtonState.Pressed));
            bar.update(held, 100, 500, null);
            Assert.Equal(3, bar.PressedButton);
        }

        [Fact]
        public void Tile_GetDistanceToSkipsOccupiedDestinations_PlaceDirectionKeepsOnlyShorter()
        {
            Tile[,] grid = new Tile[3, 1];
            for (int i = 0; i < 3; i++)
                grid[i, 0] = new Tile(2, 100, true, true);
            // here is the middle tile of a three-tile row.
            Tile here = grid[1, 0];

            // The last two arguments name a destination tile, and each destination keeps its own
            // entry, replaced only by a strictly shorter distance. For (0, 0), 4 is stored, 6 and
            // an equal 4 are refused, and then 3 replaces it; (2, 0) gets 2.
            Assert.True(here.placeDirection("bed", 4, 0, 0));
            Assert.True(here.placeDirection("bed", 2, 2, 0));
            Assert.False(here.placeDirection("bed", 6, 0, 0));
            Assert.False(here.placeDirection("bed", 4, 0, 0));
            Assert.True(here.placeDirection("bed", 3, 0, 0));

            // getDistanceTo returns the shortest entry whose destination has no occupant. With (2,
            // 0) taken it gives 3 from (0, 0); with both taken, or for an unknown need, it gives
            // 9999.
            grid[2, 0].Occupant = new Nun();
            Assert.Equal(3, here.getDistanceTo("bed", grid));
            grid[0, 0].Occupant = new Nun();
            Assert.Equal(9999, here.getDistanceTo("bed", grid));
            grid[2, 0].Occupant = null;
            Assert.Equal(2, here.getDistanceTo("bed", grid));
            Assert.Equal(9999, here.getDistanceTo("chair", grid));
        }

        [Fact]
        public void FillAllDirections_GoesAroundWalls_AndLeavesNoRouteToSoldFurniture()
        {
            Boat boat = new Boat(14, new Random(12));
            Tile[,] tiles = boat.Tiles;
            boat.update(ClickTile(10, 10), 0, 3, 500, 20);
            boat.update(ClickTile(11, 10), 0, 0, 500, 20);
            boat.fillAllDirections();
            // The wall at (11, 10) stands between (12, 10) and the bed, so the route goes around
            // it in 4 steps instead of 2, and the wall tile itself gets no route.
            Assert.Equal(4, tiles[12, 10].getDistanceTo("bed", tiles));
            Assert.Equal(9999, tiles[11, 10].getDistanceTo("bed", tiles));

            // Selling the bed and filling again gives 9999, so a refill drops the entries for
            // furniture that is gone.
            boat.update(ClickTile(10, 10), 0, 1, 500, 20);
            boat.fillAllDirections();
            Assert.Equal(9999, tiles[12, 10].getDistanceTo("bed", tiles));
        }

        [Fact]
        public void FindDirection_StepsTowardAFreeTarget_ElseWaits()
        {
            Random rand = new Random(13);
            Boat boat = new Boat(14, rand);
            Nun nun = Board(boat, 15, 15, rand);
            // With no bed aboard findDirection answers wait. A bed two tiles to the right gives
            // right, and a second nun standing on that bed brings back wait.
            Assert.Equal("wait", nun.findDirection("bed"));

            boat.update(ClickTile(17, 15), 0, 3, 500, 20);
            boat.fillAllDirections();
            Assert.Equal("right", nun.findDirection("bed"));

            Board(boat, 17, 15, rand);
            Assert.Equal("wait", nun.findDirection("bed"));
        }

        [Fact]
        public void Voyage_ATakenBedSendsANunToAChair_AndNunsStepOncePerSpeedFrames()
        {
            Random rand = new Random(14);
            Boat boat = new Boat(14, rand);
            boat.update(ClickTile(15, 10), 0, 3, 500, 20);
            boat.update(ClickTile(15, 14), 0, 6, 500, 20);
            boat.fillAllDirections();
            // The nun on (15, 10) holds the bed, so the low-health nun at (15, 12) is expected to
            // end up sitting on the tool 6 object at (15, 14).
            Board(boat, 15, 10, rand).health = 100;
            Nun nun = Board(boat, 15, 12, rand);
            nun.health = 200;

            for (int frame = 0; frame < 3; frame++)
                boat.update(Frame(700, 0, ButtonState.Released), 1, 0, 0, 3);
            Assert.Equal(498, nun.hunger);
            boat.update(Frame(700, 0, ButtonState.Released), 1, 0, 0, 3);
            Assert.Equal(496, nun.hunger);

            for (int tick = 0; tick < 20 && nun.Activity != "Sitting."; tick++)
                Tick(boat);
            Assert.Equal((15, 14), (nun.x, nun.y));
        }

        [Fact]
        public void Priorities_ANeedHigherThanAllBeforeItIsStillTried()
        {
            Random rand = new Random(18);
            Boat boat = new Boat(14, rand);
            // Tool 15 at (19, 12) is expected to make her dance. She starts on the start tile with
            // health 300 and happiness 400 and must get there within 20 ticks.
            boat.update(ClickTile(19, 12), 0, 15, 500, 20);
            boat.fillAllDirections();
            Nun nun = Board(boat, 19, 6, rand);
            nun.LoudMusic = true;
            nun.health = 300;
            nun.happiness = 400;

            for (int tick = 0; tick < 20 && nun.Activity != "Dancing."; tick++)
                Tick(boat);
            Assert.Equal((19, 12, "Dancing."), (nun.x, nun.y, nun.Activity));
        }

        [Fact]
        public void Preferences_ANunWhoseRollLeavesOutLoudMusicWalksToATelevision()
        {
            Random rand = new Random(25);
            Boat boat = new Boat(14, rand);
            // Seed 25 gives a nun whose preferences leave out loud music and include television,
            // so the tool 17 object at (19, 12) is her goal once her happiness is lowered to 300.
            boat.update(ClickTile(19, 12), 0, 17, 500, 20);
            boat.fillAllDirections();
            Nun nun = Board(boat, 19, 6, rand);
            Assert.False(nun.LoudMusic);
            Assert.True(nun.Television);
            nun.happiness = 300;

            for (int tick = 0; tick < 60 && nun.Activity != "Watching TV."; tick++)
                Tick(boat);
            Assert.Equal((19, 12, "Watching TV."), (nun.x, nun.y, nun.Activity));
        }

        [Fact]
        public void DamageStats_AccidentSoilsTheTile_StarvationHurts_ZeroHealthKills_NoHappinessEnrages()
        {
            Random rand = new Random(15);
            Boat boat = new Boat(14, rand);
            Nun wet = Board(boat, 10, 10, rand);
            Nun starving = Board(boat, 12, 10, rand);
            Nun dying = Board(boat, 14, 10, rand);
            Nun sad = Board(boat, 16, 10, rand);
            // Each nun is set just above a limit before a single call to damageStats.
            wet.bladder = 4;
            starving.hunger = 2;
            dying.health = 1;
            sad.happiness = 4;

            foreach (Nun nun in new[] { wet, starving, dying, sad })
                nun.damageStats();

            // A bladder at 4 resets to 500, drops hygiene to 0 and soils her tile. Hunger at 2
            // bottoms out at 0 with health at 489, health at 1 kills, and happiness at 4 sets
            // NunRage.
            Assert.Equal((500, 0), (wet.bladder, wet.hygiene));
            Assert.True(boat.Tiles[10, 10].Soiled);
            Assert.Equal((0, 489), (starving.hunger, starving.health));
            Assert.True(dying.Dead);
            // Starving hurts without killing or enraging.
            Assert.False(starving.Dead || starving.NunRage);
            Assert.True(sad.NunRage);
        }

        [Fact]
        public void Rage_ABlockedEnragedNunKillsTheNunInHerWay_ACalmOneDoesNot()
        {
            foreach (bool enraged in new[] { true, false })
            {
                // Each pass reseeds with 16, so the two runs differ only in the walker's
                // happiness.
                Random rand = new Random(16);
                Boat boat = new Boat(14, rand);
                boat.update(ClickTile(17, 15), 0, 3, 500, 20);
                boat.fillAllDirections();
                Nun walker = Board(boat, 15, 15, rand);
                // The other nun stands at (16, 15), the one tile between the walker and the bed at
                // (17, 15).
                Nun inTheWay = Board(boat, 16, 15, rand);
                walker.health = 100;
                walker.happiness = enraged ? 1 : 300;
                // damageStats sets the rage from happiness 1 before makeMove, where a blocked,
                // enraged walker kills the nun in her way.
                walker.damageStats();

                walker.makeMove();

                Assert.Equal(enraged, walker.NunRage);
                Assert.Equal(enraged, inTheWay.Dead);
            }
        }

        [Fact]
        public void Route_LengthGrowsWithDifficulty_NameMarksRichAndHoly()
        {
            Random rand = new Random(17);
            for (int i = 0; i < 200; i++)
            {
                int difficulty = i % 4;
                Route route = new Route(difficulty, rand);
                // Length is 200 plus difficulty × 100 taken zero to five times: difficulty 2
                // allows 200, 400 and so on up to 1200, while difficulty 0 always gives 200.
                Assert.Contains(route.Length, Enumerable.Range(0, 6).Select(k => 200 + k * difficulty * 100));
                // A tag appears in the name exactly when its stat reaches 3, and a route never
                // offers more than twice its holiness in nuns.
                Assert.Equal(route.wealth >= 3, route.Name.Contains("(Rich!)"));
                Assert.Equal(route.holiness >= 3, route.Name.Contains("(Holy!)"));
                Assert.InRange(route.getAmountNuns(), 0, 2 * route.holiness);
            }
        }
    }
}
