/*
 * Tests pile table calculators through MEF. Calculator builds a new container from the
 * calculators' assembly and the test factory, adds three faked services, and asks the factory for
 * a pile calculator by its code. Piles builds a pile table with a count and three analysis sizes.
 * Each test passes one table to a calculator and checks the property that comes back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.TableCalculators;
using BriraLin.RvtWrapper.Core.Utilities;
using Xunit;

namespace BriraLin.RAC.ParameterCalculators.Tests
{
    // The factory as 009 declares it (009 is not in main yet): MEF fills it with the table calculators.
    [Export(typeof(ITableCalculatorFactory))]
    public class TestTableCalculatorFactory : BaseFactoryWithCache<ITableCalculator>, ITableCalculatorFactory
    {
    }

    public class TableCalculatorTests
    {
        /// <summary>
        /// A new container is built on every call, so no composed part carries over between tests.
        /// The factory is added through a TypeCatalog because it is declared in this test assembly,
        /// not in the calculators' one.
        /// </summary>
        private static ITableCalculator Calculator(string code)
        {
            var catalog = new AggregateCatalog(new AssemblyCatalog(typeof(BaseTableCalculator).Assembly),
                new TypeCatalog(typeof(TestTableCalculatorFactory)));
            var container = new CompositionContainer(catalog);
            // ToMm converts feet to millimetres at 304.8 mm per foot, so 2.0 becomes 609.6. The
            // first argument is unboxed as a double, so any other argument type throws
            // InvalidCastException.
            container.ComposeExportedValue(Fake<IFeetUtils>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["ToMm"] = a => (double)a[0] * 304.8,
            }));
            // Both managers get an empty member table: they are there for the calculators' imports
            // to be met, and these tests give them no behaviour.
            container.ComposeExportedValue(Fake<IRevitModelManager>.Of(new Dictionary<string, Func<object[], object>>()));
            container.ComposeExportedValue(Fake<ITableCalculationManager>.Of(new Dictionary<string, Func<object[], object>>()));
            return container.GetExportedValue<ITableCalculatorFactory>().GetProduct(ComponentType.ZhuangJi, code);
        }

        private static TableInstance Piles(int count, double length, double width, double thickness)
        {
            // TypeId ZhuangJi matches the component type passed to GetProduct, and TableCount
            // holds the number of piles the sizes are multiplied by.
            var table = new TableInstance(new TableDefine { TypeId = ComponentType.ZhuangJi }) { TableCount = count };
            table.AnalysisProperty["LENGTH"] = new AnalysisProperty("LENGTH") { Value = length };
            table.AnalysisProperty["WIDTH"] = new AnalysisProperty("WIDTH") { Value = width };
            table.AnalysisProperty["THICKNESS"] = new AnalysisProperty("THICKNESS") { Value = thickness };
            return table;
        }

        [Fact]
        public void A_pile_table_gives_the_volume_of_its_count_of_piles_under_the_calculator_code()
        {
            // Three piles of 2.0 × 1.5 × 0.5 = 1.5 each are expected to give 4.5. The property
            // comes back under the calculator's code and is compared to 9 decimal places.
            var property = Calculator("Sj").Calculate(Piles(3, 2.0, 1.5, 0.5), new CalculatorOptions());

            Assert.Equal("Sj", property.Code);
            Assert.Equal(4.5, property.Value, 9);
        }

        [Fact]
        public void A_size_never_calculated_counts_nothing()
        {
            var table = Piles(3, 2.0, 1.5, 0.5);
            // One size left at double.MinValue is expected to make the whole result 0, rather than
            // being multiplied in.
            table.AnalysisProperty["WIDTH"].Value = double.MinValue;

            Assert.Equal(0.0, Calculator("SC").Calculate(table, new CalculatorOptions()).Value, 9);
        }
    }
}
