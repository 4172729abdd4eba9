/*
 * View-model for one main component in the combine screen. It holds the component's name,
 * category, family, the wrapped element and its list of layered split models. SplitedStatus is
 * recomputed from SplitedModels on every read and returns one of two localized strings. Category
 * lookups read mapping configuration through MappingXMLLoader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.DefaultConfigDatas;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Models;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.ViewModels
{
    /// <summary>
    /// 构件合并组件数据，进程组件和分层构件名称，以及分层合并主构件
    /// </summary>

    public partial class CombineMainModelViewModel : NotificationObject
    {
        /// <summary>
        /// 当前主组件名称
        /// </summary>

        public string ElementName 
        {
            get;
            set;
        }
        /// <summary>
        /// 主构件类别
        /// </summary>

        public string CategoryName 
        {
            get;
            set;
        }
        /// <summary>
        /// 是否进行了分层合并确认项
        /// </summary>

        public bool IsSplited
        { 
            get;
            set;
        }
        string status;
        /// <summary>
        /// 根据分层构件是否为0，显示 未分层/已分层相应的文字
        /// </summary>

        public string SplitedStatus
        {
            get
            {
                // A null list and an empty list both give the "no split model" text; a list with
                // even one entry gives the "split" text.
                return ((SplitedModels == null || SplitedModels.Count == 0) ? (Res.Instance.GetString("BriraLinRAC.ComponentConvert.VisualFamily.Combined.XLabel.NoSplitModel")) : (Res.Instance.GetString("BriraLinRAC.Convert.CombinePrismUI.SplitModel.DataGridCell.Split")));
            }
            private set
            {
                status = value;
            }
        }
        /// <summary>
        /// 合并界面左边的组件分类
        /// </summary>

        void LoadCategories()
        {
            List<CategoryItem> source = MappingXMLLoader.ParseConvertCategoryXml();
            var c = source.Where(i => i.Code == this.CategoryName);
        }
        private IList<CategoryItem> GetElementCategorys(BuiltInCategory category)
        {
            List<DefaultMappingItemConfig> allModelCategory = MappingXMLLoader.GetDefaultMappingConfigs();
            // Picks the first default mapping config that matches the built-in category, or null
            // if none matches.
            DefaultMappingItemConfig item = MappingDefaultConfigHelper.GetGategorysByBuiltInCategory(allModelCategory, category, true).FirstOrDefault();
            if (item != null)
            {
                // That config's id is used as the parent key to load its child categories.
                return MappingXMLLoader.GetChildCategorysByMappingId<CategoryItem>(item.id);
            }

            // An unmatched category yields an empty list rather than null, so callers can iterate
            // the result without a null check.
            return new List<CategoryItem>();
        }
        /// <summary>
        /// 分层合并的构件
        /// </summary>

        public IList<CombineSplitModelViewModel> SplitedModels 
        {
            get;
            // Only code inside this partial class can replace the list, but callers can still
            // change the list they get back.
            private set;
        }
        /// <summary>
        /// 主构件
        /// </summary>

        public IElement MainElement 
        {
            get;
            set;
        }
        /// <summary>
        /// 族类型
        /// </summary>

        public string FamilyName
        {
            get;
            set;
        }
    }
}
