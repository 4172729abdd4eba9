/*
 * Wraps a ProjectInfoItem as a bindable list row: the item supplies the displayed name, and the
 * constructor seeds Tip from the item's code. The row adds its own unit, data type, option list,
 * required flag, sort order and editable value. Tip, ProValue and IsChecked raise change
 * notifications, while ShowName and ForeColor are recomputed from IsRequired on each read. The
 * tree constructor builds a fresh item holding only a name and attaches child rows, a feature type
 * and a sort number.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.Models
{
    /// <summary>
    /// 项目信息列表项，参考"属性栏形式的ProjectWizard"
    /// </summary>
    public class ProjectFeatureItem : NotificationObject
    {
        #region 属性 字段

        /// <summary>
        /// Set only by the constructors; the parameterless constructor leaves it null.
        /// </summary>
        private ProjectInfoItem _projectInfoItem;

        /// <summary>
        /// 项目信息项
        /// </summary>
        public ProjectInfoItem ProjectInfoItem
        {
            get { return _projectInfoItem; }
            private set { _projectInfoItem = value; }
        }

        private string _Tip;
        /// <summary>
        /// 显示提示
        /// </summary>
        public string Tip
        {
            set { _Tip = value; RaisePropertyChanged("Tip"); }
            get { return _Tip; }
        }


        /// <summary>
        /// 由于同一位置的值可能会在不同模块使用, 所以需要同时指出在那个断点取出它
        /// </summary>
        public string ProjInfoCode { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }
        public DataType DataType { get; set; }

        /// <summary>
        /// 在WPF中连接的属性名
        /// </summary>
        public string PropertyName { get; set; }

        public IList<string> PropertyList { get; set; }

        public bool IsRequired { get; set; }

        public int SortNum { get; set; }

        /// <summary>
        /// Marks required rows with a trailing asterisk, e.g. a required item named Depth shows as
        /// "Depth *". It reads ProjectInfoItem.Name, so the row needs an item from one of the other
        /// constructors, and no notification is raised when IsRequired changes.
        /// </summary>
        public string ShowName
        {
            get
            {
                if (IsRequired)
                    return ProjectInfoItem.Name + " *";

                return ProjectInfoItem.Name;
            }
        }

        /// <summary>
        /// Returns the colour as a hex string: required rows get a reddish tint and all others
        /// white.
        /// </summary>
        public string ForeColor
        {
            get
            {
                if (IsRequired)
                    return "#FFA3AF";

                return "#FFFFFF";
            }
        }

        private string _value;
        /// <summary>
        /// 域值
        /// </summary>
        public string ProValue
        {
            get { return _value; }
            set
            {
                // Equal values return early, so assigning the same text again raises no ProValue
                // notification.
                if (_value == value)
                    return;
                _value = value;
                RaisePropertyChanged("ProValue");
            }
        }
        #endregion

        public ProjectFeatureItem(ProjectInfoItem projectInfoItem)
        {
            ProjectInfoItem = projectInfoItem;
            Tip = projectInfoItem.InfoCode.ToString();
        }

        public ProjectFeatureItem()
        {
        }

        /// <summary>
        /// A feature of the feature page's tree: its name, the features under it, its type and its place.
        /// </summary>
        public ProjectFeatureItem(string name, IList<ProjectFeatureItem> childNode, ProjectFeature.Models.ProjectFeatureType type, int sortNum)
            : this(new ProjectInfoItem { Name = name })
        {
            // The chained constructor has already set Tip from the new item's InfoCode, and that
            // item has only Name set.
            ChildNode = childNode;
            ProjectFeatureType = type;
            SortNum = sortNum;
        }

        public IList<ProjectFeatureItem> ChildNode { get; private set; }

        public ProjectFeature.Models.ProjectFeatureType ProjectFeatureType { get; private set; }

        /// <summary>
        /// Starts unchecked. Null is accepted as a third value, and the setter notifies even when
        /// the value is unchanged.
        /// </summary>
        private bool? _isChecked = false;
        /// <summary>
        /// Whether the feature is chosen.
        /// </summary>
        public bool? IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }
    }
}
