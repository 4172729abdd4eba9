using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// 地面装饰层
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DiMianZPCZ, "ZPCZ")]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class DiMianZpczAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        #region 属性定义

        #endregion

        #region IProfessionPropertyAdapter 实现

        #endregion
    }
}
