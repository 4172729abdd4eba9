/*
 * Exports an empty BasePropAdapter subclass as an IProfessionPropertyAdapter, so all of its
 * behaviour is inherited.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
namespace BriraLin.RAC.ProfessionPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// NonShared makes MEF create a new instance for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), Core.DB.Component.Types.ComponentType.MBLJ, "CLMC1")]
    public class DianCengClmc1Adapter : BasePropAdapter, Core.Calculate.PropertyAdapter.IProfessionPropertyAdapter
    {
    }
    
}
