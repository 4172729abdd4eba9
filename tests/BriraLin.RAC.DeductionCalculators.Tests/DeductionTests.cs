/*
 * Tests the deduction calculators, each fetched from the factory by component type and code and
 * given the quantity before deduction. DeductionTests composes the calculators' assembly with a
 * factory type and fakes the model manager, so a calculator's request for intersecting components
 * goes through CurrentModel and IntersectComponentManager to the lists that Instance stored.
 * ModelDeductionTests instead maps elements of an inline model through HandlerModel's Map and
 * Calculate. Both classes set the global MefContainer.Container. Sharing the xunit collection
 * keeps them from running in parallel and overwriting each other's container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.DeductionCalculators.Tests
{
    // The factory as 009 declares it (009 is not in this branch): MEF fills it with the calculators.
    [Export(typeof(IDeductionCalculatorFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TestDeductionCalculatorFactory : BaseFactoryWithCache<IDeductionCalculator>, IDeductionCalculatorFactory
    {
    }

    /// <summary>
    /// The model of TestData/deduction.xml: a 6 m x 3 m wall with a 900 x 2100 door, a wall with a
    /// 1500 x 1500 window, a 120 mm slab at 3 m and a 400 x 400 column under it up to 3 m.
    /// Quantities in mm² and mm³, as the calculators give them.
    /// </summary>
    [Collection("MefContainer")]
    public class DeductionTests
    {
        /// <summary>
        /// Elements of deduction.xml are looked up by their mark, such as W1, D1, N1, F1 or C1.
        /// </summary>
        private readonly StandInModel _model = new StandInModel("deduction.xml");
        /// <summary>
        /// Lists what the fake intersect manager returns for each instance id; Instance fills it,
        /// and asking for an unregistered id throws KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<Guid, IList<ModelInstance>> _intersections = new Dictionary<Guid, IList<ModelInstance>>();
        private readonly IDeductionCalculatorFactory _factory;

        /// <summary>
        /// xunit builds a new instance for each test, so every test gets its own container, fakes
        /// and intersection table.
        /// </summary>
        public DeductionTests()
        {
            // The fakes are keyed by member name; a[0] is the call's first argument, and the table
            // is read at call time, so instances registered after the constructor are still found.
            var intersectManager = Fake<IIntersectComponentManager>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetIntersectComponents"] = a => _intersections[((ModelInstance)a[0]).Id],
            });
            var revitModel = Fake<IRevitModel>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_IntersectComponentManager"] = a => intersectManager,
            });
            var modelManager = Fake<IRevitModelManager>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_CurrentModel"] = a => revitModel,
            });
            // The calculators' assembly exports the calculators, and
            // TestDeductionCalculatorFactory collects them for GetProduct.
            var container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(AbstractInstanceCalculator).Assembly),
                new TypeCatalog(typeof(TestDeductionCalculatorFactory))));
            // The fake model manager, the model's Boolean operations and its creation service
            // become exports that the calculators can import.
            container.ComposeExportedValue(modelManager);
            container.ComposeExportedValue(_model.BooleanOperations());
            container.ComposeExportedValue(_model.Creation());
            // Calculators can reach the container through this global, so it must be set before
            // the factory is used.
            MefContainer.Container = container;
            _factory = container.GetExportedValue<IDeductionCalculatorFactory>();
        }

        /// <summary>
        /// Creates a component of the given type on the marked element and records the components
        /// the engine would report as intersecting it.
        /// </summary>
        private ModelInstance Instance(ComponentType type, string mark, params ModelInstance[] intersecting)
        {
            var instance = new ModelInstance
            {
                ComponentDef = new ComponentDefine { TypeId = type },
                Instance = _model.Element(mark),
            };
            // The list is copied, so changing the params array afterwards does not change what is
            // reported.
            _intersections[instance.Id] = new List<ModelInstance>(intersecting);
            return instance;
        }

        [Fact]
        public void WallPlasterAreaLessDoorOpening()
        {
            var door = Instance(ComponentType.Men, "D1");
            var plaster = Instance(ComponentType.QiangQun, "W1", door);

            // The calculator is given the whole face, 6000 x 3000 = 18,000,000 mm². Taking off the
            // door's 1,890,000 leaves 16,110,000, and the amount taken off is also stored under
            // the calculator's code.
            var result = _factory.GetProduct(ComponentType.QiangQun, "MWQFSKGLV")
                .Calculate(new CalculatorOptions { ModelInstance = plaster }, 6000.0 * 3000.0);

            Assert.Equal(6000.0 * 3000.0 - 900.0 * 2100.0, result.Value, 3);
            Assert.Equal(900.0 * 2100.0, (double)result["MWQFSKGLV"], 3);
            Assert.Equal(DeductMode.Deduction, result.DeductMode);
        }

        [Fact]
        public void SlabVolumeLessColumnPassingThrough()
        {
            var column = Instance(ComponentType.Zhu, "C1");
            var slab = Instance(ComponentType.Ban, "F1", column);

            // The slab is 6000 x 4000 x 120 = 2,880,000,000 mm³. The column passes through the
            // slab's 120 mm with a 400 x 400 section, so 19,200,000 comes off and 2,860,800,000
            // remains.
            var result = _factory.GetProduct(ComponentType.Ban, "SGAGK1")
                .Calculate(new CalculatorOptions { ModelInstance = slab }, 6000.0 * 4000.0 * 120.0);

            Assert.Equal(6000.0 * 4000.0 * 120.0 - 400.0 * 400.0 * 120.0, result.Value, 1);
        }

        [Fact]
        public void FinishAreaLessWindow()
        {
            var window = Instance(ComponentType.Chuang, "N1");
            var column = Instance(ComponentType.Zhu, "C1");
            // The window takes 2,250,000 off 12,000,000, leaving 9,750,000; the column is listed
            // as intersecting but is not deducted.
            var finish = Instance(ComponentType.QiangMian, "W2", window, column);

            var result = _factory.GetProduct(ComponentType.QiangMian, "KNWFSKQLV")
                .Calculate(new CalculatorOptions { ModelInstance = finish }, 4000.0 * 3000.0);

            // The column touches no wall face finish: only the window comes off.
            Assert.Equal(4000.0 * 3000.0 - 1500.0 * 1500.0, result.Value, 3);
        }

        [Fact]
        public void SpaceFloorDeductsAnElementListedTwiceOnce()
        {
            var door = Instance(ComponentType.Men, "D1");
            // This second component sits on the same element D1. If both were deducted the result
            // would be 14,220,000; the expected value is 16,110,000.
            var sameDoor = Instance(ComponentType.Men, "D1");
            var floor = Instance(ComponentType.KongGe, "W1", door, sameDoor);

            var result = _factory.GetProduct(ComponentType.KongGe, "KMKQV")
                .Calculate(new CalculatorOptions { ModelInstance = floor }, 6000.0 * 3000.0);

            Assert.Equal(6000.0 * 3000.0 - 900.0 * 2100.0, result.Value, 3);
        }

        [Fact]
        public void ComponentNotMarkedForDeductionIsLeftWhole()
        {
            var door = Instance(ComponentType.Men, "D1");
            var plaster = Instance(ComponentType.QiangQun, "W1", door);
            // The rule item names windows (Chuang) as what is deducted, so the door is not taken
            // off. The value stays 18,000,000 and the mode stays Normal.
            var options = new CalculatorOptions
            {
                ModelInstance = plaster,
                DeductionRuleItem = new DeductionRuleItem { DeductTypeId = ComponentType.Chuang, DeductMode = DeductMode.Deduction },
            };

            var result = _factory.GetProduct(ComponentType.QiangQun, "MWQFSKGLV").Calculate(options, 6000.0 * 3000.0);

            Assert.Equal(6000.0 * 3000.0, result.Value);
            Assert.Equal(DeductMode.Normal, result.DeductMode);
        }

        [Fact]
        public void SkirtBatchPartsAreTakenOffTheFinish()
        {
            var door = Instance(ComponentType.Men, "D1");
            var skirt = Instance(ComponentType.QiangQun, "W1", door);

            var result = _factory.GetProduct(ComponentType.QiangQun, "QBZC")
                .Calculate(new CalculatorOptions { ModelInstance = skirt }, 6000.0 * 3000.0);

            Assert.Equal(6000.0 * 3000.0 - 900.0 * 2100.0, result.Value, 3);
            // Only one property entry comes back, the value after the door is taken off.
            Assert.Single(result.PropertyData);
        }

        [Fact]
        public void ConfiguredSkirtTakesOffOnlyDoorsAndWindows()
        {
            var door = Instance(ComponentType.Men, "D1");
            // The hole is built on the same door element D1. The result subtracts 1,890,000 only
            // once, so only the door counts.
            var hole = Instance(ComponentType.QiangDong, "D1");
            var skirt = Instance(ComponentType.QiangQun, "W1", door, hole);

            var result = _factory.GetProduct(ComponentType.QiangQun, "MWQBBLSC")
                .Calculate(new CalculatorOptions { ModelInstance = skirt }, 6000.0 * 3000.0);

            Assert.Equal(6000.0 * 3000.0 - 900.0 * 2100.0, result.Value, 3);
        }

        [Fact]
        public void WallOpeningsCutAreTheDoorsItHosts()
        {
            var door = Instance(ComponentType.Men, "D1");
            // The wall lists both the door it hosts and a column that intersects it.
            var wall = Instance(ComponentType.Qiang, "W1", door, Instance(ComponentType.Zhu, "C1"));

            // This asks for ComponentType.Wall, not Qiang, with the volume code.
            var calculator = _factory.GetProduct(ComponentType.Wall, "VAHGLVH");

            // Listed by the engine, the column brings the run over the wall's openings, once.
            var result = calculator.Calculate(new CalculatorOptions { ModelInstance = wall }, 6000.0 * 200.0 * 3000.0);
            // Naming the door as DeductComponent gives a reference value. The full run must equal
            // it to one decimal place, so the column takes nothing extra off and the openings are
            // not deducted twice.
            var doorAlone = calculator.Calculate(new CalculatorOptions { ModelInstance = wall, DeductComponent = door }, 6000.0 * 200.0 * 3000.0);

            Assert.True(doorAlone.Value < 6000.0 * 200.0 * 3000.0);
            Assert.Equal(doorAlone.Value, result.Value, 1);
        }

        [Fact]
        public void FinishThatDoesNotDeductFails()
        {
            var door = Instance(ComponentType.Men, "D1");
            var finish = Instance(ComponentType.QiangQun, "W1", door);

            // For this code, Calculate is expected to throw NotSupportedException even with a door
            // listed.
            Assert.Throws<NotSupportedException>(() => _factory.GetProduct(ComponentType.QiangQun, "KNQBACCC")
                .Calculate(new CalculatorOptions { ModelInstance = finish }, 1.0));
        }
    }

    /// <summary>
    /// Calculators handed components of a stand-in model as the engine hands them: a door taking its slot
    /// count from its wall, a column's foundations matched by their colour, an other face with a width option.
    /// </summary>
    [Collection("MefContainer")]
    public class ModelDeductionTests : HandlerModel
    {
        // A wall W1 6000 long (x 0..6000 at y 0), 200 thick, 3000 high, carrying Rkdx 1 (ft), with a 900 x 2100
        // door D1 at x 3000 that has no panel type and no slot distances; a column C1 and a foundation J1 whose
        // colour is 66,244,66; an other face Q1 20 thick (y 7990..8010) with the width option OQTWidth 200, in
        // a room R1 3000 high, and part of no other piece.
        private const string Model = @"<model title='Model' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <wallType id='QT' name='饰面 20' width='20'/>
  <family name='单扇门' category='OST_Doors'>
    <symbol id='D' name='900x2100'><param name='宽度' value='900' type='length'/><param name='高度' value='2100' type='length'/></symbol>
  </family>
  <family name='混凝土-矩形-柱' category='OST_StructuralColumns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <family name='独立基础' category='OST_StructuralFoundation'>
    <symbol id='J' name='1200x1200'><param name='b' value='1200' type='length'/><param name='h' value='1200' type='length'/></symbol>
  </family>
  <wall id='W1' type='WT' level='L1' topLevel='L2' start='0,0' end='6000,0' mark='W1'>
    <param name='Rkdx' value='1' type='double'/>
  </wall>
  <door id='D1' type='D' host='W1' level='L1' at='3000,0' sill='0' mark='D1'/>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='3000,5000' mark='C1'/>
  <column id='J1' type='J' level='L1' topLevel='L1' topOffset='600' at='3000,5000' mark='J1'>
    <param name='颜色' value='66,244,66'/>
  </column>
  <wall id='Q1' type='QT' level='L1' topLevel='L2' start='0,8000' end='6000,8000' mark='Q1'>
    <param name='OQTWidth' value='200' type='double'/>
  </wall>
  <room id='R1' level='L1' name='客厅' number='101' height='3000' mark='R1'><loop>0,8000 6000,8000 6000,12000 0,12000</loop></room>
</model>";

        /// <summary>
        /// HandlerModel is given the inline model, and Map and Calculate work on its elements.
        /// </summary>
        public ModelDeductionTests() : base(Model)
        {
        }

        [Fact]
        public void SlotCountWithoutPanelTypeComesFromTheWallsRkdx()
        {
            // The wall is mapped so the door's calculator can find its host wall and read its
            // Rkdx.
            Map("W1", ComponentType.Qiang);
            var door = Map("D1", ComponentType.Men);
            var factory = MefContainer.Container.GetExportedValue<IDeductionCalculatorFactory>();

            // The options carry the door, no second component and a property item named after the
            // code; the quantity before deduction is 1.0.
            var result = factory.GetProduct(ComponentType.NQKQDVE, "NQKQDVE")
                .Calculate(new CalculatorOptions(door, null, new BriraLin.RAC.Core.DB.Property.PropertyItem("NQKQDVE")), 1.0);

            // The door's 900 mm along x reaches the wall's Rkdx of 1 ft: two slots.
            Assert.Equal(2.0, result.Value);
        }

        [Fact]
        public void ColumnFindsAFoundationOfTheMatchingColour()
        {
            var column = Map("C1", ComponentType.Zhu);
            var element = Map("J1", ComponentType.JiChu).Instance;
            // The mapped foundation element is wrapped in the ZhuCalculators foundation instance
            // type and added to the current model's component manager. This is the pool the column
            // calculator searches for a foundation whose 颜色 matches.
            var foundation = new BriraLin.RAC.DeductionCalculators.ZhuCalculators.ModelRvtStructuralFoundationInstance
            {
                ComponentDef = new ComponentDefine { TypeId = ComponentType.JiChu },
                Instance = element,
            };
            MefContainer.Container.GetExportedValue<IRevitModelManager>().CurrentModel.ModelComponentManager.AddComponentInstance(foundation);
            var factory = MefContainer.Container.GetExportedValue<IDeductionCalculatorFactory>();

            // The test checks only GetDeductComponents, not a calculated value, so the foundation
            // must be among the components returned.
            var components = factory.GetProduct(ComponentType.Zhu, "VKTJV").GetDeductComponents(new CalculatorOptions { ModelInstance = column });

            Assert.Contains(foundation, components);
        }

        [Fact]
        public void OtherFaceWithAWidthOptionAndNoParentKeepsItsArea()
        {
            var face = Map("Q1", ComponentType.QiTaMian);
            // The room is mapped so the face calculator can read its 3000 mm height.
            Map("R1", ComponentType.FangJian);

            // The quantity passed in is the face's 6000 x 3000 area; it is expected back
            // unchanged.
            var result = Calculate(ComponentType.QiTaMian, "KWOFKJCBS", face, 6000.0 * 3000.0);

            // No parent piece: the room's height stands, and no slab takes anything off.
            Assert.Equal(6000.0 * 3000.0, result.Value);
        }
    }
}
