using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;


namespace BriraLin.RAC.ProfessionPropertyAdapter.QiangAdapters
{
    /// <summary>
    /// 通用墙 -- 结构类型
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.Qiang, "JGLX")]
    public class QiangJglxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
