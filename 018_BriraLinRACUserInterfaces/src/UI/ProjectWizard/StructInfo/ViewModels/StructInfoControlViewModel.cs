/*
 * Drives the structure-info step of the project wizard through three imported view models and a
 * set of commands. Add and Delete act on TclViewModel.TList or QtclViewModel.QTList, chosen by the
 * runtime type of the selected tab's Tag. Import reads an .xls file, nulls the project's sjjcs,
 * TclList and QtclList, runs the persistence steps in a fixed order and then saves. Recovery
 * clears both tables, replaces the formula map and rebuilds structure info for the selected
 * project. InitData loads all three models and then hands their collections to ProjectInfo.
 */
using System;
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
using BriraLin.RAC.UserInterfaces.Views;
using BriraLin.RAC.Core.Core.ProjectManager;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Win32;


namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.StructInfo.ViewModels
{
    /// <summary>
    /// NonShared: each import creates its own instance, so the selected tab and the imported models
    /// are never shared between wizards.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class StructInfoControlViewModel : NotificationObject
    {
        private MaterialMappingViewModel _materialMappingViewModel;
        private TclViewModel _tclViewModel;
        private QtclViewModel _qtclViewModel;
        /// <summary>
        /// The only state that decides which table Add and Delete act on, and whether their buttons
        /// show.
        /// </summary>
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

        /// <summary>
        /// Set by MEF after the constructor. The commands read these models, so they must not run
        /// before composition.
        /// </summary>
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

        /// <summary>
        /// What the project settings screens keep of the project.
        /// </summary>
        [Import]
        public IProjInfoManager ProjectInfoManager { get; set; }
        #endregion

        /// <summary>
        /// 删除和添加按键是否可见
        /// </summary>
        public string AddOrDeleteVisibility
        {
            // The strings match the names of the WPF Visibility values. For example, a Tag holding
            // a QiTiMaterialViewModel gives "Visible", while a null tab, a null Tag or any other
            // Tag type gives "Collapsed".
            get
            {
                if (_selectedTabItem != null && _selectedTabItem.Tag != null)
                {
                    Type t = _selectedTabItem.Tag.GetType();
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
                // AddOrDeleteVisibility has no setter of its own, so this setter is where its
                // change is announced. No change is raised for SelectedTabItem itself.
                _selectedTabItem = value;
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
            // GetType with == is an exact match, so a Tag of a derived type matches neither branch
            // and nothing is added. The new row starts with a null Model.
            Type t = _selectedTabItem.Tag.GetType();
            if (t == typeof(TongMaterialViewModel))
            {
                TclViewModel.TList.Add(new TongMaterialViewModel());
            }
            else if (t == typeof(QiTiMaterialViewModel))
            {
                QtclViewModel.QTList.Add(new QiTiMaterialViewModel());
            }
        }



        private void DeleteExecute()
        {
            Type t = _selectedTabItem.Tag.GetType();
            if (t == typeof(TongMaterialViewModel))
            {
                // With no row selected, Delete does nothing. Otherwise only that one row instance
                // is removed.
                if (TclViewModel.SelectedTcl != null)
                {
                    TclViewModel.TList.Remove(TclViewModel.SelectedTcl);
                }
            }
            else if (t == typeof(QiTiMaterialViewModel))
            {
                if (QtclViewModel.SelectedQtcl != null)
                {
                    QtclViewModel.QTList.Remove(QtclViewModel.SelectedQtcl);
                }
            }
        }


        private void ImportExecute()
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "xls Table  (*.xls)|*.xls";
            bool? result = op.ShowDialog();
            // Only an explicit true counts, so a cancelled or closed dialog returns without any
            // change.
            if (result == true)
            {
                try
                {
                    //NPOI 方式
                    NpoiTool npoiTool = new NpoiTool();
                    // The workbook is opened before the project lists are nulled, so if
                    // OpenWorkbook throws, ProjectInfo is left as it was.
                    npoiTool.OpenWorkbook(op.FileName);
                    ProjectInfoManager.ProjectInfo.sjjcs = null;
                    ProjectInfoManager.ProjectInfo.TclList = null;
                    ProjectInfoManager.ProjectInfo.QtclList = null;
                    PersistentControlViewModel persistentControlViewModel = ServiceLocator.Current.GetInstance<PersistentControlViewModel>();
                    // The order is sheet first, then npoiTool.Import, then structure info. Each
                    // persistence call is followed by WaitForCompletion before the next step
                    // starts.
                    persistentControlViewModel.ExcelAddSjjc(new string[] { npoiTool.Sheet });
                    persistentControlViewModel.WaitForCompletion();
                    npoiTool.Import();
                    persistentControlViewModel.ExcelAddProjectStructInfo();
                    persistentControlViewModel.WaitForCompletion();
                }
                catch (Exception ex)
                {
                    // Any failure in opening or importing is reported with its real cause, and
                    // nothing is saved.
                    MessageBox.Show("导入Excel文件失败！" + ex.Message);
                    return;
                }
                
                // Runs only when the import succeeded, so the save reflects the imported tables.
                UpdateToProject();
            }
        }



        private void ExportExecute()
        {
            // Export goes entirely through Save with the 2003 .xls format. IfOpenFile is set
            // before ExportExecute runs.
            Save save = new Save("Microsoft Excel 2003 Table (2003～2013)", "*.xls", MakeExcelCommand.XLS2003);
            save.IfOpenFile = true;
            save.ExportExecute();
        }



        private void RecoveryExecute()
        {
            InfoView info = new InfoView();
            info.MessageContent = "操作要求为当前项目初始化，是否进行？";
            bool? boo = info.ShowDialog();
            // Both the ShowDialog return value and the view's own DialogResult must be true before
            // any data is cleared.
            if (boo == true && info.DialogResult == true)
            {
                TclViewModel.Clear();
                QtclViewModel.Clear();

                MateriaFormulaMapCPViewModel mv = new MateriaFormulaMapCPViewModel();
                // The fresh map is handed to the data adapter before it is assigned to the
                // project, so both refer to the same object.
                ServiceLocator.Current.GetInstance<PersistentControlViewModel>().DataAdapter.MateriaFormulaMapReplace(mv);
                ProjectInfoManager.ProjectInfo.MaterialFormulaMap = mv;

                ProjectInfoManager.ProjectInfo.TclList = null;
                ProjectInfoManager.ProjectInfo.QtclList = null;
                PersistentControlViewModel persistentControlViewModel = ServiceLocator.Current.GetInstance<PersistentControlViewModel>();
                string Unique = ProjectProfileHelper.Data.SelectNodeSjjc.ProjectUnique;
                // Structure info is rebuilt for the project whose unique id belongs to the
                // currently selected node, after both lists were nulled.
                persistentControlViewModel.ExcelAddProjectStructInfo(Unique);
                persistentControlViewModel.WaitForCompletion();
            }
        }


        /// <summary>
        /// Public so that other wizard code can save, and ImportExecute calls it after a successful
        /// import.
        /// </summary>
        public void UpdateToProject()
        {
            HandleSaveAction();
        }



        public void Clear()
        {
            // Empties the collections in place, so TList and QTList stay the same objects, while
            // Scheme and RelationPerplan are nulled.
            TclViewModel.TList.Clear();
            QtclViewModel.QTList.Clear();
            TclViewModel.Scheme = null;
            TclViewModel.RelationPerplan = null;
        }


        private void HandleSaveAction()
        {
            try
            {
                ProjectWizardSaveAction action = new ProjectWizardSaveAction(
               TclViewModel, QtclViewModel);
                action.Execute();
            }
            catch( Exception ex )
            {
                // The error, with its full stack text, is shown and then swallowed, so callers are
                // never told that the save failed.
                MessageBox.Show("保存失败！" + ex.ToString());
            }
        }

        public void InitData()
        {
            TclViewModel.GetData();
            QtclViewModel.GetData();
            MaterialMappingViewModel.GetData();

            // Analyse runs only after GetData has filled Scheme and TList. The project then
            // receives the models' own collection objects, not new ones.
            TClLogic.Analyse(TclViewModel.Scheme, TclViewModel.TList);
            ProjectInfoManager.ProjectInfo.TclList = TclViewModel.TList;
            ProjectInfoManager.ProjectInfo.QtclList = QtclViewModel.QTList;
        }


    }
}
