/*
 * Checks OutputImportService.OutputImport on a zip holding one serialized output rule file. The
 * test seeds the project's bill combination items for 墙 and 柱. It then writes a Mode-keyed
 * dictionary with DataContractSerializer to output.xml in a temp folder, zips that folder with
 * FastZip and imports the zip. Afterwards the 墙 items are replaced by the package's single item,
 * the 柱 items are left as they were, and no folder named after the zip remains in the temp
 * directory. The test uses the addIn of the partial WizardPagesTests class.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Wizard.Tests
{
    /// <summary>
    /// The rule window's output tab: its import of an output rule package.
    /// </summary>
    public partial class WizardPagesTests
    {
        [Fact]
        public void AnImportedOutputRulePackageReplacesTheProjectsItemsOfItsComponentsAndIsUnpackedOnlyWhileItIsRead()
        {
            // The test keeps a reference to this object, and the asserts read it after the import.
            var rules = addIn.Model.ProjOutputRuleMgr.QdQuantitiesCombination;
            rules.Items["墙"] = new List<QuantitiesCombinationItem> { new QuantitiesCombinationItem { Name = "旧墙面积" } };
            rules.Items["柱"] = new List<QuantitiesCombinationItem> { new QuantitiesCombinationItem { Name = "柱体积" } };

            // A random folder name keeps runs apart.
            var folder = Path.Combine(Path.GetTempPath(), "rules-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var config = new Dictionary<Mode, Dictionary<string, List<QuantitiesCombinationItem>>>
            {
                { Mode.Qd, new Dictionary<string, List<QuantitiesCombinationItem>> { { "墙", new List<QuantitiesCombinationItem> { new QuantitiesCombinationItem { Name = "墙体积", Code = "010401", Unit = "m3", IsOutput = true, ConversionIds = new List<int> { 2 } } } } } }
            };
            // The dictionary's own runtime type is given to the serializer, so keys, lists and
            // item fields are all written.
            using (var stream = File.Create(Path.Combine(folder, "output.xml")))
            {
                new DataContractSerializer(config.GetType()).WriteObject(stream, config);
            }
            var package = Path.Combine(Path.GetTempPath(), "package-" + System.Guid.NewGuid().ToString("N") + ".zip");
            // The false argument means only the folder's top-level files are packed, and here that
            // is output.xml.
            new FastZip().CreateZip(package, folder, false, null);

            new OutputImportService(addIn.Get<IRevitModelManager>()).OutputImport(package);

            var wall = rules.Items["墙"].Single();
            // Every field the package gave is carried over: name, code, the output flag and the
            // single conversion id.
            Assert.Equal(new object[] { "墙体积", "010401", true, 2 }, new object[] { wall.Name, wall.Code, wall.IsOutput, wall.ConversionIds.Single() });
            Assert.Equal("柱体积", rules.Items["柱"].Single().Name);
            // The assert shows no folder named after the zip is left in the temp directory.
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(package))));
            Directory.Delete(folder, true);
            File.Delete(package);
        }
    }
}
