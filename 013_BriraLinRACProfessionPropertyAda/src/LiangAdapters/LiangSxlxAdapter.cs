using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.Calculate;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.ProfessionPropertyAdapter.LiangAdapters
{
    /// <summary>
    /// 结构梁
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExportAttribute(typeof(IProfessionPropertyAdapter), ComponentType.LIANG, "SXLX")]
    public class LiangSxlxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
    }
}
