/*
 * Reuses QdDefineMethodHandler for a ComponentDefine and sxlx, and changes only IsModel to return
 * true.
 */
using BriraLin.RAC.Core.DB.Component.Defines;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    public class QdParamMethodHandler : QdDefineMethodHandler
    {
        /// <summary>
        /// 是否是构件  构件保存的数据生成到模型实例中
        /// </summary>
        protected override bool IsModel
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 构造函数  定义的方法
        /// </summary>
        /// <param name="componentDefine">构件定义</param>
        /// <param name="sxlx">合同段</param>
        public QdParamMethodHandler(ComponentDefine componentDefine, string sxlx)
            : base(componentDefine, sxlx)
        {
        }
    }
}
