/*
 * This is an IProfessionPropertyAdapter export with no members, so it relies wholly on
 * BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// The key CLMC2 under component type MBLJ is the only thing this class adds.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), Core.DB.Component.Types.ComponentType.MBLJ, "CLMC2")]
    public class DianCengClmc2Adapter : BasePropAdapter, Core.Calculate.PropertyAdapter.IProfessionPropertyAdapter
    {
    }
    
}
