/*
 * A grid cell with its distance from me, its map score and its group value.
 */
namespace Galritia
{
    public class Point
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Distance { get; set; }
        public int Score { get; set; }
        public double GroupValue { get; set; }
    }
}
