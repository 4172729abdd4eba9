/*
 * Drives a time-based element animation in the active Revit view. A System.Timers.Timer moves a
 * simulated clock (_curTime) forward by a scale-dependent number of days per tick, and sets
 * _idlingEventLock so that the next Revit Idling pass redraws the view for that moment. The public
 * StartAnimation resets counters and fixes a three-day span through SetStartAnimationParameter. It
 * then builds the AnimationData list and starts the timer. Each redraw first feeds the recorded
 * lastShownDatas back through OperateAnimationData without a view, then picks the items whose
 * StartTime–EndTime or EndTime–OverTime window holds _curTime and hides or deletes their elements,
 * recording them as the new lastShownDatas. The stage moves from StartAnimation to PlayAnimation
 * through ChangeAnimationByParcent, and from PlayAnimation to ReverseAnimation once the clock
 * passes the finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.Datas;
using BriraLin.RAC.UserInterfaces.UI.TimeManager.ViewModelDatas;
using BriraLin.RAC.UserInterfaces.UI.WPFUtilities;
using System.Timers;
using BriraLin.RAC.UserInterfaces.Utilities;
using BriraLin.RAC.UserInterfaces.UI.ViewInfoUtilities;
using System.Windows.Controls;
using System.Windows.Interop;
using BriraLin.RAC.UserInterfaces.WPFUtilities;


namespace BriraLin.RAC.UserInterfaces.UI.TimeManager.Services
{
    using Autodesk.Revit.UI;

    /// <summary>
    /// 动画服务
    /// </summary>
    public partial class AnimationService
    {

        #region 私有字段

        /// <summary>
        /// 程序界面
        /// </summary>
        private readonly UIApplication _revitUIApplication;

        /// <summary>
        /// 判断上一次预览是否处理完
        /// </summary>
        private bool _idlingEventLock;

        /// <summary>
        /// 上一次已显示元素集合的数量
        /// </summary>
        private int _lastShownListCount;

        /// <summary>
        /// 当前已显示元素集合的数量
        /// </summary>
        private int _curShownListCount;

        /// <summary>
        /// 上一次动画帧的日期时间
        /// </summary>
        private DateTime _lastDateTime;

        /// <summary>
        /// 动画开始的时间
        /// </summary>
        private DateTime _animationStartDate;

        /// <summary>
        /// 动画开始到到现在的总时间
        /// </summary>
        private double _totalTime;

        /// <summary>
        /// 该动画的总时间
        /// </summary>
        private double _animationTotalTime;

        /// <summary>
        /// 当前动画时间
        /// </summary>
        private DateTime _curTime;

        /// <summary>
        /// Items applied in the most recent redraw. The public StartAnimation creates it as a
        /// List&lt;AnimationData&gt;, which the cast in the four-argument OperateAnimationData
        /// needs. That method clears and refills it, and ClearAnimationData and
        /// GetAnimationDataByTime read it, so StartAnimation must run before them.
        /// </summary>
        private IList<AnimationData> lastShownDatas;

        /// <summary>
        /// 动画阶段（开始动画、结束动画、动画中）
        /// </summary>
        private AnimationStageEnum _animationStage;

        /// <summary>
        /// 计时器
        /// </summary>
        private Timer _timer;

        /// <summary>
        /// 设置时间比例
        /// </summary>
        private double times;

        /// <summary>
        /// 用于定义一个地点的XYZ类
        /// </summary>
        private readonly XYZ _position;

        /// <summary>
        /// 判断在运行中视图是否改变
        /// </summary>
        private bool isViewChanged;

        /// <summary>
        /// 判断摄像机动画是否已完成
        /// </summary>
        private bool isCameraOver;

        #endregion

        #region 构造方法

        /// <summary>
        /// 创建一个新的AnimationService
        /// </summary>
        /// <param name="revitUIApplication"></param>
        public AnimationService(UIApplication revitUIApplication)
        {
            _revitUIApplication = revitUIApplication;
        }

        #endregion

        #region 公有属性

        /// <summary>
        /// 获取动画要做什么
        /// </summary>
        public AnimationStageEnum AnimationStageEnum
        {
            // The property shares its enum type's name, so inside the class an expression such as
            // AnimationStageEnum.StartAnimation still binds to the enum member; reads and writes
            // go straight to _animationStage.
            get { return _animationStage; }
            set { _animationStage = value; }
        }

        /// <summary>
        /// 获取计时器
        /// </summary>
        public Timer MTimer
        {
            // _timer stays null until the private StartAnimation creates it, so SetTotalParameter,
            // Flush and SetTimerIntervalAndAnimationStage must not run before that.
            get { return _timer; }
            private set { _timer = value; }
        }

        /// <summary>
        /// 获取动画是否全部完成
        /// </summary>
        public bool AllFinished { get; set; }

        #endregion

        #region 公有方法

        /// <summary>
        /// 给视图属性赋值
        /// </summary>
        /// <param name="scale">显示比例</param>
        /// <param name="animationStartTime">动画开始时间</param>
        /// <param name="animationEndTime">动画结束时间</param>
        /// <param name="timesBar">动画倍速</param>
        public void SetParameters(int scale, DateTime animationStartTime, DateTime animationEndTime, double timesBar)
        {
            // _totalTime is filled here only while it is zero, so a value left by
            // SetStartAnimationParameter is kept; a start and end six hours apart give 21600
            // seconds.
            if ((_totalTime == 0) && (animationEndTime - animationStartTime != null))
            {
                _totalTime = (animationEndTime - animationStartTime).TotalSeconds;
            }

            // One simulated day per tick for every 50 units of scale: a scale of 100 gives 2.0 and
            // a scale of 25 gives 0.5, which the later int cast in StartAnimation truncates to 0.
            times = (double)scale / 50.0;
        }

        /// <summary>
        /// 设置启动动画参数
        /// </summary>
        public void SetStartAnimationParameter(bool isFromStartDate)
        {
            // Captured once so every field set below uses the same instant.
            var datetime = DateTime.Now;
            _animationStage = AnimationStageEnum.StartAnimation;
            if (isFromStartDate)
            {
                if (_curTime == DateTime.MinValue)
                {
                    _curTime = datetime;
                }
                // Cut to midnight so the start date and the day comparisons elsewhere work on
                // whole days.
                _animationStartDate = DeleteTimeByDay(_curTime);
                // Whole-day gap from today to the start date in seconds; a start two days before
                // today gives -172800, which the timer interval later clamps to 1 ms.
                _totalTime = (_animationStartDate.Date - datetime.Date).TotalSeconds;
                // Three days, 259200 seconds, in both branches.
                _animationTotalTime = _animationStartDate.AddDays(3).Subtract(_animationStartDate).TotalSeconds;
            }
            else
            {
                // Here the run begins at the current instant and _totalTime is zeroed, so the
                // first timer interval becomes 1 ms.
                _animationStartDate = datetime.AddDays(0);
                _animationTotalTime = _animationStartDate.AddDays(3).Subtract(_animationStartDate).TotalSeconds;
                _totalTime = 0;
            }
            // GetTimespanToViewOnAnimation steps forward from this value on each tick.
            _lastDateTime = datetime;
        }

        /// <summary>
        /// 执行动画
        /// </summary>
        /// <param name="model">动画源数据</param>
        /// <param name="isFromStartDate">是否为第一次执行动画</param>
        public void StartAnimation(IList<AnimationFlexGridData> model, bool isFromStartDate)
        {
            int scaleBar;

            // Nothing is reset or subscribed when there is no source data.
            if (model == null || model.Count == 0)
            {
                return;
            }

            // The cast truncates: a scale of 75 gives times 1.5 and scaleBar 50, scales below 50
            // give case 0 and scaleBar 1, and times of 6 or more fall to the default 50. Before
            // SetParameters runs, times is 0.
            switch ((int)times)
            {
                case 0:
                    scaleBar = 1;
                    break;
                case 1:
                    scaleBar = 50;
                    break;
                case 2:
                    scaleBar = 100;
                    break;
                case 3:
                    scaleBar = 150;
                    break;
                case 4:
                    scaleBar = 200;
                    break;
                case 5:
                    scaleBar = 400;
                    break;
                default:
                    scaleBar = 50;
                    break;

            }
            // Reset before SetStartAnimationParameter so a new run does not inherit the finished
            // state or counts of a previous one.
            AllFinished = false;
            _curShownListCount = 0;
            _lastShownListCount = 0;
            SetStartAnimationParameter(isFromStartDate);
            // Must exist before GenerateAnimationData, whose ClearAnimationData copies and clears
            // it.
            lastShownDatas = new List<AnimationData>();
            InitCamera();
            // GenerateAnimationData reads _curTime and _animationStartDate, so it has to follow
            // SetStartAnimationParameter.
            StartAnimation(GenerateAnimationData(model), scaleBar);
        }

        /// <summary>
        /// 开启动画,启动计时器
        /// </summary>
        /// <param name="datas">生成的动画数据</param>
        private void StartAnimation(IList<AnimationData> datas, int scaleBar)
        {
            // The document is captured once here and used by every timer tick.
            var document = _revitUIApplication.ActiveUIDocument.Document;

            // 视图控制多线程中涉及UIControlledAPi,所以使用UIControlledApi访问Api，否则会报错。
            var hb = new IdlingHandlers(_revitUIApplication);
            _revitUIApplication.Idling += hb.HbUpd_idling;
            document.Application.DocumentOpened += ApplicationDocumentOpenedHandler;

            // System.Timers.Timer takes milliseconds and rejects an interval of zero or less,
            // hence the floor of one; a _totalTime of 3600 gives 1200 ms, while zero or negative
            // values give 1 ms.
            MTimer = new Timer(Math.Max(1, Math.Floor(_totalTime / 3)));

            // This anonymous handler cannot be detached later, and like every Elapsed handler
            // without a SynchronizingObject it runs on a thread-pool thread.
            _timer.Elapsed += delegate { PlayAnimation(document, datas, scaleBar); };

            // AutoReset keeps the timer firing until something sets Enabled to false.
            _timer.AutoReset = true;

            _timer.Enabled = true;
        }

        /// <summary>
        /// 生成动画数据
        /// </summary>
        /// <param name="datas">源数据</param>
        private IList<AnimationData> GenerateAnimationData(IList<AnimationFlexGridData> datas)
        {
            var document = _revitUIApplication.ActiveUIDocument.Document;
            IList<AnimationData> animationDatas = new List<AnimationData>();
            // The start stage stamps each item's time window itself; the play and reverse stages
            // take the items already held in RelationDataList.
            switch (_animationStage)
            {
                case AnimationStageEnum.StartAnimation:
                    {
                        ClearAnimationData(document); //先清除视图上的所有信息  
                        //再给去除掉隐藏元素的集合赋值
                        foreach (AnimationFlexGridData model in datas)
                        {
                            var newData = model.RelationData;
                            // Every item starts at the current clock and ends at the end of the
                            // three-day span, so after a start all items share one window.
                            newData.StartTime = _curTime;
                            newData.EndTime = _animationStartDate.AddSeconds(_animationTotalTime);
                            animationDatas.Add(newData);
                        }
                        foreach (AnimationFlexGridData data in datas)
                        {
                            // Only rows that carry a material id get their colour changed.
                            if (data.ApplyedMeterialId != null)
                            {
                                ChangeElementOfColor(data.ApplyedMeterialId, AnimationStageEnum.StartAnimation);
                            }
                        }
                        break;
                    }
                case AnimationStageEnum.PlayAnimation:
                    animationDatas = datas.Select(m => m.RelationDataList).ToList();
                    break;
                case AnimationStageEnum.ReverseAnimation:
                    animationDatas = datas.Select(m => m.RelationDataList).ToList();
                    break;
            }
            return animationDatas;
        }

        /// <summary>
        /// 响应空闲事件
        /// </summary>
        /// <param name="sender">空闲事件发送者</param>
        /// <param name="e">空闲事件参数</param>
        public bool IdlingResponse(object sender, IdlingEventArgs e)
        {
            // Returning early also clears the lock, so a tick is not handled later once a document
            // is active again; the method returns true on every path.
            if (_revitUIApplication == null || !_idlingEventLock || _revitUIApplication.ActiveUIDocument == null)
            {
                _idlingEventLock = false;
                return true;
            }

            // After a view change the camera is reset and the frame redrawn in OperateAnimation,
            // skipping the cycle check below.
            if (isViewChanged)
            {
                OperateAnimation(e);
            }
            else //三个环节共同作用主要解决视图改变问题
            {
                // The cycle counts as complete when the halved camera value reaches 3 or when
                // _curTime equals the midnight of the finish instant.
                var currentWinRatio = OperateCamera() / 2;
                if (currentWinRatio > 3 || currentWinRatio == 3 || (_curTime - DeleteTimeByDay(_animationStartDate.AddSeconds(_animationTotalTime))).TotalSeconds == 0) //该环节为判断是否完成每个周期
                {
                    // Clearing the lock makes this redraw run once per timer tick;
                    // SetRaiseWithoutDelay asks Revit to raise the next Idling event without
                    // waiting for user input.
                    _idlingEventLock = false;
                    e.SetRaiseWithoutDelay();
                    ClearAnimationData(_revitUIApplication.ActiveUIDocument.Document);
                    DispatcherHelper.Invoke(() => OperateAnimationData(_revitUIApplication.ActiveUIDocument.Document, GetAnimationDataByTime(_curTime), _revitUIApplication.ActiveUIDocument.ActiveView));
                }

                // Runs on every pass of this branch, complete or not, re-enabling the timer and
                // drawing the current moment again.
                Flush(_revitUIApplication.ActiveUIDocument.Document); //在运行中视图改变后重新设置环节
            }
            return true;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 获取隐藏的元素集合
        /// </summary>
        private void GetHideElement()
        {
            if (_curShownListCount == 0)
            {
                var document = _revitUIApplication.ActiveUIDocument.Document;
                View curView;
                var elementIdCollector = BimDocumentUtils.GetActiveViewElementIdCollector(out curView);

                elementIdCollector.WhereElementIsNotElementType().WhereElementIsViewIndependent();
            }
        }

        /// <summary>
        /// 获取当前阶段动画已显示的元素
        /// </summary>
        private void GetNowShowElements()
        {
            // The previous count is saved before the active view's elements are counted again, so
            // the two fields hold consecutive readings.
            _lastShownListCount = _curShownListCount;
            var document = _revitUIApplication.ActiveUIDocument.Document;
            View curView;
            var elementIdCollector = BimDocumentUtils.GetActiveViewElementIdCollector(out curView);
            var element = elementIdCollector.ToElements();
            _curShownListCount = element.Count;
        }

        /// <summary>
        /// 增加时间
        /// </summary>
        private DateTime GetTimespanToViewOnAnimation()
        {
            // The returned date is cut back to midnight, but the full time is kept for the next
            // step, so fractions of a day add up across ticks and times below 1 still advance.
            var datetime = _lastDateTime.AddDays(times);
            DateTime currentDateTime = DeleteTimeByDay(datetime);
            _lastDateTime = datetime;
            return currentDateTime;
        }

        /// <summary>
        /// 动画按比例播放
        /// </summary>
        /// <param name="percent">比例</param>
        public void ChangeAnimationByParcent(int percent)
        {
            // A zero span means SetStartAnimationParameter has not run, so the slider does
            // nothing.
            if (_animationTotalTime != 0)
            {
                switch (_animationStage)
                {
                    case AnimationStageEnum.StartAnimation:
                        // Percent maps linearly onto the span: 50 of 259200 seconds gives 129600
                        // seconds, one and a half days after the start.
                        _curTime = _animationStartDate.AddSeconds((percent * _animationTotalTime) / 100);
                        OperateAnimationData(_revitUIApplication.ActiveUIDocument.Document, GetAnimationDataByTime(_curTime), _revitUIApplication.ActiveUIDocument.ActiveView);
                        // Resetting to now makes the next tick step from the present instead of
                        // from an older tick time.
                        _lastDateTime = DateTime.Now;
                        // After the first slider move the stage leaves StartAnimation, so later
                        // moves take the PlayAnimation branch.
                        SetTotalParameter();
                        break;
                    case AnimationStageEnum.PlayAnimation:
                        _lastDateTime = DateTime.Now;
                        LoadAnimationData();
                        break;
                    case AnimationStageEnum.ReverseAnimation:
                        _lastDateTime = DateTime.Now;
                        LoadAnimationData();
                        break;
                }
            }
        }

        /// <summary>
        /// 设置动画总时间（启动动画时没有执行播放，那么执行播放动画的时候需要重新计算动画时间）;
        /// </summary>
        private void SetTotalParameter()
        {
            const double offset = 0.1;
            // Both sides use Date, so the difference is a whole number of days and the 0.1
            // tolerance matches only the same day; then the run is re-anchored at today with
            // _totalTime zero.
            if (_animationStage == AnimationStageEnum.StartAnimation && Math.Abs(_curTime.Date.Subtract(_animationStartDate.Date).TotalDays) <= offset)
            {
                _totalTime = 0;
                _animationStartDate = DateTime.Now.Date;
            }
            _animationStage = AnimationStageEnum.PlayAnimation;
            // Removing a handler that is not attached leaves the event unchanged.
            _timer.Elapsed -= t_Elapsed;
        }

        /// <summary>
        /// 加载动画数据
        /// </summary>
        private void LoadAnimationData()
        {
            // Only clears the previous frame; the next idling pass draws the new one.
            var document = _revitUIApplication.ActiveUIDocument.Document;
            ClearAnimationData(document);
        }

        /// <summary>
        /// 启动重启动画
        /// </summary>
        private void Flush(Document doc)
        {
            // Re-enable the timer first unless the run has finished, because the checks above may have stopped it.
            if (!AllFinished)
            {
                _timer.Enabled = true;
            }
            OperateAnimationData(doc, GetAnimationDataByTime(_curTime), doc.ActiveView);
        }

        /// <summary>
        /// 在多阶段中启动执行多个阶段
        /// </summary>
        private void OperateAnimation(IdlingEventArgs e)
        {
            // The lock is cleared first so later Idling events do not repeat this work before the
            // next tick.
            _idlingEventLock = false;
            // 延时，确保天气，阳影等显示相对正确
            e.SetRaiseWithoutDelay();
            SetCameraData();
            // The opened-document handler is called directly with null arguments, so it must not
            // depend on sender or event data.
            ApplicationDocumentOpenedHandler(null, null);
            ClearAnimationData(_revitUIApplication.ActiveUIDocument.Document);
            OperateAnimationData(_revitUIApplication.ActiveUIDocument.Document, GetAnimationDataByTime(_curTime), _revitUIApplication.ActiveUIDocument.ActiveView);
        }

        /// <summary>
        /// 在多阶段中启动执行多个阶段
        /// </summary>
        private void SetCameraData()
        {
            // Clearing the flag sends later idling passes back to the cycle check in
            // IdlingResponse.
            isViewChanged = false;
            var currentWinRatio = OperateCamera() / 2;
            // A halved camera value of zero selects OperateCamera(false), any other value
            // OperateCamera(true).
            if (currentWinRatio == 0)
            {
                OperateCamera(false);
            }
            else
            {
                OperateCamera(true);
            }
        }

        /// <summary>
        /// 设置定时器时间和动画状态
        /// </summary>
        /// <param name="dateTime">时间</param>
        private void SetTimerIntervalAndAnimationStage(DateTime dateTime)
        {
            // Example with a three-day span: a tick one day after the start has its date plus
            // three days past the finish, so the interval becomes the 172800 seconds left. That
            // value is kept only when the finish-date branch below matches, because the other
            // branches set their own.
            var animationFinishDate = _animationStartDate.AddSeconds(_animationTotalTime);
            if (dateTime.Date.AddDays(3) > animationFinishDate)
            {
                _timer.Interval = Math.Max(1, (animationFinishDate - dateTime.Date).TotalSeconds);
            }

            // Reaching the finish date stops the timer and marks the run complete, which stops
            // Flush from enabling it again.
            if (dateTime.Date.Equals(animationFinishDate.Date))
            {
                _timer.Enabled = false;
                AllFinished = true;
            }
            else if (dateTime.Date.Equals(DeleteTimeByDay(_animationStartDate).Date) && dateTime.TimeOfDay.Ticks <= DeleteTimeByDay(_animationStartDate).TimeOfDay.Ticks &&
                        _animationStage == AnimationStageEnum.StartAnimation)
            {
                // Reached only at midnight of the start date during the start stage: the interval
                // becomes the seconds until the start instant, at least 1, and the timer pauses.
                _timer.Interval = Math.Max(1, (_animationStartDate - dateTime).TotalSeconds);
                _timer.Enabled = false;
            }
            else
            {
                // Otherwise the interval is a third of _totalTime in milliseconds, at least 1.
                _timer.Interval = Math.Max(1, Math.Floor(_totalTime / 3));
            }
        }

        private void ClearAnimationData(Document doc)
        {
            // A copy is enumerated because the nested OperateAnimationData clears and refills
            // lastShownDatas; changing the live list during foreach would throw
            // InvalidOperationException.
            IList<AnimationData> data = new List<AnimationData>(lastShownDatas);
            foreach (AnimationData s in data)
            {
                // A null view takes the no-view branch, which gathers the items' elements into the
                // hide list.
                OperateAnimationData(doc, s.RelationData as IList<object>, null, false);
            }
            // Cleared after the loop, so whatever the nested calls recorded is dropped.
            lastShownDatas.Clear();
        }

        /// <summary>
        /// 根据时间获得动画数据
        /// </summary>
        /// <param name="currentTime">当前播放时候的时间</param>
        private IList<AnimationData> GetAnimationDataByTime(DateTime currentTime)
        {
            IList<AnimationData> animationDatas = new List<AnimationData>();

            // Candidates come only from lastShownDatas. Start and play stages use IsHiden and
            // IsShown, reverse uses the reverse variants, and continue adds each item at most
            // once. Example: StartTime T, EndTime T+1 day, OverTime T+2 days; a clock of T+1 day
            // passes both tests but is added once, and T+3 days leaves the item out.
            switch (_animationStage)
            {
                case AnimationStageEnum.StartAnimation:
                    foreach (AnimationData data in lastShownDatas)
                    {
                        if (IsHiden(data))
                        {
                            animationDatas.Add(data);
                            continue;
                        }

                        if (IsShown(data))
                        {
                            animationDatas.Add(data);
                            continue;
                        }
                    }
                    break;
                case AnimationStageEnum.PlayAnimation:
                    foreach (AnimationData data in lastShownDatas)
                    {
                        if (IsHiden(data))
                        {
                            animationDatas.Add(data);
                            continue;
                        }

                        if (IsShown(data))
                        {
                            animationDatas.Add(data);
                            continue;
                        }
                    }
                    break;
                case AnimationStageEnum.ReverseAnimation:
                    foreach (AnimationData data in lastShownDatas)
                    {
                        if (IsHiddenInReverseMode(data))
                        {
                            animationDatas.Add(data);
                            continue;
                        }

                        if (IsShownInReverseMode(data))
                        {
                            animationDatas.Add(data);
                        }
                    }
                    break;
            }
            return animationDatas;
        }

        /// <summary>
        /// 操作动画数据
        /// </summary>
        /// <param name="doc">当前文档文档</param>
        /// <param name="datas">动画数据</param>
        /// <param name="v">操作的类型</param>
        private void OperateAnimationData(Document doc, IList<AnimationData> datas, View v)
        {
            // Empty input leaves the view and lastShownDatas untouched.
            if (datas == null || datas.Count <= 0)
            {
                return;
            }
            foreach (AnimationData data in datas)
            {
                // RelationData that is not an IList<object> becomes null through as, and the next
                // overload returns without changing anything.
                OperateAnimationData(doc, data.RelationData as IList<object>, v);
            }
        }

        /// <summary>
        /// 操作动画数据
        /// </summary>
        /// <param name="doc">当前文档文档</param>
        /// <param name="relationData">构件数据</param>
        /// <param name="v">操作的类型</param>
        private void OperateAnimationData(Document doc, IList<object> relationData, View v)
        {
            OperateAnimationData(doc, relationData, v, null);
        }

        /// <summary>
        /// 操作动画数据
        /// </summary>
        /// <param name="doc">当前文档文档</param>
        /// <param name="relationData">构件数据</param>
        /// <param name="v">操作的类型</param>
        /// <param name="flag">判断条件</param>
        private void OperateAnimationData(Document doc, IList<object> relationData, View v, bool? flag)
        {
            // The start stage works only with animation mode on in the document, the play and
            // reverse stages only with it off; otherwise nothing changes.
            if ((AnimationStageEnum == AnimationStageEnum.StartAnimation && HbmDocumentUtils.IsAnimationModeEnabled(doc) == false) ||
                (AnimationStageEnum != AnimationStageEnum.StartAnimation && HbmDocumentUtils.IsAnimationModeEnabled(doc) == true))
            {
                return;
            }

            var idsToHide = new List<ElementId>();
            var idsToDelete = new List<ElementId>();

            if (relationData == null || relationData.Count <= 0)
            {
                return;
            }

            if (v == null) //防止过渡数据无法生成过渡图形框，导致崩溃
            {
                // Without a view the data's elements go to the hide list, since relationData is
                // known to be non-empty here.
                GetOperateElementCollector(doc, relationData, idsToDelete, idsToHide);
            }
            else
            {
                View innerView;
                // With a view, the data's view-independent element ids are gathered; if there are
                // any, IntersectWith reduces the view's non-type elements to those not among them.
                ICollection<ElementId> ids = GetOperateElementCollector(doc, relationData).WhereElementIsViewIndependent().ToElementIds();
                if (ids.Count > 0 || relationData.Count == 0)
                {
                    var eleCollector = BimDocumentUtils.GetActiveViewElementIdCollector(v, out innerView);
                    ICollection<ElementId> elementsInView = eleCollector.WhereElementIsNotElementType().ToElementIds();
                    IntersectWith(elementsInView, ids);

                    // Only a null flag turns those leftover view elements into deletions.
                    if (flag == null)
                    {
                        foreach (ElementId elementid in elementsInView)
                        {
                            idsToDelete.Add(elementid);
                        }
                    }
                }
            }
            // Deletion runs before hiding; with a view idsToHide stays empty, and without one
            // idsToDelete stays empty.
            DeleteElements(doc, idsToDelete);
            HbmDocumentUtils.HideElements(doc, v, idsToHide);

            // lastShownDatas is replaced by this call's items. The foreach casts each object to
            // AnimationData, so any other type throws InvalidCastException, and the list cast
            // needs lastShownDatas to be a List<AnimationData>.
            lastShownDatas.Clear();
            var listHide = (List<AnimationData>)lastShownDatas;
            foreach (AnimationData d in relationData)
            {
                listHide.Add(d);
            }
        }

        /// <summary>
        /// 获得对该的元素集合
        /// </summary>
        /// <param name="doc">当前文档</param>
        /// <param name="relationData">构件数据</param>
        /// <param name="idsToDelete">需要删除元素集合</param>
        /// <param name="idsToHide">需要隐藏元素集合</param>
        private void GetOperateElementCollector(Document doc, IList<object> relationData, List<ElementId> idsToDelete, List<ElementId> idsToHide)
        {
            // Non-empty data sends the matching element ids to the hide list; empty data sends
            // every non-type element of the active view to the delete list.
            if (relationData.Count > 0)
            {
                ICollection<ElementId> elementIds = GetOperateElementCollector(doc, relationData).ToElementIds();
                if (elementIds.Count > 0)
                {
                    idsToHide.AddRange(elementIds.Select(id => id));
                }
            }
            else
            {
                View curView;
                ICollection<ElementId> elementsInDocument = BimDocumentUtils.GetActiveViewElementIdCollector(doc.ActiveView, out curView).WhereElementIsNotElementType().ToElementIds();

                foreach (ElementId elementId in elementsInDocument)
                {
                    idsToDelete.Add(elementId);
                }
            }
        }

        /// <summary>
        /// Removes from elements, in place, every id also found in ids: {1, 2, 3} with ids {2} ends
        /// as {1, 3}. It works on a copy while enumerating the original, and the final cast
        /// requires elements to be a List&lt;ElementId&gt;, otherwise InvalidCastException.
        /// </summary>
        private static void IntersectWith(ICollection<ElementId> elements, IEnumerable<ElementId> ids)
        {
            var idtoDelete = new List<ElementId>(elements);
            foreach (ElementId elementid in elements)
            {
                if (ids.Contains(elementid))
                {
                    idtoDelete.Remove(elementid);
                }
            }
            var elementsInViewList = (List<ElementId>)elements;
            elementsInViewList.Clear();
            elementsInViewList.AddRange(idtoDelete);
        }

        /// <summary>
        /// 启动定时器时的处理事件
        /// </summary>
        /// <param name="sender">事件发生者</param>
        /// <param name="e">事件参数</param>
        private void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The step size follows the active graphical view's scale on every tick: a scale of
            // 100 moves the clock two days.
            times = (double)_revitUIApplication.ActiveUIDocument.ActiveGraphicalView.Scale / 50.00;
            var currentDateTime = GetTimespanToViewOnAnimation();

            // Interval and stage are updated from the new clock before the reverse check, and the
            // lock is set last so the next Idling pass redraws this moment.
            _curTime = currentDateTime;
            SetTimerIntervalAndAnimationStage(_curTime);
            CheckWheterIsOverOrReverseMode(_curTime);
            if (_idlingEventLock == false)
            {
                _idlingEventLock = true;
            }
        }

        /// <summary>
        /// 判断时候为隐藏显示
        /// </summary>
        /// <param name="m"></param>
        private bool IsHiddenInReverseMode(AnimationData m)
        {
            // As in forward playback, an item is hidden from its EndTime through its OverTime,
            // inclusive.
            return (_curTime >= m.EndTime && _curTime <= m.OverTime);
        }

        /// <summary>
        /// 判断是否为显示状态
        /// </summary>
        /// <param name="m"></param>
        private bool IsShownInReverseMode(AnimationData m)
        {
            // Shown from StartTime through EndTime inclusive, so at exactly EndTime an item passes
            // both this test and the hidden one.
            return (_curTime >= m.StartTime && _curTime <= m.EndTime);
        }

        /// <summary>
        /// 判断时候为隐藏显示
        /// </summary>
        /// <param name="m"></param>
        private bool IsHiden(AnimationData m)
        {
            return (_curTime >= m.EndTime && _curTime <= m.OverTime);
        }

        //判断是否为显示状态
        private bool IsShown(AnimationData m)
        {
            // Same inclusive window as IsShownInReverseMode, used by the start and play stages.
            return (_curTime >= m.StartTime && _curTime <= m.EndTime);
        }

        private void CheckWheterIsOverOrReverseMode(DateTime dt)
        {
            // A negative CompareTo means the finish instant lies before the clock's midnight.
            // During play this switches to reverse and stops the timer, and a tick already in
            // reverse only stops it.
            if (_animationStartDate.AddSeconds(_animationTotalTime).CompareTo(dt.Date) < 0 && _animationStage == AnimationStageEnum.PlayAnimation)
            {
                _animationStage = AnimationStageEnum.ReverseAnimation;
                _timer.Elapsed -= t_Elapsed;
                _timer.Enabled = false;
            }
            else if (_animationStage == AnimationStageEnum.ReverseAnimation)
            {
                _timer.Elapsed -= t_Elapsed;
                _timer.Enabled = false;
            }
        }

        /// <summary>
        /// 构建新的Datetime
        /// </summary>
        /// <param name="dt">要改变的Datetime</param>
        /// <returns>新的Datetime</returns>
        private DateTime DeleteTimeByDay(DateTime dt)
        {
            // Keeps year, month and day with a zero time part, so 18:30 becomes 00:00 of the same
            // day; the result has DateTimeKind.Unspecified whatever dt's kind was.
            return new DateTime(dt.Year, dt.Month, dt.Day);
        }

        #endregion
    }
}
