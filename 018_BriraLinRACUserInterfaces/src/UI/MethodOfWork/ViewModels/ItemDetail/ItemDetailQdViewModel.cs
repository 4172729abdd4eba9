using System.ComponentModel.Composition;

namespace BriraLin.RAC.UserInterfaces.UI.MethodOfWork.ViewModels.ItemDetail
{
    /// <summary>
    /// 清单子目详细
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ItemDetailQdViewModel : ItemDetailBaseViewModel
    {

        #region 初始化方法
        /// <summary>
        /// 清单子目详细初始化
        /// </summary>
        public void Initialize()
        {

        }

        #endregion region
    }
}
