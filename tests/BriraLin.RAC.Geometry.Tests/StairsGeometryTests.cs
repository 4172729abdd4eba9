/*
 * Builds stair geometry from small XML models and checks the runs, landings and faces the analysis
 * produces. The first test writes its model to a temp file, opens it as a Revit document through
 * the wrappers, and composes a MEF container from only the types the geometry manager needs;
 * Dispose clears that container and deletes the file. The other tests take their document and
 * container from a model helper, and one builds the step solids by hand and runs the
 * sketched-stair analysis directly. Tolerance lets doubles be compared within a fixed absolute
 * bound.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.LouTiGeometries;
using BriraLin.RAC.Geometry.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Architecture;
using Xunit;

namespace BriraLin.RAC.Geometry.Tests
{
    /// <summary>
    /// A stair of the Revit stand-in seen through the wrappers, its geometry made by the geometry manager as the
    /// calculators ask for it.
    /// </summary>
    public class StairsGeometryTests : IDisposable
    {
        // 3000 high in 18 risers of 166.67; each run rises 1500 in 9 risers over 8 treads of 280, 1200 wide; the landing
        // between them is 1200 x 2400 and 100 thick, its top at 1500.
        private const string Model = @"<model title='Stairs' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <stairs id='S1' level='L1' topLevel='L2' risers='18' treadDepth='280' mark='LT-1'>
    <run start='0,0' end='2240,0' width='1200' base='0' top='1500'/>
    <landing base='1500' thickness='100'><loop>2240,-600 3440,-600 3440,1800 2240,1800</loop></landing>
    <run start='2240,1200' end='0,1200' width='1200' base='1500' top='3000'/>
  </stairs>
</model>";

        /// <summary>
        /// Millimetres to feet, the document's unit: 1500 mm * Mm is about 4.921 ft, and areas and
        /// volumes need Mm squared or cubed.
        /// </summary>
        private const double Mm = 1.0 / 304.8;

        /// <summary>
        /// A GUID in the name gives each test instance its own file, so tests never write over one
        /// another's model.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), "stairs-" + Guid.NewGuid().ToString("N") + ".xml");

        public void Dispose()
        {
            // The container is static and shared, so it is reset here; otherwise the next test
            // could resolve exports from this test's catalog.
            MefContainer.Container = null;
            File.Delete(_path);
        }

        /// <summary>
        /// Order matters: the file must exist before it is opened, and the container must be set
        /// before the geometry manager is taken from it.
        /// </summary>
        private ILouTiGeometry StairsGeometry()
        {
            File.WriteAllText(_path, Model);
            var document = new BriraLin.RvtWrapper.DB.Document(new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(_path));
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            // The catalog holds just the geometry manager and the creation, extrusion, boolean and
            // solid utilities; CreationApplication is looked up by its full name in the wrappers'
            // assembly.
            MefContainer.Container = new CompositionContainer(new TypeCatalog(typeof(GeometryManager),
                wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"), typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities),
                typeof(BriraLin.RvtWrapper.Utilities.BooleanOperationsUtils), typeof(BriraLin.RvtWrapper.Utilities.SolidUtils)));
            // Single throws unless the document holds exactly one stairs element.
            var stairs = document.GetAllElements().OfType<IStairs>().Single();
            // The LouTi type on the definition is what asks the manager for stair geometry; the as
            // cast below yields null rather than throwing if another geometry kind comes back.
            var instance = new ModelInstance { ComponentDef = new ComponentDefine { TypeId = ComponentType.LouTi }, Instance = stairs };
            return MefContainer.Container.GetExportedValue<IGeometryManager>().GetGeometry(instance) as ILouTiGeometry;
        }

        [Fact]
        public void AStairOfTwoRunsAndALandingGivesItsRunsLandingAndTheirFaces()
        {
            var stairs = StairsGeometry();

            // Each run's steps stand 1 + 2 + ... + 8 = 36 risers of 3000 / 18 ≈ 166.67 mm in all,
            // so one run holds 280 × 1200 × 166.67 × 36 ≈ 2.016e9 mm³, doubled for two runs.
            var runs = stairs.StairsRunsGeometry;
            // Both runs' steps (8 treads each, the n-th step n risers high) in one solid.
            Assert.Equal(2 * 280.0 * 1200.0 * (3000.0 / 18) * 36 * Mm * Mm * Mm, runs.StairsRunsVolumeSolid.Volume, 6);
            // Each run's soffit (its underside) and its 8 risers, looking back down the run.
            Assert.Equal(new[] { 0.0, 1500.0 * Mm }, runs.StairsRunsBottomFaces.Select(f => ((IPlanarFace)f).Origin.Z).OrderBy(z => z), new Tolerance(1e-9));
            // 8 risers per run times two runs gives 16.
            Assert.Equal(16, runs.StairsRunsRiserFaces.Count);
            // The first run climbs toward +X and the second toward -X, so their risers' normals
            // round to -1 and +1 on X.
            Assert.Equal(new[] { -1.0, 1.0 }, runs.StairsRunsRiserFaces.Select(f => Math.Round(((IPlanarFace)f).Normal.X)).Distinct().OrderBy(x => x));
            // Both runs lie along X, so every side face's normal must be exactly ±Y; the
            // comparison uses no tolerance.
            Assert.True(runs.StairsRunsSideFaces.All(f => Math.Abs(((IPlanarFace)f).Normal.Y) == 1.0));

            var landing = stairs.StairsLandingsGeometry;
            var top = (IPlanarFace)landing.StairsLandingTopFaces.Single();
            Assert.Equal(1500.0 * Mm, top.Origin.Z, 9);
            // The landing loop spans x 2240..3440 and y -600..1800, giving 1200 × 2400 mm.
            Assert.Equal(1200.0 * 2400.0 * Mm * Mm, top.Area, 9);
            // The bottom lies one thickness below the top: 1500 - 100 = 1400 mm.
            Assert.Equal(1400.0 * Mm, ((IPlanarFace)landing.StairsLandingsBottomFaces.Single()).Origin.Z, 9);
            Assert.Equal(1200.0 * 2400.0 * 100.0 * Mm * Mm * Mm, landing.StairsLandingsVolumeSolid.Volume, 9);
        }

        [Fact]
        public void ARunOfAStairWithTwoLandingsTakesItsTreadHeightFromItsFirstRunsRisers()
        {
            // 3000 high in 18 risers: three runs of 6 risers over 5 treads of 280 along X, 1200 wide, with a landing
            // 1200 deep and 100 thick after each of the first two.
            using (var model = new StandInModel(@"<model title='Stairs' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <stairs id='S1' level='L1' topLevel='L2' risers='18' treadDepth='280' mark='LT-1'>
    <run start='0,0' end='1400,0' width='1200' base='0' top='1000'/>
    <landing base='1000' thickness='100'><loop>1400,-600 2600,-600 2600,600 1400,600</loop></landing>
    <run start='2600,0' end='4000,0' width='1200' base='1000' top='2000'/>
    <landing base='2000' thickness='100'><loop>4000,-600 5200,-600 5200,600 4000,600</loop></landing>
    <run start='5200,0' end='6600,0' width='1200' base='2000' top='3000'/>
  </stairs>
</model>"))
            {
                var run = (ITiDuanGeometry)model.Geometries.GetGeometry(model.Map("LT-1", ComponentType.TiDuan));

                // 18 risers over three runs gives 6 per run; the expected tread height works out
                // to (3000 - 100) / 3 ≈ 966.67, compared without the Mm factor, so in millimetres.
                Assert.Equal(6, run.RiserNumber);
                // The height less the landing's thickness over half the first run's risers.
                Assert.Equal((3000.0 - 100.0) / 3, run.ThreadHeight, 6);
            }
        }

        [Fact]
        public void ALandingTakenFromARunLooksTheWayTheRunGoes()
        {
            // One run of 8 treads of 280 going back along X (from 2240 to 0), 1200 wide, 1500 high in 9 risers.
            using (var model = new StandInModel(@"<model title='Stairs' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <stairs id='S1' level='L1' height='1500' risers='9' treadDepth='280' mark='LT-1'>
    <run start='2240,0' end='0,0' width='1200' base='0' top='1500'/>
  </stairs>
</model>"))
            {
                // get_Geometry needs an options object, which the composed creation application
                // supplies.
                var options = MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>().NewOptions();
                var solid = model.Document.GetAllElements().OfType<IStairsRun>().Single().get_Geometry(options).OfType<ISolid>().Single();
                // The run is built straight from the run element's solid, with 0, the 280 mm tread
                // depth and the 1200 mm width converted to feet to match the XML.
                var run = new Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries.MonolithicRunGeometry(solid, 0.0, 280.0 * Mm, 1200.0 * Mm);
                // The run must be analysed before the landing reads it.
                run.AnalysisStairsRun();
                var landing = new Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries.StairsLandingGeometry();

                landing.AnalysisStairsLanding(run);

                // The run goes from x 2240 back to 0, so the landing's direction should be the
                // unit vector along -X.
                Assert.Equal(new[] { -1.0, 0.0, 0.0 }, new[] { landing.LandingDirection.X, landing.LandingDirection.Y, landing.LandingDirection.Z }, new Tolerance(1e-9));
            }
        }

        [Fact]
        public void ASketchedStairWithOpenLandingsKeepsItsOpeningLandingOnceItsPlanesAreSet()
        {
            // Three steps, each an upright solid: the first a wall on a slab, the second cutting the wall off the slab
            // (and a slab of its own), the third cutting that slab off the second (in feet).
            using (new StandInModel(@"<model title='Stairs' units='mm'><level id='L1' name='1F' elevation='0'/></model>"))
            {
                var creation = MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Creation.ICreationApplication>();
                var extrusions = MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Utilities.IGeometryCreationUtilities>();
                var booleans = MefContainer.Container.GetExportedValue<BriraLin.RvtWrapper.Core.Utilities.IBooleanOperationsUtils>();
                // Draws a rectangle at z0 from (x0, y0) to (x1, y1) as four bound lines, with (i +
                // 1) % 4 closing the last edge back to the first corner, then extrudes it up Z by
                // z1 - z0; box(0, 0, 0, 4, 2, 0.5) is a 4 × 2 × 0.5 block.
                Func<double, double, double, double, double, double, ISolid> box = (x0, y0, z0, x1, y1, z1) =>
                {
                    var corners = new[] { new XYZ(x0, y0, z0), new XYZ(x1, y0, z0), new XYZ(x1, y1, z0), new XYZ(x0, y1, z0) };
                    var loop = creation.NewCurveLoop(corners.Select((c, i) => (ICurve)creation.NewLineBound(c, corners[(i + 1) % 4])).ToList());
                    return extrusions.CreateExtrusionGeometry(new[] { loop }, XYZ.BasisZ, z1 - z0);
                };
                // Wraps one solid as a step holding a single StepSolid.
                Func<ISolid, Geometry.LouTiGeometries.StairsStep> step = solid => new Geometry.LouTiGeometries.StairsStep
                {
                    SolidList = new System.Collections.Generic.List<Geometry.LouTiGeometries.StepSolid> { new Geometry.LouTiGeometries.StepSolid(solid) }
                };
                var stairs = new Geometry.LouTiGeometries.SketchStairsGeometryAnalysis
                {
                    StairsAddInData = new Geometry.LouTiGeometries.StairsAddInData
                    {
                        StairsDirctionArrival = "Front",
                        StairsDirctionDeparture = "Back",
                        StepList = new System.Collections.Generic.List<Geometry.LouTiGeometries.StairsStep>
                        {
                            step(booleans.ExecuteBooleanOperation(box(0, 0, 0, 4, 2, 0.5), box(0, 0, 0, 0.5, 2, 5), BooleanOperationsType.Union)),
                            step(booleans.ExecuteBooleanOperation(box(0.5, -1, -1, 1, 3, 6), box(0.5, 3, -1, 4, 5, -0.5), BooleanOperationsType.Union)),
                            step(box(-1, 3, -2, 5, 3.5, 7))
                        }
                    }
                };
                // The analysis is made with new rather than by the container, so its imports are
                // filled here before any analysis runs.
                MefContainer.Container.SatisfyImportsOnce(stairs);
                // AnalysisStair runs before SetBasePlane; the assertions read the landings only
                // after both.
                stairs.AnalysisStair();

                stairs.SetBasePlane();

                // The opening landing, on the first step and under the first support's faces, and a landing after each run.
                var landings = (Geometry.LouTiGeometries.StairsMembersGeometries.StairsLandingGeometries.StairsLandingGeometries)stairs.StairsLandingsGeometry;
                Assert.Equal(3, landings.Count);
                Assert.False(landings[0].GeometryIsClose);
                // The first step is the 4 × 2 × 0.5 slab (4) joined with the 0.5 × 2 × 5 wall,
                // whose lowest 0.5 overlaps the slab, so the union adds 0.5 × 2 × 4.5 = 4.5, 8.5
                // in all.
                Assert.Equal(4 * 2 * 0.5 + 0.5 * 2 * 4.5, landings[0].StepSolid.Volume, 9);
                Assert.NotEmpty(landings[0].AllTopFaces);
            }
        }

        /// <summary>
        /// Compares doubles by absolute difference, for the sequence assertions in these tests.
        /// </summary>
        private class Tolerance : System.Collections.Generic.IEqualityComparer<double>
        {
            private readonly double _tolerance;

            public Tolerance(double tolerance)
            {
                _tolerance = tolerance;
            }

            public bool Equals(double x, double y)
            {
                // The bound is inclusive: values exactly the tolerance apart count as equal.
                return Math.Abs(x - y) <= _tolerance;
            }

            public int GetHashCode(double obj)
            {
                // Every value hashes alike, so values that are equal within the tolerance never
                // land in different buckets, and Equals alone decides.
                return 0;
            }
        }
    }
}
