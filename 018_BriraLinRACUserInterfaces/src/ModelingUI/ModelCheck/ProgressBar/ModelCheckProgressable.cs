/*
 * Progress job for the model check that clears the shared result and error lists, clears cached
 * Revit documents, then splits every Revit model, reporting progress at 0, 1 and 100. It cannot be
 * cancelled and supplies no completion action.
 */
using System;
using System.ComponentModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ModelCheck.Core;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.Managers;
using BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ViewModels;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ModelCheck.ProgressBar
{
    public class ModelCheckProgressable : IProgressable
    {
        private readonly IRevitModelManager _revitModelManager;
        private readonly IComponentGroupManager _componentGroupManager;
        private readonly ModelCheckWindowViewModel _viewModel;
        /// <summary>
        /// Backing delegate for ProgressChangedEvent; the explicit accessors add and remove
        /// handlers on it.
        /// </summary>
        private EventHandler<ProgressChangedEventArgs> _progressChanged;

        /// <param name="revitModelManager"></param>
        /// <param name="componentGroupManager"></param>
        /// <param name="viewModel"></param>
        public ModelCheckProgressable(IRevitModelManager revitModelManager,
            IComponentGroupManager componentGroupManager, ModelCheckWindowViewModel viewModel)
        {
            _revitModelManager = revitModelManager;
            _componentGroupManager = componentGroupManager;
            _viewModel = viewModel;
        }
        /// <summary>
        /// 进度条更改事件
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChangedEvent
        {
            add { _progressChanged += value; }
            remove { _progressChanged -= value; }
        }

        public void Cancel()
        {
        }

        public bool IsCanceled
        {
            // Always false, and Cancel does nothing, so a started run goes on to the end.
            get { return false; }
        }

        #region 数据初始化
        private ComponentType _curSelComponentType; //当前选择构件
        private string _curSelTypeName;
        private int _errorOkCountSum; //数据正确性总数
        private int _checkOkCountSum;// 数据检查优良总数
        private int _undefinedCount;// 未定义的总数

        /// <summary>
        /// DoWork
        /// </summary>
        public void DoWork()
        {
            // Reset at the start of each run so a count from a previous run is not carried over.
            _errorOkCountSum = 0;
            // A local copy of the delegate keeps the null checks and calls on one handler set even
            // if handlers change during the run.
            var progressChanged = _progressChanged;
            if (progressChanged != null)
            {
                progressChanged(this, new ProgressChangedEventArgs(0, "正在初始化"));
            }
            //清空数据
            CheckResultsListManager.CheckResultsList.Clear();
            ErrorMessageManager.ErrorMessagesList.Clear();
            if (progressChanged != null)
            {
                progressChanged(this, new ProgressChangedEventArgs(1, "分解模型"));
            }
            //先清空已缓存的数据
            RevitModelManager.RevitDocuments.Clear();
            //统一分解模型
            foreach (var revitModel in _revitModelManager.RevitModels)
            {
                // Each model is split after the cache is cleared, so no split reuses data cached
                // by an earlier run.
                _revitModelManager.SplitRevitModel(revitModel);
            }
            if (progressChanged != null)
            {
                // 100 is reported only after every model is split; an exception from a split skips
                // it.
                progressChanged(this, new ProgressChangedEventArgs(100, "模型分析完成"));
            }
        }
        #endregion

        /// <summary>
        /// WorkCompleted
        /// </summary>
        public Action WorkCompleted
        {
            // Null means no completion action is supplied.
            get { return null; }
        }
    }
}
