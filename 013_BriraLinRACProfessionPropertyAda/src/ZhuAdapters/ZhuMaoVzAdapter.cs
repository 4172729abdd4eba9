/*
 * Exports a memberless BasePropAdapter subclass for component type LCWZBGXSXB under the key VZ,
 * the same key that ZhuVzAdapter uses for SXB.
 */
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuAdapters
{
    /// <summary>
    /// Attribute order does not matter here; MEF still creates one new instance per import.
    /// </summary>
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), BriraLin.RAC.Core.DB.Component.Types.ComponentType.LCWZBGXSXB, "VZ")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class ZhuMaoVzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
