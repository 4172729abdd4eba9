/*
 * Tests parameter calculators fetched by component type and code from a MEF factory, run on walls
 * read from walls.xml through StandInModel. Each test builds a ProjectParameterRuleItem and an
 * InterResult, calls Calculate, and checks its boolean return, the result's value or keys, and the
 * rule's RuleParaValue and RangeResult. Some calculators read the wall from
 * CalculatorOptions.CurrentInstance; others read it from the rule's Component.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Misc;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using Xunit;

namespace BriraLin.RAC.ParameterCalculators.Tests
{
    // The factory as 009 declares it (009 is not in main yet): MEF fills it with the calculators.
    [Export(typeof(IParameterCalculatorFactory))]
    public class TestParameterCalculatorFactory : BaseFactoryWithCache<IParameterCalculator>, IParameterCalculatorFactory
    {
    }

    /// <summary>
    /// On the stand-in model: W-high stands on 1F (0 m) up to 2F (4.5 m), W-2F from 2F up to 3F (7.5 m);
    /// both are 6 m long and 0.2 m thick.
    /// </summary>
    public class ParameterCalculatorTests
    {
        /// <summary>
        /// Every call builds a new catalog and container from the calculators in
        /// BaseParameterCalculator's assembly plus the test factory, whose cached factory base
        /// returns the product for the type and code.
        /// </summary>
        private static IParameterCalculator Calculator(ComponentType type, string code)
        {
            var catalog = new AggregateCatalog(new AssemblyCatalog(typeof(BaseParameterCalculator).Assembly),
                new TypeCatalog(typeof(TestParameterCalculatorFactory)));
            return new CompositionContainer(catalog).GetExportedValue<IParameterCalculatorFactory>().GetProduct(type, code);
        }

        private static CalculatorOptions On(string mark)
        {
            // StandInModel.Component reopens the file and resets the shared MEF container on each
            // call, so every test works on fresh wrappers.
            return new CalculatorOptions { CurrentInstance = StandInModel.Component("walls.xml", mark) };
        }

        private static ProjectParameterRuleItem Rule(SelIndex by, double threshold, double parameter)
        {
            return new ProjectParameterRuleItem { RuleValue = by, Threshold = threshold, Parameter = parameter };
        }

        [Fact]
        public void A_wall_higher_than_the_rule_threshold_takes_the_rule_value()
        {
            var result = new InterResult();
            // W-high runs from 0 to 4.5 m, which is taller than 3.6, so Calculate returns true and
            // both the result and RuleParaValue take the 1.5.
            var rule = Rule(SelIndex.A, 3.6, 1.5);

            Assert.True(Calculator(ComponentType.Qiang, "CGMJF").Calculate(rule, result, On("W-high")));
            Assert.Equal(1.5, result.Value, 9);
            Assert.Equal(1.5, rule.RuleParaValue, 9);
        }

        [Fact]
        public void A_wall_not_higher_than_the_threshold_leaves_the_result_alone()
        {
            var result = new InterResult(7.0);
            // W-2F is 3 m tall (4.5 to 7.5), which is not above 4.5: Calculate returns false, the
            // result keeps 7.0 and RuleParaValue stays 0.
            var rule = Rule(SelIndex.A, 4.5, 1.5);

            Assert.False(Calculator(ComponentType.Qiang, "CGMJF").Calculate(rule, result, On("W-2F")));
            Assert.Equal(7.0, result.Value, 9);
            Assert.Equal(0.0, rule.RuleParaValue, 9);
        }

        [Fact]
        public void A_floor_number_rule_counts_the_levels_up_to_the_wall_level()
        {
            var result = new InterResult();

            // With threshold 1, W-high on 1F does not pass and W-2F on 2F does; the shared result
            // then holds the rule's 2.0.
            Assert.False(Calculator(ComponentType.Qiang, "TJJF").Calculate(Rule(SelIndex.B, 1, 2.0), result, On("W-high")));
            Assert.True(Calculator(ComponentType.Qiang, "TJJF").Calculate(Rule(SelIndex.B, 1, 2.0), result, On("W-2F")));
            Assert.Equal(2.0, result.Value, 9);
        }

        [Fact]
        public void The_faces_count_their_area_above_the_rule_band_times_the_rule_count()
        {
            // Above a 1 m band at their foot: the two sides 6 m x 3.5 m, the two ends 0.2 m x 3.5 m; the
            // level top and bottom lie within their own band. Counted twice.
            var rule = new ProjectParameterRuleItem { Component = StandInModel.Component("walls.xml", "W-high") };
            // D14 "2" and D12 "1" are read by name from the rule's parameters; no
            // CalculatorOptions instance is set, so the wall comes from rule.Component.
            rule.Parameters.Add(new RuleParameter("D14", "2"));
            rule.Parameters.Add(new RuleParameter("D12", "1"));

            Assert.True(Calculator(ComponentType.CeBi, "ZCZDK").Calculate(rule, new InterResult(), new CalculatorOptions()));
            // Worked through: the sides give 2 × 6 × 3.5 = 42 and the ends give 2 × 0.2 × 3.5 =
            // 1.4, so 43.4 counted twice is 86.8.
            Assert.Equal(2 * (2 * 6 * 3.5 + 2 * 0.2 * 3.5), rule.RuleParaValue, 6);
            // RangeResult is expected to hold twelve entries, all 1.0.
            Assert.Equal(Enumerable.Repeat(1.0, 12), rule.RangeResult);
        }

        [Fact]
        public void A_fixed_surrounding_area_is_counted_on_each_face_within_the_rule_range()
        {
            // W-high has six faces: each counts the rule's fixed area 2.5 on range D21 and side D16.
            var rule = new ProjectParameterRuleItem { Component = StandInModel.Component("walls.xml", "W-high") };
            // LBMJ sets the fixed area per face; D21 and D16 reappear in RangeResult as the pair
            // 3, 1 for each of the six faces.
            rule.Parameters.Add(new RuleParameter("LBMJ", "2.5"));
            rule.Parameters.Add(new RuleParameter("D21", "3"));
            rule.Parameters.Add(new RuleParameter("D16", "1"));

            Assert.True(Calculator(ComponentType.CeBiModel, "LTCGJ").Calculate(rule, new InterResult(), new CalculatorOptions()));
            // Six faces at 2.5 each give 15.
            Assert.Equal(6 * 2.5, rule.RuleParaValue, 6);
            Assert.Equal(Enumerable.Repeat(new[] { 3.0, 1.0 }, 6).SelectMany(r => r), rule.RangeResult);
        }

        [Fact]
        public void The_level_bottom_face_is_exported_to_the_result_on_its_side()
        {
            var rule = new ProjectParameterRuleItem { Component = StandInModel.Component("walls.xml", "W-high") };
            var result = new InterResult();

            // The return value is not checked; only what the calculator writes into the result is.
            Calculator(ComponentType.CeBi, "ZTCJDTJ").Calculate(rule, result, new CalculatorOptions());

            // The bottom face is 6 × 0.2 = 1.2, carried in one sub item marked BOTTOM, with a
            // RangeResult of two zeros.
            Assert.Equal(6 * 0.2, result.Value, 6);
            Assert.Equal(OUTC_Type.BOTTOM, result.SubItems.Single().Outc);
            Assert.Equal(new[] { 0.0, 0.0 }, result.RangeResult);
        }

        [Fact]
        public void A_balcony_edge_formwork_area_and_volume_follow_its_lengths_and_height()
        {
            // Lengths 1000, 2000, 1000, 2000 mm, height 300 mm: the formwork 6000 x 300 mm², its
            // volume that area by the height.
            var result = new InterResult { { "L1", 1000 }, { "L2", 2000 }, { "L3", 1000 }, { "L4", 2000 }, { "H1", 300 } };
            var options = new CalculatorOptions();

            // The lengths sum to 1000 + 2000 + 1000 + 2000 = 6000 mm; times H1 300 that gives
            // 1,800,000 mm² under TemplateArea.
            Assert.True(Calculator(ComponentType.BalconyEdge, "FYMBMJJF").Calculate(new ProjectParameterRuleItem(), result, options));
            Assert.Equal(6000.0 * 300, (double)result["TemplateArea"], 6);
            // This runs after the area calculator on the same result; the expected ModelVolume is
            // 1,800,000 × 300 = 540,000,000.
            Assert.True(Calculator(ComponentType.BalconyEdge, "FYTJJF").Calculate(new ProjectParameterRuleItem(), result, options));
            Assert.Equal(6000.0 * 300 * 300, (double)result["ModelVolume"], 6);
        }
    }
}
