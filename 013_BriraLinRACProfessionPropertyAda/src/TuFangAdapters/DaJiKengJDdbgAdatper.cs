using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.ProfessionPropertyAdapter.TuFangAdapters
{
    /// <summary>
    /// 土方-基坑-基底标高
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(BriraLin.RAC.Core.Calculate.PropertyAdapter.IProfessionPropertyAdapter), ComponentType.土方, "jDBG")] 
    public class DaJiKengjDdbgAdatper : BasePropAdapter, BriraLin.RAC.Core.Calculate.PropertyAdapter.IProfessionPropertyAdapter
    {
    }
}
