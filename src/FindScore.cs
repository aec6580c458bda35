/*
 * Clusters the map's valued cells into groups and picks the food cell to head for. GroupSearch
 * scans the grid row by row and passes each cell to MakeGroups: cells above 1 go to foodNetwork1
 * and networkSP1, cells equal to 1 to foodNetwork2 and networkSP2. FindBestGroup rates each group
 * from its running totals and keeps that group's nearest cell, and the two winners are compared to
 * set Program.food. Distances are PathFinding node counts, so map, me and op must already be
 * loaded.
 */
using System;
using System.Collections.Generic;


namespace Galritia
{
    internal class FindScore
    {
        /// <summary>
        /// Adds cell (i,j) to every group holding a linked item and merges the groups it bridges.
        /// For group k, networkSP[k] holds its total score, the summed node counts of its link
        /// paths, its cell count and its cell with the smallest Distance. cur.Distance is the node
        /// count of the path from me over the whole grid, or -1 when there is none.
        /// </summary>
        static void MakeGroups(int i, int j, ref List<List<Point>> foodNetwork, ref List<List<object>> networkSP)
        {
            var cur = new Point()
            {
                X = i,
                Y = j,
                Distance = MathFunc.CalculateDistanceBy_A_star
                (new Location() { X = Program.me.X, Y = Program.me.Y }, new Location() { X = i, Y = j }),
                Score = Program.map[i, j]
            };
            var addStatus = false;
            for (int k = 0; k < foodNetwork.Count; k++)
            {
                foreach (var item in foodNetwork[k])
                {
                    var t_DistanceCurItem = MathFunc.CalculateDistance(i, j, item.X, item.Y);
                    // Cells link when their Manhattan gap is at most either cell's score: a
                    // score-3 item links a cell 3 away (3-3=0 > -1) but not one 4 away, and two
                    // score-1 cells link only when adjacent.
                    if (item.Score - t_DistanceCurItem > -1 || cur.Score - t_DistanceCurItem > -1)
                    {
                        MathFunc.MakeGrid(out int left, out int right, out int up, out int down,
                        new Point() { X = i, Y = j }, item);
                        var t_DistanceCurToTarget = MathFunc.CalculateDistanceBy_A_star
                        (new Location() { X = i, Y = j },
                        new Location() { X = item.X, Y = item.Y }, left, right, up, down);
                        if (t_DistanceCurToTarget == -1) continue;

                        MathFunc.MakeGrid(out left, out right, out up, out down,
                            Program.op, cur);
                        var t_DistanceOptoCur = MathFunc.CalculateDistanceBy_A_star
                            (new Location() { X = Program.op.X, Y = Program.op.Y },
                            new Location() { X = cur.X, Y = cur.Y }, left, right, up, down);
                        // Cells the opponent reaches sooner than me are not added to this group; -1
                        // means the opponent has no path inside the box.
                        if (t_DistanceOptoCur != -1 && cur.Distance > t_DistanceOptoCur) continue;

                        foodNetwork[k].Add(cur);
                        networkSP[k] = new List<object>
                       {(int)networkSP[k][0]+cur.Score,(int)networkSP[k][1]+t_DistanceCurToTarget,(int)networkSP[k][2]+1,networkSP[k][3]};
                        var closest = networkSP[k][3] as Point;
                        if (cur.Distance < closest.Distance) networkSP[k][3] = cur;
                        // cur joins the first group it links to, so a later link to group k finds
                        // cur in an earlier group w, which then absorbs group k. cur is removed
                        // from w before AddRange so it appears once, and the merged score and
                        // count drop cur's second share.
                        for (int w = k - 1; w >= 0; w--)
                        {
                            if (foodNetwork[w].Contains(cur))
                            {
                                foodNetwork[w].RemoveAt(foodNetwork[w].IndexOf(cur));
                                foodNetwork[w].AddRange(foodNetwork[k]);
                                foodNetwork.RemoveAt(k);
                                var earlierClosest = networkSP[w][3] as Point;
                                networkSP[w] = new List<object>
                                {(int)networkSP[w][0]+(int)networkSP[k][0]-cur.Score,
                                 (int)networkSP[w][1]+(int)networkSP[k][1],
                                 (int)networkSP[w][2]+(int)networkSP[k][2]-1,
                                 closest.Distance<earlierClosest.Distance?closest:earlierClosest};
                                networkSP.RemoveAt(k);
                                // The next group has moved down to index k.
                                k--;
                            }
                        }

                        // break only leaves this group's items, so the outer loop still tests
                        // later groups; this is how one cell can bridge groups.
                        addStatus = true;
                        break;
                    }
                }
            }
            // A cell linked to no group starts its own, with a link count of 1.
            if (addStatus == false)
            {
                foodNetwork.Add(new List<Point>() { cur });
                networkSP.Add(new List<object> { cur.Score, 1, 1, cur });
            }
        }

        /// <summary>
        /// Keeps the nearest cell of the highest-valued group and writes the value into that Point;
        /// ties keep the earlier group, and an empty list leaves bestFood unchanged.
        /// </summary>
        static void FindBestGroup(ref Point bestFood, List<List<object>> networkSP)
        {
            var bestScore = (double)Int32.MinValue;
            for (int k = 0; k < networkSP.Count; k++)
            {
                var t_Score = (int)networkSP[k][0];
                var t_Distance = (int)networkSP[k][1];
                var t_count = (int)networkSP[k][2];
                var t_closestFoodDis = (networkSP[k][3] as Point).Distance;
                // count times score/count equals score, so the value is twice the total score
                // minus the nearest distance and the link sum: score 10, 3 cells, nearest 4 and
                // links 5 give 20 - 9 = 11.
                var groupValue = t_Score + t_count * ((double)t_Score / t_count) - (t_closestFoodDis + t_Distance);
                if (groupValue > bestScore)
                {
                    bestScore = groupValue;
                    bestFood = (networkSP[k][3] as Point);
                    bestFood.GroupValue = groupValue;
                }
            }
        }
        public static void GroupSearch()
        {
            for (int i = 0; i <= 26; i++)
            {
                for (int j = 0; j <= 26; j++)
                {
                    if (Program.map[i, j] > 1)
                    {
                        MakeGroups(i, j, ref Program.foodNetwork1, ref Program.networkSP1);
                    }
                    else if (Program.map[i, j] == 1)
                    {
                        MakeGroups(i, j, ref Program.foodNetwork2, ref Program.networkSP2);
                    }
                }
            }
            FindBestGroup(ref Program.bestFood1, Program.networkSP1);
            FindBestGroup(ref Program.bestFood2, Program.networkSP2);
            // Group 1's value is scaled by its chosen cell's score: value 4 with score 3 gives 12,
            // which beats a group-2 value of 10; a tie also goes to group 1.
            Program.food = Program.bestFood1.GroupValue * Program.bestFood1.Score >= Program.bestFood2.GroupValue
                ? Program.bestFood1 : Program.bestFood2;
        }
    }
}
