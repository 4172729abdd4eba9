/*
 * Tests the Revit and profession property adapters as MEF composes them. Compose builds a
 * container from one adapter assembly plus one test factory type. Into that container it puts a
 * fake definitions manager, which answers GetProperty by (type, code), and a model manager. The
 * factory then hands out an adapter by component type and code. Revit adapter tests build elements
 * from Fake parameters whose lengths are stored in feet and check the millimetre values, weights,
 * volumes and sub-properties the adapters derive. Profession adapter tests check texts taken from
 * definition defaults or from the model's construct-type expressions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using Xunit;

namespace BriraLin.RAC.PropertyAdapters.Tests
{
    // The factories as 009 declares them (009 does not build yet): MEF fills them with the adapters.
    [Export(typeof(IRevitPropertyAdapterFactory))]
    public class TestRevitPropertyAdapterFactory : BaseFactoryWithCache<IRevitPropertyAdapter>, IRevitPropertyAdapterFactory
    {
    }

    [Export(typeof(IProfessionPropertyAdapterFactory))]
    public class TestProfessionPropertyAdapterFactory : BaseFactoryWithCache<IProfessionPropertyAdapter>, IProfessionPropertyAdapterFactory
    {
    }

    internal static class Compose
    {
        /// <summary>Property definitions: (type, code) to (name, default text).</summary>
        public static IComponentGroupManager Definitions(params PropertyItem[] items)
        {
            // The arguments are (ComponentType, code). Array.Find answers null when no item
            // matches, and the fake passes that null back.
            return Fake<IComponentGroupManager>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetProperty"] = a => Array.Find(items, i => i.TypeId == (ComponentType)a[0] && i.Code == (string)a[1]),
            });
        }

        public static T Factory<T>(Type adapterAssemblyType, Type factoryType, IComponentGroupManager definitions, IRevitModelManager models = null)
        {
            // The catalog joins every export of the adapter's assembly with the one factory type,
            // so the factory's imports are filled only with that assembly's adapters.
            var catalog = new AggregateCatalog(new AssemblyCatalog(adapterAssemblyType.Assembly), new TypeCatalog(factoryType));
            var container = new CompositionContainer(catalog);
            container.ComposeExportedValue(definitions);
            // The default model manager is given no members, so any call an adapter makes on it
            // throws NotSupportedException.
            container.ComposeExportedValue(models ?? Fake<IRevitModelManager>.Of(new Dictionary<string, Func<object[], object>>()));
            return container.GetExportedValue<T>();
        }
    }

    /// <summary>
    /// Tests in the same xUnit collection never run in parallel with each other.
    /// </summary>
    [Collection("MefContainer")]
    public class RevitPropertyAdapterTests
    {
        /// <summary>
        /// Millimetres per foot.
        /// </summary>
        private const double Feet = 304.8;

        private static IParameter Length(double millimetres)
        {
            var definition = Fake<IDefinition>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_ParameterType"] = a => ParameterType.Length,
            });
            // AsDouble answers feet (300 mm → 300 / 304.8 ≈ 0.984), and AsValueString answers the
            // millimetre text. A call to any other member throws.
            return Fake<IParameter>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_HasValue"] = a => true,
                ["get_StorageType"] = a => StorageType.Double,
                ["get_Definition"] = a => definition,
                ["AsDouble"] = a => millimetres / Feet,
                ["AsValueString"] = a => millimetres.ToString(),
            });
        }

        private static IElement Element(IDictionary<string, IParameter> parameters, IDocument document = null, IElementId typeId = null)
        {
            // Answers null for a name not in the dictionary and for a non-string argument.
            return Fake<IElement>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Parameter"] = a => a[0] is string name && parameters.ContainsKey(name) ? parameters[name] : null,
                ["get_Document"] = a => document,
                ["GetTypeId"] = a => typeId,
            });
        }

        /// <summary>A beam whose width is an instance parameter and whose height is a type parameter.</summary>
        private static IElement Beam(IDictionary<string, IParameter> instance, IDictionary<string, IParameter> type)
        {
            // A memberless fake: it is used only for reference identity, which Fake gives to
            // Equals and GetHashCode.
            var typeId = Fake<IElementId>.Of(new Dictionary<string, Func<object[], object>>());
            var beamType = Element(type);
            // GetElement answers the type element only for this same id object and null for any
            // other.
            var document = Fake<IDocument>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["GetElement"] = a => ReferenceEquals(a[0], typeId) ? beamType : null,
            });
            return Element(instance, document, typeId);
        }

        private static IRevitPropertyAdapterFactory Factory()
        {
            // The two definitions give the parameter names the Liang B and H adapters look up.
            return Compose.Factory<IRevitPropertyAdapterFactory>(typeof(RevitPropertyAdapter.BasePropAdapter), typeof(TestRevitPropertyAdapterFactory),
                Compose.Definitions(new PropertyItem { TypeId = ComponentType.Liang, Code = "B", Name = "宽度" },
                                    new PropertyItem { TypeId = ComponentType.Liang, Code = "H", Name = "高度" }));
        }

        [Fact]
        public void ABeamsWidthAndHeightAreReadFromItsRevitParametersInMillimetres()
        {
            var factory = Factory();
            // Height exists only on the type element, so reading it requires going through
            // GetTypeId and Document.GetElement.
            var beam = Beam(new Dictionary<string, IParameter> { ["宽度"] = Length(300) },
                            new Dictionary<string, IParameter> { ["高度"] = Length(600) });

            TranslateProperty width = factory.GetProduct(ComponentType.Liang, "B").GetComponentProp(beam);
            TranslateProperty height = factory.GetProduct(ComponentType.Liang, "H").GetComponentProp(beam);

            Assert.Equal("B", width.Code);
            // The width is stored as 300 / 304.8 ft and read back as 300 mm, to six places.
            Assert.Equal(300, width.Value, 6);
            Assert.Equal(600, height.Value, 6);
        }

        [Fact]
        public void AMissingParameterGivesNoProperty()
        {
            var factory = Factory();
            // Neither the instance nor the type has the height parameter, so both lookups answer
            // null.
            var beam = Beam(new Dictionary<string, IParameter> { ["宽度"] = Length(300) }, new Dictionary<string, IParameter>());

            Assert.Null(factory.GetProduct(ComponentType.Liang, "H").GetComponentProp(beam));
        }

        [Fact]
        public void ASteelWeightIsTheProductOfItsParametersOverTheDivisor()
        {
            // No definition is composed for SanShui D, yet the weight's name comes back set, so
            // the adapter supplies it itself.
            var bracket = Element(new Dictionary<string, IParameter> { ["CH_T_width"] = Length(200), ["CH_T_height"] = Length(300), ["长度"] = Length(1000) });

            TranslateProperty weight = Factory().GetProduct(ComponentType.SanShui, "D").GetComponentProp(bracket);

            // 200 × 300 × 1000 = 60,000,000 in millimetres, and the expected 60 is that product
            // over 1,000,000.
            Assert.Equal(60, weight.Value, 6);
            Assert.Equal("钢筋总重", weight.Name);
        }

        [Fact]
        public void AWaistlinesSubPropertiesAreTheParametersNamedByTheirCodesAndMissingOnesAreLeftOut()
        {
            var parameters = new Dictionary<string, IParameter> { ["B"] = Length(120), ["XLH"] = Length(3) };
            // The element has no type id member, GetParameters answers null and Document is null,
            // so only lookups by name find anything.
            var waistline = Fake<IElement>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Parameter"] = a => parameters.ContainsKey((string)a[0]) ? parameters[(string)a[0]] : null,
                ["GetParameters"] = a => null,
                ["get_Document"] = a => null,
            });

            var codes = new List<string>();
            // The adapter's result is enumerated as a sequence of sub-properties, each with its
            // own Code and Value.
            foreach (TranslateProperty sub in Factory().GetProduct(ComponentType.YAOXIAN, "B").GetComponentProp(waistline))
            {
                codes.Add(sub.Code + "=" + sub.Value);
            }

            // Only B and XLH have parameters, so only those two appear, in this order.
            Assert.Equal(new[] { "B=120", "XLH=3" }, codes);
        }

        /// <summary>A family element whose parameters are the given texts.</summary>
        private static IElement Family(params string[] namesAndTexts)
        {
            var parameters = new List<IParameter>();
            // The arguments alternate name then text. An odd count makes the last i + 1 fall
            // outside the array.
            for (int i = 0; i < namesAndTexts.Length; i += 2)
            {
                string name = namesAndTexts[i], text = namesAndTexts[i + 1];
                var definition = Fake<IDefinition>.Of(new Dictionary<string, Func<object[], object>> { ["get_Name"] = a => name });
                parameters.Add(Fake<IParameter>.Of(new Dictionary<string, Func<object[], object>>
                {
                    ["get_HasValue"] = a => true,
                    ["get_StorageType"] = a => StorageType.String,
                    ["get_Definition"] = a => definition,
                    ["AsString"] = a => text,
                }));
            }
            // Only the Parameters collection is answered, not lookup by name, so the adapter must
            // find parameters by Definition.Name.
            return Fake<IElement>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_Parameters"] = a => parameters,
                ["get_Document"] = a => null,
            });
        }

        [Fact]
        public void AStairPilesVolumeIsPositiveForANegativeHeightAndKeepsNoEarlierDiameter()
        {
            var factory = Compose.Factory<IRevitPropertyAdapterFactory>(typeof(RevitPropertyAdapter.BasePropAdapter), typeof(TestRevitPropertyAdapterFactory),
                Compose.Definitions(new PropertyItem { TypeId = ComponentType.LouTi, Code = "DGD", Name = "体积" }));
            var adapter = factory.GetProduct(ComponentType.LouTi, "DGD");

            // |−900| mm = 0.9 m and diameter 600 → radius 0.3 m, so 0.9 × π × 0.3² ≈ 0.2545. The
            // second call on the same adapter has an empty diameter and gives 0, so the 600 from
            // the first call is not reused.
            Assert.Equal(0.9 * Math.PI * 0.09, adapter.GetComponentProp(Family("高度", "-900", "直径", "600")).Value, 6);
            Assert.Equal(0.0, adapter.GetComponentProp(Family("高度", "1000", "直径", "")).Value, 6);
        }

        [Fact]
        public void AStairPileWithAnEmptyHeightHasAZeroVolume()
        {
            var factory = Compose.Factory<IRevitPropertyAdapterFactory>(typeof(RevitPropertyAdapter.BasePropAdapter), typeof(TestRevitPropertyAdapterFactory),
                Compose.Definitions(new PropertyItem { TypeId = ComponentType.LouTi, Code = "BBH", Name = "体积" }));

            // An empty height text gives 0 instead of throwing.
            Assert.Equal(0.0, factory.GetProduct(ComponentType.LouTi, "BBH").GetComponentProp(Family("高度", "", "直径", "600")).Value, 6);
        }
    }

    [Collection("MefContainer")]
    public class ProfessionPropertyAdapterTests
    {
        private static IProfessionPropertyAdapterFactory Factory()
        {
            return Compose.Factory<IProfessionPropertyAdapterFactory>(typeof(ProfessionPropertyAdapter.BasePropAdapter), typeof(TestProfessionPropertyAdapterFactory),
                Compose.Definitions(new PropertyItem { TypeId = ComponentType.Qiang, Code = "JGLX", Name = "混凝土强度等级", DefaultValue = "C30" }));
        }

        [Fact]
        public void AWallsConcreteGradeIsReadAsAProfessionalProperty()
        {
            // The define carries only TypeId, so the text C30 comes from the definition's default.
            ProfessionProperty grade = Factory().GetProduct(ComponentType.Qiang, "JGLX").GetComponentProp(new ComponentDefine { TypeId = ComponentType.Qiang });

            Assert.Equal("JGLX", grade.Code);
            Assert.Equal("C30", grade.Text);
        }

        [Fact]
        public void AnAdapterExportedUnderAnotherKeyIsFoundUnderItsComponentType()
        {
            var factory = Factory();

            // Neither Liang JGLX nor DaJiKeng BZD has a definition here, yet the factory still
            // returns these adapter types for them.
            Assert.IsType<ProfessionPropertyAdapter.LiangAdapters.LiangJglxAdapter>(factory.GetProduct(ComponentType.Liang, "JGLX"));
            Assert.IsType<ProfessionPropertyAdapter.TuFangAdapters.DaJiKengBzdAdapter>(factory.GetProduct(ComponentType.DaJiKeng, "BZD"));
        }

        [Fact]
        public void AMasonryMortarsTextIsTheExpressionOfTheModelsAboveOrBelowGroundConstructType()
        {
            // The expression M7.5 for SJCL must win over the definition default M5.
            var split = new ConstructType();
            split.ParameterExpr["SJCL"] = "M7.5";
            // The construct type is read from ModelParams under the differ_dsdx_key key.
            var models = Fake<IRevitModelManager>.Of(new Dictionary<string, Func<object[], object>>
            {
                ["get_ModelParams"] = a => new Dictionary<string, object> { ["differ_dsdx_key"] = split },
            });
            var factory = Compose.Factory<IProfessionPropertyAdapterFactory>(typeof(ProfessionPropertyAdapter.BasePropAdapter), typeof(TestProfessionPropertyAdapterFactory),
                Compose.Definitions(new PropertyItem { TypeId = ComponentType.QTFZGJ, Code = "SJCL", Name = "砂浆材料", DefaultValue = "M5" }), models);

            Assert.Equal("M7.5", factory.GetProduct(ComponentType.QTFZGJ, "SJCL").GetComponentProp(new ComponentDefine { TypeId = ComponentType.QTFZGJ }).Text);
        }
    }
}
