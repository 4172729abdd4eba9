/*
 * Tests the core's calculator factory, its calculation results and its folder settings using small
 * test doubles. Three initialization calculators each return a fixed value and are exported under
 * a component type and a code. ComposeFactory puts them in a MEF container together with a
 * factory, and the factory tests look calculators up by type and code or by type name. Other tests
 * build InterResult and AnalysisStatus values directly and check that copies and clones keep their
 * own values. The setting tests compare CoreSetting's paths with FrameworkSetting.ExeFolder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using Xunit;

namespace BriraLin.RAC.Core.Tests
{
    /// <summary>
    /// This returns 12.5 whatever the options are, so the value read back shows which calculator
    /// the factory picked for Qiang and "Sq".
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Qiang, "Sq")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class WallAreaCalculator : IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions args) => new InterResult("Sq", 12.5);
    }

    /// <summary>
    /// It uses the same code "Sq" as the wall calculator but a different type, so the lookup must
    /// key on both; its 3 tells it apart from the wall's 12.5.
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.Zhu, "Sq")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ColumnAreaCalculator : IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions args) => new InterResult("Sq", 3);
    }

    // Exported under another spelling of Qiang.
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.WALL, "Hd")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class WallThicknessCalculator : IInitializationCalculator
    {
        public InterResult Calculate(CalculatorOptions args) => new InterResult("Hd", 0.2);
    }

    /// <summary>
    /// The class body is empty, so the lookups the tests check come from the base class; the Export
    /// attribute lets the container hand it out as IInitializationCalculatorFactory.
    /// </summary>
    [Export(typeof(IInitializationCalculatorFactory))]
    public class TestInitializationCalculatorFactory : BaseFactoryWithCache<IInitializationCalculator>, IInitializationCalculatorFactory
    {
    }

    /// <summary>
    /// It is not exported: the deduction test builds it directly, it finds no components to deduct,
    /// and it takes a fixed 2.5 off the result handed to DedcutCompoent.
    /// </summary>
    public class OpeningDeduction : IDeductionCalculator
    {
        public IList<ModelInstance> GetDeductComponents(CalculatorOptions args) => new List<ModelInstance>();
        public void DedcutCompoent(CalculatorOptions args, InterResult interResult) => interResult.Value -= 2.5;
    }

    public class FactoryTests
    {
        private static IInitializationCalculatorFactory ComposeFactory()
        {
            // The catalog holds exactly these four types, the three calculators and the factory.
            var catalog = new TypeCatalog(typeof(WallAreaCalculator), typeof(ColumnAreaCalculator),
                                          typeof(WallThicknessCalculator), typeof(TestInitializationCalculatorFactory));
            return new CompositionContainer(catalog).GetExportedValue<IInitializationCalculatorFactory>();
        }

        [Fact]
        public void TheFactoryPicksTheCalculatorExportedForTheTypeAndCode()
        {
            var factory = ComposeFactory();

            Assert.Equal(12.5, factory.GetProduct(ComponentType.Qiang, "Sq").Calculate(new CalculatorOptions()).Value);
            Assert.IsType<ColumnAreaCalculator>(factory.GetProduct(ComponentType.Zhu, "Sq"));
            // Liang has no exported calculator, so the lookup throws KeyNotFoundException instead
            // of returning null.
            Assert.Throws<KeyNotFoundException>(() => factory.GetProduct(ComponentType.Liang, "Sq"));
            // New takes an assembly-qualified type name and builds that calculator without a type
            // and code; a name it cannot resolve throws KeyNotFoundException.
            Assert.IsType<ColumnAreaCalculator>(factory.New(typeof(ColumnAreaCalculator).AssemblyQualifiedName));
            Assert.Throws<KeyNotFoundException>(() => factory.New("NoSuchCalculator"));
        }

        [Fact]
        public void AnExportUnderAnotherSpellingIsFoundUnderTheMainMember()
        {
            var factory = ComposeFactory();

            // WallThicknessCalculator was exported under ComponentType.WALL but is found under
            // Qiang, and the Qiang export is found under Wall, so the test expects these names,
            // like 柱 and Zhu or Ban and FLOOR, to share one enum value.
            Assert.IsType<WallThicknessCalculator>(factory.GetProduct(ComponentType.Qiang, "Hd"));
            Assert.IsType<WallAreaCalculator>(factory.GetProduct(ComponentType.Wall, "Sq"));
            Assert.Equal(ComponentType.Zhu, (ComponentType)Enum.Parse(typeof(ComponentType), "柱"));
            Assert.Equal(ComponentType.Ban, ComponentType.FLOOR);
        }

        [Fact]
        public void ADeductionIsAppliedToTheValueHandedIn()
        {
            // Calculate is handed 10, and the expected 7.5 is 10 less the 2.5 that DedcutCompoent
            // subtracts, with the result marked as succeeded.
            var result = new OpeningDeduction().Calculate(new CalculatorOptions(), 10);

            Assert.Equal(7.5, result.Value);
            Assert.True(result.IsSucceed);
        }
    }

    public class CalculationModelTests
    {
        [Fact]
        public void InterResultCarriesNamedValuesAndCopiesThemApart()
        {
            // The initializer adds named values of any type alongside the code and the value 2,
            // which becomes 3.5 after the next line.
            var result = new InterResult("Sq", 2) { { "H", 3.0 }, { "HS", "0.000-0.000m" } };
            result.Value += 1.5;
            result["W"] = 0.24;

            // The copy keeps the code, the value and the named values; setting W on it later
            // leaves the original's 0.24 alone, so the named values are not shared.
            var copy = new InterResult(result);
            copy["W"] = 0.3;

            Assert.Equal("Sq", copy.Code);
            Assert.Equal(3.5, copy.Value);
            Assert.Equal(0.24, result["W"]);
            Assert.Equal(0.3, copy["W"]);
            Assert.Equal("0.000-0.000m", copy["HS"]);
            // A missing name reads as null, while adding a name that is already present throws.
            Assert.Null(result["missing"]);
            Assert.Throws<ArgumentException>(() => result.Add("H", 4.0));
        }

        [Fact]
        public void AnalysisStatusHoldsResultsByPropertyNameAndClonesApart()
        {
            // The define is given ComponentType.Wall, and the options below report Qiang for it.
            var instance = new ModelInstance { ComponentDef = new ModelDefine("rvt-1", Guid.NewGuid(), ComponentType.Wall) };
            instance.AnalysisStatus = new AnalysisStatus(instance, new[] { new PropertyItem { Name = "面积" } });
            instance.AnalysisStatus.SetResult("面积", new InterResult("Sq", 6) { WhoDecide = WhoDecideFlag.Analysis });

            var options = new CalculatorOptions(instance, null, instance.AnalysisStatus.PropertyItems[0]);
            var property = instance.AnalysisStatus.GetProperty("面积");
            // The clone gets its own results, so setting 9 on it leaves the original at 6.
            var clone = (AnalysisStatus)((ICloneable)instance.AnalysisStatus).Clone();
            clone.SetResult("面积", new InterResult(9));

            Assert.Equal(ComponentType.Qiang, options.Component.ComponentType);
            // For a property with no result, GetPropertyValue gives 0 and GetProperty gives null.
            Assert.Equal(6, options.GetPropertyValue("面积"));
            Assert.Equal(0, options.GetPropertyValue("体积"));
            Assert.Equal(WhoDecideFlag.Analysis, property.WhoDecide);
            Assert.Same(instance, property.ModelInstance);
            Assert.Null(instance.AnalysisStatus.GetProperty("体积"));
            Assert.Equal(6, instance.AnalysisStatus.GetResult("面积").Value);
            Assert.Equal(9, clone.GetResult("面积").Value);
        }
    }

    public class CoreSettingTests
    {
        [Fact]
        public void TheDevelopmentLayoutBesideTheAssemblyGivesTheFolders()
        {
            var exeFolder = FrameworkSetting.ExeFolder;
            var dataFolder = Path.Combine(exeFolder, "Data");

            // AppFolder is the exe folder itself, and the other folders and the database path are
            // built under it or under its Data folder.
            Assert.Equal(exeFolder, CoreSetting.AppFolder);
            Assert.Equal(dataFolder, CoreSetting.DataFolder);
            Assert.Equal(Path.Combine(dataFolder, "BIMCConfig.db"), CoreSetting.DatabaseConfigPath);
            Assert.Equal(Path.Combine(exeFolder, "Rules"), CoreSetting.RulesFolder);
            Assert.Equal(Path.Combine(exeFolder, "User"), CoreSetting.UserFolder);
            Assert.Equal(Path.Combine(dataFolder, "Configs"), CoreSetting.ConfigsFolder);
        }

        [Fact]
        public void AConfigFileIsLookedUpBesideTheAssemblyFirstAndElseNamedInTheDataFolder()
        {
            // A fresh Guid in the name means no such file sits beside the assembly yet, so the
            // lookup falls back to a path in the Data folder.
            var name = "LookupTest." + Guid.NewGuid().ToString("N") + ".config";
            Assert.Equal(Path.Combine(CoreSetting.DataFolder, name), CoreSetting.GetConfigPath(name));

            var besideTheAssembly = Path.Combine(FrameworkSetting.ExeFolder, name);
            // Once a file of that name exists beside the assembly, the lookup prefers it.
            File.WriteAllText(besideTheAssembly, "<x/>");
            try
            {
                Assert.Equal(besideTheAssembly, CoreSetting.GetConfigPath(name));
            }
            finally
            {
                // The file is deleted in finally so that a failed assertion does not leave it
                // beside the assembly.
                File.Delete(besideTheAssembly);
            }
        }
    }
}
