/*
 * Builds a picker of component group names for the structure type step and keeps the data
 * service's standard name so it can be restored. The MEF imports must be set before Initialize
 * runs. Initialize lists the groups whose Code is Plane, wraps each name in a ListBoxData and
 * selects the first one. If the service has structure type data, Initialize also records the
 * service's StandardName. ReCoveryData later writes that recorded name back, and SaveData hands
 * persistence to the same service.
 */
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.DataServices;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.ComponentManager.DataComponent.BaseComponents;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Media.Animation;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.ProjectDataEntity.ProjectStructureSetting;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels
{
    /// <summary>
    /// 结构类型数据key:"StructType"----Value:List/<string[StandardName|StructType]/>
    /// 使用类型：单值链添加
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class StructTypeViewModel : NotificationObject
    {
        /// <summary>
        /// 结构类型数据管理者
        /// </summary>
        StructTypeDataService structTypeDataService;

        /// <summary>
        /// 结构类型数据管理者
        /// </summary>
        [Import]
        public StructTypeDataService StructTypeDataService
        {
            get { return structTypeDataService; }
            set { structTypeDataService = value; }
        }

        IComponentGroupManager componentGroupManager;
        /// <summary>
        /// 构件类型数据管理者
        /// </summary>
        [Import]
        public IComponentGroupManager ComponentGroupManager
        {
            get { return componentGroupManager; }
            set { componentGroupManager = value; }
        }

        IList<ListBoxData> componentNameList;
        /// <summary>
        /// 构建类型名称集合
        /// </summary>       
           public IList<ListBoxData> ComponentNameList
        {
            get
            {
                return componentNameList;
            }
            // The setter compares list references, so assigning the same instance again raises no
            // change notification.
            set { if (value != this.componentNameList) { this.componentNameList = value; this.RaisePropertyChanged(() => this.ComponentNameList); } }
        }


        ListBoxData selectedComponent;
        /// <summary>
        /// 选中的构件类型名称
        /// </summary>
        public ListBoxData SelectedComponent
        {
            get { return selectedComponent; }
            set { if (value != this.selectedComponent) { this.selectedComponent = value; this.RaisePropertyChanged(() => this.SelectedComponent); } }
        }

        IList<ProjectJglxSetting> jglxDatas;
        /// <summary>
        /// 结构类型对象集合
        /// </summary>
        public IList<ProjectJglxSetting> JglxDatas
        {
            get { return jglxDatas; }
            set { if (value != this.jglxDatas) { this.jglxDatas = value; this.RaisePropertyChanged(() => this.JglxDatas); } }
        }

        /// <summary>
        /// Holds the service's StandardName as Initialize found it, and ReCoveryData restores this
        /// value. It stays null if Initialize returned early or was never called.
        /// </summary>
        string standardName;

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            //平面图构件类型名称

            var components = from p in ComponentGroupManager.GetComponentGroups() where p.Code==ComponentGroupCode.Plane select p.Name;
          
            
                
            // The new empty list is assigned first and then filled. Because it is a plain List,
            // the Add calls that follow raise no collection-change notification.
            this.ComponentNameList = new List<ListBoxData>();
            foreach (var name in components)
            {
                this.ComponentNameList.Add(new ListBoxData { ComponentName = name });
            }

            // When no group has the Plane code, the list stays empty and SelectedComponent keeps
            // its previous value.
            if (this.ComponentNameList.Count > 0)
            {
                this.SelectedComponent = this.ComponentNameList[0];
            }
            // GetStructTypeData may be called twice here. With null or empty data, standardName is
            // left as it was.
            if (StructTypeDataService.GetStructTypeData() == null || StructTypeDataService.GetStructTypeData().Count == 0)
            {
                return;
            }
            this.standardName = this.StructTypeDataService.StandardName;

        }
        /// <summary>
        /// 还原数据
        /// </summary>
        public void ReCoveryData()
        {

            // Calls SetStandardName only when the recorded name differs from the service's current
            // one, so an unchanged name costs no call.
            if (!(this.standardName == this.StructTypeDataService.StandardName))
            {
                this.StructTypeDataService.SetStandardName(standardName);
            }
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        public void SaveData()
        {
            // Saving is left entirely to the service, because this view model holds none of the
            // structure type rows itself.
            this.StructTypeDataService.SaveData();
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public StructTypeViewModel()
        {
        }


    }
    /// <summary>
    /// ListbBox构建类型数据
    /// </summary>
    public class ListBoxData : NotificationObject
    {


        string componentName;
        /// <summary>
        /// 获取或设置构件类型名称
        /// </summary>
        public string ComponentName
        {
            get { return componentName; }
            set
            {

                // String inequality compares by value, so setting an equal name raises no
                // PropertyChanged event.
                if (value != this.componentName)
                {
                    this.componentName = value; this.RaisePropertyChanged(() => this.ComponentName);
                }
            }
        }
    }

}
