/*
 * Holds the automatic judging choice for external walls. The constructor fills ModeCollection with
 * one checked room-based entry and binds CommandRecover to ConfirmExecute. Running that command
 * folds the checked entries into ModeResult, so ModeResult reads None until the command has run at
 * least once. The class is exported as a shared MEF part, so importers from one container get the
 * same instance and the same ModeResult.
 */
#region Using
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using WindowsBase = System.Windows.Window;
#endregion
namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels
{
    /// <summary> 自动搜索的设置 </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class AutoJudgeWindowViewModel : NotificationObject
    {
        #region 成员变量
        /// <summary>
        /// Starts as None. Only ConfirmExecute moves it off that value.
        /// </summary>
        private JudgeMode modeResult = JudgeMode.None;
        private IList<JudgeModeViewModel> modeCollection;
        #endregion
 
        #region Properity
        /// <summary> 模式结果 </summary>
        public JudgeMode ModeResult
        {
            get => modeResult;
            // The setter is private, so callers can only change the result by running
            // CommandRecover.
            private set => modeResult = value;
        }
         
        /// <summary> 模式集合 </summary>
        public IList<JudgeModeViewModel> ModeCollection 
        { get => modeCollection;
            // The notification fires only when the whole list is replaced. Ticking an entry inside
            // the list raises nothing on this class.
            set {modeCollection = value; RaisePropertyChanged(nameof(ModeCollection)); }
        }
         
        /// <summary> 返回的命令 </summary>
        public DelegateCommand CommandRecover { get; set; } 
        #endregion
        #region Construction
        public AutoJudgeWindowViewModel()
        {
            // Walls are judged by the storey's rooms.
            ModeCollection = new List<JudgeModeViewModel>()
            {
                new JudgeModeViewModel() { ModeName = "按房间判断", ModeId = JudgeMode.ModeWithRoom, IsCheck = true},
            };

            CommandRecover = new DelegateCommand(ConfirmExecute);
            PropertyChanged += AutoJudgeItem_PropertyChanged;
        }
        #endregion

        #region Event_Functions
        private void ConfirmExecute()
        {
            // With an empty list the sum is skipped and the previous ModeResult is kept. If that
            // is still None (0), the check below turns it into room mode.
            if (ModeCollection.Count > 0)
            {
                // Checked ModeIds are summed as flags; none checked gives 0, which becomes the room
                // mode below. A value appearing in two checked entries is added twice.
                ModeResult = (JudgeMode)ModeCollection.Where(o => o.IsCheck == true).
                    Select(n => (int)n.ModeId).Sum();
            }
          
            //当命令设置为None时，默认按房间判断
            if (ModeResult == 0)
            {
                // Example: the single room entry is unchecked, the sum is 0, and so ModeResult
                // becomes ModeWithRoom.
                ModeResult = JudgeMode.ModeWithRoom;
            }
        }

        void AutoJudgeItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #endregion
    }
}
