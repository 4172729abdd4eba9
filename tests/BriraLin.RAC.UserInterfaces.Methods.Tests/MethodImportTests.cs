/*
 * Round-trips a project's method through an export file and the import screen's view model. The
 * test exports the project's templates to a temporary .mth file and points MethodImportViewModel
 * at it. It loads the tree with JudgeTreeData, then selects and checks 砌体墙 and imports. The
 * asserts expect a second 砌体墙 in the project, with item ids that differ from the original's but
 * with the same bill item, two quota items and feature.
 */
using System;
using System.IO;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.MethodOperation;
using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.DataService;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Methods.Tests
{
    public class MethodImportTests : IDisposable
    {
        private readonly ProjectMethods project = new ProjectMethods();

        public void Dispose()
        {
            project.Dispose();
        }

        [Fact]
        public void AnExportedBillMethodIsImportedIntoTheProjectsTemplatesWithItsItems()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mth");
            try
            {
                new ExportMethodService().ExportDbData(path, project.Own);
                var import = project.AddIn.Get<MethodImportViewModel>();
                import.FilePath = path;

                import.JudgeTreeData();
                import.SelectedQdTemplate = import.QdTemplates.Single(t => t.Name == "砌体墙");
                import.CheckedQdTemplates.Add(import.SelectedQdTemplate);
                Assert.Equal("实心砖墙", import.QdProperty.QdItem.Name);
                Assert.Equal(new[] { "A3-1", "A3-2" }, import.DeItems.Select(d => d.NumberText));
                import.ImportCommandExecute();

                var copy = project.Own.GetAllQdMethodTemplates().Single(t => t.Name == "砌体墙" && t != project.WallMethod);
                Assert.NotEqual(project.WallMethod.Ids, copy.Ids);
                Assert.Equal("实心砖墙", project.Own.GetQdMethodQdItem(copy.Ids.Single()).Name);
                Assert.Equal(2, project.Own.GetQdMethodDeItem(copy.Ids.Single()).Count);
                Assert.Equal("砖品种", project.Own.GetQdMethodFeature(copy.Ids.Single()).Single().Feature);
            }
            finally
            {
                // The temporary export file is removed even when an assert fails.
                File.Delete(path);
            }
        }
    }
}
