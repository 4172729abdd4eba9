/*
 * Reuses QdDefineMethodPreviewer with IsModel set to true. It replaces the same-type load with the
 * stored-method filtering that QdInstanceMethodPreviewer uses, reading ModelInstance and
 * CurrentMethodManager from the base class.
 */
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    public class QdParamMethodPreviewer : QdDefineMethodPreviewer
    {
        /// <summary>
        /// 是否是模型数据  模型数据保存到模型实例中
        /// </summary>
        protected override bool IsModel
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="componentDefine">构件定义</param>
        public QdParamMethodPreviewer(ComponentDefine componentDefine)
            : base(componentDefine)
        {
        }

        /// <summary>
        /// 加载同层同类构件实例相同的方法
        /// </summary>
        public override void LoadSameTypeMethodDatas()
        {
            var methodDatas = CurrentMethodManager.LoadMethodDatas(ModelInstance);
            if (methodDatas != null)
            {
                // Unchecked entries are removed from the loaded list in place before the preview
                // entries are unwrapped.
                methodDatas.RemoveAll(data => data.IsNotGx());
                // Only MethodDataQdPreview entries survive, as their inner data; entries of any
                // other type are dropped.
                SameTypeMethodDatas = methodDatas.OfType<MethodDataQdPreview>().Select(gy => gy.MethodDataBase).ToList();
            }
            else
            {
                // A null load leaves SameTypeMethodDatas null.
                SameTypeMethodDatas = methodDatas;
            }
        }
    }
}
