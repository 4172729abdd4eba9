/*
 * Supplies fixed values for the DAJIKENG component type to the face-component creator base class.
 * It is exported under the FaceCompomentCreatorViewModel contract, so imports of that base type
 * receive it, and each import creates a new instance.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.TuFangCreators.ViewModels
{
    using System.ComponentModel.Composition;
    using Core.DB.Component.Types;
    using BaseCreators.BaseCreatorViewModels;

    /// <summary>
    /// 大基坑构件创建ViewModel
    /// </summary>
    [Export(typeof (FaceCompomentCreatorViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DaJiKengCreationViewModel : FaceCompomentCreatorViewModel
    {
        /// <summary>
        /// 构件类型【大基坑】
        /// </summary>
        public override ComponentType ComponentType
        {
            get { return ComponentType.DAJIKENG; }
        }

        /// <summary>
        /// 控件类型【大基坑构件创建】
        /// </summary>
        public override string Title
        {
            get
            {
                return "大基坑构件创建";
            }
        }

        /// <summary>
        /// 定义名称标识【DaJiKengCreationViewModel】
        /// </summary>
        public override string DefineName
        {
            // Returns the class's own name as a literal, so renaming the class leaves this string
            // unchanged.
            get { return "DaJiKengCreationViewModel"; }
        }
    }
}
