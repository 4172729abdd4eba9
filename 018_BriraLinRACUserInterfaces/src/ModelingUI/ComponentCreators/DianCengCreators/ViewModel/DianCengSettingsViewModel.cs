/*
 * Holds the editable list of bedding layers as one shared instance per MEF container. It exposes
 * add and delete commands, a dip angle and the selected layer for binding. The constructor wires
 * both commands and hooks the class's own PropertyChanged, so each change of the selected layer
 * recomputes DeleteEnabled. It then seeds the list with a single layer of order 1. Adding only at
 * the end, and renumbering after each removal, keeps every layer's DianCengOrder equal to its
 * one-based place in the list.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BriraLin.RAC.Core.Core.ComponentManager;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.DianCengCreators.ViewModel
{
    /// <summary>
    /// 点层普通模式视图模型
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export]
    public class DianCengSettingsViewModel : NotificationObject
    {
        private readonly IComponentGroupManager _componentGroupManager;
        private string _addLevelImagePath;
        private string _deleteLevelImagePath;
        private double _dipAngle;
        private ICommand _addLevelCommand;
        private ICommand _deleteLevelCommand;
        private bool _deleteEnabled;
        private DianCengLevelViewModel _selectedDianCengLevel;
        private ObservableCollection<DianCengLevelViewModel> _dianCengLevels;

        /// <summary>
        /// 增加层图片路径
        /// </summary>
        public string AddLevelImagePath
        {
            get { return _addLevelImagePath; }
          
            private set
            {
                _addLevelImagePath = value;
                RaisePropertyChanged("AddLevelImagePath");
            }
        }

        /// <summary>
        /// 删除层图片路径
        /// </summary>
        public string DeleteLevelImagePath
        {
            get { return _deleteLevelImagePath; }
            private set
            {
                _deleteLevelImagePath = value;
                RaisePropertyChanged("DeleteLevelImagePath");
            }
        }

        /// <summary>
        /// 偏距角
        /// </summary>
        public double DipAngle
        {
            get
            {
                return _dipAngle;
            }
            set
            {
                // Any double is accepted, including negative values or NaN; the setter only stores
                // the value and raises the notification.
                _dipAngle = value;
                RaisePropertyChanged("DipAngle");
            }
        }

        /// <summary>
        /// 增加层命令
        /// </summary>
        public ICommand AddLevelCommand
        {
            get
            {               
                return _addLevelCommand;
            }
            private set
            {
                _addLevelCommand = value;
                RaisePropertyChanged("AddLevelCommand");
            }
        }

        /// <summary>
        /// 删除层命令
        /// </summary>
        public ICommand DeleteLevelCommand
        {
            get
            {              
                return _deleteLevelCommand;
            }
            private set
            {
                _deleteLevelCommand = value;
                RaisePropertyChanged("DeleteLevelCommand");
            }
        }

        /// <summary>
        /// UdateButton overwrites this value every time SelectedDianCengLevel is raised, so a
        /// direct assignment lasts only until the next selection change.
        /// </summary>
        public bool DeleteEnabled
        {
            get { return _deleteEnabled; }
            set
            {
                _deleteEnabled = value;
                RaisePropertyChanged("DeleteEnabled");
            }
        }

        /// <summary>
        ///  选择的构件层
        /// </summary>
        public DianCengLevelViewModel SelectedDianCengLevel
        {
            get
            {
                return _selectedDianCengLevel;
            }
            set
            {
                // Every assignment raises the notification, even a repeat of the same layer or
                // null, and through the constructor's handler that runs UdateButton.
                _selectedDianCengLevel = value;
                RaisePropertyChanged("SelectedDianCengLevel");
            }
        }

        /// <summary>
        /// 点层集合
        /// </summary>
        public ObservableCollection<DianCengLevelViewModel> DianCengLevels
        {
            get
            {
                return _dianCengLevels;
            }
            private set
            {
                // Only the constructor replaces the collection; later edits go through Insert and
                // Remove, so bound views see changes to single items.
                _dianCengLevels = value;
                RaisePropertyChanged("DianCengLevels");
            }
        }

        /// <summary>
        /// 删除构建层
        /// </summary>
        private void RemoveDianCengLevel()
        {
            // Nothing happens when no layer is selected.
            if (_dianCengLevels != null && SelectedDianCengLevel != null)
            {
                // The modal box blocks until the user answers; only Yes removes the selected
                // instance, which is matched by reference.
                if (MessageBox.Show("确定要删除该垫层吗？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    DianCengLevels.Remove(SelectedDianCengLevel);
                    // The layers below move up, so each order stays the layer's place in the list.
                    for (int i = 0; i < DianCengLevels.Count; i++)
                        DianCengLevels[i].DianCengOrder = i + 1;
                }
            }
        }


        /// <summary>
        /// 增加点层
        /// </summary>
        private void AddDianCengLevel()
        {
            // Inserting at Count appends the layer. Its order is Count + 1, read before the
            // insert, so with two layers the new one lands at index 2 with order 3.
            DianCengLevels.Insert(DianCengLevels.Count, new DianCengLevelViewModel(DianCengLevels.Count + 1));
        }

        /// <summary>
        /// 检查用户输入错误
        /// </summary>
        /// <returns></returns>
        /// <summary>The layers under independent foundations (独基): the bedding's layers.</summary>
        public System.Collections.Generic.IList<DianCengLevelViewModel> AoDuJiLevels
        {
            // All four Ao properties return this same collection instance, so an edit made through
            // any of them shows in the others and in DianCengLevels.
            get { return DianCengLevels; }
        }

        /// <summary>The layers under raft slabs (筏板).</summary>
        public System.Collections.Generic.IList<DianCengLevelViewModel> AoFaBanLevels
        {
            get { return DianCengLevels; }
        }

        /// <summary>The layers under pit foundations (坑基).</summary>
        public System.Collections.Generic.IList<DianCengLevelViewModel> AoKengJiLevels
        {
            get { return DianCengLevels; }
        }

        /// <summary>The layers under strip footings (条基).</summary>
        public System.Collections.Generic.IList<DianCengLevelViewModel> AoTiaoJiLevels
        {
            get { return DianCengLevels; }
        }

        public bool CheckDianCengLevel()
        {
            // Returns true when no layer reports CanAdd as false, so an empty list passes; layers
            // with CanAdd true, false, true give false.
            return !(DianCengLevels.Any(m => m.CanAdd == false));
        }

        /// <summary>
        /// 更新点层按钮状态
        /// </summary>
        private void UdateButton()
        {
            // Enabled only for a selected layer that is not last by order. With three layers,
            // order 2 gives true and order 3 gives false, and a lone layer is never enabled.
            DeleteEnabled = SelectedDianCengLevel != null && SelectedDianCengLevel.DianCengOrder != DianCengLevels.Count;
        }

        /// <summary>
        /// MEF supplies IComponentGroupManager through this constructor when it creates the shared
        /// instance.
        /// </summary>
        [ImportingConstructor]
        public DianCengSettingsViewModel(IComponentGroupManager componentGroupManager)
        {
            _componentGroupManager = componentGroupManager;
            // DelegateCommand is built here without a can-execute predicate, so both commands
            // always report that they can run; deleting is limited only by whatever the view binds
            // to DeleteEnabled.
            AddLevelCommand = new DelegateCommand(AddDianCengLevel);
            DeleteLevelCommand = new DelegateCommand(RemoveDianCengLevel);
            // The class subscribes to its own notifications. Only the SelectedDianCengLevel name
            // triggers UdateButton, so adding or removing layers leaves DeleteEnabled unchanged
            // until the selection changes.
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "SelectedDianCengLevel")
                    UdateButton();
            };
            // The collection must exist before the AddDianCengLevel call below, which reads Count
            // and inserts into it.
            DianCengLevels = new ObservableCollection<DianCengLevelViewModel>();
            // A bedding starts with one layer.
            AddDianCengLevel();
        }
    }
}
