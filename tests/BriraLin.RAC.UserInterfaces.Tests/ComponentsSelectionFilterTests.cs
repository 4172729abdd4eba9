/*
 * Checks that ComponentsSelectionFilter admits an element only when the active model has it
 * registered as an instance of the filter's ComponentType. The test composes a MEF container from
 * the calculation engine's assembly plus three wrapper types, gets IRevitModelManager from it, and
 * builds a model over the opened document. A column component is then defined and the column's
 * element id is registered as its instance. The wall is left unregistered. MefContainer.Container
 * is static, so Dispose sets it back to null and deletes the temp file.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Impl.CalculateEngine;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands;
using Xunit;

namespace BriraLin.RAC.UserInterfaces.Tests
{
    /// <summary>
    /// Picking by component type on a stand-in project whose column is mapped as a column (柱) and
    /// whose wall is mapped to nothing.
    /// </summary>
    public class ComponentsSelectionFilterTests : IDisposable
    {
        /// <summary>
        /// A 400×400 column under OST_Columns and a wall that the test never registers.
        /// </summary>
        private const string Model = @"<model title='Filter' units='mm'>
  <level id='L1' name='1F' elevation='0'/>
  <level id='L2' name='2F' elevation='3000'/>
  <wallType id='WT' name='墙 200' width='200'/>
  <family name='柱' category='OST_Columns'>
    <symbol id='C4' name='400x400'><param name='b' value='400' type='length'/><param name='h' value='400' type='length'/></symbol>
  </family>
  <column id='C1' type='C4' level='L1' topLevel='L2' at='0,0'/>
  <wall id='W1' type='WT' level='L1' height='3000' start='0,2000' end='6000,2000'/>
</model>";

        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public void Dispose()
        {
            // Clearing the static container stops a later test from getting this test's exports.
            MefContainer.Container = null;
            File.Delete(path);
        }

        [Fact]
        public void OnlyComponentsOfTheTypeCanBePicked()
        {
            File.WriteAllText(path, Model);
            var document = new Application().OpenDocumentFile(path);
            // CreationApplication is fetched by name from the wrappers' assembly rather than with
            // typeof.
            var wrappers = typeof(BriraLin.RvtWrapper.DB.Document).Assembly;
            MefContainer.Container = new CompositionContainer(new AggregateCatalog(
                new AssemblyCatalog(typeof(CalculationManager).Assembly),
                new TypeCatalog(wrappers.GetType("BriraLin.RvtWrapper.Creation.CreationApplication"),
                    typeof(BriraLin.RvtWrapper.Utilities.GeometryCreationUtilities), typeof(BriraLin.RvtWrapper.Utilities.FeetUtils))));
            var manager = MefContainer.Container.GetExportedValue<IRevitModelManager>();
            // The model has to be checked or created first, because ActiveRevitModel is read on
            // the next line.
            manager.CheckRevitModelOrCreate(new BriraLin.RvtWrapper.DB.Document(document));
            var components = manager.ActiveRevitModel.ModelComponentManager;
            // WhereElementIsNotElementType makes the collector return the placed column rather
            // than its symbol.
            var column = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_Columns).WhereElementIsNotElementType().FirstElement();
            var wall = new FilteredElementCollector(document).OfClass(typeof(Wall)).FirstElement();
            var define = components.CreateComponentDefine("KZ1", Guid.NewGuid(), ComponentType.Zhu);
            components.AddComponentDefine(define);
            // The instance is keyed by the column's integer element id written as a string.
            components.AddComponentInstance(components.CreateComponentInstance(column.Id.IntegerValue.ToString(), define));

            // The right type on the registered element is allowed.
            Assert.True(new ComponentsSelectionFilter(ComponentType.Zhu).AllowElement(column));
            // The same element is refused when the filter asks for a different type.
            Assert.False(new ComponentsSelectionFilter(ComponentType.Liang).AllowElement(column));
            // The wall is refused even for Zhu, because no instance was registered for it.
            Assert.False(new ComponentsSelectionFilter(ComponentType.Zhu).AllowElement(wall));
        }
    }
}
