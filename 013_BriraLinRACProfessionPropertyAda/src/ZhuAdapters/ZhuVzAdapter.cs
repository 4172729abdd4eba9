/*
 * Exports an adapter with an empty body, so BasePropAdapter supplies all of its behaviour, for
 * component type SXB under the key VZ.
 */
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuAdapters
{
    /// <summary>
    /// Attribute order does not matter; MEF still creates one new instance per import.
    /// </summary>
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), BriraLin.RAC.Core.DB.Component.Types.ComponentType.SXB, "VZ")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ZhuVzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
