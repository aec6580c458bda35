/*
 * A* search node: a grid cell, its costs G, H and F, and a Parent link for backtracking.
 */
namespace Galritia
{
    public class Location
    {
        public int X { get; set; }
        public int Y { get; set; }

        public int F { get; set; }
        public int G { get; set; }
        public int H { get; set; }

        public Location Parent { get; set; }
    }
}
