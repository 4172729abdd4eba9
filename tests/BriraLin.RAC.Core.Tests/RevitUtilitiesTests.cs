using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.Core.Tests
{
    public class RevitUtilitiesTests
    {
        /// <summary>
        /// A point halfway along a line is on it, though the float angle between the two directions
        /// comes out a little above 0 (a roof ridge whose middle point lies on its chord is a line).
        /// </summary>
        [Fact]
        public void APointOnTheLineIsCollinear()
        {
            var start = new XYZ(0.1, 0.2, 0);
            var end = new XYZ(3.3, 1.7, 0);

            Assert.True(XYZUtils.IsCollinear(start, end, new XYZ(1.7, 0.95, 0)));
            Assert.False(XYZUtils.IsCollinear(start, end, new XYZ(1.7, 1.0, 0)));
        }
    }
}
