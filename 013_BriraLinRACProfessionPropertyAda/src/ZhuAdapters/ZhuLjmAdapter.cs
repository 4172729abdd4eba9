/*
 * Exports an adapter with an empty body, so BasePropAdapter supplies all of its behaviour, for
 * component type SXB under the key LJM.
 */
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuAdapters
{
    /// <summary>
    /// NonShared gives each MEF import its own instance, so nothing set on one instance reaches
    /// another.
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), BriraLin.RAC.Core.DB.Component.Types.ComponentType.SXB, "LJM")]
    public class ZhuLjmAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
