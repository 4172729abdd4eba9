using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail
{
    /// <summary>
    /// 定额子目详细
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ItemDetailDeViewModel : ItemDetailBaseViewModel
    {

        #region 初始化方法
        /// <summary>
        /// 定额子目详细初始化
        /// </summary>
        /// <param name="isBasePrice">是否基价</param>
        public void Initialize(bool isBasePrice)
        {


        }

        #endregion region
    }
}
