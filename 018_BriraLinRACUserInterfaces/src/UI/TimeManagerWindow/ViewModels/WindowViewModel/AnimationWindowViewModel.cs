/*
 * Drives a step-by-step model animation from buttons and a slider. The commands do no animation
 * work themselves: they record a requested stage in _mAnimationStageEnum and switch the
 * button-enabled flags. AnimationDeal, written as a Revit Idling handler, reads that request on
 * each idle pass and hands it to an AnimationService. It then copies the service's progress back
 * into the slider and resets the window when the service reports it has finished. Initialize must
 * run before AnimationDeal, and the imported TimeManagerWindowViewModel must be set, because both
 * are dereferenced there.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.DateViewModel.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BriraLin.RAC.UserInterfaces.UI.TimeManagerWindow.ViewModels.WindowViewModel
{
    /// <summary>
    /// NonShared means the MEF container creates a new instance for each import instead of sharing
    /// one.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AnimationWindowViewModel : NotificationObject
    {
        /// <summary>
        /// Created only by Initialize and null until then, so AnimationDeal cannot run before
        /// Initialize has been called.
        /// </summary>
        private AnimationService _mAnimationService;

        #region 私有属性

        /// <summary>
        /// Pending request that the next AnimationDeal call consumes. Most cases reset it to Null
        /// so they act once, but TimeOut is left in place, so the timer is stopped again on every
        /// idle pass until another request replaces it.
        /// </summary>
        private AnimationStageEnum _mAnimationStageEnum;

        /// <summary>
        /// 标识是否是滚动条自动改变的
        /// </summary>
        private bool _isSliderValueChangeByComputer;
        #endregion

        #region 公共属性

        /// <summary>
        /// Filled by MEF after construction, so the constructor cannot use it.
        /// StartCommandExecuteMethod and AnimationDeal both dereference it.
        /// </summary>
        [Import]
        public TimeManagerWindowViewModel TimeManagerWindowViewModel { get; set; }

        /// <summary>
        /// 开始按钮内容绑定
        /// </summary>
        private string _startOrContinueButtonContent;
        public string StartOrContinueButtonContent
        {
            get { return _startOrContinueButtonContent; }
            set
            {
                _startOrContinueButtonContent = value;
                // Returning to AnimationStart puts the controls into their idle state with only
                // Start enabled. Because this sets SliderValue to 0, it also queues a CustomShow
                // seek to 0 whenever the last progress report was not computer-driven.
                if (value.Equals(ControlShowData.AnimationStart))
                {
                    CanStartButton = true;
                    CanTimeOutButton = false;
                    CanStopButton = false;
                    SliderValue = 0;
                }
                // The two step-button properties are computed from this content, so they are
                // announced here as well.
                RaisePropertyChanged("StartOrContinueButtonContent", "CanLastStepButton", "CanNextStepButton");
            }
        }

        /// <summary>
        /// 滚动条改变值绑定
        /// </summary>
        private int _sliderValue;
        public int SliderValue
        {
            get { return _sliderValue; }
            set
            {
                _sliderValue = value;
                // For example, a value of 40 gives the text "40%".
                AnimationPercent = string.Format("{0}%", value);
                RaisePropertyChanged("SliderValue");
                // A change the user makes by dragging the slider queues a CustomShow request, so
                // the next idle pass seeks the animation to this percent.
                if (!_isSliderValueChangeByComputer)
                {
                    _mAnimationStageEnum = AnimationStageEnum.CustomShow;
                }
            }
        }

        private string _animationPercent;
        public string AnimationPercent
        {
            get { return _animationPercent; }
            set
            {
                _animationPercent = value;
                RaisePropertyChanged("AnimationPercent");
            }
        }

        /// <summary>
        /// 开始按钮可用绑定
        /// </summary>
        private bool _canStartButton;
        public bool CanStartButton
        {
            get { return _canStartButton; }
            set
            {
                _canStartButton = value;
                RaisePropertyChanged("CanStartButton");
            }
        }

        /// <summary>
        /// 暂停按钮可用绑定
        /// </summary>
        private bool _canTimeOutButton;
        public bool CanTimeOutButton
        {
            get { return _canTimeOutButton; }
            set
            {
                _canTimeOutButton = value;
                // The step buttons depend on this flag, so their values are re-announced whenever
                // it changes.
                RaisePropertyChanged("CanTimeOutButton", "CanLastStepButton", "CanNextStepButton");
            }
        }

        /// <summary>
        /// 停止按按钮可用绑定
        /// </summary>
        private bool _canStopButton;
        public bool CanStopButton
        {
            get { return _canStopButton; }
            set
            {
                _canStopButton = value;
                RaisePropertyChanged("CanStopButton");
            }
        }

        /// <summary>
        /// 上一步按钮可用绑定
        /// </summary>
        public bool CanLastStepButton
        {
            get
            {
                // True only while paused: pausing sets the content to AnimationContinue and
                // disables the pause button, and resuming turns the pause button back on.
                return StartOrContinueButtonContent.Equals(ControlShowData.AnimationContinue) && !CanTimeOutButton;
            }
        }

        /// <summary>
        /// 下一步按钮可用绑定
        /// </summary>
        public bool CanNextStepButton
        {
            get
            {
                return StartOrContinueButtonContent.Equals(ControlShowData.AnimationContinue) && !CanTimeOutButton;
            }
        }

        /// <summary>
        /// 滚动条可用控制
        /// </summary>
        private bool _canSlider;
        public bool CanSlider
        {
            get { return _canSlider; }
            set
            {
                _canSlider = value;
                RaisePropertyChanged("CanSlider");
            }
        }
        #endregion

        #region 命令

        /// <summary>
        /// 开始命令
        /// </summary>
        private DelegateCommand _startCommand;
        public DelegateCommand StartCommand
        {
            get { return _startCommand; }
            set { _startCommand = value; }
        }

        /// <summary>
        /// 暂停命令
        /// </summary>
        private DelegateCommand _timeOutCommand;
        public DelegateCommand TimeOutCommand
        {
            get { return _timeOutCommand; }
            set { _timeOutCommand = value; }
        }

        /// <summary>
        /// 停止命令
        /// </summary>
        private DelegateCommand _stopCommand;
        public DelegateCommand StopCommand
        {
            get { return _stopCommand; }
            set { _stopCommand = value; }
        }

        /// <summary>
        /// 上一步命令
        /// </summary>
        private DelegateCommand _lastStepCommand;
        public DelegateCommand LastStepCommand
        {
            get { return _lastStepCommand; }
            set { _lastStepCommand = value; }
        }

        /// <summary>
        /// 下一步命令
        /// </summary>
        private DelegateCommand _nextStepCommand;
        public DelegateCommand NextStepCommand
        {
            get { return _nextStepCommand; }
            set { _nextStepCommand = value; }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public AnimationWindowViewModel()
        {
            StartOrContinueButtonContent = ControlShowData.AnimationStart;
            // No canExecute delegates are given; the views enable the buttons through the Can*
            // properties instead.
            StartCommand = new DelegateCommand(StartCommandExecuteMethod);
            TimeOutCommand = new DelegateCommand(TimeOutCommandExecuteMethod);
            StopCommand = new DelegateCommand(StopCommandExecute);
            LastStepCommand = new DelegateCommand(LastStepCommandExecuteMethod);
            NextStepCommand = new DelegateCommand(NextStepCommandExecuteMethod);
            AnimationPercent = ((0.0 / 10.0) * 100) + "%";
        }

        /// <summary>
        /// 开始按钮命令实现
        /// </summary>
        private void StartCommandExecuteMethod()
        {
            // If the step buttons are available, the animation is paused, so Start resumes it.
            // Otherwise Start begins a fresh run and first switches the window's idle mode to
            // Animation.
            if (CanLastStepButton)
                _mAnimationStageEnum = AnimationStageEnum.Continue; //派遣事件
            else
            {
                TimeManagerWindowViewModel.IdingEventEnum = IdingEventEnum.Animation;
                _mAnimationStageEnum = AnimationStageEnum.Srart;     //派遣事件
            }
            // After either a resume or a fresh start, only the pause and stop buttons are enabled,
            // which also disables both step buttons.
            CanStartButton = false;
            CanTimeOutButton = true;
            CanStopButton = true;
        }

        /// <summary>
        /// 暂停按钮命令实现
        /// </summary>
        private void TimeOutCommandExecuteMethod()
        {
            _mAnimationStageEnum = AnimationStageEnum.TimeOut;   //派遣事件
            CanStartButton = true;
            CanTimeOutButton = false;
            // The slider is enabled only while paused, so the user can seek to a chosen percent.
            CanSlider = true;
            StartOrContinueButtonContent = ControlShowData.AnimationContinue;
        }

        /// <summary>
        /// 终止按钮命令实现
        /// </summary>
        public void StopCommandExecute()
        {
            // This order is needed: resetting the content can queue a CustomShow through
            // SliderValue = 0, and the next line then replaces that request with HalfWayStop.
            StartOrContinueButtonContent = ControlShowData.AnimationStart;
            _mAnimationStageEnum = AnimationStageEnum.HalfWayStop;   //派遣事件
        }

        /// <summary>
        /// 上一步命令实现
        /// </summary>
        private void LastStepCommandExecuteMethod()
        {
            // The request is handed to the service on the next idle pass; stepping itself happens
            // in AnimationService.
            _mAnimationStageEnum = AnimationStageEnum.LastStage;     //派遣事件
        }

        /// <summary>
        /// 下一步命令实现
        /// </summary>
        private void NextStepCommandExecuteMethod()
        {
            _mAnimationStageEnum = AnimationStageEnum.NextStage;     //派遣事件
        }

        public void Initialize(UIApplication uiApplication)
        { 

            // Keeps the Revit application for the service; repeated calls replace the service and
            // discard any animation already running.
            _mAnimationService = new AnimationService() {UiApp = uiApplication};
        }

        /// <summary>
        /// Revit空闲处理机制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AnimationDeal(object sender, IdlingEventArgs e)
        {
            switch (_mAnimationStageEnum)
            {
                case AnimationStageEnum.Srart:
                    _mAnimationStageEnum = AnimationStageEnum.Null;  //派遣事件
                    // A fresh run starts from the window's TimeManagerDataViewModels, read at the
                    // moment the request is processed.
                    _mAnimationService.StartAnimation(TimeManagerWindowViewModel.TimeManagerDataViewModels);
                    break;
                case AnimationStageEnum.TimeOut:
                    _mAnimationService.MTimer.Stop();
                    break;
                case AnimationStageEnum.Continue:
                    _mAnimationStageEnum = AnimationStageEnum.Null;  //派遣事件
                    // The service timer is restarted before the service is told the stage is
                    // Continue.
                    _mAnimationService.MTimer.Start();
                    _mAnimationService.AnimationStageEnum = AnimationStageEnum.Continue;
                    break;
                case AnimationStageEnum.LastStage:
                    _mAnimationStageEnum = AnimationStageEnum.Null;  //派遣事件
                    _mAnimationService.AnimationStageEnum = AnimationStageEnum.LastStage;
                    break;
                case AnimationStageEnum.NextStage:
                    _mAnimationStageEnum = AnimationStageEnum.Null;  //派遣事件
                    _mAnimationService.AnimationStageEnum = AnimationStageEnum.NextStage;
                    break;
                case AnimationStageEnum.HalfWayStop:
                    // The button state was already reset by StopCommandExecute; here the window
                    // leaves its Animation idle mode and the slider is disabled.
                    TimeManagerWindowViewModel.IdingEventEnum = IdingEventEnum.Null;
                    _mAnimationStageEnum = AnimationStageEnum.Null;  //派遣事件
                    _mAnimationService.AnimationStageEnum = AnimationStageEnum.HalfWayStop;
                    CanSlider = false;
                    break;
                case AnimationStageEnum.CustomShow:
                    _mAnimationStageEnum = AnimationStageEnum.Null;  //派遣事件
                    _mAnimationService.ChangeAnimationByParcent(SliderValue);
                    break;
            }
            
            // Runs on every idle pass, whatever the requested stage, so the service keeps
            // advancing its own state.
            _mAnimationService.IdlingResponse(sender, e);

            // The flag is written before SliderValue is assigned, so the setter sees a
            // computer-driven change and does not queue a seek.
            int testValue = _mAnimationService.ReportParcent(out _isSliderValueChangeByComputer);
            if (_isSliderValueChangeByComputer)
            {
                SliderValue = testValue;
            }

            //动画全部结束
            if (_mAnimationService.AllFinished)
            {
                // When finished, everything goes back to the idle state. AllFinished is cleared so
                // this reset happens only once, and the content reset on the next line moves the
                // slider back to 0.
                _mAnimationStageEnum = AnimationStageEnum.Null;
                TimeManagerWindowViewModel.IdingEventEnum = IdingEventEnum.Null;
                CanSlider = false;
                _mAnimationService.AllFinished = false;
                StartOrContinueButtonContent = ControlShowData.AnimationStart;
            }
        }
    }
}
