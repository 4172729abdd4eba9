/*
 * Registers an adapter for YuZhiGuoLiang components under the export key SGFF. Its static
 * constructor is empty, so it behaves purely as BasePropAdapter does.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;


namespace BriraLin.RAC.ProfessionPropertyAdapter.MenChuangAdapters
{
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.YuZhiGuoLiang, "SGFF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiGuoLiangSgfsAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        static YuZhiGuoLiangSgfsAdapter()
        {
            
        }
    }
}
