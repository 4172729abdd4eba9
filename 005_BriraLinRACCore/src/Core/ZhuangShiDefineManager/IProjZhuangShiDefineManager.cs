/*
 * Exposes two get-only lists the user fills: the layers they selected and the ZhuangShiDefine
 * entries they defined.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;

namespace BriraLin.RAC.Core.Core.ZhuangShiDefineManager
{
    public interface IProjZhuangShiDefineManager
    {
        /// <summary>
        /// 用户选择的图层
        /// </summary>
        IList<Layer> SelectedLayers { get; }

        /// <summary>
        /// 用户定义的装饰别定义
        /// </summary>
        IList<ZhuangShiDefine> ZhuangShiDefines { get; }
    }
}
