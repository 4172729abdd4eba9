/*
 * Wraps an OutputInfo supplied once at construction as a summary data row. The number, project
 * name, unit and conversion texts always read as empty and discard any assignment, so bound views
 * show blanks for them. Code is the only overridden text property here that actually stores a
 * value.
 */
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodControlViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData
{
    /// <summary>
    ///     立杆、横杆、扣件 虚拟方案数据对象 相当综合统计
    /// </summary>
    public class MethodDataGroup : MethodDataBase
    {

        /// <summary>
        /// Assigned only by the constructor; the private setter keeps outside code from replacing
        /// it.
        /// </summary>
        public OutputInfo OutputInfo { get; private set; }

        #region 属性

        #region 基本属性

        public override string NumberText
        {
            get { return string.Empty; }
            // The empty setter drops writes from bindings or base-class code, so the getter's
            // empty result never changes.
            set { }
        }

        public override string ProjectName
        {
            get { return string.Empty; }
            // Writes are discarded for the same reason as NumberText, keeping the project name
            // blank for this row.
            set { }
        }

        #endregion
        /// <summary>
        ///     对应一个后台方案组件代码  立杆 横杆 扣件
        /// </summary>
        public override string Code { get; set; }

        public override string Unit
        {
            get { return string.Empty; }
            set {}
        }

        public override string AssignConversion
        {
            get { return string.Empty; }
            set { }
        }

        #endregion


        #region 构造函数

        public MethodDataGroup(OutputInfo item)
        {
            OutputInfo = item;
        }

        #endregion
    }
}
