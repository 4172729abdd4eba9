using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// 楼地面.铺贴厚度
    /// </summary>
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.DiMianZPCZ, "TD")]
    public class DiMianTdAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        #region 成员变量
        #endregion

        #region 属性定义
        #endregion

        #region IProfessionPropertyAdapter 实现
        #endregion
    }
}
