/*
 * Holds the view-model types for table calculation nodes. PropertyResultViewModel is a plain bag
 * for one property's code, name, value and unit, and its setters raise no change notifications.
 * ZhuangJiNode is a ComponentNode that supplies a fixed name prefix, component type and folder
 * name through overrides.
 */
using BriraLin.RAC.Core.DB.Component.Common;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Presentation.Context;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.ServiceProxy;
using BriraLin.RAC.UserInterfaces.ExcelExport;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.Types;
using BriraLin.RAC.Core;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.ViewModels.ComponentNodes
{
    /// <summary>
    /// 构件属性
    /// </summary>
    public class PropertyResultViewModel : NotificationObject
    {
        #region 属性
        /// <summary>
        /// 属性编码
        /// </summary>
        public string PropertyCode { get; set; }
        /// <summary>
        /// 构件属性名称
        /// </summary>
        public string PropertyName { get; set; }
        /// <summary>
        /// 构件属性值
        /// </summary>
        public string PropertyValue { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName
        {
            // DisplayName has no value of its own and always returns PropertyName.
            get { return PropertyName; }
        }
        #endregion

        public PropertyResultViewModel()
        {
            
        }
    }

    /// <summary>
    /// 装机架对象
    /// </summary>
    public class ZhuangJiNode : ComponentNode
    {
        #region 属性
        /// <summary>
        ///  重构父类构件名称构造方法
        /// </summary>
        public override string NameGenPrefix
        {
            // The node's generated names take their prefix from this constant.
            get { return ComponentNames.MTJ; }
        }
        /// <summary>
        /// 图元类型
        /// </summary>
        public override ComponentType ComponentType
        {
            // TYPE_MTJ is the only type for which TableCalculateDataService returns parameters, so
            // these nodes receive the ZiJiGui parameter list.
            get { return ComponentType.TYPE_MTJ; }
        }

        /// <summary>
        /// Jit文件名
        /// </summary>
        public override string JitFolderName
        {
            // The folder name is a fixed constant, so every node of this type uses the same
            // folder.
            get { return ComponentFolderNames.ZHUANGJIJIA; }
        }
        #endregion
    }
}
