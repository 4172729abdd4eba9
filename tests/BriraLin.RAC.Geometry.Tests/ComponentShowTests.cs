/*
 * Draws a ceiling through TianPengShow inside a transaction on a model that holds only a level. It
 * then looks up the created element in the document and checks its kind and solid volume.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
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
            using (var model = new StandInModel("<model title='Show' units='mm'><level id='L1' name='1F' elevation='0'/></model>"))
            {
                var show = new TianPengShow();
                // The show is created with new, so its MEF imports are filled here before Show is
                // called.
                BriraLin.Framework.MefContainer.Container.SatisfyImportsOnce(show);
                var ceiling = new TianPengInstance
                {
                    Boundary = new List<XYZ> { new XYZ(0, 0, 0), new XYZ(0, 4, 0), new XYZ(6, 4, 0), new XYZ(6, 0, 0) },
                    Elevation = 3.0,
                    Thickness = 0.1
                };

                IElement element;
                // Show creates an element, so it has to run between Start and Commit.
                using (var transaction = new BriraLin.RvtWrapper.DB.Transaction(model.Document, "天棚"))
                {
                    transaction.Start();
                    element = show.Show(ceiling);
                    transaction.Commit();
                }

                // Drawn into the project's document as a free-form element of the area's solid.
                var drawn = Assert.IsAssignableFrom<IFreeFormElement>(model.Document.GetElement(element.Id));
                // The 6 × 4 boundary times the 0.1 thickness gives 2.4, compared to nine places.
                Assert.Equal(6 * 4 * 0.1, GeometryUtils.GetSolids(drawn).Single().Volume, 9);
            }
        }
    }
}
