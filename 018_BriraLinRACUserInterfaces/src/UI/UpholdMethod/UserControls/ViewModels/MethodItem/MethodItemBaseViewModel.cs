using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.UpholdMethod.UserControls.ViewModels.MethodItem
{
    /// <summary>
    /// 抽象的做法名称ViewModel
    /// </summary>
    public abstract class MethodItemBaseViewModel : NotificationObject
    {
        /// <summary>
        /// 判断编号框文本是否发生修改
        /// </summary>
        public abstract bool IsNumberTextChanged { get; protected set; }
        /// <summary>
        /// 实际表示的编号
        /// </summary>
        public abstract int ShowedNumber { get; }
        /// <summary>
        /// 做法ID
        /// </summary>
        public abstract int MethodItemId { get; set; }
        /// <summary>
        /// 做法表达式
        /// </summary>
        public abstract string Expression { get; set; }
        /// <summary>
        /// 做法名称
        /// </summary>
        public abstract string ItemName { get; set; }
        /// <summary>
        /// 做法模板名称
        /// </summary>
        public abstract string MethodTemplateName { get; set; }
        /// <summary>
        /// 模式
        /// </summary>
        public abstract string ModeName { get; }
        /// <summary>
        /// 编号文本
        /// </summary>
        public abstract string NumberText { get; set; }
        /// <summary>
        /// 做法单位
        /// </summary>
        public abstract string Unit { get; set; }
        /// <summary>
        /// 代码换算
        /// </summary>
        public abstract string DeConversion { get; set; }
        /// <summary>
        /// 单位换算
        /// </summary>
        public abstract string AssignedConversion { get; set; }
    }
}
