/*
 * Exports an IProfessionPropertyAdapter for component type GouCao under key "SWDZ". With an empty
 * body, it behaves exactly as BasePropAdapter, and NonShared gives each import a new instance.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
namespace BriraLin.RAC.ProfessionPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.GouCao, "SWDZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GouCaoAdapterSwdz : BasePropAdapter, IProfessionPropertyAdapter
    {

    }
}
