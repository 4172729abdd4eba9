/*
 * Checks the three-state ticks of CheckableTreeNode: a parent with mixed children reads null, a
 * parent with all children ticked reads true, and setting the parent to false clears every child
 * and leaves GetNodeLeafChildren empty.
 */
using BriraLin.RAC.UserInterfaces.Common;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Tests
{
    public class TreeNodeTests
    {
        [Fact]
        public void ParentFollowsItsChildrenAndLeavesComeInNameOrder()
        {
            var root = new CheckableTreeNode { Name = "root" };
            var wall = new CheckableTreeNode { Name = "Wall" };
            var beam = new CheckableTreeNode { Name = "beam" };
            root.Children.Add(wall);
            root.Children.Add(beam);

            wall.IsChecked = true;
            // One ticked child and one unticked child leave the parent undecided, so it reads
            // null.
            Assert.Null(root.IsChecked);

            beam.IsChecked = true;
            Assert.True(root.IsChecked);
            Assert.Equal(new[] { wall, beam }, root.GetNodeLeafChildren());

            // Setting the parent pushes false down to both children.
            root.IsChecked = false;
            Assert.False(wall.IsChecked);
            Assert.Empty(root.GetNodeLeafChildren());
        }
    }
}
