/*
 * Animates staged construction in the active Revit view: it hides each stage's elements, then
 * reveals them again one stage at a time. StartAnimation resolves each data item's components into
 * one id set per stage and starts a 200 ms timer. The timer only raises a Continue request;
 * IdlingResponse runs on Revit's Idling event and does all document work inside transactions. The
 * first Idling call after a start groups each stage into a DisplacementElement and hides its
 * members. Later calls reveal, hide or reset stages according to AnimationStageEnum, while
 * ChangeAnimationByParcent and ReportParcent share _customSetIndex and _changeEnum with the
 * stepping code.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Enums;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Timer = System.Timers.Timer;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow
{
    public class AnimationService
    {
        /// <summary>
        /// Stage that RestoreElement or HideElement acts on next; it is null once the index passes
        /// either end, and then both of them do nothing.
        /// </summary>
        private DisplacementElement _currentDisplacementElement;
        /// <summary>
        /// One parent DisplacementElement per non-empty stage, in stage order; its count is the
        /// denominator for progress and the range for every index.
        /// </summary>
        private IList<DisplacementElement> _displacementElements;
        /// <summary>
        /// 节点建造的信息
        /// </summary>
        private IList<ICollection<ElementId>> _stageEleIds;
        /// <summary>
        /// After NextStage it points at the stage to reveal next, after LastStage at the stage just
        /// hidden, and after ChangeAnimationByParcent at the last revealed stage, so both stage
        /// methods check CustomChange before moving it.
        /// </summary>
        private int _customSetIndex = 0;
        /// <summary>
        /// Zero offset passed to every DisplacementElement.Create, so the elements are grouped by
        /// stage without being moved.
        /// </summary>
        private readonly XYZ _viewDirection = new XYZ(0, 0, 0);
        /// <summary>
        /// True from StartAnimation until the next Idling call, which then builds the displacement
        /// elements instead of stepping.
        /// </summary>
        private bool _isRefreshStage = true;
        /// <summary>
        /// Progress flags read by ReportParcent; CustomChange marks a percentage jump that no step
        /// has followed yet.
        /// </summary>
        private ParcentValueChangeEnum _changeEnum = ParcentValueChangeEnum.NoChange;
        private UIApplication _uiapp;

        public UIApplication UiApp
        {
            get
            {
                return _uiapp;
            }
            set
            {
                _uiapp = value;
            }
        }
        public AnimationStageEnum AnimationStageEnum { get; set; }
        /// <summary>
        /// Raises a Continue request every 200 ms on a thread-pool thread; NextStage stops it at
        /// the end and Restore stops it on a reset.
        /// </summary>
        public Timer MTimer { get; private set; }
        public bool AllFinished { get; set; }

        //动画进度改变,返回当前动画进度
        public int ReportParcent(out bool ischange)
        {
            // A step is reported once, because the flags are cleared after reading; while a
            // percentage jump is pending, no change is reported and the flags are kept.
            ischange = _changeEnum.HasFlag(ParcentValueChangeEnum.NeedChange);
            if (_changeEnum.HasFlag(ParcentValueChangeEnum.CustomChange))
            {
                ischange = false;
            }
            else
            {
                _changeEnum = ParcentValueChangeEnum.NoChange;
            }
            double allCount = _displacementElements.Count;
            double curCount = _customSetIndex;
            // Convert.ToInt32 rounds half to even, so 3 of 8 stages gives 37.5, reported as 38;
            // with no stages it returns 0. StartAnimation must have created the list first.
            return allCount == 0 ? 0 : System.Convert.ToInt32(curCount * 100 / allCount);
        }

        //开始动画
        public void StartAnimation(IList<TimeManagerDataViewModel> datas)
        {
            _displacementElements = new List<DisplacementElement>();
            _customSetIndex = 0;

            // A data item whose components all fail to resolve adds no stage, so stage indices
            // need not match positions in datas.
            _stageEleIds = new List<ICollection<ElementId>>();
            foreach (TimeManagerDataViewModel dataVm in datas)
            {
                RefreshStageEleIds(_stageEleIds, dataVm);
            }

            // Displacement elements are built on the next Idling call, inside a transaction,
            // rather than here.
            _isRefreshStage = true;
            _changeEnum = ParcentValueChangeEnum.NoChange;
            MTimer = new Timer();
            MTimer.Interval = 200;
            // The handler only sets AnimationStageEnum; the following Idling call advances one
            // stage per tick.
            MTimer.Elapsed += timer_Tick;
            MTimer.Start();
        }

        private void RefreshStageEleIds(IList<ICollection<ElementId>> stageEleIds, TimeManagerDataViewModel dataVm)
        {
            ICollection<ElementId> eleids = new Collection<ElementId>();

            foreach (ModelInstance mii in dataVm.ComponentList)
            {
                // UiApp must be set before StartAnimation; a component whose RvtId no longer
                // resolves to an element is skipped.
                Element ele = UiApp.ActiveUIDocument.Document.GetElement(mii.RvtId);
                if (null != ele)
                {
                    eleids.Add(ele.Id);
                }
            }
            if (eleids.Count > 0)
            {
                stageEleIds.Add(eleids);
            }
        }

        //Idling的响应
        public void IdlingResponse(object senter, IdlingEventArgs e)
        {
            // Asks Revit to raise Idling again without waiting, so requests set by the timer or
            // the window are picked up promptly.
            e.SetRaiseWithoutDelay();

            if (_isRefreshStage)
            {
                _isRefreshStage = false;
                DividTime();
                return;
            }

            // Each request is reset to Null before it is handled, so it acts once; HalfWayStop
            // reveals everything and deletes the displacement elements.
            switch (AnimationStageEnum)
            {
                case AnimationStageEnum.HalfWayStop:
                    AnimationStageEnum = AnimationStageEnum.Null;
                    Restore();
                    break;
                case AnimationStageEnum.NextStage:
                case AnimationStageEnum.Continue:
                    AnimationStageEnum = AnimationStageEnum.Null;
                    NextStage();
                    if (AllFinished)
                    {
                        // Reached after NextStage has walked past the last stage and revealed each
                        // one in turn, so here only the displacement elements are removed.
                        Recover();
                    }
                    break;
                case AnimationStageEnum.LastStage:
                    AnimationStageEnum = AnimationStageEnum.Null;
                    LastStage();
                    if (AllFinished)
                    {
                        // Stepping back past the first stage ends the animation by revealing all
                        // stages and deleting the displacement elements.
                        Restore();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// DividTime
        ///
        /// </summary>
        private void DividTime()
        {
            Document doc = UiApp.ActiveUIDocument.Document;
            using (Transaction tr = new Transaction(doc, "均分time"))
            {
                tr.Start();

                foreach (var ele in _stageEleIds)
                {
                    DividByTime(doc, ele, doc.ActiveView);
                }
                // DividByTime adds one element per stage, so the list is empty only when no stage
                // resolved; the transaction is then rolled back.
                if (_displacementElements.Count == 0)
                {
                    tr.RollBack();
                    return;
                }

                tr.Commit();
            }
        }

        /// <summary>
        /// NextStage
        /// 
        /// </summary>
        private void NextStage()
        {
            AllFinished = false;
            // After a percentage jump the index points at the last revealed stage, so it moves
            // forward one first: a jump to index 1 makes this call reveal stage 2.
            if (_changeEnum.HasFlag(ParcentValueChangeEnum.CustomChange))
            {
                _customSetIndex++;
            }
            // Past the last stage the timer is stopped, and AllFinished makes IdlingResponse call
            // Recover.
            if (_customSetIndex >= _displacementElements.Count)
            {
                AllFinished = true;
                MTimer.Stop();
            }
            _changeEnum = ParcentValueChangeEnum.NextStep;

            using (Transaction tr = new Transaction(UiApp.ActiveUIDocument.Document, "下一个"))
            {
                tr.Start();
                // Reveals the stage at the index; the index then moves past it, so the next call
                // reveals the following stage.
                _currentDisplacementElement = AllFinished ? null : _displacementElements[_customSetIndex];
                RestoreElement();
                tr.Commit();
            }
            _customSetIndex++;
        }

        /// <summary>
        /// LastStage
        /// 
        /// </summary>
        private void LastStage()
        {
            // Without a jump the index points one past the last revealed stage, so it steps back
            // onto that stage before hiding it; after a jump it already points there.
            if (!_changeEnum.HasFlag(ParcentValueChangeEnum.CustomChange))
            {
                _customSetIndex--;
            }
            _changeEnum = ParcentValueChangeEnum.LastStep;
            // Stepping back from index 0 gives -1, which sets AllFinished and makes IdlingResponse
            // call Restore.
            AllFinished = (_customSetIndex < 0);
            using (Transaction tr = new Transaction(UiApp.ActiveUIDocument.Document, "上一个"))
            {
                tr.Start();
                _currentDisplacementElement = AllFinished ? null : _displacementElements[_customSetIndex];
                HideElement();
                tr.Commit();
            }
        }

        /// <summary>
        /// 改变动画进度至百分量
        /// </summary>
        /// <param name="parcent"></param>
        public void ChangeAnimationByParcent(int parcent)
        {
            // Setting CustomChange first makes ReportParcent report no change and makes the next
            // NextStage or LastStage step from the new index.
            _changeEnum = ParcentValueChangeEnum.CustomChange;
            if (null != _displacementElements)
            {
                double onePoint = 100.0 / System.Convert.ToDouble(_displacementElements.Count);
                // Index of the last stage to reveal. With 4 stages onePoint is 25, so 60 percent
                // gives Floor(2.4) - 1 = 1 and shows stages 0 and 1. 100 percent shows all stages,
                // and 0 percent gives -1 and hides all of them.
                _customSetIndex = System.Convert.ToInt32(System.Math.Floor((double)parcent / onePoint)) - 1;

                using (Transaction tr = new Transaction(UiApp.ActiveUIDocument.Document, "改变动画进度至百分量"))
                {
                    tr.Start();
                    // Every stage is set explicitly, so the view matches the percentage whatever
                    // was shown before.
                    for (int index = 0; index < _displacementElements.Count; index++)
                    {
                        _currentDisplacementElement = _displacementElements[index];
                        if (index <= _customSetIndex)
                        {
                            RestoreElement();
                        }
                        else
                        {
                            HideElement();
                        }
                    }

                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// 恢复初始化
        /// </summary>
        private void Recover()
        {
            // Unlike Restore, it unhides nothing and does not touch the timer, which NextStage has
            // already stopped.
            _customSetIndex = 0;
            using (Transaction tr2 = new Transaction(UiApp.ActiveUIDocument.Document, "复位初始值"))
            {
                tr2.Start();

                foreach (DisplacementElement dis in _displacementElements)
                {
                    UiApp.ActiveUIDocument.Document.Delete(dis.Id);
                }
                _displacementElements.Clear();

                tr2.Commit();

                //刷新视图
                UiApp.ActiveUIDocument.RefreshActiveView();
            }
        }

        /// <summary>
        /// 恢复初始化
        /// </summary>
        private void Restore()
        {
            _customSetIndex = 0;
            using (Transaction tr2 = new Transaction(UiApp.ActiveUIDocument.Document, "复位隐藏对象"))
            {
                tr2.Start();

                for (int index = 0; index < _displacementElements.Count; index++)
                {
                    _currentDisplacementElement = _displacementElements[index];

                    // Each stage's elements are shown again before its displacement element is
                    // deleted.
                    RestoreElement();

                    UiApp.ActiveUIDocument.Document.Delete(_currentDisplacementElement.Id);
                }
                _displacementElements.Clear();

                // Stopping the timer here keeps further ticks from issuing Continue requests
                // against the cleared list.
                MTimer.Stop();
               
                tr2.Commit();

                //刷新视图
                UiApp.ActiveUIDocument.RefreshActiveView();
            }
        }

        /// <summary>
        /// 按时间均分
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="eleIds"></param>
        /// <param name="view"></param>
        private void DividByTime(Document doc, ICollection<ElementId> eleIds, View view)
        {
            // The last id gets no child displacement element in the loop below; it is handled
            // separately after the loop.
            Element ele = doc.GetElement(eleIds.Last());
            // Parent displacement element for the whole stage in the given view, with zero offset.
            var disElement = DisplacementElement.Create(doc, eleIds, _viewDirection, view, null);
            _displacementElements.Add(disElement);
            int eleIdCount = eleIds.Count;
            IList<ElementId> removeIds = new List<ElementId>();
            IList<ElementId> displacementIds = eleIds.ToList();
            //隐藏集合
            ICollection<ElementId> toHide = new Collection<ElementId>();

            for (int index = 0; index < eleIdCount - 1; index++)
            {
                ElementId eid = displacementIds[index];
                Element lastEle = doc.GetElement(eid);
                removeIds.Clear();
                removeIds.Add(eid);
                // Each id except the last gets its own child displacement element under the
                // stage's parent; GetDisplacedElementIdsFromAllChildren later gathers the stage's
                // ids through the parent and its children.
                DisplacementElement.Create(doc, removeIds, _viewDirection, view, disElement);
                if (null != lastEle && lastEle.CanBeHidden(doc.ActiveView))
                {
                    //隐藏
                    toHide.Add(eid);
                }
            }

            // Only elements the view allows to be hidden are passed to HideElements; the others
            // stay visible throughout.
            if (ele.CanBeHidden(doc.ActiveView))
            {
                toHide.Add(eleIds.Last());
            }

            view.HideElements(toHide);
        }

        /// <summary>
        /// RecoverElement
        ///
        /// </summary>
        private void RestoreElement()
        {
            if (null != _currentDisplacementElement)
            {
                View ownerView = _currentDisplacementElement.Document.GetElement(_currentDisplacementElement.OwnerViewId) as View;
                // Unhides every id displaced by the stage's parent and its children, in the view
                // that owns the parent.
                ownerView.UnhideElements(_currentDisplacementElement.GetDisplacedElementIdsFromAllChildren());
            }
        }

        /// <summary>
        /// HideElement
        ///
        /// </summary>
        private void HideElement()
        {
            if (null != _currentDisplacementElement)
            {
                View ownerView = _currentDisplacementElement.Document.GetElement(_currentDisplacementElement.OwnerViewId) as View;

                var toHide = new Collection<ElementId>();

                foreach (ElementId eid in _currentDisplacementElement.GetDisplacedElementIdsFromAllChildren())
                {
                    Element ele = _currentDisplacementElement.Document.GetElement(eid);
                    // Ids that no longer resolve, or cannot be hidden in the owner view, are
                    // filtered out before hiding.
                    if (null != ele && ele.CanBeHidden(ownerView))
                    {
                        toHide.Add(eid);
                    }
                }

                ownerView.HideElements(toHide);
            }
        }

        /// <summary>
        /// timer_Tick
        ///
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs on a timer thread and touches no document; IdlingResponse consumes the request.
            AnimationStageEnum = AnimationStageEnum.Continue;
        }
    }
}
