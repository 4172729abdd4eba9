/*
 * Supplies the output service with the component classes of a type, taken from the group manager,
 * and builds read-only output rows. GetComponentTypes filters ComponentClassesByTypes by TypeId
 * and answers empty when there is no group manager. CreateReadOnly copies its arguments into a
 * ProjOutputFlexData.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    /// <summary>
    /// The output rows the service makes and the component classes of a type.
    /// </summary>
    public partial class ProjOutputDataService
    {
        IEnumerable<ComponentClass> GetComponentTypes(ComponentType componentType, bool isView)
        {
            return GroupManager == null ? Enumerable.Empty<ComponentClass>()
                : GroupManager.ComponentClassesByTypes.Values.Where(c => c.TypeId == componentType);
        }

        static ProjOutputFlexData CreateReadOnly(int id, string name, ComponentType type, bool lawful,
            int floorDiffusionMode, int layerSeparationMode, string value)
        {
            // Each argument goes to the property of the same name, without any checking or
            // conversion.
            return new ProjOutputFlexData
            {
                Id = id,
                Name = name,
                Type = type,
                Lawful = lawful,
                FloorDiffusionMode = floorDiffusionMode,
                LayerSeparationMode = layerSeparationMode,
                Value = value
            };
        }
    }
}
