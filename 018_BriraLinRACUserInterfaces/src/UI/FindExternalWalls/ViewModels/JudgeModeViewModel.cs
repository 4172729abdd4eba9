/*
 * Represents one selectable judging mode row with a display name, a JudgeMode id and a check flag.
 * Each property raises PropertyChanged when it is set. The constructor listens to the row's own
 * PropertyChanged, so every IsCheck change also raises a change for ModeName and lets bindings on
 * the name refresh.
 */
#region Using
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
#endregion
namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.ViewModels
{
    public class JudgeModeViewModel : NotificationObject
    {
        #region Construction
        public JudgeModeViewModel() => PropertyChanged += (sender, e) =>
        {
            // The extra ModeName notification comes back through this handler but fails this test,
            // so it does not loop.
            if (e.PropertyName == nameof(IsCheck))
            {
              RaisePropertyChanged(nameof(ModeName));
            }
        };
        #endregion

        #region PublicProperties
        private bool isCheck;
        /// <summary>
        /// This raises a change even when the new value equals the old one, which also triggers the
        /// ModeName notification.
        /// </summary>
        public bool IsCheck { get => isCheck; set { isCheck = value;RaisePropertyChanged(nameof(IsCheck)); } }

        /// <summary>  模式名称 </summary>
        private string modeName;
        public string ModeName
        {
            get => modeName;
            set { modeName = value; RaisePropertyChanged(nameof(ModeName)); }
        }


        /// <summary> 模式ID </summary>
        private JudgeMode modeId;
        public JudgeMode ModeId
        {
            get => modeId;
            set { modeId = value; RaisePropertyChanged(nameof(ModeId)); }
        }
        #endregion
    }
}
