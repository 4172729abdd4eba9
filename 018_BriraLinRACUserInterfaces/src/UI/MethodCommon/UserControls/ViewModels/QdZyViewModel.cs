/*
 * Exported as a non-shared part, it loads the bill items for a component type and view sign
 * through the base class.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels
{
    /// <summary>
    ///     清单子目树和列表视图绑定模型对象
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdZyViewModel : QdBaseViewModel
    {
        /// <summary>
        ///     更新活动视图中的清单目录
        /// </summary>
        public void UpdateQdZy(ComponentType componentType, string viewSign)
        {
            // Both arguments are passed unchanged to the base class's fill.
            FillQdZyData(componentType, viewSign);

        }
    }
}
