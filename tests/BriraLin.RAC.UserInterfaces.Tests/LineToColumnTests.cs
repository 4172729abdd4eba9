using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentEditCommands.ModelImprove;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Tests
{
    /// <summary>
    /// Beam to column on a stand-in project: a mapped beam on the ground storey runs into a mapped column
    /// that reaches below it.
    /// </summary>
    public class LineToColumnTests : IDisposable
    {
        private const string Model = @"<model title='LineToColumn' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <family name='柱' category='OST_Columns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <family name='梁' category='OST_StructuralFraming'>
    <symbol id='B' name='250x500'><param name='b' value='250' type='length'/><param name='h' value='500' type='length'/></symbol>
  </family>
  <column id='C1' type='C4' level='L1' topLevel='L2' baseOffset='-1000' at='6000,0'/>
  <beam id='B1' type='B' level='L1' start='0,0' end='6000,0'/>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        private class BeamToColumn : BeamToColumnCenterCommand
        {
            public Result Run(ExternalCommandData data)
            {
                string message = null;
                return ExecuteInternal(data, ref message, null);
            }
        }

        public void Dispose()
        {
            MefContainer.Container = null;
            File.Delete(path);
        }

        [Fact]
        public void TheColumnTheBeamRunsOverGetsADefineOfItsOwnAndTheBeamLeavesTheModel()
        {
            File.WriteAllText(path, Model);
            var application = new Application();
            var document = application.OpenDocumentFile(path);
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils))));
            var manager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            manager.CheckRevitModelOrCreate(new BriraLin.RvtWrapper.DB.Document(document));
            var components = manager.ActiveRevitModel.ModelComponentManager;
            var column = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_Columns).WhereElementIsNotElementType().FirstElement();
            var beam = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_StructuralFraming).WhereElementIsNotElementType().FirstElement();
            var layer = Guid.NewGuid();
            foreach (var mapped in new[] { Tuple.Create(column, "KZ1", ComponentType.Zhu), Tuple.Create(beam, "KL1", ComponentType.Liang) })
            {
                var define = components.CreateComponentDefine(mapped.Item2, layer, mapped.Item3);
                components.AddComponentDefine(define);
                components.AddComponentInstance(components.CreateComponentInstance(mapped.Item1.Id.IntegerValue.ToString(), define));
            }
            int elements = new FilteredElementCollector(document).WhereElementIsNotElementType().ToElementIds().Count;

            var result = new BeamToColumn().Run(new ExternalCommandData(new UIApplication(application)));

            Assert.Equal(Result.Succeeded, result);
            var columnInstance = Assert.Single(components.GetModelInstances(column.Id.IntegerValue.ToString()));
            Assert.EndsWith("_类型", columnInstance.ComponentDef.Name);
            Assert.Equal(ComponentType.Zhu, columnInstance.ComponentDef.TypeId);
            Assert.Empty(components.GetModelInstances(beam.Id.IntegerValue.ToString()));
            Assert.Equal(elements, new FilteredElementCollector(document).WhereElementIsNotElementType().ToElementIds().Count);
        }
    }
}
