using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core.QiTaGeometries;
using BriraLin.RAC.Geometry.Geometry;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.Geometry.Tests
{
    /// <summary>
    /// The balcony, scaffold and ramp geometries as the geometry manager builds them for components of
    /// 009's project model over a stand-in document (lengths in the model's feet, checked in mm).
    /// </summary>
    public class JoinedGeometryTests : IDisposable
    {
        private const double Mm = 1.0 / 304.8;

        // A ramp R1 6000 x 2000, 120 thick, under level 2; a balcony Y1 (6000 x 1500, 200 thick) over a
        // slab F1 (6000 x 6000, 200 thick) and a beam B1 (250 x 500) running across it; a scaffold S1:
        // a room 6000 x 4000 whose 厚度 is 50.
        private const string Model = @"<model title='Geometry' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <floorType id='RT' name='坡道 120' thickness='120'/>
  <floorType id='BT' name='板 200' thickness='200'/>
  <family name='混凝土-矩形梁' category='OST_StructuralFraming'>
    <symbol id='B' name='250x500'><param name='b' value='250' type='length'/><param name='h' value='500' type='length'/></symbol>
  </family>
  <floor id='R1' type='RT' level='L2' mark='R1'><loop>0,10000 6000,10000 6000,12000 0,12000</loop></floor>
  <floor id='Y1' type='BT' level='L2' mark='Y1'><loop>0,4000 6000,4000 6000,5500 0,5500</loop></floor>
  <floor id='F1' type='BT' level='L2' mark='F1'><loop>0,0 6000,0 6000,6000 0,6000</loop></floor>
  <beam id='B1' type='B' level='L2' start='3000,3000' end='3000,6000' mark='B1'/>
  <room id='S1' level='L1' name='脚手架' height='3000'><loop>0,20000 6000,20000 6000,24000 0,24000</loop>
    <param name='厚度' value='50' type='length'/>
  </room>
</model>";

        private readonly string _path = Path.Combine(Path.GetTempPath(), "geometry-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly IDocument _document;
        private readonly IRevitModelManager _models;
        private readonly GeometryManager _geometries = new GeometryManager();

        public JoinedGeometryTests()
        {
            File.WriteAllText(_path, Model);
            _document = new BriraLin.RvtWrapper.DB.Document(new Autodesk.Revit.ApplicationServices.Application().OpenDocumentFile(_path));
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils),
                    typeof(BriraLin.RvtWrapper.Utilities.BooleanOperationsUtils), typeof(BriraLin.RvtWrapper.Utilities.SolidUtils))));
            _models = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            _models.CheckRevitModelOrCreate(_document);
        }

        public void Dispose()
        {
            MefContainer.Container = null;
            File.Delete(_path);
        }

        private ModelInstance Map(string mark, ComponentType type)
        {
            var element = _document.GetAllElements().Single(e => e.get_Parameter(BuiltInParameter.ALL_MODEL_MARK) != null
                && e.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString() == mark || e.Name == mark);
            var components = _models.CurrentModel.ModelComponentManager;
            var instance = components.CreateComponentInstance(element.UniqueId, components.CreateComponentDefine(element.Name, Guid.Empty, type));
            components.AddComponentInstance(instance);
            return instance;
        }

        [Fact]
        public void RampSectionRunsAlongItsLengthAtItsTopAndBottom()
        {
            var ramp = (IPoDaoGeometry)_geometries.GetGeometry(Map("R1", ComponentType.PoDao));

            Assert.Equal(6000.0 * 2000.0, ramp.TopFaces.Single().Area / Mm / Mm, 3);
            Assert.Equal(6000.0, ramp.TopCurve.Length / Mm, 6);
            Assert.Equal(3000.0, ramp.TopCurve.GetEndPoint(0).Z / Mm, 6);
            Assert.Equal(120.0, (ramp.TopCurve.GetEndPoint(0).Z - ramp.BottomCurve.GetEndPoint(0).Z) / Mm, 6);
        }

        [Fact]
        public void BalconyIsMadeOfTheSlabAndBeamMeetingItsEdge()
        {
            var slab = Map("F1", ComponentType.Ban);
            var beam = Map("B1", ComponentType.Liang);
            var balcony = (IYangTaiGeometry)_geometries.GetGeometry(Map("Y1", ComponentType.YangTai));

            Assert.Equal(new[] { slab.Id, beam.Id }, balcony.Members.Select(m => m.Id));
        }

        [Fact]
        public void ScaffoldIsItsOutlineThickenedByItsThickness()
        {
            var scaffold = (IJiaoShouJiaGeometry)_geometries.GetGeometry(Map("脚手架", ComponentType.JiaoShouJia));

            Assert.Equal(6000.0 * 4000.0 * 50.0, scaffold.GetOriginalSolid().Volume / Mm / Mm / Mm, 0);
        }
    }
}
