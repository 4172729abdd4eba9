/*
 * Keeps three observable definition lists, QiangMian, QiangQun and TiJiao, each with its own
 * selected entry, for a MEF-exported dialog. InitModelDefines replaces one list with a single seed
 * entry and selects it. The three New commands go through RegisterNewComponentCommand, which shows
 * a ZhuangShiCreator form and, only when it returns true, runs a callback that appends a numbered
 * entry to one list and selects it. Confirm and Cancel set DialogResult, which raises a change
 * notification. The Window-typed commands receive the view's window as their parameter, so the
 * view can drag or close itself.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.DB.Component.Types;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.Data;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Views;
using BriraLin.RAC.Core.Core.RevitModel;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.BaseCreators.BaseCreatorViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.ViewModels
{
    /// <summary>
    /// Exported under its own type; NonShared gives each importer its own instance, so the lists
    /// and selections below are never shared between two windows.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuangShiCreationViewModel : NotificationObject
    {
        #region 字段
        /// <summary>
        /// Supplied by MEF through the importing constructor and fixed after construction.
        /// </summary>
        private readonly IRevitModelManager RevitModelManager;
        /// <summary>
        /// 当前选择的墙
        /// </summary>
        private ModelDefineDisplay _selectedQiangMianDefine;
        /// <summary>
        /// 当前选择的墙裙
        /// </summary>
        private ModelDefineDisplay _selectedQiangQunDefine;
        /// <summary>
        /// 当前选择的踢脚线
        /// </summary>
        private ModelDefineDisplay _selectedTiJiaoDefine;
        /// <summary>
        /// 墙面、墙裙、踢脚线定义集合
        /// </summary>
        private ObservableCollection<ModelDefineDisplay> _qiangMianDefines= new ObservableCollection<ModelDefineDisplay>();
        private ObservableCollection<ModelDefineDisplay> _qiangQunDefines = new ObservableCollection<ModelDefineDisplay>();
        private ObservableCollection<ModelDefineDisplay> _tiJiaoDefines = new ObservableCollection<ModelDefineDisplay>();
        /// <summary>
        /// 界面Title和显示类型
        /// </summary>
        private string _title;
        /// <summary>
        /// Set to Visible while RegisterNewComponentCommand runs and to Collapsed when it finishes.
        /// </summary>
        private Visibility _visibility;
        /// <summary>
        /// 是否显示成模态框
        /// </summary>
        private bool _isShowDialog;
        /// <summary>
        /// 对话框返回结果
        /// </summary>
        private bool? _dialogResult;
        /// <summary>
        /// Revit句柄
        /// </summary>
        private IntPtr _revitHandle;
        /// <summary>
        /// 确定或取消命令
        /// </summary>
        private ICommand _confirmCommand;
        private ICommand _cancelCommand;
        /// <summary>
        /// 鼠标进入移出窗口命令
        /// </summary>
        private DelegateCommand<Window> _onMouseLeaveCommand;
        private DelegateCommand<Window> _onMouseEnterCommand;
        /// <summary>
        /// 窗口关闭命令
        /// </summary>
        private DelegateCommand<Window> _onClosingCommand;
        /// <summary>
        /// 定义新建命令
        /// </summary>
        private ICommand _newQiangMianCommand;
        private ICommand _newQiangQunCommand;
        private ICommand _newTiJiaoCommand; 
        #endregion

        #region 属性
        /// <summary>
        /// Each of these setters raises a change notification on every assignment, even when the
        /// new value equals the old one, so bindings refresh each time.
        /// </summary>
        public ModelDefineDisplay SelectedQiangMianDefine
        {
            get { return _selectedQiangMianDefine; }
            set { _selectedQiangMianDefine = value; this.RaisePropertyChanged(() => SelectedQiangMianDefine); }
        }

        public ModelDefineDisplay SelectedQiangQunDefine
        {
            get { return _selectedQiangQunDefine; }
            set { _selectedQiangQunDefine = value; this.RaisePropertyChanged(() => SelectedQiangQunDefine); }
        }

        public ModelDefineDisplay SelectedTiJiaoDefine
        {
            get { return _selectedTiJiaoDefine; }
            set { _selectedTiJiaoDefine = value; this.RaisePropertyChanged(() => SelectedTiJiaoDefine); }
        }

        /// <summary>
        /// The list setters are private: only InitModelDefines swaps in a new collection, and it
        /// goes through the property so the view rebinds to the new instance. The New callbacks
        /// instead add to the existing field, and the ObservableCollection reports those additions
        /// itself.
        /// </summary>
        public ObservableCollection<ModelDefineDisplay> QiangMianDefines
        {
            get { return _qiangMianDefines; }
            private set { _qiangMianDefines = value; RaisePropertyChanged(() => QiangMianDefines); }
        }

        public ObservableCollection<ModelDefineDisplay> QiangQunDefines
        {
            get { return _qiangQunDefines; }
            private set { _qiangQunDefines = value; RaisePropertyChanged(() => QiangQunDefines); }
        }

        public ObservableCollection<ModelDefineDisplay> TiJiaoDefines
        {
            get { return _tiJiaoDefines; }
            private set { _tiJiaoDefines = value; RaisePropertyChanged(() => TiJiaoDefines); }
        }

        /// <summary>
        /// 组件定义的名称
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; RaisePropertyChanged(() => Title); }
        }

        public Visibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; RaisePropertyChanged(() => Visibility); }
        }

        /// <summary>
        /// True only while RegisterNewComponentCommand is running; set back to false after the
        /// creator form returns.
        /// </summary>
        public bool IsShowDialog
        {
            get { return _isShowDialog; }
            set { _isShowDialog = value; RaisePropertyChanged(() => IsShowDialog); }
        }

        /// <summary>
        /// Null while a creator form is open. It becomes true when Confirm finds a selected entry
        /// with a non-blank name, false after Cancel, or whatever value the creator form returned.
        /// </summary>
        public bool? DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; RaisePropertyChanged(() => DialogResult); }
        }

        /// <summary>
        /// Read-only; RegisterNewComponentCommand writes the field directly, so no change
        /// notification is raised for this property.
        /// </summary>
        public IntPtr RevitHandle
        {
            get { return _revitHandle; }
        }

        public ICommand ConfirmCommand
        {
            get { return _confirmCommand; }
            private set { _confirmCommand = value; RaisePropertyChanged(() => ConfirmCommand); }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            private set { _cancelCommand = value; RaisePropertyChanged(() => CancelCommand); }
        }

        public DelegateCommand<Window> OnMouseLeaveCommand
        {
            get { return _onMouseLeaveCommand; }
            set { _onMouseLeaveCommand = value; RaisePropertyChanged(() => OnMouseLeaveCommand); }
        }

        public DelegateCommand<Window> OnMouseEnterCommand
        {
            get { return _onMouseEnterCommand; }
            set { _onMouseEnterCommand = value; RaisePropertyChanged(() => OnMouseEnterCommand); }
        }


        public DelegateCommand<Window> OnClosingCommand
        {
            get { return _onClosingCommand; }
            set { _onClosingCommand = value; RaisePropertyChanged(() => OnClosingCommand); }
        }

        /// <summary>
        /// 新建属性面板
        /// </summary>
        public ICommand NewQiangMianCommand
        {
            get { return _newQiangMianCommand; }
            private set { _newQiangMianCommand = value; RaisePropertyChanged(() => NewQiangMianCommand); }
        }
        public ICommand NewQiangQunCommand
        {
            get { return _newQiangQunCommand; }
            private set { _newQiangQunCommand = value; RaisePropertyChanged(() => NewQiangQunCommand); }
        }
        public ICommand NewTiJiaoCommand
        {
            get { return _newTiJiaoCommand; }
            private set { _newTiJiaoCommand = value; RaisePropertyChanged(() => NewTiJiaoCommand); }
        }
        #endregion
        /// <summary>
        /// MEF calls this with an IRevitModelManager. Each command is wired to its private handler,
        /// and the three Window-typed commands forward their parameter, so the view must pass its
        /// own window in.
        /// </summary>
        [ImportingConstructor]
        public ZhuangShiCreationViewModel(IRevitModelManager _revitModelManager)
        {
            this.RevitModelManager = _revitModelManager;
            this.ConfirmCommand = new DelegateCommand(Confirm);
            this.CancelCommand = new DelegateCommand(Cancel);
            OnMouseLeaveCommand =
              new DelegateCommand<Window>((win) =>
              {
                  OnMouseLeave(win);
              });
            OnMouseEnterCommand =
                new DelegateCommand<Window>((win) =>
                {
                    OnMouseEnter(win);
                });
            OnClosingCommand =
                new DelegateCommand<Window>((win) =>
                {
                    OnClose(win);
                });
            NewQiangMianCommand = new DelegateCommand(NewQiangMian);
            NewQiangQunCommand = new DelegateCommand(NewQiangQun);
            NewTiJiaoCommand = new DelegateCommand(NewTiJiao);
        }
        /// <summary>
        /// Runs the creator form and, on a true result, adds an entry whose name is the prefix plus
        /// the list's count taken before the add. With two entries already present the new name
        /// ends in 2, and the new entry becomes the selection. Its type is the argument handed over
        /// by RegisterNewComponentCommand.
        /// </summary>
        private void NewQiangMian()
        {
            RegisterNewComponentCommand((type) =>
            {
                ModelDefineDisplay d = new ModelDefineDisplay(type, "新建风管" + _qiangMianDefines.Count, "新建风管");
                _qiangMianDefines.Add(d);
                this.SelectedQiangMianDefine = d;
            });
        }
        /// <summary>
        /// Same pattern for the QiangQun list, except that the entry's type is fixed to ZS_QiangQun
        /// and the callback's argument is not read. An empty list gives a suffix of 0.
        /// </summary>
        private void NewQiangQun()
        {
            RegisterNewComponentCommand((type) =>
            {
                ModelDefineDisplay d = new ModelDefineDisplay(ComponentType.ZS_QiangQun, "新建风管" + _qiangQunDefines.Count, "新建风管");
                _qiangQunDefines.Add(d);
                this.SelectedQiangQunDefine = d;
            });
        }
        /// <summary>
        /// Same pattern for the TiJiao list with a fixed ZS_TiJiao type. The selection is set after
        /// the add, so the selected entry is always already in the list.
        /// </summary>
        private void NewTiJiao()
        {
            RegisterNewComponentCommand((type) =>
            {
                ModelDefineDisplay d = new ModelDefineDisplay(ComponentType.ZS_TiJiao, "新建风管" + _tiJiaoDefines.Count, "新建风管");
                _tiJiaoDefines.Add(d);
                this.SelectedTiJiaoDefine = d;
            });
        }
        /// <summary>
        /// 初始化构件定义列表
        /// </summary>
        public void InitModelDefines(Core.DB.Component.Types.ComponentType type)
        {
            // Each case replaces one list with a fresh collection holding a single seed entry and
            // selects that entry. The other two lists and their selections are left unchanged.
            // ZS_WuMian falls into the QiangMian branch, and any other type changes nothing.
            switch (type)
            {
                case ComponentType.ZS_TiJiao:
                    TiJiaoDefines = new ObservableCollection<ModelDefineDisplay>();
                    TiJiaoDefines.Add(new ModelDefineDisplay() { Name = "天花板", Type = ComponentType.ZS_WuMian,Category="天花板" }
                        );
                    this.SelectedTiJiaoDefine = _tiJiaoDefines.Count() > 0 ? _tiJiaoDefines.First() : null;
                    break;
                case ComponentType.ZS_WuMian:
                case ComponentType.ZS_QiangMian:
                    QiangMianDefines = new ObservableCollection<ModelDefineDisplay>();
                    QiangMianDefines.Add(new ModelDefineDisplay() { Name = "墙", Type = ComponentType.ZS_QiangMian,Category="墙" }
                        );
                    this.SelectedQiangMianDefine = _qiangMianDefines.Count() > 0 ? _qiangMianDefines.First() : null;
                    break;
                case ComponentType.ZS_QiangQun:
                    QiangQunDefines=new ObservableCollection<ModelDefineDisplay>();
                    QiangQunDefines.Add(new ModelDefineDisplay() { Name = "幕墙", Type = ComponentType.ZS_QiangQun,Category="幕墙" }
                        );
                    this.SelectedQiangQunDefine = _qiangQunDefines.Count() > 0 ? _qiangQunDefines.First() : null;
                    break;
            }
        }
        /// <summary>
        /// Closes whichever window the view passes as the command parameter; a null parameter would
        /// throw here.
        /// </summary>
        private void OnClose(Window win)
        {
            win.Close();
        }

        /// <summary>
        /// WPF's DragMove throws unless the left mouse button is down, which is why the check comes
        /// first. When the button is held, leaving the window starts dragging it.
        /// </summary>
        private void OnMouseLeave(Window win)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                win.DragMove();
            }

        }

        /// <summary>
        /// Uses the same guard as OnMouseLeave, so entering the window with the left button held
        /// also starts a drag.
        /// </summary>
        private void OnMouseEnter(Window win)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
                win.DragMove();
        }

        /// <summary>
        /// 添加新的构建定义
        /// </summary>
        /// <param name="action"></param>
        public void RegisterNewComponentCommand(Action<Core.DB.Component.Types.ComponentType> action)
        {
            // Puts the view model into dialog mode, visible with IsShowDialog true, until the
            // creator form returns. Both flags are set back once the form has returned.
            this.Visibility = Visibility.Visible;
            // The main-window handle: the host process's main window.
            this._revitHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            this.IsShowDialog = true;
            // Clears any earlier true or false, so DialogResult reads null for as long as the form
            // is open.
            this.DialogResult = null;
            // The form's return value becomes DialogResult and decides whether the callback below
            // runs.
            this.DialogResult = new ZhuangShiCreator().ShowForm(out IntPtr revitHandle);
            // Only an exact true runs the callback; null and false both skip it. The callback
            // always receives ZS_QiangMian, whichever New command started it.
            if (this.DialogResult == true )
            {
                action.Invoke(Core.DB.Component.Types.ComponentType.ZS_QiangMian);
            }
            // These two steps also run when the callback is skipped. If ShowForm or the callback
            // throws, they are not reached and both flags keep their dialog-mode values.
            this.IsShowDialog = false;
            this.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// The three checks are independent: any single selected entry with a non-blank name sets
        /// DialogResult to true. If none qualifies, DialogResult keeps its earlier value and does
        /// not become false.
        /// </summary>
        private void Confirm()
        {
            if (this.SelectedQiangMianDefine != null && string.IsNullOrWhiteSpace(this.SelectedQiangMianDefine.Name) == false)
            {
                this.DialogResult = true;
            }
            if (this.SelectedQiangQunDefine != null && string.IsNullOrWhiteSpace(this.SelectedQiangQunDefine.Name) == false)
            {
                this.DialogResult = true;
            }
            if (this.SelectedTiJiaoDefine != null && string.IsNullOrWhiteSpace(this.SelectedTiJiaoDefine.Name) == false)
            {
                this.DialogResult = true;
            }
        }

        /// <summary>
        /// Sets the result to false without looking at any of the selections.
        /// </summary>
        private void Cancel()
        {
            this.DialogResult = false;
        }
    }
}
