using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// 地面V1字复合强化地板厚度
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DiMianZPCZ, "V1Z")]
    public class DiMianV1ZAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        #region 成员变量
        #endregion

        #region 属性定义
        #endregion

        #region IProfessionPropertyAdapter 实现
        #endregion
    }
}
