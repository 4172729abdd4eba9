/*
 * Abstract base that adds a settable list of Layer items and a list of ComponentType items to
 * ProjectStructureSetting; both stay null until assigned, since nothing here sets them.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting
{
    public abstract class BaseStructureSetting : ProjectStructureSetting
    {
        #region 属性
        /// <summary>
        /// 楼层清单
        /// </summary>
        public IList<Layer> Layers { get; set; }
        /// <summary>
        /// 构件类型
        /// </summary>
        public IList<ComponentType> ComponentTypeIds { get; set; }
        #endregion
    }
}
