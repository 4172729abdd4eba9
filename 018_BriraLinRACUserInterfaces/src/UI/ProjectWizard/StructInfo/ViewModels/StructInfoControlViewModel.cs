using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using BriraLin.RAC.Common;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ControlViewModels;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels.MaterialMapping;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Win32;


namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// One instance per import, so each wizard page gets its own tab selection and command set; the
    /// material view models it holds come from MEF imports.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class StructInfoControlViewModel : NotificationObject
    {
        private MaterialMappingViewModel _materialMappingViewModel;
        private TclViewModel _tclViewModel;
        private QtclViewModel _qtclViewModel;
        private TabItem _selectedTabItem;
        private ICommand _add;
        private ICommand _delete;
        private ICommand _import;
        private ICommand _export;
        private ICommand _recovery;

        public StructInfoControlViewModel()
        {
            AddCommand = new DelegateCommand(AddExecute);
            DeleteCommand = new DelegateCommand(DeleteExecute);
            ImportCommand = new DelegateCommand(ImportExecute);
            ExportCommand = new DelegateCommand(ExportExecute);
            RecoveryCommand = new DelegateCommand(RecoveryExecute);
        }

        #region ViewModels

        [Import]
        public MaterialMappingViewModel MaterialMappingViewModel
        {
            get
            {
                return _materialMappingViewModel;
            }
            set
            {
                _materialMappingViewModel = value;
            }
        }

        [Import]
        public TclViewModel TclViewModel
        {
            get
            {
                return _tclViewModel;
            }
            set
            {
                _tclViewModel = value;
            }
        }

        [Import]
        public QtclViewModel QtclViewModel
        {
            get
            {
                return _qtclViewModel;
            }
            set
            {
                _qtclViewModel = value;
            }
        }
        #endregion

        /// <summary>
        /// 删除和添加按键是否可见
        /// </summary>
        public string AddOrDeleteVisibility
        {
            get
            {
                // With no tab selected or a tab without a Tag, the add and delete buttons stay
                // hidden, which also keeps AddExecute and DeleteExecute from reading a null Tag
                // through the buttons.
                if (_selectedTabItem != null && _selectedTabItem.Tag != null)
                {
                    Type t = _selectedTabItem.Tag.GetType();
                    // Only the two editable material tables get add and delete; any other tab Tag
                    // type collapses the buttons.
                    if (t == typeof(TongMaterialViewModel) || t == typeof(QiTiMaterialViewModel))
                    {
                        return "Visible";
                    }
                }
                return "Collapsed";
            }

        }

        /// <summary>
        /// 表示选中的TabItem
        /// </summary>
        public TabItem SelectedTabItem
        {
            get { return _selectedTabItem; }
            set
            {
                _selectedTabItem = value;
                // The visibility string is computed from the selected tab, so it must be
                // re-announced whenever the tab changes or the buttons keep the previous tab's
                // state.
                RaisePropertyChanged("AddOrDeleteVisibility");
            }
        }



        /// <summary>
        /// 增加TAl/QTCL
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                return _add;
            }
            private set
            {
                _add = value;
            }

        }

        /// <summary>
        /// 删除TAL/QTCL
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                return _delete;
            }
            private set
            {
                _delete = value;
            }

        }
        /// <summary>
        /// 导入Excel
        /// </summary>
        public ICommand ImportCommand
        {
            get
            {
                return _import;
            }
            private set
            {
                _import = value;
            }

        }
        /// <summary>
        /// 导出Excel
        /// </summary>
        public ICommand ExportCommand
        {
            get
            {
                return _export;
            }
            private set
            {
                _export = value;
            }

        }
        /// <summary>
        /// 恢复
        /// </summary>
        public ICommand RecoveryCommand
        {
            get
            {
                return _recovery;
            }
            private set
            {
                _recovery = value;
            }

        }


        private void AddExecute()
        {
            // Assumes a selected tab with a non-null Tag; the buttons are only visible in that
            // case.
            Type t = _selectedTabItem.Tag.GetType();
            if (t == typeof(TongMaterialViewModel))
            {
                TclViewModel.AddTcl();
            }
            else if (t == typeof(QiTiMaterialViewModel))
            {
                QtclViewModel.AddQtcl();
            }
        }



        private void DeleteExecute()
        {
            Type t = _selectedTabItem.Tag.GetType();
            if (t == typeof(TongMaterialViewModel))
            {
                // With no row selected, delete does nothing.
                if (TclViewModel.SelectedTcl != null)
                {
                    TclViewModel.DeleteTcl();
                }
            }
            else if (t == typeof(QiTiMaterialViewModel))
            {
                QtclViewModel.DeleteQtcl();
            }
        }


        private void ImportExecute()
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "xls Table  (*.xls)|*.xls";
            bool? result = op.ShowDialog();
            if (result == true)
            {
                try
                {
                    //NPOI 方式
                    NpoiTool npoiTool = new NpoiTool();
                    npoiTool.OpenWorkbook(op.FileName);
                    // The imported rows replace the project's rows rather than merging with them.
                    TclViewModel.TclDataService.SaveToProjectData(npoiTool.ImportTcl());
                    QtclViewModel.QtclDataService.SaveToProjectData(npoiTool.ImportQtcl());
                    InitData();
                }
                catch
                {
                    // Any failure in opening or importing is reported as the file being in use,
                    // whatever the real cause.
                    MessageBox.Show("文件被占用，导入Excel文件失败！");
                }
                
                // Runs even when the import failed, so the save reflects whatever state the tables
                // were left in.
                UpdateToProject();
            }
        }



        private void ExportExecute()
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "Microsoft Excel 2003 Table (2003～2013)|*.xls";
            if (save.ShowDialog() == true)
            {
                new NpoiTool().Export(save.FileName, TclViewModel.TList, QtclViewModel.QTList);
            }
        }



        private void RecoveryExecute()
        {
            // The project's own 砼 and 砌体 settings are removed, so the system's settings apply
            // again, and the tables are read anew.
            if (MessageBox.Show("操作要求为当前项目初始化，是否进行？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                TclViewModel.TclDataService.SaveToProjectData(new ObservableCollection<TongMaterialViewModel>());
                QtclViewModel.QtclDataService.SaveToProjectData(new ObservableCollection<QiTiMaterialViewModel>());
                InitData();
            }
        }


        public void UpdateToProject()
        {
            HandleSaveAction();
        }



        /// <summary>
        /// Empties both tables; nothing is persisted here.
        /// </summary>
        public void Clear()
        {
            TclViewModel.TList.Clear();
            QtclViewModel.QTList.Clear();
        }


        private void HandleSaveAction()
        {
            try
            {
                // Both tables are written into the project's structure settings.
                TclViewModel.SaveData();
                if (!QtclViewModel.QtclDataService.Save())
                    throw new InvalidOperationException("砌体材料");
            }
            catch( Exception ex )
            {
                // Save errors are shown to the user with full exception text instead of
                // propagating.
                MessageBox.Show("保存失败！" + ex.ToString());
            }
        }

        public void InitData()
        {
            // The tables hold the project's rows; table edits reach the project when it saves.
            TclViewModel.Initialize();
            TclViewModel.TList = TclViewModel.TclDataService.GetTcl();
            QtclViewModel.Initialize();
            QtclViewModel.QtclDataService.ReloadData();
            MaterialMappingViewModel.GetData();
        }


    }
}
