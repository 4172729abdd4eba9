/*
 * Exports a memberless BasePropAdapter subclass for component type SXB under the key LCWZ, with a
 * new MEF instance per import.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), BriraLin.RAC.Core.DB.Component.Types.ComponentType.SXB, "LCWZ")]
    public class ZhuLcwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }

}
