using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.DataServices;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.Views;
using BriraLin.RAC.UserInterfaces.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.Services;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels
{
    /// <summary>
    /// 单位材料
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class TclViewModel : NotificationObject
    {

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public TclViewModel()
        {
        }

        #endregion

        #region 字段
        ObservableCollection<TongMaterialViewModel> tList;
        TongMaterialViewModel selectedTcl;
        TclDataService tclDataService;

        #endregion

        #region 属性
        /// <summary>
        /// 构件通用材料ModelList
        /// </summary>
        public ObservableCollection<TongMaterialViewModel> TList
        {
            get { return tList; }
            // Raises on every assignment, even when the same collection is set again.
            set { tList = value; RaisePropertyChanged(() => TList); }
        }

        /// <summary>
        /// 选中
        /// </summary>
        public TongMaterialViewModel SelectedTcl
        {
            get { return selectedTcl; }
            set { selectedTcl = value; RaisePropertyChanged(() => SelectedTcl); }
        }

        /// <summary>
        /// 构件通用材料数据管理者
        /// </summary>
        [Import]
        public TclDataService TclDataService
        {
            get { return tclDataService; }
            set { tclDataService = value; }
        }

        /// <summary>
        /// 构件属性－构件通用材料窗口展示
        /// </summary>
        public ICommand ShowComponentWindowCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// 构件属性－楼层材料窗口展示
        /// </summary>
        public ICommand ShowLevelWindowCommand
        {
            get;
            private set;
        }

        #endregion

        #region  方法  
        /// <summary>
        /// 添加构建属性窗口展示命令
        /// </summary>
        private void ShowComponentWindow()
        {
            // The chosen component classes become the selected row's.
            if (SelectedTcl == null)
                return;
            SelectedTcl.Components = StructRowPicker.PickComponents(SelectedTcl.Components);
        }

        /// <summary>
        /// 添加楼层属性窗口展示命令
        /// </summary>
        private void ShowLevelWindow()
        {
            // The chosen storeys become the selected row's.
            if (SelectedTcl == null)
                return;
            SelectedTcl.Layers = StructRowPicker.PickLayers(SelectedTcl.Layers);
        }


        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            // Commands exist only after Initialize; bindings read before this see null and do
            // nothing.
            this.ShowComponentWindowCommand = new DelegateCommand(ShowComponentWindow);
            this.ShowLevelWindowCommand = new DelegateCommand(ShowLevelWindow);
        }
        /// <summary>
        /// 添加构件通用材料
        /// </summary>
        public void AddTcl()
        {

            // New rows start with amount 0 and the parent part hidden; TList must already be
            // assigned or this throws.
            TList.Add(new TongMaterialViewModel() { ParentState = VisibilityStates.HiddenState, Amount = 0 });



        }
        /// <summary>
        /// 删除构件通用材料
        /// </summary>
        public void DeleteTcl()
        {
            // At least one common material row always stays; removing the last one is refused with
            // a message.
            if (TList.Count == 1)
            {
                MessageBox.Show("通用材料必须要有功能属性且参数不能全部为0","",MessageBoxButton.OK,MessageBoxImage.Information);
                return;
            }
            else if (TList.IndexOf(SelectedTcl) >= 0)
            {
                // Removes by position of the first match, so with duplicate references only the
                // first is taken out.
                TList.RemoveAt(TList.IndexOf(SelectedTcl));
            }


        }
        /// <summary>
        /// 保存材料
        /// </summary>
        public void SaveData()
        {
            // Saving is left to the service, which holds the rows TList shows.
            this.TclDataService.SaveData();
        }
        /// <summary>
        /// Reads the project's 砼 material rows into the table.
        /// </summary>
        public void GetData()
        {
            Initialize();
            TList = TclDataService.GetTcl();
        }

        /// <summary>
        /// Another version's 砼 scheme (方案) and its relation plan; this product sets no schemes, so both stay
        /// null.
        /// </summary>
        public object Scheme { get; set; }

        public object RelationPerplan { get; set; }

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            // Clears rows without the one-row rule that DeleteTcl enforces.
            TList.Clear();
        }
        #endregion

    }
}
