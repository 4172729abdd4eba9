using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Misc;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.ParameterCalculators.Tests
{
    // The factory as 009 declares it (009 is not in main yet): MEF fills it with the calculators.
    [Export(typeof(IParameterCalculatorFactory))]
    public class TestParameterCalculatorFactory : BaseFactoryWithCache<IParameterCalculator>, IParameterCalculatorFactory
    {
    }

    public class ParameterCalculatorTests
    {
        private const double Foot = 0.3048;

        private static IParameterCalculator Calculator(ComponentType type, string code)
        {
            var catalog = new AggregateCatalog(new AssemblyCatalog(typeof(BaseParameterCalculator).Assembly),
                new TypeCatalog(typeof(TestParameterCalculatorFactory)));
            return new CompositionContainer(catalog).GetExportedValue<IParameterCalculatorFactory>().GetProduct(type, code);
        }

        private static XYZ P(double x, double y, double z)
        {
            return new XYZ(x / Foot, y / Foot, z / Foot);
        }

        /// <summary>A wall element standing from 0 to the given height (m).</summary>
        private static ModelInstance Wall(double height)
        {
            var box = Fake<IBoundingBoxXYZ>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Min"] = a => P(0, 0, 0),
                ["get_Max"] = a => P(5, 0.2, height),
            });
            var element = Fake<IElement>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_BoundingBox"] = a => box,
            });
            return new ModelInstance { Instance = element };
        }

        /// <summary>A planar face bounded by the corner points (m), with the given normal.</summary>
        private static IFace Face(XYZ normal, double area, params XYZ[] corners)
        {
            var curves = corners.Select((c, i) => Fake<ICurve>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["Tessellate"] = a => (IList<XYZ>)new List<XYZ> { c, corners[(i + 1) % corners.Length] },
            })).ToList();
            var loop = Fake<ICurveLoop>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetEnumerator"] = a => curves.GetEnumerator(),
            });
            return Fake<IPlanarFace>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Normal"] = a => normal,
                ["get_Area"] = a => area / Foot / Foot,
                ["GetEdgesAsCurveLoops"] = a => (IList<ICurveLoop>)new List<ICurveLoop> { loop },
            });
        }

        /// <summary>A component whose element's one solid has the faces.</summary>
        private static ModelInstance Component(params IFace[] faces)
        {
            var faceArray = Fake<IFaceArray>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetEnumerator"] = a => ((IEnumerable<IFace>)faces).GetEnumerator(),
            });
            var solid = Fake<ISolid>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Volume"] = a => 1.0,
                ["get_Faces"] = a => faceArray,
            });
            var geometry = Fake<IGeometryElement>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetEnumerator"] = a => new List<IGeometryObject> { solid }.GetEnumerator(),
            });
            var element = Fake<IElement>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Geometry"] = a => geometry,
            });
            var container = new CompositionContainer();
            container.ComposeExportedValue(Fake<ICreationApplication>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["NewOptions"] = a => Fake<IOptions>.Of(new Dictionary<string, Func<object[], object>>()),
            }));
            MefContainer.Container = container;
            return new ModelInstance { Instance = element };
        }

        private static ProjectParameterRuleItem HeightRule(double threshold, double parameter)
        {
            return new ProjectParameterRuleItem { RuleValue = SelIndex.A, Threshold = threshold, Parameter = parameter };
        }

        [Fact]
        public void A_wall_higher_than_the_rule_threshold_takes_the_rule_value()
        {
            var result = new InterResult();
            var rule = HeightRule(3.6, 1.5);

            var applied = Calculator(ComponentType.Qiang, "CGMJF").Calculate(rule, result, new CalculatorOptions { CurrentInstance = Wall(4.5) });

            Assert.True(applied);
            Assert.Equal(1.5, result.Value, 9);
            Assert.Equal(1.5, rule.RuleParaValue, 9);
        }

        [Fact]
        public void A_wall_not_higher_than_the_threshold_leaves_the_result_alone()
        {
            var result = new InterResult(7.0);
            var rule = HeightRule(3.6, 1.5);

            var applied = Calculator(ComponentType.Qiang, "CGMJF").Calculate(rule, result, new CalculatorOptions { CurrentInstance = Wall(3.0) });

            Assert.False(applied);
            Assert.Equal(7.0, result.Value, 9);
            Assert.Equal(0.0, rule.RuleParaValue, 9);
        }

        [Fact]
        public void A_side_face_counts_its_area_above_the_rule_band_times_the_rule_count()
        {
            // A side face 2 m wide and 3 m high; the rule leaves out a 1 m band at its foot and counts
            // the rest twice.
            var face = Face(new XYZ(0, -1, 0), 6.0, P(0, 0, 0), P(2, 0, 0), P(2, 0, 3), P(0, 0, 3));
            var rule = new ProjectParameterRuleItem { Component = Component(face) };
            rule.Parameters.Add(new RuleParameter("D14", "2"));
            rule.Parameters.Add(new RuleParameter("D12", "1"));

            var applied = Calculator(ComponentType.CeBi, "ZCZDK").Calculate(rule, new InterResult(), new CalculatorOptions());

            Assert.True(applied);
            Assert.Equal(8.0, rule.RuleParaValue, 6);
            Assert.Equal(new[] { 1.0, 1.0 }, rule.RangeResult);
        }

        [Fact]
        public void Each_level_bottom_face_is_exported_to_the_result_on_its_side()
        {
            // A soffit 2 m by 1 m facing down, beside a side face that is not counted.
            var bottom = Face(new XYZ(0, 0, -1), 2.0, P(0, 0, 3), P(0, 1, 3), P(2, 1, 3), P(2, 0, 3));
            var side = Face(new XYZ(0, -1, 0), 6.0, P(0, 0, 0), P(2, 0, 0), P(2, 0, 3), P(0, 0, 3));
            var rule = new ProjectParameterRuleItem { Component = Component(bottom, side) };
            var result = new InterResult();

            Calculator(ComponentType.CeBi, "ZTCJDTJ").Calculate(rule, result, new CalculatorOptions());

            Assert.Equal(2.0, result.Value, 6);
            Assert.Equal(OUTC_Type.BOTTOM, result.SubItems.Single().Outc);
            Assert.Equal(new[] { 0.0, 0.0 }, result.RangeResult);
        }
    }
}
