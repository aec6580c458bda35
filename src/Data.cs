/*
 * Fills shared Program state from input.txt: my and the opponent's cells, cycle, msg, then 27 rows
 * of 27 map values, noting any 2 or 5.
 */
using System;
using System.IO;
using static Galritia.Program;

namespace Galritia
{
    internal class Data
    {
        public static void ReadData()
        {
            var input = File.ReadAllLines(@"input.txt");
            // Position lines give the column (Y) first and the row (X) second.
            me.X = int.Parse(input[0].Split()[1]);
            me.Y = int.Parse(input[0].Split()[0]);
            op.X = int.Parse(input[1].Split()[1]);
            op.Y = int.Parse(input[1].Split()[0]);
            cycle = int.Parse(input[2]);
            msg = input[3];
            for (int i = 0; i <= 26; i++)
            {
                for (int j = 0; j <= 26; j++)
                {
                    var cur = input[i + 4].Split();
                    map[i, j] = int.Parse(cur[j]);
                    if(map[i,j] == 5 || map[i,j] == 2) findTwoOrFive = true;
                }
            }
        }
    }
}
