/*
 * Registers an adapter for YuZhiGuoLiang components under the key DLZ. Its static constructor is
 * empty, and all of its behaviour is inherited from BasePropAdapter.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;


namespace BriraLin.RAC.ProfessionPropertyAdapter.MenChuangAdapters
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.YuZhiGuoLiang, "DLZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiGuoLiangDlzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        static YuZhiGuoLiangDlzAdapter()
        {
            
        }
    }
}
