using BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem;
using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodTemplate
{
    /// <summary>
    /// 方法模板的视图模型基类
    /// </summary>
    public abstract class TemplateBaseViewModel : NotificationObject
    {
        /// <summary>
        /// int import 编号
        /// </summary>
        public abstract int Number { get; set; }
        
        /// <summary>
        /// string import 清单库
        /// </summary>
        public abstract string QdName { get; set; }

        /// <summary>
        /// string import 构件类型
        /// </summary>
        public abstract string ComponentName { get; set; }

        /// <summary>
        /// 方法材料（方法模板的方法材料）
        /// </summary>
        public abstract string MethodMaterials { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public abstract string MethodNote { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public abstract string MethodDate { get; set; }

        /// <summary>
        /// 方法模板名称
        /// </summary>
        public abstract string MethodName { get; set; }

        /// <summary>
        /// 方法模板描述
        /// </summary>
        public abstract string MethodDescription { get; set; }

        /// <summary>
        /// 判断条件（方法模板的方法材料）
        /// </summary>
        public abstract string MethodJudgeCondition { get; set; }

        /// <summary>
        /// 简化条件（方法模板的方法材料）
        /// </summary>
        public abstract string MethodReference { get; set; }

        /// <summary>
        /// 构件类型 材料编号
        /// </summary>
        public abstract IList<int> Ids { get; set; }

        /// <summary>
        /// 是否设置过参数（方法模板描述）
        /// </summary>
        public abstract bool IsParam { get; set; }

        /// <summary>
        /// 是否是模板自带（方法模板描述）
        /// </summary>
        public abstract bool IsDefault { get; set; }

        /// <summary>
        /// 材料类型
        /// </summary>
        public abstract string PropType { get; set; }
    }
}
