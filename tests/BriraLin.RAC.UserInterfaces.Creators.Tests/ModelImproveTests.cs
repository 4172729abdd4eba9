/*
 * Runs three model-improving commands on models whose elements are mapped to project components,
 * then checks the Revit elements afterwards. WallToBeamBottomCommand is called through
 * ComponentImprove on the document. The level and column-centre commands run through nested
 * subclasses, which call the protected ExecuteInternal with command data built from the project's
 * UIApplication. Results are read back in millimetres through Mm. The column test also checks that
 * the component manager still holds exactly one component for each element.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Creators.Tests
{
    /// <summary>
    /// The model-improving commands (模型完善) on stand-in models made the project's components:
    /// walls down to the beams they stand on, walls up to their level, walls and beams to the
    /// columns' centres.
    /// </summary>
    public class ModelImproveTests
    {
        /// <summary>
        /// Converts feet to millimetres rounded to three places, so 3000 mm read back as about
        /// 9.8425 ft compares equal to 3000.
        /// </summary>
        private static double Mm(double feet) => System.Math.Round(feet * 304.8, 3);

        /// <summary>The command as the host runs it, past the add-in's own checks (their prompts are WPF).</summary>
        private class WallToLevel : WallToLevelCommand
        {
            public Result Run(StandInProject project)
            {
                string message = null;
                // Nothing is preselected, and message starts as null.
                return ExecuteInternal(new ExternalCommandData(project.UIApplication), ref message, new ElementSet());
            }
        }

        private class BeamToColumnCenter : BeamToColumnCenterCommand
        {
            public Result Run(StandInProject project)
            {
                string message = null;
                return ExecuteInternal(new ExternalCommandData(project.UIApplication), ref message, new ElementSet());
            }
        }

        [Fact]
        public void AWallStandingInABeamComponentGoesDownToTheBeamsUnderside()
        {
            // The 'beam' is of a generic family: only its component makes it a beam.
            using (var project = new StandInProject(@"<model title='Bottom' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <family name='梁' category='OST_GenericModel'>
    <symbol id='B' name='300x500'><param name='b' value='300' type='length'/><param name='h' value='500' type='length'/></symbol>
  </family>
  <beam id='B1' type='B' level='L1' offset='200' start='0,0' end='6000,0'/>
  <wall id='W1' type='WT' level='L1' height='2800' baseOffset='100' start='0,0' end='6000,0'/>
</model>"))
            {
                FamilyInstance beam = project.Element<FamilyInstance>();
                // Only the beam is mapped; the wall has no component.
                project.Map(beam, ComponentType.Liang, "KL1");

                // ComponentImprove returns how many walls it changed.
                int moved = new WallToBeamBottomCommand().ComponentImprove(project.Document);

                Assert.Equal(1, moved);
                // The beam's offset of 200 less its 500 depth puts its underside at -300, which
                // replaces the wall's base offset of 100.
                Assert.Equal(-300, Mm(project.Element<Wall>().get_Parameter(BuiltInParameter.WALL_BASE_OFFSET).AsDouble()));
            }
        }
    
        [Fact]
        public void AWallBelowItsLevelIsTiedToTheLevelAndReachesIt()
        {
            // W1 has an unconnected height of 2900, which stops 100 below 2F.
            using (var project = new StandInProject(@"<model title='Top' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wall id='W1' type='WT' level='L1' height='2900' start='0,0' end='6000,0'/>
</model>"))
            {
                Assert.Equal(Result.Succeeded, new WallToLevel().Run(project));

                Wall wall = project.Element<Wall>();
                // The wall's top is now tied to 2F rather than set as a fixed height.
                Assert.Equal(project.Element<Level>(l => l.Name == "2F").Id, wall.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).AsElementId());
                // The top of the bounding box reaches the 2F elevation, 3000.
                Assert.Equal(3000, Mm(wall.get_BoundingBox(null).Max.Z));
                // The command also writes 修改墙顶部高度 into the wall type's 高度类型 parameter.
                Assert.Equal("修改墙顶部高度", wall.WallType.LookupParameter("高度类型").AsString());
            }
        }
    
        [Fact]
        public void WallsAndBeamsEndingAtColumnFacesAreBroughtToTheColumnsCentres()
        {
            // Columns 400 square, centred at 0 and 6000, have faces at 200 and 5800, where the
            // wall and the beam end.
            using (var project = new StandInProject(@"<model title='Centre' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <family name='混凝土-矩形梁' category='OST_StructuralFraming'>
    <symbol id='B' name='250x500'><param name='b' value='250' type='length'/><param name='h' value='500' type='length'/></symbol>
  </family>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='0,0'/>
  <column id='C2' type='C4' level='L1' topLevel='L2' at='6000,0'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='200,0' end='5800,0'/>
  <beam id='B1' type='B' level='L2' start='200,0' end='5800,0'/>
</model>"))
            {
                Wall wall = project.Element<Wall>();
                // Filtered by category, because the columns are FamilyInstances too.
                FamilyInstance beam = project.Element<FamilyInstance>(f => f.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralFraming);
                var columns = new FilteredElementCollector(project.Document).OfCategory(BuiltInCategory.OST_StructuralColumns).WhereElementIsNotElementType().ToList();
                project.Map(wall, ComponentType.Qiang, "墙 200");
                project.Map(beam, ComponentType.Liang, "KL1");
                // Every element involved is mapped; the columns are mapped as Zhu with name KZ1.
                columns.ForEach(c => project.Map(c, ComponentType.Zhu, "KZ1"));

                Assert.Equal(Result.Succeeded, new BeamToColumnCenter().Run(project));

                foreach (Element member in new Element[] { wall, beam })
                {
                    Curve line = ((LocationCurve)member.Location).Curve;
                    // Both ends move 200 outward to the column centres, 0 and 6000.
                    Assert.Equal(new[] { 0.0, 6000.0 }, new[] { Mm(line.GetEndPoint(0).X), Mm(line.GetEndPoint(1).X) });
                }
                var components = project.Model.ModelComponentManager;
                foreach (Element element in columns.Concat(new Element[] { wall, beam }))
                {
                    // Moving the ends must neither duplicate an element's component nor drop it.
                    ModelInstance component = Assert.Single(components.GetModelInstances(element.UniqueId));
                    Assert.Equal(element.UniqueId, component.RvtId);
                }
                // No component is left pointing at an element that is gone from the document.
                Assert.All(components.GetAllComponentInstances(), c => Assert.NotNull(project.Document.GetElement(c.RvtId)));
            }
        }
    }
}
