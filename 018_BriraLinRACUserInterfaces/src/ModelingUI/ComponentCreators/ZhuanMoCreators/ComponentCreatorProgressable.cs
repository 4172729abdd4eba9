/*
 * Runs the conversion of the given Revit elements as a progress-reporting job. DoWork checks that
 * there is work to do and that the project, stage, major and batch values in the view model match
 * those saved in the document, then runs a ZhuanMo pass over the elements. The view model's
 * IsCancel flag is the shared cancel state: Cancel sets it, and DoWork reads it after Start to
 * decide whether to roll the pass back or commit it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Autodesk.Revit.DB;
using BriraLin.CustomControls;
using BriraLin.RAC.UserInterfaces.Common.ProgressBar;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.ViewModels;
using BriraLin.RAC.Modeling.Core;


namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators
{
    public class ComponentCreatorProgressable : IProgressable
    {
        private readonly IList<Element> _elements;

        private ZhuanMoCreatorViewModel _zhuanMoCreatorViewModel;
        private Document _doc;
        public ComponentCreatorProgressable(IList<Element> elements, Document doc, ZhuanMoCreatorViewModel viewModel)
        {
            _elements  = elements;
            _doc = doc;
            this._zhuanMoCreatorViewModel = viewModel;
        }

        public event System.EventHandler<ProgressChangedEventArgs> ProgressChangedEvent;

        public void Cancel()
        {
            this._zhuanMoCreatorViewModel.IsCancel = true;
        }

        public bool IsCanceled
        {
            get { return this._zhuanMoCreatorViewModel.IsCancel; }
        }

        public void DoWork()
        {
            // With nothing to convert, it marks the job canceled, so IsCanceled reads true, shows
            // a message and returns before any ZhuanMo is created.
            if (_elements.Count == 0)
            {
                this._zhuanMoCreatorViewModel.IsCancel = true;
                MsgBox.Show("没有查询到有关联图元信息的族实例或者系统族实体！");
                return;
            }
            string projectName =this._zhuanMoCreatorViewModel.CreationData.ProjectName;
            string stageName = this._zhuanMoCreatorViewModel.CreationData.StageName;
            string majorName = this._zhuanMoCreatorViewModel.CreationData.CurrentMajorName;
            string batchName = this._zhuanMoCreatorViewModel.CreationData.CurrentBatchCode;
            // A mismatch in any one of the four stored values triggers the prompt. Choosing Cancel
            // sets IsCancel and returns without touching the model.
            if (ModelUtils.GetModelConfig(_doc, "ProjectName") != projectName
                || ModelUtils.GetModelConfig(_doc, "StageName") != stageName
                || ModelUtils.GetModelConfig(_doc, "MajorName") != majorName
                || ModelUtils.GetModelConfig(_doc, "BatchNo") != batchName)
            {
                bool selectedContinueOpen =
                    MsgBox.Show(null, "项目名称、阶段名称、专业名称、批次号与模型数据中保存的不一致,继续本次操作?", "转模提示",
                        System.Windows.MessageBoxButton.OKCancel) ==
                    System.Windows.MessageBoxResult.OK;

                if (!selectedContinueOpen)
                {
                    this._zhuanMoCreatorViewModel.IsCancel = true;
                    return;
                }
            }
            ZhuanMo zhuanMo = new ZhuanMo(_doc, _elements, projectName, stageName, majorName);
            //将创建的元件保存到模型数据库中
            zhuanMo.ProgressChangedEvent += ProgressChanged;
            zhuanMo.Start();
            // If Cancel was called while Start ran, the pass's changes are discarded; otherwise
            // they are committed.
            if (this._zhuanMoCreatorViewModel.IsCancel)
            {
                zhuanMo.Rollback();
            }
            else
            {
                zhuanMo.Commit();
            }
        }

        private void ProgressChanged(int cur, int total, string message)
        {
            if (this.ProgressChangedEvent != null)
            {
                // The step count becomes a truncated percentage: cur 3 of total 8 gives 37.5,
                // which is cast to 37.
                this.ProgressChangedEvent(Thread.UI, new ProgressChangedEventArgs((int)((double)cur / total * 100), message));
            }
        }

        /// <summary>
        /// Always null, so this job supplies no completion callback.
        /// </summary>
        public System.Action WorkCompleted
        {
            get { return null; }
        }
    }
}
