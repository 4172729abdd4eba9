using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.Models;
using BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.StatisticsWindow.ViewModelsInterfaces
{
    /// <summary>
    /// 做法数据处理
    /// </summary>
    public interface IRealWorkProcesser
    {
        /// <summary>
        /// 显示工作做法窗体
        /// </summary>
        /// <returns>做法窗体实例</returns>
        Window ShowMethodWindow();

        /// <summary>
        /// 更新做法数据
        /// </summary>
        /// <param name="methodWindow">做法窗体实例</param>
        void UpdateMethodViewModelData(Window methodWindow);

        /// <summary>
        /// 实工任务与做法窗体交互
        /// </summary>
        /// <param name="realWork">当前编辑的实工任务</param>
        /// <param name="methodWindow">做法窗体实例</param>
        void BindingRealWorkToMethodEventHandle(RealWorkViewModel realWork, Window methodWindow);

        /// <summary>
        /// 做法窗体与实工任务交互
        /// </summary>
        /// <param name="methodWindow">做法窗体实例</param>
        /// <param name="realWork">当前编辑的实工任务</param>
        void BindingMethodToRealWorkEventHandle(Window methodWindow, RealWorkViewModel realWork);

        /// <summary>
        /// 添加做法
        /// </summary>
        /// <param name="selectedMethods">实工任务已选中的做法集合</param>
        /// <param name="selectedAvailableMethod">需要添加的做法</param>
        /// <param name="selectedExistingMethod">当前选中的所有做法</param>
        void AddMethod(ObservableCollection<MethodData> selectedMethods, MethodData selectedAvailableMethod,
            MethodData selectedExistingMethod);

        /// <summary>
        /// 复制做法集合
        /// </summary>
        /// <param name="selectedMethods">实工任务已选中的做法集合</param>
        /// <returns></returns>
        List<MethodData> CopyMethods(ObservableCollection<MethodData> selectedMethods);

        /// <summary>
        /// 粘贴做法集合
        /// </summary>
        /// <param name="copy_selectedMethods">复制做法的集合</param>
        /// <returns></returns>
        List<MethodData> PasteMethods(List<MethodData> copy_selectedMethods);

        /// <summary>
        /// 删除选中做法
        /// </summary>
        /// <param name="selectedMethods">实工任务已选中的做法集合</param>
        /// <param name="selectedMethod">当前选中的做法</param>
        void DeleteMethod(ObservableCollection<MethodData> selectedMethods, MethodData selectedMethod);

        /// <summary>
        /// 复制做法
        /// </summary>
        /// <param name="selectedMethods">实工任务已选中的做法集合</param>
        /// <param name="selectedMethod">当前选中的做法</param>
        /// <returns></returns>
        List<MethodData> CopyMethod(ObservableCollection<MethodData> selectedMethods, MethodData selectedMethod);

        /// <summary>
        /// 粘贴做法
        /// </summary>
        /// <param name="copy_selectedMethods">复制做法的集合</param>
        /// <returns></returns>
        List<MethodData> PasteMethod(List<MethodData> copy_selectedMethods);
    }
}
