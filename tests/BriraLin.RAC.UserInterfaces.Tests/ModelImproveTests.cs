/*
 * Runs the model-improve commands on a model with a 120 mm floor on 2F under the 2F wall and
 * nothing under the 1F wall. The constructor opens a fresh temp XML file as a Revit document for
 * each test, and Dispose deletes it. The wall test reads WALL_BASE_OFFSET, which Revit keeps in
 * feet, and multiplies it by 304.8 mm per foot to compare in millimetres. The filter test checks
 * ElementSelectionFilter against a wall, a floor and a null reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Tests
{
    /// <summary>
    /// The model-improve commands on a stand-in model: a wall on the second storey stands on its
    /// 120 mm slab; a ground-floor wall stands on nothing.
    /// </summary>
    public class ModelImproveTests : IDisposable
    {
        /// <summary>
        /// F1 covers the rectangle 0–6000 by 0–4000 on 2F at offset 0, and W2 runs along y = 2000
        /// inside it.
        /// </summary>
        private const string Model = @"<model title='ModelImprove' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='FT' name='楼板 120' thickness='120'/>
  <wall id='W1' type='WT' level='L1' height='3000' start='0,0' end='6000,0'/>
  <wall id='W2' type='WT' level='L2' height='3000' start='0,2000' end='6000,2000'/>
  <floor id='F1' type='FT' level='L2' offset='0'><loop>0,0 6000,0 6000,4000 0,4000</loop></floor>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly Document document;

        public ModelImproveTests()
        {
            File.WriteAllText(path, Model);
            document = new Application().OpenDocumentFile(path);
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        /// <summary>
        /// Single throws unless the level holds exactly one wall, and each level here holds one.
        /// </summary>
        private Wall WallOnLevel(string levelName)
        {
            return new FilteredElementCollector(document).OfClass(typeof(Wall)).Cast<Wall>()
                .Single(w => ((Level)document.GetElement(w.LevelId)).Name == levelName);
        }

        [Fact]
        public void WallToFloorBottomMovesOnlyTheWallStandingInASlabDownToItsUnderside()
        {
            // ComponentImprove returns how many walls it moved.
            int moved = new WallToFloorBottomCommand().ComponentImprove(document);

            Assert.Equal(1, moved);
            // The 2F wall's base drops by the 120 mm slab, which is about −0.3937 ft × 304.8 =
            // −120 mm, checked to 6 decimals.
            Assert.Equal(-120.0, WallOnLevel("2F").get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble() * 304.8, 6);
            // The 1F wall keeps a zero offset, compared in feet.
            Assert.Equal(0.0, WallOnLevel("1F").get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble(), 9);
        }

        [Fact]
        public void SelectionFilterLetsOnlyItsCategoriesBePicked()
        {
            var filter = new ElementSelectionFilter(new List<BuiltInCategory> { BuiltInCategory.OST_Walls });
            Element floor = new FilteredElementCollector(document).OfClass(typeof(Floor)).FirstElement();

            Assert.True(filter.AllowElement(WallOnLevel("1F")));
            Assert.False(filter.AllowElement(floor));
            // A null reference is refused.
            Assert.False(filter.AllowReference(null, null));
        }
    }
}
