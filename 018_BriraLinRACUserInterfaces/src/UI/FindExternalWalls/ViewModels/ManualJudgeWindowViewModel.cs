/*
 * Backs a modal window for judging walls by hand. InitializeColour must run first: it stores the
 * exterior and interior colours, creates both commands and keeps the window. GetTheEditModel then
 * makes the current process's main window the owner of that window and shows it modally, returning
 * the dialog result. CommandClosed toggles InteriorSelected and CommandOnChecked toggles
 * ExteriorSelected. Since the class is a shared MEF part, calling InitializeColour again replaces
 * the window and commands on the same instance.
 */
#region Using
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using WindowsBase = System.Windows.Window;
#endregion
namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels
{
    /// <summary> 手动搜索一个房间，从一个内墙判断是否为外墙 </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ManualJudgeWindowViewModel : NotificationObject
    {
        #region MemberFiled
        private IntPtr revitHandle;
        /// <summary>
        /// Set only by InitializeColour; GetTheEditModel depends on it.
        /// </summary>
        private WindowsBase Window;
        /// <summary>
        /// Backs ExteriorSelected, while isExSelect backs InteriorSelected.
        /// </summary>
        private bool isInSelect;
        private bool isExSelect;
        private Color eCol;
        private Color irCol;
        #endregion

        public ManualJudgeWindowViewModel()
        {

        } 
        #region Properities

        /// <summary>
        /// Read-only; GetTheEditModel sets it to the main window of the current process.
        /// </summary>
        public IntPtr RevitHandle => revitHandle;

        /// <summary> 外墙被勾选 </summary>
        public bool ExteriorSelected
        {
            get => isInSelect;
            set
            {
                isInSelect = value;
                RaisePropertyChanged(nameof(ExteriorSelected));
            }
        }

        /// <summary> 内墙被勾选 </summary>
        public bool InteriorSelected
        {
            get => isExSelect;
            set
            {
                isExSelect = value;
                RaisePropertyChanged(nameof(InteriorSelected));
            }
        }

        /// <summary> 外墙显示颜色 </summary>
        public Color EColor => eCol;

        /// <summary> 内墙显示颜色 </summary>
        public Color IrColor => irCol;

        /// <summary>
        /// Both commands stay null until InitializeColour runs. They are set without change
        /// notification, so a view that binds earlier keeps the null values.
        /// </summary>
        public DelegateCommand CommandClosed { get; set; }
        public DelegateCommand CommandOnChecked { get; set; }
        #endregion

        #region Event
        private void OnExteriotWallClicked()
        {
            InteriorSelected = !InteriorSelected;
        }
        private void OnCheckedChanged()
        {
            ExteriorSelected = !ExteriorSelected;
        }
        #endregion

        #region PublicMethod

        /// <summary> 初始化窗体 </summary>
        /// <param name="exColor">外部颜色</param>
        ///<param name="inColor">内部颜色</param>
        ///<param name="currentWindow">当前的打开的窗体</param>
        public void InitializeColour(Color exColor, Color inColor, WindowsBase currentWindow)
        {
            eCol = exColor;
            irCol = inColor;

            // Runs OnExteriotWallClicked, which flips InteriorSelected.
            CommandClosed = new DelegateCommand(OnExteriotWallClicked);

            CommandOnChecked = new DelegateCommand(OnCheckedChanged);

            Window = currentWindow;
        }

        /// <summary> 显示当前窗体，并判断是否编辑模型 </summary>
        public bool? GetTheEditModel()
        {
            //设置窗口显示的父窗体
            revitHandle = Process.GetCurrentProcess().MainWindowHandle;
            // Setting Owner by Win32 handle makes the host main window own the dialog, so the
            // dialog stays above it.
            var intPtr = new WindowInteropHelper(Window)
            { Owner = revitHandle };// 这里的作用只是为了保证拥有者窗体处理的方式
            // Blocks until the window closes, then returns its DialogResult.
            return Window.ShowDialog();
        }
        #endregion
    }
}
