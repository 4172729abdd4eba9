using System;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Enums
{
    /// <summary>
    /// 单个数据的构件状态枚举(±10,±3,-1,1都不改变数据状态)
    /// </summary>
    [Flags]
    public enum ParcentValueChangeEnum
    {
        /// <summary>
        /// 无需处理,用户模式-1,1
        /// </summary>
        NoChange = 1,

        /// <summary>
        /// 需要处理,±10
        /// </summary>
        NeedChange = 1 << 1,

        /// <summary>
        /// 自定义处理,用户模式±3
        /// </summary>
        CustomChange = 1 << 1 + 1,

        /// <summary>
        /// 正向处理,即将来临的数据(正向),启动阶段
        /// </summary>
        NextStep = 10,

        /// <summary>
        /// 正向处理后的数据,完成阶段
        /// </summary>
        LastStep = 18,
    }

}
