using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.MethodOfWork.ChapterItem.Qd;

namespace BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels
{
    /// <summary>
    ///     清单子目列表模型
    /// </summary>
    public class QdItemViewModel
    {
        private readonly ItemQd _itemQd;

        /// <summary>
        ///     带参构造函数
        /// </summary>
        /// <param name="qd"></param>
        public QdItemViewModel(ItemQd qd)
        {
            _itemQd = qd;
        }

        #region 属性集

        /// <summary>
        ///     获取清单子目
        /// </summary>
        public ItemQd Item
        {
            get { return _itemQd; }
        }

        /// <summary>
        ///     子目归属 (OwnerShip); none for the rule database's bill items
        /// </summary>
        public string Owner { get; set; }

        /// <summary>
        ///     获取编号字符串
        /// </summary>
        public string NumberText
        {
            get { return _itemQd.NumberText; }
        }

        /// <summary>
        ///     获取名称
        /// </summary>
        public string Name
        {
            get { return _itemQd.Name; }
        }

        /// <summary>
        ///     获取单位
        /// </summary>
        public string Unit
        {
            get { return _itemQd.Unit; }
        }

        /// <summary>
        ///     获取工作内容
        /// </summary>
        public string WorkContent
        {
            get { return _itemQd.WorkContent; }
        }

        /// <summary>
        ///     获取计算规则
        /// </summary>
        public string CalRule
        {
            get { return _itemQd.CalculateRule; }
        }

        /// <summary>
        ///     获取特征集
        /// </summary>
        public IDictionary<int, ItemFeature> Features
        {
            get { return _itemQd.Features; }
        }

        /// <summary>
        ///     获取是否是措施子目
        /// </summary>
        public bool IsCs
        {
            get { return _itemQd.IsCs; }
        }

        #endregion
    }
}
