using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using static Galritia.Tests.Boards;

namespace Galritia.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Program's fields are static, so each search starts from empty lists.
        /// </summary>
        static void Search((int row, int col) me, (int row, int col) op, int[,] map)
        {
            Program.foodNetwork1 = new List<List<Point>>();
            Program.foodNetwork2 = new List<List<Point>>();
            Program.networkSP1 = new List<List<object>>();
            Program.networkSP2 = new List<List<object>>();
            Program.bestFood1 = new Point();
            Program.bestFood2 = new Point();
            Program.me = new Point { X = me.row, Y = me.col };
            Program.op = new Point { X = op.row, Y = op.col };
            Program.map = map;
            FindScore.GroupSearch();
        }

        static int[] GroupSizes(List<List<object>> networkSP) => networkSP.Select(g => (int)g[2]).ToArray();

        static void ReadTurn(string turnFile)
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            var before = Directory.GetCurrentDirectory();
            File.WriteAllText(Path.Combine(dir, "input.txt"), turnFile);
            Directory.SetCurrentDirectory(dir);
            try { Data.ReadData(); }
            finally
            {
                Directory.SetCurrentDirectory(before);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ReadDataTakesTheRowAsXAndFlagsTwoOrFive()
        {
            Program.findTwoOrFive = false;
            ReadTurn(TurnFile((4, 7), (20, 3), Board((5, 6, 1))));
            Assert.Equal((4, 7, 20, 3), (Program.me.X, Program.me.Y, Program.op.X, Program.op.Y));
            Assert.Equal(1, Program.map[5, 6]);
            Assert.False(Program.findTwoOrFive);

            ReadTurn(TurnFile((4, 7), (20, 3), Board((5, 6, 2))));
            Assert.True(Program.findTwoOrFive);
        }

        [Fact]
        public void PathCountCountsBothEndsAndStaysInsideTheBox()
        {
            Program.map = Board((5, 6, -1));
            var from = new Location { X = 5, Y = 5 };
            Assert.Equal(2, PathFinding.A_Star_PathCount(from, new Location { X = 5, Y = 4 }, 0, 26, 0, 26));
            // The wall at (5,6) is passed over row 4 on the whole board, but not inside row 5 alone.
            Assert.Equal(5, PathFinding.A_Star_PathCount(from, new Location { X = 5, Y = 7 }, 0, 26, 0, 26));
            Assert.Equal(-1, PathFinding.A_Star_PathCount(from, new Location { X = 5, Y = 7 }, 5, 7, 5, 5));
        }

        [Fact]
        public void DirectionFollowsRowAndColumnAndDefaultsToLeft()
        {
            Assert.Equal("down", MathFunc.Calculate_dir(5, 5, 6, 5));
            Assert.Equal("up", MathFunc.Calculate_dir(5, 5, 4, 5));
            Assert.Equal("right", MathFunc.Calculate_dir(5, 5, 5, 6));
            Assert.Equal("left", MathFunc.Calculate_dir(5, 5, 5, 4));
            Assert.Equal("left", MathFunc.Calculate_dir(5, 5, 5, 5));
        }

        [Fact]
        public void GroupsJoinByValueAndDistanceApartFromOpponentCellsAndOnes()
        {
            // 2 then 5, five apart: the later cell's value reaches the distance.
            Search((13, 13), (24, 24), Board((3, 3, 2), (3, 8, 5)));
            Assert.Equal(new[] { 2 }, GroupSizes(Program.networkSP1));

            // 5 then 2: the earlier member's value reaches it.
            Search((13, 13), (24, 24), Board((3, 3, 5), (3, 8, 2)));
            Assert.Equal(new[] { 2 }, GroupSizes(Program.networkSP1));

            // Two 2s three apart: neither value reaches the distance.
            Search((13, 13), (24, 24), Board((3, 3, 2), (3, 6, 2)));
            Assert.Equal(new[] { 1, 1 }, GroupSizes(Program.networkSP1));

            // The opponent beside the later 5 reaches it sooner than me.
            Search((13, 13), (3, 6), Board((3, 3, 5), (3, 5, 5)));
            Assert.Equal(new[] { 1, 1 }, GroupSizes(Program.networkSP1));

            // A wall keeps the opponent from the later 5 inside its box, so it still joins.
            Search((13, 13), (3, 7), Board((3, 3, 5), (3, 5, 5), (3, 6, -1)));
            Assert.Equal(new[] { 2 }, GroupSizes(Program.networkSP1));

            // A 1 beside a 5 goes to the list of 1s.
            Search((13, 13), (24, 24), Board((3, 3, 5), (3, 4, 1)));
            Assert.Equal(new[] { 1 }, GroupSizes(Program.networkSP1));
            Assert.Equal(new[] { 1 }, GroupSizes(Program.networkSP2));
        }

        [Fact]
        public void GroupValueIsTwiceScoreLessDistancesAndOnlyTheLargerKindIsWeighted()
        {
            // 5 and 2: score 7, closest 11 nodes away, paths 1 + 3: 14 - 15 = -1.
            // A lone 1 four nodes away: 2 - 5 = -3.
            Search((13, 13), (24, 2), Board((13, 23, 5), (13, 25, 2), (13, 10, 1)));
            Assert.Equal(-1, Program.bestFood1.GroupValue);
            Assert.Equal(-3, Program.bestFood2.GroupValue);
            // -1 times the 5's score falls below -3, so the 1 is chosen.
            Assert.Same(Program.bestFood2, Program.food);
        }

        [Fact]
        public void MergedGroupKeepsItsClosestMemberAndCountsTheSharedCellOnce()
        {
            // (4,15) joins the group of (3,11), then that of (3,19), which merges into the first.
            Search((3, 13), (24, 24), Board((3, 11, 5), (3, 19, 5), (4, 15, 5)));
            Assert.Single(Program.networkSP1);
            Assert.Equal(15, (int)Program.networkSP1[0][0]);
            Assert.Equal(3, (int)Program.networkSP1[0][2]);
            Assert.Equal((3, 11), (Program.food.X, Program.food.Y));
        }
    }
}
