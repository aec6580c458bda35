using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galritia.Tests
{
    /// <summary>
    /// Builds 27 by 27 boards with a -1 border, their turn files, and runs the built program on one.
    /// </summary>
    internal static class Boards
    {
        public static int[,] Board(params (int row, int col, int value)[] cells)
        {
            var map = new int[27, 27];
            for (int i = 0; i <= 26; i++)
                for (int j = 0; j <= 26; j++)
                    map[i, j] = i == 0 || j == 0 || i == 26 || j == 26 ? -1 : 0;
            foreach (var (row, col, value) in cells) map[row, col] = value;
            return map;
        }

        /// <summary>
        /// Positions are given as (row, col) and written as "col row", as the server does.
        /// </summary>
        public static string TurnFile((int row, int col) me, (int row, int col) op, int[,] map)
        {
            var rows = Enumerable.Range(0, 27)
                .Select(i => string.Join(" ", Enumerable.Range(0, 27).Select(j => map[i, j])));
            return string.Join("\n", new[] { $"{me.col} {me.row}", $"{op.col} {op.row}", "1", "hi" }.Concat(rows));
        }

        /// <summary>
        /// Starts the built program in a fresh folder holding the turn file (none if null).
        /// </summary>
        public static (string output, int exitCode) Run(string turnFile)
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            if (turnFile != null) File.WriteAllText(Path.Combine(dir, "input.txt"), turnFile);
            var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "ProofsAndAlgorithms.dll"))
            {
                WorkingDirectory = dir,
                RedirectStandardOutput = true
            };
            using var program = Process.Start(start);
            var output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            Directory.Delete(dir, true);
            return (output, program.ExitCode);
        }
    }
}
