using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Rules;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RvtWrapper.Core.Utilities;
using Xunit;

namespace BriraLin.RAC.Impl.Tests
{
    /// <summary>
    /// The engine composed by MEF from 009's parts and the test calculators, calculating
    /// instances without elements (one group).
    /// </summary>
    public class CalculationTests
    {
        private readonly CompositionContainer _container;
        private readonly ICalculationManager _manager;
        private readonly CalculationLog _log;

        public CalculationTests()
        {
            var catalog = new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new AssemblyCatalog(typeof(CalculationTests).Assembly));
            _container = new CompositionContainer(catalog);
            var batch = new CompositionBatch();
            // The Revit utilities come from the wrapper of the running Revit; the engine here does
            // not call them.
            batch.AddExportedValue<IFeetUtils>(null);
            batch.AddExportedValue<IBooleanOperationsUtils>(null);
            _container.Compose(batch);

            // The wall class has one property, its length, calculated by the calculators exported
            // for the wall and its code (the configuration's items name no calculator).
            var wallClass = new ComponentClass { TypeId = ComponentType.Qiang, GroupId = ComponentGroupID.Group_Qiang, Name = "wall" };
            wallClass.Properties["1"] = new PropertyItem { Id = 1, TypeId = ComponentType.Qiang, Code = "L", Name = "length" };
            _container.GetExportedValue<IComponentGroupManager>().AddComponentClass(wallClass);

            _manager = _container.GetExportedValue<ICalculationManager>();
            _log = _container.GetExportedValue<CalculationLog>();
        }

        private static ModelInstance Wall(string name)
            => new ModelInstance { Name = name, ComponentDef = new ModelDefine(name, Guid.NewGuid(), ComponentType.Qiang) };

        private static double Length(ModelInstance instance) => instance.AnalysisStatus.GetResult("length").Value;

        private void Calculate(params ModelInstance[] walls)
        {
            _manager.Init(new Dictionary<ComponentType, IList<ModelInstance>> { { ComponentType.Qiang, walls.ToList() } });
            _manager.Calculate();
        }

        [Fact]
        public void CalculateLeavesEachInstancesResultsOnItAndReportsAllDone()
        {
            var walls = new[] { Wall("w1"), Wall("w2") };

            Calculate(walls);

            Assert.Equal(new[] { 1.0, 1.0 }, walls.Select(Length));
            var progress = _manager.GetProgress().Completed;
            Assert.Equal(Tuple.Create(2, 2, ComponentType.Unspecified, string.Empty), progress);
        }

        [Fact]
        public void InstancesAreCalculatedInTheOrderTheJudgersGive()
        {
            Calculate(Wall("w1"), Wall("first"), Wall("w2"));

            Assert.Equal(new[] { "first", "w1", "w2" }, _log.Calculated.ToArray());
        }

        [Fact]
        public void AnInstanceWhoseBooleanFailsIsRecordedAndCalculatedAgainOnItsOwn()
        {
            var walls = new[] { Wall("w1"), Wall("w2") };
            _log.FailBooleanOnce = "w2";

            Calculate(walls);

            var failed = _container.GetExportedValue<IBooleanFailedSolidManager>().Solids.Keys;
            Assert.Equal(new[] { walls[1] }, failed);
            Assert.Equal(new[] { "w1", "w2", "w2" }, _log.Calculated.ToArray());
            Assert.Equal(2, Length(walls[1]));
        }

        [Fact]
        public void AnInstanceThatFailsAgainIsNotTakenApartAgain()
        {
            _log.FailBooleanAlways = "w1";

            Calculate(Wall("w1"));

            Assert.Equal(2, _log.Count("w1"));
        }

        [Fact]
        public void CalculatingAgainClearsTheResultsOfTheRunBefore()
        {
            var wall = Wall("w1");
            Calculate(wall);

            Calculate(wall);

            Assert.Equal(2, Length(wall));
        }

        [Fact]
        public void CancelStopsTheCalculationAndTheNextRunStartsAfresh()
        {
            var walls = new[] { Wall("w1"), Wall("w2") };
            _log.CancelAt = "w1";

            Calculate(walls);

            Assert.Equal(new[] { "w1" }, _log.Calculated.ToArray());
            Assert.Null(walls[1].AnalysisStatus.GetResult("length"));
            Assert.False(_manager.IsCanceled);
        }

        [Fact]
        public void ADeductionRuleOfThePropertyRunsTheDeductionCalculatorItNames()
        {
            var rules = _container.GetExportedValue<IRuleManager>();
            rules.QtyRule[ComponentType.Qiang] = new QuantityRule();
            rules.QtyRule[ComponentType.Qiang].Items[7] = new QuantityRuleItem { Id = 7, Name = "length" };
            rules.DedRule.Items[1] = new DeductionRuleItem { Id = 1, ItemId = 7, InterQtyCode = "KL", QtyCodeList = new List<string> { "L" }, RationRuleVal = 1 };
            var wall = Wall("w1");

            Calculate(wall);

            Assert.Equal(0.75, Length(wall));
        }

        [Fact]
        public void TheTableManagerCalculatesAPileTableWithTheCalculatorOfItsTypeAndKeepsTheResult()
        {
            var pile = new TableInstance(new TableDefine { TypeId = ComponentType.ZhuangJi }) { TableCount = 4 };
            pile.SupportedProperty = new List<PropertyItem> { new PropertyItem { TypeId = ComponentType.ZhuangJi, Code = "V", Name = "volume" } };

            var properties = _container.GetExportedValue<ITableCalculationManager>().CalculateTableInstance(pile);

            Assert.Equal(10.0, Assert.Single(properties).Value);
            Assert.Same(properties[0], pile.Results["volume"]);
        }
    }
}
