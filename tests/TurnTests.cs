using Xunit;
using static Galritia.Tests.Boards;

namespace Galritia.Tests
{
    public class TurnTests
    {
        [Fact]
        public void OneTurnHeadsForTheBestGroup()
        {
            // The 1 to my left is nearest, but the 5 above scores higher.
            var map = Board((13, 10, 1), (9, 13, 5), (20, 13, 2));
            var (output, exitCode) = Run(TurnFile((13, 13), (24, 24), map));
            Assert.Equal("up\n", output);
            Assert.Equal(0, exitCode);
        }

        [Fact]
        public void MinusTwoCellBesideMeIsBlockedAndOnlyTheReplannedMoveIsPrinted()
        {
            // The -2 cell lies between me and the 5; the opponent is 5 away, 4 from the cell.
            var map = Board((13, 14, -2), (13, 15, 5));
            var (output, _) = Run(TurnFile((13, 13), (12, 17), map));
            Assert.Equal("down\n", output);
        }

        [Fact]
        public void NoTurnFilePrintsNothing()
        {
            var (output, exitCode) = Run(null);
            Assert.Equal("", output);
            Assert.Equal(0, exitCode);
        }
    }
}
