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
        /// Loads TestData/deduction.xml from the folder of the test assembly.
        /// </summary>
        private readonly StandInModel _model = new StandInModel("deduction.xml");
        /// <summary>
        /// Intersecting components, keyed by instance Id. The intersect manager answers from this,
        /// and an unregistered Id throws KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<Guid, IList<ModelInstance>> _intersections = new Dictionary<Guid, IList<ModelInstance>>();
        private readonly IDeductionCalculatorFactory _factory;

        public DeductionTests()
        {
            // Fake members are keyed by accessor name (get_X) or method name, and each call is
            // routed through this dictionary.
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
            // Calculators come from the assembly of AbstractInstanceCalculator, and the factory
            // comes from the type catalog. The composed values below satisfy the imports the
            // calculators make.
            var container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(AbstractInstanceCalculator).Assembly),
                new TypeCatalog(typeof(TestDeductionCalculatorFactory))));
            container.ComposeExportedValue(modelManager);
            container.ComposeExportedValue(_model.BooleanOperations());
            container.ComposeExportedValue(_model.Creation());
            // Calculators reach this global container. Tests in the MefContainer collection do not
            // run in parallel, so they do not swap it under each other.
            MefContainer.Container = container;
            _factory = container.GetExportedValue<IDeductionCalculatorFactory>();
        }

        /// <summary>
        /// Each call gives a new ModelInstance with a new Id, even for the same mark. The
        /// intersecting list is registered before the instance is returned.
        /// </summary>
        private ModelInstance Instance(ComponentType type, string mark, params ModelInstance[] intersecting)
        {
            var instance = new ModelInstance
            {
                ComponentDef = new ComponentDefine { TypeId = type },
                Instance = _model.Element(mark),
            };
            _intersections[instance.Id] = new List<ModelInstance>(intersecting);
            return instance;
        }

        [Fact]
        public void WallPlasterAreaLessDoorOpening()
        {
            var door = Instance(ComponentType.Men, "D1");
            var plaster = Instance(ComponentType.QiangQun, "W1", door);

            // 6000 x 3000 = 18,000,000 mm² goes in, and the door's 900 x 2100 = 1,890,000 comes
            // off, leaving 16,110,000. The deducted amount is also stored under the code.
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

            // 6000 x 4000 x 120 = 2,880,000,000 mm³ goes in. The column only passes through the
            // slab depth, so 400 x 400 x 120 = 19,200,000 comes off.
            var result = _factory.GetProduct(ComponentType.Ban, "SGAGK1")
                .Calculate(new CalculatorOptions { ModelInstance = slab }, 6000.0 * 4000.0 * 120.0);

            Assert.Equal(6000.0 * 4000.0 * 120.0 - 400.0 * 400.0 * 120.0, result.Value, 1);
        }

        [Fact]
        public void FinishAreaLessWindow()
        {
            var window = Instance(ComponentType.Chuang, "N1");
            var column = Instance(ComponentType.Zhu, "C1");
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
            // Two instances with different Ids wrap the same element, and its area comes off only
            // once.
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
            // The rule names Chuang as the type to deduct, so the door stays. The value is
            // unchanged and the mode stays Normal.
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
            // Only one named entry is recorded in PropertyData.
            Assert.Single(result.PropertyData);
        }

        [Fact]
        public void ConfiguredSkirtTakesOffOnlyDoorsAndWindows()
        {
            var door = Instance(ComponentType.Men, "D1");
            // The hole wraps the same element as the door. Only 900 x 2100 comes off, once.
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
            var wall = Instance(ComponentType.Qiang, "W1", door, Instance(ComponentType.Zhu, "C1"));

            var calculator = _factory.GetProduct(ComponentType.Wall, "VAHGLVH");

            // Listed by the engine, the column brings the run over the wall's openings, once.
            var result = calculator.Calculate(new CalculatorOptions { ModelInstance = wall }, 6000.0 * 200.0 * 3000.0);
            // DeductComponent limits the run to the door. The run over everything must equal it to
            // one decimal place.
            var doorAlone = calculator.Calculate(new CalculatorOptions { ModelInstance = wall, DeductComponent = door }, 6000.0 * 200.0 * 3000.0);

            Assert.True(doorAlone.Value < 6000.0 * 200.0 * 3000.0);
            Assert.Equal(doorAlone.Value, result.Value, 1);
        }

        [Fact]
        public void FinishThatDoesNotDeductFails()
        {
            var door = Instance(ComponentType.Men, "D1");
            var finish = Instance(ComponentType.QiangQun, "W1", door);

            // This code throws NotSupportedException instead of returning the value unchanged.
            Assert.Throws<NotSupportedException>(() => _factory.GetProduct(ComponentType.QiangQun, "KNQBACCC")
                .Calculate(new CalculatorOptions { ModelInstance = finish }, 1.0));
        }
    }
}
