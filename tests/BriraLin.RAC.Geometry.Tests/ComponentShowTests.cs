using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.ComponentShows.ZhuangShiShows;
using BriraLin.RvtWrapper.Core.DB;
using RAC.Model.Custom;
using Xunit;

namespace BriraLin.RAC.Geometry.Tests
{
    public class ComponentShowTests
    {
        [Fact]
        public void CeilingIsDrawnAsItsAreaHangingBelowTheCeilingLevel()
        {
            var doubles = new GeometryDoubles();
            var show = new TianPengShow();
            BriraLin.Framework.MefContainer.Container.SatisfyImportsOnce(show);
            var ceiling = new TianPengInstance
            {
                Boundary = new List<XYZ> { new XYZ(0, 0, 0), new XYZ(0, 4, 0), new XYZ(6, 4, 0), new XYZ(6, 0, 0) },
                Elevation = 3.0,
                Thickness = 0.1
            };

            var element = show.Show(ceiling);

            Assert.NotNull(element);
            var solid = Assert.Single(doubles.CreatedElements);
            Assert.Equal(6 * 4 * 0.1, solid.Volume, 9);
            doubles.Creation.Verify(c => c.Create(doubles.Document.Object, solid));
        }
    }
}
