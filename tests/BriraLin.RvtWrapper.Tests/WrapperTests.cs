/*
 * Tests the wrapper layer by writing a small XML model to a temporary file, opening it through the
 * wrapped application, and checking collectors, parameters, transactions, geometry, boolean
 * operations, transforms, curve arrays and element identity. The creation factory and boolean
 * utilities come from a shared MEF container built once per test class. Each test gets its own
 * model file, which is deleted on dispose. Lengths come back in feet, so the assertions convert
 * them with 304.8 mm per foot or with the cubed factor below.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Xunit;

namespace BriraLin.RvtWrapper.Tests
{
    /// <summary>
    /// A model file of the Revit stand-in opened through the wrappers: two walls (a straight one
    /// along x, one along y crossing its end; 200 thick, 3 m high), an arc wall and a floor
    /// 6 m x 5 m x 100 at 2F.
    /// </summary>
    public class WrapperTests : IDisposable
    {
        /// <summary>
        /// Walls W1 to W3 are listed first, and the tests index them as walls[0], walls[1] and
        /// walls[2]. They therefore rely on the collector keeping the file's order. Only W1 carries
        /// the 备注 parameter.
        /// </summary>
        private const string Model = @"<model title='Test' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <floorType id='FT' name='楼板 100' thickness='100'/>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0' mark='W-1'><param name='备注' value='外墙'/></wall>
  <wall id='W2' type='WT' level='L1' height='3000' start='6000,-1000' end='6000,4000' mark='W-2'/>
  <wall id='W3' type='WT' level='L1' height='3000' start='0,4000' end='6000,4000' mid='3000,5000' mark='W-3'/>
  <floor id='F1' type='FT' level='L2'><loop>0,-1000 6000,-1000 6000,4000 0,4000</loop></floor>
</model>";

        /// <summary>
        /// Cubic feet to cubic metres: a volume in feet cubed times this factor gives m³.
        /// </summary>
        private const double CubicMetres = 0.3048 * 0.3048 * 0.3048;

        /// <summary>The wrapper assembly's MEF parts (a catalog of the exported types: MEF cannot read every type of it under Mono).</summary>
        private static readonly CompositionContainer Container = new CompositionContainer(new TypeCatalog(
            typeof(DB.Element).Assembly.GetTypes().Where(t => t.GetCustomAttributes(typeof(ExportAttribute), false).Length > 0)));

        /// <summary>
        /// xUnit builds a new instance for each test, so every test writes and deletes its own
        /// uniquely named file.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        private readonly ICreationApplication creation = Container.GetExportedValue<ICreationApplication>();
        private readonly IDocument document;

        public WrapperTests()
        {
            File.WriteAllText(path, Model);
            document = new ApplicationServices.Application(new Autodesk.Revit.ApplicationServices.Application()).OpenDocumentFile(path);
        }

        public void Dispose() => File.Delete(path);

        /// <summary>
        /// Leaves out type elements such as the wall and floor types, so only placed instances are
        /// counted.
        /// </summary>
        private IElement[] Of(BuiltInCategory category) =>
            creation.NewCollector(document).OfCategory(category).WhereElementIsNotElementType().ToElements().ToArray();

        /// <summary>
        /// Single throws unless the element's geometry holds exactly one solid.
        /// </summary>
        private ISolid SolidOf(IElement element) => element.get_Geometry(creation.NewOptions()).OfType<ISolid>().Single();

        [Fact]
        public void TheCollectorGivesTheModelsWallsAndFloors()
        {
            var walls = Of(BuiltInCategory.OST_Walls);
            Assert.Equal(3, walls.Length);
            Assert.All(walls, w => Assert.IsAssignableFrom<IWall>(w));
            Assert.IsAssignableFrom<IFloor>(Assert.Single(Of(BuiltInCategory.OST_Floors)));
            // Width is in feet: 0.656168 ft × 304.8 = 200 mm, the wall type's width.
            Assert.Equal(200, ((IWall)walls[0]).Width * 304.8, 6);
        }

        [Fact]
        public void AParameterSetInATransactionStaysOnCommitAndGoesOnRollBack()
        {
            // walls[0] is W1, whose 备注 parameter starts as 外墙.
            var note = Of(BuiltInCategory.OST_Walls)[0].LookupParameter("备注");
            var transaction = creation.NewTransaction(document, "set");
            transaction.Start();
            note.Set("内墙");
            Assert.Equal(TransactionStatus.Committed, transaction.Commit());
            // The same parameter wrapper reads the committed value without being looked up again.
            Assert.Equal("内墙", note.AsString());

            transaction = creation.NewTransaction(document, "undo");
            transaction.Start();
            note.Set("隔墙");
            Assert.Equal(TransactionStatus.RolledBack, transaction.RollBack());
            // The rolled-back 隔墙 is discarded, leaving the value from the earlier commit.
            Assert.Equal("内墙", note.AsString());
        }

        [Fact]
        public void AChangeOutsideATransactionIsRefused()
        {
            var note = Of(BuiltInCategory.OST_Walls)[0].LookupParameter("备注");
            // Any exception type passes, and the value must stay unchanged afterwards.
            Assert.ThrowsAny<Exception>(() => note.Set("x"));
            Assert.Equal("外墙", note.AsString());
        }

        [Fact]
        public void ElementSolidsHaveTheirVolumes()
        {
            // W1 is 6 m long, 0.2 m thick and 3 m high from the 0 to 3000 levels: 6 × 0.2 × 3 =
            // 3.6 m³.
            Assert.Equal(3.6, SolidOf(Of(BuiltInCategory.OST_Walls)[0]).Volume * CubicMetres, 6);
            // The floor loop is 6 m by 5 m, from y −1 to 4 m, and 0.1 m thick: 3.0 m³.
            Assert.Equal(3.0, SolidOf(Of(BuiltInCategory.OST_Floors)[0]).Volume * CubicMetres, 6);
        }

        [Fact]
        public void TheBooleanOperationsFromMefIntersectTwoWalls()
        {
            var walls = Of(BuiltInCategory.OST_Walls);
            var booleans = Container.GetExportedValue<IBooleanOperationsUtils>();
            var common = booleans.ExecuteBooleanOperation(SolidOf(walls[0]), SolidOf(walls[1]), BooleanOperationsType.Intersect);
            // W1 ends at x = 6 m and W2 covers x 5.9 to 6.1 m, while W1 spans y −0.1 to 0.1 m. The
            // overlap is 0.1 × 0.2 × 3 m.
            Assert.Equal(0.1 * 0.2 * 3.0, common.Volume * CubicMetres, 6);
        }

        [Fact]
        public void AFailedBooleanOperationIsReportedAndGivesNullWhenFailuresAreRemoved()
        {
            var walls = Of(BuiltInCategory.OST_Walls);
            var booleans = Container.GetExportedValue<IBooleanOperationsUtils>();
            var failures = 0;
            // The handler counts every reported failure, whether the call throws or returns null.
            booleans.BooleanOperationsFailed += (a, b, type) => failures++;
            // By default a failed union of the arc wall and W2 throws.
            Assert.ThrowsAny<Exception>(() => booleans.ExecuteBooleanOperation(SolidOf(walls[2]), SolidOf(walls[1]), BooleanOperationsType.Union));
            booleans.RemoveBooleanFailure = true;
            // With RemoveBooleanFailure set, the same failure gives null instead of throwing, and
            // it is still reported.
            Assert.Null(booleans.ExecuteBooleanOperation(SolidOf(walls[2]), SolidOf(walls[1]), BooleanOperationsType.Union));
            Assert.Equal(2, failures);
        }

        [Fact]
        public void ATransformProductMapsPointsAndItsInverseUndoesIt()
        {
            var move = creation.NewTransformTranslation(new XYZ(1, 2, 3));
            var turn = creation.NewTransformRotation(XYZ.BasisZ, Math.PI / 2);
            // The product applies turn first, then move. (1,0,0) turns to (0,1,0), and adding
            // (1,2,3) gives (1,3,3).
            var both = move.Multiply(turn);
            Assert.True(both.OfPoint(new XYZ(1, 0, 0)).IsAlmostEqualTo(new XYZ(1, 3, 3)));
            // OfVector ignores the translation, so only the quarter turn acts: X becomes Y.
            Assert.True(both.OfVector(XYZ.BasisX).IsAlmostEqualTo(XYZ.BasisY));
            Assert.True(both.Inverse.OfPoint(both.OfPoint(new XYZ(5, 6, 7))).IsAlmostEqualTo(new XYZ(5, 6, 7)));
            Assert.Equal(1.0, new XYZ(3, 4, 0).Normalize().GetLength(), 9);
            Assert.Equal(5.0, new XYZ(0, 0, 0).DistanceTo(new XYZ(3, 4, 0)), 9);
        }

        [Fact]
        public void ACurveAppendedToANewCurveArrayIsReadBackByIndexAndEnumeration()
        {
            var curves = creation.NewCurveArray();
            curves.Append(creation.NewLineBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)));
            Assert.Equal(1, curves.Size);
            Assert.Equal(10.0, curves.GetItem(0).Length, 9);
            // Enumeration must yield the same single curve that GetItem(0) returns.
            Assert.Equal(10.0, Assert.Single(curves.Cast<ICurve>()).Length, 9);
        }

        [Fact]
        public void ARegionEnvelopeOfAWallTypeSpansItsLayer()
        {
            var envelope = ((IWall)Of(BuiltInCategory.OST_Walls)[0]).WallType.GetCompoundStructure().GetRegionEnvelope(0);
            // The envelope's U span is in feet and covers the type's layer, giving 200 mm.
            Assert.Equal(200, (envelope.Max.U - envelope.Min.U) * 304.8, 6);
        }

        [Fact]
        public void WrappersOfOneElementAreEqual()
        {
            var wall = Of(BuiltInCategory.OST_Walls)[0];
            // Looks the element up again by unique id, giving a separate wrapper instance.
            var again = document.GetElement(wall.UniqueId);
            Assert.IsAssignableFrom<IWall>(again);
            Assert.Equal(wall.Id, again.Id);
            // Wrappers from the collector, by unique id and by id must all compare equal, so
            // Distinct leaves one.
            Assert.Single(new[] { wall, again, document.GetElement(wall.Id) }.Distinct());
            // Two collector passes give six wrappers, and equality by element reduces them to the
            // three walls.
            Assert.Equal(3, Of(BuiltInCategory.OST_Walls).Concat(Of(BuiltInCategory.OST_Walls)).Distinct().Count());
        }

        /// <summary>The wrappers cast enumerations to their mirrors by value.</summary>
        [Fact]
        public void MirrorEnumerationsHaveTheHostsNumbers()
        {
            // A lookup by name is used because the host assembly may hold several enums with the
            // same name.
            var host = typeof(Autodesk.Revit.DB.Element).Assembly.GetTypes().Where(t => t.IsEnum).ToLookup(t => t.Name);
            // Only names present in both the mirror and the host enum are compared, so extra or
            // missing members on either side are ignored.
            foreach (var mirror in typeof(IElement).Assembly.GetTypes().Where(t => t.IsEnum))
                foreach (var rvt in host[mirror.Name])
                    foreach (var name in Enum.GetNames(mirror).Intersect(Enum.GetNames(rvt)))
                        Assert.True(Convert.ToInt64(Enum.Parse(mirror, name)) == Convert.ToInt64(Enum.Parse(rvt, name)), mirror.FullName + "." + name);
        }
    }
}
