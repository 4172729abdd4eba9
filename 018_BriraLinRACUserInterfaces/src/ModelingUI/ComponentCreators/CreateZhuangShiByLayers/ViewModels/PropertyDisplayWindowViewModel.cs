/*
 * Backs a property panel that shows a decoration define's height and width as rows sorted by tab
 * group. InitializeDatasource fills the private row collection and publishes its default
 * collection view through MemberData for binding, and Reset empties fields and rows so the next
 * initialization starts clean. Model services are read through RevitModelManager on every access
 * rather than cached. The constructor subscribes the instance to its own PropertyChanged event and
 * reacts only to a SelectedComponentDefine change while a define is set. Private helpers query the
 * group manager for defines and class names, logging and absorbing lookup failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.ComponentModel.Composition;
using Autodesk.Revit.UI;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Core.Core;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ComponentData;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Logger;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Property;
using PropertyType = BriraLin.RAC.Core.DB.Component.UserExtensions.PropertyType;
using RvtWrapper = BriraLin.RvtWrapper;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels
{
    /// <summary>
    /// 属性展示窗口
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class PropertyDisplayWindowViewModel : NotificationObject
    {
        private ZhuangShiDefine selectedComponentDefine;
        private IList<ZhuangShiDefine> zhuangShiDefines;
        /// <summary>
        /// One collection lives for the whole instance; only Reset clears it, so calling
        /// InitializeDatasource twice without Reset leaves four rows instead of two.
        /// </summary>
        private readonly ObservableCollection<PropertyViewModel> data = new ObservableCollection<PropertyViewModel>();

        /// <summary>
        /// 当前选中的构件定义
        /// </summary>
        public ZhuangShiDefine SelectedComponentDefine
        {
            get { return this.selectedComponentDefine; }
        }

        /// <summary>
        /// Revit模型管理器
        /// </summary>
        [Import]
        protected IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// 构件组管理器
        /// </summary>
        [Import]
        protected IComponentGroupManager GroupManager { get; set; }

        /// <summary>
        /// 构件展示工厂
        /// </summary>
        [Import]
        protected IComponentShowFactory ComponentShowFactory { get; set; }

        /// <summary>
        /// 文档单位转换工具
        /// </summary>
        [Import]
        protected RvtWrapper.Core.Utilities.IFeetUtils FeetUtils { get; set; }

        /// <summary>
        /// 属性操作管理器
        /// </summary>
        protected IPropertyManager PropertyManager
        {
            // Evaluated on each access through the active model, so it follows whichever model
            // RevitModelManager currently reports as active.
            get { return this.RevitModelManager.ActiveRevitModel.ComponentPropertyMgr; }
        }

        /// <summary>
        /// 模型构件管理器
        /// </summary>
        protected IModelComponentManager ModelComponentManager
        {
            get { return this.RevitModelManager.ActiveRevitModel.ModelComponentManager; }
        }

        /// <summary>
        /// 文档管理器
        /// </summary>
        protected RvtWrapper.Core.DB.IDocument Document
        {
            get { return this.RevitModelManager.Document; }
        }

        /// <summary>
        /// 展示数据源
        /// </summary>
        private ICollectionView memberData;
        public ICollectionView MemberData
        {
            get { return memberData; }
            set
            {
                memberData = value;
                // The lambda form of RaisePropertyChanged turns the expression into the name
                // "MemberData" for bound views.
                this.RaisePropertyChanged(() => this.MemberData);
            }
        }

        /// <summary>
        /// 工况选中项
        /// </summary>
        private PropertyViewModel selectedItem;
        public PropertyViewModel SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                this.RaisePropertyChanged(() => this.SelectedItem);
            }
        }

        /// <summary>
        /// 属性面板提示
        /// </summary>
        public string HinstMsg
        {
            get { return "属性面板"; }
        }

        /// <summary>
        /// 修改记号
        /// </summary>
        private int chagneTree;
        /// <summary>
        /// The setter raises the notification on every assignment, even when the new value equals
        /// the old one.
        /// </summary>
        public int ChangeTree
        {
            get { return this.chagneTree; }
            set
            {
                this.chagneTree = value;
                this.RaisePropertyChanged(() => this.ChangeTree);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PropertyDisplayWindowViewModel()
        {
            // The handler runs for every property this instance raises, including MemberData and
            // SelectedItem, and filters by name itself.
            this.PropertyChanged += this.propertyModel_PropertyChanged;
        }

        /// <summary>
        /// 构造展示DataSource
        /// </summary>
        /// <param name="zhuangShiDefine"></param>
        public void InitializeDatasource(ZhuangShiDefine zhuangShiDefine)
        {
            // 给属性控件添加属性
            ICollectionView collectionView = CollectionViewSource.GetDefaultView(this.data);

            // The sort key is a property name that the collection view resolves on each
            // PropertyViewModel row at run time.
            string sort = "TabGroupName";
            collectionView.SortDescriptions.Add(new SortDescription(sort, ListSortDirection.Ascending));


            // Height is added with WhoDecideFlag.User while width below uses
            // WhoDecideFlag.Middleware; both go into the FundamentalData group under the same tab
            // label.
            this.AddItem(zhuangShiDefine, new PropertyItem(PropertyType.Numeric, "高度", zhuangShiDefine.Height, null, WhoDecideFlag.User, PropertyGroupID.FundamentalData, "基础属性"));
            this.AddItem(zhuangShiDefine, new PropertyItem(PropertyType.Numeric, "宽度", zhuangShiDefine.Width, null, WhoDecideFlag.Middleware, PropertyGroupID.FundamentalData, "基础属性"));

            // Assigned after the rows are added, so the notification raised here reaches bindings
            // with the data already in place.
            this.MemberData = collectionView;
        }


        private void AddItem(ZhuangShiDefine component, PropertyItem propertyItem)
        {
            this.data.Add(new PropertyViewModel(component, propertyItem));
        }


        /// <summary>
        /// 确认修改
        /// </summary>
        private void SureChange()
        {
        }

        /// <summary>
        /// 窗口分离重置
        /// </summary>
        public void Reset()
        {
            // Backing fields are written directly, so Reset raises no PropertyChanged and bound
            // views are not told that MemberData or SelectedItem changed.
            this.memberData = null;
            this.selectedItem = null;
            this.zhuangShiDefines = null;
            this.selectedComponentDefine = null;
            // Clearing the shared collection also empties any view still bound to its default
            // collection view.
            this.data.Clear();
            
        }

        /// <summary>
        /// 属性改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void propertyModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Both sides are lowered, making the match case-insensitive: "selectedcomponentdefine"
            // and "SelectedComponentDefine" both pass.
            if (e.PropertyName.ToLower() == "SelectedComponentDefine".ToLower() && this.SelectedComponentDefine != null)
            {
                this.SureChange();  // 变更当前页
            }
            
        }

        /// <summary>
        /// 根据构件类型返回所有的构件定义
        /// </summary>
        /// <returns></returns>
        public IList<ZhuangShiDefine> ZhuangShiDefines
        {
            get 
            {
                return zhuangShiDefines;
            }
            set 
            {
                this.zhuangShiDefines = value;
                this.RaisePropertyChanged(() => this.ZhuangShiDefines);
            }
        }

        private IList<ZhuangShiDefine> SelectComponentDefines(ComponentType componentType)
        {
            // Each class of the requested type must have a Name that exactly matches a
            // ComponentGroupID member, or Enum.Parse throws; OfType keeps only ZhuangShiDefine
            // entries, and because the query runs through PLINQ without ordering, the list order
            // may differ between calls.
            return this.GroupManager.ComponentClassManager().AllComponentClasses.AsParallel()
                .Where(member => member.ComponentType == componentType)
                .SelectMany(cType => this.GroupManager.GetComponentDefines((ComponentGroupID)Enum.Parse(typeof(ComponentGroupID), cType.Name)).OfType<ZhuangShiDefine>())
                .ToList();
        }


        private bool IsHasGroup(ComponentGroupID groupId)
        {
            try
            {
                // Returns true for one or more defines; a thrown exception is logged and reported
                // as false, so callers cannot tell an empty group from a failed lookup.
                return this.GroupManager.GetComponentDefines(groupId).Count > 0 ? true : false;
            }
            catch (System.Exception e)
            {
                Core.Logger.Log.AppendLog(LogMessageType.ERROR, "检查组" + groupId.ToString() + "是否失败，错误信息：" + e.Message);
                return false;
            }
        }

        private string ComponentClassName(ComponentGroupID groupId)
        {
            try
            {
                // The class is looked up twice by the enum name, and the result joins the type
                // alias and alias with a hyphen, for example aliases "A" and "B" give "A-B"; on
                // failure an empty string is returned after logging.
                return this.GroupManager.ComponentClassManager().GetComponentClass(groupId.ToString()).ComponentTypeAlias + "-" + this.GroupManager.ComponentClassManager().GetComponentClass(groupId.ToString()).Alias;
            }
            catch (System.Exception e)
            {
                Core.Logger.Log.AppendLog(LogMessageType.ERROR, "获取组" + groupId.ToString() + "的类名失败，错误信息：" + e.Message);
                return string.Empty;
            }
        }
    }
}
