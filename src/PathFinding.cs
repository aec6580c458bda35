/*
 * Two A* searches over Program.map on a 4-connected 27 by 27 grid with a Manhattan heuristic.
 * A_Star_PathCount returns the node count of a path kept inside a box and supplies the distances
 * FindScore uses. A_Star_Direction routes from me to Program.food, adds target-side bonuses to F,
 * and may mark a -2 cell as -1 before restarting. PrintPath turns that route's first step into a
 * direction word. Both searches expand the open node with the lowest F, and higher map values
 * lower F, so routes favour valuable cells over strictly shortest ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Math;

namespace Galritia
{
    internal class PathFinding
    {
        /// <summary>
        /// Returns the orthogonal neighbours whose value is 0, 1, 2, 5 or -2 and that lie within
        /// rows up..down and columns left..right; every other value, -1 included, blocks.
        /// </summary>
        private static List<Location> AbleDirections(Location current, int[,] map, int left = 0, int right = 26, int up = 0, int down = 26)
        {
            var possibleDirections = new List<Location>()
            {
                new Location { X = current.X, Y = current.Y - 1 },
                new Location { X = current.X, Y = current.Y + 1 },
                new Location { X = current.X - 1, Y = current.Y },
                new Location { X = current.X + 1, Y = current.Y },
            };
            return possibleDirections.Where(l => (map[l.X, l.Y] == 1 || map[l.X, l.Y] == 2 
            || map[l.X, l.Y] == 5 || map[l.X, l.Y] == 0 || map[l.X, l.Y] == -2) 
             && l.X >= up && l.X <= down && l.Y >= left && l.Y <= right).ToList();
        }

        /// <summary>
        /// Searches from me to Program.food over the whole grid and returns the cell of my first
        /// step; Program.food must be set first.
        /// </summary>
        public static Point A_Star_Direction ()
        {
            Location current = null;
            // The start node has G, H and F of 0 and no Parent, which ends the walk back along
            // Parent links.
            Location start = new Location { X = Program.me.X, Y = Program.me.Y };
            Location target = new Location { X = Program.food.X, Y = Program.food.Y };

            List<Location> openList = new List<Location>();
            List<Location> closedList = new List<Location>();
            int g = 0;

            openList.Add(start);

            while (openList.Count > 0)
            {
                // Ties on F go to the earliest entry, and new nodes are inserted at the front, so
                // the newest tied node is expanded first.
                var lowest = openList.Min(l => l.F);
                 current = openList.FirstOrDefault(l => l.F == lowest);
              
                // A -2 cell within one step, closer to me than to the opponent, while the opponent
                // is within 5: the cell becomes -1 and the search starts again without it.
                if(Program.map[current.X,current.Y] == -2 && MathFunc.CalculateDistance(Program.me.X,Program.me.Y,Program.op.X,Program.op.Y) < 6 
                    && MathFunc.CalculateDistance(Program.me.X, Program.me.Y,current.X,current.Y) 
                    < MathFunc.CalculateDistance(Program.op.X, Program.op.Y, current.X, current.Y) && 
                    MathFunc.CalculateDistance(Program.me.X, Program.me.Y, current.X, current.Y) < 2)
                {
                    // Setting -1 makes the cell unwalkable for the nested search, whose step is
                    // returned.
                    Program.map[current.X, current.Y] = -1;
                    return A_Star_Direction();
                }

                closedList.Add(current);
                openList.Remove(current);

                // Stops once the target has been closed; its Parent chain then leads back to me.
                if (closedList.FirstOrDefault(l => l.X == target.X && l.Y == target.Y) != null)
                {
                    break;
                }

                var adjacentSquares = AbleDirections(current, Program.map);
                // g is the cost of the path through current; leaving a -2 cell adds 6 instead of 1.
                if(Program.map[current.X,current.Y] == -2) g = current.G + 6;
                else g = current.G + 1;

                foreach (var adjacentSquare in adjacentSquares)
                {
                    // Nodes are matched by coordinates, since AbleDirections builds fresh Location
                    // objects on every call.
                    if (closedList.FirstOrDefault(l => l.X == adjacentSquare.X
                        && l.Y == adjacentSquare.Y) != null)
                        continue;

                    if (openList.FirstOrDefault(l => l.X == adjacentSquare.X
                        && l.Y == adjacentSquare.Y) == null)
                    {

                        // F is G + H minus the cell's value, so a cell valued 2 with G 3 and H 4
                        // scores 5 instead of 7.
                        adjacentSquare.G = g;
                        adjacentSquare.H = MathFunc.CalculateDistance(adjacentSquare.X, adjacentSquare.Y, target.X, target.Y);
                        adjacentSquare.F = adjacentSquare.G + adjacentSquare.H - Program.map[adjacentSquare.X, adjacentSquare.Y];
                        adjacentSquare.Parent = current;
                        // A further bonus looks one cell toward the target on each axis (X-1 if
                        // the target is higher, else X+1; Y-1 if it lies left, else Y+1) and
                        // subtracts the larger of the two values when it is not negative. For
                        // neighbour (5,5) and target (2,8), it compares map[4,5] and map[5,6];
                        // values 2 and 1 lower F by 2.
                        if (target.X < adjacentSquare.X)
                        {
                            if (target.Y < adjacentSquare.Y)
                            {
                                if(Program.map[adjacentSquare.X - 1, adjacentSquare.Y] > Program.map[adjacentSquare.X,adjacentSquare.Y-1] 
                                    && Program.map[adjacentSquare.X-1,adjacentSquare.Y]>=0)
                                {
                                    adjacentSquare.F -= Program.map[adjacentSquare.X - 1, adjacentSquare.Y];
                                }
                                else
                                {
                                    if(Program.map[adjacentSquare.X,adjacentSquare.Y-1] >= 0) 
                                        adjacentSquare.F -= Program.map[adjacentSquare.X, adjacentSquare.Y - 1];
                                }
                            }
                            else
                            {
                                if (Program.map[adjacentSquare.X - 1, adjacentSquare.Y] > Program.map[adjacentSquare.X, adjacentSquare.Y + 1]
                                    && Program.map[adjacentSquare.X - 1, adjacentSquare.Y] >= 0)
                                {
                                    adjacentSquare.F -= Program.map[adjacentSquare.X - 1, adjacentSquare.Y];
                                }
                                else
                                {
                                    if (Program.map[adjacentSquare.X, adjacentSquare.Y + 1] >= 0)
                                        adjacentSquare.F -= Program.map[adjacentSquare.X, adjacentSquare.Y + 1];
                                }
                            }
                        }
                        else
                        {
                            if (target.Y < adjacentSquare.Y)
                            {
                                if (Program.map[adjacentSquare.X + 1, adjacentSquare.Y] > Program.map[adjacentSquare.X, adjacentSquare.Y - 1]
                                    && Program.map[adjacentSquare.X + 1, adjacentSquare.Y] >= 0)
                                {
                                    adjacentSquare.F -= Program.map[adjacentSquare.X + 1, adjacentSquare.Y];
                                }
                                else
                                {
                                    if (Program.map[adjacentSquare.X, adjacentSquare.Y - 1] >= 0)
                                        adjacentSquare.F -= Program.map[adjacentSquare.X, adjacentSquare.Y - 1];
                                }
                            }
                            else
                            {
                                if (Program.map[adjacentSquare.X + 1, adjacentSquare.Y] > Program.map[adjacentSquare.X, adjacentSquare.Y + 1]
                                    && Program.map[adjacentSquare.X + 1, adjacentSquare.Y] >= 0)
                                {
                                    adjacentSquare.F -= Program.map[adjacentSquare.X + 1 , adjacentSquare.Y];
                                }
                                else
                                {
                                    if (Program.map[adjacentSquare.X, adjacentSquare.Y + 1] >= 0)
                                        adjacentSquare.F -= Program.map[adjacentSquare.X, adjacentSquare.Y + 1];
                                }
                            }
                        }
                        openList.Insert(0, adjacentSquare);
                    }
                    else
                    {
                        if (g + adjacentSquare.H < adjacentSquare.F)
                        {
                            adjacentSquare.G = g;
                            adjacentSquare.F = adjacentSquare.G + adjacentSquare.H;
                            adjacentSquare.Parent = current;
                        }
                    }
                }
                
            }

            // Walks back from the last closed node and keeps the node just before me on the chain,
            // which is the first step. If the open list empties before the target is closed,
            // current is the last expanded cell and the step heads toward it. If no node on the
            // chain differs from me, the step stays at (0,0).
            var nextMove = new Location();
            var des = new Point();

            while (current != null)
            {
                if(current.X!= Program.me.X || current.Y!= Program.me.Y)
                    nextMove = current;
                current = current.Parent;
            }

            des.X = nextMove.X;
            des.Y = nextMove.Y;
            
            return des;
        }

        /// <summary>
        /// Runs the same search without the -2 restart or the target bonus, kept inside the box. It
        /// returns the number of nodes on the path, start and goal included: an adjacent goal gives
        /// 2 and the start itself gives 1. It returns -1 when the box holds no path.
        /// </summary>
        public static int A_Star_PathCount(Location CurrentPoint, Location goal, int left, int right, int up, int down)
        {
            bool isPathFound = false;
            Location current = null;
            List<Location> openList = new List<Location>();
            List<Location> closedList = new List<Location>();
            int g = 0;

            openList.Add(CurrentPoint);

            while (openList.Count > 0)
            {
                var lowest = openList.Min(l => l.F);
                current = openList.FirstOrDefault(l => l.F == lowest);

                closedList.Add(current);
                openList.Remove(current);

                if (closedList.FirstOrDefault(l => l.X == goal.X && l.Y == goal.Y) != null)
                {
                    isPathFound = true;
                    break;
                }

                // The box limits apply only through AbleDirections; the start cell itself is never
                // checked against them.
                var adjacentSquares = AbleDirections(current, Program.map, left, right, up, down);
                if (Program.map[current.X, current.Y] == -2) g = current.G + 6;
                else g = current.G + 1;

                foreach (var adjacentSquare in adjacentSquares)
                {
                    if (closedList.FirstOrDefault(l => l.X == adjacentSquare.X
                        && l.Y == adjacentSquare.Y) != null)
                        continue;

                    if (openList.FirstOrDefault(l => l.X == adjacentSquare.X
                        && l.Y == adjacentSquare.Y) == null)
                    {
                        adjacentSquare.G = g;
                        adjacentSquare.H = MathFunc.CalculateDistance(adjacentSquare.X, adjacentSquare.Y, goal.X, goal.Y);
                        adjacentSquare.F = adjacentSquare.G + adjacentSquare.H - Program.map[adjacentSquare.X, adjacentSquare.Y];                            
                        adjacentSquare.Parent = current;
                        openList.Insert(0, adjacentSquare);
                    }
                    else
                    {
                        if (g + adjacentSquare.H < adjacentSquare.F)
                        {
                            adjacentSquare.G = g;
                            adjacentSquare.F = adjacentSquare.G + adjacentSquare.H;
                            adjacentSquare.Parent = current;
                        }
                    }
                }

            }
            // -1 means the goal was never closed, and FindScore reads it as no path.
            if (!isPathFound) return -1;
            int count = 0;
            while (current != null)
            {
                count++;
                current = current.Parent;
            }
            return count;
        }
        /// <summary>
        /// Prints one direction line per call.
        /// </summary>
        public static void PrintPath()
        {
            // The direction runs from me to the returned cell, which is adjacent to me when a path
            // was found.
            var theNext = A_Star_Direction();
            string dir = MathFunc.Calculate_dir(Program.me.X,Program.me.Y,theNext.X,theNext.Y);
            Console.WriteLine(dir);
        }
    }
}
