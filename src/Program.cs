/*
 * Holds the state every class shares as static fields and runs one turn: load input.txt, group
 * cells and choose Program.food, then print one step toward it. The order matters, since each
 * stage reads what the one before wrote. Any exception is swallowed, which leaves no output.
 */
using System;
using System.Collections.Generic;

namespace Galritia
{
    class Program
    {
        public static bool findTwoOrFive = false;
        public static string msg = null;
        public static int cycle = 0;
        public static Point me = new Point();
        public static Point op = new Point();
        public static int[,] map = new int[27, 27];
        public static List<List<Point>> foodNetwork1 = new List<List<Point>>();
        public static List<List<Point>> foodNetwork2 = new List<List<Point>>();
        public static List<List<object>> networkSP1 = new List<List<object>>();
        public static List<List<object>> networkSP2 = new List<List<object>>();
        public static Point food;
        public static Point bestFood1 = new Point();
        public static Point bestFood2 = new Point();

        static void Main()
        {
            try
            {
                Data.ReadData();
                FindScore.GroupSearch();
                PathFinding.PrintPath();
            }
            catch (Exception) { }
        }
    }
}
