/*
 * Grid helpers for grouping and search: Manhattan distance, an A* node count inside a box that
 * defaults to the whole 0 to 26 grid, a move word, and the bounding box of two points.
 */
using System;
using static System.Math;

namespace Galritia
{
    internal class MathFunc
    {
        public static int CalculateDistance(int x1, int y1, int x2, int y2)
        {
            return Abs(x1 - x2) + Abs(y1 - y2);
        }

        public static int CalculateDistanceBy_A_star(Location start, Location target, int left = 0, int right = 26, int up = 0, int down = 26)
        {
            return PathFinding.A_Star_PathCount(start, target, left, right, up, down);
        }
        public static string  Calculate_dir(int x1, int y1, int x2, int y2)
        {
            // X is the row, so X+1 is down; any other pair, including no move at all, yields left.
            if (x1 + 1 == x2) return "down";
            else if (x1 - 1 == x2) return "up";
            else if (y1 + 1 == y2) return "right";
            return "left";
        }
        public static void MakeGrid(out int left, out int right, out int up, out int down, Point selected, Point target)
        {
            left = Min(selected.Y, target.Y);
            right = Max(selected.Y, target.Y);
            up = Min(selected.X, target.X);
            down = Max(selected.X, target.X);
        }
    }
}
